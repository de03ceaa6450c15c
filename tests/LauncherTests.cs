/*
 * Runs the launcher through Program.Run with command-line switches and, for some tests, a folder
 * from Program.CopyFolder, then checks its exit code and what it writes to standard output and
 * standard error. Windowed starts end with 0 even on an unknown profile, a bad culture or an
 * unknown switch. Console starts end with 1 on the same inputs. The "[Window]" line on standard
 * error lists the caption and menu items, so a test can read a profile's effect from it. Tests
 * that add files work in their own folder, so the shared program folder stays as it was.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using _3S.CoDeSys.Core.Components;
using Xunit;

// Makes this test assembly a plug-in that declares the GM licence scheme, for the licence-check runs.
[assembly: PlugInLicenseProtection("GMLicenseInformation", "101", "7", "KEY", "PASS")]
[assembly: AssemblyTitle("Licensed test plug-in")]

namespace Tests
{
	/// <summary>The launcher's jobs, each run from GMProgrammer.exe.</summary>
	public class LauncherTests
	{
		[Fact]
		public void WindowedStartOpensTheMainWindowAndClosesWithZero()
		{
			// With no switches at all, the start still picks a profile, and the asserted caption
			// and File menu show which one.
			var run = Program.Run("");
			Assert.Equal(0, run.ExitCode);
			Assert.DoesNotContain("[Error]", run.Err);
			// The GM profile: its own caption, the homepage in File, and no drive tool.
			Assert.Contains("[Window] GM Programmer V2.0.1.0: File (New Project..., Homepage, Exit); ", run.Err);
			Assert.DoesNotContain("WELVAREX", run.Err);
		}

		[Fact]
		public void WindowedStartWithWelvarexProfileAndJapaneseCulture()
		{
			var welvarex = Program.Run("--profile \"" + Program.Welvarex + "\" --culture ja");
			Assert.Equal(0, welvarex.ExitCode);
			// The Welvarex profile: the drive tool's caption and menu, and its customization hides the homepage.
			Assert.Contains("[Window] WELVAREX Lite for GM: File (New Project..., Exit); ", welvarex.Err);
			Assert.Contains("; WELVAREX (Alarm View, Axes View, Chinese, Connect..., Detailed about..., Drive series selection, English, Japanese, "
				+ "Monitor View, Parameter View, WELVAREX Lite help); ", welvarex.Err);
			// In windowed mode an unknown profile is only reported and does not change the exit
			// code, and an unreadable culture name is taken without failing.
			var unknown = Program.Run("--profile Nobody");
			Assert.Equal(0, unknown.ExitCode);
			Assert.Contains("The profile \"Nobody\" is not valid.", unknown.Err);
			Assert.Equal(0, Program.Run("--culture !!bad").ExitCode);
		}

		[Fact]
		public void ConsoleStartReportsReadyAndEndsWithZero()
		{
			var run = Program.Run("--console --profile \"" + Program.GM + "\"");
			Assert.Equal(0, run.ExitCode);
			Assert.Equal("Ready.", run.Out.Trim());
		}

		[Fact]
		public void ConsoleStartRefusesMissingProfileBadCultureAndUnknownProfile()
		{
			var noProfile = Program.Run("--console");
			Assert.Equal(1, noProfile.ExitCode);
			Assert.Contains("Please specify a profile", noProfile.Err);
			// The same bad culture that the windowed start accepts ends a console start with 1.
			Assert.Equal(1, Program.Run("--console --profile \"" + Program.GM + "\" --culture !!bad").ExitCode);
			var unknown = Program.Run("--console --profile Nobody");
			Assert.Equal(1, unknown.ExitCode);
			Assert.Contains("The profile \"Nobody\" is not valid.", unknown.Err);
		}

		[Fact]
		public void LicensedPlugInIsRefusedInConsoleModeAndSkippedWithThePlainSwitch()
		{
			string folder = Program.CopyFolder();
			Directory.CreateDirectory(Path.Combine(folder, "PlugIns"));
			// Copying this test assembly into PlugIns makes the launcher load a plug-in that
			// carries the assembly's licence attribute and title.
			File.Copy(new System.Uri(typeof(LauncherTests).Assembly.CodeBase).LocalPath, Path.Combine(folder, "PlugIns", "Licensed.dll"));

			var console = Program.Run("--console --profile \"" + Program.GM + "\"", folder);
			Assert.Equal(1, console.ExitCode);
			// Exactly six lines of standard error start with the plug-in's assembly title, so one
			// report more or fewer fails the test.
			Assert.Equal(6, console.Err.Split('\n').Count(l => l.StartsWith("Licensed test plug-in")));

			var plain = Program.Run("--console --plain --profile \"" + Program.GM + "\"", folder);
			Assert.Equal(0, plain.ExitCode);
			Assert.DoesNotContain("Licensed test plug-in", plain.Err);
		}

		[Fact]
		public void UnknownCommandLineArgumentIsReportedAfterTheWindowIsUp()
		{
			// An unknown switch does not stop the start: the exit code stays 0 and the switch is
			// only reported.
			var run = Program.Run("--bogus");
			Assert.Equal(0, run.ExitCode);
			Assert.Contains("Unknown command line argument: --bogus", run.Err);
		}

		[Fact]
		public void LicenceFilesAreSwitchedOnForGmAndOffForWelvarex()
		{
			string folder = Program.CopyFolder();
			string components = Path.Combine(folder, "Components");
			Directory.CreateDirectory(components);
			// The file under the .inactive name marks the switched-off state, and only its name
			// matters to the checks below.
			File.WriteAllText(Path.Combine(components, "GMLicenseFiles.inactive"), "x");

			Program.Run("", folder);
			Assert.True(File.Exists(Path.Combine(components, "GMLicenseFiles")));
			Assert.False(File.Exists(Path.Combine(components, "GMLicenseFiles.inactive")));

			// The same folder is reused, so this run starts from what the previous run left, the
			// file under its plain name.
			Program.Run("--profile \"" + Program.Welvarex + "\"", folder);
			Assert.True(File.Exists(Path.Combine(components, "GMLicenseFiles.inactive")));
			Assert.False(File.Exists(Path.Combine(components, "GMLicenseFiles")));
		}
	}
}
