using System;

namespace NorvoRa
{
	/// <summary>A failure the tool reports to the user with its message.</summary>
	public class WelvarexEditorException : Exception
	{
		public WelvarexEditorException(string message) : base(message) { }

		public WelvarexEditorException(string message, Exception innerException) : base(message, innerException) { }
	}
}
