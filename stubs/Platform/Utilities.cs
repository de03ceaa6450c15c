// Stand-in for the platform's utility library (_3S.CoDeSys.Utilities): console line input.
using System;
using System.Text;

namespace _3S.CoDeSys.Utilities
{
	public static class ConsoleUtils
	{
		public enum ProcessState
		{
			Default,
			Block
		}

		/// <summary>
		/// Reads a line of the characters that pass the filter. Escape cancels (null) when cancellable;
		/// the processor may block a key. Redirected input is read a line at a time, with the same
		/// rules applied to its characters (an escape character cancels).
		/// </summary>
		public static string ReadLine(bool cancellable, Func<char, bool> filter, bool hideInput, Func<StringBuilder, ConsoleKeyInfo, ProcessState> processor)
		{
			StringBuilder builder = new StringBuilder();
			if (Console.IsInputRedirected)
			{
				string line = Console.ReadLine();
				if (line == null)
					return cancellable ? null : string.Empty;
				foreach (char c in line)
				{
					if (c == '\u001b' && cancellable)
						return null;
					ConsoleKeyInfo key = new ConsoleKeyInfo(c, 0, false, false, false);
					if ((filter == null || filter(c)) && (processor == null || processor(builder, key) != ProcessState.Block))
						builder.Append(c);
				}
				return builder.ToString();
			}
			while (true)
			{
				ConsoleKeyInfo key = Console.ReadKey(true);
				if (key.Key == ConsoleKey.Enter)
				{
					Console.WriteLine();
					return builder.ToString();
				}
				if (key.Key == ConsoleKey.Escape && cancellable)
				{
					Console.WriteLine();
					return null;
				}
				if (key.Key == ConsoleKey.Backspace)
				{
					if (builder.Length > 0)
					{
						builder.Length--;
						Console.Write("\b \b");
					}
					continue;
				}
				if ((filter == null || filter(key.KeyChar)) && (processor == null || processor(builder, key) != ProcessState.Block))
				{
					builder.Append(key.KeyChar);
					Console.Write(hideInput ? '*' : key.KeyChar);
				}
			}
		}
	}
}
