using Lorvolin.GMProgrammer.GMCommon;

/// <summary>
/// The switches that choose how the launcher talks to the user.
/// </summary>
internal static class UI
{
	/// <summary>Starts in console mode, without a window.</summary>
	internal const string PARAM_VALUE_CONSOLE = "console";
	/// <summary>In console mode, prompts read their answers from the console.</summary>
	internal const string COMMANDLINE_SWITCH_TEXT_PROMPTS = GMProgrammerDefine.CMDLINEOPTIONTEXTPROMPTS;
}
