// Stand-in for the platform's device identification and device address (_3S.CoDeSys.Core.Device).
namespace _3S.CoDeSys.Core.Device
{
	public partial interface IDeviceIdentification
	{
		int Type { get; }
		string Id { get; }
		string Version { get; }
	}

	/// <summary>A device's address on the network behind a gateway; ToString gives its text.</summary>
	public partial interface IDeviceAddress
	{
	}
}
