namespace Lorvolin.GMProgrammer.GMCommon
{
    /// <summary>
    /// The objects that the program recognises by their device identification or kind.
    /// </summary>
    public enum SpecifiedObject
    {
        /// <summary>The application object.</summary>
        Application,

        /// <summary>The GMPRG controller, online.</summary>
        GMPRG,

        /// <summary>The GMPRG controller, offline.</summary>
        GMPRG_OffLine
    }
}
