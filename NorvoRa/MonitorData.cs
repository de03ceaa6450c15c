/*
 * Declares plain holders for pin, signal and scale definition tables and for one snapshot of
 * online readings. MonitorData bundles sixteen typed lists plus a list of error strings. Its
 * constructors keep the caller's list objects as they are, so whoever built a list and whoever
 * reads it through the getters share one instance. The smaller classes expose only getters, so
 * their values are fixed by their constructors, though several of them keep mutable collections.
 * The two value classes at the end hold nullable readings, where null means nothing was supplied.
 */
namespace NorvoRa {
	using System;
	using Welvarex.Editors;
	using _3S.CoDeSys.Utilities;

	/// <summary>
	/// Holds one set of pin and signal definition tables; it only stores and returns list
	/// references, with no checking or copying of its own.
	/// </summary>
	internal class MonitorData {
		/// <summary>
		/// The empty lists created here survive only where a constructor does not overwrite the
		/// field: each constructor replaces them with its arguments, and a null argument leaves the
		/// field null rather than empty.
		/// </summary>
		private LList<PinNameSelection> _pinNameSelection = new LList<PinNameSelection>();
		private LList<PinSelection> _pinDoSelection = new LList<PinSelection>();
		private LList<PinSelection> _pinDiSelection = new LList<PinSelection>();
		private LList<PosException> _posOutException = new LList<PosException>();
		private LList<PosException> _posInException = new LList<PosException>();
		private LList<PinAssign> _logicalSignal = new LList<PinAssign>();
		private LList<PinAssign> _cn8PinAssign = new LList<PinAssign>();
		private LList<PinAssign> _extSignal = new LList<PinAssign>();
		private LList<ScaleSelection> _scaleSelection = new LList<ScaleSelection>();
		private LList<PinSameSign> _pinSameSigns = new LList<PinSameSign>();
		private LList<PinDiException> _pinDiExceptions = new LList<PinDiException>();
		private LList<PinInHibition> _pinInHibitions = new LList<PinInHibition>();
		private LList<PinContact> _pinContacts = new LList<PinContact>();
		private LList<PinJunction> _pinJunctions = new LList<PinJunction>();
		private LList<PinSameSet> _pinSameSets = new LList<PinSameSet>();
		private LList<PinOverlap> _pinOverlap = new LList<PinOverlap>();
		/// <summary>
		/// No constructor takes or assigns this list, so every instance starts with its own empty
		/// error list, and ExcelErrors always returns that same instance.
		/// </summary>
		private LList<string> _excelErrors = new LList<string>();

