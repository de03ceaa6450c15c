/*
 * Switches the startup language to Japanese by storing the "ja" culture as ComponentManager's
 * specific startup culture. Like the other language commands, it has no description or icon and is
 * enabled only while the startup culture differs from the operating system's.
 */
using System.Drawing;
using System.Globalization;


using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Options;

namespace NorvoRa
{
    /// <summary>
    /// Command for selecting the Japan.
    /// </summary>
    [TypeGuid("{7D87C041-0B06-486E-BAB2-B90A09322FFA}")]
    public class LanguageJACommand : AbstractStandardCommand
    {
        private static readonly string[] BATCH_COMMAND = { "welvarex", "LanguageJA" };

        public override string Name
        {
            get { return Properties.Resources.LanguageJA_Name; }
        }

        public override string Description
        {
            get { return null; }
        }

        public override Icon SmallIcon
        {
            get { return null; }
        }

        public override bool Enabled
        {
            get
            {
                // this command is only enabled if the startup culture isn't the same as the culture of the operating system
                if (ComponentManager.Singleton.SameStartupCultureAsOS)
                    return false;
                return true;
            }
        }

        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }

        public override void ExecuteBatch(string[] arguments)
        {
            // Any arguments are ignored; the second CultureInfo argument makes the culture use the
            // user's overridden regional settings.
            ComponentManager.Singleton.SpecificStartupCulture = new CultureInfo("ja", true);
        }
    }
}
