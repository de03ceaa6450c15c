// Stand-in for the platform's online interfaces (_3S.CoDeSys.Core.Online), part: the connection to a
// device, and the device-editor services the servo-drive tool (006) names.
using System;

namespace _3S.CoDeSys.Core.Online
{
	public partial interface IOnlineDevice
	{
		bool IsConnected { get; }
		void Connect();
		void Disconnect();
	}

	public interface IOnlineManager11 : IOnlineManager { }

	public partial class OnlineManager : IOnlineManager11 { }

	public partial class OnlineDevice
	{
		public bool IsConnected { get; private set; }

		/// <summary>Connects to the simulated controller at the address; throws when none answers there.</summary>
		public void Connect()
		{
			if (Gateway.Find(DeviceAddress) == null)
				throw new TimeoutException("No device answers at " + DeviceAddress + ".");
			IsConnected = true;
		}

		public void Disconnect()
		{
			IsConnected = false;
		}
	}
}

namespace _3S.CoDeSys.DeviceEditor
{
	public interface ICommunicationSettings { }

	public interface ISelectDeviceService2 { }

	public interface ICustomSelectDeviceServiceProvider { }
}
