// Stand-in for the platform's object manager (_3S.CoDeSys.Core.Objects): each project's objects kept
// in memory as a tree, with an undo list, the object factories and the structured (navigator) view.
using System;
using System.Collections.Generic;
using System.Linq;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Projects;

namespace _3S.CoDeSys.Core.Objects
{
	public interface IObject
	{
		IMetaObject MetaObject { get; }
	}

	public interface IMetaObjectStub
	{
		string Name { get; }
		Guid ObjectGuid { get; }
		Guid ParentObjectGuid { get; }
		int ProjectHandle { get; }
		Type ObjectType { get; }
		Guid[] SubObjectGuids { get; }
	}

	public interface IMetaObject : IMetaObjectStub
	{
		IObject Object { get; }
		Guid Namespace { get; }
	}

	public interface IUndoManager
	{
		bool CanUndo { get; }
		void Clear();
	}

	public interface IObjectFactory
	{
		void ObjectCreated(int nProjectHandle, Guid objectGuid);
	}

	public interface IObjectFactoryManager
	{
		IObjectFactory GetFactory(Guid factoryGuid);
	}

	public interface ISVNode
	{
		Guid ObjectGuid { get; }
		void MoveObject(ISVNode newParent, int nIndex);
	}

	public interface IStructuredView
	{
		ISVNode GetNode(Guid objectGuid);
	}

	public interface IObjectManager
	{
		IObjectFactoryManager ObjectFactoryManager { get; }
		Guid AddObject(int nProjectHandle, Guid parentGuid, Guid objectGuid, IObject obj, string stName, int nIndex);
		void RemoveObject(int nProjectHandle, Guid objectGuid);
		void MoveObject(int nProjectHandle, Guid objectGuid, Guid newParentGuid, int nIndex);
		IMetaObject GetObjectToRead(int nProjectHandle, Guid objectGuid);
		IMetaObjectStub GetMetaObjectStub(int nProjectHandle, Guid objectGuid);
		Guid[] GetRootObjects(int nProjectHandle);
		IUndoManager GetUndoManager(int nProjectHandle);
		IStructuredView GetStructuredView(int nProjectHandle, Guid viewFactoryGuid);
		void FinishLoadProject(int nProjectHandle);
	}

	/// <summary>An object's place in its project: name, parent, children.</summary>
	public class MetaObject : IMetaObject
	{
		internal readonly List<Guid> Children = new List<Guid>();

		public string Name { get; internal set; }
		public Guid ObjectGuid { get; internal set; }
		public Guid ParentObjectGuid { get; internal set; }
		public int ProjectHandle { get; internal set; }
		public IObject Object { get; internal set; }
		public Guid Namespace { get; internal set; }
		public Type ObjectType => Object.GetType();
		public Guid[] SubObjectGuids => Children.ToArray();
	}

	/// <summary>Base of the stand-in's objects: knows its meta object once added.</summary>
	public abstract class ObjectBase : IObject
	{
		public IMetaObject MetaObject { get; internal set; }

		/// <summary>Called once the object has its place in the project.</summary>
		protected internal virtual void OnAdded() { }
	}

	[TypeGuid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B09}")]
	public class FolderObject : ObjectBase { }

	/// <summary>The list of changes that could be undone, cleared after a project is made.</summary>
	public class UndoManager : IUndoManager
	{
		private readonly List<string> _actions = new List<string>();

		public bool CanUndo => _actions.Count > 0;

		internal void Add(string action) => _actions.Add(action);

		public void Clear() => _actions.Clear();
	}

	[TypeGuid("{EDC14A52-8BEB-4ADA-B151-BB8A310C86F8}")]
	public class ObjectManager : IObjectManager, IObjectFactoryManager
	{
		public IObjectFactoryManager ObjectFactoryManager => this;

		private static ProjectManager Projects => (ProjectManager)SystemInstances.Engine.Projects;

		public IObjectFactory GetFactory(Guid factoryGuid)
		{
			return ComponentManager.Singleton.CreateInstance(factoryGuid) as IObjectFactory;
		}

