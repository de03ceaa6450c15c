// Stand-in for the platform's online interfaces (_3S.CoDeSys.Core.Online), part: the connection to a
// device, the applications' login state (nothing in the program logs in; a caller of Login does), and
// the device-editor services the servo-drive tool (006) names.
using System;
using System.Collections.Generic;

namespace _3S.CoDeSys.Core.Online
{
	public partial interface IOnlineDevice
	{
		bool IsConnected { get; }
		void Connect();
		void Disconnect();
	}

	public interface IOnlineApplication
	{
		bool IsLoggedIn { get; }
		void Login(bool bDeleteFoundationDevices);
		void Logout();
	}

	public partial interface IOnlineManager
	{
		IOnlineApplication GetApplication(Guid applicationGuid);
	}

	public interface IOnlineManager11 : IOnlineManager { }

	public partial class OnlineManager : IOnlineManager11
	{
		private readonly Dictionary<Guid, IOnlineApplication> _applications = new Dictionary<Guid, IOnlineApplication>();

		/// <summary>The online side of the application (one for each guid), logged out until Login.</summary>
		public IOnlineApplication GetApplication(Guid applicationGuid)
		{
			IOnlineApplication application;
			if (!_applications.TryGetValue(applicationGuid, out application))
				_applications[applicationGuid] = application = new OnlineApplication();
			return application;
		}
	}

	public class OnlineApplication : IOnlineApplication
	{
		public bool IsLoggedIn { get; private set; }

		public void Login(bool bDeleteFoundationDevices)
		{
			IsLoggedIn = true;
		}

		public void Logout()
		{
			IsLoggedIn = false;
		}
	}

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
