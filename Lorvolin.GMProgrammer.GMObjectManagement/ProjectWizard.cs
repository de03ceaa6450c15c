/*
 * Builds a new controller project from an empty one, using a device and an implementation language
 * that the user picks in WizardForm. After the device is added, its tree is walked downward: PLC
 * logic, then Application, then a GVL, a new Library Manager, the MC_PRG program and the Task
 * Configuration. The Task Configuration gets three folders, and a default task is moved into the
 * first of them. A Trace object is added and both LAN ports of the device are set. Each lookup
 * scans one parent's children, throws when a match occurs twice and creates the object when none
 * exists. Device-navigator trees are put into update mode while this runs and are released in
 * finally.
 */
using System;
using System.IO;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.LanguageModel;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Controls.Controls;

using _3S.CoDeSys.PlcLogicObject;
using _3S.CoDeSys.ApplicationObject;
using _3S.CoDeSys.POUObject;
using _3S.CoDeSys.TaskConfig;
using _3S.CoDeSys.GVLObject;
using _3S.CoDeSys.LibManObject;

using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using static Lorvolin.GMProgrammer.GMCommon.GMProgrammerDefine;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    // ProjectWizard Template - Empty
    [TypeGuid("{CC75E2D3-EB0D-478E-9D15-3F587441191A}")]
    public class ProjectWizard : IProjectWizard
    {
        /// <summary>
        /// Builds a new controller project step by step. Each failure throws, and the catch turns
        /// it into a warning and a null result, closing a half-built project.
        /// </summary>
        public IProject Execute(string stProjectName, string stProjectLocation)
        {
            // Declared outside the try so that the catch can close a project that was only partly
            // built.
            IProject project = null;
            try
            {
                // Check arguments.
                if (stProjectName == string.Empty || stProjectName == null)
                {
                    throw (new Exception("Project name can not be empty."));
                }
                if (stProjectLocation == string.Empty || stProjectLocation == null)
                {
                    throw (new Exception("Project location is not valid."));
                }

                // Create the new project.
                project = SystemInstances.Engine.Projects.CreateProject(stProjectLocation, stProjectName, new Guid[]{
                    ProjectAttributes.Primary,
                    ProjectAttributes.ProvidesLanguageModel
                });
                if (project == null)
                {
                    throw (new Exception("Creating project failed."));
                }

                // Check if destination project file exists
                if (File.Exists(project.Path))
                {
                    // The prompt runs after CreateProject has returned a project, and declining
                    // closes that project and returns null without a warning. The finally block
                    // still calls NavigatorEndUpdate, even though NavigatorBeginUpdate has not run
                    // yet.
                    if (SystemInstances.Engine.MessageService.Prompt(Resources.MSG_PROMPT_PROJECT_EXIST, PromptChoice.YesNo, PromptResult.No) != PromptResult.Yes)
                    {
                        project.Close();
                        return null;
                    }
                }

                // Begin updating view
                NavigatorBeginUpdate();

                // Create LMService
                ILMServiceProvider serviceProvider = ComponentManager.Singleton.CreateInstance<ILMServiceProvider>(GMProgrammerGuidDefine.GUIDSERVICEPROVIDER);

                // Set unicode enable
                if (serviceProvider != null)
                {
                    // Unicode identifiers are enabled on the compile options of a newly created
                    // service provider. If the provider cannot be created, an exception is thrown
                    // and the project is closed.
                    serviceProvider.ConfigurationService.CompileOptions.UnicodeIdentifiers = true;
                }
                else
                {
                    throw (new Exception("Creating LMServiceProvider failed."));
                }

                // Ready for creating project
                using WizardForm wizardForm = FormReady();
                // The using declaration disposes the form when the try block is left on any path.
                // A null form means the dialog was cancelled or lacked a device or language, and
                // the project is then closed quietly.
                if (wizardForm == null)
                {
                    project.Close();
                    return null;
                }

                // Add new a device
                Guid deviceGuid = Guid.Empty;
                // The device is added at top level (parent Guid.Empty) under the name "Device",
                // and its new GUID comes back through the ref argument. The child objects found
                // below are looked up under this GUID.
                bool blRes = GMCommonUtil.AddNewDevice(project.Handle, Guid.Empty, wizardForm.DeviceDescription.DeviceIdentification, "Device", ref deviceGuid);
                if (!blRes)
                {
                    throw (new Exception("Creating device failed."));
                }

                // Find Plc Logic
                Guid plcLogicGuid = Guid.Empty;
                // Exactly one child of the device must be a PLC logic object. None or two of them
                // throws, because everything below hangs off this object.
                foreach (Guid subGuid in SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, deviceGuid).SubObjectGuids)
                {
                    if (typeof(IPlcLogicObject).IsAssignableFrom(SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, subGuid).ObjectType))
                    {
                        if (plcLogicGuid != Guid.Empty)
                        {
                            throw (new Exception("Two or more Plc Logic exist in the project."));
                        }
                        plcLogicGuid = subGuid;
                    }
                }
                if (plcLogicGuid == Guid.Empty)
                {
                    throw (new Exception("No Plc Logic exist in the project."));
                }

                // Find Application
                Guid applicationGuid = Guid.Empty;
                // Unlike the PLC logic, a missing Application is not an error: a default one is
                // added under the PLC logic. It is then made the active application.
                foreach (Guid subGuid in SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, plcLogicGuid).SubObjectGuids)
                {
                    if (typeof(IApplicationObject).IsAssignableFrom(SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, subGuid).ObjectType))
                    {
                        if (applicationGuid != Guid.Empty)
                        {
                            throw (new Exception("Two or more Applications exist in the project."));
                        }
                        applicationGuid = subGuid;
                    }
                }
                if (applicationGuid == Guid.Empty)
                {
                    // Create a default application
                    IObject appObj = ComponentManager.Singleton.CreateInstance<IObject>(GMProgrammerGuidDefine.GUIDAPPLICATIONOBJECT);
                    applicationGuid = SystemInstances.ObjectMgr.AddObject(project.Handle, plcLogicGuid, Guid.NewGuid(), appObj, "Application", -1);
                    if (applicationGuid == Guid.Empty)
                    {
                        throw (new Exception("Creating Application failed."));
                    }
                }
                // Set active application
                project.ActiveApplication = applicationGuid;

                // Find GVL
                Guid gvlGuid = Guid.Empty;
                foreach (Guid subGuid in SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, applicationGuid).SubObjectGuids)
                {
                    IMetaObjectStub metaStub = SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, subGuid);
                    // A match needs both the name "GVL" and a GVL type, so a GVL with another name
                    // is ignored and a new "GVL" is still created beside it.
                    if (metaStub.Name == "GVL" && typeof(IGVLObject).IsAssignableFrom(metaStub.ObjectType))
                    {
                        if (gvlGuid != Guid.Empty)
                        {
                            throw (new Exception("Two or more GVLs exist in the project."));
                        }
                        gvlGuid = subGuid;
                    }
                }
                if (gvlGuid == Guid.Empty)
                {
                    // Create a GVL
                    bool res = GMCommonUtil.CreateGVLObject(project, "GVL", ref gvlGuid, "VAR_GLOBAL\nEND_VAR;");
                    // The new GVL is created with an empty VAR_GLOBAL block.
                    if (!res)
                    {
                        throw (new Exception("Creating GVL failed."));
                    }
                }

                // Find LibraryManager
                Guid libManagerGuid = Guid.Empty;
                // Every Library Manager already under the Application is removed. The block that
                // follows always adds a fresh one, whether or not any were removed.
                foreach (Guid subGuid in SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, applicationGuid).SubObjectGuids)
                {
                    if (typeof(ILibManObject).IsAssignableFrom(SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, subGuid).ObjectType))
                    {
                        // Remove the auto created Library Manager object
                        SystemInstances.ObjectMgr.RemoveObject(project.Handle, subGuid);
                    }
                }
                {
                    // Create a Library Manager
                    ILibManObject libManObject = ComponentManager.Singleton.CreateInstance<ILibManObject>(GMProgrammerGuidDefine.GUIDLIBMANOBJECT);
                    // The fresh Library Manager is added under the Application with a new GUID and
                    // the name "LibraryManager"; an empty GUID back means it failed.
                    libManagerGuid = SystemInstances.ObjectMgr.AddObject(project.Handle, applicationGuid, Guid.NewGuid(), libManObject, "LibraryManager", -1);
                    if (libManagerGuid == Guid.Empty)
                    {
                        throw (new Exception("Creating Library Manager failed."));
                    }
                }

                // Find MC_PRG
                Guid prgGuid = Guid.Empty;
                foreach (Guid subGuid in SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, applicationGuid).SubObjectGuids)
                {
                    IMetaObjectStub metaStub = SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, subGuid);
                    // As with the GVL, both the name "MC_PRG" and a POU type must match.
                    if (metaStub.Name == "MC_PRG" && typeof(IPOUObject).IsAssignableFrom(metaStub.ObjectType))
                    {
                        if (prgGuid != Guid.Empty)
                        {
                            throw (new Exception("Two or more MC_PRGs exist in the project."));
                        }
                        prgGuid = subGuid;
                    }
                }
                if (prgGuid == Guid.Empty)
                {
                    // Create a MC_PRG
                    bool res = GMCommonUtil.CreatePOUObject(
                        project,
                        wizardForm.ImplementationObjectFactory.Create(),
                        "MC_PRG",
                        ref prgGuid,
                        "PROGRAM {0}\nVAR\nEND_VAR",
                        ""
                    );
                    // The program body comes from the implementation factory chosen in the dialog,
                    // and its declaration text is passed with a {0} placeholder.
                    if (!res)
                    {
                        throw (new Exception("Creating MC_PRG failed."));
                    }
                }

                // Find Task Configuration
                Guid taskGuid = Guid.Empty;
                // At most one Task Configuration is allowed under the Application; a second one
                // throws.
                foreach (Guid subGuid in SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, applicationGuid).SubObjectGuids)
                {
                    if (typeof(ITaskConfigObject).IsAssignableFrom(SystemInstances.ObjectMgr.GetMetaObjectStub(project.Handle, subGuid).ObjectType))
                    {
                        if (taskGuid != Guid.Empty)
                        {
                            throw (new Exception("Two or more Task Configurations exist in the project."));
                        }
                        taskGuid = subGuid;
                    }
                }
                if (taskGuid == Guid.Empty)
                {
                    // Create a Task Configuration
                    IObject taskObj = ComponentManager.Singleton.CreateInstance<IObject>(GMProgrammerGuidDefine.GUIDTASKCONFIGOBJECT);
                    taskGuid = SystemInstances.ObjectMgr.AddObject(project.Handle, applicationGuid, Guid.NewGuid(), taskObj, "Task Configuration", -1);
                    if (taskGuid == Guid.Empty)
                    {
                        throw (new Exception("Creating Task Configuration failed."));
                    }

                    // --Get the task configuration factory
                    // The child nodes of the task configuration are created when the factory loads the object
                    IObjectFactory objectFactory = SystemInstances.ObjectMgr.ObjectFactoryManager.GetFactory(GMProgrammerGuidDefine.GUIDTASKCONFIGOBJECTFACTORY);
                    // ObjectCreated runs only for a Task Configuration created here, not for one
                    // that already existed.
                    objectFactory.ObjectCreated(project.Handle, taskGuid);
                }

                // ---Create Motion Folder
                Guid motionFolderGuid = Guid.Empty;
                // Success needs both a true result and a non-empty GUID. The same check is used
                // for the other two folders and for the task.
                if (!GMCommonUtil.CreateFolder(project.Handle, taskGuid, "1_Motion", ref motionFolderGuid) || motionFolderGuid == Guid.Empty)
                {
                    throw (new Exception("Creating Motion Folder failed."));
                }

                // ---Create User Folder
                Guid userFolderGuid = Guid.Empty;
                if (!GMCommonUtil.CreateFolder(project.Handle, taskGuid, "2_User", ref userFolderGuid) || userFolderGuid == Guid.Empty)
                {
                    throw (new Exception("Creating User Folder failed."));
                }

                // ---Create System Folder
                Guid systemFolderGuid = Guid.Empty;
                if (!GMCommonUtil.CreateFolder(project.Handle, taskGuid, "3_System", ref systemFolderGuid) || systemFolderGuid == Guid.Empty)
                {
                    throw (new Exception("Creating System Folder failed."));
                }

                // -Create Motion Task
                // Load structured view
                IStructuredView structuredView = SystemInstances.ObjectMgr.GetStructuredView(project.Handle, GMProgrammerGuidDefine.GUIDDEVICENAVIGATORFACTORY);
                // The device navigator's structured view is needed to move the new task node into
                // the Motion folder.
                if (structuredView == null)
                {
                    throw (new Exception("Loading Struct View failed."));
                }

                // Recognize specified device
                TaskDefault taskDefault = TaskDefault.MOTION;
                // For device types U6B, U6E, U3G and U3E the default task is INTERACTION_MOTION;
                // every other device type gets MOTION.
                if (GMObjectsHelper.DeviceType == SpecifiedDeviceType.U6B
                    || GMObjectsHelper.DeviceType == SpecifiedDeviceType.U6E
                    || GMObjectsHelper.DeviceType == SpecifiedDeviceType.U3G
                    || GMObjectsHelper.DeviceType == SpecifiedDeviceType.U3E)
                {
                    taskDefault = TaskDefault.INTERACTION_MOTION;
                }

                // Create
                Guid motionTaskGuid = Guid.Empty;
                if (!GMCommonUtil.CreateDefaultTask(project.Handle, taskGuid, taskDefault, ref motionTaskGuid) || motionTaskGuid == Guid.Empty)
                {
                    throw (new Exception("Creating Motion Task failed."));
                }

                // Move to Motion folder
                ISVNode motionFolderNode = structuredView.GetNode(motionFolderGuid);
                ISVNode motionTaskNode = structuredView.GetNode(motionTaskGuid);

                // Check
                if (motionFolderNode == null || motionTaskNode == null)
                {
                    throw (new Exception("Loading Node failed."));
                }
                // The task is moved only after both nodes were found, because a null node has
                // already thrown above.
                motionTaskNode.MoveObject(motionFolderNode, -1);

                // Expand folder
                GMCommonUtil.ExpandFolder(motionFolderGuid);

                // Expand Motion task
                GMCommonUtil.ExpandFolder(motionTaskGuid);

                // -Create trace tree
                Guid traceGuid = Guid.Empty;
                // Trace is the last object built before the network settings.
                if (!GMCommonUtil.CreateTraceObject(project, "Trace", ref traceGuid) || traceGuid == Guid.Empty)
                {
                    throw (new Exception("Creating Trace failed."));
                }

                // Configuring LAN1/LAN2
                // LAN1
                bool isLan1Result = GMCommonUtil.SetEthernetParameter(
                        project.Handle,
                        deviceGuid,
                        "LANPort1",
                        "eth0",
                        LANPORT1IPADDRESS,
                        LANPORT1SUBNETMASK,
                        LANPORT1GATEWAYADDRESS);
                // Both ports take their address, mask and gateway from the constants imported with
                // the static using; LANPort1 maps to eth0 and LANPort2 to eth1.
                if (!isLan1Result)
                {
                    throw (new Exception("Setting parameter of LANPort1 failed."));
                }
                // LAN2
                bool isLan2Result = GMCommonUtil.SetEthernetParameter(
                        project.Handle,
                        deviceGuid,
                        "LANPort2",
                        "eth1",
                        LANPORT2IPADDRESS,
                        LANPORT2SUBNETMASK,
                        LANPORT2GATEWAYADDRESS);
                if (!isLan2Result)
                {
                    throw (new Exception("Setting parameter of LANPort2 failed."));
                }

                // Clear undo stack after project creation
                SystemInstances.ObjectMgr.GetUndoManager(project.Handle).Clear();

                // The undo stack was cleared just above, so none of the building steps can be
                // undone in the new project.
                return project;
            }
            catch (Exception ex)
            {
                // Every failure above throws, and this is the one place that turns it into a
                // warning and closes the project.
                if (ex.Message != string.Empty)
                {
                    SystemInstances.Engine.MessageService.Warning(ex.Message);
                }
                if (project != null)
                    project.Close();
                return null;
            }
            finally
            {
                // Runs on every exit from the try, including the two early returns for a declined
                // overwrite and a cancelled dialog.
                NavigatorEndUpdate();
            }
        }

        /// <summary>
        /// The form is returned only when the result is OK and both a device description and an
        /// implementation factory are set. On every other path it is disposed here, so the caller
        /// disposes only a form it receives.
        /// </summary>
        private WizardForm FormReady()
        {
            var form = new WizardForm();
            if (form.ShowDialog(SystemInstances.FrameForm) != System.Windows.Forms.DialogResult.OK)
            {
                form.Dispose();
                return null;
            }
            else if (form.DeviceDescription == null)
            {
                form.Dispose();
                return null;
            }
            else if (form.ImplementationObjectFactory == null)
            {
                form.Dispose();
                return null;
            }
            return form;
        }

        /// <summary>
        /// Calls BeginUpdate on the tree panes of every open device-navigator view, so the tree is
        /// not redrawn while objects are added.
        /// </summary>
        private void NavigatorBeginUpdate()
        {
            IView[] views = SystemInstances.Engine.Frame.GetViews(GMProgrammerGuidDefine.GUIDDEVICENAVIGATORFACTORY);
            foreach (IView view in views)
            {
                foreach (System.Windows.Forms.Control control in view.Panes)
                {
                    // This is an exact type match, so a pane whose type derives from TreeTableView
                    // is skipped.
                    if (typeof(TreeTableView) == control.GetType())
                    {
                        ((TreeTableView)control).BeginUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors NavigatorBeginUpdate: it calls EndUpdate on the same set of panes, matched by
        /// the same exact type test.
        /// </summary>
        private void NavigatorEndUpdate()
        {
            IView[] views = SystemInstances.Engine.Frame.GetViews(GMProgrammerGuidDefine.GUIDDEVICENAVIGATORFACTORY);
            foreach (IView view in views)
            {
                foreach (System.Windows.Forms.Control control in view.Panes)
                {
                    if (typeof(TreeTableView) == control.GetType())
                    {
                        ((TreeTableView)control).EndUpdate();
                    }
                }
            }
        }
    }
}
