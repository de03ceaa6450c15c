// Stand-in for the servo drives' alarm objects: the alarm history, the values each alarm recorded and
// the answers to the alarm view's commands, from the drive's state. Devices file:
// <Drive ... Error="0010" Warning="00A0" History="000C,0118" Clearable="false" MaxMessages="16">
//   <Recorded Code="0010" Values="1500,873,282,45,1150,12,-20,38" /> </Drive>
// MaxMessages is the size of an EtherCAT drive's diagnosis history (16 when not given).
// Codes are in the drive's own layout: RTEX low byte main number, high byte sub number; EtherCAT the
// other way round. Values are the raw recorded values (before scaling), in the order of the table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Welvarex.OnlineCommunicationHandler;

namespace _3S.CoDeSys.Devices.Simulation
{
	public sealed partial class SimulatedDrive
	{
		/// <summary>RTEX command 5 addresses: history codes, recorded values of the current and the three latest alarms, history reset.</summary>
		private const ushort RtexHistory = 0x00, RtexRecordedCurrent = 0xA0, RtexRecordedLatest = 0xA1, RtexRecordedPrevious2 = 0xA3, RtexResetHistory = 0x11;
		/// <summary>EtherCAT objects: diagnosis history, alarm history number, alarm detail information.</summary>
		private const ushort EcatDiagnosisHistory = 0x10F3, EcatHistoryNumber = 0x4308, EcatAlarmDetail = 0x4DA0;
		private const byte EcatFirstMessage = 6, EcatFirstDetail = 3, RtexFirstRecorded = 2;
		private byte _maxMessages;

		private readonly Dictionary<ushort, int[]> _recorded = new Dictionary<ushort, int[]>();
		private int _recordedCount = 8;
		private bool _clearable = true;
		private byte _historyNumber = 1;

