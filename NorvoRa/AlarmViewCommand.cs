/*
 * Defines a command that opens the alarm view. The inherited ExecuteBatch passes ViewFactoryGuid
 * to the frame and activates the view it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Core.Views;
using Welvarex.Editors;

namespace NorvoRa
{
	/// <summary>
	/// Opens a alarm view in active desk.
	/// </summary>
	[TypeGuid("{9116F85D-D12B-4AB8-BEFE-DF60ADF3E725}")]
	public class AlarmViewCommand : AbstractViewCommand
	{
        /// <summary>
        /// Batch command string
        /// </summary>
        private static readonly string[] BATCH_COMMAND = { "welvarex", "alarmview" };

		#region properties == overrides
        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }

        public override string Name
        {
            get { return Properties.Resources.AlarmView_CmdName; }
        }

        public override string Description
        {
            get { return Properties.Resources.AlarmView_CmdDesc; }
        }

        public override Icon SmallIcon
		{
			get { return Properties.Resources.AlarmView; }
		}

        /// <summary>
        /// This replaces the base check for an active axis. ExecuteBatch still opens nothing when
        /// no axis is active, even while this returns true.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Needs an online connection and at least one axis, like the monitor command.
                return WelvarexCommandCategory.IsOnlineWithAxes();
            }
        }
        #endregion

		#region properties == overrides AbstractViewCommand
		/// <summary>
		/// The base ExecuteBatch passes this GUID to the frame's OpenView, so it decides which view
		/// opens.
		/// </summary>
		protected override Guid ViewFactoryGuid
		{
			get { return AlarmViewFactory.Guid; }
		}
		#endregion
	}
}
