/*
 * Value-source choices; None has value 0, so an unset field of this type reads as None.
 */
namespace NorvoRa {
    internal enum ValuesSelection {
        None,
        Default,
        FromFile,
        FromDrive,
        Copied
    }
}
