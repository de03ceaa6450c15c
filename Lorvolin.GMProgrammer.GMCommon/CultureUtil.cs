using System.Globalization;
using System.Linq;

namespace Lorvolin.GMProgrammer.GMCommon
{
    /// <summary>
    /// The languages the program offers, and the one a culture maps to.
    /// </summary>
    public static class CultureUtil
    {
        public const string LANGUAGEJA = GMProgrammerDefine.LANGUAGEJA;
        public const string LANGUAGEEN = GMProgrammerDefine.LANGUAGEEN;
        public const string LANGUAGEZH = GMProgrammerDefine.LANGUAGEZH;
        public const string LANGUAGEZHCHS = GMProgrammerDefine.LANGUAGEZHCHS;

        /// <summary>
        /// Japanese cultures give "ja", Chinese ones "zh-CHS", every other culture "en".
        /// </summary>
        public static string GetLanguageName(CultureInfo culture)
        {
            if (culture.Name == GMProgrammerDefine.LANGUAGEJA || culture.Name == GMProgrammerDefine.LANGUAGEJAJP)
                return LANGUAGEJA;
            if (culture.Name == LANGUAGEZH || GMProgrammerDefine.ZHCHSLIST.Contains(culture.Name) || culture.Name.StartsWith(LANGUAGEZH + "-"))
                return LANGUAGEZHCHS;
            return LANGUAGEEN;
        }
    }
}
