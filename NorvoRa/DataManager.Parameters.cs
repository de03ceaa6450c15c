using System;
using System.Globalization;
using System.IO;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Utilities;
using Welvarex.Editors;
using Welvarex.OnlineCommunicationHandler;
using DriveType = Welvarex.OnlineCommunicationHandler.DriveType;

namespace NorvoRa
{
	/// <summary>
	/// The parameter definitions of the drive series (read once per standard spreadsheet) and the
	/// commands that read and write a parameter on a drive.
	/// </summary>
	public partial class DataManager
	{
		private static readonly string WORKSHEETNAME_PARAMETER = "PARAMETER";
		/// <summary>Value written to StoreParameters (0x1010) sub 1: "save" in little-endian ASCII.</summary>
		private const uint ECAT_STORE_SIGNATURE = 0x65766173;

		private readonly LDictionary<string, ParameterData> _allParameterData = new LDictionary<string, ParameterData>();

		/// <summary>
		/// The standard spreadsheet of the active axis: online the series of its model number
		/// ("MINAS-A6NE standard.xlsx" in the MINAS-A6N folder), offline the model of the offline axis.
		/// </summary>
		internal string ParameterFilePath
		{
			get
			{
				if (ActiveAxis == null || string.IsNullOrEmpty(ActiveSeries))
					return null;
				string folder;
				string series = Online ? Helper.TranslateAMPNo(ActiveAxis.ModelNumber, out folder) : ActiveAxis.ModelNumber;
				if (string.IsNullOrEmpty(series))
					series = ActiveSeries;
				return Path.Combine(Helper.INIDEFBASEDIR, ActiveSeries, series + " standard." + EXCEL_FILE_TYPE);
			}
		}

		/// <summary>
		/// The definitions for the active axis, read at the first call; the import errors go to the
		/// message storage under the parameter view's category.
		/// </summary>
		internal ParameterData GetParameterData()
		{
			return GetDriveData(_allParameterData, ReadParameterDataXlsx, x => x.ExcelErrors, ParameterViewMessageCategory.Singleton);
		}

		/// <summary>
		/// The definitions for the active axis from the cache, read at the first call; the import
		/// errors then replace the messages of the view's category.
		/// </summary>
		private T GetDriveData<T>(LDictionary<string, T> cache, Func<string, T> read, Func<T, LList<string>> errors, IMessageCategory category) where T : class
		{
			string path = ParameterFilePath;
			if (path == null)
				return null;
			lock (cache)
			{
				if (!cache.ContainsKey(path))
				{
					T data = read(path);
					APEnvironment.MessageStorage.ClearMessages(category);
					foreach (string error in errors(data))
						APEnvironment.MessageStorage.AddMessage(category, new WelvarexMessage(error, Severity.Error));
					cache[path] = data;
				}
				return cache[path];
			}
		}

