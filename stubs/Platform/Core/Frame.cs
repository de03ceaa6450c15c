// Stand-in for the platform's main window (IFrame): a menu bar, the device navigator on the left,
// the views in the middle and a status strip. With GMPROGRAMMER_CLOSE_AFTER_MS set, it closes itself
// that long after it is shown (unattended runs and tests), writing its caption and menus to stderr.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Views
{
	public partial interface IFrame
	{
		Form Form { get; }
	}

	[TypeGuid("{0E6B5C3A-7F3E-4D2B-9A61-3C5F1E2D8B10}")]
	public partial class Frame : Form, IFrame
	{
		protected readonly MenuStrip MenuBar = new MenuStrip();
		protected readonly StatusStrip StatusBar = new StatusStrip();
		protected readonly Panel ViewArea = new Panel { Dock = DockStyle.Fill };

		public Frame()
		{
			Text = ComponentManager.Singleton.ActiveProfileName;
			Name = "MainFrame";
			ClientSize = new Size(1024, 700);
			StartPosition = FormStartPosition.CenterScreen;
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			MenuBar.Items.Add(file);
			Controls.Add(ViewArea);
			Controls.Add(StatusBar);
			Controls.Add(MenuBar);
			MainMenuStrip = MenuBar;
			BuildProjectUI();
			BuildCommandMenus();
			file.DropDownItems.Add("Exit", null, delegate { Close(); });
			OnCreated();
			string closeAfter = Environment.GetEnvironmentVariable("GMPROGRAMMER_CLOSE_AFTER_MS");
			int ms;
			if (int.TryParse(closeAfter, out ms))
			{
				Timer timer = new Timer { Interval = Math.Max(ms, 1) };
				timer.Tick += delegate
				{
					Console.Error.WriteLine("[Window] {0}: {1}", Text, string.Join("; ", MenuBar.Items.OfType<ToolStripMenuItem>().Select(m => m.Text + " ("
						+ string.Join(", ", m.DropDownItems.Cast<ToolStripItem>().Where(i => !(i.Tag is Commands.IStandardCommand c) || c.IsVisible(false)).Select(i => i.Text)) + ")")));
					Close();
				};
				Shown += delegate { timer.Start(); };
			}
		}

		partial void OnCreated();

		public Form Form
		{
			get { return this; }
		}
	}
}
