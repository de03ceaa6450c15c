// Stand-in for the platform's message boxes and DPI helper (_3S.CoDeSys.Controls). With the
// environment variable GMPROGRAMMER_UNATTENDED set (unattended runs and tests), a message is written
// to stderr instead of shown, and a question takes its default answer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;

namespace _3S.CoDeSys.Controls.MessageBoxes
{
	public static class DisplayMessage
	{
		public static string Caption { get; set; }

		internal static bool Unattended
		{
			get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GMPROGRAMMER_UNATTENDED")); }
		}

		public static void Error(string message)
		{
			Show(message, MessageBoxIcon.Error);
		}

		public static void Warning(string message)
		{
			Show(message, MessageBoxIcon.Warning);
		}

		public static void Information(string message)
		{
			Show(message, MessageBoxIcon.Information);
		}

		private static void Show(string message, MessageBoxIcon icon)
		{
			if (Unattended)
				Console.Error.WriteLine("[{0}] {1}", icon, message);
			else
				MessageBox.Show(message, Caption, MessageBoxButtons.OK, icon);
		}

		/// <summary>The message with OK and Details; Details calls the handler with its arguments (the message's window as sender).</summary>
		internal static void Show(string message, MessageBoxIcon icon, EventHandler details, EventArgs args)
		{
			if (Unattended)
			{
				Show(message, icon);
				return;
			}
			using (Form form = new Form { Text = Caption, ClientSize = new Size(400, 120), StartPosition = FormStartPosition.CenterScreen })
			{
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				Button more = new Button { Name = "btnDetails", Text = "Details" };
				more.Click += delegate { details(form, args); };
				buttons.Controls.AddRange(new Control[] { ok, more });
				form.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(8) });
				form.Controls.Add(buttons);
				form.AcceptButton = form.CancelButton = ok;
				form.ShowDialog();
			}
		}

		internal static IEnumerable<PromptResult> Results(PromptChoice choice)
		{
			switch (choice)
			{
				case PromptChoice.Ok: return new[] { PromptResult.Ok };
				case PromptChoice.OkCancel: return new[] { PromptResult.Ok, PromptResult.Cancel };
				case PromptChoice.YesNo: return new[] { PromptResult.Yes, PromptResult.No };
				case PromptChoice.YesNoCancel: return new[] { PromptResult.Yes, PromptResult.No, PromptResult.Cancel };
				case PromptChoice.RetryCancel: return new[] { PromptResult.Retry, PromptResult.Cancel };
				default: return new[] { PromptResult.Abort, PromptResult.Retry, PromptResult.Ignore };
			}
		}

		public static PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult)
		{
			if (Unattended)
			{
				Console.Error.WriteLine("[Question] {0} -> {1}", message, defaultResult);
				return defaultResult;
			}
			MessageBoxButtons buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), choice == PromptChoice.Ok ? "OK" : choice.ToString().Replace("Ok", "OK"));
			DialogResult result = MessageBox.Show(message, Caption, buttons, MessageBoxIcon.Question);
			return (PromptResult)Enum.Parse(typeof(PromptResult), result == DialogResult.OK ? "Ok" : result.ToString());
		}

		internal static int Choose(string question, string[] items, int defaultItem, bool cancellable)
		{
			if (Unattended)
				return defaultItem;
			using (Form form = new Form { Text = Caption, ClientSize = new Size(400, 60 + 30 * items.Length), StartPosition = FormStartPosition.CenterScreen })
			{
				int chosen = -1;
				FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
				panel.Controls.Add(new Label { Text = question, AutoSize = true });
				for (int i = 0; i < items.Length; i++)
				{
					int index = i;
					Button button = new Button { Text = items[i], AutoSize = true };
					button.Click += delegate { chosen = index; form.Close(); };
					panel.Controls.Add(button);
				}
				form.Controls.Add(panel);
				form.ShowDialog();
				return chosen < 0 && !cancellable ? defaultItem : chosen;
			}
		}
	}
}

namespace _3S.CoDeSys.Controls.Common
{
	public static class HighDpiAppCompatHelper
	{
		/// <summary>No compatibility setting is needed here, so no restart either.</summary>
		public static void SetupAppCompat(out bool restartRequired)
		{
			restartRequired = false;
		}
	}
}
