// Stand-in for the Welvarex.OnlineCommunicationHandler component: it passes the tool's commands to the
// drives behind the online device (here the simulated drives, stubs/Platform/Devices) and completes
// each call later on a worker thread, calling back on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Devices.Simulation;
using _3S.CoDeSys.OnlineCommunicationHandler;

namespace Welvarex.OnlineCommunicationHandler
{
	/// <summary>The drive's bus: MINAS_E is the EtherCAT drive, MINAS_E_DP the RTEX one.</summary>
	public enum DriveType
	{
		None = 0,
		EtherCAT = 1,
		RTEX = 2,
		MINAS_E = EtherCAT,
		MINAS_E_DP = RTEX
	}

	public interface IExecuteCommand
	{
		byte Command { get; }
		ushort Index { get; }
		ushort Subindex { get; }
		byte[] Data { get; }
	}

	public interface IExecuteCommandReply
	{
		byte[] Reply { get; }
	}

	public interface ICurrentErrorAndWarning
	{
		ushort Error { get; }
		ushort Warning { get; }
	}

	public interface IDriveStates
	{
		ushort ControlMode { get; }
	}

	/// <summary>A drive behind the controller as the handler finds it.</summary>
	public interface IDriveAxis
	{
		byte IndexList { get; }
		int ID { get; }
		string InstancePath { get; }
		string ModelNumber { get; }
		string SerialNumber { get; }
		DriveType DriveType { get; }
	}

	/// <summary>A command to a drive: read or write an object (EtherCAT) or a variable (RTEX).</summary>
	public class ExecuteCommand : IExecuteCommand
	{
		public const byte EXECUTE_COMMAND_READ_SDO = 1;
		public const byte EXECUTE_COMMAND_WRITE_SDO = 2;
		public const byte EXECUTE_COMMAND_READ_VAR = 5;

		public ExecuteCommand(byte command, ushort index, ushort subindex, byte[] data)
		{
			Command = command;
			Index = index;
			Subindex = subindex;
			Data = data;
		}

		public byte Command { get; private set; }
		public ushort Index { get; private set; }
		public ushort Subindex { get; private set; }
		public byte[] Data { get; private set; }
	}

	public interface IOnlineCommunicationHandler
	{
		IAsyncResult BeginReadAxes(IOnlineDevice onlineDevice, AsyncCallback callback, object state);
		IList<IDriveAxis> EndReadAxes(IAsyncResult result);
		IAsyncResult BeginExecuteCommands(IOnlineDevice onlineDevice, object axis, IExecuteCommand[] commands, AsyncCallback callback, object state);
		IList<IExecuteCommandReply> EndExecuteCommands(IAsyncResult result);
		IAsyncResult BeginReadCurrentErrorAndWarning(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state);
		ICurrentErrorAndWarning EndReadCurrentErrorAndWarning(IAsyncResult result);
		IAsyncResult BeginClearCurrentErrorAndWarning(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state);
		void EndClearCurrentErrorAndWarning(IAsyncResult result);
		IAsyncResult BeginClearAMPMultiTurnData(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state);
		void EndClearAMPMultiTurnData(IAsyncResult result);
		IAsyncResult BeginReadDriveStates(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state);
		IDriveStates EndReadDriveStates(IAsyncResult result);
	}

	[TypeGuid("{5B0C7E1A-2D4F-4C61-9E3A-7F2B8D9C0A14}")]
	public partial class OnlineCommunicationHandler : IOnlineCommunicationHandler
	{
		private sealed class Answer : IExecuteCommandReply, ICurrentErrorAndWarning, IDriveStates
		{
			public byte[] Reply { get; set; }
			public ushort Error { get; set; }
			public ushort Warning { get; set; }
			public ushort ControlMode { get; set; }
		}

