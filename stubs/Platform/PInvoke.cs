// Stand-in for the platform's Win32 wrappers (_3S.CoDeSys.PInvoke): managed versions that run on any
// system. The console calls keep the process's standard streams as they are.
using System;
using Microsoft.Win32.SafeHandles;

namespace _3S.CoDeSys.PInvoke
{
	public enum StdHandleType
	{
		StdInput = -10,
		StdOutput = -11,
		StdError = -12
	}

	public static class User32
	{
		/// <summary>Waits briefly for window messages; the caller pumps them afterwards.</summary>
		public static bool WaitMessage()
		{
			System.Threading.Thread.Sleep(20);
			return true;
		}
	}

	public static class Kernel32
	{
		public static SafeFileHandle GetStdHandle(StdHandleType type)
		{
			return new SafeFileHandle(new IntPtr((int)type), false);
		}

		public static bool SetStdHandle(StdHandleType type, SafeFileHandle handle)
		{
			return true;
		}

		/// <summary>The process already writes to the streams it was started with.</summary>
		public static bool AttachConsole(int processId)
		{
			return true;
		}

		public static bool AllocConsole()
		{
			return true;
		}
	}
}
