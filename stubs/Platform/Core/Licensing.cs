// Stand-in for the platform's licensing interfaces (_3S.CoDeSys.Core.Licensing).
using System.Collections.Generic;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Licensing
{
	public enum ReporterUsage
	{
		Startup,
		Runtime
	}

	public interface ILicensingInitializationReporter
	{
		bool CheckLicense(PlugInInformation plugInInfo);

		bool ReportMissingLicenses(IEnumerable<PlugInInformation> checkedLicenses);
	}

	public interface ILicensingInitializationReporter2 : ILicensingInitializationReporter
	{
		ReporterUsage Usage { get; set; }
	}
}