		/// <summary>The drive an axis object names: its IndexList property is the drive's place on the bus.</summary>
		private static SimulatedDrive DriveOf(IOnlineDevice onlineDevice, object axis)
		{
			if (onlineDevice == null)
				throw new InvalidOperationException("No device is connected.");
			object index = axis == null ? null : axis.GetType().GetProperty("IndexList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(axis, null);
			SimulatedDrive drive = DrivesOf(onlineDevice).FirstOrDefault(d => (object)d.IndexList is byte && d.IndexList.Equals(index));
			if (drive == null)
				throw new InvalidOperationException("The drive does not answer.");
			return drive;
		}

		/// <summary>The drives behind the device's controller; throws when no controller answers at its address.</summary>
		private static IList<SimulatedDrive> DrivesOf(IOnlineDevice onlineDevice)
		{
			Simulation.SimulatedController controller = ((OnlineDevice)onlineDevice).Gateway.Find(onlineDevice.DeviceAddress);
			if (controller == null)
				throw new TimeoutException("No device answers at " + onlineDevice.DeviceAddress + ".");
			return SimulatedDrive.Of(controller);
		}

		private static IAsyncResult Start(AsyncCallback callback, object state, Func<object> work)
		{
			HandlerResult result = new HandlerResult(state);
			SynchronizationContext ui = SynchronizationContext.Current;
			ThreadPool.QueueUserWorkItem(delegate
			{
				Thread.Sleep(1);
				try { result.Value = work(); }
				catch (Exception ex) { result.Error = ex; }
				result.Done.Set();
				if (callback == null)
					return;
				if (ui != null)
					ui.Post(delegate { callback(result); }, null);
				else
					callback(result);
			});
			return result;
		}

		private static T End<T>(IAsyncResult asyncResult)
		{
			HandlerResult result = (HandlerResult)asyncResult;
			while (!result.Done.WaitOne(5))
				if (Application.MessageLoop)
					Application.DoEvents();
			if (result.Error != null)
				throw result.Error;
			return (T)result.Value;
		}

		public IAsyncResult BeginReadAxes(IOnlineDevice onlineDevice, AsyncCallback callback, object state)
		{
			return Start(callback, state, () =>
			{
				if (onlineDevice == null)
					throw new InvalidOperationException("No device is connected.");
				return DrivesOf(onlineDevice).Cast<IDriveAxis>().ToList();
			});
		}

		public IList<IDriveAxis> EndReadAxes(IAsyncResult result) { return End<IList<IDriveAxis>>(result); }

		public IAsyncResult BeginExecuteCommands(IOnlineDevice onlineDevice, object axis, IExecuteCommand[] commands, AsyncCallback callback, object state)
		{
			return Start(callback, state, () =>
			{
				SimulatedDrive drive = DriveOf(onlineDevice, axis);
				return commands.Select(c => (IExecuteCommandReply)new Answer { Reply = drive.Execute(c.Command, c.Index, c.Subindex, c.Data) }).ToList();
			});
		}

		public IList<IExecuteCommandReply> EndExecuteCommands(IAsyncResult result) { return End<IList<IExecuteCommandReply>>(result); }

		public IAsyncResult BeginReadCurrentErrorAndWarning(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state)
		{
			return Start(callback, state, () =>
			{
				SimulatedDrive drive = DriveOf(onlineDevice, axis);
				return new Answer { Error = drive.Error, Warning = drive.Warning };
			});
		}

		public ICurrentErrorAndWarning EndReadCurrentErrorAndWarning(IAsyncResult result) { return End<Answer>(result); }

		public IAsyncResult BeginClearCurrentErrorAndWarning(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state)
		{
			return Start(callback, state, () => { DriveOf(onlineDevice, axis).ClearCurrentErrorAndWarning(); return null; });
		}

		public void EndClearCurrentErrorAndWarning(IAsyncResult result) { End<object>(result); }

		public IAsyncResult BeginClearAMPMultiTurnData(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state)
		{
			return Start(callback, state, () => { DriveOf(onlineDevice, axis).ClearMultiTurnData(); return null; });
		}

		public void EndClearAMPMultiTurnData(IAsyncResult result) { End<object>(result); }

		public IAsyncResult BeginReadDriveStates(IOnlineDevice onlineDevice, object axis, AsyncCallback callback, object state)
		{
			return Start(callback, state, () => new Answer { ControlMode = DriveOf(onlineDevice, axis).ControlMode });
		}

		public IDriveStates EndReadDriveStates(IAsyncResult result) { return End<Answer>(result); }
	}
}

namespace _3S.CoDeSys.OnlineCommunicationHandler
{
	/// <summary>A call of the communication handler: done once its work has run on the worker thread.</summary>
	public sealed class HandlerResult : IAsyncResult
	{
		internal readonly ManualResetEvent Done = new ManualResetEvent(false);

		internal HandlerResult(object state) { AsyncState = state; }

		internal object Value { get; set; }
		internal Exception Error { get; set; }
		public object AsyncState { get; private set; }
		public WaitHandle AsyncWaitHandle { get { return Done; } }
		public bool CompletedSynchronously { get { return false; } }
		public bool IsCompleted { get { return Done.WaitOne(0); } }
	}
}
