/*
 * Bundles drive parameter data: ParameterData keeps the group and parameter lists given to its
 * constructor plus its own error list, and DriveParameterValue holds one long value tagged by two
 * byte numbers.
 */
namespace NorvoRa
{
	using _3S.CoDeSys.Utilities;

	internal class ParameterData
	{
		/// <summary>
		/// The constructor replaces these initial lists with its arguments, null included.
		/// </summary>
		LList<DriveParameterTheme> _groups = new LList<DriveParameterTheme>();
		LList<DriveParameter> _parameters = new LList<DriveParameter>();
		/// <summary>
		/// Never replaced; ExcelErrors returns this same instance, so changes made through it stay
		/// here.
		/// </summary>
		LList<string> _excelErrors = new LList<string>();

		internal ParameterData(LList<DriveParameterTheme> groups, LList<DriveParameter> parameters)
		{
			_groups = groups;
			_parameters = parameters;
		}

		internal LList<DriveParameterTheme> Groups
		{
			get
			{
				return _groups;
			}
		}

		internal LList<DriveParameter> Parameters
		{
			get
			{
				return _parameters;
			}
		}

		internal LList<string> ExcelErrors
		{
			get
			{
				return _excelErrors;
			}
		}
	}

	internal class DriveParameterValue
	{
		byte _assortment;
		byte _no;
		long _value;

		internal DriveParameterValue(byte assortment, byte no, long value)
		{
			_assortment = assortment;
			_no = no;
			_value = value;
		}

		internal byte Assortment
		{
			get
			{
				return _assortment;
			}
		}

		internal byte No
		{
			get
			{
				return _no;
			}
		}

		internal long Value
		{
			get
			{
				return _value;
			}
		}
	}
}
