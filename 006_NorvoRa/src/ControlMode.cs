namespace NorvoRa {
    /// <summary>
    /// Byte-backed so a mode code maps one-to-one onto a single byte; 0xff marks a value outside
    /// the known modes.
    /// </summary>
    internal enum ControlMode : byte {
        NoControl = 0x00,
        TorqueControl = 0x01,
        VelocityControl = 0x02,
        PositionControl = 0x03,
        FullClosedControl = 0x04,
        Unknown = 0xff
    }
}
