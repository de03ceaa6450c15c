using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.OnlineHelp;

using _3S.CoDeSys.Utilities;
using Debug=_3S.CoDeSys.Utilities.Debug;

namespace NorvoRa {

	/// <summary>
	/// Dialog that displays some detailed version information.
	/// </summary>
	[AssociatedOnlineHelpTopic("codesys.chm::/_cds_f_development_system_introduction.htm")]
	[AssociatedOnlineHelpTopic("codesys.chm::/About.htm")]
	[AssociatedOnlineHelpTopic("core.Onlinehelp.help.chm::/About....htm")]
	public class DetailedAboutDialog : Form {
		private Label _profileLabel;
		private GroupBox _programmingSystemGroupBox;
		private ListView _listView;
		private ColumnHeader _componentHeader;
		private ColumnHeader _versionHeader;
		private GroupBox _operatingSystemGroupBox;
		private PictureBox _pictureBox1;
		private PictureBox _pictureBox2;
		private Label _osVersionLabel1;
		private Label _netVersionLabel1;
		private Label _osVersionLabel2;
		private Label _netVersionLabel2;
		private Button _exportButton;
		private Button _closeButton;
		private SaveFileDialog _exportFileDialog;
		private System.ComponentModel.Container components = null;

		public DetailedAboutDialog() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Dialog overridables
		
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			try {
				this.Cursor = Cursors.WaitCursor;
				_listView.BeginUpdate();
				_profileLabel.Text = APEnvironment.ProfileName;
				_osVersionLabel2.Text = Environment.OSVersion.ToString();
				_netVersionLabel2.Text = Environment.Version.ToString();

				foreach (Guid guid in ComponentManager.Singleton.PlugInCache.GetPlugInsFast()) {
					IEnumerable<Version> versions = ComponentManager.Singleton.PlugInCache.GetPlugInVersionsFast(guid);
					VersionConstraint vc = APEnvironment.Profile.GetVersionConstraint(guid);
					if (versions == null || vc == null) {
						continue;
					}
					Version v = vc.FindVersionFast(versions);
					if (v == null) {
						continue;
					}
					PlugInName pin = new PlugInName(guid, v);
					PlugInInformation pii = ComponentManager.Singleton.PlugInCache.GetPlugInInformation(pin);
					string title = pii.Title;
					Color color = Color.Black;
					if (APEnvironment.Profile.IsExtension(guid)) {
						title += " (ext)";
						color = Color.Blue;
					}
					ListViewItem lvi = new ListViewItem(new string[] {title, v.ToString()});
					lvi.ForeColor = color;
					_listView.Items.Add(lvi);
				}
			}
			finally {
				_listView.EndUpdate();
				this.Cursor = Cursors.Default;
			}
		}

		#endregion Dialog overridables


		#region Private helper functions

		private static string TabbedOutput(string label, string value) {
			var	sb = new LStringBuilder();
			sb.Append(label);
			sb.Append(' ');
			while (sb.Length < 80)  sb.Append('.');
			sb.Append(' ');
			sb.Append(value);
			return sb.ToString();
		}

