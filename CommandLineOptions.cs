/*
 * Two option descriptions, for culture and for profile, which Launcher.InitializeEngine passes to
 * IEngine9.Initialize so the engine's command-line manager knows both names. Each takes its name
 * from a Launcher constant and its description text from the resources. Each reports Unique as
 * true and Mandatory as false, and has an empty alias and an empty default value.
 */
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;

#region Switch_Option
internal sealed class CultureOptionDescription : ICommandLineOptionDescription, ICommandLineDescription
{
	#region ICommandLineOptionDescription メンバ
	public bool Unique
	{
		get { return true; }
	}
	#endregion
	#region ICommandLineDescription メンバ
	public string CmdName
	{
		get { return Launcher.COMMANDLINE_OPTION_CULTURE; }
	}

	public string CmdDescription
	{
		get { return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.GMOptionCulture_Description; }
	}

	public bool Mandatory
	{
		get { return false; }
	}

	public string AliasFor
	{
		get { return string.Empty; }
	}

	public string DefaultValue
	{
		get { return string.Empty; }
	}
	#endregion

	#region ICommandLineDescription メンバ

	/// <summary>
	/// Check does nothing, so any value passes at this point. Launcher reads the value itself and
	/// decides what to do with a bad culture or profile.
	/// </summary>
	public void Check(string _commandLine)
	{
	}
	#endregion
}
internal sealed class ProfileOptionDescription : ICommandLineOptionDescription, ICommandLineDescription
{
	#region ICommandLineOptionDescription メンバ
	public bool Unique
	{
		get { return true; }
	}
	#endregion
	#region ICommandLineDescription メンバ
	public string CmdName
	{
		get { return Launcher.COMMANDLINE_OPTION_PROFILE; }
	}

	public string CmdDescription
	{
		get { return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.GMOptionProfile_Description; }
	}

	public bool Mandatory
	{
		get { return false; }
	}

	public string AliasFor
	{
		get { return string.Empty; }
	}

	public string DefaultValue
	{
		get { return string.Empty; }
	}
	#endregion

	#region ICommandLineDescription メンバ

	public void Check(string _commandLine)
	{
	}
	#endregion
}
#endregion
