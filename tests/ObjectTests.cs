/*
 * Checks the object view against a simulated EtherCAT drive and against offline default values.
 * The tests cover what each object's cell shows, how values format by data type and display
 * format, how edits are written to the drive, the EEPROM list, and saving, loading and printing
 * values. GoOnline and Open come from DriveViews. Edit works the view's tree table as a user
 * would: it shows the right subtheme, clicks the row and commits the editor. Tests that change the
 * display format set it back to hex at their end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Devices.Simulation;
using NorvoRa;
using Xunit;

namespace Tests
{
	/// <summary>The object view on the simulated EtherCAT drive and offline.</summary>
	[Collection("Ui")]
	public class ObjectTests : IDisposable
	{
		/// <summary>Each test leaves the program offline, so the next class connects to its own drives.</summary>
		public void Dispose()
		{
			Ui.Invoke(() => APEnvironment.DataManager.SetOffline("MINAS-A6B"));
		}

		/// <summary>Online with an RTEX and an EtherCAT drive, the axis given active.</summary>
		private static SimulatedDrive GoOnline(int axis)
		{
			return DriveViews.GoOnline("gm-object-devices.xml", axis);
		}

		private static ObjectView Open(bool wait = true)
		{
			// The view opens through a new command instance; with wait false, Open returns before
			// values arrive, which the first test uses to see the wait text.
			return DriveViews.Open<ObjectView>(() => new ObjectViewCommand().ExecuteBatch(new string[0]), wait);
		}

		private static DriveObject Object(ObjectView view, ushort index)
		{
			// Matches on index alone, so for an object with several entries, such as the split
			// name 0x1008, this is the first entry.
			return view.ObjectData.Objects.First(o => o.Index == index);
		}

		private static string Shown(ObjectView view, ushort index, int column = 7)
		{
			// A new node is built for the object and asked for one column's text, with column 7 as
			// the default.
			return Ui.Invoke(() => new ObjectTreeTableNode(view.ObjectsModel, Object(view, index)).GetValue(column).ToString());
		}

		/// <summary>Types the text into the value cell's editor of the object's row and presses Enter; false when refused.</summary>
		private static bool Edit(ObjectView view, ushort index, string text)
		{
			return Ui.Invoke(() =>
			{
				// The subtheme shown is the first whose object list holds the object's assortment
				// and number, so its row is in the table before the click.
				view.ShowSubtheme(view.ObjectData.Themes.SelectMany(t => t.Subthemes).First(s => s.Objects.Any(id => id.Item1 == Object(view, index).Assortment && id.Item2 == Object(view, index).No)));
				TreeTableView table = view.Controls.OfType<TreeTableView>().First();
				// The row index is the object's position among the model's top-level children.
				int row = Enumerable.Range(0, view.ObjectsModel.Sentinel.ChildCount).First(i => ((ObjectTreeTableNode)view.ObjectsModel.Sentinel.GetChild(i)).DriveObject.Index == index);
				// A left click goes through the protected OnMouseDown at y = (row + 1) × row
				// height + 2, one row height below the row's own top; for example row 3 with
				// height 20 gives y = 82.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, (row + 1) * table.RowHeight + 2, 0) });
				table.BeginEdit(table.SelectedNode, ObjectsTreeTableModel.COLUMNIDX_VALUE);
				table.Editor.Text = text;
				// EndEdit(true) commits the entry, and its false result for a refused value is
				// what Edit passes back.
				return table.EndEdit(true);
			});
		}

		[Fact]
		public void OpensOnTheEtherCatAxisOnlyShowingWaitThenTheDrivesObjects()
		{
			GoOnline(0);
			// The command is hidden with axis 0, the RTEX drive, active and visible with axis 1.
			Assert.False(Ui.Invoke(() => new ObjectViewCommand().IsVisible(false)));
			GoOnline(1);
			Assert.True(Ui.Invoke(() => new ObjectViewCommand().IsVisible(false)));
			ObjectView view = Open(false);
			// Opened without waiting, a value that has not been read yet shows the wait text.
			Assert.Equal("<please wait>", Shown(view, 0x6072));
			view = Open();
			Assert.Empty(view.ObjectData.ExcelErrors);
			Assert.Equal("MADLN15BE", Shown(view, 0x1008));
			// A part of the name whose read failed shows its error text.
			Ui.Invoke(() => view.Values[ObjectView.KeyOf(view.ObjectData.Objects.Where(o => o.Index == 0x1008).ElementAt(1))] = "Timeout");
			// The second entry of 0x1008 is the one replaced, so the error text appears in the
			// middle of the name, between MADL and E.
			Assert.Equal("MADL<Timeout>E", Shown(view, 0x1008));
			Assert.Equal("1388h", Shown(view, 0x6072));
			Assert.Equal("RO", Shown(view, 0x6041, ObjectsTreeTableModel.COLUMNIDX_ATTRIBUTES));
			Assert.Equal("Object View (drive)", Ui.Invoke(() => OEMCustomization.GetCaption(view)));
		}

		[Fact]
		public void DisplayFormatChangesValuesMinAndMax()
		{
			GoOnline(1);
			ObjectView view = Open();
			Ui.Invoke(() => view.DisplayFormat = DisplayFormat.Dec);
			// In binary format the maximum still shows as FFFFh, so that format leaves min and max
			// in hex.
			Assert.Equal("65535", Shown(view, 0x6072, ObjectsTreeTableModel.COLUMNIDX_MAXVALUE));
			Ui.Invoke(() => view.DisplayFormat = DisplayFormat.Bin);
			Assert.Equal("FFFFh", Shown(view, 0x6072, ObjectsTreeTableModel.COLUMNIDX_MAXVALUE));
			Ui.Invoke(() => view.DisplayFormat = DisplayFormat.Hex);
		}

		[Theory]
		[InlineData((int)DriveObjectDataType.BOOL, 1, "1h", "1", "1b")]
		[InlineData((int)DriveObjectDataType.U8, 200, "C8h", "200", "11001000b")]
		[InlineData((int)DriveObjectDataType.U16, 5000, "1388h", "5000", "0001001110001000b")]
		[InlineData((int)DriveObjectDataType.U32, 100000, "000186A0h", "100000", "00000000000000011000011010100000b")]
		[InlineData((int)DriveObjectDataType.OS, 5, "00000005h", "5", "00000000000000000000000000000101b")]
		[InlineData((int)DriveObjectDataType.I8, -1, "FFh", "-1", "11111111b")]
		[InlineData((int)DriveObjectDataType.I16, -2, "FFFEh", "-2", "1111111111111110b")]
		[InlineData((int)DriveObjectDataType.I32, -3, "FFFFFFFDh", "-3", "11111111111111111111111111111101b")]
		[InlineData((int)DriveObjectDataType.VS, 7, "7", "7", "7")]
		public void ValuesFormatByDataTypeAndFormat(int dataType, long value, string hex, string dec, string bin)
		{
			// Hex pads to the type's width in digits and binary to its width in bits, so U16 5000
			// gives 1388h and 16 bits; VS strings pass through unchanged in every format.
			DriveObjectDataType type = (DriveObjectDataType)dataType;
			Assert.Equal(hex, ObjectTreeTableNode.GetFormatedValue(value, type, DisplayFormat.Hex));
			Assert.Equal(dec, ObjectTreeTableNode.GetFormatedValue(value, type, DisplayFormat.Dec));
			Assert.Equal(bin, ObjectTreeTableNode.GetFormatedValue(value, type, DisplayFormat.Bin));
		}

		[Fact]
		public void RepliesDecodeBySizeAndSignAndVisibleStringsByPart()
		{
			// The same two little-endian bytes FE FF read as -2 when signed and 65534 when
			// unsigned.
			Assert.Equal("-2", DataManager.ObjectValueOf(DriveObjectDataType.I16, new byte[] { 0xFE, 0xFF }, 0));
			Assert.Equal("65534", DataManager.ObjectValueOf(DriveObjectDataType.U16, new byte[] { 0xFE, 0xFF }, 0));
			// For a visible string the last argument picks a four-character part, so part 1 of
			// MADLN15BE is N15B.
			Assert.Equal("N15B", DataManager.ObjectValueOf(DriveObjectDataType.VS, System.Text.Encoding.ASCII.GetBytes("MADLN15BE"), 1));
		}

		[Fact]
		public void EditsWriteInHexAndDecAndTheDriveRefusesAValueOutOfItsRange()
		{
			SimulatedDrive drive = GoOnline(1);
			ObjectView view = Open();
			// In hex format the text is read as hex, so 3E8 writes 1000, which shows back padded
			// as 03E8h.
			Assert.True(Edit(view, 0x6072, "3E8"));
			Assert.Equal(1000, drive.ObjectValue(0x6072, 0));
			Assert.Equal("03E8h", Shown(view, 0x6072));
			// An edit started by typing on the cell: a key that is no hex digit is dropped, a hex digit starts the entry.
			Assert.Equal(new[] { "", "A" }, Ui.Invoke(() => new[] { 'z', 'A' }.Select(key =>
			{
				bool complete = false;
				// Each editor box is disposed once its text has been read.
				using (Control box = CustomObjectGenericCellTreeTableViewEditor.Prompt.BeginEdit(view.Controls.OfType<TreeTableView>().First().SelectedNode, ObjectsTreeTableModel.COLUMNIDX_VALUE, key, ref complete))
					return box.Text;
			}).ToArray()));
			Ui.Invoke(() => view.DisplayFormat = DisplayFormat.Dec);
			// A value whose read failed holds its error text; a write replaces it.
			Ui.Invoke(() => view.Values[ObjectView.KeyOf(Object(view, 0x6065))] = "Timeout");
			// In decimal format 20000 is written as typed, replacing the stored error text.
			Assert.True(Edit(view, 0x6065, "20000"));
			Assert.Equal(20000, drive.ObjectValue(0x6065, 0));
			// 70000 is over the 65535 maximum of 0x6072, so the editor refuses it and EndEdit
			// returns false.
			Assert.False(Edit(view, 0x6072, "70000"));
			TextWriter stderr = Console.Error;
			StringWriter messages = new StringWriter();
			// Standard error is captured so that the drive's refusal can be checked.
			Console.SetError(messages);
			try
			{
				// 6000 passes the editor and EndEdit returns true, but the drive refuses it: the
				// code goes to standard error, the drive keeps 1000, the cell shows 1000 again,
				// and the view reports no specific error.
				Assert.True(Edit(view, 0x6072, "6000"));
			}
			finally
			{
				Console.SetError(stderr);
			}
			Assert.Contains("06090030h", messages.ToString());
			Assert.Equal(1000, drive.ObjectValue(0x6072, 0));
			Assert.Equal("1000", Shown(view, 0x6072));
			Assert.False(view.HasSpecificError);
			Ui.Invoke(() => view.DisplayFormat = DisplayFormat.Hex);
		}

		[Fact]
		public void EepromListsTheChangedObjectsKeptInTheEeprom()
		{
			GoOnline(1);
			ObjectView view = Open();
			Ui.Invoke(() =>
			{
				// Both objects are changed, yet only 0x6060 must appear in the EEPROM list.
				view.WriteObjectValue(Object(view, 0x6060), "6");
				view.WriteObjectValue(Object(view, 0x6040), "15");
			});
			var started = Ui.Begin(view.WriteEEPROM);
			string[] rows = Ui.OnForm<EEPROMCheckDialog, string[]>(dialog =>
			{
				// Rows are read from the one visible grid, skipping the new-row placeholder, as
				// columns 0, 3 and 4 joined by spaces.
				string[] shown = dialog.Controls.OfType<DataGridView>().Single(g => g.Visible).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + " " + r.Cells[3].Value + " " + r.Cells[4].Value).ToArray();
				dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
				return shown;
			});
			Ui.Wait(started);
			Assert.Equal(new[] { "6060H 08h 06h" }, rows);
		}

		[Fact]
		public void OfflineShowsDefaultsValuesGoToAFileAndBackAndPrint()
		{
			Ui.Invoke(() =>
			{
				// The amp kind and the offline series are set first, so the view opened next shows
				// default values, for example 0x6072 as 1388h.
				APEnvironment.DataManager.AmpKind = "MINAS-A6B standard";
				APEnvironment.DataManager.SetOffline("MINAS-A6B");
			});
			ObjectView view = Open();
			Assert.Equal("1388h", Shown(view, 0x6072));
			Assert.Equal("MINAS-A6B", Shown(view, 0x1008));
			string file = Path.Combine(Path.GetTempPath(), "gm-objects.obj");
			Ui.Invoke(() =>
			{
				// The changed value goes into the file, and a newly opened view shows the default
				// again until the file is loaded.
				view.WriteObjectValue(Object(view, 0x6072), "1000");
				view.SaveValues(file);
			});
			view = Open();
			Assert.Equal("1388h", Shown(view, 0x6072));
			Ui.Invoke(() => view.LoadValues(file));
			Assert.Equal("03E8h", Shown(view, 0x6072));
			// After values are loaded from a file, the caption names the file as their source.
			Assert.Equal("Object View (file)", Ui.Invoke(() => OEMCustomization.GetCaption(view)));
			string folder = Path.Combine(Path.GetTempPath(), "gm-object-print");
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			// The folder is deleted first and then named in GMPROGRAMMER_PRINT_DIR, so any PNG
			// found there comes from this print.
			Environment.SetEnvironmentVariable("GMPROGRAMMER_PRINT_DIR", folder);
			Ui.Invoke(() => Helper.Print(view));
			Assert.NotEmpty(Directory.GetFiles(folder, "*.png"));
		}
	}
}
