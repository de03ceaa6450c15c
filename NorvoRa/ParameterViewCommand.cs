/*
 * Defines the command that opens the parameter view. It supplies the batch keywords, resource
 * texts, an icon and ParameterViewFactory.Guid. AbstractViewCommand enables it only while an axis
 * is active, and it opens the view.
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
	/// Opens a parameter view in active desk.
	/// </summary>
	[TypeGuid("{9F2E2D09-BCBF-4CE1-BD13-34C7D5E1CE24}")]
	public class ParameterViewCommand : AbstractViewCommand
	{
        /// <summary>
        /// Batch command string
        /// </summary>
        private static readonly string[] BATCH_COMMAND = { "welvarex", "parameterview" };

		#region properties == overrides
        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }

        public override string Name
        {
            get { return Properties.Resources.ParameterView_CmdName; }
        }

        public override string Description
        {
            get { return Properties.Resources.ParameterView_CmdDesc; }
        }

        public override Icon SmallIcon
		{
			get { return Properties.Resources.ParameterView; }
		}
		#endregion

		#region properties == overrides AbstractViewCommand
		protected override Guid ViewFactoryGuid
		{
			// ExecuteBatch in the base class opens this factory's view and makes it the active
			// view when one is returned.
			get { return ParameterViewFactory.Guid; }
		}
		#endregion
	}
}
