using System;
using System.Linq;
using Lorvolin.GMProgrammer.GMCommon;

/// <summary>
/// The launcher's names and settings, and the preload that runs behind the spinner splash.
/// </summary>
public sealed partial class Launcher
{
	internal const string COMMANDLINE_OPTION_CULTURE = GMProgrammerDefine.CMDLINEOPTIONCULTURE;
	internal const string COMMANDLINE_OPTION_PROFILE = GMProgrammerDefine.CMDLINEOPTIONPROFILE;
	internal const string PROFILE_NAME_GM = GMProgrammerDefine.PROFILENAMEGM;
	internal const string PROFILE_NAME_WELVAREX = GMProgrammerDefine.PROFILENAMEWELVAREX;
	internal const string CULTURE_EN_US = "en-US";
	/// <summary>Licence files switched off carry this extension.</summary>
	internal const string EXTENSION = ".inactive";
	/// <summary>The relaunch passes on only the profile.</summary>
	internal const string RESTART_ARGUMENTS_FORMAT = "--" + COMMANDLINE_OPTION_PROFILE + " \"{0}\"";
	internal const string MESSAGE_KEY_COMMAND_SETTING = "CommandLineSetting";
	internal const string TEXT_CANCEL_REQUESTED = "Cancel requested.";
	internal const string TEXT_INTERRUPTION = "Interrupted by the user.";
	/// <summary>Skips the display of missing licences.</summary>
	internal const string COMMANDLINE_SWITCH_PLAIN = "plain";
	/// <summary>Shows unhandled errors in console mode as a plain error box.</summary>
	internal const string PANACMSIGNAL = "panacmsignal";
	/// <summary>The program's folder, with a trailing separator.</summary>
	internal static readonly string EXE_PATH = AppDomain.CurrentDomain.BaseDirectory;

	/// <summary>Runs on a worker thread behind the spinner splash: plug-ins and their licences.</summary>
	private void FormPreLoad(CommandLine commandLine)
	{
		CreateComponentManager(commandLine, false);
	}

	/// <summary>The restart passes no switch on, so any switch blocks it.</summary>
	private static bool IsRestartBlockingSwitch(string name)
	{
		return true;
	}

	/// <summary>The restart would lose the culture option.</summary>
	private static bool IsRestartBlockingCultureOption(string name)
	{
		return CommandLine.NameOf(name) == COMMANDLINE_OPTION_CULTURE;
	}

	/// <summary>The restart would lose any option other than the profile.</summary>
	private static bool IsRestartBlockingOtherOption(string name)
	{
		string bare = CommandLine.NameOf(name);
		return bare != COMMANDLINE_OPTION_PROFILE && bare != COMMANDLINE_OPTION_CULTURE;
	}
}
