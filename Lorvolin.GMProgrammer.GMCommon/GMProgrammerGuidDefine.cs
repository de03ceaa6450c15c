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

        /// <summary>The language model service provider.</summary>
        public static readonly Guid GUIDSERVICEPROVIDER = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B10}");

        /// <summary>The application object.</summary>
        public static readonly Guid GUIDAPPLICATIONOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B02}");

        /// <summary>The GVL object.</summary>
        public static readonly Guid GUIDGVLOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B03}");

        /// <summary>The library manager object.</summary>
        public static readonly Guid GUIDLIBMANOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B04}");

        /// <summary>The POU object.</summary>
        public static readonly Guid GUIDPOUOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B05}");

        /// <summary>The task configuration object.</summary>
        public static readonly Guid GUIDTASKCONFIGOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B06}");

        /// <summary>The task object.</summary>
        public static readonly Guid GUIDTASKOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B07}");

        /// <summary>The task configuration object's factory.</summary>
        public static readonly Guid GUIDTASKCONFIGOBJECTFACTORY = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B08}");

        /// <summary>The folder object.</summary>
        public static readonly Guid GUIDFOLDEROBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B09}");

        /// <summary>The trace object.</summary>
        public static readonly Guid GUIDTRACEOBJECT = new Guid("{3C1E9A57-4D0B-4E7A-9B41-6F0D2A1C5B0A}");

        /// <summary>The device navigator (its view factory).</summary>
        public static readonly Guid GUIDDEVICENAVIGATORFACTORY = new Guid("{7A4F2C1D-8B3E-4E59-A0D2-5C6B7E8F9A10}");

        /// <summary>The project command category.</summary>
        public static readonly Guid GUIDPROJECTCOMMANDCATEGORY = new Guid("{7A4F2C1D-8B3E-4E59-A0D2-5C6B7E8F9A11}");
    }
}
