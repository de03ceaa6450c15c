using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// Top level of the parameter grouping. It holds only subthemes, never parameters directly.
	/// </summary>
	internal class DriveParameterTheme
	{
		#region Attributes

		private string _name;
		private LList<DriveParameterSubtheme> _subthemes = new LList<DriveParameterSubtheme>();

		#endregion

		#region Constructors

		internal DriveParameterTheme(string name)
		{
			this._name = name;
		}

		#endregion

		#region Properties

		internal string Name
		{
			get { return this._name; }
		}

		internal LList<DriveParameterSubtheme> Subthemes
		{
			get { return this._subthemes; }
		}

		#endregion
	}
}
