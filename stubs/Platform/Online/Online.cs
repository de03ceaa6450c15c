// Stand-in for the platform's online manager, gateways and online devices (_3S.CoDeSys.Core.Online):
// one gateway in process, whose network scan and echo service reach the simulated devices
// (Devices/SimulatedDevices.cs), never the network.
using System;
using System.Linq;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using Simulation;

namespace _3S.CoDeSys.Core.Online
{
	/// <summary>A device found by a network scan.</summary>
	public interface ITargetInfo
	{
		string DeviceName { get; }
		IDeviceAddress Address { get; }
		IDeviceIdentification DeviceId { get; }
	}

	public partial interface IGateway
	{
		Guid Guid { get; }
		string Name { get; }
		ITargetInfo[] ScanNetwork();
	}

	public partial interface IOnlineDevice
	{
		Guid GatewayGuid { get; }
		IDeviceAddress DeviceAddress { get; }
	}

	public partial interface IOnlineDevice3 : IOnlineDevice
	{
	}

	public partial interface IOnlineDevice19 : IOnlineDevice3
	{
		/// <summary>Sends the data to the device, which sends it back; throws when it does not answer.</summary>
		byte[] SendEchoService(byte[] data);
	}

	public partial interface IOnlineManager
	{
		IGateway[] Gateways { get; }
		IOnlineDevice CreateOnlineDevice(Guid gatewayGuid, IDeviceAddress address);
	}

	[TypeGuid("{CFC8E43E-B2A1-473D-8E3A-CD6DE27FB65E}")]
	public partial class OnlineManager : IOnlineManager
	{
		private readonly IGateway[] _gateways = { new Gateway() };

		public IGateway[] Gateways
		{
			get { return _gateways; }
		}

		/// <summary>The online device last created: the device the communication settings point at.</summary>
		internal OnlineDevice LastOnlineDevice { get; private set; }

		public IOnlineDevice CreateOnlineDevice(Guid gatewayGuid, IDeviceAddress address)
		{
			Gateway gateway = _gateways.OfType<Gateway>().FirstOrDefault(g => g.Guid == gatewayGuid);
			if (gateway == null || address == null)
				throw new ArgumentException("No gateway " + gatewayGuid + " or no address.");
			return LastOnlineDevice = new OnlineDevice(gateway, address);
		}
	}

	/// <summary>The gateway on this computer; its network is the simulated devices' list.</summary>
	public partial class Gateway : IGateway
	{
		public Guid Guid
		{
			get { return new Guid("{5A0B4E57-6F2C-4B8D-9E31-0C7A2D14F6B9}"); }
		}

		public string Name
		{
			get { return "Local gateway"; }
		}

		public ITargetInfo[] ScanNetwork()
		{
			return SimulatedDevices.Load().ToArray();
		}

		/// <summary>The controller at the address, read from the list now; null when there is none.</summary>
		public SimulatedController Find(IDeviceAddress address)
		{
			return SimulatedDevices.Load().FirstOrDefault(c => c.Address.ToString() == address.ToString());
		}
	}

	public partial class OnlineDevice : IOnlineDevice19
	{
		internal OnlineDevice(Gateway gateway, IDeviceAddress address)
		{
			Gateway = gateway;
			DeviceAddress = address;
		}

		public Gateway Gateway { get; private set; }

		public Guid GatewayGuid
		{
			get { return Gateway.Guid; }
		}

		public IDeviceAddress DeviceAddress { get; private set; }

		public byte[] SendEchoService(byte[] data)
		{
			SimulatedController controller = Gateway.Find(DeviceAddress);
			if (controller == null)
				throw new TimeoutException("No device answers at " + DeviceAddress + ".");
			return controller.Echo(data);
		}
	}
}
