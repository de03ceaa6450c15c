// Stand-in for the platform's device address (_3S.CoDeSys.Core.Device).
namespace _3S.CoDeSys.Core.Device
{
	/// <summary>A device's address on the network behind a gateway; ToString gives its text.</summary>
	public partial interface IDeviceAddress
	{
	}
}