		/// <summary>Reads the alarm history, the recorded values and whether the error can be cleared.</summary>
		private void ReadAlarms(XElement e)
		{
			foreach (string code in ((string)e.Attribute("History") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				AlarmHistory.Add(Convert.ToUInt16(code.Trim(), 16));
			_clearable = (bool?)e.Attribute("Clearable") ?? true;
			_maxMessages = (byte)((int?)e.Attribute("MaxMessages") ?? 16);
			foreach (XElement r in e.Elements("Recorded"))
				_recorded[Convert.ToUInt16((string)r.Attribute("Code"), 16)] = ((string)r.Attribute("Values")).Split(',').Select(v => int.Parse(v.Trim())).ToArray();
			if (_recorded.Count > 0)
				_recordedCount = _recorded.Values.Max(v => v.Length);
		}

		/// <summary>An error whose cause persists can't be cleared.</summary>
		private void RefuseClear()
		{
			if (Error != 0 && !_clearable)
				throw new InvalidOperationException(string.Format("Error {0:X4} can't be cleared: its cause persists.", Error));
		}

		/// <summary>
		/// The alarms in the history, newest first. EtherCAT logs an active error as its newest
		/// diagnosis message; RTEX keeps the current error apart (address 0xA0).
		/// </summary>
		private List<ushort> Diagnosis
		{
			get
			{
				List<ushort> alarms = new List<ushort>(AlarmHistory);
				if (DriveType == DriveType.EtherCAT && Error != 0)
					alarms.Insert(0, Error);
				return alarms;
			}
		}

		/// <summary>The recorded value of an alarm as a 4 byte little endian integer; zeros when nothing was recorded.</summary>
		private byte[] Recorded(ushort code, int position, int length)
		{
			byte[] reply = new byte[Math.Max(4, length)];
			int[] values;
			if (code != 0 && position >= 0 && _recorded.TryGetValue(code, out values) && position < values.Length)
				Array.Copy(BitConverter.GetBytes(values[position]), reply, 4);
			return reply;
		}

		private static byte[] Value(int value, int length)
		{
			byte[] reply = new byte[Math.Max(4, length)];
			Array.Copy(BitConverter.GetBytes(value), reply, 4);
			return reply;
		}

		/// <summary>
		/// Answers the alarm commands (RTEX command 5 at the alarm addresses, EtherCAT SDOs of the
		/// alarm objects) from the drive's state; false for any other command.
		/// </summary>
		private bool AnswerAlarm(byte command, ushort index, ushort subindex, byte[] data, out byte[] reply)
		{
			reply = null;
			int length = data == null ? 0 : data.Length;
			lock (AlarmHistory)
			{
				if (DriveType == DriveType.RTEX && command == ExecuteCommand.EXECUTE_COMMAND_READ_VAR)
				{
					if (index == RtexResetHistory)
					{
						AlarmHistory.Clear();
						reply = new byte[length];
					}
					else if (index == RtexHistory && subindex >= 1)
						reply = Value(subindex <= AlarmHistory.Count ? AlarmHistory[subindex - 1] : 0, length);
					else if (index == RtexRecordedCurrent)
						reply = Recorded(Error, subindex - RtexFirstRecorded, length);
					else if (index >= RtexRecordedLatest && index <= RtexRecordedPrevious2)
						reply = Recorded(index - RtexRecordedLatest < AlarmHistory.Count ? AlarmHistory[index - RtexRecordedLatest] : (ushort)0, subindex - RtexFirstRecorded, length);
				}
				else if (DriveType == DriveType.EtherCAT && index == EcatDiagnosisHistory)
				{
					List<ushort> alarms = Diagnosis.Take(_maxMessages).ToList();
					if (command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO)
					{
						if (subindex != 3)
							throw new InvalidOperationException("SDO abort 0x06010002: the object is read only.");
						AlarmHistory.Clear();
						reply = new byte[0];
					}
					else if (subindex == 1)
						reply = Value(_maxMessages, length);
					else if (subindex == 2)
						reply = Value(alarms.Count == 0 ? 0 : EcatFirstMessage - 1 + alarms.Count, length);
					else if (subindex >= EcatFirstMessage)
					{
						// Diagnosis message: code, flags, text id (main and sub number), time stamp.
						reply = new byte[Math.Max(16, length)];
						int position = EcatFirstMessage - 1 + alarms.Count - subindex;
						if (position >= 0 && position < alarms.Count)
						{
							ushort code = alarms[position];
							Array.Copy(BitConverter.GetBytes(0xE0000000u | code), 0, reply, 0, 4);
							Array.Copy(BitConverter.GetBytes((ushort)((code >> 8) <= 0x9F ? 2 : 1)), 0, reply, 4, 2);
							Array.Copy(BitConverter.GetBytes(code), 0, reply, 6, 2);
							Array.Copy(BitConverter.GetBytes((ulong)(alarms.Count - position) * 1000000000UL), 0, reply, 8, 8);
						}
					}
					else
						reply = new byte[length];
				}
				else if (DriveType == DriveType.EtherCAT && index == EcatHistoryNumber)
				{
					if (command == ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO)
					{
						if (data == null || data.Length == 0 || data[0] < 1 || data[0] > 3)
							throw new InvalidOperationException("SDO abort 0x06090030: the value is out of range.");
						_historyNumber = data[0];
						reply = new byte[0];
					}
					else
						reply = Value(_historyNumber, length);
				}
				else if (DriveType == DriveType.EtherCAT && index == EcatAlarmDetail && command == ExecuteCommand.EXECUTE_COMMAND_READ_SDO)
				{
					List<ushort> alarms = Diagnosis;
					if (subindex == 0)
						reply = Value(EcatFirstDetail - 1 + _recordedCount, length);
					else
						reply = Recorded(_historyNumber <= alarms.Count ? alarms[_historyNumber - 1] : (ushort)0, subindex - EcatFirstDetail, length);
				}
			}
			return reply != null;
		}
	}
}
