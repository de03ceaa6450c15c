/*
 * Defines the command that opens the object view through AbstractViewCommand, supplying the batch
 * keywords, resource texts, an icon and ObjectViewFactory.Guid. It is enabled under the base rule,
 * but it is visible only when an active axis exists and Constants.IsEcatAxis accepts that axis's
 * Series.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.ObjectsWin;

namespace NorvoRa
{
	/// <summary>
	/// Opens a Object view in active desk.
	/// </summary>
	[TypeGuid("{B96A81C3-40F3-430F-9730-56CE35F219D2}")]
	public class ObjectViewCommand : AbstractViewCommand
	{
        /// <summary>
        /// Batch command string
        /// </summary>
        private static readonly string[] BATCH_COMMAND = { "welvarex", "objectview" };

        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }
	
        public override bool Enabled
        {
            get
            {
                // Gives the same result as the inherited rule: enabled only while an active axis
                // exists.
                return base.Enabled;
            }
        }

        public override string Name
        {
            get { return Properties.Resources.ObjectView_CmdName; }
        }

        public override string Description
        {
            get { return Properties.Resources.ObjectView_CmdDesc; }
        }

        public override Icon SmallIcon
		{
            get { return Properties.Resources.ObjectView; }
		}

		#region properties == overrides AbstractViewCommand
		protected override Guid ViewFactoryGuid
		{
			get { return ObjectViewFactory.Guid; }
		}
		#endregion

        /// <summary>
        /// The bContextMenu flag is ignored, so unlike the base behavior the command can also
        /// appear in context menus; no active axis, or a null Series, hides it.
        /// </summary>
        public override bool IsVisible(bool bContextMenu)
        {
            if (APEnvironment.DataManager.ActiveAxis == null)
                return false;
            string series = APEnvironment.DataManager.ActiveAxis.Series;
            if (series != null)
                if (APEnvironment.DataManager.ActiveAxis != null && Constants.IsEcatAxis(series))
                    return true;
            return false;
        }
	}
}
