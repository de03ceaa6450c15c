/*
 * Bundles warning explanations, error explanations and additional error information with a list of
 * Excel error strings, each exposed through a get-only property.
 */
namespace NorvoRa
{
	using System;
	
	using _3S.CoDeSys.Utilities;

	internal class AlarmData
	{
		/// <summary>
		/// The constructor replaces these empty lists with its arguments, so the properties return
		/// exactly what was passed, even null.
		/// </summary>
		private LList<WarningExplanation> _warningExpl = new LList<WarningExplanation>();
		private LList<ErrorExplanation> _errorExpl = new LList<ErrorExplanation>();
		private LList<ErrorAdditionalInformation> _errorAddInfo = new LList<ErrorAdditionalInformation>();
		/// <summary>
		/// The constructor never sets this list, so it always starts empty and ExcelErrors returns
		/// this same instance.
		/// </summary>
		private LList<string> _excelErrors = new LList<string>();

		internal AlarmData(LList<WarningExplanation> warningExpl, LList<ErrorExplanation> errorExpl, LList<ErrorAdditionalInformation> errorAddInfo)
		{
			_warningExpl = warningExpl;
			_errorExpl = errorExpl;
			_errorAddInfo = errorAddInfo;
		}

		internal LList<WarningExplanation> WarningExplanation
		{
			get { return _warningExpl; }
		}

		internal LList<ErrorExplanation> ErrorExplanation
		{
			get { return _errorExpl; }
		}

		internal LList<ErrorAdditionalInformation> ErrorAdditionalInformation
		{
			get { return _errorAddInfo; }
		}

		internal LList<String> ExcelErrors
		{
			get { return _excelErrors; }
		}
	}
}
