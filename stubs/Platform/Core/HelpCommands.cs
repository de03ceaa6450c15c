// Stand-in for the platform's help command category (the Help menu) and its help-contents command,
// which shows the contents: every command in the menus with its description.
using System;
using System.Drawing;
using System.Linq;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Commands
{
	[TypeGuid("{0EA9A866-99BC-4727-AAE4-F855AFD466C8}")]
	public sealed class HelpCommandCategory : ICommandCategory
	{
		public string Text
		{
			get { return "Help"; }
		}

		public string Description
		{
			get { return "Help commands"; }
		}
	}

	[TypeGuid("{28067B89-77B5-4022-B391-D54A2EA553B4}")]
	public sealed class HelpContentsCommand : IStandardCommand
	{
		public Guid Category => new Guid("{0EA9A866-99BC-4727-AAE4-F855AFD466C8}");
		public string Name => "Contents";
		public string Description => "Shows the help contents.";
		public string ToolTipText => Name;
		public Icon SmallIcon => null;
		public Icon LargeIcon => null;
		public string[] BatchCommand => new[] { "help", "contents" };
		public bool Enabled => true;
		public void AddedToUI() { }
		public void RemovedFromUI() { }
		public bool IsVisible(bool bContextMenu) => !bContextMenu;
		public string[] CreateBatchArguments() => new string[0];

		/// <summary>
		/// Here the contents are one information message listing each visible command's name and
		/// description, sorted, while the platform's command opens its help instead.
		/// </summary>
		public void ExecuteBatch(string[] arguments)
		{
			CommandManager manager = (CommandManager)SystemInstances.Engine.CommandManager;
			string contents = string.Join(Environment.NewLine, manager.Commands.OfType<IStandardCommand>()
				.Where(c => c.IsVisible(false)).Select(c => c.Name + ": " + c.Description).OrderBy(s => s));
			SystemInstances.Engine.MessageService.Information(contents);
		}
	}
}
