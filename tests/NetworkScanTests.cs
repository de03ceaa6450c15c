/*
 * Tests the network scan command through the running program's command manager. The command is
 * enabled only while a primary project is open, and running it opens the communication setting
 * dialog. Run creates a new primary project, answers that dialog with the given list item and
 * button, and returns the messages shown, joined by "|", along with the active path the scan set.
 * The project is closed whether or not the steps succeed.
 */
using System.IO;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Core.Projects;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using Lorvolin.GMProgrammer.GMCommunicationSetting;
using Xunit;

namespace Tests
{
	/// <summary>The network scan (003): enabled with a primary project; the echo decides the message and the active path.</summary>
	[Collection("Ui")]
	public class NetworkScanTests
	{
		private static IStandardCommand Scan()
		{
			// The command is found by the GUID in NetworkScanCommand's TypeGuid attribute, so the
			// lookup follows the class rather than a fixed GUID.
			return Ui.Invoke(() => (IStandardCommand)SystemInstances.Engine.CommandManager.GetCommand(TypeGuidAttribute.FromType(typeof(NetworkScanCommand.NetworkScanCommand)).Guid));
		}

		/// <summary>Runs the scan on a new primary project, ends the dialog with the answer and device given; the messages shown and the active path set.</summary>
		private static string Run(DialogResult answer, int device, out string activePath)
		{
			IProject project = Ui.Invoke(() => SystemInstances.Engine.Projects.CreateProject(Path.GetTempPath(), "scan", new[] { ProjectAttributes.Primary }));
			try
			{
				using (Answers answers = new Answers())
				{
					var started = Ui.Begin(() => Scan().ExecuteBatch(new string[0]));
					// The device index and the dialog result are set inside one boolean
					// expression, and that expression's value is what OnForm returns.
					Ui.OnForm<CommunicationSettingDialog, bool>(d => (Ui.Find<ListBox>(d).SelectedIndex = device) >= 0 && (d.DialogResult = answer) == answer);
					Ui.Wait(started);
					activePath = SetActivePathCommand.GetActivePath(project);
					// Only messages shown while answers is in use are joined, so an empty string
					// means no message at all.
					return string.Join("|", answers.Shown);
				}
			}
			finally
			{
				Ui.Invoke(() => project.Close());
			}
		}

		[Fact]
		public void EnabledOnlyWithAPrimaryProject()
		{
			Ui.Invoke(() => SystemInstances.Engine.Projects.PrimaryProject?.Close());
			Assert.False(Scan().Enabled);
			IProject project = Ui.Invoke(() => SystemInstances.Engine.Projects.CreateProject(Path.GetTempPath(), "scan", new[] { ProjectAttributes.Primary }));
			Assert.True(Scan().Enabled);
			Ui.Invoke(() => project.Close());
		}

		[Fact]
		public void AnsweringDeviceBecomesTheActivePath()
		{
			string path;
			Assert.Equal(Resources.CommunicationSetSuccess, Run(DialogResult.OK, 0, out path));
			// Device 0 answers, so the gateway path to its address becomes the active path.
			Assert.Equal("Local gateway/0301.1000", path);
		}

		[Fact]
		public void SilentDeviceGivesTheErrorAndNoPath()
		{
			string path;
			Assert.Equal(Resources.CommunicationSetErr, Run(DialogResult.OK, 1, out path));
			// Device 1 stays silent, so the error message is shown and no active path is set.
			Assert.Null(path);
		}

		[Fact]
		public void CancelDoesNothing()
		{
			string path;
			Assert.Equal(string.Empty, Run(DialogResult.Cancel, 0, out path));
			Assert.Null(path);
		}
	}
}
