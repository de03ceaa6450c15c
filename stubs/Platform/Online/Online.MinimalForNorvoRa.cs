// Stand-in for the platform's online interfaces (_3S.CoDeSys.Core.Online, Core.Device), minimal: only
// what the servo-drive tool (006) names. The communication-setting work (issue 4) holds the full
// online manager and devices; where both declare a type, theirs is kept and these members joined to it.
using System;

namespace _3S.CoDeSys.Core.Online
{
	public interface IOnlineDevice
	{
		bool IsConnected { get; }
		void Connect();
		void Disconnect();
	}

	public interface IOnlineDevice3 : IOnlineDevice { }

	public interface IOnlineManager { }

	public interface IOnlineManager11 : IOnlineManager { }
}

namespace _3S.CoDeSys.Core.Device
{
	public interface IDeviceIdentification
	{
		int Type { get; }
		string Id { get; }
		string Version { get; }
	}

}

namespace _3S.CoDeSys.DeviceEditor
{
	public interface IDeviceRepository { }

	public interface ICommunicationSettings { }

	public interface ISelectDeviceService2 { }

	public interface ICustomSelectDeviceServiceProvider { }
}
