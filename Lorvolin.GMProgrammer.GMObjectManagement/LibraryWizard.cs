/*
 * Creates a library project by copying a template file that the user picks in a dialog and opening
 * the copy as the primary project. Execute checks its arguments, gets the template path through
 * FormReady, then passes it to CreateProjectTemplate, which builds the destination path, asks
 * before overwriting an existing file, copies the template, clears the copy's read-only bit and
 * opens it. The undo stack of the opened project is cleared before it is returned. The two small
 * entry classes wrap a device description and an implementation-object factory and give each a
 * ToString text.
 */
using System;
using System.IO;
using System.Windows.Forms;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.LanguageModel;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Controls.Controls;

using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.PlcLogicObject;
using _3S.CoDeSys.ApplicationObject;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.POUObject;
using _3S.CoDeSys.TaskConfig;
using _3S.CoDeSys.GVLObject;
using _3S.CoDeSys.LibManObject;

using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using static Lorvolin.GMProgrammer.GMCommon.GMProgrammerDefine;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    // ProjectWizard Template - Library
    [TypeGuid("{B060734E-0027-4867-9621-C6FA5E78E1C9}")]
    public class LibraryWizard : IProjectWizard
    {
        /// <summary>
        /// Returns null when either argument is empty, the dialog yields no form, or the copy step
        /// returns no project. Any exception also gives null, and its message is shown as a warning
        /// only when it is not empty.
        /// </summary>
        public IProject Execute(string stProjectName, string stProjectLocation)
        {
            try
            {
                // Check argument
                if (string.IsNullOrEmpty(stProjectName) || string.IsNullOrEmpty(stProjectLocation))
                {
                    return null;
                }

                // Ready for creating project
                var wizardForm = FormReady();
                if (wizardForm == null)
                {
                    return null;
                }

                // Create project
                var project = CreateProjectTemplate(stProjectName, stProjectLocation, wizardForm.TemplateAbsolutePath);
                if (project == null)
                {
                    return null;
                }

                // Clear undo stack after project creation
                SystemInstances.ObjectMgr.GetUndoManager(project.Handle).Clear();

                return project;
            }
            catch (Exception ex)
            {
                if (ex.Message != string.Empty)
                {
                    SystemInstances.Engine.MessageService.Warning(ex.Message);
                }
                return null;
            }
        }

        /// <summary>
        /// Shows the dialog modally over the main frame. The form comes back only on an OK result
        /// with a non-empty TemplateAbsolutePath; a cancel or an empty path gives null.
        /// </summary>
        private LibraryWizardForm FormReady()
        {
            var form = new LibraryWizardForm();
            if (form.ShowDialog(SystemInstances.FrameForm) != DialogResult.OK)
            {
                return null;
            }
            else if (string.IsNullOrEmpty(form.TemplateAbsolutePath))
            {
                return null;
            }
            return form;
        }

        /// <summary>
        /// Returns null for any empty argument or when the user declines to overwrite. Otherwise
        /// the result is whatever OpenProject returns for the copied file.
        /// </summary>
        private IProject CreateProjectTemplate(string stProjectName, string stProjectLocation, string stTemplatePath)
        {
            // Check argument
            if (string.IsNullOrEmpty(stProjectName) || string.IsNullOrEmpty(stProjectLocation) || string.IsNullOrEmpty(stTemplatePath))
            {
                return null;
            }

            // Create destination path
            string stDestPath = Path.Combine(stProjectLocation, stProjectName);
            // ChangeExtension replaces any extension the name already has; location "C:\Work" with
            // name "Motor.v2" gives "C:\Work\Motor.library".
            stDestPath = Path.ChangeExtension(stDestPath, ".library");

            // Check if destination project file exists
            if (AuthFile.Exists(stDestPath))
            {
                // The prompt defaults to No, and only an explicit Yes continues; the copy below
                // then overwrites the existing file.
                if (SystemInstances.Engine.MessageService.Prompt(Resources.MSG_PROMPT_PROJECT_EXIST, PromptChoice.YesNo, PromptResult.No) != PromptResult.Yes)
                {
                    return null;
                }
            }

            // The current directory is process-wide, so it is saved here and restored in finally
            // even when the copy or the open throws.
            string prevCurrentDirectory = Environment.CurrentDirectory;  // save current directory
            try
            {
                // This is the parent of the location folder, not the folder itself;
                // "C:\Work\Projects" sets "C:\Work".
                Environment.CurrentDirectory = Path.GetDirectoryName(stProjectLocation);  // set change directory

                AuthFile.Copy(stTemplatePath, stDestPath, true);

                // Remove ReadOnly attribute
                FileAttributes fileAttribute = (AuthFile.GetAttributes(stDestPath) & ~FileAttributes.ReadOnly);
                // Only the ReadOnly bit is cleared and every other attribute is kept, so the
                // opened project file can be written.
                AuthFile.SetAttributes(stDestPath, fileAttribute);

                // Return Project
                var projects = (IProjects4)SystemInstances.Engine.Projects;
                // These are the same two attributes that ProjectWizard passes when it creates a
                // project.
                return projects.OpenProject(stDestPath, true, new Guid[] { ProjectAttributes.Primary, ProjectAttributes.ProvidesLanguageModel });
            }
            finally
            {
                Environment.CurrentDirectory = prevCurrentDirectory;  // restore current directory
            }
        }
    }

    /// <summary>
    /// Pairs a device description with display text made of the device name and vendor.
    /// </summary>
    internal class DeviceDescriptionEntry
    {
        internal DeviceDescriptionEntry(IDeviceDescription deviceDescription)
        {
            // A null argument reports an error, but construction goes on and the property still
            // holds null.
            if (deviceDescription == null)
            {
                SystemInstances.Engine.MessageService.Error("Device information is not exist.");
            }
            DeviceDescription = deviceDescription;
        }

        public IDeviceDescription DeviceDescription { get; }

        public override string ToString()
        {
            // A device named "CPU-A" from vendor "V" gives "CPU-A (V)".
            return string.Format("{0} ({1})", DeviceDescription.DeviceInfo.Name, DeviceDescription.DeviceInfo.Vendor);
        }
    }

    /// <summary>
    /// Pairs an implementation-object factory with its GUID, and uses the factory's Name as its
    /// text.
    /// </summary>
    internal class ImplObjectFactoryEntry
    {
        internal ImplObjectFactoryEntry(Guid factoryGuid, _3S.CoDeSys.ImplementationObject.IImplementationObjectFactory factory)
        {
            // An empty GUID and a null factory each report their own error, but both values are
            // still stored.
            if (factoryGuid == Guid.Empty)
            {
                SystemInstances.Engine.MessageService.Error("Program language GUID is empty.");
            }
            if (factory == null)
            {
                SystemInstances.Engine.MessageService.Error("Program language is empty.");
            }
            FactoryGuid = factoryGuid;
            Factory = factory;
        }

        public Guid FactoryGuid { get; }

        public _3S.CoDeSys.ImplementationObject.IImplementationObjectFactory Factory { get; }

        public override string ToString()
        {
            return Factory.Name;
        }
    }
}