		/// <summary>
		/// Row 1 is the header; columns: A theme, B subtheme, C class, D no, E name, F min, G max,
		/// H default, I increase, J decimals, K unit, L attributes (hex), M enum items ("code:text",
		/// one a line). A bad row is reported and skipped; a missing file or sheet gives empty data.
		/// </summary>
		internal static ParameterData ReadParameterDataXlsx(string path)
		{
			LList<DriveParameterTheme> themes = new LList<DriveParameterTheme>();
			LList<DriveParameter> parameters = new LList<DriveParameter>();
			ParameterData data = new ParameterData(themes, parameters);
			ReadSheetRows(path, WORKSHEETNAME_PARAMETER, data.ExcelErrors, cell =>
			{
				DriveParameter parameter = new DriveParameter(ParseCell<byte>(cell, "C"), ParseCell<byte>(cell, "D"), cell("E"),
					ParseCell<long>(cell, "F"), ParseCell<long>(cell, "G"), ParseCell<long>(cell, "H"),
					cell("I") == string.Empty ? (decimal?)null : ParseCell<decimal>(cell, "I"),
					cell("J") == string.Empty ? (int?)null : ParseCell<int>(cell, "J"), cell("K"),
					(DriveParameterAttributeFlags)(cell("L") == string.Empty ? 0 : int.Parse(cell("L").Replace("0x", string.Empty), NumberStyles.HexNumber)));
				foreach (string item in cell("M").Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
					parameter.EnumValues.Add(item.Trim());
				parameters.Add(parameter);

				DriveParameterTheme theme = themes.Find(x => x.Name == cell("A"));
				if (theme == null)
					themes.Add(theme = new DriveParameterTheme(cell("A")));
				DriveParameterSubtheme subtheme = theme.Subthemes.Find(x => x.Name == cell("B"));
				if (subtheme == null)
					theme.Subthemes.Add(subtheme = new DriveParameterSubtheme(cell("B")));
				subtheme.Parameters.Add(Tuple.Create(parameter.Assortment, parameter.No));
			});
			return data;
		}

		/// <summary>
		/// Each row of the sheet after the header to readRow, with the row's cell texts by column
		/// letter; a row's error is reported with its number and the reading goes on. A missing
		/// file or sheet is reported alone.
		/// </summary>
		private static void ReadSheetRows(string path, string sheetName, LList<string> errors, Action<Func<string, string>> readRow)
		{
			string file = Path.GetFileName(path);
			try
			{
				if (!File.Exists(path))
					throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelFileMissing, path));
				XlsxWorkbook workbook = new XlsxWorkbook();
				workbook.ReadFromFile(path);
				XlsxWorksheet sheet = workbook.Worksheets.Find(x => x.Name == sheetName);
				if (sheet == null)
					throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, file, sheetName));
				for (int i = 1; i < sheet.Rows.Count; i++)
				{
					XlsxRow row = sheet.Rows[i];
					Func<string, string> cell = c => row.Cells.ContainsKey(c + row.Index) ? row.Cells[c + row.Index].Trim() : string.Empty;
					try
					{
						readRow(cell);
					}
					catch (Exception exception)
					{
						errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, file, sheetName, i + 1, exception.Message));
					}
				}
			}
			catch (Exception exception)
			{
				errors.Add(exception.Message);
			}
		}

		private static T ParseCell<T>(Func<string, string> cell, string column)
		{
			try
			{
				return (T)Convert.ChangeType(decimal.Parse(cell(column), NumberStyles.Float, CultureInfo.InvariantCulture), typeof(T), CultureInfo.InvariantCulture);
			}
			catch
			{
				throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, column, typeof(T).Name, cell(column)));
			}
		}

		/// <summary>
		/// RTEX: command 6 (ReadParameter) with the address class &lt;&lt; 8 | no as subindex.
		/// EtherCAT: an SDO read at 0x3000 | class &lt;&lt; 8 | the no's decimal digits, sub 0.
		/// </summary>
		internal static IExecuteCommand ReadParameterCommand(DriveType driveType, byte assortment, byte no)
		{
			if (driveType == DriveType.MINAS_E)
				return new ExecuteCommand((byte)EcatCmdIds.SdoRead, EcatParameterIndex(assortment, no), 0, new byte[4]);
			return new ExecuteCommand((byte)RtexCmdCodes.Parameter, (ushort)RtexParameterCmdTypeCodes.ReadParameter, (ushort)((assortment << 8) | no), new byte[4]);
		}

		internal static IExecuteCommand WriteParameterCommand(DriveType driveType, byte assortment, byte no, long value)
		{
			byte[] data = BitConverter.GetBytes((int)value);
			if (driveType == DriveType.MINAS_E)
				return new ExecuteCommand((byte)EcatCmdIds.SdoWrite, EcatParameterIndex(assortment, no), 0, data);
			return new ExecuteCommand((byte)RtexCmdCodes.Parameter, (ushort)RtexParameterCmdTypeCodes.WriteParameter, (ushort)((assortment << 8) | no), data);
		}

		internal static IExecuteCommand WriteEEPROMCommand(DriveType driveType)
		{
			if (driveType == DriveType.MINAS_E)
				return new ExecuteCommand((byte)EcatCmdIds.SdoWrite, (ushort)EcatObjectIds.StoreParameters, 1, BitConverter.GetBytes(ECAT_STORE_SIGNATURE));
			return new ExecuteCommand((byte)RtexCmdCodes.Parameter, (ushort)RtexParameterCmdTypeCodes.WriteEEPROM, 0, new byte[4]);
		}

		private static ushort EcatParameterIndex(byte assortment, byte no)
		{
			return (ushort)(0x3000 | (assortment << 8) | ((no / 10) << 4) | (no % 10));
		}

		/// <summary>A reply holds the value as a little-endian 32-bit signed number.</summary>
		internal static long ParameterValueOf(byte[] reply)
		{
			if (reply == null || reply.Length < 4)
				throw new WelvarexEditorException(Properties.Resources.ErrorExecuteCommand);
			return BitConverter.ToInt32(reply, 0);
		}
	}
}
