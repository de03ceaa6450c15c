/*
 * Defines the command that opens the monitor view. It supplies the batch keywords, resource texts,
 * an icon and MonitorViewFactory.Guid to AbstractViewCommand, which opens the view. Unlike its
 * siblings, it is enabled only while the data manager is online and holds at least one axis.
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
	/// Opens a monitor view in active desk.
	/// </summary>
	[TypeGuid("{B624B4BC-7805-40D7-9981-9C1C93A9C7F0}")]
	public class MonitorViewCommand : AbstractViewCommand
	{
        /// <summary>
        /// Batch command string
        /// </summary>
        private static readonly string[] BATCH_COMMAND = { "welvarex", "monitorview" };

		#region properties == overrides
        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }
        
        public override string Name
        {
            get { return Properties.Resources.MonitorView_CmdName; }
        }
        
        public override string Description
        {
            get { return Properties.Resources.MonitorView_CmdDesc; }
        }

        public override Icon SmallIcon
		{
            get { return Properties.Resources.MonitorView; }
		}

        public override bool Enabled
        {
            get
            {
                // This replaces the base rule, which only asks for an active axis. Being online
                // with axes does not imply an active axis, and without one the inherited
                // ExecuteBatch returns without opening anything.
                return WelvarexCommandCategory.IsOnlineWithAxes();
            }
        }
		#endregion

		#region properties == overrides AbstractViewCommand
		protected override Guid ViewFactoryGuid
		{
			get { return MonitorViewFactory.Guid; }
		}
		#endregion
	}
}
