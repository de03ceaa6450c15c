using System;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>Placeholder until the monitor issue fills it: only the members its callers use.</summary>
	internal class ReadInternalStateVariablesAsyncResult : AxisSpecificAsyncResult
	{
	}
}
