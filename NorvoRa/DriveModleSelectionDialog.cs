/*
 * A dialog that lists driver model files from a series subfolder under Helper.INIDEFBASEDIR and
 * lets the user pick one. The constructor fills the list once and selects the first item if there
 * is one. Each selection change sets whether OK is enabled. Load puts the series string in front
 * of the title, and the caller reads SelectedSerie once the dialog closes.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorvoRa
{
	public class DriveModleSelectionDialog : System.Windows.Forms.Form
	{
		private string toptext;
		private ListView _lvDriverSeries;
		private System.Windows.Forms.Button _btnOk;
		private System.Windows.Forms.Button _btnCancel;

		private System.ComponentModel.IContainer components = null;

		public DriveModleSelectionDialog(string series)
		{
			toptext = series;

			InitializeComponent();

			// The series string is added to the base folder after a backslash, so it names a
			// subfolder; for example, series "A" gives the base folder followed by "\A".
			string DriverDir = string.Format("{0}{1}{2}", Helper.INIDEFBASEDIR, "\\", series);
			// A missing folder leaves the list empty, so nothing is preselected.
			if(Directory.Exists(DriverDir))
			{
				string[] files = Directory.GetFiles(DriverDir);
				foreach(string file in files)
				{
					string serie = Path.GetFileNameWithoutExtension(file);
					// Only files whose name ends in "standard", in any case, are offered. The item
					// text drops the extension; the tag keeps the full path.
					if (serie.EndsWith("standard", StringComparison.OrdinalIgnoreCase))
					{
						ListViewItem item = new ListViewItem(serie);
						item.Tag = file;

						_lvDriverSeries.Items.Add(item);
					}
				}
			}

			if (_lvDriverSeries.Items.Count > 0)
			{
				// Selecting the first file here means OK can be pressed without the user touching
				// the list.
				_lvDriverSeries.Items[0].Selected = true;
			}
		}

		internal string SelectedSerie
		{
			// Gives the item text rather than the path, and an empty string when nothing is
			// selected.
			get {return ((_lvDriverSeries.SelectedItems.Count > 0) ? _lvDriverSeries.SelectedItems[0].Text : string.Empty);}
		}

		private void DriveModleSelectionDialog_Load(object sender, System.EventArgs e)
		{
			// Puts the family string in front of the resource title.
			Text = toptext + Text;
		}

		private void OnDriveSeriesSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This runs when an item is selected and also when one is deselected, so OK turns off
			// whenever the list ends up with no selection.
			_btnOk.Enabled = (_lvDriverSeries.SelectedItems.Count > 0);
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriveModleSelectionDialog));
			this._lvDriverSeries = new System.Windows.Forms.ListView();
			this._btnOk = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lvDriverSeries
			// 
			resources.ApplyResources(this._lvDriverSeries, "_lvDriverSeries");
			this._lvDriverSeries.HideSelection = false;
			this._lvDriverSeries.MultiSelect = false;
			this._lvDriverSeries.Name = "_lvDriverSeries";
			this._lvDriverSeries.UseCompatibleStateImageBehavior = false;
			this._lvDriverSeries.View = System.Windows.Forms.View.List;
			this._lvDriverSeries.SelectedIndexChanged += new System.EventHandler(this.OnDriveSeriesSelectedIndexChanged);
			// 
			// _btnOk
			// 
			resources.ApplyResources(this._btnOk, "_btnOk");
			this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btnOk.Name = "_btnOk";
			this._btnOk.UseVisualStyleBackColor = true;
			// 
			// _btnCancel
			// 
			resources.ApplyResources(this._btnCancel, "_btnCancel");
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// DriveModleSelectionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnOk);
			this.Controls.Add(this._lvDriverSeries);
			this.KeyPreview = true;
			this.Name = "DriveModleSelectionDialog";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.DriveModleSelectionDialog_Load);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
