/*
 * Cell data kinds; Undefined has value 0, so an unset field of this type reads as Undefined.
 */
namespace NorvoRa {
    internal enum CustomGenericCellDataType {
        Undefined,
        Range32,
        FixedChoice
    }
}
