/*
 * Tests the servo-drive tool as the frame hosts it. Commands are found by the GUID on their type
 * and run through the UI helper, and dialogs are answered in the order the connect command shows
 * them. Results are read from the shared DataManager, the frame's views and the status strip.
 * Answers replaces the engine's message service so each prompt gets a chosen result and its text
 * is kept. Most tests close every view first because the frame and data manager carry state over
 * from earlier tests in the "Ui" collection.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Core.Views;
using Lorvolin.GMProgrammer.GMCommunicationSetting;
using NorvoRa;
using Xunit;
using Res = NorvoRa.Properties.Resources;

namespace Tests
{
	/// <summary>The servo-drive tool (006) as the program joins it: connect online and offline, the axes view, status, language and help.</summary>
	[Collection("Ui")]
	public class DriveToolTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so this check runs before every test.
		/// </summary>
		public DriveToolTests()
		{
			Assert.NotNull(Ui.Frame);
		}

		private static DataManager Data
		{
			get { return APEnvironment.DataManager; }
		}

		private static IStandardCommand Command<T>()
		{
			// The GUID comes from T's TypeGuidAttribute; the cast throws if that command is not an
			// IStandardCommand.
			return Ui.Invoke(() => (IStandardCommand)SystemInstances.Engine.CommandManager.GetCommand(TypeGuidAttribute.FromType(typeof(T)).Guid));
		}

		/// <summary>"Connect": the connect dialog answered with the radio button named, then the device at the index for an online choice.</summary>
		private static void Connect(string choice, int device = 0)
		{
			var started = Ui.Begin(() => Command<ConnectCommand>().ExecuteBatch(new string[0]));
			// The radio button is found first, then DialogResult is set to OK, and the resulting
			// true checks that button. The choice is therefore made in the same call that ends the
			// dialog.
			Ui.OnForm<ConnectDialog, bool>(d => Ui.Find<RadioButton>(d, choice).Checked = (d.DialogResult = DialogResult.OK) == DialogResult.OK);
			// Only the online choices show the device list. Any valid index makes the >= 0 test
			// true, so DialogResult is then set to OK.
			if (choice != "_radioBtnOffline")
				Ui.OnForm<CommunicationSettingDialog, bool>(d => (Ui.Find<ListBox>(d).SelectedIndex = device) >= 0 && (d.DialogResult = DialogResult.OK) == DialogResult.OK);
			Ui.Wait(started);
		}

		private static void CloseViews()
		{
			Ui.Invoke(() => { foreach (IView view in APEnvironment.Engine.Frame.GetViews()) APEnvironment.Engine.Frame.CloseView(view); });
		}

		private static RadioButton[] AxisButtons()
		{
			// Single requires exactly one axes view. Ordering by AxisId makes index 0 the lowest
			// axis.
			return Ui.Invoke(() => ((Control)APEnvironment.Engine.Frame.GetViews().OfType<AxesView>().Single()).Controls.Cast<Control>()
				.SelectMany(Descendants).OfType<AxisRadiobutton>().OrderBy(a => a.AxisId).Select(a => a.GetRadioButton()).ToArray());
		}

		private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
		{
			// Yields the control itself and then, depth first, every nested control.
			return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Descendants));
		}

		private static IOnlineDevice DeviceAt(IDeviceAddress address)
		{
			return Ui.Invoke(() => SystemInstances.Engine.OnlineManager.CreateOnlineDevice(GateWaySetting.GetGateway().Guid, address));
		}

		private static IDeviceAddress Address(string address)
		{
			// First throws InvalidOperationException when no scanned target has this address.
			return GateWaySetting.GetGateway().ScanNetwork().First(t => t.Address.ToString() == address).Address;
		}

		private static string StatusText(string text)
		{
			// Polls up to 40 times at 50 ms, about 2 seconds. Returns the text as soon as a status
			// item shows it, or null if none ever does.
			for (int i = 0; i < 40; i++, Thread.Sleep(50))
				if (Ui.Invoke(() => Ui.Find<StatusStrip>(Ui.Frame).Items.Cast<ToolStripItem>().Any(item => item.Text == text)))
					return text;
			return null;
		}

		[Fact]
		public void CommandsSitUnderTheWelvarexCategoryAndTheHomepageIsHidden()
		{
			ToolStripMenuItem menu = Ui.Invoke(() => Ui.Find<MenuStrip>(Ui.Frame).Items.OfType<ToolStripMenuItem>().Single(m => m.Text == Res.WelvarexCommandCategory_Name));
			Assert.Contains(Ui.Invoke(() => menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Tag).ToList()), t => t is ConnectCommand);
			// This GUID names the homepage command, which must report itself hidden.
			IStandardCommand homepage = Ui.Invoke(() => (IStandardCommand)SystemInstances.Engine.CommandManager.GetCommand(new Guid("{96897ABE-7708-40af-B691-002366D5CACF}")));
			Assert.False(homepage.IsVisible(false));
		}

		[Fact]
		public void OnlineConnectShowsOneButtonPerDriveOfTheControllerAndTheStatus()
		{
			CloseViews();
			Connect("_radioBtnOnlineLAN");
			Assert.True(Data.Online);
			Assert.Equal(new[] { "MADLN15NE", "MADLN15BE" }, Data.Axes.Select(a => a.ModelNumber));
			Assert.Equal(new[] { "MINAS-A6N", "MINAS-A6B" }, Data.Axes.Select(a => a.Series));
			Assert.Equal(2, AxisButtons().Length);
			string status = StatusText(string.Format(Res.Status_Online, "Local gateway"));
			// The status must not only be present but fit its item: the measured text width may
			// not exceed the item's width.
			Assert.True(Ui.Invoke(() => Ui.Find<StatusStrip>(Ui.Frame).Items.Cast<ToolStripItem>().Any(item => item.Text == status && TextRenderer.MeasureText(item.Text, item.Font).Width <= item.Width)));
			// A closed axes view no longer listens to the data manager's axis events.
			CloseViews();
			// Each private delegate field named after the event reads null once no handler is
			// attached.
			foreach (string name in new[] { "AxesChanged", "ActiveAxisChanged" })
				Assert.Null(typeof(DataManager).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Data));
		}

		[Fact]
		public void AGM1PControllerIsRefusedAndLeavesTheStateAsItWas()
		{
			CloseViews();
			// The tool is offline before the attempt. After the device at index 2 is refused it
			// must still be offline, with no views open.
			Ui.Invoke(() => Data.SetOffline("MINAS-A6N"));
			using (Answers answers = new Answers())
			{
				Connect("_radioBtnOnlineLAN", 2);
				Assert.Contains(Res.GM1PDeviceUnsupported, answers.Shown);
			}
			Assert.False(Data.Online);
			Assert.Empty(APEnvironment.Engine.Frame.GetViews());
		}

		[Fact]
		public void ConnectingAgainWithDriveViewsOpenAsksFirst()
		{
			CloseViews();
			// With a drive view open, Connect prompts first. A No answer stops there and keeps the
			// view; Yes closes every view even though the connect dialog is then cancelled.
			Ui.Invoke(() => APEnvironment.Engine.Frame.OpenView(ParameterViewFactory.Guid, null));
			using (Answers answers = new Answers(PromptResult.No))
			{
				Ui.Invoke(() => Command<ConnectCommand>().ExecuteBatch(new string[0]));
				Assert.Equal(new[] { Res.Connect_PromptCloseAllViews }, answers.Shown);
			}
			Assert.Single(APEnvironment.Engine.Frame.GetViews());
			using (new Answers(PromptResult.Yes))
			{
				var started = Ui.Begin(() => Command<ConnectCommand>().ExecuteBatch(new string[0]));
				Ui.OnForm<ConnectDialog, DialogResult>(d => d.DialogResult = DialogResult.Cancel);
				Ui.Wait(started);
			}
			Assert.Empty(APEnvironment.Engine.Frame.GetViews());
		}

		[Fact]
		public void OfflineConnectAsksSeriesThenModelAndCancelChangesNothing()
		{
			var started = Ui.Begin(() => Command<ConnectCommand>().ExecuteBatch(new string[0]));
			Ui.OnForm<ConnectDialog, bool>(d => Ui.Find<RadioButton>(d, "_radioBtnOffline").Checked = (d.DialogResult = DialogResult.OK) == DialogResult.OK);
			// The assignment yields the non-null series string, so the && goes on to set
			// DialogResult.
			Ui.OnForm<DriveSeriesSelectionDialog, bool>(d => (Ui.Find<ListBox>(d).SelectedItem = "MINAS-A6N") != null && (d.DialogResult = DialogResult.OK) == DialogResult.OK);
			// The model dialog's SelectedSerie is taken as the model that AmpKind and the
			// parameter file name must match.
			string model = Ui.OnForm<DriveModleSelectionDialog, string>(d => { d.DialogResult = DialogResult.OK; return d.SelectedSerie; });
			Ui.Wait(started);
			Assert.False(Data.Online);
			Assert.Equal("MINAS-A6N", Data.ActiveSeries);
			Assert.Equal(model, Data.AmpKind);
			Assert.Equal(Welvarex.OnlineCommunicationHandler.DriveType.RTEX, Data.ActiveAxis.DriveType);
			Assert.Single(AxisButtons());
			Assert.NotNull(StatusText(Res.Status_Offline));

			var axes = Data.Axes;
			// Cancelling a new series choice must keep the same Axes instance, the same series and
			// the same parameter file.
			started = Ui.Begin(() => DriveSeriesSelectionCommand.SelectDriveSerie());
			Ui.OnForm<DriveSeriesSelectionDialog, DialogResult>(d => d.DialogResult = DialogResult.Cancel);
			Ui.Wait(started);
			Assert.Same(axes, Data.Axes);
			Assert.Equal("MINAS-A6N", Data.ActiveSeries);
			Assert.EndsWith(model + ".xlsx", Data.ParameterFilePath);
		}

		[Fact]
		public void ChangingAxisWithDriveViewsOpenAsksAndCancelReverts()
		{
			CloseViews();
			Connect("_radioBtnOnlineLAN");
			Ui.Invoke(() => APEnvironment.Engine.Frame.OpenView(ParameterViewFactory.Guid, null));
			RadioButton[] buttons = AxisButtons();
			using (new Answers(PromptResult.Cancel))
				Ui.Invoke(() => buttons[1].Checked = true);
			Assert.Equal(0, Data.ActiveAxisIndex);
			Assert.True(buttons[0].Checked);
			Assert.Equal(2, APEnvironment.Engine.Frame.GetViews().Length);
			using (new Answers(PromptResult.OK))
				Ui.Invoke(() => buttons[1].Checked = true);
			Assert.Equal(1, Data.ActiveAxisIndex);
			Assert.Equal("MADLN15BE", Data.ActiveAxis.ModelNumber);
			Assert.IsType<AxesView>(Assert.Single(APEnvironment.Engine.Frame.GetViews()));
		}

		[Fact]
		public void SetOnlineFailsWhenNoControllerAnswersAndSetOfflineTakesTheSeriesBus()
		{
			using (Answers answers = new Answers())
			{
				IOnlineDevice device = DeviceAt(Address("0301.1000"));
				// The second series' offline setting makes the active axis an EtherCAT drive.
				Ui.Invoke(() => Data.SetOffline("MINAS-A6B"));
				Assert.Equal(Welvarex.OnlineCommunicationHandler.DriveType.EtherCAT, Data.ActiveAxis.DriveType);
				Assert.True(Ui.Invoke(() => Data.SetOnline("Local gateway", device)));
				Assert.Same(device, Data.OnlineDevice);
				// A device at an address no controller answers makes SetOnline return false. It
				// shows exactly one message and keeps the earlier device.
				Assert.False(Ui.Invoke(() => Data.SetOnline("Local gateway", DeviceAt(new Nowhere()))));
				Assert.Single(answers.Shown);
				Assert.Same(device, Data.OnlineDevice);
			}
		}

		/// <summary>
		/// Carries only an address string, which does not match the controller address the scan
		/// finds.
		/// </summary>
		private sealed class Nowhere : IDeviceAddress
		{
			public override string ToString() { return "0301.9999"; }
		}

		[Fact]
		public void SharedConnectionStaysWhileAnyOwnerHoldsIt()
		{
			// The connection must stay up while owner second holds it and drop only when second
			// releases it. Releasing first twice, or releasing an owner that never connected, must
			// not end it early.
			IOnlineDevice device = DeviceAt(Address("0301.1000"));
			Ui.Invoke(() => Data.SetOnline("Local gateway", device));
			object first = new object(), second = new object();
			// The first connect runs on another thread to show that owners are tracked regardless
			// of the calling thread.
			Thread thread = new Thread(() => Data.SharedConnect(first));
			thread.Start();
			thread.Join();
			Data.SharedConnect(first);
			Data.SharedConnect(second);
			Assert.True(device.IsConnected);
			Data.SharedDisconnect(first);
			Data.SharedDisconnect(first);
			Data.SharedDisconnect(new object());
			Assert.True(device.IsConnected);
			Data.SharedDisconnect(second);
			Assert.False(device.IsConnected);
		}

		[Fact]
		public void LanguageCommandsSetTheStartupCultureOnlyWhenNotTheSystemOne()
		{
			// The Japanese command is enabled only while the startup culture is not the OS one;
			// running a language command sets that culture's name.
			ComponentManager.Singleton.SameStartupCultureAsOS = true;
			Assert.False(Command<LanguageJACommand>().Enabled);
			ComponentManager.Singleton.SameStartupCultureAsOS = false;
			Assert.True(Command<LanguageJACommand>().Enabled);
			Ui.Invoke(() => Command<LanguageJACommand>().ExecuteBatch(new string[0]));
			Assert.Equal("ja", ComponentManager.Singleton.SpecificStartupCulture.Name);
			Ui.Invoke(() => Command<LanguageENCommand>().ExecuteBatch(new string[0]));
			Assert.Equal("en", ComponentManager.Singleton.SpecificStartupCulture.Name);
		}

		[Fact]
		public void HelpWithoutTheLanguagesFileShowsTheHelpError()
		{
			ComponentManager.Singleton.SameStartupCultureAsOS = false;
			ComponentManager.Singleton.SpecificStartupCulture = new System.Globalization.CultureInfo("ja");
			using (Answers answers = new Answers())
			{
				Ui.Invoke(() => Command<WelvarexLiteHelpCommand>().ExecuteBatch(new string[0]));
				// Help_error contains a format placeholder, so only the text before its first '{'
				// is compared.
				Assert.StartsWith(Res.Help_error.Split('{')[0], Assert.Single(answers.Shown));
			}
			// Setting the culture back to en stops the ja setting from reaching later tests.
			ComponentManager.Singleton.SpecificStartupCulture = new System.Globalization.CultureInfo("en");
		}
	}
}
