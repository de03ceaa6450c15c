/*
 * Top-level command codes stored as bytes, leaving gaps between 0x02, 0x05, 0x06 and 0x0A.
 */
namespace NorvoRa {
    internal enum RtexCmdCodes : byte {
        SystemId  = 0x02,
        Alarm     = 0x05,
        Parameter = 0x06,
        Monitor   = 0x0A
    }
}
