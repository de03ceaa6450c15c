/*
 * Alarm categories; Normal has value 0, so an unset field of this type reads as Normal.
 */
namespace NorvoRa {
    internal enum AlarmType {
        Normal,
        Error,
        Warning
    }
}
