using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// One parameter of a drive series as the series' standard spreadsheet defines it. Min, Max and
	/// DefaultValue are raw drive values; Increase and Decimals (either may be null) scale them for
	/// the set-value description. EnumValues holds "code:text" items, empty for numbers.
	/// </summary>
	internal class DriveParameter
	{
		#region Attributes

		private byte _assortment;
		private byte _no;
		private string _name;
		private long _min;
		private long _max;
		private long _defaultValue;
		private decimal? _increase;
		private int? _decimals;
		private string _unit;
		private DriveParameterAttributeFlags _attributes;
		private LList<string> _enumValues = new LList<string>();

		#endregion

		#region Constructors

		internal DriveParameter(byte assortment, byte no, string name, long min, long max, long defaultValue, decimal? increase, int? decimals, string unit, DriveParameterAttributeFlags attributes)
		{
			this._assortment = assortment;
			this._no = no;
			this._name = name;
			this._min = min;
			this._max = max;
			this._defaultValue = defaultValue;
			this._increase = increase;
			this._decimals = decimals;
			this._unit = unit;
			this._attributes = attributes;
		}

		#endregion

		#region Properties

		internal byte Assortment
		{
			get { return this._assortment; }
		}

		internal byte No
		{
			get { return this._no; }
		}

		internal string Name
		{
			get { return this._name; }
		}

		internal long Min
		{
			get { return this._min; }
		}

		internal long Max
		{
			get { return this._max; }
		}

		internal long DefaultValue
		{
			get { return this._defaultValue; }
		}

		internal decimal? Increase
		{
			get { return this._increase; }
		}

		internal int? Decimals
		{
			get { return this._decimals; }
		}

		internal string Unit
		{
			get { return this._unit; }
		}

		internal DriveParameterAttributeFlags Attributes
		{
			get { return this._attributes; }
		}

		/// <summary>
		/// Created here and never replaced, so the reader adds the items through the getter.
		/// </summary>
		internal LList<string> EnumValues
		{
			get { return this._enumValues; }
		}

		#endregion
	}
}
