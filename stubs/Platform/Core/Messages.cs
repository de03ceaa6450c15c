// Stand-in for the platform's message service and message storage (_3S.CoDeSys.Core,
// _3S.CoDeSys.Core.Messages): message boxes for the user, and the list of messages that views add.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Messages;

namespace _3S.CoDeSys.Core
{
	public enum PromptChoice
	{
		Ok,
		OkCancel,
		YesNo,
		YesNoCancel,
		RetryCancel,
		AbortRetryIgnore,
		OKCancel = OkCancel
	}

	public enum PromptResult
	{
		Ok,
		Cancel,
		Yes,
		No,
		Abort,
		Retry,
		Ignore,
		OK = Ok
	}

	public partial interface IMessageService
	{
		void Error(string message);
		void Warning(string message);
		void Information(string message);
		PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult);
		PromptResult Prompt(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems);
	}

	public interface IMessageService2 : IMessageService
	{
		void ErrorWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs);
		void WarningWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs);
		void InformationWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs);
		PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, EventHandler moreInfoHandler, EventArgs moreInfoArgs);
		PromptResult PromptWithDetails(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, EventHandler moreInfoHandler, EventArgs moreInfoArgs);
	}

	public interface IMessageService3 : IMessageService2
	{
		int MultipleChoicePrompt(string question, string[] items, int defaultItem, bool cancellable, string helpQuery, params object[] messageArgs);
		PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey);
		PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, EventHandler moreInfoHandler, EventArgs moreInfoArgs);
		void ResetStoredResult(string resultStoreKey);
	}

	public interface IMessageService4 : IMessageService3
	{
		void Error(string message, string helpQuery, params object[] messageArgs);
		void Warning(string message, string helpQuery, params object[] messageArgs);
		void Information(string message, string helpQuery, params object[] messageArgs);
		PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string helpQuery, params object[] messageArgs);
		PromptResult Prompt(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, string helpQuery, params object[] messageArgs);
		PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, string helpQuery, params object[] messageArgs);
		void ErrorWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs);
		void WarningWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs);
		void InformationWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs);
		PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs);
		PromptResult PromptWithDetails(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs);
		PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs);
	}

	public interface IMessageService5 : IMessageService4
	{
		int MultipleChoicePromptWithDetails(string question, string[] items, int defaultItem, bool cancellable, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpQuery, params object[] messageArgs);
	}

	public interface ISilencableMessageService
	{
		bool Silent { get; set; }
	}

	/// <summary>The windowed message service: message boxes.</summary>
	public class MessageService : IMessageService5, ISilencableMessageService
	{
		public bool Silent { get; set; }

		public void ErrorWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs) => Controls.MessageBoxes.DisplayMessage.Show(message, MessageBoxIcon.Error, moreInfoHandler, moreInfoArgs);
		public void WarningWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs) => Controls.MessageBoxes.DisplayMessage.Show(message, MessageBoxIcon.Warning, moreInfoHandler, moreInfoArgs);
		public void InformationWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs) => Controls.MessageBoxes.DisplayMessage.Show(message, MessageBoxIcon.Information, moreInfoHandler, moreInfoArgs);
		/// <summary>
		/// The details handler and its arguments are dropped here, so this prompt offers no way to
		/// show more information, unlike the platform's prompt, which offers it as its message
		/// forms do.
		/// </summary>
		public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, EventHandler moreInfoHandler, EventArgs moreInfoArgs) => Prompt(message, choice, defaultResult);
		public PromptResult PromptWithDetails(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, EventHandler moreInfoHandler, EventArgs moreInfoArgs) => Prompt(message, items, choice, defaultResult, out selectedItems);
		/// <summary>
		/// The store and reset keys are ignored, so this prompt is shown every time, while the
		/// platform can keep the user's answer under the store key and give it back without asking
		/// again.
		/// </summary>
		public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey) => Prompt(message, choice, defaultResult);
		public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, EventHandler moreInfoHandler, EventArgs moreInfoArgs) => Prompt(message, choice, defaultResult);
		/// <summary>
		/// Empty, since this stub keeps no stored answers to clear.
		/// </summary>
		public void ResetStoredResult(string resultStoreKey) { }
		public void Error(string message, string helpQuery, params object[] messageArgs) => Error(message);
		public void Warning(string message, string helpQuery, params object[] messageArgs) => Warning(message);
		public void Information(string message, string helpQuery, params object[] messageArgs) => Information(message);
		public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string helpQuery, params object[] messageArgs) => Prompt(message, choice, defaultResult);
		public PromptResult Prompt(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, string helpQuery, params object[] messageArgs) => Prompt(message, items, choice, defaultResult, out selectedItems);
		public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, string helpQuery, params object[] messageArgs) => Prompt(message, choice, defaultResult);
		public void ErrorWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs) => ErrorWithDetails(message, moreInfoHandler, moreInfoArgs);
		public void WarningWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs) => WarningWithDetails(message, moreInfoHandler, moreInfoArgs);
		public void InformationWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs) => InformationWithDetails(message, moreInfoHandler, moreInfoArgs);
		public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs) => Prompt(message, choice, defaultResult);
		public PromptResult PromptWithDetails(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs) => Prompt(message, items, choice, defaultResult, out selectedItems);
		public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs) => Prompt(message, choice, defaultResult);
		public int MultipleChoicePromptWithDetails(string question, string[] items, int defaultItem, bool cancellable, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpQuery, params object[] messageArgs) => MultipleChoicePrompt(question, items, defaultItem, cancellable, helpQuery, messageArgs);

		/// <summary>Asks with one button an item; -1 when cancelled.</summary>
		public int MultipleChoicePrompt(string question, string[] items, int defaultItem, bool cancellable, string helpQuery, params object[] messageArgs)
		{
			return Controls.MessageBoxes.DisplayMessage.Choose(question, items, defaultItem, cancellable);
		}

		public void Error(string message)
		{
			Controls.MessageBoxes.DisplayMessage.Error(message);
		}

		public void Warning(string message)
		{
			Controls.MessageBoxes.DisplayMessage.Warning(message);
		}

		public void Information(string message)
		{
			Controls.MessageBoxes.DisplayMessage.Information(message);
		}

		public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult)
		{
			return Controls.MessageBoxes.DisplayMessage.Prompt(message, choice, defaultResult);
		}

		/// <summary>Asks with a check-box list; the items the user ticks come back selected.</summary>
		public PromptResult Prompt(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems)
		{
			using (Form form = new Form { Text = Controls.MessageBoxes.DisplayMessage.Caption, ClientSize = new Size(420, 280), StartPosition = FormStartPosition.CenterScreen })
			{
				Label label = new Label { Text = message, Dock = DockStyle.Top, Height = 40 };
				CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				list.Items.AddRange(items);
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
				PromptResult result = defaultResult;
				foreach (PromptResult r in Controls.MessageBoxes.DisplayMessage.Results(choice).Reverse())
				{
					Button button = new Button { Text = r.ToString() };
					PromptResult chosen = r;
					button.Click += delegate { result = chosen; form.Close(); };
					buttons.Controls.Add(button);
				}
				form.Controls.Add(list);
				form.Controls.Add(label);
				form.Controls.Add(buttons);
				form.ShowDialog();
				selectedItems = Enumerable.Range(0, items.Length).Select(list.GetItemChecked).ToArray();
				return result;
			}
		}
	}
}

