namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Kinds of master device recognised by their identification
    /// </summary>
    public enum DeviceIdentifire
    {
        /// <summary>
        /// EtherCAT master
        /// </summary>
        EtherCAT,

        /// <summary>
        /// EtherNet/IP scanner
        /// </summary>
        EtherNetIP
    }
}
