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
    }
}
