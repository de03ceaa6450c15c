/*
 * Named 16-bit object indices, mostly in the 0x1xxx, 0x4xxx and 0x6xxx ranges plus two low values.
 * The entries are not in numeric order: 0x4D00 follows 0x4DA0, and 0x6062 follows 0x60F4.
 */
namespace NorvoRa {
    internal enum EcatObjectIds : ushort {
        ManufacturerDeviceName           = 0x1008,
        StoreParameters                  = 0x1010,
        DiagnosisHistory                 = 0x10F3,
        SelectAlarmAccessoryInformation  = 0x4308,
        OverloadFactor                   = 0x4D29,
        AlarmAccessoryInformation        = 0x4DA0,
        SpecialFunctionStartFlag         = 0x4D00,
        ClearAMPMultiTurnData            = 0x4D01,
        /// <summary>
        /// The six signal indices 0x4F21 to 0x4F26 share their low byte with the monitor codes
        /// 0x0021 to 0x0026 of the same names in RtexMonitorCmdTypeCodes.
        /// </summary>
        LogicalInputSignal               = 0x4F21,
        LogicalOutputSignal              = 0x4F22,
        ExtLogicalInputSignal            = 0x4F23,
        ExtLogicalOutputSignal           = 0x4F24,
        PhysicalInputSignal              = 0x4F25,
        PhysicalOutputSignal             = 0x4F26,

        VelocityActualValue              = 0x606C,
        TorqueDemand                     = 0x6074,
        DcLinkCircuitVoltage             = 0x6079,

        FollowingErrorActualValue        = 0x60F4,
        Positiondemand = 0x6062,
        Encoderincrements = 0x608F,
        /// <summary>
        /// These two low values equal the RtexMonitorCmdTypeCodes values for OneRotationData
        /// (0x0041) and MultiRotationData (0x0043).
        /// </summary>
        Motorrevolutions = 0x0041,
        MultiRotationData=  0x0043,

        CommandPostion=0x6063,
        MotororShaftRevolutions = 0x6091
    }
}
