using Xamarin.Forms;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Holds the platform ILogger resolved once through DependencyService.
    /// </summary>
    public static class LoggerSingleton
    {
        private static ILogger _instance;

        public static ILogger LoggerInstance
        {
            get
            {
                return _instance;
            }
        }

        // Static constructor - executes only once
        static LoggerSingleton()
        {
            _instance = DependencyService.Get<ILogger>();
        }
    }
}
