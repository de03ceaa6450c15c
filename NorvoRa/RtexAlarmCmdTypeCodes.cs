/*
 * Alarm command types in 16 bits. The four accessory-information reads use consecutive codes, each
 * equal to 0xA0 plus its trailing digit, for example 3 gives 0xA3.
 */
namespace NorvoRa {
    internal enum RtexAlarmCmdTypeCodes : ushort {
        ReadAlarm           = 0x00,
        ClearAlarm          = 0x01,
        ClearAlarmHistory   = 0x11,
        ReadAlarmAccessoryInformation0  = 0xa0,
        ReadAlarmAccessoryInformation1  = 0xa1,
        ReadAlarmAccessoryInformation2  = 0xa2,
        ReadAlarmAccessoryInformation3  = 0xa3
    }
}
