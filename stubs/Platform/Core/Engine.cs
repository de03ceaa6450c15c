// Stand-in for the platform's engine (_3S.CoDeSys.Core.SystemInstances, IEngine..IEngine9): it holds
// the frame, the message service and storage, checks the command line against the descriptions it is
// given, and runs delegates on the primary (UI) thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Views;

namespace _3S.CoDeSys.Core
{
	public static partial class SystemInstances
	{
		public static IEngine Engine { get; private set; }

		public static IMessageService5 MessageService
		{
			get { return Engine.MessageService as IMessageService5 ?? new MessageService(); }
		}

		public static IMessageStorage MessageStorage
		{
			get { return Engine.MessageStorage; }
		}

		internal static void Initialize(IEngine engine)
		{
			Engine = engine;
		}
	}

	public partial interface IEngine
	{
		IFrame Frame { get; set; }
		IMessageService MessageService { get; }
		IMessageStorage MessageStorage { get; }
		void Initialize();
		void Shutdown();
		object InvokeInPrimaryThread(Delegate method, object[] args, bool bAsync);
	}

	public interface IEngine2 : IEngine
	{
		void SetMessageService(IMessageService messageService);
	}

	public interface IEngine3 : IEngine2 { }
	public interface IEngine4 : IEngine3 { }
	public interface IEngine5 : IEngine4 { }
	public interface IEngine6 : IEngine5 { }

	public interface IEngine7 : IEngine6
	{
		void ReportConsoleReady();
	}

	public interface IEngine8 : IEngine7 { }

	public interface IEngine9 : IEngine8
	{
		ICommandLineManager CommandLineManager { get; }
		void Initialize(List<ICommandLineSwitchDescription> switchDescriptions, List<ICommandLineOptionDescription> optionDescriptions, List<ICommandLineDescription> subjectDescriptions);
	}
}

namespace _3S.CoDeSys.Core.Engine
{
	public partial class Engine : IEngine9
	{
		private IFrame _frame;
		private IMessageService _messageService = new MessageService();
		private readonly MessageStorage _messageStorage = new MessageStorage();
		private readonly List<KeyValuePair<Delegate, object[]>> _pending = new List<KeyValuePair<Delegate, object[]>>();
		private readonly CommandLineManager _commandLineManager = new CommandLineManager();
		private bool _shutDown;

		public IFrame Frame
		{
			get { return _frame; }
			set
			{
				_frame = value;
				if (_frame != null && _frame.Form != null)
					_frame.Form.Shown += delegate { FlushPending(); };
			}
		}

		public IMessageService MessageService
		{
			get { return _messageService; }
		}

		public IMessageStorage MessageStorage
		{
			get { return _messageStorage; }
		}

		public ICommandLineManager CommandLineManager
		{
			get { return _commandLineManager; }
		}

		public void SetMessageService(IMessageService messageService)
		{
			_messageService = messageService;
		}

		public void Initialize()
		{
			Initialize(null, null, null);
		}

		public void Initialize(List<ICommandLineSwitchDescription> switchDescriptions, List<ICommandLineOptionDescription> optionDescriptions, List<ICommandLineDescription> subjectDescriptions)
		{
			_commandLineManager.Check(Environment.GetCommandLineArgs().Skip(1).ToArray(), switchDescriptions, optionDescriptions);
			OnInitialized();
		}

		partial void OnInitialized();

		public void ReportConsoleReady()
		{
			_messageStorage.AddMessage(ScriptMessageCategory.Singleton, new Messages.Message("Ready.", Severity.Text));
		}

		/// <summary>
		/// Runs the delegate on the UI thread of the frame. Before the frame is shown the call is
		/// queued and runs once it is; without a frame (console mode) it runs at once.
		/// </summary>
		public object InvokeInPrimaryThread(Delegate method, object[] args, bool bAsync)
		{
			Form form = _frame != null ? _frame.Form : null;
			if (form == null)
				return method.DynamicInvoke(args);
			if (!form.IsHandleCreated || !form.Visible)
			{
				lock (_pending)
					_pending.Add(new KeyValuePair<Delegate, object[]>(method, args));
				return null;
			}
			if (bAsync)
			{
				form.BeginInvoke(method, args);
				return null;
			}
			return form.InvokeRequired ? form.Invoke(method, args) : method.DynamicInvoke(args);
		}

		private void FlushPending()
		{
			List<KeyValuePair<Delegate, object[]>> pending;
			lock (_pending)
			{
				pending = _pending.ToList();
				_pending.Clear();
			}
			foreach (var call in pending)
				_frame.Form.BeginInvoke(call.Key, call.Value);
		}

		public void Shutdown()
		{
			if (_shutDown)
				return;
			_shutDown = true;
			OnShutdown();
			if (_frame != null && _frame.Form != null && !_frame.Form.IsDisposed)
				_frame.Form.Dispose();
		}

		partial void OnShutdown();
	}

	/// <summary>The script message category: its plain texts are a console run's output.</summary>
	[Components.TypeGuid("{F3B9D4A4-2C55-4F0C-9E2B-6E1E8B2B4C71}")]
	public sealed class ScriptMessageCategory : IMessageCategory
	{
		public static readonly ScriptMessageCategory Singleton = new ScriptMessageCategory();

		public string Text
		{
			get { return "Script"; }
		}

		public System.Drawing.Icon Icon
		{
			get { return null; }
		}
	}
}
