/*
 * Holds one alarm: its type, a main and sub number, and accessory byte arrays, set only in the
 * constructor and read through get-only properties.
 */
namespace NorvoRa
{
	using _3S.CoDeSys.Utilities;

	internal class Alarm
	{
		private AlarmType _alarmType;
		private byte _mainNumber;
		private byte _subNumber;
		private LList<byte[]> _accessoryInformation;

		internal Alarm(AlarmType alarmType, byte mainNumber, byte subNumber, LList<byte[]> accessoryInformation)
		{
			_alarmType = alarmType;
			_mainNumber = mainNumber;
			_subNumber = subNumber;
			// The list is kept by reference, so later changes made through the caller's list show
			// in AccessoryInformation.
			_accessoryInformation = accessoryInformation;
		}

		#region PropertiesInternal

		internal AlarmType AlarmType
		{
			get { return _alarmType; }
		}

		internal byte MainNumber
		{
			get { return _mainNumber; }
		}

		internal byte SubNumber
		{
			get { return _subNumber; }
		}

		internal LList<byte[]> AccessoryInformation
		{
			get { return _accessoryInformation; }
		}

		#endregion PropertiesInternal
	}
}
