// Stand-in engine, part: the online manager (one shared instance, as the component model gives it).
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Online;

namespace _3S.CoDeSys.Core
{
	public partial interface IEngine
	{
		IOnlineManager OnlineManager { get; }
	}
}

namespace _3S.CoDeSys.Core.Engine
{
	public partial class Engine
	{
		public IOnlineManager OnlineManager
		{
			get { return (IOnlineManager)ComponentManager.Singleton.GetSharedInstance(typeof(OnlineManager)); }
		}
	}
}
