using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Devices.Simulation;
using NorvoRa;
using Xunit;

namespace Tests
{
	/// <summary>What the parameter and object view tests share: the drives online, the view opened.</summary>
	internal static class DriveViews
	{
		/// <summary>
		/// Online with the drives of a devices file (an RTEX and an EtherCAT drive), the axis given
		/// active; afterReset runs once the simulated drives are made anew.
		/// </summary>
		internal static SimulatedDrive GoOnline(string fileName, int axis, Action afterReset = null)
		{
			string path = Path.Combine(Path.GetTempPath(), fileName);
			new XDocument(new XElement("SimulatedDevices", new XElement("Controller", new XAttribute("name", "GM1 Controller"), new XAttribute("address", "0301.1000"),
				new XAttribute("deviceType", "4096"), new XAttribute("deviceId", "16A9 0001"), new XAttribute("version", "2.0.1.0"), new XAttribute("answersEcho", "true"),
				new XElement("Drive", new XAttribute("Model", "MADLN15NE"), new XAttribute("Serial", "RT1"), new XAttribute("Type", "RTEX")),
				new XElement("Drive", new XAttribute("Model", "MADLN15BE"), new XAttribute("Serial", "EC2"), new XAttribute("Type", "EtherCAT"))))).Save(path);
			string old = Environment.GetEnvironmentVariable("GMPROGRAMMER_DEVICES");
			Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", path);
			SimulatedDrive.Reset();
			if (afterReset != null)
				afterReset();
			Ui.Invoke(() =>
			{
				IOnlineManager manager = new OnlineManager();
				IGateway gateway = manager.Gateways[0];
				Assert.True(APEnvironment.DataManager.SetOnline(gateway.Name, manager.CreateOnlineDevice(gateway.Guid, gateway.ScanNetwork()[0].Address)));
				APEnvironment.DataManager.ActiveAxisIndex = axis;
			});
			Environment.SetEnvironmentVariable("GMPROGRAMMER_DEVICES", old);
			return SimulatedDrive.All[axis];
		}

		/// <summary>Opens the view through its command (open ones closed first); with wait it waits until the drive was read.</summary>
		internal static TView Open<TView>(Action execute, bool wait = true) where TView : AbstractDriveValuesView
		{
			TView view = Ui.Invoke(() =>
			{
				foreach (TView open in SystemInstances.Engine.Frame.GetViews().OfType<TView>())
					SystemInstances.Engine.Frame.CloseView(open);
				execute();
				return SystemInstances.Engine.Frame.GetViews().OfType<TView>().Single();
			});
			for (int i = 0; wait && i < 400 && Ui.Invoke(() => view.UploadInProgress); i++)
				System.Threading.Thread.Sleep(25);
			return view;
		}
	}
}
