// Stand-in message service, part: the message and prompt forms that name a help topic, as the base
// interfaces offer them to the servo-drive tool (006); the help topic is not shown here.
namespace _3S.CoDeSys.Core
{
	public partial interface IMessageService
	{
		void Error(string message, string helpQuery, params object[] messageArgs);
		PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string helpQuery, params object[] messageArgs);
	}
}
