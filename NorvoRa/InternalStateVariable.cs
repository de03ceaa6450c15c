/*
 * Consecutive byte codes 0 to 8. Every name here also appears in RtexMonitorCmdTypeCodes with a
 * different numeric value, so values cannot be cast between the two enums.
 */
namespace NorvoRa {
    internal enum InternalStateVariable : byte {
        PowerSupplyVoltage        = 0x00,
        CommandPositionDeviation  = 0x01,
        ActualSpeed               = 0x02,
        TorqueCommand             = 0x03,
        LoadRatio                 = 0x04,

        CommandPosition = 0x05,
        EncoderpulseSum = 0x06,
        OneRotationData = 0x07,
        MultiRotationData = 0x08
    }
}
