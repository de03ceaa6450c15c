// Stand-in for the EtherCAT servo drive's object dictionary: the objects below with their size, range,
// access and factory value (0x1008, the device name, is the drive's model number). SDO reads answer the
// value in little-endian bytes of the object's size; an SDO write stores it, refusing a read-only object
// or a value outside the object's range with the SDO abort the drive sends.
using System;
using System.Collections.Generic;
using System.Text;
using Welvarex.OnlineCommunicationHandler;

namespace _3S.CoDeSys.Devices.Simulation
{
	public sealed partial class SimulatedDrive
	{
		private sealed class DictionaryObject
		{
			public int Size;
			public long Min, Max, Value;
			public bool ReadOnly;
		}

		/// <summary>Index, subindex, size, min, max, read-only (1), factory value.</summary>
		private static readonly long[][] s_factoryObjects =
		{
			new long[] { 0x1000, 0, 4, 0, uint.MaxValue, 1, 0x00020192 }, new long[] { 0x1018, 1, 4, 0, uint.MaxValue, 1, 0x0000066F },
			new long[] { 0x6040, 0, 2, 0, ushort.MaxValue, 0, 0 }, new long[] { 0x6041, 0, 2, 0, ushort.MaxValue, 1, 0x0250 },
			new long[] { 0x6060, 0, 1, 0, 10, 0, 8 }, new long[] { 0x6061, 0, 1, -128, 127, 1, 8 },
			new long[] { 0x6065, 0, 4, 0, uint.MaxValue, 0, 100000 }, new long[] { 0x607A, 0, 4, int.MinValue, int.MaxValue, 0, 0 },
			new long[] { 0x6081, 0, 4, 0, uint.MaxValue, 0, 0 }, new long[] { 0x6072, 0, 2, 0, 5000, 0, 5000 },
			new long[] { 0x60FD, 0, 4, 0, uint.MaxValue, 1, 0 }, new long[] { 0x60FE, 1, 4, 0, uint.MaxValue, 0, 0 },
			new long[] { 0x6502, 0, 4, 0, uint.MaxValue, 1, 0x3AD }
		};

		private Dictionary<Tuple<ushort, ushort>, DictionaryObject> _objects;

		/// <summary>The numeric objects as the drive runs with them, keyed (index, subindex).</summary>
		private Dictionary<Tuple<ushort, ushort>, DictionaryObject> Objects
		{
			get
			{
				if (_objects == null)
				{
					_objects = new Dictionary<Tuple<ushort, ushort>, DictionaryObject>();
					foreach (long[] o in s_factoryObjects)
						_objects[Tuple.Create((ushort)o[0], (ushort)o[1])] = new DictionaryObject { Size = (int)o[2], Min = o[3], Max = o[4], ReadOnly = o[5] == 1, Value = o[6] };
				}
				return _objects;
			}
		}

		/// <summary>The value of an object of the dictionary (tests); null for one it doesn't hold.</summary>
		public long? ObjectValue(ushort index, ushort subindex)
		{
			DictionaryObject o;
			return Objects.TryGetValue(Tuple.Create(index, subindex), out o) ? o.Value : (long?)null;
		}

		/// <summary>Answers an SDO read or write of an object of the dictionary; false for anything else.</summary>
		private bool ExecuteObject(byte command, ushort index, ushort subindex, byte[] data, out byte[] reply)
		{
			reply = new byte[0];
			if (command != ExecuteCommand.EXECUTE_COMMAND_READ_SDO && command != ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO)
				return false;
			bool write = command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO;
			if (index == 0x1008 && subindex == 0)
			{
				if (write)
					throw new InvalidOperationException("Attempt to write a read only object (SDO abort 06010002h).");
				reply = Encoding.ASCII.GetBytes(ModelNumber);
				return true;
			}
			DictionaryObject o;
			if (!Objects.TryGetValue(Tuple.Create(index, subindex), out o))
				return false;
			if (write)
			{
				if (o.ReadOnly)
					throw new InvalidOperationException("Attempt to write a read only object (SDO abort 06010002h).");
				byte[] raw = new byte[8];
				Array.Copy(data, raw, Math.Min(data.Length, o.Size));
				long value = BitConverter.ToInt64(raw, 0);
				if (o.Min < 0)
					value = value << (64 - o.Size * 8) >> (64 - o.Size * 8);
				if (value < o.Min || value > o.Max)
					throw new InvalidOperationException(string.Format("Value range of parameter exceeded (SDO abort 06090030h): {0} is outside {1} to {2}.", value, o.Min, o.Max));
				o.Value = value;
				return true;
			}
			reply = new byte[o.Size];
			Array.Copy(BitConverter.GetBytes(o.Value), reply, o.Size);
			return true;
		}
	}
}
