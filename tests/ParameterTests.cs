/*
 * Xunit tests that drive the parameter view inside the running program, each UI call marshalled
 * through Ui onto its single UI thread. Most tests first put the engine online with simulated
 * drives or offline with a drive kind, then open the view through its command and read cells
 * through tree-table nodes built on the view's model. Values written to the drive are checked in
 * the drive's parameter and EEPROM tables. Engine, frame and drive state persist across tests in
 * the process, so each test sets the mode it needs before opening the view.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Devices.Simulation;
using NorvoRa;
using Xunit;

namespace Tests
{
	/// <summary>The parameter view on the simulated RTEX and EtherCAT drives and offline.</summary>
	[Collection("Ui")]
	public class ParameterTests
	{
		/// <summary>Online with the drives of a devices file (an RTEX and an EtherCAT drive), the axis given active.</summary>
		private static SimulatedDrive GoOnline(int axis)
		{
			// The callback asserts that the devices file yielded exactly two simulated drives
			// before the axis is made active.
			return DriveViews.GoOnline("gm-parameter-devices.xml", axis, () => Assert.Equal(2, SimulatedDrive.All.Count));
		}

		/// <summary>Opens the view through its command; online it waits until the drive was read.</summary>
		private static ParameterView Open()
		{
			return DriveViews.Open<ParameterView>(() => new ParameterViewCommand().ExecuteBatch(new string[0]));
		}

		/// <summary>
		/// Builds a fresh node over the one parameter with this assortment and number; Single
		/// throws when none or several match.
		/// </summary>
		private static ParameterTreeTableNode Node(ParameterView view, byte assortment, byte no)
		{
			return new ParameterTreeTableNode(view.ParametersModel, view.ParameterData.Parameters.Single(p => p.Assortment == assortment && p.No == no));
		}

		private static string Shown(ParameterView view, byte assortment, byte no)
		{
			// The value cell is read on the UI thread and compared as text, so the display form is
			// what is checked.
			return Ui.Invoke(() => Node(view, assortment, no).GetValue(ParametersTreeTableModel.COLUMNIDX_VALUE).ToString());
		}

		[Fact]
		public void OpensOnTheRtexDriveShowingWaitThenTheDrivesValues()
		{
			GoOnline(0);
			// Closing, opening and reading all happen in one UI call, so the first value is read
			// before the view has received the drive's reply.
			string waiting = Ui.Invoke(() =>
			{
				foreach (ParameterView open in SystemInstances.Engine.Frame.GetViews().OfType<ParameterView>())
					SystemInstances.Engine.Frame.CloseView(open);
				new ParameterViewCommand().ExecuteBatch(new string[0]);
				ParameterView opened = SystemInstances.Engine.Frame.GetViews().OfType<ParameterView>().Single();
				return Node(opened, 0, 4).GetValue(ParametersTreeTableModel.COLUMNIDX_VALUE).ToString();
			});
			Assert.Equal("<please wait>", waiting);
			ParameterView view = Open();
			// Open waits for the drive read, so the real value now replaces the wait text.
			Assert.Equal("180", Shown(view, 0, 4));
			Assert.Equal("2:Positioning", Shown(view, 0, 2));
			Assert.Equal("Parameter View (drive)", Ui.Invoke(() => OEMCustomization.GetCaption(view)));
			Assert.Equal(System.Drawing.Color.Yellow, Ui.Invoke(() => Node(view, 0, 1).Color));
			Assert.Equal(System.Drawing.Color.Orange, Ui.Invoke(() => Node(view, 7, 0).Color));
			Assert.False(Ui.Invoke(() => Node(view, 7, 0).IsEditable(ParametersTreeTableModel.COLUMNIDX_VALUE)));
		}

		[Fact]
		public void EditsOnTheEtherCatDriveWriteTheEnumCodeAndTheRawValue()
		{
			SimulatedDrive drive = GoOnline(1);
			ParameterView view = Open();
			Assert.Equal("32.0", Shown(view, 1, 0));
			Ui.Invoke(() =>
			{
				ParameterTreeTableNode unit = Node(view, 5, 20);
				// The existing cell keeps its item list, which the new cells reuse so that only
				// the selected index changes.
				var choice = (CustomFixedChoiceCellTreeTableViewCellData)unit.GetValue(ParametersTreeTableModel.COLUMNIDX_VALUE);
				unit.SetValue(ParametersTreeTableModel.COLUMNIDX_VALUE, new CustomFixedChoiceCellTreeTableViewCellData(0, choice.Items));
				// Drive tables are keyed by assortment in the high byte and number in the low
				// byte: 5 << 8 | 20 gives 1280 + 20 = 1300.
				Assert.Equal(0, drive.Parameters[5 << 8 | 20]);
				unit.SetValue(ParametersTreeTableModel.COLUMNIDX_VALUE, new CustomFixedChoiceCellTreeTableViewCellData(1, choice.Items));
				Node(view, 1, 0).SetValue(ParametersTreeTableModel.COLUMNIDX_VALUE, new CustomRange32CellTreeTableViewCellData("48.5", 0, 3000, false, 0.1m, 1, null));
			});
			// Index 1 wrote code 2, so the index in the choice list and the code sent to the drive
			// differ.
			Assert.Equal(2, drive.Parameters[5 << 8 | 20]);
			// The text "48.5" with step 0.1 is stored as 485 raw.
			Assert.Equal(485, drive.Parameters[1 << 8 | 0]);
			Assert.Equal("48.5", Shown(view, 1, 0));
			Ui.Invoke(() => view.DisplaySetValueDescription = false);
			// Without the set-value description the raw 485 shows instead of the scaled 48.5.
			Assert.Equal("485", Shown(view, 1, 0));
			Assert.Equal("0.1/s", Ui.Invoke(() => Node(view, 1, 0).GetValue(ParametersTreeTableModel.COLUMNIDX_UNIT)));
			Ui.Invoke(() => view.DisplaySetValueDescription = true);
		}

		[Fact]
		public void ScaledTextsConvertToRawValuesAndOutOfRangeInputIsRefused()
		{
			var gain = new DriveParameter(1, 0, "gain", 0, 30000, 480, 0.1m, 1, "1/s", 0);
			// With scaling the text is divided by the 0.1 step: 48.5 gives 485; without it the
			// text is taken as raw, so "48" gives 48.
			Assert.Equal(485, ParameterView.ToRawValue(gain, "48.5", true));
			Assert.Equal(48, ParameterView.ToRawValue(gain, "48", false));
			var cell = new CustomRange32CellTreeTableViewCellData("48.5", 0, 3000, false, 0.1m, 1, null);
			// The up-down box allows up to 100000, so 4000 gets past the control and is refused
			// only by the cell's 0 to 3000 range.
			Assert.IsType<CustomRange32CellOutOfRangeException>(Ui.Invoke(() => Record.Exception(() =>
				CustomGenericCellTreeTableViewEditor.Prompt.AcceptEdit(null, new NumericUpDown { Tag = cell, Maximum = 100000, Text = "4000" }))));
		}

		[Fact]
		public void EepromListsTheChangedParametersAndCancelWritesNothing()
		{
			SimulatedDrive drive = GoOnline(0);
			ParameterView view = Open();
			Ui.Invoke(() => view.WriteParameterValue(view.ParameterData.Parameters.Single(p => p.Assortment == 0 && p.No == 4), "300"));
			Func<bool, int> writeEEPROM = ok =>
			{
				// WriteEEPROM opens a modal dialog, so it is started without waiting and the
				// dialog is handled from this thread.
				var started = Ui.Begin(view.WriteEEPROM);
				int rows = Ui.OnForm<EEPROMCheckDialog, int>(dialog =>
				{
					int count = dialog.Controls.OfType<DataGridView>().Single(g => g.Visible).Rows.Count;
					dialog.Controls.OfType<Button>().Single(b => b.Text == (ok ? "OK" : "Cancel")).PerformClick();
					return count;
				});
				Ui.Wait(started);
				return rows;
			};
			// Cancel runs first: it must leave the EEPROM at 180 and the change still listed, so
			// OK then lists one row and writes 300.
			foreach (bool ok in new[] { false, true })
			{
				Assert.Equal(1, writeEEPROM(ok));
				Assert.Equal(ok ? 300 : 180, drive.Eeprom[4]);
			}
			// A file shown and nothing written since lists nothing; a write made while it shows is the drive's and is listed.
			string file = Path.Combine(Path.GetTempPath(), "gm-eeprom.prm");
			Ui.Invoke(() => { view.SaveValues(file); view.WriteParameterValue(view.ParameterData.Parameters.Single(p => p.Assortment == 0 && p.No == 4), "250"); });
			view = Open();
			Ui.Invoke(() => view.LoadValues(file));
			// Nothing is listed here, so no dialog is expected and the call is simply waited on.
			Ui.Wait(Ui.Begin(view.WriteEEPROM));
			Assert.Equal(250, drive.Eeprom[4]);
			Ui.Invoke(() => view.WriteParameterValue(view.ParameterData.Parameters.Single(p => p.Assortment == 0 && p.No == 13), "450"));
			// A later write to the drive does not change the selection from the file.
			Assert.Equal(ValuesSelection.FromFile, Ui.Invoke(() => view.ValuesSelection));
			Assert.Equal(1, writeEEPROM(true));
			Assert.Equal(450, drive.Eeprom[13]);
		}

		[Fact]
		public void OfflineShowsDefaultsAndValuesGoToAFileAndBack()
		{
			Ui.Invoke(() =>
			{
				// Offline the view shows the defaults of this drive kind, here 250 and 48.0.
				APEnvironment.DataManager.AmpKind = "MINAS-A6B standard";
				APEnvironment.DataManager.SetOffline("MINAS-A6B");
			});
			ParameterView view = Open();
			Assert.Equal("250", Shown(view, 0, 4));
			Assert.Equal("48.0", Shown(view, 1, 0));
			Assert.Equal("Parameter View (default)", Ui.Invoke(() => OEMCustomization.GetCaption(view)));
			string file = Path.Combine(Path.GetTempPath(), "gm-parameters.prm");
			Ui.Invoke(() =>
			{
				view.WriteParameterValue(view.ParameterData.Parameters.Single(p => p.Assortment == 0 && p.No == 4), "300");
				view.SaveValues(file);
			});
			view = Open();
			// A reopened view starts from the defaults again until the file is loaded.
			Assert.Equal("250", Shown(view, 0, 4));
			Ui.Invoke(() => view.LoadValues(file));
			Assert.Equal("300", Shown(view, 0, 4));
			Assert.Equal("Parameter View (file)", Ui.Invoke(() => OEMCustomization.GetCaption(view)));
		}

		[Fact]
		public void PrintDrawsTheParameterListToPageImages()
		{
			Ui.Invoke(() =>
			{
				APEnvironment.DataManager.AmpKind = "MINAS-A6NE standard";
				APEnvironment.DataManager.SetOffline("MINAS-A6N");
			});
			ParameterView view = Open();
			string folder = Path.Combine(Path.GetTempPath(), "gm-parameter-print");
			// The folder is emptied first so that the later check sees only images from this
			// print.
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			Environment.SetEnvironmentVariable("GMPROGRAMMER_PRINT_DIR", folder);
			Ui.Invoke(() => Helper.Print(view));
			Assert.NotEmpty(Directory.GetFiles(folder, "*.png"));
		}

		[Fact]
		public void AMissingSpreadsheetGivesAnImportError()
		{
			// The file does not exist, so the result has no parameters and exactly one import
			// error.
			ParameterData data = DataManager.ReadParameterDataXlsx(Path.Combine(Path.GetTempPath(), "none standard.xlsx"));
			Assert.Empty(data.Parameters);
			Assert.Single(data.ExcelErrors);
		}
	}
}
