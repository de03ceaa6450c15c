using System;
using NorvoRa.Properties;

namespace NorvoRa {

	/// <summary>
	/// Exception that occurs when the range is exceeded
	/// </summary>
	internal class CustomRange32CellOutOfRangeException : System.Exception {
		string _message;

		internal CustomRange32CellOutOfRangeException(string value, decimal min, decimal max) {
			// The resource format takes the value as {0}, the minimum as {1} and the maximum as
			// {2}.
			_message = string.Format(Resources.Range32Cell_OutOfRangeExceptionMessage, value, min, max);
		}
		public override string Message {
			get { return _message; }
		}

	}

}
