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
		private static readonly ObjectManager _objectMgr = new ObjectManager();

		public static IObjectManager ObjectMgr
		{
			get { return _objectMgr; }
		}

		public static Form FrameForm
		{
			get { return Engine.Frame != null ? Engine.Frame.Form : null; }
		}

		public static Device.IDeviceRepository DeviceRepository
		{
			get { return (Device.IDeviceRepository)Components.ComponentManager.Singleton.GetSharedInstance(typeof(Device.DeviceRepository)); }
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
