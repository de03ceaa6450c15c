/*
 * State codes stored as a ushort, each with a Description attribute holding display text that can
 * be read through reflection. Boot is 3, which equals Init plus PreOp in bits, so these values
 * must not be tested as flags.
 */
namespace NorvoRa {
    internal enum EsmState : ushort {
        [System.ComponentModel.Description("Init")]
        Init = 0x01,
        [System.ComponentModel.Description("Pre-Operational")]
        PreOp = 0x02,
        [System.ComponentModel.Description("Bootstrap")]
        Boot = 0x03,
        [System.ComponentModel.Description("Safe-Operational")]
        SafeOp = 0x04,
        [System.ComponentModel.Description("Operational")]
        Op = 0x08
    }
}
