/*
 * Parameter command types: read and write are adjacent codes, while the EEPROM write is 0x0081.
 */
namespace NorvoRa {
    internal enum RtexParameterCmdTypeCodes : ushort {
        ReadParameter  = 0x0010,
        WriteParameter = 0x0011,
        WriteEEPROM    = 0x0081,
    }
}
