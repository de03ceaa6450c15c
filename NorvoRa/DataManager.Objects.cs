using System;
using System.Globalization;
using System.IO;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Utilities;
using Welvarex.Editors;
using Welvarex.OnlineCommunicationHandler;

namespace NorvoRa
{
	/// <summary>
	/// The object definitions of the EtherCAT drive series (the OBJECT sheet of the standard
	/// spreadsheet, read once a file) and the SDO commands that read and write an object.
	/// </summary>
	public partial class DataManager
	{
		private static readonly string WORKSHEETNAME_OBJECT = "OBJECT";

		private readonly LDictionary<string, ObjectData> _allObjectData = new LDictionary<string, ObjectData>();
		private static readonly LDictionary<ObjectData, LDictionary<string, string>> s_objectDefaults = new LDictionary<ObjectData, LDictionary<string, string>>();

		/// <summary>
		/// The definitions for the active axis, read at the first call; the import errors go to the
		/// message storage under the object view's category.
		/// </summary>
		internal ObjectData GetObjectData()
		{
			return GetDriveData(_allObjectData, ReadObjectDataXlsx, x => x.ExcelErrors, ObjectViewMessageCategory.Singleton);
		}

		/// <summary>The default value texts of the definitions, keyed "class no".</summary>
		internal static LDictionary<string, string> ObjectDefaults(ObjectData data)
		{
			LDictionary<string, string> defaults;
			return data != null && s_objectDefaults.TryGetValue(data, out defaults) ? defaults : new LDictionary<string, string>();
		}

		/// <summary>
		/// Row 1 is the header; columns: A theme, B subtheme, C index (hex), D subindex, E class,
		/// F no, G name, H data type, I unit, J attributes (hex, 0x100 read-only), K min, L max,
		/// M eep, N default. A VS object spans rows of the same index with its text in parts.
		/// A bad row is reported and skipped; a missing file or sheet gives empty data.
		/// </summary>
		internal static ObjectData ReadObjectDataXlsx(string path)
		{
			LList<DriveObjectTheme> themes = new LList<DriveObjectTheme>();
			LList<DriveObject> objects = new LList<DriveObject>();
			ObjectData data = new ObjectData(themes, objects, new LList<Tuple<string, string>>());
			LDictionary<string, string> defaults = new LDictionary<string, string>();
			s_objectDefaults[data] = defaults;
			ReadSheetRows(path, WORKSHEETNAME_OBJECT, data.ExcelErrors, cell =>
			{
				DriveObjectDataType dataType;
				if (!Enum.TryParse(cell("H"), out dataType))
					throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "H", typeof(DriveObjectDataType).Name, cell("H")));
				ushort index;
				if (!ushort.TryParse(cell("C"), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out index))
					throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "C", typeof(ushort).Name, cell("C")));
				DriveObject driveObject = new DriveObject(index, ParseCell<byte>(cell, "D"), ParseCell<byte>(cell, "E"), ParseCell<byte>(cell, "F"), cell("G"), dataType, cell("I"),
					(ushort)(cell("J") == string.Empty ? 0 : int.Parse(cell("J").Replace("0x", string.Empty), NumberStyles.HexNumber)),
					cell("K") == string.Empty ? (long?)null : ParseCell<long>(cell, "K"), cell("L") == string.Empty ? (long?)null : ParseCell<long>(cell, "L"),
					cell("M") == string.Empty ? (ushort)0 : ParseCell<ushort>(cell, "M"));
				objects.Add(driveObject);
				defaults[string.Format("{0} {1}", driveObject.Assortment, driveObject.No)] = cell("N");

				DriveObjectTheme theme = themes.Find(x => x.Name == cell("A"));
				if (theme == null)
					themes.Add(theme = new DriveObjectTheme(cell("A")));
				DriveObjectSubtheme subtheme = theme.Subthemes.Find(x => x.Name == cell("B"));
				if (subtheme == null)
					theme.Subthemes.Add(subtheme = new DriveObjectSubtheme(cell("B")));
				subtheme.Objects.Add(Tuple.Create(driveObject.Assortment, driveObject.No));
			});
			return data;
		}

		internal static IExecuteCommand ReadObjectCommand(DriveObject driveObject)
		{
			return new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, driveObject.Index, driveObject.Subindex, new byte[ObjectSize(driveObject.DataType)]);
		}

		/// <summary>The value text (decimal) as the object's size in little-endian bytes.</summary>
		internal static IExecuteCommand WriteObjectCommand(DriveObject driveObject, string value)
		{
			byte[] data = BitConverter.GetBytes(long.Parse(value, CultureInfo.InvariantCulture));
			Array.Resize(ref data, ObjectSize(driveObject.DataType));
			return new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO, driveObject.Index, driveObject.Subindex, data);
		}

		/// <summary>Bytes of a value: 1, 2 or 4 for numbers; 4 for a part of a visible string.</summary>
		internal static int ObjectSize(DriveObjectDataType dataType)
		{
			switch (dataType)
			{
				case DriveObjectDataType.BOOL:
				case DriveObjectDataType.U8:
				case DriveObjectDataType.I8:
					return 1;
				case DriveObjectDataType.U16:
				case DriveObjectDataType.I16:
					return 2;
				default:
					return 4;
			}
		}

		/// <summary>
		/// A reply as the value text: numbers in decimal, signed types sign-extended; a visible
		/// string gives the part the object holds (part = its place among the entries of its index).
		/// </summary>
		internal static string ObjectValueOf(DriveObjectDataType dataType, byte[] reply, int part)
		{
			if (reply == null)
				throw new WelvarexEditorException(Properties.Resources.ErrorExecuteCommand);
			if (dataType == DriveObjectDataType.VS)
			{
				string text = System.Text.Encoding.ASCII.GetString(reply).TrimEnd('\0');
				return part * 4 >= text.Length ? string.Empty : text.Substring(part * 4, Math.Min(4, text.Length - part * 4));
			}
			int size = ObjectSize(dataType);
			if (reply.Length < size)
				throw new WelvarexEditorException(Properties.Resources.ErrorExecuteCommand);
			byte[] value = new byte[8];
			Array.Copy(reply, value, size);
			long number = BitConverter.ToInt64(value, 0);
			if (dataType == DriveObjectDataType.I8 || dataType == DriveObjectDataType.I16 || dataType == DriveObjectDataType.I32)
				number = number << (64 - size * 8) >> (64 - size * 8);
			return number.ToString(CultureInfo.InvariantCulture);
		}
	}
}
