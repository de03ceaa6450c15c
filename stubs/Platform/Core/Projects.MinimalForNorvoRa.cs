// Stand-in for the platform's projects and object manager (_3S.CoDeSys.Core.Projects, Core.Objects),
// minimal: only what the servo-drive tool (006) names, for printing without an open project. The
// projects work (issue 3) holds the full ones; where both declare a type, theirs is kept.
using System;
using System.Collections.Generic;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Projects;

namespace _3S.CoDeSys.Core
{
	public static class ProjectAttributes
	{
		public static readonly Guid Primary = new Guid("{B3D7C9A1-0E2F-4A6B-8C5D-1F3E5A7B9C01}");
		public static readonly Guid ProvidesLanguageModel = new Guid("{B3D7C9A1-0E2F-4A6B-8C5D-1F3E5A7B9C02}");
	}
}

namespace _3S.CoDeSys.Core.Projects
{
	public interface IProject
	{
		int Handle { get; }
		string Path { get; }
		void Close();
	}

	public interface IProjectManager
	{
		IProject PrimaryProject { get; }
		IProject CreateProject(string stDirectory, string stName, Guid[] attributes);
	}

	internal sealed class ProjectManager : IProjectManager
	{
		private sealed class Project : IProject
		{
			public ProjectManager Owner;
			public int Handle { get; set; }
			public string Path { get; set; }
			public void Close() { if (Owner.PrimaryProject == this) Owner.PrimaryProject = null; }
		}

		private int _nextHandle = 1;

		public IProject PrimaryProject { get; private set; }

		public IProject CreateProject(string stDirectory, string stName, Guid[] attributes)
		{
			Project project = new Project { Owner = this, Handle = _nextHandle++, Path = System.IO.Path.Combine(stDirectory, stName + ".project") };
			if (Array.IndexOf(attributes, ProjectAttributes.Primary) >= 0)
				PrimaryProject = project;
			return project;
		}
	}
}

namespace _3S.CoDeSys.Core.Objects
{
	public interface IObjectManager
	{
		void FinishLoadProject(int nProjectHandle);
	}

	[TypeGuid("{8E3A1B5C-7D9F-4C20-A1E3-5B7D9F1C3E50}")]
	public class ObjectManager : IObjectManager
	{
		private readonly HashSet<int> _loaded = new HashSet<int>();

		public void FinishLoadProject(int nProjectHandle) { _loaded.Add(nProjectHandle); }
	}
}

namespace _3S.CoDeSys.Core
{
	public partial interface IEngine
	{
		IProjectManager Projects { get; }
	}
}

namespace _3S.CoDeSys.Core.Engine
{
	public partial class Engine
	{
		private readonly ProjectManager _projects = new ProjectManager();

		public IProjectManager Projects { get { return _projects; } }
	}
}
