namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// The kind of motion task a new project gets
    /// </summary>
    public enum TaskDefault
    {
        /// <summary>
        /// Cyclic motion task
        /// </summary>
        MOTION,

        /// <summary>
        /// Motion task started by the controller's cyclic interrupt
        /// </summary>
        INTERACTION_MOTION
    }
}
