using System;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// A group of parameters, named by (Assortment, No) pairs that link to the parameters only by
	/// matching values. Subthemes nest to any depth.
	/// </summary>
	internal class DriveParameterSubtheme
	{
		#region Attributes

		private string _name;
		private LList<Tuple<byte, byte>> _parameters = new LList<Tuple<byte, byte>>();
		private LList<DriveParameterSubtheme> _subthemes = new LList<DriveParameterSubtheme>();

		#endregion

		#region Constructors

		internal DriveParameterSubtheme(string name)
		{
			this._name = name;
		}

		#endregion

		#region Properties

		internal string Name
		{
			get { return this._name; }
		}

		internal LList<Tuple<byte, byte>> Parameters
		{
			get { return this._parameters; }
		}

		internal LList<DriveParameterSubtheme> Subthemes
		{
			get { return this._subthemes; }
		}

		#endregion
	}
}
