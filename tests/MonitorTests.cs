/*
 * Drives the running program's monitor view against two simulated drives, reaching many monitor
 * members by name through reflection. Online connects once, through the connect and communication
 * dialogs, using a devices file named by an environment variable; later calls only switch the
 * active axis. Tests read values either straight from MonitorDataManager's Begin/End pairs or from
 * the view's grids after OpenView waits for rows. The class belongs to the Ui collection, so the
 * program, its online state and SimulatedDrive.All carry over between tests. Every test that opens
 * a view closes all monitor views in a finally block.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Devices.Simulation;
using Lorvolin.GMProgrammer.GMCommunicationSetting;
using NorvoRa;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The monitor view on the simulated drives: an RTEX drive in position mode and an EtherCAT drive
	/// in velocity mode, reached through the connect dialog; MonitorDataManager's reads and the view.
	/// </summary>
	[Collection("Ui")]
	public class MonitorTests
	{
		/// <summary>
		/// Covers instance, static, public and non-public members, so Call and Get also reach
		/// private helpers.
		/// </summary>
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		private static readonly Assembly Program006 = typeof(MonitorView).Assembly;

		private static object Call(object target, string name, params object[] args)
		{
			// A Type as target means a static member; any other object means an instance member of
			// its runtime type.
			Type type = target as Type ?? target.GetType();
			// Overloads are told apart only by parameter count, and First throws when no method
			// has that name and arity.
			MethodInfo method = type.GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
			// The inner exception is rethrown so that Assert.Throws sees the method's own
			// exception rather than the reflection wrapper.
			try { return method.Invoke(target is Type ? null : target, args); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
		}

		private static object Get(object target, string name)
		{
			Type type = target as Type ?? target.GetType();
			return type.GetProperty(name, All).GetValue(target is Type ? null : target);
		}

		/// <summary>
		/// Null while Ui.Frame is null, and any Get or Call on it then throws a
		/// NullReferenceException.
		/// </summary>
		private static object Data => Ui.Frame != null ? APEnvironment.DataManager : null;
		private static object Manager => Get(Data, "MonitorDataManager");

		private static object Axis(int index)
		{
			return ((IList)Get(Data, "Axes"))[index];
		}

		private static object ControlMode(int value)
		{
			return Enum.ToObject(Program006.GetType("NorvoRa.ControlMode"), value);
		}

		/// <summary>Online with the two drives (once), then the given axis made active.</summary>
		private static void Online(int axis)
		{
			// The connect sequence runs only when the program is offline or has a number of axes
			// other than two, so repeated calls just switch the axis.
			if (!(bool)Get(Data, "Online") || ((IList)Get(Data, "Axes")).Count != 2)
			{
				string devices = Path.Combine(Path.GetTempPath(), "gm-monitor-devices.xml");
				// Axis1 is RTEX with ControlMode 3 and Axis2 EtherCAT with ControlMode 2; later
				// tests read these attributes back, for example Axis2's Voltage 280, Speed 600 and
				// Torque -40.
				File.WriteAllText(devices, "<SimulatedDevices><Controller name=\"GM1 Controller\" address=\"0301.1000\" deviceType=\"4096\" deviceId=\"16A9 0001\" version=\"2.0.1.0\" answersEcho=\"true\">"
					+ "<Drive Name=\"Axis1\" Model=\"MADLN15NE\" Type=\"RTEX\" ControlMode=\"3\" Voltage=\"282\" Speed=\"1200\" Torque=\"125\" Load=\"37\" Deviation=\"12\" OneTurn=\"4096\" MultiTurn=\"5\" Inputs=\"0x05\" Outputs=\"0x03\" LogicalInputs=\"0x05\" LogicalOutputs=\"0x0B\" />"
					+ "<Drive Name=\"Axis2\" Model=\"MADLN15BE\" Type=\"EtherCAT\" ControlMode=\"2\" Voltage=\"280\" Speed=\"600\" Torque=\"-40\" Load=\"12\" Deviation=\"-3\" OneTurn=\"1000\" MultiTurn=\"7\" Inputs=\"0x0A\" Outputs=\"0x06\" />"
					+ "</Controller></SimulatedDevices>");
				// The earlier value is kept so that the finally block can restore it even when the
				// connect fails.
				string before = Environment.GetEnvironmentVariable("GMPROGRAMMER_DEVICES");
				Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", devices);
				try
				{
					// Reset comes after the variable is set so the simulated drives are built from
					// this file, and the count of 2 checks that both Drive elements were taken.
					SimulatedDrive.Reset();
					Assert.Equal(2, SimulatedDrive.All.Count);
					// Begun asynchronously so that this thread can find and answer the dialogs the
					// command opens; Ui.Wait below waits for the command to finish.
					IAsyncResult started = Ui.Begin(() => Call(Program006.GetType("NorvoRa.ConnectCommand"), "ShowConnectDialog"));
					Form connect = WaitForForm("ConnectDialog");
					Ui.Invoke(() =>
					{
						// The LAN option plus OK leads on to the communication setting dialog,
						// where the first listed device is chosen.
						Ui.Find<RadioButton>(connect, "_radioBtnOnlineLAN").Checked = true;
						connect.DialogResult = DialogResult.OK;
					});
					Ui.OnForm<CommunicationSettingDialog, bool>(dialog =>
					{
						Ui.Find<ListBox>(dialog).SelectedIndex = 0;
						dialog.DialogResult = DialogResult.OK;
						return true;
					});
					Ui.Wait(started);
				}
				finally
				{
					Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", before);
				}
			}
			// Runs on every call, also when already online, so the active axis always matches the
			// argument.
			Ui.Invoke(() => Data.GetType().GetProperty("ActiveAxisIndex", All).SetValue(Data, axis));
		}

		private static Form WaitForForm(string typeName)
		{
			// Polls up to 400 times at 50 ms each, about 20 seconds, for a visible form whose type
			// name matches exactly.
			for (int i = 0; i < 400; i++)
			{
				Form form = Ui.Invoke(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == typeName));
				if (form != null)
					return form;
				Thread.Sleep(50);
			}
			throw new TimeoutException("No open " + typeName);
		}

		/// <summary>Opens the monitor view by its command and waits until the grid named shows rows.</summary>
		private static MonitorView OpenView(string grid)
		{
			// The command is fetched by its GUID and run as a batch with no arguments, which opens
			// a monitor view in the frame.
			Ui.Invoke(() => SystemInstances.Engine.CommandManager.GetCommand(new Guid("{B624B4BC-7805-40D7-9981-9C1C93A9C7F0}")).ExecuteBatch(new string[0]));
			// Takes the first monitor view in the frame, so a view left open earlier would be the
			// one found; the tests close all of them in finally.
			MonitorView view = Ui.Invoke(() => SystemInstances.Engine.Frame.GetViews().OfType<MonitorView>().First());
			// Waits up to 200 × 50 ms for the named grid to fill, then returns the view even if it
			// never did and leaves the failure to the test's own assertions.
			for (int i = 0; i < 200 && Ui.Invoke(() => Ui.Find<DataGridView>(view, grid).Rows.Count) == 0; i++)
				Thread.Sleep(50);
			return view;
		}

		private static void CloseViews()
		{
			Ui.Invoke(() => { foreach (MonitorView view in SystemInstances.Engine.Frame.GetViews().OfType<MonitorView>().ToList()) SystemInstances.Engine.Frame.CloseView(view); });
		}

		private static string Cell(MonitorView view, string grid, int row, int column)
		{
			return Ui.Invoke(() => (string)Ui.Find<DataGridView>(view, grid).Rows[row].Cells[column].Value);
		}

		private static object ReadIO(int axis)
		{
			// The I/O read needs the pin-assignment parameters built from the active series'
			// monitor data, which is read in English.
			object monitorData = Call(Manager, "GetMonitorData", Get(Data, "ActiveSeries"), "en");
			object parameters = Call(typeof(MonitorView), "GetPinAssignParameters", monitorData);
			// Begin gets null for its callback and state, and its result goes straight to End,
			// which returns the values or throws the read's failure.
			return Call(Manager, "EndReadLogicalAndPhysicalIO", Call(Manager, "BeginReadLogicalAndPhysicalIOs", Get(Data, "OnlineDevice"), Axis(axis), parameters, null, null));
		}

		private static object ReadInternalState(int axis)
		{
			return Call(Manager, "EndReadInternalStateVariables", Call(Manager, "BeginReadInternalStateVariables", Get(Data, "OnlineDevice"), Axis(axis), null, null));
		}

		[Fact]
		public void PinAssignOfEachShippedSeriesReadsAndAMissingSeriesGivesTheError()
		{
			Assert.NotNull(Ui.Frame);
			// The third argument is an out list of errors; reflection writes it back into the args
			// array, which is where the test reads it.
			object[] args = { "MINAS-A6B", "en", null };
			// A new manager is built through its non-public constructor, so the file read runs
			// apart from the program's own instance.
			object data = Program006.GetType("NorvoRa.MonitorDataManager").GetMethod("ReadMonitorDataFromFile", All).Invoke(Activator.CreateInstance(Program006.GetType("NorvoRa.MonitorDataManager"), true), args);
			Assert.Empty((IList)args[2]);
			Assert.Equal(8, ((IList)Get(data, "PosInException")).Count);
			Assert.Equal(3, ((IList)Get(data, "PosOutException")).Count);
			Assert.Equal(12, ((IList)Get(data, "PinDiSelection")).Count);
			Assert.Equal(9, ((IList)Get(data, "ScaleSelection")).Count);
			// This series has no pin junctions, so that member stays null.
			Assert.Null(Get(data, "PinJunctions"));

			args = new object[] { "MINAS-A6N", "en", null };
			Assert.NotNull(Program006.GetType("NorvoRa.MonitorDataManager").GetMethod("ReadMonitorDataFromFile", All).Invoke(Activator.CreateInstance(Program006.GetType("NorvoRa.MonitorDataManager"), true), args));
			Assert.Empty((IList)args[2]);

			// An unknown series gives null and exactly one error in the list rather than an
			// exception.
			args = new object[] { "MINAS-NONE", "en", null };
			Assert.Null(Program006.GetType("NorvoRa.MonitorDataManager").GetMethod("ReadMonitorDataFromFile", All).Invoke(Activator.CreateInstance(Program006.GetType("NorvoRa.MonitorDataManager"), true), args));
			Assert.Single((IList)args[2]);
		}

		[Fact]
		public void J1MonitorViewOpensOnlineAndSaysSoOffline()
		{
			// Offline, the command is disabled, and a view built and reloaded by hand shows only
			// the offline notice in its first panel's first label.
			Ui.Invoke(() => Call(Data, "SetOffline", "MINAS-A6B"));
			Assert.False(Ui.Invoke(() => SystemInstances.Engine.CommandManager.GetCommand(new Guid("{B624B4BC-7805-40D7-9981-9C1C93A9C7F0}")).Enabled));
			string info = Ui.Invoke(() =>
			{
				MonitorView offline = new MonitorView();
				offline.Reload();
				return offline.Controls.OfType<Panel>().First().Controls.OfType<Label>().First().Text;
			});
			Assert.Equal(NorvoRa.Properties.Resources.MonitorView_InfoOffline, info);

			Online(0);
			try
			{
				MonitorView view = OpenView("_dgvPhysicalInput");
				Assert.Equal(NorvoRa.Properties.Resources.MonitorView_Name, view.Caption);
			}
			finally
			{
				CloseViews();
			}
		}

		[Fact]
		public void J2ControlModeAndSignalsPerPinForTheModeOfEachDrive()
		{
			Online(1);
			object values = ReadIO(1);
			// Values come from Axis2: mode 2, eleven parameter values, and the physical inputs
			// 0x0A from its Inputs attribute.
			Assert.Equal((ushort)2, Get(values, "ControlMode"));
			Assert.Equal(11, ((IList)Get(values, "ParameterValues")).Count);
			Assert.Equal((uint?)0x0A, Get(values, "PhysicalInputSignal"));
			object monitorData = Call(Manager, "GetMonitorData", "MINAS-A6B", "en");
			// SO3 (Pr4.12 = 0x00050504): speed arrival in velocity mode, positioning complete in position mode.
			IList outputs = (IList)Call(typeof(MonitorView), "GetPhysicalRows", monitorData, Get(monitorData, "PosOutException"), Get(monitorData, "PinDoSelection"), values, Get(values, "PhysicalOutputSignal"));
			// Index 2 is the third physical output; the same slot reads INP on the position-mode
			// drive further down.
			Assert.Equal(new[] { "Speed arrival output", "3/4", "AT-SPEED", "ON" }, (string[])outputs[2]);
			// HOME and the latches (logical EXT1, EXT2 and the external ones) have no torque-mode signal.
			int position = ((IList)Call(typeof(MonitorView), "GetLogicalRows", monitorData, "IN", ControlMode(3), (uint?)0, (uint?)0)).Count;
			Assert.Equal(position - 5, ((IList)Call(typeof(MonitorView), "GetLogicalRows", monitorData, "IN", ControlMode(1), (uint?)0, (uint?)0)).Count);

			// Axis 0 is the RTEX drive, and its first physical input and third output are read
			// from the view's grids.
			Online(0);
			try
			{
				MonitorView view = OpenView("_dgvPhysicalOutput");
				Assert.Equal("Position", Ui.Invoke(() => Ui.Find<Label>(view, "_lblControlMode").Text));
				Assert.Equal(new[] { "POT", "ON" }, new[] { Cell(view, "_dgvPhysicalInput", 0, 2), Cell(view, "_dgvPhysicalInput", 0, 3) });
				Assert.Equal("INP", Cell(view, "_dgvPhysicalOutput", 2, 2));
			}
			finally
			{
				CloseViews();
			}
		}

		[Fact]
		public void J3InternalStatesComeFromTheDriveWithTheSpeedFromEncoderAndGear()
		{
			Online(1);
			object values = ReadInternalState(1);
			// 600 r/min = 10485760 increments/s at 1048576 increments a turn and a 1:1 gear.
			Assert.Equal(600, Get(values, "ActualSpeed"));
			Assert.Equal((uint?)280, Get(values, "PowerSupplyVoltage"));
			// The pulse sum is checked against the simulated drive's own value rather than a fixed
			// number.
			Assert.Equal(SimulatedDrive.All[1].EncoderPulseSum, Get(values, "EncoderpulseSum"));
			object monitorData = Call(Manager, "GetMonitorData", "MINAS-A6B", "en");
			// The byte list picks which internal-state rows are built and in what order; here row
			// 0 is motor speed and row 1 torque command, where Axis2's Torque of -40 shows as
			// -4.0.
			IList rows = (IList)Call(typeof(MonitorView), "GetValueRows", monitorData, values, new byte[] { 18, 17 });
			Assert.Equal(new[] { "Motor speed", "600", "r/min" }, (string[])rows[0]);
			Assert.Equal(new[] { "Torque command", "-4.0", "%" }, (string[])rows[1]);
			// A 1:2 gear (fewer motor than shaft revolutions) gives the same motor speed.
			SimulatedDrive.All[1].GearShaft = 2;
			Assert.Equal(600, Get(ReadInternalState(1), "ActualSpeed"));
			// The gear is set back to 1:1 before the view opens, because SimulatedDrive.All
			// outlives this test.
			SimulatedDrive.All[1].GearShaft = 1;

			try
			{
				MonitorView view = OpenView("_dgvInternalState");
				// Row 2, column 1 of the internal-state grid holds the motor speed text.
				Assert.Equal("600", Cell(view, "_dgvInternalState", 2, 1));
			}
			finally
			{
				CloseViews();
			}
		}

		[Fact]
		public void ReadsAndTheClearEndedAtOnceThrowTheirFailure()
		{
			Online(1);
			// The current value is saved and put back last, after the monitor's own devices file
			// has been loaded again.
			string devices = Environment.GetEnvironmentVariable("GMPROGRAMMER_DEVICES");
			// Another devices file plus Reset swaps the simulated drives under the connection that
			// stays open, so the reads below fail.
			Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "AlarmNoDrives.xml"));
			SimulatedDrive.Reset();
			try
			{
				object monitorData = Call(Manager, "GetMonitorData", "MINAS-A6B", "en");
				object parameters = Call(typeof(MonitorView), "GetPinAssignParameters", monitorData);
				// The Begin call goes through Ui.BeginHeld and its result is handed to End, which
				// throws the read's failure as the program's editor exception.
				Assert.Throws<WelvarexEditorException>(() => Call(Manager, "EndReadInternalStateVariables", Ui.BeginHeld(() => (IAsyncResult)Call(Manager, "BeginReadInternalStateVariables", Get(Data, "OnlineDevice"), Axis(1), null, null))));
				Assert.Throws<WelvarexEditorException>(() => Call(Manager, "EndReadLogicalAndPhysicalIO", Ui.BeginHeld(() => (IAsyncResult)Call(Manager, "BeginReadLogicalAndPhysicalIOs", Get(Data, "OnlineDevice"), Axis(1), parameters, null, null))));
				// The view ends the clear right after it begins it: a failing clear is not taken for done.
				Assert.Throws<WelvarexEditorException>(() => Call(Manager, "EndClearAMPMultiTurnData", Ui.BeginHeld(() => (IAsyncResult)Call(Manager, "BeginClearAMPMultiTurnData", Get(Data, "OnlineDevice"), Axis(0), null, null))));
			}
			finally
			{
				// The drives of the monitor's devices file again.
				Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", Path.Combine(Path.GetTempPath(), "gm-monitor-devices.xml"));
				SimulatedDrive.Reset();
				// Later tests use SimulatedDrive.All[0] and [1], so both drives must be back.
				Assert.Equal(2, SimulatedDrive.All.Count);
				// The variable returns to the value it had before this test.
				Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", devices);
			}
		}

		[Fact]
		public void J4ClearMultiTurnDataAfterYesLeavesTheCounterAtZero()
		{
			Online(0);
			// Writing the counter straight into the simulated drive gives a known non-zero start
			// that the read must report.
			SimulatedDrive.All[0].MultiTurnData = 5;
			Assert.Equal(5, Get(ReadInternalState(0), "MultiRotationData"));
			try
			{
				MonitorView view = OpenView("_dgvEncoderExternalScale");
				// Unattended, the Yes/No prompt takes its default, Yes.
				Ui.Invoke(() => Call(view, "OnClearMultiTurnDataButtonClick", null, EventArgs.Empty));
				// The click handler is called with a null sender, and the drive's counter is
				// already 0 when it returns, so the clear finishes within the handler.
				Assert.Equal(0, SimulatedDrive.All[0].MultiTurnData);
				Assert.Equal(0, Get(ReadInternalState(0), "MultiRotationData"));
				// The view reads the drive again while it is visible.
				for (int i = 0; i < 100 && Cell(view, "_dgvEncoderExternalScale", 1, 1) != "0"; i++)
					Thread.Sleep(50);
				Assert.Equal("0", Cell(view, "_dgvEncoderExternalScale", 1, 1));
			}
			finally
			{
				CloseViews();
			}
		}

		[Fact]
		public void J5PrintGivesPageImagesOfTheTables()
		{
			Online(0);
			// The print folder is deleted first, so the page files checked below can only come
			// from this run.
			string folder = Path.Combine(Path.GetTempPath(), "gm-monitor-print");
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
			// With this variable set, Print writes each page as a PNG file into the folder, named
			// page001.png, page002.png and so on.
			Environment.SetEnvironmentVariable("GMPROGRAMMER_PRINT_DIR", folder);
			try
			{
				MonitorView view = OpenView("_dgvPulsesummation");
				Ui.Invoke(() => Call(Program006.GetType("NorvoRa.Helper"), "Print", view));
				Assert.True(File.Exists(Path.Combine(folder, "page001.png")));
				Assert.True(File.Exists(Path.Combine(folder, "page002.png")));
				// Page 2 starts with the title of the table that did not fit, not with its header row's frame.
				using (var page = new System.Drawing.Bitmap(Path.Combine(folder, "page002.png")))
					Assert.Equal(System.Drawing.Color.White.ToArgb(), page.GetPixel(400, 50).ToArgb());
			}
			finally
			{
				// Clearing the variable stops later prints in this process from writing into the
				// folder.
				Environment.SetEnvironmentVariable("GMPROGRAMMER_PRINT_DIR", null);
				CloseViews();
			}
		}
	}
}
