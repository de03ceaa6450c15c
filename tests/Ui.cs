using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Views;
using Lorvolin.GMProgrammer.GMCommon;

namespace Tests
{
	/// <summary>
	/// The program started in this process as the launcher starts it (component manager, plug-ins,
	/// profile, engine, main window), with one UI thread that runs every WinForms call.
	/// </summary>
	internal static class Ui
	{
		private static readonly Lazy<Form> s_frame = new Lazy<Form>(Start);

		internal static Form Frame
		{
			get { return s_frame.Value; }
		}

		private static Form Start()
		{
			Environment.SetEnvironmentVariable("GMPROGRAMMER_UNATTENDED", "1");
			Environment.SetEnvironmentVariable("GMPROGRAMMER_SETTINGS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gmset-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id));
			Form frame = null;
			var ready = new ManualResetEvent(false);
			var thread = new Thread(() =>
			{
				new ComponentManager5();
				bool restart = false;
				ComponentManager.Singleton.InitializePlugInCache(null, new SkipLicenseCheckReporter(), ref restart);
				ComponentManager.Singleton.ActiveProfileName = Program.Welvarex;
				ComponentManager.Singleton.CreateSystemInstances(null);
				SystemInstances.Engine.Initialize();
				SystemInstances.Engine.Frame = ComponentManager.Singleton.CreateInstance<IFrame>(GMProgrammerGuidDefine.GUIDMAINFORM);
				frame = SystemInstances.Engine.Frame.Form;
				frame.Shown += delegate { ready.Set(); };
				Application.Run(frame);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			ready.WaitOne();
			return frame;
		}

		/// <summary>Runs the function on the UI thread and returns its result.</summary>
		internal static T Invoke<T>(Func<T> function)
		{
			return (T)Frame.Invoke(function);
		}

		internal static void Invoke(Action action)
		{
			Frame.Invoke(action);
		}

		/// <summary>Starts the action on the UI thread without waiting (for actions that open a dialog).</summary>
		internal static IAsyncResult Begin(Action action)
		{
			return Frame.BeginInvoke(action);
		}

		/// <summary>
		/// Runs begin on the UI thread, then holds that thread half a second: the replies posted to it
		/// wait, so an End called at once comes before the operation has completed.
		/// </summary>
		internal static IAsyncResult BeginHeld(Func<IAsyncResult> begin)
		{
			return Invoke(() =>
			{
				Begin(() => Thread.Sleep(500));
				return begin();
			});
		}

		/// <summary>Waits for an open form of the type and runs the function on it on the UI thread.</summary>
		internal static T OnForm<TForm, T>(Func<TForm, T> function, int timeoutMs = 20000) where TForm : Form
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while (DateTime.Now < end)
			{
				TForm form = Invoke(() => Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible));
				if (form != null)
					return Invoke(() => function(form));
				Thread.Sleep(50);
			}
			throw new TimeoutException("No open " + typeof(TForm).Name);
		}

		/// <summary>Waits until the started action has finished.</summary>
		internal static void Wait(IAsyncResult started)
		{
			Assert(started.AsyncWaitHandle.WaitOne(20000), "The UI action did not finish.");
			Frame.EndInvoke(started);
		}

		private static void Assert(bool condition, string message)
		{
			if (!condition)
				throw new TimeoutException(message);
		}

		/// <summary>The first control of the type inside the parent whose name is given (any name for null).</summary>
		internal static T Find<T>(Control parent, string name = null) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T found && (name == null || child.Name == name))
					return found;
				T inner = Find<T>(child, name);
				if (inner != null)
					return inner;
			}
			return null;
		}
	}
}
