/*
 * Wraps an additional license agreement as a license entry, taking its title at construction and
 * fetching its license text anew on each Contents read.
 */
using _3S.CoDeSys.Core.Components;

namespace NorvoRa 
{
	internal class AdditionalLicenseEntry : AboutLicenseEntry
	{
		private readonly IAdditionalLicenseAgreementInformation _licenseInfo;

		public AdditionalLicenseEntry(IAdditionalLicenseAgreementInformation licenseInfo) :
			base(licenseInfo.Title) 
		{
			this._licenseInfo = licenseInfo;
		}
		
		internal override string Contents
		{
            get { return _licenseInfo.LicenseText; }
        }
    }
}