		/// <summary>
		/// Fifteen-list form: it leaves _pinOverlap at the empty list from its initializer, so
		/// PinOverlap on such an instance is empty, not null.
		/// </summary>
		internal MonitorData(LList<PinNameSelection> pinNameSelection, LList<PinSelection> pinDoSelection, LList<PinSelection> pinDiSelection,
			LList<PosException> posOutException, LList<PosException> posInException, LList<PinAssign> logicalSignal,
			LList<PinAssign> cn8PinAssign, LList<PinAssign> extSignal, LList<ScaleSelection> scaleSelection,
			LList<PinSameSign> pinSameSigns, LList<PinDiException> pinDiExceptions, LList<PinInHibition> pinInHibitions,
			LList<PinContact> pinContacts, LList<PinJunction> pinJunctions, LList<PinSameSet> pinSameSets) {
			_pinNameSelection = pinNameSelection;
			_pinDoSelection = pinDoSelection;
			_pinDiSelection = pinDiSelection;
			_posOutException = posOutException;
			_posInException = posInException;
			_logicalSignal = logicalSignal;
			_cn8PinAssign = cn8PinAssign;
			_extSignal = extSignal;
			_scaleSelection = scaleSelection;
			_pinSameSigns = pinSameSigns;
			_pinDiExceptions = pinDiExceptions;
			_pinInHibitions = pinInHibitions;
			_pinContacts = pinContacts;
			_pinJunctions = pinJunctions;
			_pinSameSets = pinSameSets;
		}
		/// <summary>
		/// Sixteen-list form, identical to the first constructor except that it also takes the
		/// overlap list as its last argument; passing an empty list here gives the same contents as
		/// the fifteen-list form.
		/// </summary>
		internal MonitorData(LList<PinNameSelection> pinNameSelection, LList<PinSelection> pinDoSelection, LList<PinSelection> pinDiSelection,
					LList<PosException> posOutException, LList<PosException> posInException, LList<PinAssign> logicalSignal,
					LList<PinAssign> cn8PinAssign, LList<PinAssign> extSignal, LList<ScaleSelection> scaleSelection,
					LList<PinSameSign> pinSameSigns, LList<PinDiException> pinDiExceptions, LList<PinInHibition> pinInHibitions,
					LList<PinContact> pinContacts, LList<PinJunction> pinJunctions, LList<PinSameSet> pinSameSets, LList<PinOverlap> pinOverlaps) {
			_pinNameSelection = pinNameSelection;
			_pinDoSelection = pinDoSelection;
			_pinDiSelection = pinDiSelection;
			_posOutException = posOutException;
			_posInException = posInException;
			_logicalSignal = logicalSignal;
			_cn8PinAssign = cn8PinAssign;
			_extSignal = extSignal;
			_scaleSelection = scaleSelection;
			_pinSameSigns = pinSameSigns;
			_pinDiExceptions = pinDiExceptions;
			_pinInHibitions = pinInHibitions;
			_pinContacts = pinContacts;
			_pinJunctions = pinJunctions;
			_pinSameSets = pinSameSets;
			_pinOverlap = pinOverlaps;
		}

		/// <summary>
		/// The getters hand back the stored lists themselves, so any change made through a returned
		/// list is seen by every other reader of this MonitorData.
		/// </summary>
		internal LList<PinNameSelection> PinNameSelection { get { return _pinNameSelection; } }
		internal LList<PinSelection> PinDoSelection { get { return _pinDoSelection; } }
		internal LList<PinSelection> PinDiSelection { get { return _pinDiSelection; } }
		internal LList<PosException> PosOutException { get { return _posOutException; } }
		internal LList<PosException> PosInException { get { return _posInException; } }
		internal LList<PinAssign> LogicalSignal { get { return _logicalSignal; } }
		internal LList<PinAssign> Cn8PinAssign { get { return _cn8PinAssign; } }
		internal LList<PinAssign> ExtSignal { get { return _extSignal; } }
		internal LList<ScaleSelection> ScaleSelection { get { return _scaleSelection; } }
		internal LList<PinSameSign> PinSameSign { get { return _pinSameSigns; } }
		internal LList<PinOverlap> PinOverlap { get { return _pinOverlap; } }
		internal LList<string> ExcelErrors { get { return _excelErrors; } }
		internal LList<PinDiException> PinDiExceptions { get => _pinDiExceptions; }
		internal LList<PinInHibition> PinInHibitions { get => _pinInHibitions; }
		internal LList<PinContact> PinContacts { get => _pinContacts; }
		internal LList<PinJunction> PinJunctions { get => _pinJunctions; }
		internal LList<PinSameSet> PinSameSets { get => _pinSameSets; }
	}

	/// <summary>
	/// Pairs a signal code with its display name; PinAssign reuses it as the value type of its
	/// per-mode dictionary.
	/// </summary>
	internal class PinNameSelection {
		private string _signalCode;
		private string _signalName;

		internal PinNameSelection(string signalCode, string signalName) {
			_signalCode = signalCode;
			_signalName = signalName;
		}

		internal string SignalCode { get { return _signalCode; } }
		internal string SignalName { get { return _signalName; } }
	}

	/// <summary>
	/// Identifies a parameter by class number and number, together with one or two pin numbers,
	/// each stored as a byte, so every value lies in 0 through 255.
	/// </summary>
	internal class PosException {
		private byte _paramClassNumber;
		private byte _paramNumber;
		private byte _pinNumber;
		private byte _pinNumber2;

