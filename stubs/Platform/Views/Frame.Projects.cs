// Stand-in frame, part: the File menu's New Project entry (a dialog listing the IProjectWizard classes,
// a project name and a folder) and the device navigator on the left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Projects;

namespace _3S.CoDeSys.Core.Views
{
	public partial interface IFrame
	{
		IView[] GetViews(Guid factoryGuid);
	}

	public partial class Frame
	{
		private readonly List<IView> _navigators = new List<IView>();

		public IView[] GetViews(Guid factoryGuid)
		{
			return _navigators.Where(v => TypeGuidAttribute.FromObject(v).Guid == factoryGuid).ToArray();
		}

		private void BuildProjectUI()
		{
			DeviceNavigator navigator = new DeviceNavigator();
			_navigators.Add(navigator);
			foreach (Control pane in navigator.Panes)
			{
				Controls.Add(pane);
				Controls.SetChildIndex(pane, 1);
			}
			ToolStripMenuItem file = (ToolStripMenuItem)MenuBar.Items[0];
			file.DropDownItems.Insert(0, new ToolStripMenuItem("New Project...", null, delegate { NewProject(); }));
		}

		/// <summary>Asks for a wizard, a name and a folder, then runs the wizard.</summary>
		public void NewProject()
		{
			using (Form dialog = new Form { Text = "New Project", ClientSize = new Size(460, 300), StartPosition = FormStartPosition.CenterParent, Name = "NewProjectDialog" })
			{
				ListBox wizards = new ListBox { Dock = DockStyle.Fill, Name = "Wizards" };
				wizards.Items.AddRange(ComponentManager.Singleton.CreateInstances<IProjectWizard>().Select(w => new WizardItem(w)).ToArray());
				if (wizards.Items.Count > 0)
					wizards.SelectedIndex = 0;
				TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 100, ColumnCount = 2 };
				TextBox name = new TextBox { Name = "ProjectName", Width = 340, Text = "Untitled1" };
				TextBox location = new TextBox { Name = "ProjectLocation", Width = 340, Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				fields.Controls.AddRange(new Control[] { new Label { Text = "Name" }, name, new Label { Text = "Location" }, location, ok, cancel });
				dialog.Controls.Add(wizards);
				dialog.Controls.Add(fields);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				if (dialog.ShowDialog(this) != DialogResult.OK || wizards.SelectedItem == null)
					return;
				((WizardItem)wizards.SelectedItem).Wizard.Execute(name.Text, location.Text);
			}
		}

		private sealed class WizardItem
		{
			public WizardItem(IProjectWizard wizard)
			{
				Wizard = wizard;
			}

			public IProjectWizard Wizard { get; private set; }

			public override string ToString()
			{
				return Wizard.GetType().Name;
			}
		}
	}
}
