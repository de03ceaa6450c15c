using System.Globalization;
using System.Linq;

namespace Lorvolin.GMProgrammer.GMCommon
{
    /// <summary>
    /// The languages the program offers, and the one a culture maps to.
    /// </summary>
    public static class CultureUtil
    {
        /// <summary>
        /// Japanese cultures give "ja", Chinese ones "zh-CHS", every other culture "en".
        /// </summary>
        public static string GetLanguageName(CultureInfo culture)
        {
            if (culture.Name == GMProgrammerDefine.LANGUAGEJA || culture.Name == GMProgrammerDefine.LANGUAGEJAJP)
                return GMProgrammerDefine.LANGUAGEJA;
            if (culture.Name == GMProgrammerDefine.LANGUAGEZH || GMProgrammerDefine.ZHCHSLIST.Contains(culture.Name) || culture.Name.StartsWith(GMProgrammerDefine.LANGUAGEZH + "-"))
                return GMProgrammerDefine.LANGUAGEZHCHS;
            return GMProgrammerDefine.LANGUAGEEN;
        }
    }
}