		/// <summary>
		/// Three-argument form: _pinNumber2 keeps the byte default of 0, so PinNumber2 cannot tell
		/// an omitted second pin from a second pin given as 0.
		/// </summary>
		internal PosException(byte paramClassNumber, byte paramNumber, byte pinNumber) {
			_paramClassNumber = paramClassNumber;
			_paramNumber = paramNumber;
			_pinNumber = pinNumber;
		}

		internal PosException(byte paramClassNumber, byte paramNumber, byte pinNumber, byte pinNumber2) {
			_paramClassNumber = paramClassNumber;
			_paramNumber = paramNumber;
			_pinNumber = pinNumber;
			_pinNumber2 = pinNumber2;
		}

		internal byte ParameterClassNumber { get { return _paramClassNumber; } }
		internal byte ParameterNumber { get { return _paramNumber; } }
		internal byte PinNumber { get { return _pinNumber; } }
		internal byte PinNumber2 { get { return _pinNumber2; } }
	}

	/// <summary>
	/// Keys the code strings by ControlMode, so the dictionary holds at most one code per mode; the
	/// two connect values are kept alongside as plain strings.
	/// </summary>
	internal class PinSelection {
		private LDictionary<ControlMode, string> _codes;
		private string _connectValue1;
		private string _connectValue2;

		internal PinSelection(LDictionary<ControlMode, string> codes, string connectValue1, string connectValue2) {
			_codes = codes;
			_connectValue1 = connectValue1;
			_connectValue2 = connectValue2;
		}

		internal LDictionary<ControlMode, string> Codes { get { return _codes; } }
		internal string ConnectValue1 { get { return _connectValue1; } }
		internal string ConnectValue2 { get { return _connectValue2; } }
	}

	/// <summary>
	/// Describes one pin: its number and signal type as strings, and for each ControlMode key the
	/// PinNameSelection assigned to that pin in that mode. The caller's dictionary is kept, not
	/// copied.
	/// </summary>
	internal class PinAssign {
		private string _pinNumber;
		private string _signalType;
		private LDictionary<ControlMode, PinNameSelection> _pins;

		internal PinAssign(string pinNumber, string signalType, LDictionary<ControlMode, PinNameSelection> pins) {
			_pinNumber = pinNumber;
			_signalType = signalType;
			_pins = pins;
		}

		internal string PinNumber { get { return _pinNumber; } }
		internal string SignalType { get { return _signalType; } }
		internal LDictionary<ControlMode, PinNameSelection> Pins { get { return _pins; } }
	}

	/// <summary>
	/// Wraps a single signal code so it can be held in the typed PinSameSign list of MonitorData.
	/// </summary>
	internal class PinSameSign {
		private string _signalCode;

		internal PinSameSign(string signalCode) {
			_signalCode = signalCode;
		}

		internal string SignalCode { get { return _signalCode; } }
	}

	/// <summary>
	/// Base shape for a signal code and pin number pair; PinInHibition and PinSameSet derive from
	/// it without adding members, so all three carry the same two values and differ only by type.
	/// </summary>
	internal class PinDiException {
		private string _signalCode;
		private byte _pinNumber;
		internal PinDiException(string signalCode, byte pinNumber) {
			_signalCode = signalCode;
			_pinNumber = pinNumber;
		}

		internal string SignalCode { get { return _signalCode; } }
		internal byte PinNumber { get { return _pinNumber; } }
	}

	/// <summary>
	/// The separate type keeps these entries in their own MonitorData list and lets code test for
	/// them by type while still reading SignalCode and PinNumber.
	/// </summary>
	internal class PinInHibition : PinDiException {
		internal PinInHibition(string signalCode, byte pinNumber)
			: base(signalCode, pinNumber) {
		}
	}

	/// <summary>
	/// Stores three signal codes fixed by the constructor, with no check that they differ or are
	/// non-null.
	/// </summary>
	internal class PinOverlap {
		// 信号码
		private string signalCode;
		// 不能重复的信号码
		private string canNotRepeatedsignalCode;
		// 不能重复的信号码2
		private string canNotRepeatedsignalCode2;
		internal PinOverlap(string signalcode, string canNotRepeatedsignalCode, string canNotRepeatedsignalCode2) {
			this.signalCode = signalcode;
			this.canNotRepeatedsignalCode = canNotRepeatedsignalCode;
			this.canNotRepeatedsignalCode2 = canNotRepeatedsignalCode2;
		}
		/// <summary>
		/// These getters are declared public, but as members of an internal class they are
		/// reachable only where the class itself is.
		/// </summary>
		public string SignalCode { get => signalCode; }
		public string CanNotRepeatedsignalCode { get => canNotRepeatedsignalCode; }

