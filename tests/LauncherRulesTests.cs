/*
 * Tests the launcher's building blocks without a UI. Covers splitting the command line, a private
 * quote-escaping method reached by reflection, license checks and reports, the console message
 * service's prompts fed from a redirected stdin, and how messages are echoed to stdout and stderr.
 * The "Console" collection keeps these tests from running alongside each other while they swap the
 * process-wide console streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using _3S.CoDeSys.CodeMeter;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Messages;
using Xunit;

namespace Tests
{
	/// <summary>The rules the launcher's jobs rest on.</summary>
	[Collection("Console")]
	public class LauncherRulesTests
	{
		[Fact]
		public void CommandLineSplitsOptionsSwitchesAndSubjects()
		{
			// "--profile" takes "P 1" as its value. "--console" and "--plain" become switches, and
			// "a.project" and "x" are subjects, so "--plain x" is not split by position alone.
			// Lookups accept names with or without the leading dashes.
			var line = new CommandLine(new[] { "--profile", "P 1", "--console", "--culture", "ja", "a.project", "--plain", "x" });
			Assert.Equal(new[] { "--profile", "--culture" }, line.Options);
			Assert.Equal(new[] { "--console", "--plain" }, line.Switches);
			Assert.Equal(new[] { "a.project", "x" }, line.Subjects);
			Assert.Equal("P 1", line.GetOptionValue("profile"));
			Assert.Equal("ja", line.GetOptionValue("--culture"));
			Assert.Null(line.GetOptionValue("missing"));
			Assert.True(line.ContainsSwitch("console"));
			// "profile" is an option, so it does not count as a switch.
			Assert.False(line.ContainsSwitch("profile"));
		}

		[Fact]
		public void EscapeQuotesEscapesEveryQuoteAndTurnsNullIntoEmpty()
		{
			MethodInfo escape = typeof(Launcher).GetMethod("EscapeQuotes", BindingFlags.NonPublic | BindingFlags.Static);
			// Each quote gains a backslash, so a"b" becomes a\"b\", and null becomes an empty
			// string.
			Assert.Equal("a\\\"b\\\"", escape.Invoke(null, new object[] { "a\"b\"" }));
			Assert.Equal("", escape.Invoke(null, new object[] { null }));
		}

		private sealed class RecordingReporter : LicenseReporter
		{
			public List<RequiredLicenseInfo> Shown;

			/// <summary>
			/// Keeps the list it is given and returns false, so nothing is shown and the test can
			/// inspect the entries.
			/// </summary>
			protected override bool ShowMissingLicenses(List<RequiredLicenseInfo> requiredLicenses)
			{
				Shown = requiredLicenses;
				return false;
			}
		}

		private static PlugInInformation PlugIn(string[] data, string[] alternative = null)
		{
			return new PlugInInformation { Title = "T", Description = "D", Company = "C", LicenseProtectionData = data, AlternativeLicenseProtectionData = alternative };
		}

		[Fact]
		public void CheckLicenseRefusesWithoutDongleAndRejectsMissingData()
		{
			var reporter = new LicenseReporter();
			// A null plug-in, or a plug-in with null license data, throws ArgumentNullException.
			// Valid-looking data still gives false, as do bad entries that appear only in the
			// alternative data.
			Assert.Throws<ArgumentNullException>(() => reporter.CheckLicense(null));
			Assert.Throws<ArgumentNullException>(() => reporter.CheckLicense(PlugIn(null)));
			Assert.False(reporter.CheckLicense(PlugIn(new[] { "GMLicenseInformation", "101,102", "7", "K", "P", "NetworkSearch" })));
			Assert.False(reporter.CheckLicense(PlugIn(new[] { "Other" }, new[] { "GMLicenseInformation", "x", "bad" })));
		}

		[Fact]
		public void ReportMissingLicensesListsGmAndOtherSchemesAndDropsBadEntries()
		{
			var reporter = new RecordingReporter();
			// Of the four plug-ins, two are reported. The numeric entry is read as firm code 101,
			// product code 7 and key KEY. The other scheme is reported with firm code 0 and its
			// name in the description. The entry with a non-numeric firm code and the empty data
			// are dropped.
			reporter.ReportMissingLicenses(new[]
			{
				PlugIn(new[] { "GMLicenseInformation", "101", "7", "KEY", "PASS" }),
				PlugIn(new[] { "GMLicenseInformation", "not a number", "7", "KEY", "PASS" }),
				PlugIn(new[] { "OtherScheme" }),
				PlugIn(new string[0]),
			});
			Assert.Equal(2, reporter.Shown.Count);
			Assert.Equal(101u, reporter.Shown[0].FirmCode);
			Assert.Equal(7u, reporter.Shown[0].ProductCode);
			Assert.Equal("KEY", reporter.Shown[0].LicenseKey);
			Assert.Equal(0u, reporter.Shown[1].FirmCode);
			Assert.Contains("OtherScheme", reporter.Shown[1].Description);
			// A null list still reports an empty list rather than leaving the previous one.
			reporter.ReportMissingLicenses(null);
			Assert.Empty(reporter.Shown);
		}

		private static T WithConsole<T>(string input, Func<T> action, out string output)
		{
			TextReader oldIn = Console.In;
			TextWriter oldOut = Console.Out;
			var writer = new StringWriter();
			try
			{
				Console.SetIn(new StringReader(input));
				Console.SetOut(writer);
				return action();
			}
			finally
			{
				Console.SetIn(oldIn);
				Console.SetOut(oldOut);
				// output is assigned in finally, so it holds what was written even when the action
				// throws.
				output = writer.ToString();
			}
		}

		[Fact]
		public void MultipleChoicePromptAsksAgainOnInvalidInputAndTakesTheDefaultOnEmpty()
		{
			var service = new ConsoleMessageService(false);
			string output;
			// "7" is out of range for two choices, so an error is printed and the prompt asks
			// again; "1" then gives index 1. An empty line gives the default 0, and ESC gives -1
			// when cancel is allowed.
			Assert.Equal(1, WithConsole("7\n1\n", () => service.MultipleChoicePrompt("Q", new[] { "a", "b" }, 0, false, ""), out output));
			Assert.Contains("\"7\" is not valid", output);
			Assert.Equal(0, WithConsole("\n", () => service.MultipleChoicePrompt("Q", new[] { "a", "b" }, 0, false, ""), out output));
			Assert.Equal(-1, WithConsole("\u001b\n", () => service.MultipleChoicePrompt("Q", new[] { "a", "b" }, 0, true, ""), out output));
			// A single choice throws ArgumentException before any input is read.
			Assert.Throws<ArgumentException>(() => service.MultipleChoicePrompt("Q", new[] { "a" }, 0, false, ""));
			Assert.Equal(PromptResult.No, WithConsole("1\n", () => service.Prompt("Q", PromptChoice.YesNo, PromptResult.Yes), out output));
			// A service created with true returns the default without reading the console.
			Assert.Equal(PromptResult.Cancel, new ConsoleMessageService(true).Prompt("Q", PromptChoice.OkCancel, PromptResult.Cancel));
		}

		[Fact]
		public void MultiSelectPromptTogglesItemsUntilAResultIsTyped()
		{
			var service = new ConsoleMessageService(false);
			bool[] selected = null;
			string output;
			// The inputs toggle a on, c on, a off, then b on; the empty line ends the loop with
			// the default Yes, leaving false, true, true.
			var result = WithConsole("0\n2\n0\n1\n\n", () => service.Prompt("Q", new object[] { "a", "b", "c" }, PromptChoice.YesNo, PromptResult.Yes, out selected), out output);
			Assert.Equal(PromptResult.Yes, result);
			Assert.Equal(new[] { false, true, true }, selected);
			Assert.Throws<ArgumentException>(() => service.Prompt("Q", new object[0], PromptChoice.YesNo, PromptResult.Ok, out selected));
		}

		private sealed class Category : IMessageCategory
		{
			public string Text => "Cat";
			public System.Drawing.Icon Icon => null;
		}

		[Fact]
		public void MessagesEchoWithPrefixNumberCategoryAndSeverity()
		{
			// The handler is private and instance-level, so it is reached by reflection on a new
			// Launcher.
			MethodInfo echo = typeof(Launcher).GetMethod("messageList_MessageAdded", BindingFlags.NonPublic | BindingFlags.Instance);
			var launcher = new Launcher();
			TextWriter oldOut = Console.Out, oldErr = Console.Error;
			var output = new StringWriter();
			var error = new StringWriter();
			try
			{
				Console.SetOut(output);
				Console.SetError(error);
				echo.Invoke(launcher, new object[] { new Category(), new Message("x", Severity.Error) { Prefix = "C", Number = 12 } });
				echo.Invoke(launcher, new object[] { new Category(), new Message("y", Severity.Warning) { Prefix = "P" } });
				echo.Invoke(launcher, new object[] { _3S.CoDeSys.Core.Engine.ScriptMessageCategory.Singleton, new Message("out", Severity.Text) });
			}
			finally
			{
				Console.SetOut(oldOut);
				Console.SetError(oldErr);
			}
			// Error and warning messages go to stderr as category, severity, prefix plus number,
			// then text; a missing number shows as 0. Text from the script category goes to stdout
			// on its own.
			Assert.Equal(new[] { "Cat[Error]: C12:x", "Cat[Warning]: P0:y" }, error.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')));
			Assert.Equal("out", output.ToString().Trim());
		}
	}
}
