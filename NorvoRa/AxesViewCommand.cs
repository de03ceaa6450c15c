/*
 * Defines the command that opens the axes view. It only supplies the batch keywords, resource
 * texts, an icon and the factory GUID. AbstractViewCommand enables it only while an axis is
 * active, and it opens and activates the view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Core.Views;

namespace NorvoRa
{
	/// <summary>
	/// Opens a Axes view in active desk.
	/// </summary>
	[TypeGuid("{C7337B86-188A-4138-B164-64DE94734F2E}")]
	public class AxesViewCommand : AbstractViewCommand
	{
        /// <summary>
        /// Batch command string
        /// </summary>
        private static readonly string[] BATCH_COMMAND = { "welvarex", "axesview" };

		#region properties == overrides
        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }

        public override string Name
        {
            get { return Properties.Resources.AxesView_CmdName; }
        }

        public override string Description
        {
            get { return Properties.Resources.AxesView_CmdDesc; }
        }

        public override Icon SmallIcon
		{
			get { return Properties.Resources.AxesView; }
		}
		#endregion

		#region properties == overrides AbstractViewCommand
		protected override Guid ViewFactoryGuid
		{
            // DriveSeriesSelectionCommand opens the same factory after a drive series is chosen,
            // so both paths lead to the same view type.
            get { return AxesViewFactory.Guid; }
		}
		#endregion
	}
}
