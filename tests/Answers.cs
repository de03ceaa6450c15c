using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using _3S.CoDeSys.Core;

namespace Tests
{
	/// <summary>
	/// For the time of a test, the engine's message service answers every prompt with the result given
	/// and keeps the text of each message and prompt shown.
	/// </summary>
	internal sealed class Answers : RealProxy, IDisposable
	{
		private readonly IMessageService _original;
		private readonly PromptResult _answer;
		internal readonly List<string> Shown = new List<string>();

		internal Answers(PromptResult answer = PromptResult.OK) : base(typeof(IMessageService5))
		{
			_answer = answer;
			_original = Ui.Invoke(() => SystemInstances.Engine.MessageService);
			Ui.Invoke(() => ((IEngine2)SystemInstances.Engine).SetMessageService((IMessageService)GetTransparentProxy()));
		}

		public override IMessage Invoke(IMessage message)
		{
			IMethodCallMessage call = (IMethodCallMessage)message;
			lock (Shown)
				Shown.Add(call.InArgs.OfType<string>().FirstOrDefault());
			Type type = ((MethodInfo)call.MethodBase).ReturnType;
			object result = type == typeof(PromptResult) ? _answer : type == typeof(void) ? null : Activator.CreateInstance(type);
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}

		public void Dispose()
		{
			Ui.Invoke(() => ((IEngine2)SystemInstances.Engine).SetMessageService(_original));
		}
	}
}
