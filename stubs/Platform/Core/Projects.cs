// Stand-in for the platform's project manager (_3S.CoDeSys.Core.Projects): projects kept in memory,
// one of them primary; a project file is read when opened (one object a line, a tab a level deeper).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using _3S.CoDeSys.Core.Objects;

namespace _3S.CoDeSys.Core
{
	public static class ProjectAttributes
	{
		public static readonly Guid Primary = new Guid("{5E2A6C1B-94E3-4F0E-8E53-0E4B1D0F6A01}");
		public static readonly Guid ProvidesLanguageModel = new Guid("{5E2A6C1B-94E3-4F0E-8E53-0E4B1D0F6A02}");
	}
}

namespace _3S.CoDeSys.Core.Projects
{
	public interface IProjectWizard
	{
		IProject Execute(string stProjectName, string stProjectLocation);
	}

	public interface IProject
	{
		int Handle { get; }
		string Path { get; }
		Guid ActiveApplication { get; set; }
		void Close();
	}

	public interface IProjects
	{
		IProject PrimaryProject { get; }
		IProject CreateProject(string stLocation, string stName, Guid[] attributes);
	}

	public interface IProjects4 : IProjects
	{
		IProject OpenProject(string stPath, bool bUpdateLibraries, Guid[] attributes);
	}

	public class Project : IProject
	{
		internal readonly List<Guid> Roots = new List<Guid>();
		internal readonly Dictionary<Guid, MetaObject> Objects = new Dictionary<Guid, MetaObject>();
		internal readonly UndoManager UndoManager = new UndoManager();
		private readonly ProjectManager _manager;

		internal Project(ProjectManager manager, int handle, string path)
		{
			_manager = manager;
			Handle = handle;
			Path = path;
		}

		public int Handle { get; private set; }
		public string Path { get; private set; }
		public Guid ActiveApplication { get; set; }
		public LanguageModel.CompileOptions CompileOptions { get; } = new LanguageModel.CompileOptions();

		public void Close()
		{
			_manager.Close(this);
		}
	}

	public class ProjectManager : IProjects4
	{
		private readonly List<Project> _projects = new List<Project>();
		private int _nextHandle = 1;

		public IProject PrimaryProject { get; private set; }

		/// <summary>Raised when the primary project changes or its objects do.</summary>
		public event EventHandler Changed;

		internal void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		internal Project Get(int handle)
		{
			Project project = _projects.FirstOrDefault(p => p.Handle == handle);
			if (project == null)
				throw new ArgumentException("No open project has the handle " + handle);
			return project;
		}

		public IProject CreateProject(string stLocation, string stName, Guid[] attributes)
		{
			return Add(System.IO.Path.Combine(stLocation, stName + ".project"), attributes);
		}

		public IProject OpenProject(string stPath, bool bUpdateLibraries, Guid[] attributes)
		{
			string[] lines = File.ReadAllLines(stPath);
			Project project = Add(stPath, attributes);
			List<Guid> parents = new List<Guid>();
			foreach (string line in lines.Where(l => l.Trim().Length > 0))
			{
				int depth = line.Length - line.TrimStart('\t').Length;
				Guid parent = depth > 0 && depth <= parents.Count ? parents[depth - 1] : Guid.Empty;
				Guid guid = SystemInstances.ObjectMgr.AddObject(project.Handle, parent, Guid.NewGuid(), new FolderObject(), line.Trim(), -1);
				parents.RemoveRange(Math.Min(depth, parents.Count), parents.Count - Math.Min(depth, parents.Count));
				parents.Add(guid);
			}
			project.UndoManager.Clear();
			OnChanged();
			return project;
		}

		private Project Add(string path, Guid[] attributes)
		{
			Project project = new Project(this, _nextHandle++, path);
			_projects.Add(project);
			if (attributes != null && attributes.Contains(ProjectAttributes.Primary))
			{
				if (PrimaryProject != null)
					PrimaryProject.Close();
				PrimaryProject = project;
			}
			OnChanged();
			return project;
		}

		internal void Close(Project project)
		{
			_projects.Remove(project);
			if (PrimaryProject == project)
				PrimaryProject = null;
			OnChanged();
		}
	}
}

namespace _3S.CoDeSys.Core.Commands
{
	/// <summary>The platform's project command category (its menu).</summary>
	[Components.TypeGuid("{7A4F2C1D-8B3E-4E59-A0D2-5C6B7E8F9A11}")]
	public class ProjectCommandCategory : ICommandCategory
	{
		public string Text => "Project";
		public string Description => "Project commands";
	}
}
