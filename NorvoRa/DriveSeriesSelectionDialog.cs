/*
 * A modal picker that lists the folder names found directly under Helper.INIDEFBASEDIR, sorted,
 * with the first one preselected. The caller shows it and, when it returns OK, reads
 * SelectedSerie.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NorvoRa
{
	/// <summary>Lists the drive series (the folders under Helper.INIDEFBASEDIR) to pick one.</summary>
	internal class DriveSeriesSelectionDialog : Form
	{
		private readonly ListBox _lbSeries = new ListBox { Dock = DockStyle.Fill, Name = "_lbSeries" };

		internal DriveSeriesSelectionDialog()
		{
			Text = Properties.Resources.DriveSeriesSelection_Cmd_Name;
			ClientSize = new Size(320, 240);
			StartPosition = FormStartPosition.CenterParent;
			// A missing base folder leaves the list empty rather than throwing.
			if (Directory.Exists(Helper.INIDEFBASEDIR))
				_lbSeries.Items.AddRange(Directory.GetDirectories(Helper.INIDEFBASEDIR).Select(Path.GetFileName).OrderBy(n => n).ToArray());
			if (_lbSeries.Items.Count > 0)
				_lbSeries.SelectedIndex = 0;
			// With no folders, OK starts disabled, so the dialog cannot return OK and
			// SelectedSerie stays empty.
			Button ok = new Button { Text = "OK", Name = "_btnOk", DialogResult = DialogResult.OK, Enabled = _lbSeries.Items.Count > 0 };
			Button cancel = new Button { Text = "Cancel", Name = "_btnCancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			// Double-click accepts like OK, but only while OK is enabled.
			_lbSeries.DoubleClick += delegate { if (ok.Enabled) { DialogResult = DialogResult.OK; } };
			Controls.Add(_lbSeries);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		internal string SelectedSerie
		{
			// Empty string when nothing is selected.
			get { return _lbSeries.SelectedItem as string ?? string.Empty; }
		}
	}
}
