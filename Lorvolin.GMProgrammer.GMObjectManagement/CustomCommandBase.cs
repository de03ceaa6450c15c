using System;
using System.Drawing;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Views;
using Lorvolin.GMProgrammer.GMCommon;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Base of the object-management commands: filed under the project category, run from the
    /// device navigator's selection.
    /// </summary>
    public abstract class CustomCommandBase
    {
        public Guid Category
        {
            get { return GMProgrammerGuidDefine.GUIDPROJECTCOMMANDCATEGORY; }
        }

        public virtual Icon SmallIcon
        {
            get { return null; }
        }

        public virtual Icon LargeIcon
        {
            get { return SmallIcon; }
        }

        /// <summary>
        /// No batch command: the commands are run from the UI only
        /// </summary>
        public string[] BatchCommand
        {
            get { return new string[0]; }
        }

        public string[] CreateBatchArguments()
        {
            return new string[0];
        }

        public void AddedToUI()
        {
        }

        public void RemovedFromUI()
        {
        }

        public virtual bool Enabled
        {
            get { return true; }
        }

        /// <summary>
        /// Outside the device navigator the commands are not shown
        /// </summary>
        public virtual bool IsVisible(bool bContextMenu)
        {
            return false;
        }

        public abstract void ExecuteBatch(string[] arguments);

        /// <summary>
        /// The object selected in the device navigator, or null when there is none (or, with
        /// bPrimaryProjectOnly, when it is not in the primary project)
        /// </summary>
        protected IMetaObject GetSelectedObject(bool bPrimaryProjectOnly)
        {
            INavigatorView navigator = GMCommonUtil.GetNavigator();
            if (navigator == null || navigator.Project == null || navigator.SelectedObjectGuids.Length != 1)
            {
                return null;
            }
            if (bPrimaryProjectOnly && navigator.Project != SystemInstances.Engine.Projects.PrimaryProject)
            {
                return null;
            }
            return SystemInstances.ObjectMgr.GetObjectToRead(navigator.Project.Handle, navigator.SelectedObjectGuids[0]);
        }
    }
}
