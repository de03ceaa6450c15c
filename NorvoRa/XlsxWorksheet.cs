/*
 * Holds a worksheet name and its rows; the constructor replaces the field's initial empty list
 * with the caller's list, which Rows then returns.
 */
using _3S.CoDeSys;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Core.Help;

namespace NorvoRa {
	/// <summary>
	/// Class that represents an Excel Worksheet.
	/// </summary>
	internal class XlsxWorksheet {
		string _name;
		LList<XlsxRow> _rows = new LList<XlsxRow>();

		internal XlsxWorksheet(string name, LList<XlsxRow> rows) {
			_name = name;
			_rows = rows;
		}

		internal string Name {
			get { return _name; }
		}

		internal LList<XlsxRow> Rows {
			get { return _rows; }
		}
	}

}
