/*
 * Shows a fixed modal dialog with four mutually exclusive radio buttons in one group box: offline,
 * USB, LAN and default setting. Callers read OnlineUSB, OnlineLAN or DefaultSetting after it
 * closes, and OK or Cancel sets the matching DialogResult. Offline has no property, so callers can
 * treat the case where all three read false as offline.
 */
using System.Windows.Forms;

namespace NorvoRa
{
	internal class ConnectDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _btnOk;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.GroupBox _gbSelection;
		private System.Windows.Forms.Label _lblOfflineDescription;
		private System.Windows.Forms.Label _lblOnlineUSBDescription;
		private System.Windows.Forms.RadioButton _radioBtnOffline;
		private System.Windows.Forms.RadioButton _radioBtnOnlineUSB;
		private System.Windows.Forms.Label _lblSettingDescription;
		private System.Windows.Forms.RadioButton _radioBtnDefaultSetting;
		private System.Windows.Forms.Label _lblOnlineLANDescription;
		private System.Windows.Forms.RadioButton _radioBtnOnlineLAN;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		internal ConnectDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		internal bool OnlineUSB
		{
			// USB is checked in InitializeComponent, so this reads true unless the user picks
			// another button.
			get { return _radioBtnOnlineUSB.Checked; }
		}
		
		internal bool OnlineLAN
		{
			get{ return _radioBtnOnlineLAN.Checked; }
		}
		
		internal bool DefaultSetting
		{
			get { return _radioBtnDefaultSetting.Checked; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// Runs whether or not disposing is true, so the base form always does its own cleanup.
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectDialog));
			this._btnOk = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this._gbSelection = new System.Windows.Forms.GroupBox();
			this._lblOnlineLANDescription = new System.Windows.Forms.Label();
			this._radioBtnOnlineLAN = new System.Windows.Forms.RadioButton();
			this._lblSettingDescription = new System.Windows.Forms.Label();
			this._lblOfflineDescription = new System.Windows.Forms.Label();
			this._radioBtnDefaultSetting = new System.Windows.Forms.RadioButton();
			this._lblOnlineUSBDescription = new System.Windows.Forms.Label();
			this._radioBtnOffline = new System.Windows.Forms.RadioButton();
			this._radioBtnOnlineUSB = new System.Windows.Forms.RadioButton();
			this._gbSelection.SuspendLayout();
			this.SuspendLayout();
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
			// _gbSelection
			// 
			resources.ApplyResources(this._gbSelection, "_gbSelection");
			this._gbSelection.Controls.Add(this._lblOnlineLANDescription);
			this._gbSelection.Controls.Add(this._radioBtnOnlineLAN);
			this._gbSelection.Controls.Add(this._lblSettingDescription);
			this._gbSelection.Controls.Add(this._lblOfflineDescription);
			this._gbSelection.Controls.Add(this._radioBtnDefaultSetting);
			this._gbSelection.Controls.Add(this._lblOnlineUSBDescription);
			this._gbSelection.Controls.Add(this._radioBtnOffline);
			this._gbSelection.Controls.Add(this._radioBtnOnlineUSB);
			this._gbSelection.Name = "_gbSelection";
			this._gbSelection.TabStop = false;
			// 
			// _lblOnlineLANDescription
			// 
			resources.ApplyResources(this._lblOnlineLANDescription, "_lblOnlineLANDescription");
			this._lblOnlineLANDescription.Name = "_lblOnlineLANDescription";
			// 
			// _radioBtnOnlineLAN
			// 
			resources.ApplyResources(this._radioBtnOnlineLAN, "_radioBtnOnlineLAN");
			this._radioBtnOnlineLAN.Name = "_radioBtnOnlineLAN";
			this._radioBtnOnlineLAN.UseVisualStyleBackColor = true;
			// 
			// _lblSettingDescription
			// 
			resources.ApplyResources(this._lblSettingDescription, "_lblSettingDescription");
			this._lblSettingDescription.Name = "_lblSettingDescription";
			// 
			// _lblOfflineDescription
			// 
			resources.ApplyResources(this._lblOfflineDescription, "_lblOfflineDescription");
			this._lblOfflineDescription.Name = "_lblOfflineDescription";
			// 
			// _radioBtnDefaultSetting
			// 
			resources.ApplyResources(this._radioBtnDefaultSetting, "_radioBtnDefaultSetting");
			this._radioBtnDefaultSetting.Name = "_radioBtnDefaultSetting";
			this._radioBtnDefaultSetting.UseVisualStyleBackColor = true;
			// 
			// _lblOnlineUSBDescription
			// 
			resources.ApplyResources(this._lblOnlineUSBDescription, "_lblOnlineUSBDescription");
			this._lblOnlineUSBDescription.Name = "_lblOnlineUSBDescription";
			// 
			// _radioBtnOffline
			// 
			resources.ApplyResources(this._radioBtnOffline, "_radioBtnOffline");
			this._radioBtnOffline.Name = "_radioBtnOffline";
			this._radioBtnOffline.UseVisualStyleBackColor = true;
			// 
			// _radioBtnOnlineUSB
			// 
			resources.ApplyResources(this._radioBtnOnlineUSB, "_radioBtnOnlineUSB");
			this._radioBtnOnlineUSB.Checked = true;
			this._radioBtnOnlineUSB.Name = "_radioBtnOnlineUSB";
			this._radioBtnOnlineUSB.TabStop = true;
			this._radioBtnOnlineUSB.UseVisualStyleBackColor = true;
			// 
			// ConnectDialog
			// 
			this.AcceptButton = this._btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.Controls.Add(this._gbSelection);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this._gbSelection.ResumeLayout(false);
			this._gbSelection.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
