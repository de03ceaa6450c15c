namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// What GMAppendDeviceForm does with the chosen device
    /// </summary>
    public enum FunctionMode
    {
        /// <summary>
        /// Plug it into the selected slot
        /// </summary>
        Plug
    }
}
