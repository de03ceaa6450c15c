// Stand-in for the platform's device object namespace (_3S.CoDeSys.DeviceObject): only the
// interface's name, so that the namespace exists for the files that import it.
namespace _3S.CoDeSys.DeviceObject
{
	public partial interface IDeviceObject
	{
	}
}
