// Stand-in for the CodeMeter licensing layer (_3S.CoDeSys.CodeMeter). No dongle is ever found here,
// so every licence check refuses; MissingLicenseDialog is a plain dialog listing what is missing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace _3S.CoDeSys.CodeMeter
{
	public sealed class CodeMeterDongle : IDisposable
	{
		private CodeMeterDongle()
		{
		}

		/// <summary>Always throws: there is no CodeMeter runtime and no dongle on this machine.</summary>
		public static CodeMeterDongle FindByProductCode(IList<uint> productCodes, uint firmCode, bool searchNetwork, bool exclusive)
		{
			throw new InvalidOperationException("No CodeMeter dongle was found.");
		}

		public void Dispose()
		{
		}
	}

	public sealed class RequiredLicenseInfo
	{
		public RequiredLicenseInfo(uint firmCode, uint productCode, string title, string description, string company, string licenseKey, string activationPasscode, bool optional)
		{
			FirmCode = firmCode;
			ProductCode = productCode;
			Title = title;
			Description = description;
			Company = company;
			LicenseKey = licenseKey;
			ActivationPasscode = activationPasscode;
			Optional = optional;
		}

		public uint FirmCode { get; private set; }
		public uint ProductCode { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }
		public string Company { get; private set; }
		public string LicenseKey { get; private set; }
		public string ActivationPasscode { get; private set; }
		public bool Optional { get; private set; }

		public override string ToString()
		{
			return string.Format("{0} ({1}): {2} [{3}:{4}]", Title, Company, Description, FirmCode, ProductCode);
		}
	}

	public enum MissingLicenseDialogUsage
	{
		Startup,
		Runtime
	}

	public enum MissingLicenseDialogResult
	{
		None,
		Online,
		Offline
	}

	/// <summary>Lists the missing licences; "Try again" is Online, "Continue without" is Offline.</summary>
	public class MissingLicenseDialog : Form
	{
		private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill };

		public MissingLicenseDialog()
		{
			Text = "Missing licenses";
			ClientSize = new Size(520, 260);
			StartPosition = FormStartPosition.CenterScreen;
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.Add(MakeButton("Exit", MissingLicenseDialogResult.None));
			buttons.Controls.Add(MakeButton("Continue without", MissingLicenseDialogResult.Offline));
			buttons.Controls.Add(MakeButton("Try again", MissingLicenseDialogResult.Online));
			Controls.Add(_list);
			Controls.Add(buttons);
		}

		public MissingLicenseDialogResult Result { get; private set; }

		private Button MakeButton(string text, MissingLicenseDialogResult result)
		{
			Button button = new Button { Text = text, AutoSize = true };
			button.Click += delegate { Result = result; Close(); };
			return button;
		}

		public void Initialize(List<RequiredLicenseInfo> requiredLicenses, MissingLicenseDialogUsage usage)
		{
			_list.Items.Clear();
			foreach (RequiredLicenseInfo info in requiredLicenses)
				_list.Items.Add(info);
		}
	}
}
