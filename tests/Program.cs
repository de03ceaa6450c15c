/*
 * Runs GMProgrammer.exe under mono as a child process and returns its exit code, standard output
 * and standard error. Run uses Folder by default, or a temp copy from CopyFolder so that runs
 * writing files beside the program leave the built folder untouched.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
	/// <summary>Starts the built GMProgrammer.exe as a process, as the README does.</summary>
	internal static class Program
	{
		internal const string GM = "GM Programmer V2.0.1.0";
		internal const string Welvarex = "WELVAREX Lite for GM V2.0.1.0";

		internal static string Folder
		{
			// Turns the CodeBase URI of Launcher's assembly into a local file-system path before
			// taking its directory.
			get { return Path.GetDirectoryName(new Uri(typeof(Launcher).Assembly.CodeBase).LocalPath); }
		}

		/// <summary>A copy of the program's folder, for runs that change files beside it.</summary>
		internal static string CopyFolder()
		{
			string copy = Path.Combine(Path.GetTempPath(), "gmprog-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
			{
				// Strips Folder and its separator, so Folder/data/a.txt becomes data/a.txt under
				// copy.
				string target = Path.Combine(copy, file.Substring(Folder.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			return copy;
		}

		internal sealed class Result
		{
			public int ExitCode;
			public string Out;
			public string Err;
		}

		internal static Result Run(string args, string folder = null, string stdin = "", int closeAfterMs = 1500)
		{
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(folder ?? Folder, "GMProgrammer.exe") + "\" " + args)
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			info.EnvironmentVariables["GMPROGRAMMER_UNATTENDED"] = "1";
			info.EnvironmentVariables["GMPROGRAMMER_CLOSE_AFTER_MS"] = closeAfterMs.ToString();
			// A new settings path for each run keeps one run's settings from reaching the next.
			info.EnvironmentVariables["GMPROGRAMMER_SETTINGS"] = Path.Combine(Path.GetTempPath(), "gmprog-settings-" + Guid.NewGuid().ToString("N"));
			using (Process process = Process.Start(info))
			{
				process.StandardInput.Write(stdin);
				// Closing stdin gives the child end-of-input after the supplied text.
				process.StandardInput.Close();
				// Both streams are read at once before waiting, so a full pipe cannot stall the
				// child.
				var output = process.StandardOutput.ReadToEndAsync();
				var error = process.StandardError.ReadToEndAsync();
				if (!process.WaitForExit(120000))
				{
					process.Kill();
					throw new TimeoutException("GMProgrammer.exe " + args);
				}
				return new Result { ExitCode = process.ExitCode, Out = output.Result, Err = error.Result };
			}
		}
	}
}
