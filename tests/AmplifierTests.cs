/*
 * Drives the amplifier connect flow through the shared UI helper. Each test first sets
 * PTUSBDRV_AMP and PTUSBDRV_MODEL, then expects the matching amplifier state and model in the
 * dialogs. The dialogs are answered in the order the command opens them: the connect dialog, then
 * the amplifier confirmation dialog, then the parameter form. Helpers capture stderr, read the
 * first grid row of the confirmation dialog, and prove the USB link was released by taking it
 * again. The last test drives the detailed About dialog and its export by reaching into the save
 * dialog's private fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorvoRa;
using Xunit;

namespace Tests
{
	/// <summary>The default setting of the amplifier on USB (the PTUsbDrvIF stand-in) and the detailed About dialog.</summary>
	[Collection("Ui")]
	public class AmplifierTests
	{
		/// <summary>
		/// Passing null to SetEnvironmentVariable removes the variable. Because model defaults to
		/// null, a call such as Amplifier("used") also clears any model an earlier test set.
		/// </summary>
		private static void Amplifier(string state, string model = null)
		{
			Environment.SetEnvironmentVariable("PTUSBDRV_AMP", state);
			Environment.SetEnvironmentVariable("PTUSBDRV_MODEL", model);
		}

		/// <summary>Runs the action with the message boxes' text (stderr when unattended) caught.</summary>
		private static string Messages(Action action)
		{
			// Console.Error is restored in finally, so a throwing action still gets stderr back.
			// In that case the exception propagates and no text is returned.
			TextWriter error = Console.Error;
			var caught = new StringWriter();
			Console.SetError(caught);
			try { action(); }
			finally { Console.SetError(error); }
			return caught.ToString();
		}

		/// <summary>Connect with Default setting chosen: the amplifier's row and whether OK is enabled; the dialog ends with the answer.</summary>
		private static IAsyncResult DefaultSetting(DialogResult answer, out string[] row, out bool okEnabled)
		{
			// The command runs under Ui.Begin so this thread stays free to answer its modal
			// dialogs. The caller must pass the returned IAsyncResult to Ui.Wait once the last
			// dialog is answered.
			IAsyncResult started = Ui.Begin(ConnectCommand.ShowConnectDialog);
			Ui.OnForm<ConnectDialog, bool>(dialog =>
			{
				// Setting DialogResult on a modal form closes it, so the confirmation dialog is
				// the next form waited for.
				Ui.Find<RadioButton>(dialog, "_radioBtnDefaultSetting").Checked = true;
				dialog.DialogResult = DialogResult.OK;
				return true;
			});
			// Out parameters cannot be assigned inside a lambda, so the lambda sets this local and
			// it is copied to okEnabled afterwards.
			bool enabled = false;
			row = Ui.OnForm<AmpConfirmDilog, string[]>(dialog =>
			{
				enabled = Ui.Find<Button>(dialog, "ok_Btn").Enabled;
				// Every cell of row 0 is cast to string; a cell holding any other type would throw
				// InvalidCastException.
				string[] cells = Ui.Find<DataGridView>(dialog).Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
				dialog.DialogResult = answer;
				return cells;
			});
			okEnabled = enabled;
			return started;
		}

		/// <summary>The link is closed when the amplifier can be taken again.</summary>
		private static void AssertDisconnected()
		{
			// Connecting to index 0 succeeds only if nothing still holds the amplifier. The handle
			// is then released so the next test can connect too.
			IntPtr handle = IntPtr.Zero;
			Assert.Equal(PTUsbDrvIFRef.PTUDL_ER_OK, PTUsbDrvIFRef.PTUDL_Connect(0, ref handle));
			PTUsbDrvIFRef.PTUDL_Disconnect(handle);
		}

		/// <summary>
		/// Each model must show "USB", the model, and the fixed motor and serial cells. After the
		/// parameter form's button runs, every written value must equal the value read back.
		/// </summary>
		[Theory]
		[InlineData("MADLT15NE")]
		[InlineData("MADLN15BE")]
		public void DefaultSettingWritesTheSeriesDefaultsOverUsbAndReadsThemBack(string model)
		{
			Amplifier(null, model);
			IAsyncResult started = DefaultSetting(DialogResult.OK, out string[] row, out bool okEnabled);
			Assert.Equal(new[] { "USB", model, "MSMF012L1U2M", "P2112345678", "21120001" }, row);
			Assert.True(okEnabled);
			string[][] values = Ui.OnForm<ParameterSetting, string[][]>(form =>
			{
				// After the click, subitems 2, 3 and 4 of each row hold the parameter name and the
				// two values compared below.
				Ui.Find<Button>(form).PerformClick();
				string[][] items = Ui.Find<ListView>(form).Items.Cast<ListViewItem>()
					.Select(i => new[] { i.SubItems[2].Text, i.SubItems[3].Text, i.SubItems[4].Text }).ToArray();
				// Closing the form lets ShowConnectDialog return, which Ui.Wait(started) depends
				// on.
				form.Close();
				return items;
			});
			Ui.Wait(started);
			Assert.Contains(new[] { "1st gain of position loop", "480", "480" }, values);
			Assert.All(values, v => Assert.Equal(v[1], v[2]));
			AssertDisconnected();
		}

		[Fact]
		public void AnAmplifierInUseShowsAlreadyUsedWithOkDisabled()
		{
			// With the amplifier in use, OK is disabled, so the dialog is answered with Cancel.
			// With no model set, the second cell shows MADLT15NE.
			Amplifier("used");
			IAsyncResult started = DefaultSetting(DialogResult.Cancel, out string[] row, out bool okEnabled);
			Ui.Wait(started);
			Assert.Equal(NorvoRa.Properties.Resources.AMPInit_AlreadyUsed, row[0]);
			Assert.Equal("MADLT15NE", row[1]);
			Assert.False(okEnabled);
			// The state is cleared before AssertDisconnected so the amplifier is no longer
			// reported as used.
			Amplifier(null);
			AssertDisconnected();
		}

		[Fact]
		public void AnUnknownDriveTypeGivesUnsupportedDriveType()
		{
			Amplifier(null, "XYZ100");
			// A known amplifier earlier in the run doesn't make the unknown one known.
			Constants.GetDriveType("MADLT15NE");
			// The out variables are declared only to satisfy DefaultSetting; the unsupported-drive
			// text is looked for in the captured stderr.
			string messages = Messages(() => Ui.Wait(DefaultSetting(DialogResult.OK, out string[] row, out bool okEnabled)));
			Assert.Contains(NorvoRa.Properties.Resources.UnsupportedDriveType, messages);
			// Application.OpenForms is read on the UI thread; an empty result shows no parameter
			// form was opened after the refusal.
			Assert.Empty(Ui.Invoke(() => Application.OpenForms.OfType<ParameterSetting>().ToArray()));
			AssertDisconnected();
		}

		/// <summary>
		/// The code arrives as ulong from the inline data and is narrowed to uint for ErrorText.
		/// </summary>
		[Theory]
		[InlineData("none", PTUsbDrvIFRef.PTUDL_ER_AXIS_NOT_FOUND)]
		[InlineData("two", PTUsbDrvIFRef.PTUDL_ER_AXIS_NOT_UNIQUE)]
		public void NoSingleAmplifierOnUsbGivesAMessageAndNoInfo(string state, ulong code)
		{
			Amplifier(state);
			// info starts as a non-null array, so Assert.Null proves GetAMPInfo really returned
			// null.
			string[] info = new string[0];
			string messages = Messages(() => info = Ui.Invoke(() => new AMPInitManager().GetAMPInfo()));
			// The state is reset before the assertions, so a failing assertion still leaves a
			// normal amplifier for later tests.
			Amplifier(null);
			Assert.Null(info);
			Assert.Contains(AMPInitManager.ErrorText((uint)code), messages);
		}

		[Fact]
		public void ErrorCodesOfTheLinkThrowWithTheCode()
		{
			Amplifier(null);
			// Before Connect, the link is closed and SendAndReceive throws with E0000005 in its
			// message. After Connect, the "mute" state gives E0000007.
			var closed = Assert.Throws<WelvarexEditorException>(() => AMPInitManager.SendAndReceive(RtexParameterCmdTypeCodes.ReadParameter, 0, 0, 0));
			Assert.Contains("E0000005", closed.Message);
			Assert.Equal(PTUsbDrvIFRef.PTUDL_ER_OK, AMPInitManager.Connect());
			try
			{
				Amplifier("mute");
				var mute = Assert.Throws<WelvarexEditorException>(() => AMPInitManager.SendAndReceive(RtexParameterCmdTypeCodes.ReadParameter, 0, 0, 0));
				Assert.Contains("E0000007", mute.Message);
				Amplifier(null);
				Assert.Throws<WelvarexEditorException>(() => AMPInitManager.SendAndReceive(RtexParameterCmdTypeCodes.WriteParameter, 99, 0, 1));
			}
			finally
			{
				// Disconnect runs in finally so the link is never left held for the other tests in
				// the collection.
				AMPInitManager.Disconnect();
			}
		}

		/// <summary>
		/// The loop walks up through BaseType because GetField with NonPublic|Instance does not
		/// find private fields declared on base classes. The result is null when no type in the
		/// chain has the field.
		/// </summary>
		private static object Field(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				var field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				if (field != null)
					return field.GetValue(owner);
			}
			return null;
		}

		[Fact]
		public void DetailedAboutListsTheProfilesPlugInsAndExportsThem()
		{
			// The "N" format gives 32 hex digits with no hyphens, so each run writes a fresh file.
			string file = Path.Combine(Path.GetTempPath(), "about-" + Guid.NewGuid().ToString("N") + ".txt");
			IAsyncResult started = Ui.Begin(() => new DetailedAboutCommand().ExecuteBatch(new string[0]));
			string[] titles = Ui.OnForm<DetailedAboutDialog, string[]>(dialog =>
			{
				// The export click opens a modal save dialog, so it is started with Ui.Begin. This
				// lets the item titles be read and OnForm return while the dialog is still open.
				Ui.Begin(Ui.Find<Button>(dialog, "_exportButton").PerformClick);
				return Ui.Find<ListView>(dialog).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
			});
			// The save dialog (Mono's form, reached through its fields): the file name typed, then Save.
			SaveFileDialog save = Ui.Invoke(() => (SaveFileDialog)Field(Application.OpenForms.OfType<DetailedAboutDialog>().First(), "_exportFileDialog"));
			// Polls at most 400 times 50 ms, about 20 seconds, for the save form to become
			// visible. The loop ends without failing if it never does.
			for (int i = 0; i < 400 && !Ui.Invoke(() => ((Form)Field(save, "form")).Visible); i++)
				System.Threading.Thread.Sleep(50);
			Ui.Invoke(() =>
			{
				((ComboBox)Field(save, "fileNameComboBox")).Text = file;
				((Button)Field(save, "openSaveButton")).PerformClick();
			});
			// Closing the About dialog lets ExecuteBatch return, so Ui.Wait can finish before the
			// file is read.
			Ui.Invoke(() => Application.OpenForms.OfType<DetailedAboutDialog>().First().Close());
			Ui.Wait(started);
			Assert.Contains("GM Programmer", titles);
			Assert.Contains("Platform", titles);
			Assert.Contains("NorvoRa", titles);
			string text = File.ReadAllText(file);
			Assert.Contains("Startup profile: ...", text);
			// The export is expected to pad each entry with a run of dots between the title and
			// its version.
			Assert.Matches(@"GM Programmer \.+ 2\.0\.1\.0", text);
		}
	}
}
