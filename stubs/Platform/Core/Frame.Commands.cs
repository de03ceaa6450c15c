// Stand-in frame, part: a menu a command category, each visible command an entry, enabled as the
// command says each time its menu opens.
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Commands;

namespace _3S.CoDeSys.Core.Views
{
	public partial class Frame
	{
		private void BuildCommandMenus()
		{
			CommandManager manager = (CommandManager)SystemInstances.Engine.CommandManager;
			foreach (var group in manager.Commands.OfType<IStandardCommand>().GroupBy(c => c.Category).OrderBy(g => g.Key))
			{
				// A command of no known category (one that others run) gets no menu entry.
				ICommandCategory category;
				if (!manager.Categories.TryGetValue(group.Key, out category))
					continue;
				ToolStripMenuItem menu = MenuBar.Items.OfType<ToolStripMenuItem>().FirstOrDefault(m => m.Text == category.Text) ?? new ToolStripMenuItem(category.Text);
				foreach (IStandardCommand command in group.OrderBy(c => c.Name))
				{
					IStandardCommand cmd = command;
					ToolStripMenuItem item = new ToolStripMenuItem(cmd.Name) { ToolTipText = cmd.ToolTipText, Tag = cmd };
					item.Click += delegate { RunCommand(cmd); };
					menu.DropDownItems.Add(item);
					cmd.AddedToUI();
				}
				menu.DropDownOpening += delegate
				{
					foreach (ToolStripMenuItem item in menu.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Tag is IStandardCommand))
					{
						IStandardCommand cmd = (IStandardCommand)item.Tag;
						item.Text = cmd.Name;
						item.Visible = cmd.IsVisible(false);
						item.Enabled = cmd.Enabled;
					}
				};
				if (menu.Owner == null)
					MenuBar.Items.Add(menu);
			}
		}

		/// <summary>Runs a command as the platform does: its batch arguments, then ExecuteBatch.</summary>
		public static void RunCommand(IStandardCommand command)
		{
			if (command.Enabled)
				command.ExecuteBatch(command.CreateBatchArguments());
		}
	}
}
