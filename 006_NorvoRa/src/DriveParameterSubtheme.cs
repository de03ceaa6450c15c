using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>Placeholder until the parameter view issue fills it: only the members its callers use.</summary>
	internal class DriveParameterSubtheme
	{
		internal string Name { get; set; }
		internal LList<DriveParameterSubtheme> Subthemes { get; } = new LList<DriveParameterSubtheme>();
	}
}
