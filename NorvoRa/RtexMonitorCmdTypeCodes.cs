/*
 * Monitor request codes in 16 bits, with all values distinct. Listing order carries no meaning:
 * for example, CommandPosition at 0x0004 appears after PowerSupplyVoltage at 0x0069.
 */
namespace NorvoRa {
    internal enum RtexMonitorCmdTypeCodes : ushort {
        CommandPositionDeviation = 0x0001,
        ActualSpeed = 0x0005,
        TorqueCommand = 0x0006,
        LoadRatio = 0x0012,
        LogicalInputSignal = 0x0021,
        LogicalOutputSignal = 0x0022,
        ExtInputSignal = 0x0023,
        ExtOutputSignal = 0x0024,
        PhysicalInputSignal = 0x0025,
        PhysicalOutputSignal = 0x0026,
        PowerSupplyVoltage = 0x0069,
        CommandPosition    = 0x0004,
        EncoderpulseSum = 0x0047,
        OneRotationData = 0x0041,
        MultiRotationData = 0x0043,
    }
}
