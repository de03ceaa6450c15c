// Stand-in engine, part: the projects, only the primary project (the projects stand-in proper
// replaces this part).
using _3S.CoDeSys.Core.Projects;

namespace _3S.CoDeSys.Core
{
	public partial interface IEngine
	{
		IProjects Projects { get; }
	}
}

namespace _3S.CoDeSys.Core.Projects
{
	public partial interface IProject
	{
	}

	public partial interface IProjects
	{
		IProject PrimaryProject { get; }
	}

	public partial class ProjectManager : IProjects
	{
		public IProject PrimaryProject { get; internal set; }
	}
}

namespace _3S.CoDeSys.Core.Engine
{
	public partial class Engine
	{
		private readonly ProjectManager _projects = new ProjectManager();

		public IProjects Projects
		{
			get { return _projects; }
		}
	}
}
