using System;

namespace Lorvolin.GMProgrammer.GMCommon
{
    /// <summary>
    /// The type GUIDs of the platform's components that the program asks for by GUID.
    /// </summary>
    public static class GMProgrammerGuidDefine
    {
        /// <summary>The main window.</summary>
        public static readonly Guid GUIDMAINFORM = new Guid("{0E6B5C3A-7F3E-4D2B-9A61-3C5F1E2D8B10}");

        /// <summary>The script message category, whose texts are a console run's output.</summary>
        public static readonly Guid GUIDSCRIPTMESSAGECATEGORY = new Guid("{F3B9D4A4-2C55-4F0C-9E2B-6E1E8B2B4C71}");

        /// <summary>The online command category (the Online menu).</summary>
        public static readonly Guid GUIDONLINECOMMANDCATEGORY = new Guid("{DBC388AC-C983-4B9D-B79E-7F955A402815}");

        /// <summary>The set-active-path command.</summary>
        public static readonly Guid GUIDSETACTIVEPATHCOMMAND = new Guid("{87F1CFAA-23AA-4F82-943E-2F7C3FC45844}");

        /// <summary>The help-contents command.</summary>
        public static readonly Guid GUIDHELPCONTENTSCOMMAND = new Guid("{28067B89-77B5-4022-B391-D54A2EA553B4}");
    }
}
