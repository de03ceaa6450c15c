// Stand-in for the servo drives' parameter memory: each simulated drive holds the parameters below with
// their factory values, answers the tool's parameter reads and writes (RTEX command 6, EtherCAT SDO at
// 0x3000 | class << 8 | the number's decimal digits) from that memory, and copies it to its EEPROM on
// WriteEEPROM (RTEX command 6, 0x81) or StoreParameters (SDO write 0x1010:01, "save").
using System;
using System.Collections.Generic;
using System.Linq;
using Welvarex.OnlineCommunicationHandler;

namespace _3S.CoDeSys.Devices.Simulation
{
	public sealed partial class SimulatedDrive
	{
		/// <summary>Class, number and factory value of each parameter a drive holds.</summary>
		private static readonly int[][] s_factoryParameters =
		{
			new[] { 0, 0, 1 }, new[] { 0, 1, 0 }, new[] { 0, 2, 2 }, new[] { 0, 3, 13 }, new[] { 0, 4, 180 },
			new[] { 0, 13, 500 }, new[] { 0, 14, 100000 }, new[] { 1, 0, 320 }, new[] { 1, 1, 180 }, new[] { 1, 2, 310 },
			new[] { 1, 4, 126 }, new[] { 4, 0, 0x818181 }, new[] { 4, 10, 0x030303 }, new[] { 5, 13, 0 }, new[] { 5, 20, 2 },
			new[] { 6, 2, 0 }, new[] { 6, 10, 16 }, new[] { 7, 0, 42 }
		};

		private Dictionary<ushort, int> _parameters;
		private Dictionary<ushort, int> _eeprom;

		/// <summary>The parameters as the drive runs with them, keyed class &lt;&lt; 8 | number.</summary>
		public IDictionary<ushort, int> Parameters
		{
			get
			{
				if (_parameters == null)
				{
					_parameters = s_factoryParameters.ToDictionary(p => (ushort)(p[0] << 8 | p[1]), p => p[2]);
					_eeprom = new Dictionary<ushort, int>(_parameters);
				}
				return _parameters;
			}
		}

		/// <summary>The parameters kept over a power cycle: the factory values until the EEPROM is written.</summary>
		public IDictionary<ushort, int> Eeprom
		{
			get { return Parameters == null ? null : _eeprom; }
		}

		/// <summary>Answers a parameter command from the parameter memory; false for anything else.</summary>
		private bool ExecuteParameter(byte command, ushort index, ushort subindex, byte[] data, out byte[] reply)
		{
			reply = new byte[0];
			bool ecat = command == ExecuteCommand.EXECUTE_COMMAND_READ_SDO || command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO;
			bool write = command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO || (command == 6 && index == 0x11);
			if ((command == 6 && index == 0x81) || (command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO && index == 0x1010 && subindex == 1 && BitConverter.ToUInt32(data, 0) == 0x65766173))
			{
				_eeprom = new Dictionary<ushort, int>(Parameters);
				return true;
			}
			ushort address;
			if (command == 6 && (index == 0x10 || index == 0x11))
				address = subindex;
			else if (ecat && (index & 0xF000) == 0x3000)
				address = (ushort)((index & 0x0F00) | ((index >> 4) & 0xF) * 10 + (index & 0xF));
			else
				return false;
			if (!Parameters.ContainsKey(address))
				return false;
			if (write)
				Parameters[address] = BitConverter.ToInt32(data, 0);
			reply = write && ecat ? new byte[0] : BitConverter.GetBytes(Parameters[address]);
			return true;
		}
	}
}
