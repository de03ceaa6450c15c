using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The process arguments: "--name value" is an option, "--name" a switch (also before a value when
/// the name is one of the launcher's switches), anything else a subject. Names keep their "--", so
/// the relaunch can give them back as they came; lookups take them with or without it.
/// </summary>
public sealed class CommandLine
{
	private static readonly string[] KnownSwitches =
	{
		UI.PARAM_VALUE_CONSOLE, UI.COMMANDLINE_SWITCH_TEXT_PROMPTS, Launcher.COMMANDLINE_SWITCH_PLAIN, Launcher.PANACMSIGNAL
	};

	private readonly List<KeyValuePair<string, string>> _options = new List<KeyValuePair<string, string>>();
	private readonly List<string> _switches = new List<string>();
	private readonly List<string> _subjects = new List<string>();

	public CommandLine()
		: this(Environment.GetCommandLineArgs().Skip(1).ToArray())
	{
	}

	internal CommandLine(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			string arg = args[i];
			if (!arg.StartsWith("--", StringComparison.Ordinal) || arg.Length == 2)
				_subjects.Add(arg);
			else if (i + 1 < args.Length && !args[i + 1].StartsWith("--", StringComparison.Ordinal)
				&& !KnownSwitches.Any(s => s.Equals(NameOf(arg), StringComparison.OrdinalIgnoreCase)))
				_options.Add(new KeyValuePair<string, string>(arg, args[++i]));
			else
				_switches.Add(arg);
		}
	}

	/// <summary>The name without its leading dashes.</summary>
	internal static string NameOf(string name)
	{
		return name.TrimStart('-');
	}

	public IEnumerable<string> Options
	{
		get { return _options.Select(o => o.Key); }
	}

	public IEnumerable<string> Switches
	{
		get { return _switches; }
	}

	public IEnumerable<string> Subjects
	{
		get { return _subjects; }
	}

	public bool ContainsSwitch(string name)
	{
		return _switches.Any(s => NameOf(s).Equals(NameOf(name), StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>The value of the option, null when it is not given.</summary>
	public string GetOptionValue(string name)
	{
		foreach (KeyValuePair<string, string> option in _options)
		{
			if (NameOf(option.Key).Equals(NameOf(name), StringComparison.OrdinalIgnoreCase))
				return option.Value;
		}
		return null;
	}
}
