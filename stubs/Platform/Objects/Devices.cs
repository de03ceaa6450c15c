// Stand-in for the platform's device repository (_3S.CoDeSys.Core.Device, descriptions read from
// Devices/DeviceDescriptions.xml beside the program) and its device objects (_3S.CoDeSys.DeviceObject):
// a device adds what its description holds when it is added to a project; a slot takes a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.DeviceObject;

namespace _3S.CoDeSys.DeviceEditor
{
	using _3S.CoDeSys.Core.Device;

	public interface IDeviceRepository
	{
		IDeviceDescription[] GetAllDevices();
		IDeviceDescription GetDevice(IDeviceIdentification identification);
		IDeviceObject CreateDevice(IDeviceIdentification identification);
	}
}

namespace _3S.CoDeSys.Core.Device
{
	using _3S.CoDeSys.DeviceEditor;

	public class DeviceDescription : IDeviceDescription, IDeviceInfo, IDeviceIdentification
	{
		internal XElement Element;

		public IDeviceInfo DeviceInfo => this;
		public IDeviceIdentification DeviceIdentification => this;
		public string Name { get; internal set; }
		public string Vendor { get; internal set; }
		public int Type { get; internal set; }
		public string Id { get; internal set; }
		public string Version { get; internal set; }
	}

	public class DeviceRepository : IDeviceRepository
	{
		private readonly List<DeviceDescription> _devices;

		public DeviceRepository()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices", "DeviceDescriptions.xml");
			_devices = XDocument.Load(file).Root.Elements("Device").Select(e => new DeviceDescription
			{
				Element = e,
				Name = (string)e.Attribute("name"),
				Vendor = (string)e.Attribute("vendor"),
				Type = (int)e.Attribute("type"),
				Id = (string)e.Attribute("id"),
				Version = (string)e.Attribute("version")
			}).ToList();
		}

		public IDeviceDescription[] GetAllDevices()
		{
			return _devices.ToArray();
		}

		/// <summary>The description of that type and id; the version is matched when given.</summary>
		public IDeviceDescription GetDevice(IDeviceIdentification identification)
		{
			return _devices.FirstOrDefault(d => d.Type == identification.Type && d.Id == identification.Id
				&& (string.IsNullOrEmpty(identification.Version) || d.Version == identification.Version));
		}

		public IDeviceObject CreateDevice(IDeviceIdentification identification)
		{
			DeviceDescription description = (DeviceDescription)GetDevice(identification);
			return description != null ? new DeviceObject.DeviceObject(description) : null;
		}
	}
}

namespace _3S.CoDeSys.DeviceObject
{
	using _3S.CoDeSys.Core;
	using _3S.CoDeSys.Core.Device;

	public interface IDeviceInfo
	{
		string Name { get; }
		string Vendor { get; }
	}

	public interface IDeviceDescription
	{
		IDeviceInfo DeviceInfo { get; }
		IDeviceIdentification DeviceIdentification { get; }
	}

	public interface IDeviceObject : IObject
	{
		IDeviceIdentification DeviceIdentification { get; }
		string GetParameter(long nParameterId);
		void SetParameter(long nParameterId, string stValue);
	}

	public interface ISlotDeviceObject : IDeviceObject
	{
		bool HasDevice { get; }
		bool CanPlug(IDeviceIdentification identification);
		void PlugDevice(IDeviceIdentification identification);
		void UnplugDevice();
	}

	public class DeviceObject : ObjectBase, IDeviceObject
	{
		private readonly Dictionary<long, string> _parameters = new Dictionary<long, string>();

		internal DeviceObject(DeviceDescription description)
		{
			Description = description;
		}

		public DeviceDescription Description { get; protected set; }

		public virtual IDeviceIdentification DeviceIdentification => Description;

		public string GetParameter(long nParameterId)
		{
			string value;
			return _parameters.TryGetValue(nParameterId, out value) ? value : null;
		}

		public void SetParameter(long nParameterId, string stValue)
		{
			_parameters[nParameterId] = stValue;
		}

		/// <summary>Adds the objects, devices and slots that the description holds.</summary>
		protected internal override void OnAdded()
		{
			if (Description == null)
				return;
			foreach (XElement child in Description.Element.Elements())
			{
				string name = (string)child.Attribute("name");
				IObject obj;
				if (child.Name == "Object")
					obj = new PlcLogicObject.PlcLogicObject();
				else if (child.Name == "Slot")
					obj = new SlotDeviceObject(((string)child.Attribute("takes")).Split(',').Select(int.Parse).ToArray());
				else
					obj = SystemInstances.DeviceRepository.CreateDevice(new DeviceDescription { Type = (int)child.Attribute("type"), Id = (string)child.Attribute("id") });
				SystemInstances.ObjectMgr.AddObject(MetaObject.ProjectHandle, MetaObject.ObjectGuid, Guid.NewGuid(), obj, name, -1);
			}
		}
	}

	/// <summary>A slot: empty, or holding a device whose type it takes.</summary>
	public class SlotDeviceObject : DeviceObject, ISlotDeviceObject
	{
		private static readonly DeviceDescription Empty = new DeviceDescription { Type = 0, Id = "0000 0000", Version = "", Name = "<Empty>" };
		private readonly int[] _takes;

		internal SlotDeviceObject(int[] takes) : base(null)
		{
			_takes = takes;
		}

		public override IDeviceIdentification DeviceIdentification => Description ?? Empty;

		public bool HasDevice => Description != null;

		public bool CanPlug(IDeviceIdentification identification)
		{
			return _takes.Contains(identification.Type) && SystemInstances.DeviceRepository.GetDevice(identification) != null;
		}

		public void PlugDevice(IDeviceIdentification identification)
		{
			if (!CanPlug(identification))
				throw new ArgumentException("The slot does not take this device.");
			Description = (DeviceDescription)SystemInstances.DeviceRepository.GetDevice(identification);
			((Core.Projects.ProjectManager)SystemInstances.Engine.Projects).OnChanged();
		}

		public void UnplugDevice()
		{
			Description = null;
			((Core.Projects.ProjectManager)SystemInstances.Engine.Projects).OnChanged();
		}
	}
}