		#endregion Private helper functions
		
		
		#region Hot design section -- do not edit manually

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DetailedAboutDialog));
			this._programmingSystemGroupBox = new GroupBox();
			this._listView = new ListView();
			this._componentHeader = new ColumnHeader();
			this._versionHeader = new ColumnHeader();
			this._profileLabel = new Label();
			this._pictureBox1 = new PictureBox();
			this._operatingSystemGroupBox = new GroupBox();
			this._netVersionLabel2 = new Label();
			this._osVersionLabel2 = new Label();
			this._netVersionLabel1 = new Label();
			this._osVersionLabel1 = new Label();
			this._pictureBox2 = new PictureBox();
			this._exportButton = new Button();
			this._closeButton = new Button();
			this._exportFileDialog = new SaveFileDialog();
			this._programmingSystemGroupBox.SuspendLayout();
			((ISupportInitialize)(this._pictureBox1)).BeginInit();
			this._operatingSystemGroupBox.SuspendLayout();
			((ISupportInitialize)(this._pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// _programmingSystemGroupBox
			// 
			resources.ApplyResources(this._programmingSystemGroupBox, "_programmingSystemGroupBox");
			this._programmingSystemGroupBox.Controls.Add(this._listView);
			this._programmingSystemGroupBox.Controls.Add(this._profileLabel);
			this._programmingSystemGroupBox.Controls.Add(this._pictureBox1);
			this._programmingSystemGroupBox.Name = "_programmingSystemGroupBox";
			this._programmingSystemGroupBox.TabStop = false;
			// 
			// _listView
			// 
			resources.ApplyResources(this._listView, "_listView");
			this._listView.Columns.AddRange(new ColumnHeader[] {
            this._componentHeader,
            this._versionHeader});
			this._listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this._listView.Name = "_listView";
			this._listView.Sorting = SortOrder.Ascending;
			this._listView.UseCompatibleStateImageBehavior = false;
			this._listView.View = View.Details;
			// 
			// _componentHeader
			// 
			resources.ApplyResources(this._componentHeader, "_componentHeader");
			// 
			// _versionHeader
			// 
			resources.ApplyResources(this._versionHeader, "_versionHeader");
			// 
			// _profileLabel
			// 
			resources.ApplyResources(this._profileLabel, "_profileLabel");
			this._profileLabel.Name = "_profileLabel";
			// 
			// _pictureBox1
			// 
			resources.ApplyResources(this._pictureBox1, "_pictureBox1");
			this._pictureBox1.Name = "_pictureBox1";
			this._pictureBox1.TabStop = false;
			// 
			// _operatingSystemGroupBox
			// 
			resources.ApplyResources(this._operatingSystemGroupBox, "_operatingSystemGroupBox");
			this._operatingSystemGroupBox.Controls.Add(this._netVersionLabel2);
			this._operatingSystemGroupBox.Controls.Add(this._osVersionLabel2);
			this._operatingSystemGroupBox.Controls.Add(this._netVersionLabel1);
			this._operatingSystemGroupBox.Controls.Add(this._osVersionLabel1);
			this._operatingSystemGroupBox.Controls.Add(this._pictureBox2);
			this._operatingSystemGroupBox.Name = "_operatingSystemGroupBox";
			this._operatingSystemGroupBox.TabStop = false;
			// 
			// _netVersionLabel2
			// 
			resources.ApplyResources(this._netVersionLabel2, "_netVersionLabel2");
			this._netVersionLabel2.Name = "_netVersionLabel2";
			// 
			// _osVersionLabel2
			// 
			resources.ApplyResources(this._osVersionLabel2, "_osVersionLabel2");
			this._osVersionLabel2.Name = "_osVersionLabel2";
			// 
			// _netVersionLabel1
			// 
			resources.ApplyResources(this._netVersionLabel1, "_netVersionLabel1");
			this._netVersionLabel1.Name = "_netVersionLabel1";
			// 
			// _osVersionLabel1
			// 
			resources.ApplyResources(this._osVersionLabel1, "_osVersionLabel1");
			this._osVersionLabel1.Name = "_osVersionLabel1";
			// 
			// _pictureBox2
			// 
			resources.ApplyResources(this._pictureBox2, "_pictureBox2");
			this._pictureBox2.Name = "_pictureBox2";
			this._pictureBox2.TabStop = false;
			// 
			// _exportButton
			// 
			resources.ApplyResources(this._exportButton, "_exportButton");
			this._exportButton.Name = "_exportButton";
			this._exportButton.Click += new EventHandler(OnExportClick);
			// 
			// _closeButton
			// 
			resources.ApplyResources(this._closeButton, "_closeButton");
			this._closeButton.DialogResult = DialogResult.OK;
			this._closeButton.Name = "_closeButton";
			this._closeButton.Click += new EventHandler(this.OnCloseClick);
			// 
			// _exportFileDialog
			// 
			this._exportFileDialog.DefaultExt = "txt";
			this._exportFileDialog.FileName = "VersionInfo";
			resources.ApplyResources(this._exportFileDialog, "_exportFileDialog");
			// 
			// DetailedAboutDialog
			// 
			this.AcceptButton = this._closeButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this._closeButton;
			this.Controls.Add(this._closeButton);
			this.Controls.Add(this._exportButton);
			this.Controls.Add(this._operatingSystemGroupBox);
			this.Controls.Add(this._programmingSystemGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DetailedAboutDialog";
			this.ShowInTaskbar = false;
			this._programmingSystemGroupBox.ResumeLayout(false);
			this._programmingSystemGroupBox.PerformLayout();
			((ISupportInitialize)(this._pictureBox1)).EndInit();
			this._operatingSystemGroupBox.ResumeLayout(false);
			this._operatingSystemGroupBox.PerformLayout();
			((ISupportInitialize)(this._pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Hot design section -- do not edit manually

		private void OnCloseClick(object sender, EventArgs e) {
			Close();
		}

		private void OnExportClick(object sender, EventArgs e) {
			if (_exportFileDialog.ShowDialog(this) == DialogResult.OK) {
				try {
					this.Cursor = Cursors.WaitCursor;
					using (AuthFileStream stream = AuthFile.OpenWrite(_exportFileDialog.FileName)) {
						using (TextWriter tw = new StreamWriter(stream)) {
							tw.WriteLine( "==============================");
							tw.WriteLine( " DETAILED VERSION INFORMATION ");
							tw.WriteLine(" Created at {0}", DateTime.Now.ToShortDateString());
							tw.WriteLine( "==============================");
							tw.WriteLine();
							tw.WriteLine(TabbedOutput("Startup profile:", APEnvironment.ProfileName));
							tw.WriteLine(TabbedOutput("OS version:", Environment.OSVersion.ToString()));
							tw.WriteLine(TabbedOutput(".NET version:", Environment.Version.ToString()));
							tw.WriteLine();
							tw.WriteLine();
							tw.WriteLine("Components:");
							tw.WriteLine("-----------");
							tw.WriteLine();
							foreach (Guid guid in ComponentManager.Singleton.PlugInCache.GetPlugInsFast()) {
								try {
									IEnumerable<Version> versions = ComponentManager.Singleton.PlugInCache.GetPlugInVersionsFast(guid);
									VersionConstraint vc = APEnvironment.Profile.GetVersionConstraint(guid);
									if (versions == null || vc == null) {
										continue;
									}
									Version v = vc.FindVersionFast(versions);
									if (v == null) {
										continue;
									}
									PlugInName pin = new PlugInName(guid, v);
									PlugInInformation pii = ComponentManager.Singleton.PlugInCache.GetPlugInInformation(pin);
									string	title = pii.Title;
									if (APEnvironment.Profile.IsExtension(guid))  title += " (ext)";
									tw.WriteLine(TabbedOutput(title, v.ToString()));
								}
								catch {}
							}
						}
					}
				}
				finally {
					this.Cursor = Cursors.Default;
				}
			}
		}
	}
}
