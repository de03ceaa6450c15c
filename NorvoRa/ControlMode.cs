/*
 * Control modes stored as a byte, with consecutive codes 0 to 4 and Unknown set apart at 0xFF.
 */
namespace NorvoRa {
    internal enum ControlMode : byte {
        NoControl = 0x00,
        Torque = 0x01,
        Velocity = 0x02,
        Position = 0x03,
        Fullclosed = 0x04,
        Unknown = 0xff
    }
}
