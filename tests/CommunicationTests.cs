/*
 * Looks up the communication-setting command by GUID and drives it only through reflection: it
 * sets two properties, starts ExecuteBatch, picks a device and closes the dialog, then reads the
 * result properties back. The second test checks the help-contents command's name and description,
 * and that running it writes the NETWORKSCAN_CMD text to stderr.
 */
using System.Reflection;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Online;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using Lorvolin.GMProgrammer.GMCommunicationSetting;
using Xunit;

namespace Tests
{
	/// <summary>The communication setting, driven as 006's ConnectCommand drives it, and the manual command.</summary>
	[Collection("Ui")]
	public class CommunicationTests
	{
		/// <summary>
		/// GetCommand returns whatever command is registered under this GUID.
		/// </summary>
		private static readonly System.Guid CommunicationSettingGuid = new System.Guid("{6192803E-7D90-49C9-8EF2-B8246BE9EC94}");

		private static object Get(object command, string name)
		{
			// GetProperty returns null for an unknown name, so a misspelt name fails here with
			// NullReferenceException.
			return command.GetType().GetProperty(name).GetValue(command);
		}

		/// <summary>Runs the command through reflection and ends its dialog with the button given.</summary>
		private static object RunSetting(DialogResult answer, int deviceIndex = 0)
		{
			object command = Ui.Invoke(() => (object)SystemInstances.Engine.CommandManager.GetCommand(CommunicationSettingGuid));
			// Both properties are set before ExecuteBatch starts, so the run sees them.
			command.GetType().GetProperty("Flag").SetValue(command, true);
			command.GetType().GetProperty("AddUSBFlag").SetValue(command, false);
			var started = Ui.Begin(() => command.GetType().GetMethod("ExecuteBatch").Invoke(command, new object[] { new string[0] }));
			Ui.OnForm<CommunicationSettingDialog, bool>(dialog =>
			{
				// Choosing the list entry before setting DialogResult makes the chosen device the
				// one the command takes.
				Ui.Find<ListBox>(dialog).SelectedIndex = deviceIndex;
				dialog.DialogResult = answer;
				return true;
			});
			Ui.Wait(started);
			return command;
		}

		[Fact]
		public void CommunicationSettingGivesTheChosenDeviceAndCancelLeavesNulls()
		{
			object command = RunSetting(DialogResult.OK);
			Assert.Equal("Local gateway", Get(command, "GatewayName"));
			Assert.Equal("16A9 0001", ((IDeviceIdentification)Get(command, "DeviceID")).Id);
			Assert.IsAssignableFrom<IOnlineDevice19>(Get(command, "OnlineDevice"));
			Assert.True((long)Get(command, "TimeOutValue") > 0);

			// After a Cancel, the gateway, device and ID properties all read back as null.
			command = RunSetting(DialogResult.Cancel);
			Assert.Null(Get(command, "GatewayName"));
			Assert.Null(Get(command, "OnlineDevice"));
			Assert.Null(Get(command, "DeviceID"));
		}

		[Fact]
		public void ManualCustomizesTheHelpContentsCommand()
		{
			ICommand manual = Ui.Invoke(() => SystemInstances.Engine.CommandManager.GetCommand(GMProgrammerGuidDefine.GUIDHELPCONTENTSCOMMAND));
			Assert.Equal(Resources.MANUAL_COMMAND_NAME, manual.Name);
			Assert.Equal(Resources.MANUAL_COMMAND_DESCRIPTION, manual.Description);
			var error = new System.IO.StringWriter();
			var old = System.Console.Error;
			// The command reports on stderr, so stderr is swapped out and restored in finally even
			// if the command throws.
			System.Console.SetError(error);
			try
			{
				Ui.Invoke(() => manual.ExecuteBatch(new string[0]));
			}
			finally
			{
				System.Console.SetError(old);
			}
			Assert.Contains(Resources.NETWORKSCAN_CMD, error.ToString());
		}
	}
}
