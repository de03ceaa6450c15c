/*
 * Holds a range cell's text value with its decimal bounds, sign flag, step and decimal places, and
 * checks or clamps candidate text against those bounds. Validate and Trim both parse through the
 * stored converter, and any exception it throws reaches the caller.
 */
using System;
using System.Globalization;
using NorvoRa.Properties;


namespace NorvoRa {

	/// <summary>
	/// CustomRange32 cell data object
	/// </summary>
	internal class CustomRange32CellTreeTableViewCellData : AbstractCustomGenericCellTreeTableViewCellData {
		string _value;
		decimal _min, _max, _increment;
		bool _signed;
		int _decimalPlaces;
		Range32ValueConverter _converter;

		internal delegate decimal Range32ValueConverter(string value, bool signed);

		internal CustomRange32CellTreeTableViewCellData(string value, decimal min, decimal max, bool signed, decimal increment, int decimalPlaces, Range32ValueConverter converter) {
			_value = value;
			_min = min;
			_max = max;
			_signed = signed;
			_increment = increment;
			_decimalPlaces = decimalPlaces;
			// A null converter falls back to DefaultConverter, so _converter is never null after
			// construction.
			_converter = converter ?? DefaultConverter;
		}

		internal string Value {
			get { return _value; }
		}

		internal decimal Min {
			get { return _min; }
		}

		internal decimal Max {
			get { return _max; }
		}

		internal bool Signed {
			get { return _signed; }
		}

		internal decimal Increment {
			get { return _increment; }
		}

		internal int DecimalPlaces {
			get { return _decimalPlaces; }
		}

		internal Range32ValueConverter Converter {
			get { return _converter; }
		}

		internal override CustomGenericCellDataType Type => CustomGenericCellDataType.Range32;

		/// <summary>
		/// Compares text forms, not numbers, so "10" sorts before "9".
		/// </summary>
		public override int CompareTo(object obj) {
			return ToString().CompareTo(obj.ToString());
		}

		public override string ToString() {
			try {
				return _value.ToString();
			}
			catch { }

			return string.Empty;
		}

		/// <summary>
		/// Blank input counts as valid; otherwise the parsed value must lie within Min and Max
		/// inclusive.
		/// </summary>
		internal bool Validate(string value) {
			if (string.IsNullOrWhiteSpace(value))
				return string.IsNullOrWhiteSpace(value);
			else {
				decimal cur = _converter(value, _signed);
				return cur >= _min && cur <= _max;
			}
		}

		/// <summary>
		/// With Min 0 and Max 100, "150" becomes "100"; blank input comes back trimmed, and null
		/// stays null.
		/// </summary>
		internal string Trim(string value) {
			if (string.IsNullOrWhiteSpace(value))
				return value?.Trim();
			else {
				decimal cur = _converter(value, _signed);
				if (cur < _min)
					cur = _min;
				else if (cur > _max)
					cur = _max;
				return cur.ToString();
			}
		}

		/// <summary>
		/// Parses with the current culture, allowing surrounding whitespace and a decimal point,
		/// plus a leading sign only when signed is true.
		/// </summary>
		private decimal DefaultConverter(string value, bool signed) {
			NumberStyles ns = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowDecimalPoint;
			if (signed)
				ns |= NumberStyles.AllowLeadingSign;
			return decimal.Parse(value, ns);
		}
	}
}
