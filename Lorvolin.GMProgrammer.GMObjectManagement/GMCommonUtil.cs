using System;
using System.Linq;
using System.Net;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.GVLObject;
using _3S.CoDeSys.ImplementationObject;
using _3S.CoDeSys.POUObject;
using _3S.CoDeSys.TaskConfig;
using Lorvolin.GMProgrammer.GMCommon;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Helpers that build the project's objects through the platform's object manager
    /// </summary>
    public static class GMCommonUtil
    {
        /// <summary>
        /// Whether the device navigator has the focus
        /// </summary>
        public static bool IsNavigatorFocused()
        {
            return GetNavigator()?.Focused == true;
        }

        /// <summary>
        /// The main window's device navigator, or null
        /// </summary>
        public static INavigatorView GetNavigator()
        {
            return SystemInstances.Engine.Frame?.GetViews(GMProgrammerGuidDefine.GUIDDEVICENAVIGATORFACTORY).OfType<INavigatorView>().FirstOrDefault();
        }

        /// <summary>
        /// Whether the primary project's active application is logged in, as the online manager says
        /// </summary>
        public static bool IsOnLine()
        {
            IProject project = SystemInstances.Engine.Projects.PrimaryProject;
            return project != null && SystemInstances.Engine.OnlineManager.GetApplication(project.ActiveApplication).IsLoggedIn;
        }

        /// <summary>
        /// Whether the device (null: the primary project's controller) is at least that version
        /// </summary>
        public static bool CheckDeviceVersion(Version version, IMetaObject device)
        {
            IDeviceObject deviceObject = (device ?? GMObjectsHelper.GetProjectDevice())?.Object as IDeviceObject;
            Version deviceVersion;
            return deviceObject != null && Version.TryParse(deviceObject.DeviceIdentification.Version, out deviceVersion) && deviceVersion >= version;
        }

        /// <summary>
        /// Adds a device of that identification, with what its description holds
        /// </summary>
        public static bool AddNewDevice(int projectHandle, Guid parentGuid, IDeviceIdentification identification, string name, ref Guid deviceGuid)
        {
            IDeviceObject device = SystemInstances.DeviceRepository.CreateDevice(identification);
            if (device == null)
            {
                return false;
            }
            deviceGuid = SystemInstances.ObjectMgr.AddObject(projectHandle, parentGuid, Guid.NewGuid(), device, name, -1);
            return deviceGuid != Guid.Empty;
        }

        /// <summary>
        /// Adds a GVL with that declaration to the active application
        /// </summary>
        public static bool CreateGVLObject(IProject project, string name, ref Guid gvlGuid, string declaration)
        {
            IGVLObject gvl = ComponentManager.Singleton.CreateInstance<IGVLObject>(GMProgrammerGuidDefine.GUIDGVLOBJECT);
            gvl.Declaration = declaration;
            gvlGuid = SystemInstances.ObjectMgr.AddObject(project.Handle, project.ActiveApplication, Guid.NewGuid(), gvl, name, -1);
            return gvlGuid != Guid.Empty;
        }

        /// <summary>
        /// Adds a POU to the active application: its declaration is the format with the name, its
        /// implementation the given language object holding the text
        /// </summary>
        public static bool CreatePOUObject(IProject project, IImplementationObject implementation, string name, ref Guid pouGuid, string declarationFormat, string implementationText)
        {
            if (implementation == null)
            {
                return false;
            }
            IPOUObject pou = ComponentManager.Singleton.CreateInstance<IPOUObject>(GMProgrammerGuidDefine.GUIDPOUOBJECT);
            pou.Declaration = string.Format(declarationFormat, name);
            implementation.Text = implementationText;
            pou.Implementation = implementation;
            pouGuid = SystemInstances.ObjectMgr.AddObject(project.Handle, project.ActiveApplication, Guid.NewGuid(), pou, name, -1);
            return pouGuid != Guid.Empty;
        }

        public static bool CreateFolder(int projectHandle, Guid parentGuid, string name, ref Guid folderGuid)
        {
            IObject folder = ComponentManager.Singleton.CreateInstance<IObject>(GMProgrammerGuidDefine.GUIDFOLDEROBJECT);
            folderGuid = SystemInstances.ObjectMgr.AddObject(projectHandle, parentGuid, Guid.NewGuid(), folder, name, -1);
            return folderGuid != Guid.Empty;
        }

        /// <summary>
        /// Adds the motion task: cyclic for MOTION, started by the cyclic interrupt for
        /// INTERACTION_MOTION
        /// </summary>
        public static bool CreateDefaultTask(int projectHandle, Guid taskConfigGuid, TaskDefault taskDefault, ref Guid taskGuid)
        {
            ITaskObject task = ComponentManager.Singleton.CreateInstance<ITaskObject>(GMProgrammerGuidDefine.GUIDTASKOBJECT);
            task.Priority = GMProgrammerDefine.MOTIONTASKPRIORITY;
            if (taskDefault == TaskDefault.INTERACTION_MOTION)
            {
                task.KindOf = KindOfTask.ExternalEvent;
                task.ExternalEvent = GMProgrammerDefine.DEFAULTMOTIONTASKEXTERNALEVENT;
            }
            else
            {
                task.KindOf = KindOfTask.Cyclic;
                task.Interval = GMProgrammerDefine.DEFAULTCYCLICINTERVAL;
            }
            taskGuid = SystemInstances.ObjectMgr.AddObject(projectHandle, taskConfigGuid, Guid.NewGuid(), task, GMProgrammerDefine.DEFAULTINSTANCENAMEMOTIONTASK, -1);
            return taskGuid != Guid.Empty;
        }

        /// <summary>
        /// Expands the object's node in the device navigator
        /// </summary>
        public static void ExpandFolder(Guid objectGuid)
        {
            foreach (INavigatorView navigator in SystemInstances.Engine.Frame.GetViews(GMProgrammerGuidDefine.GUIDDEVICENAVIGATORFACTORY).OfType<INavigatorView>())
            {
                navigator.Expand(objectGuid);
            }
        }

        /// <summary>
        /// Adds a trace to the active application
        /// </summary>
        public static bool CreateTraceObject(IProject project, string name, ref Guid traceGuid)
        {
            IObject trace = ComponentManager.Singleton.CreateInstance<IObject>(GMProgrammerGuidDefine.GUIDTRACEOBJECT);
            traceGuid = SystemInstances.ObjectMgr.AddObject(project.Handle, project.ActiveApplication, Guid.NewGuid(), trace, name, -1);
            return traceGuid != Guid.Empty;
        }

        /// <summary>
        /// Sets the network parameters of the device's LAN port of that name
        /// </summary>
        public static bool SetEthernetParameter(int projectHandle, Guid deviceGuid, string portName, string interfaceName, IPAddress ipAddress, IPAddress subnetMask, IPAddress gatewayAddress)
        {
            IDeviceObject port = SystemInstances.ObjectMgr.GetMetaObjectStub(projectHandle, deviceGuid).SubObjectGuids
                .Select(guid => SystemInstances.ObjectMgr.GetObjectToRead(projectHandle, guid))
                .Where(meta => meta.Name == portName)
                .Select(meta => meta.Object as IDeviceObject)
                .FirstOrDefault(device => device != null);
            if (port == null)
            {
                return false;
            }
            port.SetParameter(GMProgrammerDefine.PARAMETERNETWORKINTERFACENAMESTRING, interfaceName);
            port.SetParameter(GMProgrammerDefine.PARAMETERIPADDRESS, ipAddress.ToString());
            port.SetParameter(GMProgrammerDefine.PARAMETERSUBNETMASK, subnetMask.ToString());
            port.SetParameter(GMProgrammerDefine.PARAMETERGATEWAYADDRESS, gatewayAddress.ToString());
            return true;
        }
    }
}