namespace _3S.CoDeSys.Core.Messages
{
	public enum Severity
	{
		Text,
		Information,
		Warning,
		Error,
		FatalError
	}

	public interface IMessageCategory
	{
		string Text { get; }
		Icon Icon { get; }
	}

	public interface IMessage
	{
		string Text { get; }
		Severity Severity { get; }
	}

	public interface IMessage4 : IMessage
	{
		string Prefix { get; }
		int? Number { get; }
	}

	public delegate void MessageEventHandler(IMessageCategory category, IMessage message);

	public interface IMessageStorage
	{
		event MessageEventHandler MessageAdded;
		void AddMessage(IMessageCategory category, IMessage message);
		IMessage[] GetMessages(IMessageCategory category);
		void ClearMessages(IMessageCategory category);
	}

	public class Message : IMessage4
	{
		public Message(string text, Severity severity)
		{
			Text = text;
			Severity = severity;
		}

		public string Text { get; private set; }
		public Severity Severity { get; private set; }
		public string Prefix { get; set; }
		public int? Number { get; set; }
	}

	/// <summary>Messages kept in memory, a list a category (categories compared by their type).</summary>
	public class MessageStorage : IMessageStorage
	{
		private readonly List<KeyValuePair<IMessageCategory, IMessage>> _messages = new List<KeyValuePair<IMessageCategory, IMessage>>();

		public event MessageEventHandler MessageAdded;

		public void AddMessage(IMessageCategory category, IMessage message)
		{
			lock (_messages)
				_messages.Add(new KeyValuePair<IMessageCategory, IMessage>(category, message));
			MessageAdded?.Invoke(category, message);
		}

		public IMessage[] GetMessages(IMessageCategory category)
		{
			lock (_messages)
				return _messages.Where(m => m.Key.GetType() == category.GetType()).Select(m => m.Value).ToArray();
		}

		public void ClearMessages(IMessageCategory category)
		{
			lock (_messages)
				_messages.RemoveAll(m => m.Key.GetType() == category.GetType());
		}
	}
}
