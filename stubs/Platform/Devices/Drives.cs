// Stand-in for the servo drives behind the controller: each keeps its objects/variables, current error
// and warning, alarm history and multi-turn data in memory and answers the handler's commands from
// them. Which drives exist comes from the simulated devices file (SimulatedDevices.cs): the
// <Drive Name=".." Type="RTEX|EtherCAT" Model=".." Serial=".." .../> children of each <Controller>.
using System;
using System.Collections.Generic;
using DriveType = Welvarex.OnlineCommunicationHandler.DriveType;
using System.Linq;
using System.Xml.Linq;
using Welvarex.OnlineCommunicationHandler;
using Simulation;

namespace _3S.CoDeSys.Devices.Simulation
{
	public sealed partial class SimulatedDrive : IDriveAxis
	{
		private static readonly Dictionary<string, List<SimulatedDrive>> s_byController = new Dictionary<string, List<SimulatedDrive>>();
		private readonly Dictionary<Tuple<byte, ushort, ushort>, byte[]> _memory = new Dictionary<Tuple<byte, ushort, ushort>, byte[]>();

		/// <summary>The drives of every controller in the devices file.</summary>
		public static IList<SimulatedDrive> All
		{
			get { return SimulatedDevices.Load().SelectMany(Of).ToList(); }
		}

		/// <summary>The drives behind the controller (its &lt;Drive&gt; elements), read once a controller address; none for null.</summary>
		public static IList<SimulatedDrive> Of(SimulatedController controller)
		{
			if (controller == null)
				return new List<SimulatedDrive>();
			lock (s_byController)
			{
				List<SimulatedDrive> drives;
				if (!s_byController.TryGetValue(controller.ToString(), out drives))
					s_byController[controller.ToString()] = drives = controller.Element.Elements("Drive").Select((e, i) => new SimulatedDrive(e, (byte)i)).ToList();
				return drives;
			}
		}

		/// <summary>Forgets the drives read, so the next use reads the devices file again (tests).</summary>
		public static void Reset()
		{
			lock (s_byController)
				s_byController.Clear();
		}

		private SimulatedDrive(XElement e, byte indexList)
		{
			IndexList = indexList;
			ID = (int?)e.Attribute("Id") ?? indexList + 1;
			ModelNumber = (string)e.Attribute("Model") ?? string.Empty;
			SerialNumber = (string)e.Attribute("Serial") ?? string.Empty;
			InstancePath = (string)e.Attribute("Name") ?? "Axis" + ID;
			DriveType = (string)e.Attribute("Type") == "RTEX" ? DriveType.RTEX : DriveType.EtherCAT;
			Error = Convert.ToUInt16((string)e.Attribute("Error") ?? "0", 16);
			Warning = Convert.ToUInt16((string)e.Attribute("Warning") ?? "0", 16);
			ControlMode = (ushort?)(int?)e.Attribute("ControlMode") ?? 3;
			ReadMonitorSettings(e);
			ReadAlarms(e);
		}

		public byte IndexList { get; private set; }
		public int ID { get; private set; }
		public string InstancePath { get; private set; }
		public string ModelNumber { get; private set; }
		public string SerialNumber { get; private set; }
		public DriveType DriveType { get; private set; }
		public ushort Error { get; private set; }
		public ushort Warning { get; private set; }
		public ushort ControlMode { get; private set; }
		public readonly List<ushort> AlarmHistory = new List<ushort>();
		public int MultiTurnData;

		/// <summary>
		/// A write (SDO write, RTEX command 5) stores the data; RTEX command 5 at address 17 resets the
		/// alarm history; any other command reads what was stored there, zeros of the asked length when nothing was.
		/// </summary>
		public byte[] Execute(byte command, ushort index, ushort subindex, byte[] data)
		{
			byte[] alarmReply; if (AnswerAlarm(command, index, subindex, data, out alarmReply)) return alarmReply;
			lock (_memory)
			{
				byte[] answer;
				if (ExecuteParameter(command, index, subindex, data, out answer)) return answer;
				if (ExecuteObject(command, index, subindex, data, out answer)) return answer;
				byte kind = command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO ? ExecuteCommand.EXECUTE_COMMAND_READ_SDO : command;
				Tuple<byte, ushort, ushort> key = Tuple.Create(kind, index, subindex);
				if (command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO)
				{
					_memory[key] = (byte[])data.Clone();
					return new byte[0];
				}
				byte[] value = MonitorReply(command, index, subindex, key);
				if (value != null)
					return value;
				return _memory.TryGetValue(key, out value) ? (byte[])value.Clone() : new byte[data == null ? 0 : data.Length];
			}
		}

		/// <summary>The current error and warning go to the alarm history, then are cleared.</summary>
		public void ClearCurrentErrorAndWarning()
		{
			RefuseClear();
			if (Error != 0)
				AlarmHistory.Insert(0, Error);
			Error = 0;
			Warning = 0;
		}

		public void ClearMultiTurnData()
		{
			MultiTurnData = 0;
		}
	}
}
