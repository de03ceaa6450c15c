/*
 * Byte command identifiers for SDO read (1) and write (2); zero is not a named value.
 */
namespace NorvoRa {
    internal enum EcatCmdIds : byte {
        SdoRead = 1,
        SdoWrite = 2,
    }
}
