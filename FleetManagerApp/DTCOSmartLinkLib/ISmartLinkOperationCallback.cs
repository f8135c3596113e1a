namespace FleetManagerApp.DTCOSmartLinkLib
{
    /// <summary>
    /// Callback to inform that a command is finished to read
    /// </summary>
    public interface ISmartLinkOperationCallback
    {
        /// <summary>
        /// Informs the is finish.
        /// </summary>
        /// <returns>The is finish.</returns>
        void OnSmartLinkOperationResult();
    }
}
