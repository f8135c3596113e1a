namespace FleetManagerApp.Interfaces
{
    /// <summary>
    /// Interface service class for thread wathdog to know when start and stop thread
    /// </summary>
    public interface IWatchDogThread
    {
        /// <summary>
        /// Method call when thread watch dog start
        /// </summary>
        void Run();

        /// <summary>
        /// Method call when thread watch dog stop
        /// </summary>
        void Stop();
    }
}