		public Guid AddObject(int nProjectHandle, Guid parentGuid, Guid objectGuid, IObject obj, string stName, int nIndex)
		{
			Project project = Projects.Get(nProjectHandle);
			ObjectBase item = obj as ObjectBase;
			if (item == null || project.Objects.ContainsKey(objectGuid) || (parentGuid != Guid.Empty && !project.Objects.ContainsKey(parentGuid)))
				return Guid.Empty;
			MetaObject meta = new MetaObject { Name = stName, ObjectGuid = objectGuid, ParentObjectGuid = parentGuid, ProjectHandle = nProjectHandle, Object = obj };
			item.MetaObject = meta;
			project.Objects[objectGuid] = meta;
			Insert(ChildList(project, parentGuid), objectGuid, nIndex);
			project.UndoManager.Add("Add " + stName);
			item.OnAdded();
			Projects.OnChanged();
			return objectGuid;
		}

		public void RemoveObject(int nProjectHandle, Guid objectGuid)
		{
			Project project = Projects.Get(nProjectHandle);
			MetaObject meta;
			if (!project.Objects.TryGetValue(objectGuid, out meta))
				return;
			foreach (Guid child in meta.SubObjectGuids)
				RemoveObject(nProjectHandle, child);
			ChildList(project, meta.ParentObjectGuid).Remove(objectGuid);
			project.Objects.Remove(objectGuid);
			project.UndoManager.Add("Remove " + meta.Name);
			Projects.OnChanged();
		}

		public void MoveObject(int nProjectHandle, Guid objectGuid, Guid newParentGuid, int nIndex)
		{
			Project project = Projects.Get(nProjectHandle);
			MetaObject meta = project.Objects[objectGuid];
			ChildList(project, meta.ParentObjectGuid).Remove(objectGuid);
			meta.ParentObjectGuid = newParentGuid;
			Insert(ChildList(project, newParentGuid), objectGuid, nIndex);
			project.UndoManager.Add("Move " + meta.Name);
			Projects.OnChanged();
		}

		public IMetaObject GetObjectToRead(int nProjectHandle, Guid objectGuid)
		{
			MetaObject meta;
			return Projects.Get(nProjectHandle).Objects.TryGetValue(objectGuid, out meta) ? meta : null;
		}

		public IMetaObjectStub GetMetaObjectStub(int nProjectHandle, Guid objectGuid)
		{
			return GetObjectToRead(nProjectHandle, objectGuid);
		}

		public Guid[] GetRootObjects(int nProjectHandle)
		{
			return Projects.Get(nProjectHandle).Roots.ToArray();
		}

		public IUndoManager GetUndoManager(int nProjectHandle)
		{
			return Projects.Get(nProjectHandle).UndoManager;
		}

		/// <summary>A project's loading is done: what was added while loading can't be undone.</summary>
		public void FinishLoadProject(int nProjectHandle)
		{
			Projects.Get(nProjectHandle).UndoManager.Clear();
		}

		public IStructuredView GetStructuredView(int nProjectHandle, Guid viewFactoryGuid)
		{
			return ComponentManager.Singleton.GetType(viewFactoryGuid) != null ? new StructuredView(this, nProjectHandle) : null;
		}

		private static List<Guid> ChildList(Project project, Guid parentGuid)
		{
			return parentGuid == Guid.Empty ? project.Roots : project.Objects[parentGuid].Children;
		}

		private static void Insert(List<Guid> list, Guid guid, int nIndex)
		{
			list.Insert(nIndex < 0 || nIndex > list.Count ? list.Count : nIndex, guid);
		}

		private sealed class StructuredView : IStructuredView
		{
			private readonly ObjectManager _manager;
			private readonly int _handle;

			public StructuredView(ObjectManager manager, int handle)
			{
				_manager = manager;
				_handle = handle;
			}

			public ISVNode GetNode(Guid objectGuid)
			{
				return _manager.GetObjectToRead(_handle, objectGuid) != null ? new Node(this, objectGuid) : null;
			}

			private sealed class Node : ISVNode
			{
				private readonly StructuredView _view;

				public Node(StructuredView view, Guid guid)
				{
					_view = view;
					ObjectGuid = guid;
				}

				public Guid ObjectGuid { get; private set; }

				public void MoveObject(ISVNode newParent, int nIndex)
				{
					_view._manager.MoveObject(_view._handle, ObjectGuid, newParent.ObjectGuid, nIndex);
				}
			}
		}
	}

	/// <summary>A plain object with Clone (copy of its fields) and an AfterClone hook.</summary>
	public abstract class GenericObject2 : ICloneable
	{
		public virtual object Clone()
		{
			GenericObject2 clone = (GenericObject2)MemberwiseClone();
			clone.AfterClone();
			return clone;
		}

		public virtual void AfterClone() { }
	}
}
