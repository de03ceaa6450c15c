/*
 * Exercises the alarm view and its data manager end to end against simulated drives. Most tests
 * first call Online, which points the device loader at a devices file, resets the simulated drives
 * and puts the data manager online on one axis. Open then swaps any alarm view for a fresh one,
 * and Poll forces the view's next read and waits for its grids. Private members of the program are
 * reached by name through Call, Static and Get. The tests share process-wide state (environment
 * variables, the static simulated drives, the frame's views), so the Ui collection keeps xUnit
 * from running them in parallel. The tests that load a devices file written to the temp folder
 * call Online() again at their end.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Devices.Simulation;
using NorvoRa;
using Simulation;
using Welvarex.Editors;
using Xunit;

namespace Tests
{
	/// <summary>The alarm view on the simulated drives (tests/data/AlarmDevices.xml): Axis1 RTEX, Axis2 EtherCAT.</summary>
	[Collection("Ui")]
	public class AlarmTests
	{
		/// <summary>
		/// Covers instance and static members, public or not, so one flag set serves Call on an
		/// object, Static on a type of the program, and Get.
		/// </summary>
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>
		/// The program's assembly, found through DataManager; Static looks its types up here by
		/// full name.
		/// </summary>
		private static readonly Assembly Program = typeof(DataManager).Assembly;

		/// <summary>
		/// Finds the method by name alone and invokes it. Reflection wraps a failure in
		/// TargetInvocationException; unwrapping it lets Assert.Throws see the method's own
		/// exception, as AFailedReadIsReportedInTheView needs for WelvarexEditorException.
		/// </summary>
		private static object Call(object target, string name, params object[] args)
		{
			try { return target.GetType().GetMethod(name, All).Invoke(target, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		/// <summary>
		/// The type name gets the NorvoRa. prefix, so Static("Helper", "Print", view) calls
		/// NorvoRa.Helper.Print(view); failures are unwrapped as in Call.
		/// </summary>
		private static object Static(string type, string name, params object[] args)
		{
			try { return Program.GetType("NorvoRa." + type).GetMethod(name, All).Invoke(null, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		/// <summary>
		/// A field of that name wins over a property of that name. A name that is neither makes
		/// GetProperty give null, and the call then throws NullReferenceException.
		/// </summary>
		private static object Get(object target, string name)
		{
			FieldInfo field = target.GetType().GetField(name, All);
			return field != null ? field.GetValue(target) : target.GetType().GetProperty(name, All).GetValue(target);
		}

		/// <summary>
		/// Both this and Axis are read anew on each access, so they follow the last Online call.
		/// </summary>
		private static object AlarmDataManager
		{
			get { return Get(APEnvironment.DataManager, "AlarmDataManager"); }
		}

		private static object Axis
		{
			get { return Get(APEnvironment.DataManager, "ActiveAxis"); }
		}

		/// <summary>
		/// These are the drives the handler answers from, so a test can change one (its Warning) or
		/// check what a clear left in it.
		/// </summary>
		private static SimulatedDrive Drive(int index)
		{
			return SimulatedDrive.All[index];
		}

		/// <summary>Online with the drives of the devices file given, the axis given active.</summary>
		private static void Online(int axis = 0, string devices = "AlarmDevices.xml")
		{
			// The device loader finds the devices file through this variable. Reset comes next, so
			// the drives are built again from that file; AFailedReadIsReportedInTheView uses the
			// same two steps on their own.
			Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", devices));
			SimulatedDrive.Reset();
			Ui.Invoke(() =>
			{
				// Takes the first controller in the file and creates an online device for its
				// address on a new local gateway. SetOnline must report success before the axis
				// index is set.
				SimulatedController controller = SimulatedDevices.Load()[0];
				object device = SystemInstances.Engine.OnlineManager.CreateOnlineDevice(new _3S.CoDeSys.Core.Online.Gateway().Guid, controller.Address);
				Assert.True((bool)Call(APEnvironment.DataManager, "SetOnline", "Local gateway", device));
				APEnvironment.DataManager.GetType().GetProperty("ActiveAxisIndex", All).SetValue(APEnvironment.DataManager, axis);
			});
		}

		/// <summary>
		/// Any alarm view still open is closed first, so each test works on exactly one view;
		/// DescriptionFileGivesTheThreeSheetsAndMissingOnesAreReported relies on this when it
		/// closes the Single one.
		/// </summary>
		private static AlarmView Open()
		{
			foreach (AlarmView open in Ui.Invoke(() => SystemInstances.Engine.Frame.GetViews().OfType<AlarmView>().ToArray()))
				Close(open);
			return Ui.Invoke(() => (AlarmView)SystemInstances.Engine.Frame.OpenView(AlarmViewFactory.Guid, null));
		}

		private static void Close(AlarmView view)
		{
			Ui.Invoke(() => SystemInstances.Engine.Frame.CloseView(view));
		}

		/// <summary>
		/// Checks the condition every 50 ms; if it still doesn't hold after 20 seconds, the
		/// assertion fails with Timed out.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!Ui.Invoke(condition))
			{
				Assert.True(DateTime.Now < end, "Timed out.");
				Thread.Sleep(50);
			}
		}

		/// <summary>Lets the view poll now instead of after its 5 seconds, and waits until the grid has rows.</summary>
		private static DataGridView Poll(AlarmView view, string grid, string tab = "_tabLatestErrorsWarnings", int rows = 1)
		{
			// The tab is selected before the poll is forced, because which pending read the wait
			// below checks depends on the tab: the history tab ends with _readAlarmHistoryResult,
			// the others with _readCurrentErrorAndWarningResult.
			DataGridView dgv = Ui.Invoke(() =>
			{
				TabControl tabs = (TabControl)Get(view, "_tabCtrlAlarmHandling");
				tabs.SelectedTab = (TabPage)Get(view, tab);
				view.GetType().GetField("_lastMonitoringTicks", All).SetValue(view, 0L);
				return (DataGridView)Get(view, grid);
			});
			// Done when the view has stamped a new poll time, the grid has at least rows rows, and
			// the pending result field is back to null. For example, Poll(view,
			// "_dgvAlarmHistory", "_tabHistoryErrors", 3) waits for three history rows and for
			// _readAlarmHistoryResult to clear.
			WaitFor(() => (long)Get(view, "_lastMonitoringTicks") != 0 && dgv.Rows.Count >= rows && Get(view, tab == "_tabHistoryErrors" ? "_readAlarmHistoryResult" : "_readCurrentErrorAndWarningResult") == null);
			return dgv;
		}

		private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
		{
			// Goes depth first, listing each control before its own children.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
		}

		private static string[] Row(DataGridView dgv, int row)
		{
			// Each cell value is cast to string, so a cell holding another type throws
			// InvalidCastException and an empty cell gives null.
			return Ui.Invoke(() => dgv.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray());
		}

		/// <summary>Begins on the UI thread (replies come back there), ends here; at once, before the read has completed, or after it.</summary>
		private static object Read(string operation, bool atOnce = false)
		{
			// Begin gets the data manager's online device and the active axis, with no callback
			// and no state.
			Func<IAsyncResult> begin = () => (IAsyncResult)Call(AlarmDataManager, "Begin" + operation, APEnvironment.DataManager.GetType().GetProperty("OnlineDevice", All).GetValue(APEnvironment.DataManager), Axis, null, null);
			// With atOnce, the || skips the wait, so End is called while the read may still run
			// and must wait for it itself. Otherwise the handle must signal within 20 seconds.
			IAsyncResult result = atOnce ? Ui.BeginHeld(begin) : Ui.Invoke(begin);
			Assert.True(atOnce || result.AsyncWaitHandle.WaitOne(20000));
			return Call(AlarmDataManager, "End" + operation, result);
		}

		/// <summary>
		/// Console.Error is put back in the finally, so a failing action doesn't leave later output
		/// captured.
		/// </summary>
		private static string Captured(Action action)
		{
			TextWriter error = Console.Error;
			StringWriter captured = new StringWriter();
			Console.SetError(captured);
			try { action(); }
			finally { Console.SetError(error); }
			return captured.ToString();
		}

		[Fact]
		public void OpenShowsTheOfflineBannerAndOnlineDocksAtTheBottom()
		{
			// Offline on a MINAS-A6N, the view must show the offline text in _lblInfo.
			Ui.Invoke(() => Call(APEnvironment.DataManager, "SetOffline", "MINAS-A6N"));
			AlarmView view = Open();
			Assert.Equal(NorvoRa.Properties.Resources.AlarmView_InfoOffline, Ui.Invoke(() => ((Label)Get(view, "_lblInfo")).Text));
			Close(view);

			Online();
			view = Open();
			// Online, the view's container two levels up is docked at the bottom. The info label
			// must be missing or hidden; the lambda turns either case into null.
			Assert.Equal(DockStyle.Bottom, Ui.Invoke(() => view.Parent.Parent.Dock));
			Assert.Null(Ui.Invoke(() => Get(view, "_lblInfo") == null || !((Label)Get(view, "_lblInfo")).Visible ? null : ((Label)Get(view, "_lblInfo")).Text));
			Close(view);
		}

		[Fact]
		public void CurrentErrorAndWarningShowNamesCodesRecordedValuesAndCause()
		{
			Online();
			AlarmView view = Open();
			DataGridView errors = Poll(view, "_dgvCurrentError");
			Assert.Equal(new[] { "Overload protection", "16.0" }, Row(errors, 0));
			Assert.Equal(new[] { "Overload warning", "A0" }, Row((DataGridView)Get(view, "_dgvCurrentWarning"), 0));
			DataGridView recorded = (DataGridView)Get(view, "_dgvCurrentErrorAddInfo");
			// Recorded values show name, value and unit per row, for example 87.3 % in row 1 and
			// -20 pulse in row 6.
			Assert.Equal(new[] { "Torque command", "87.3", "%" }, Row(recorded, 1));
			Assert.Equal(new[] { "Position deviation", "-20", "pulse" }, Row(recorded, 6));
			Assert.StartsWith("The torque command exceeded", Row((DataGridView)Get(view, "_dgvCurrentErrorHelp"), 0)[0]);

			// The poll follows the drive: a new warning shows on the next read.
			Drive(0).GetType().GetProperty("Warning").SetValue(Drive(0), (ushort)0xA1);
			// The Warning property is set through reflection, and the second Poll forces another
			// read on the same open view.
			Assert.Equal(new[] { "Over-regeneration warning", "A1" }, Row(Poll(view, "_dgvCurrentWarning"), 0));
			Close(view);
		}

		[Fact]
		public void HistoryListsTheDrivesAlarmsOnBothAxes()
		{
			Online();
			AlarmView view = Open();
			// Waits for at least three history rows of the axis 0 drive, numbered from 1.
			DataGridView history = Poll(view, "_dgvAlarmHistory", "_tabHistoryErrors", 3);
			Assert.Equal(new[] { "1", "Over-voltage protection", "12.0" }, Row(history, 0));
			Assert.Equal(new[] { "2", "Torque saturation error protection", "16.1" }, Row(history, 1));
			Assert.Equal("-300", Row((DataGridView)Get(view, "_dgvAlarmHistoryAddInfo"), 0)[1]);
			Close(view);

			// EtherCAT: the active error is the newest diagnosis message, with its recorded values.
			Online(1);
			// Read goes through the data manager directly, without the view, now on axis 1.
			IList alarms = (IList)Read("ReadAlarmHistory");
			Assert.Single(alarms);
			Assert.Equal((byte)21, Get(alarms[0], "MainNumber"));
			Assert.Equal(8, ((IList)Get(alarms[0], "AccessoryInformation")).Count);

			// The newest message in the ring's last slot and the highest recorded value are read too,
			// where a batch of reads starts on them: 11 slots (6 to 16), 11 values (subindex 3 to 13).
			string devices = Path.Combine(Path.GetTempPath(), "gm-alarm-ring.xml");
			// Copies the devices file to the temp folder with two changes to the drive marked
			// Clearable="false" (the one whose clear fails in the next test). It gets a ring of 11
			// message slots holding ten history entries. Three more recorded values are appended
			// to its eight, the last one 7.
			File.WriteAllText(devices, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "AlarmDevices.xml"))
				.Replace("Clearable=\"false\">", "Clearable=\"false\" MaxMessages=\"11\" History=\"0C00,0C00,0C00,0C00,0C00,0C00,0C00,0C00,0C00,0C00\">")
				.Replace("0,0,281,39,0,0,0,0", "0,0,281,39,0,0,0,0,0,0,7"));
			Online(1, devices);
			alarms = (IList)Read("ReadAlarmHistory");
			// Ten history entries plus the newest message give 11 alarms, with the active error,
			// main number 21, first.
			Assert.Equal(11, alarms.Count);
			Assert.Equal((byte)21, Get(alarms[0], "MainNumber"));
			IList recorded = (IList)Get(((Tuple<Alarm, Alarm>)Read("ReadCurrentErrorAndWarning")).Item1, "AccessoryInformation");
			Assert.Equal(11, recorded.Count);
			// The eleventh value, recorded[10], is the 7 appended above, read back from its bytes
			// as an Int32.
			Assert.Equal(7, BitConverter.ToInt32((byte[])recorded[10], 0));
			// Returns to the default devices file and axis 0 for the tests that follow.
			Online();
		}

		[Fact]
		public void ClearEmptiesTheDriveAndAFailingClearShowsItsError()
		{
			Online();
			AlarmView view = Open();
			Poll(view, "_dgvCurrentError");
			// The assertions below run without waiting, so by the time the click handler returns,
			// the clear has reached the drive and emptied the grid.
			Ui.Invoke(() => Call(view, "OnClearButtonClick", null, EventArgs.Empty));
			Assert.Equal(0, Drive(0).Error);
			// Clearing the current error keeps the history: its first entry is still 0x0010.
			Assert.Equal(0x0010, Drive(0).AlarmHistory[0]);
			Assert.Equal(0, Ui.Invoke(() => ((DataGridView)Get(view, "_dgvCurrentError")).Rows.Count));
			Ui.Invoke(() => Call(view, "OnClearAllButtonClick", null, EventArgs.Empty));
			Assert.Empty(Drive(0).AlarmHistory);
			// A fresh read through the data manager confirms the empty history.
			Assert.Empty((IList)Read("ReadAlarmHistory"));
			Close(view);

			Online(1);
			view = Open();
			// On axis 1 the drive refuses the clear: the message shows up on Console.Error, and
			// the error code stays 0x1500.
			string messages = Captured(() => Ui.Invoke(() => Call(view, "OnClearButtonClick", null, EventArgs.Empty)));
			Assert.Contains("can't be cleared", messages);
			Assert.Equal(0x1500, Drive(1).Error);
			Close(view);
		}

		[Fact]
		public void PrintWritesTheHeaderAndFourTablesOnPages()
		{
			// Each run gets a new folder named by a fresh Guid, so page001.png can only come from
			// this print.
			string folder = Path.Combine(Path.GetTempPath(), "alarmprint-" + Guid.NewGuid());
			Environment.SetEnvironmentVariable("GMPROGRAMMER_PRINT_DIR", folder);
			Online();
			AlarmView view = Open();
			Poll(view, "_dgvCurrentError");
			Poll(view, "_dgvAlarmHistory", "_tabHistoryErrors", 3);
			// The print must write nothing to Console.Error, and its first page lands as
			// page001.png in the folder given.
			Assert.Empty(Captured(() => Ui.Invoke(() => Static("Helper", "Print", view))));
			Assert.True(File.Exists(Path.Combine(folder, "page001.png")));
			Close(view);

			// Rows that don't fit go on to the next page.
			object painter = Activator.CreateInstance(Program.GetType("NorvoRa.TablePrintPainter"), All, null, new object[] { "T",
				new _3S.CoDeSys.Utilities.LList<byte> { 50, 50 }, new _3S.CoDeSys.Utilities.LList<StringAlignment>(), new _3S.CoDeSys.Utilities.LList<StringAlignment>(),
				new _3S.CoDeSys.Utilities.LList<_3S.CoDeSys.Utilities.LList<string>>(Enumerable.Range(0, 40).Select(i => new _3S.CoDeSys.Utilities.LList<string> { "a" + i, "b" })), SystemFonts.DefaultFont }, null);
			using (Bitmap bitmap = new Bitmap(400, 400))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				object[] args = { g, new Rectangle(0, 0, 400, 400), 0 };
				// The test sets TextAreaRect before each page itself. The 40 rows must overflow
				// one 400 by 400 page, so the first call reports a further page and the second,
				// which prints the rest, reports none.
				painter.GetType().GetProperty("TextAreaRect", All).SetValue(painter, new Rectangle(0, 0, 400, 400));
				Assert.True((bool)Call(painter, "PrintPage", args));
				painter.GetType().GetProperty("TextAreaRect", All).SetValue(painter, new Rectangle(0, 0, 400, 400));
				Assert.False((bool)Call(painter, "PrintPage", args));
			}
		}

		[Fact]
		public void ScreenshotSavesThePngWithItsCaptionBand()
		{
			Online();
			AlarmView view = Open();
			// The save dialog is answered from its own modal loop: Save, under the name it proposes.
			System.Windows.Forms.Timer timer = null;
			// SaveScreenshot blocks in its modal save dialog, so the timer, created and started in
			// the same call, answers the dialog from inside that dialog's loop.
			IAsyncResult started = Ui.Begin(() =>
			{
				timer = new System.Windows.Forms.Timer { Interval = 100 };
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Save As");
					// The timer goes on ticking: the dialog's loop ends on a message after the click.
					if (dialog == null || dialog.Tag != null)
						return;
					// Tag marks the dialog as already clicked, so later ticks leave it alone.
					dialog.Tag = dialog;
					Descendants(dialog).OfType<Button>().First(c => c.Text == "Save").PerformClick();
				};
				timer.Start();
				Static("Helper", "SaveScreenshot", view);
				timer.Dispose();
			});
			Ui.Wait(started);
			// Saved under the name the dialog proposes, in the current folder.
			string file = Directory.GetFiles(Environment.CurrentDirectory, view.Caption + "_*.png").OrderBy(File.GetLastWriteTime).Last();
			using (Bitmap image = new Bitmap(file))
			{
				// The image is the view plus a 25-pixel band on top. The pixel two in from the
				// right edge, on row 2, must have the active caption color.
				Assert.Equal(Ui.Invoke(() => view.Height) + 25, image.Height);
				Assert.Equal(SystemColors.ActiveCaption.ToArgb(), image.GetPixel(image.Width - 2, 2).ToArgb());
			}
			File.Delete(file);
			Close(view);
		}

		[Fact]
		public void DescriptionFileGivesTheThreeSheetsAndMissingOnesAreReported()
		{
			// The third argument is an out or ref parameter: reflection writes its result back
			// into args[2]. That list of messages must be empty for MINAS-A6N.
			object[] args = { "MINAS-A6N", "en", null };
			object data = Call(AlarmDataManager, "ReadAlarmDataFromFile", args);
			Assert.Empty((IList)args[2]);
			IList warnings = (IList)Get(data, "WarningExplanation");
			Assert.Equal((byte)0xA1, Get(warnings[1], "Number"));
			// A treatment of two lines comes back joined with Environment.NewLine.
			Assert.Equal("Lengthen the deceleration time." + Environment.NewLine + "Use an external regenerative resistor.", Get(warnings[1], "Treatment"));
			Assert.Equal("Overload protection", Get(((IList)Get(data, "ErrorExplanation")).Cast<object>().First(e => (byte)Get(e, "MainNo") == 16), "Name"));
			IList recorded = (IList)Get(data, "ErrorAdditionalInformation");
			Assert.Equal(0.1m, Get(recorded[1], "Scaling"));
			Assert.Equal((byte)4, Get(recorded[6], "Size"));

			args = new object[] { "MINAS-NONE", "en", null };
			// A series without a description file gives null, and the first message names that
			// series.
			Assert.Null(Call(AlarmDataManager, "ReadAlarmDataFromFile", args));
			Assert.Contains("MINAS-NONE", (string)((IList)args[2])[0]);

			// A drive of a series without files (MINAS-A5N): the view's report lists them under Details.
			string devices = Path.Combine(Path.GetTempPath(), "gm-alarm-a5n.xml");
			File.WriteAllText(devices, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "AlarmDevices.xml")).Replace("MADLN15NE", "MADHT1505N01"));
			Online(0, devices);
			// With the variable unset, the view shows its message box. The finally sets it back to
			// 1, the value the other tests run with.
			Environment.SetEnvironmentVariable("GMPROGRAMMER_UNATTENDED", null);
			try
			{
				// Open blocks in the message box until the test closes it below; the box is found
				// by its btnDetails button.
				IAsyncResult opened = Ui.Begin(() => Open());
				Form message = null, details = null;
				WaitFor(() => (message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && Ui.Find<Button>(f, "btnDetails") != null)) != null);
				// The Details click blocks too, in DetailsDialog, so it is started the same way
				// and waited for later.
				IAsyncResult clicked = Ui.Begin(() => Ui.Find<Button>(message, "btnDetails").PerformClick());
				WaitFor(() => (details = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DetailsDialog")) != null);
				Assert.Contains("MINAS-A5N", Ui.Invoke(() => Ui.Find<TextBox>(details).Text));
				// Setting DialogResult on a modal form closes it. Both dialogs are closed in one
				// call, and then both pending calls are waited for.
				Ui.Invoke(() => details.DialogResult = message.DialogResult = DialogResult.OK);
				Ui.Wait(clicked);
				Ui.Wait(opened);
			}
			finally
			{
				Environment.SetEnvironmentVariable("GMPROGRAMMER_UNATTENDED", "1");
			}
			// The view was opened inside the pending call, so it is fetched from the frame;
			// Online() then restores the default devices file.
			Close(Ui.Invoke(() => SystemInstances.Engine.Frame.GetViews().OfType<AlarmView>().Single()));
			Online();
		}

		[Fact]
		public void AFailedReadIsReportedInTheView()
		{
			Online();
			AlarmView view = Open();
			// With the view already open, the devices file is switched and the drives are reset.
			// The handler then finds no drive for the axis and fails with The drive does not
			// answer.
			Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "AlarmNoDrives.xml"));
			SimulatedDrive.Reset();
			TextBox info = Ui.Invoke(() => (TextBox)Get(view, "_tbCurrentErrorInfo"));
			// Forcing the poll makes the view report that failure in _tbCurrentErrorInfo.
			Ui.Invoke(() => view.GetType().GetField("_lastMonitoringTicks", All).SetValue(view, 0L));
			WaitFor(() => info.Text.Contains("The drive does not answer."));
			// The data manager raises the failure as WelvarexEditorException, both when End runs
			// after the read has completed and, in the last two calls, at once.
			Assert.Throws<WelvarexEditorException>(() => Read("ReadAlarmHistory"));
			// Ended before the read has completed, the failure is still thrown.
			Assert.Throws<WelvarexEditorException>(() => Read("ReadAlarmHistory", true));
			Assert.Throws<WelvarexEditorException>(() => Read("ReadCurrentErrorAndWarning", true));
			Close(view);
		}
	}
}
