// Stand-in for the platform's device identification interfaces (_3S.CoDeSys.Core.Device).
namespace _3S.CoDeSys.Core.Device
{
	public interface IDeviceIdentification
	{
		int Type { get; }
		string Id { get; }
		string Version { get; }
	}

	public interface IModuleIdentification : IDeviceIdentification
	{
		string ModuleId { get; }
	}
}
