// Stand-in for the devices on the network: the controllers reached through the gateway, simulated
// in process. Which ones exist is read from Devices/SimulatedDevices.xml beside the program (or the
// file named by GMPROGRAMMER_DEVICES), each time it is asked:
// <SimulatedDevices><Controller name=".." address=".." deviceType=".." deviceId=".." version=".."
// answersEcho="true|false"> ... </Controller></SimulatedDevices>. Child elements of a controller
// (the drives behind it) are not read here: Element gives them to whoever simulates them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Online;

namespace Simulation
{
	public static class SimulatedDevices
	{
		public static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("GMPROGRAMMER_DEVICES")
					?? Path.Combine(ComponentManager.ProgramDirectory, "Devices", "SimulatedDevices.xml");
			}
		}

		/// <summary>The controllers in the file; none when there is no file.</summary>
		public static List<SimulatedController> Load()
		{
			if (!File.Exists(FilePath))
				return new List<SimulatedController>();
			return XDocument.Load(FilePath).Root.Elements("Controller").Select(e => new SimulatedController(e)).ToList();
		}
	}

	/// <summary>A controller: it answers the echo service with the data sent, unless answersEcho="false".</summary>
	public class SimulatedController : ITargetInfo, IDeviceIdentification, IDeviceAddress
	{
		internal SimulatedController(XElement element)
		{
			Element = element;
		}

		public XElement Element { get; private set; }

		public string DeviceName
		{
			get { return (string)Element.Attribute("name"); }
		}

		public IDeviceAddress Address
		{
			get { return this; }
		}

		public IDeviceIdentification DeviceId
		{
			get { return this; }
		}

		public int Type
		{
			get { return (int?)Element.Attribute("deviceType") ?? 0; }
		}

		public string Id
		{
			get { return (string)Element.Attribute("deviceId"); }
		}

		public string Version
		{
			get { return (string)Element.Attribute("version"); }
		}

		public bool AnswersEcho
		{
			get { return (bool?)Element.Attribute("answersEcho") ?? true; }
		}

		public byte[] Echo(byte[] data)
		{
			if (!AnswersEcho)
				throw new TimeoutException(DeviceName + " does not answer.");
			return (byte[])data.Clone();
		}

		/// <summary>The address text, as the device's IDeviceAddress.</summary>
		public override string ToString()
		{
			return (string)Element.Attribute("address");
		}
	}
}
