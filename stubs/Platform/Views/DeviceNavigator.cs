// Stand-in for the platform's device navigator (a view): the primary project's objects as a tree,
// rebuilt when they change, with a selection and expandable nodes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.DeviceObject;

namespace _3S.CoDeSys.Core.Views
{
	public interface INavigatorView : IView
	{
		IProject Project { get; }
		bool Focused { get; }
		Guid[] SelectedObjectGuids { get; }
		void Select(Guid objectGuid);
		void Expand(Guid objectGuid);
	}

	[TypeGuid("{7A4F2C1D-8B3E-4E59-A0D2-5C6B7E8F9A10}")]
	public class DeviceNavigator : INavigatorView
	{
		private readonly TreeView _tree = new TreeView { Dock = DockStyle.Left, Width = 280, HideSelection = false };
		private readonly HashSet<Guid> _expanded = new HashSet<Guid>();

		public DeviceNavigator()
		{
			ProjectManager projects = (ProjectManager)SystemInstances.Engine.Projects;
			projects.Changed += delegate { Rebuild(); };
			_tree.AfterExpand += (s, e) => _expanded.Add((Guid)e.Node.Tag);
			_tree.AfterCollapse += (s, e) => _expanded.Remove((Guid)e.Node.Tag);
		}

		public Control[] Panes => new Control[] { _tree };
		public Control Control => _tree;
		public string Caption => "Devices";
		public string Description => Caption;
		public System.Drawing.Icon SmallIcon => null;
		public System.Drawing.Icon LargeIcon => null;
		public DockingPosition DefaultDockingPosition => DockingPosition.Left;
		public DockingPosition PossibleDockingPositions => DockingPosition.Left;
		public bool CanExecuteStandardCommand(Guid commandGuid) => false;
		public void ExecuteStandardCommand(Guid commandGuid) { }

		/// <summary>Whether the tree is its window's active control (it stays so while a menu is open).</summary>
		public bool Focused => _tree.FindForm() != null && _tree.FindForm().ActiveControl == _tree;

		public IProject Project => SystemInstances.Engine.Projects.PrimaryProject;

		/// <summary>
		/// In this stub the selection is the tree's single selected node, so at most one guid comes
		/// back; the platform's navigator lets several objects be selected at once.
		/// </summary>
		public Guid[] SelectedObjectGuids => _tree.SelectedNode != null ? new[] { (Guid)_tree.SelectedNode.Tag } : new Guid[0];

		public void Select(Guid objectGuid)
		{
			_tree.SelectedNode = Find(_tree.Nodes, objectGuid);
		}

		/// <summary>Expands the object's node and the nodes above it.</summary>
		public void Expand(Guid objectGuid)
		{
			for (IMetaObject meta = Project != null ? SystemInstances.ObjectMgr.GetObjectToRead(Project.Handle, objectGuid) : null; meta != null;
				meta = SystemInstances.ObjectMgr.GetObjectToRead(meta.ProjectHandle, meta.ParentObjectGuid))
			{
				_expanded.Add(meta.ObjectGuid);
				Find(_tree.Nodes, meta.ObjectGuid)?.Expand();
			}
		}

		/// <summary>The project's objects as nodes; a device shows its description's name.</summary>
		private void Rebuild()
		{
			Guid[] selected = SelectedObjectGuids;
			_tree.Nodes.Clear();
			IProject project = Project;
			if (project == null)
				return;
			foreach (Guid guid in SystemInstances.ObjectMgr.GetRootObjects(project.Handle))
				_tree.Nodes.Add(CreateNode(project.Handle, guid));
			if (selected.Length > 0)
				Select(selected[0]);
		}

		private TreeNode CreateNode(int handle, Guid guid)
		{
			IMetaObject meta = SystemInstances.ObjectMgr.GetObjectToRead(handle, guid);
			DeviceObject.DeviceObject device = meta.Object as DeviceObject.DeviceObject;
			string text = device == null ? meta.Name : string.Format("{0} ({1})", meta.Name, device.Description != null ? device.Description.Name : "<Empty>");
			TreeNode node = new TreeNode(text) { Tag = guid, Name = meta.Name };
			foreach (Guid child in meta.SubObjectGuids)
				node.Nodes.Add(CreateNode(handle, child));
			if (_expanded.Contains(guid) || meta.ParentObjectGuid == Guid.Empty)
				node.Expand();
			return node;
		}

		private static TreeNode Find(TreeNodeCollection nodes, Guid guid)
		{
			foreach (TreeNode node in nodes)
			{
				if ((Guid)node.Tag == guid)
					return node;
				TreeNode found = Find(node.Nodes, guid);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
