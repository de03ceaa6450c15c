/*
 * Licence reporter chosen for the plain switch; its ShowMissingLicenses override returns false.
 */
using System.Collections.Generic;
using _3S.CoDeSys.CodeMeter;

internal sealed class SkipLicenseCheckReporter : LicenseReporter
{
	public SkipLicenseCheckReporter()
	{
	}

	protected override bool ShowMissingLicenses(List<RequiredLicenseInfo> requiredLicenses)
	{
		return false;
	}
}
