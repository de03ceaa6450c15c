/*
 * Adjacent 16-bit request codes for reading the driver model number and serial number.
 */
namespace NorvoRa {
    internal enum RtexSystemIdCmdTypeCodes : ushort {
        ReadDriverModelNo = 0x0012,
        ReadDriverSerialNo = 0x0013,
    }
}
