// Stand-in for the servo drives' monitor: what a drive reports of its own running state (bus voltage,
// speed, torque, load, position, encoder data and I/O signal words) and the factory pin-assignment
// parameters (Pr4.00-4.07 inputs, Pr4.10-4.12 outputs). Read by RTEX command 10 (monitor type codes)
// and by EtherCAT SDO reads. The values come from the <Drive> attributes of the devices file:
// Voltage, Speed (r/min), Torque (0.1 %), Load (%), Deviation, OneTurn, MultiTurn, Inputs, Outputs,
// LogicalInputs, LogicalOutputs, ExtInputs, ExtOutputs (hex words).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Welvarex.OnlineCommunicationHandler;

namespace _3S.CoDeSys.Devices.Simulation
{
	public sealed partial class SimulatedDrive
	{
		/// <summary>Encoder increments per motor turn (0x608F.1) and the gear ratio (0x6091.1 motor / 0x6091.2 shaft turns).</summary>
		public uint EncoderIncrements = 1048576, GearMotor = 1, GearShaft = 1;
		public uint Voltage;
		public int Speed, Deviation, OneTurn;
		public short Torque;
		public ushort Load;
		/// <summary>Physical, logical and external input/output signal words, one bit a signal.</summary>
		public uint Inputs, Outputs, LogicalInputs, LogicalOutputs, ExtInputs, ExtOutputs;

		/// <summary>
		/// Factory pin assignment: SI2..SI8 (Pr4.01-4.07) and SO2..SO3 (Pr4.11-4.12), one function code a control-mode
		/// byte; SI1 (Pr4.00) and SO1 (Pr4.10) are in the parameter memory.
		/// </summary>
		private static readonly Dictionary<int, uint> s_pinAssignDefaults = new Dictionary<int, uint>
		{
			{ 0x401, 0x00828282 }, { 0x402, 0x00002222 }, { 0x403, 0x00002020 },
			{ 0x404, 0x00002121 }, { 0x405, 0x00141414 }, { 0x406, 0x002E2E2E }, { 0x407, 0x002F2F2F },
			{ 0x40B, 0x00020202 }, { 0x40C, 0x00050504 }
		};

		private void ReadMonitorSettings(XElement e)
		{
			Func<string, uint> hex = name => Convert.ToUInt32((string)e.Attribute(name) ?? "0", 16);
			Voltage = (uint?)e.Attribute("Voltage") ?? 0;
			Speed = (int?)e.Attribute("Speed") ?? 0;
			Torque = (short)((int?)e.Attribute("Torque") ?? 0);
			Load = (ushort)((int?)e.Attribute("Load") ?? 0);
			Deviation = (int?)e.Attribute("Deviation") ?? 0;
			OneTurn = (int?)e.Attribute("OneTurn") ?? 0;
			MultiTurnData = (int?)e.Attribute("MultiTurn") ?? 0;
			Inputs = hex("Inputs");
			Outputs = hex("Outputs");
			LogicalInputs = hex("LogicalInputs");
			LogicalOutputs = hex("LogicalOutputs");
			ExtInputs = hex("ExtInputs");
			ExtOutputs = hex("ExtOutputs");
		}

		/// <summary>The encoder's pulse count since its origin: full turns and the position within the turn.</summary>
		public int EncoderPulseSum
		{
			get { return (int)(MultiTurnData * EncoderIncrements + OneTurn); }
		}

		/// <summary>
		/// The reply to a monitor read, or null when the command isn't one (then the drive's memory answers).
		/// A pin-assignment parameter not written yet reads its factory value.
		/// </summary>
		private byte[] MonitorReply(byte command, ushort index, ushort subindex, Tuple<byte, ushort, ushort> key)
		{
			if (command == 10)
			{
				switch (index)
				{
					case 0x0001: return BitConverter.GetBytes(Deviation);
					case 0x0004: return BitConverter.GetBytes(EncoderPulseSum + Deviation);
					case 0x0005: return BitConverter.GetBytes(Speed);
					case 0x0006: return BitConverter.GetBytes((int)Torque);
					case 0x0012: return BitConverter.GetBytes((uint)Load);
					case 0x0021: return BitConverter.GetBytes(LogicalInputs);
					case 0x0022: return BitConverter.GetBytes(LogicalOutputs);
					case 0x0023: return BitConverter.GetBytes(ExtInputs);
					case 0x0024: return BitConverter.GetBytes(ExtOutputs);
					case 0x0025: return BitConverter.GetBytes(Inputs);
					case 0x0026: return BitConverter.GetBytes(Outputs);
					case 0x0041: return BitConverter.GetBytes(OneTurn);
					case 0x0043: return BitConverter.GetBytes(MultiTurnData);
					case 0x0047: return BitConverter.GetBytes(EncoderPulseSum);
					case 0x0069: return BitConverter.GetBytes(Voltage);
				}
				return null;
			}
			uint value;
			if (command == 6 && index == 0x10 && !_memory.ContainsKey(key) && s_pinAssignDefaults.TryGetValue(subindex, out value))
				return BitConverter.GetBytes(value);
			if (command != ExecuteCommand.EXECUTE_COMMAND_READ_SDO)
				return null;
			if ((index & 0xF000) == 0x3000 && !_memory.ContainsKey(key) && s_pinAssignDefaults.TryGetValue(((index >> 8) & 0xF) << 8 | ((index >> 4) & 0xF) * 10 + (index & 0xF), out value))
				return BitConverter.GetBytes(value);
			switch (index)
			{
				case 0x60F4: return BitConverter.GetBytes(Deviation);
				// Velocity actual value in encoder increments a second at the motor's speed.
				case 0x606C: return BitConverter.GetBytes((int)((long)Speed * EncoderIncrements * GearMotor / GearShaft / 60));
				case 0x6074: return BitConverter.GetBytes((int)Torque);
				case 0x4D29: return BitConverter.GetBytes((uint)Load);
				case 0x6079: return BitConverter.GetBytes(Voltage);
				case 0x608F: return subindex == 1 ? BitConverter.GetBytes(EncoderIncrements) : null;
				case 0x6091: return subindex == 1 ? BitConverter.GetBytes(GearMotor) : subindex == 2 ? BitConverter.GetBytes(GearShaft) : null;
				case 0x4F04: return BitConverter.GetBytes(EncoderPulseSum + Deviation);
				case 0x6063: return BitConverter.GetBytes(EncoderPulseSum);
				case 0x4F41: return subindex == 1 ? BitConverter.GetBytes(OneTurn) : subindex == 2 ? BitConverter.GetBytes(MultiTurnData) : null;
				case 0x4F21: return BitConverter.GetBytes(LogicalInputs);
				case 0x4F22: return BitConverter.GetBytes(LogicalOutputs);
				case 0x4F23: return BitConverter.GetBytes(ExtInputs);
				case 0x4F24: return BitConverter.GetBytes(ExtOutputs);
				case 0x4F25: return BitConverter.GetBytes(Inputs);
				case 0x4F26: return BitConverter.GetBytes(Outputs);
			}
			return null;
		}
	}
}
