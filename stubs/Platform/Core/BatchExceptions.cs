// Stand-in for the platform's batch command exceptions (_3S.CoDeSys.Core.Commands).
using System;

namespace _3S.CoDeSys.Core.Commands
{
	public class BatchTooManyArgumentsException : Exception
	{
		public BatchTooManyArgumentsException(string[] batchCommand, int nActual, int nExpected)
			: base(string.Format("{0}: {1} arguments given, at most {2} taken.", string.Join(" ", batchCommand), nActual, nExpected))
		{
		}
	}

	public class BatchInteractiveException : Exception
	{
		public BatchInteractiveException(string[] batchCommand)
			: base(string.Join(" ", batchCommand) + ": needs the user interface.")
		{
		}
	}
}
