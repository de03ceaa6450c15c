// Stand-in for the platform's command-line descriptions and manager (_3S.CoDeSys.Core.Commands):
// the engine checks the process arguments against the descriptions it was given and keeps its
// findings for CreateCommandLineInfoCache.
using System;
using System.Collections.Generic;
using System.Linq;

namespace _3S.CoDeSys.Core.Commands
{
	public interface ICommandLineDescription
	{
		string CmdName { get; }
		string CmdDescription { get; }
		bool Mandatory { get; }
		string AliasFor { get; }
	}

	public interface ICommandLineSwitchDescription : ICommandLineDescription
	{
		bool Unique { get; }
	}

	public interface ICommandLineOptionDescription : ICommandLineDescription
	{
		bool Unique { get; }
		string DefaultValue { get; }
		void Check(string commandLine);
	}

	public interface ICommandLineManager
	{
		List<string> CreateCommandLineInfoCache();
	}

	public class CommandLineManager : ICommandLineManager
	{
		/// <summary>The launcher's own switches, which it handles before the engine starts.</summary>
		private static readonly string[] LauncherSwitches = { "console", "plain", "textPrompts", "panacmsignal", "noShadowCopy" };

		private readonly List<string> _findings = new List<string>();

		/// <summary>
		/// "--name value" is an option, "--name" a switch. Reports names that no description knows, a
		/// unique one given twice, an option without its value and a mandatory one missing.
		/// </summary>
		internal void Check(string[] args, List<ICommandLineSwitchDescription> switches, List<ICommandLineOptionDescription> options)
		{
			_findings.Clear();
			switches = switches ?? new List<ICommandLineSwitchDescription>();
			options = options ?? new List<ICommandLineOptionDescription>();
			var seen = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (!args[i].StartsWith("--", StringComparison.Ordinal))
					continue;
				string name = args[i].Substring(2);
				ICommandLineOptionDescription option = options.FirstOrDefault(o => Same(o.CmdName, name) || Same(o.AliasFor, name));
				ICommandLineSwitchDescription sw = switches.FirstOrDefault(s => Same(s.CmdName, name) || Same(s.AliasFor, name));
				if (option != null)
				{
					if (i + 1 >= args.Length || args[i + 1].StartsWith("--", StringComparison.Ordinal))
						_findings.Add(string.Format("The option --{0} needs a value.", name));
					else
						option.Check(args[++i]);
					if (option.Unique && seen.Contains(option.CmdName))
						_findings.Add(string.Format("The option --{0} may be given only once.", name));
					seen.Add(option.CmdName);
				}
				else if (sw != null)
				{
					if (sw.Unique && seen.Contains(sw.CmdName))
						_findings.Add(string.Format("The switch --{0} may be given only once.", name));
					seen.Add(sw.CmdName);
				}
				else if (!LauncherSwitches.Any(s => Same(s, name)))
				{
					_findings.Add(string.Format("Unknown command line argument: --{0}", name));
				}
			}
			foreach (ICommandLineDescription description in switches.Cast<ICommandLineDescription>().Concat(options))
			{
				if (description.Mandatory && !seen.Contains(description.CmdName))
					_findings.Add(string.Format("The argument --{0} is required.", description.CmdName));
			}
		}

		private static bool Same(string a, string b)
		{
			return !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		public List<string> CreateCommandLineInfoCache()
		{
			return _findings.Count == 0 ? null : new List<string>(_findings);
		}
	}
}
