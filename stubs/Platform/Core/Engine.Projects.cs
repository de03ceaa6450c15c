// Stand-in engine, part: the projects and the object manager (SystemInstances.ObjectMgr), the
// device repository and the main window's form.
using System.Windows.Forms;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Projects;

namespace _3S.CoDeSys.Core
{
	public partial interface IEngine
	{
		IProjects Projects { get; }
	}

	public static partial class SystemInstances
	{
		/// <summary>One object manager, the same that the component model injects.</summary>
		public static IObjectManager ObjectMgr
		{
			get { return (IObjectManager)Components.ComponentManager.Singleton.GetSharedInstance(typeof(ObjectManager)); }
		}

		public static Form FrameForm
		{
			get { return Engine.Frame != null ? Engine.Frame.Form : null; }
		}

		public static DeviceEditor.IDeviceRepository DeviceRepository
		{
			get { return (DeviceEditor.IDeviceRepository)Components.ComponentManager.Singleton.GetSharedInstance(typeof(Device.DeviceRepository)); }
		}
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
