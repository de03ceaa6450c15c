/*
 * Opens the help file for the current culture with the program the system associates with it. The
 * path is built from the root folder, the culture name and DataManager.HelpFileName. Failures are
 * reported through the message service instead of being thrown.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Messages;

namespace NorvoRa
{
	/// <summary>
	/// Opens the HTML help file with the default program
	/// </summary>
	[TypeGuid("{8AF62636-8020-4CF8-ADA9-35E698105C74}")]
	public class WelvarexLiteHelpCommand : AbstractStandardCommand
	{
        private static readonly string[] BATCH_COMMAND = { "welvarex", "WelvarexHelp" };

        public override string Name
        {
            get { return Properties.Resources.WelvarexLiteHelp_Name; }
        }

        public override string Description
        {
            get { return null; }
        }

        public override Icon SmallIcon
        {
            get { return null; }
        }

        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }

        public override void ExecuteBatch(string[] arguments)
        {
            // Any arguments are ignored; the culture name from Helper becomes one folder level of
            // the path.
            string lang = Helper.GetCurrentCulture();
            // Help path pattern: RootFolder\WELVAREX\ini\help\<culture>\<help file>. A culture
            // with no folder of its own ends in the error message below.
            string filename = Path.Combine(ComponentManager.Singleton.RootFolder, "WELVAREX", "ini", "help", lang, DataManager.HelpFileName);
            try
            {
                // Any exception from starting the process, such as a missing file for this
                // culture, is caught below and shown with its message inserted into the Help_error
                // text.
                Process.Start(filename);
            }
            catch (Exception exc)
            {
                APEnvironment.Engine.MessageService.Error(string.Format(Properties.Resources.Help_error, exc.Message));
            }
        }
	}
}