		public string CanNotRepeatedsignalCode2 { get => canNotRepeatedsignalCode2; }
	}

	internal class PinSameSet : PinDiException {
		internal PinSameSet(string signalCode, byte pinNumber) : base(signalCode, pinNumber) {
		}
	}

	/// <summary>
	/// Pairs a contact string with a byte point value; neither is validated here.
	/// </summary>
	internal class PinContact {
		private string _contact;
		private byte _point;
		internal PinContact(string contact, byte point) {
			_contact = contact;
			_point = point;
		}

		internal string Contact { get { return _contact; } }
		internal byte Point { get { return _point; } }
	}
	/// <summary>
	/// Pairs a pin number with a point value, both bytes, so each ranges from 0 to 255.
	/// </summary>
	internal class PinJunction {
		private byte _pinNum;
		private byte _point;

		internal PinJunction(byte pinNum, byte point) {
			_pinNum = pinNum;
			_point = point;
		}

		internal byte PinNum { get { return _pinNum; } }
		internal byte Point { get { return _point; } }

	}

	/// <summary>
	/// Describes one data item by number, meaning text, unit, byte size, scale and display strings,
	/// and an Int16 order value.
	/// </summary>
	internal class ScaleSelection {
		/// <summary>
		/// These constants are compile-time bytes of the same type as Number, so an item can be
		/// matched against them by comparing its Number.
		/// </summary>
		internal const Byte POWER_SUPPLY_VOLTAGE_NO = 4;                            //主回路电压

		internal const Byte COMMAND_POSITION_DEVIATION_NO = 16;                     //位置偏差
		internal const Byte ACTUAL_SPEED_NO = 17;                                   //速度反馈
		internal const Byte TORQUE_COMMAND_NO = 18;                                 //转矩指令
		internal const Byte LOAD_RATIO_NO = 19;                                     //电机负载率
		internal const Byte COMMAND_LOCATION = 6;                                  // 指令位置数据
		internal const Byte ENCODER_PULSE_SUMMATION = 7;                           // 编码器累积脉冲数
		internal const Byte ROTATE_ONE_DATA = 9;                                   // 1圈数据
		internal const Byte MULTI_CIRCLE_DATA = 10;                                 // 多圈数据

		private Byte _number;
		private String _datasMeaning;
		private String _unit;
		private Byte _size;
		private String _scale;
		private String _display;
		private Int16 _order;

		internal ScaleSelection(Byte number, String datasMeaning, String unit, Byte size, String scale, String display, Int16 order) {
			_number = number;
			_datasMeaning = datasMeaning;
			_unit = unit;
			_size = size;
			_scale = scale;
			_display = display;
			_order = order;
		}

		internal Byte Number { get { return _number; } }
		internal String DatasMeaning { get { return _datasMeaning; } }
		internal String Unit { get { return _unit; } }
		internal Byte Size { get { return _size; } }
		internal String Scale { get { return _scale; } }
		internal String Display { get { return _display; } }
		internal Int16 Order { get { return _order; } }
	}

	/// <summary>
	/// Holds one set of optional device readings; every field is nullable, so null means the
	/// reading was not supplied to the constructor, while zero is a real value.
	/// </summary>
	internal class InternalStateVariablesValues {
		private UInt32? _powerSupplyVoltage;
		private Int32? _commandPositionDeviation;
		private Int32? _actualSpeed;
		private Int16? _torqueCommand;
		private UInt16? _loadRatio;

