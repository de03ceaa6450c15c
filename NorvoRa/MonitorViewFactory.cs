/*
 * Registers the monitor view with the host through a view factory identified by its TypeGuid. The
 * factory also supplies resource strings and an icon for display. The file also defines a message
 * category that reuses the view's name as its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Online;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
    [TypeGuid("{B309B233-9FDA-4215-8257-AB9C391602CC}")]
    public class MonitorViewFactory : IViewFactory
    {
        public string Name => Properties.Resources.MonitorView_Name;

        public string Description => Properties.Resources.MonitorView_Desc;

        public Icon SmallIcon => Properties.Resources.MonitorView;

        public Icon LargeIcon => SmallIcon;

        /// <summary>
        /// Reads the GUID back from the TypeGuid attribute by reflection on every access. Index 0
        /// relies on the attribute declared on this class.
        /// </summary>
        internal static Guid Guid => ((TypeGuidAttribute)typeof(MonitorViewFactory).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid;

        public IView Create()
        {
            // Each call returns a new, separate view.
            return new MonitorView();
        }
    }

    [TypeGuid("{0D452B05-B8ED-4A65-83E0-ACBF55907EBE}")]
    public class MonitorViewMessageCategory : IMessageCategory
    {
        /// <summary>
        /// One shared instance. Its Icon is null, so the category has no icon of its own.
        /// </summary>
        internal static readonly IMessageCategory Singleton = new MonitorViewMessageCategory();

        public Icon Icon => null;

        public string Text => Properties.Resources.MonitorView_Name;
    }
}
