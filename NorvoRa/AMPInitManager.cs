using System;
using System.Runtime.InteropServices;

namespace NorvoRa
{
	/// <summary>
	/// Default setting of the amplifier on USB (address 0) through PTUsbDrvIF.dll: reads its identity and keeps
	/// the link open for the parameter setting until Disconnect.
	/// </summary>
	internal class AMPInitManager
	{
		/// <summary>Size of each text buffer PTUDL_GetInfo fills.</summary>
		private const int INFO_SIZE = 32;
		/// <summary>Size of a command and of its answer: code (2), class, no, value (4).</summary>
		private const int FRAME_SIZE = 8;
		private const byte AMP_NO = 0;

		private static IntPtr s_hAmp = IntPtr.Zero;

		/// <summary>The amplifier kind (model number) the last GetAMPInfo read.</summary>
		internal static string AmpKind { get; private set; }

		/// <summary>
		/// Source, amplifier kind, motor kind, amplifier serial, motor serial. An amplifier held by another
		/// program gives AMPInit_AlreadyUsed as the source; an error code gives a message and null.
		/// </summary>
		internal string[] GetAMPInfo()
		{
			string source = Properties.Resources.AMPInit_SourceUSB;
			uint ret = Connect();
			if (ret == PTUsbDrvIFRef.PTUDL_ER_ALREADY_CONNECTED)
				source = Properties.Resources.AMPInit_AlreadyUsed;
			else if (ret != PTUsbDrvIFRef.PTUDL_ER_OK)
				return Fail(ret);
			IntPtr[] buffers = new IntPtr[5];
			try
			{
				for (int i = 0; i < buffers.Length; i++)
					buffers[i] = Marshal.AllocHGlobal(INFO_SIZE);
				ret = PTUsbDrvIFRef.PTUDL_GetInfo((char)AMP_NO, buffers[0], buffers[1], buffers[2], buffers[3], buffers[4]);
				if (ret != PTUsbDrvIFRef.PTUDL_ER_OK)
				{
					Disconnect();
					return Fail(ret);
				}
				AmpKind = Marshal.PtrToStringAnsi(buffers[1]);
				return new string[] { source, AmpKind, Marshal.PtrToStringAnsi(buffers[3]),
					Marshal.PtrToStringAnsi(buffers[2]), Marshal.PtrToStringAnsi(buffers[4]) };
			}
			finally
			{
				foreach (IntPtr buffer in buffers)
					Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>Opens the link unless it is open; the driver's code.</summary>
		internal static uint Connect()
		{
			if (s_hAmp != IntPtr.Zero)
				return (uint)PTUsbDrvIFRef.PTUDL_ER_OK;
			return PTUsbDrvIFRef.PTUDL_Connect(AMP_NO, ref s_hAmp);
		}

		internal static void Disconnect()
		{
			if (s_hAmp == IntPtr.Zero)
				return;
			PTUsbDrvIFRef.PTUDL_Disconnect(s_hAmp);
			s_hAmp = IntPtr.Zero;
		}

		/// <summary>
		/// Sends one parameter command (RtexParameterCmdTypeCodes) and gives the value answered. An error code
		/// of the driver, or an answer that refuses the command, throws WelvarexEditorException.
		/// </summary>
		internal static int SendAndReceive(RtexParameterCmdTypeCodes code, byte assortment, byte no, int value)
		{
			byte[] frame = new byte[FRAME_SIZE];
			BitConverter.GetBytes((ushort)code).CopyTo(frame, 0);
			frame[2] = assortment;
			frame[3] = no;
			BitConverter.GetBytes(value).CopyTo(frame, 4);
			IntPtr snd = Marshal.AllocHGlobal(FRAME_SIZE);
			IntPtr rcv = Marshal.AllocHGlobal(FRAME_SIZE);
			try
			{
				Marshal.Copy(frame, 0, snd, FRAME_SIZE);
				uint ret = PTUsbDrvIFRef.PTUDL_SndCmdAndRcvRsp(s_hAmp, FRAME_SIZE, snd, FRAME_SIZE, rcv);
				if (ret != PTUsbDrvIFRef.PTUDL_ER_OK)
					throw new WelvarexEditorException(ErrorText(ret));
				Marshal.Copy(rcv, frame, 0, FRAME_SIZE);
				if (frame[2] != 0)
					throw new WelvarexEditorException(Properties.Resources.ErrorExecuteCommand);
				return BitConverter.ToInt32(frame, 4);
			}
			finally
			{
				Marshal.FreeHGlobal(snd);
				Marshal.FreeHGlobal(rcv);
			}
		}

		/// <summary>The message for an error code of the driver.</summary>
		internal static string ErrorText(uint code)
		{
			if (code == PTUsbDrvIFRef.PTUDL_ER_AXIS_NOT_FOUND)
				return Properties.Resources.AMPInit_NotFound;
			if (code == PTUsbDrvIFRef.PTUDL_ER_AXIS_NOT_UNIQUE)
				return Properties.Resources.AMPInit_NotUnique;
			return string.Format(Properties.Resources.AMPInit_Error, code);
		}

		private static string[] Fail(uint code)
		{
			APEnvironment.Engine.MessageService.Error(ErrorText(code));
			return null;
		}
	}
}
