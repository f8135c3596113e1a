namespace FleetManagerApp.Models
{
    /// <summary>
    /// List of all command options
    /// </summary>
    public enum CmdOption
    {
        /// <summary>
        /// Chooses whether a command is sent as a read or as a write.
        /// </summary>
        Read,
        Write
    }
}
