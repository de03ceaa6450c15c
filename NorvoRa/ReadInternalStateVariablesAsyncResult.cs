/*
 * Holds the state of one asynchronous read of an axis's internal state variables: which of two
 * steps the read is at, and each value read, which stays null until it arrives.
 */
using System;
using _3S.CoDeSys.Core.Online;

namespace NorvoRa
{
	/// <summary>One read of the internal state variables: the step it is at and the values read so far.</summary>
	internal class ReadInternalStateVariablesAsyncResult : AxisSpecificAsyncResult
	{
		internal enum ReadMonitorInfoStep
		{
			ReadInternalState,
			ReadOtherMonitorInfo
		}

		internal ReadInternalStateVariablesAsyncResult(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
			: base(onlineDevice, axis, callback, state)
		{
		}

		/// <summary>
		/// Starts at ReadInternalState, because that is the enum's first member and so its default
		/// value.
		/// </summary>
		internal ReadMonitorInfoStep Step { get; set; }
		internal uint? PowerSupplyVoltage { get; set; }
		internal int? CommandPositionDeviation { get; set; }
		internal int? ActualSpeed { get; set; }
		internal short? TorqueCommand { get; set; }
		internal ushort? LoadRatio { get; set; }
		internal int? CommandPosition { get; set; }
		internal int? EncoderpulseSum { get; set; }
		internal int? OneRotationData { get; set; }
		internal int? MultiRotationData { get; set; }
	}
}
