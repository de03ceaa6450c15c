using System;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Utilities;
using Welvarex.Editors;

namespace NorvoRa
{
	/// <summary>One read of the control mode, the pin-assignment parameters and the I/O signal words: the step it is at and the values read so far.</summary>
	internal class ReadLogicalAndPhysicalIOAsyncResult : AxisSpecificAsyncResult
	{
		internal enum ReadMonitorValuesStep
		{
			ReadControlMode,
			ReadParameterValues,
			ReadSignals
		}

		internal ReadLogicalAndPhysicalIOAsyncResult(IOnlineDevice onlineDevice, Axis axis, LList<Tuple<byte, byte>> parameters, AsyncCallback callback, object state)
			: base(onlineDevice, axis, callback, state)
		{
			Parameters = parameters;
		}

		internal ReadMonitorValuesStep Step { get; set; }
		internal int Substep { get; set; }
		internal LList<Tuple<byte, byte>> Parameters { get; private set; }
		internal LList<DriveParameterOnlineValue> ParameterValues { get; } = new LList<DriveParameterOnlineValue>();
		internal ushort ControlMode { get; set; }
		internal uint? LogicalInputSignal { get; set; }
		internal uint? LogicalOutputSignal { get; set; }
		internal uint? ExtInputSignal { get; set; }
		internal uint? ExtOutputSignal { get; set; }
		internal uint? PhysicalInputSignal { get; set; }
		internal uint? PhysicalOutputSignal { get; set; }
	}
}