		/// <summary>
		/// These four use the same Int32? type as the matching properties of ClearMultiRotation, so
		/// values can pass between the two without conversion.
		/// </summary>
		private Int32? _commandPosition;                            // 指令位置数据
		private Int32? _encoderpulseSum;                           // 编码器累积脉冲数
		private Int32? _oneRotationData;                           // 1圈（轴角）数据
		private Int32? _multiRotationData;                         // 多圈数据

		/// <summary>
		/// Parameter order is voltage, deviation, speed, torque and load ratio, then the four
		/// position values; the getters below list them in a different order, so match arguments by
		/// name rather than by property order.
		/// </summary>
		internal InternalStateVariablesValues(UInt32? powerSupplyVoltage, Int32? commandPositionDeviation, Int32? actualSpeed,
			Int16? torqueCommand, UInt16? loadRatio, Int32? commandPosition, Int32? encoderpulseSum, Int32? oneRotationData, Int32? multiRotationData) {
			_powerSupplyVoltage = powerSupplyVoltage;
			_commandPositionDeviation = commandPositionDeviation;
			_actualSpeed = actualSpeed;
			_torqueCommand = torqueCommand;
			_loadRatio = loadRatio;
			_commandPosition = commandPosition;
			_encoderpulseSum = encoderpulseSum;
			_oneRotationData = oneRotationData;
			_multiRotationData = multiRotationData;
		}



		internal Int32? CommandPosition { get { return _commandPosition; } }
		internal Int32? EncoderpulseSum { get { return _encoderpulseSum; } }
		internal Int32? OneRotationData { get { return _oneRotationData; } }
		internal Int32? MultiRotationData { get { return _multiRotationData; } }
		internal UInt32? PowerSupplyVoltage { get { return _powerSupplyVoltage; } }
		internal Int32? CommandPositionDeviation { get { return _commandPositionDeviation; } }
		internal Int32? ActualSpeed { get { return _actualSpeed; } }
		internal Int16? TorqueCommand { get { return _torqueCommand; } }
		internal UInt16? LoadRatio { get { return _loadRatio; } }
	}

	/// <summary>
	/// Bundles a control mode, a list of parameter values, and six nullable 32-bit signal words for
	/// logical, extended and physical input and output.
	/// </summary>
	internal class LogicalAndPhysicalIOValues {
		/// <summary>
		/// Unlike the signal words, the control mode is a plain UInt16, so it always has a value,
		/// whatever the caller passes.
		/// </summary>
		private UInt16 _controlMode;
		private LList<DriveParameterOnlineValue> _parameterValues;

		private UInt32? _logicalInputSignal;
		private UInt32? _logicalOutputSignal;
		private UInt32? _extInputSignal;
		private UInt32? _extOutputSignal;
		private UInt32? _physicalInputSignal;
		private UInt32? _physicalOutputSignal;

		internal LogicalAndPhysicalIOValues(UInt16 controlMode,
						LList<DriveParameterOnlineValue> parameterValues,
						UInt32? logicalInputSignal,
						UInt32? logicalOutputSignal,
						UInt32? extInputSignal,
						UInt32? extOutputSignal,
						UInt32? physicalInputSignal,
						UInt32? physicalOutputSignal) {
			_controlMode = controlMode;
			_parameterValues = parameterValues;
			_logicalInputSignal = logicalInputSignal;
			_logicalOutputSignal = logicalOutputSignal;
			_extInputSignal = extInputSignal;
			_extOutputSignal = extOutputSignal;
			_physicalInputSignal = physicalInputSignal;
			_physicalOutputSignal = physicalOutputSignal;
		}

		internal UInt16 ControlMode { get { return _controlMode; } }
		internal LList<DriveParameterOnlineValue> ParameterValues { get { return _parameterValues; } }
		internal UInt32? LogicalInputSignal { get { return _logicalInputSignal; } }
		internal UInt32? LogicalOutputSignal { get { return _logicalOutputSignal; } }
		internal UInt32? ExtInputSignal { get { return _extInputSignal; } }
		internal UInt32? ExtOutputSignal { get { return _extOutputSignal; } }
		internal UInt32? PhysicalInputSignal { get { return _physicalInputSignal; } }
		internal UInt32? PhysicalOutputSignal { get { return _physicalOutputSignal; } }
	}
}
