namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Controller models, taken from the project's device
    /// </summary>
    public enum SpecifiedDeviceType
    {
        /// <summary>
        /// Not a known controller
        /// </summary>
        Unknown,

        /// <summary>
        /// AGM1-CSRX16T1 (RTEX)
        /// </summary>
        U3R,

        /// <summary>
        /// AGM1-CSEC16TP (EtherCAT)
        /// </summary>
        U3E,

        /// <summary>
        /// AGM1-CEEC008
        /// </summary>
        U3G,

        /// <summary>
        /// AGM1-CEEC032
        /// </summary>
        U6B,

        /// <summary>
        /// AGM1-CEEC064
        /// </summary>
        U6E
    }
}
