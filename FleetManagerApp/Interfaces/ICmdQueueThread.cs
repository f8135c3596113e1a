namespace FleetManagerApp.Interfaces
{
    /// <summary>
    /// Interface for CmdQueueThread
    /// </summary>
    public interface ICmdQueueThread
    {   
        /// <summary>
        /// Method append when thread start
        /// </summary>
        void Run();

        /// <summary>
        /// Method append to stop thread
        /// </summary>
        void Stop();
    }
}
