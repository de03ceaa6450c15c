/*
 * Switches the startup language to Chinese: ExecuteBatch stores the "zh-CHS" culture as
 * ComponentManager's specific startup culture. The command is enabled only while the startup
 * culture differs from the operating system's. On its first two reads, BatchCommand also sets the
 * UI culture of the calling thread.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Options;
using Lorvolin.GMProgrammer.GMCommon;

namespace NorvoRa
{
	/// <summary>
	/// Command for selecting the Chinese.
	/// </summary>
	[TypeGuid("{32086982-5F31-4D54-9EC1-D4BB0203564E}")]
	public class LanguageCHCommand : AbstractStandardCommand
	{
        private static readonly string[] BATCH_COMMAND = { "welvarex", "LanguageCH" };
        /// <summary>
        /// Counts the BatchCommand reads that set the thread culture; it is static, so all
        /// instances share it.
        /// </summary>
        private static int _cultureSetCount = 0;

        public override string Name
        {
            get { return Properties.Resources.LanguageCH_Name; }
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
            get 
            {

                // Maps the current culture: LANGUAGEZH becomes LANGUAGEZHCHS, LANGUAGEJA stays as
                // it is, and anything else falls back to LANGUAGEEN.
                string language = Helper.GetCurrentCulture();
                    
                    
                if (LanguageCHCommand._cultureSetCount<2)
                {
                    if (language.Equals(GMProgrammerDefine.LANGUAGEZH))
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(GMProgrammerDefine.LANGUAGEZHCHS);
                    }
						else if (language.Equals(GMProgrammerDefine.LANGUAGEJA))
                            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(GMProgrammerDefine.LANGUAGEJA);
						 else Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(GMProgrammerDefine.LANGUAGEEN);
                    // After the second read this branch is skipped, so later reads only return the
                    // keyword pair.
                    ++LanguageCHCommand._cultureSetCount;                  
                }   
                return BATCH_COMMAND; 
            }
        }

        public override void ExecuteBatch(string[] arguments)
        {
            // The arguments are ignored; only the stored startup culture changes here, and the
            // current thread's culture is left as it is.
            ComponentManager.Singleton.SpecificStartupCulture = new CultureInfo("zh-CHS", true);
        }
	}
}
