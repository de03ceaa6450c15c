/*
 * Registers a command under the batch name "welvarex detailedabout" that opens the detailed
 * version dialog modally over the main frame and disposes it once the dialog closes; its name and
 * description come from the localized resources.
 */
using System.Drawing;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;

namespace NorvoRa
{
    /// <summary>
    /// Command for showing the detailed version information.
    /// </summary>
    [TypeGuid("{4D54B2B2-DD69-4514-85B8-523752EA1B4D}")]
    public class DetailedAboutCommand : AbstractStandardCommand
    {
        private static readonly string[] BATCH_COMMAND = { "welvarex", "detailedabout" };

        public override string Name
        {
            get { return Properties.Resources.DetailedAbout_CmdName; }
        }

        public override string Description
        {
            get { return Properties.Resources.DetailedAbout_CmdDesc; }
        }

        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }

        /// <summary>
        /// The arguments are ignored, so the dialog opens the same way whatever follows the
        /// command.
        /// </summary>
        public override void ExecuteBatch(string[] arguments)
        {
            using (DetailedAboutDialog dialog = new DetailedAboutDialog())
                dialog.ShowDialog(APEnvironment.FrameForm);
        }
    }
}
