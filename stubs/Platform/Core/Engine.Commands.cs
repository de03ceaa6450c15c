// Stand-in engine, part: the command manager.
using _3S.CoDeSys.Core.Commands;

namespace _3S.CoDeSys.Core
{
	public partial interface IEngine
	{
		ICommandManager CommandManager { get; }
	}
}

namespace _3S.CoDeSys.Core.Engine
{
	public partial class Engine
	{
		private CommandManager _commandManager;

		public ICommandManager CommandManager
		{
			get { return _commandManager ?? (_commandManager = new CommandManager()); }
		}
	}
}
