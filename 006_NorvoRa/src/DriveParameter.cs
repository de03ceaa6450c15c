using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>Placeholder until the parameter view issue fills it: only the members its callers use.</summary>
	internal class DriveParameter
	{
		internal byte Assortment { get; set; }
		internal byte No { get; set; }
		internal string Name { get; set; }
		internal long Min { get; set; }
		internal long Max { get; set; }
		internal long DefaultValue { get; set; }
		internal decimal? Increase { get; set; }
		internal int? Decimals { get; set; }
		internal string Unit { get; set; }
		internal DriveParameterAttributeFlags Attributes { get; set; }
		internal LList<string> EnumValues { get; } = new LList<string>();
	}
}
