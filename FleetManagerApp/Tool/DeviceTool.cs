using FleetManagerApp.Interfaces;
using Xamarin.Forms;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Holds the platform IDeviceTool resolved once through DependencyService.
    /// </summary>
    public static class DeviceTool
    {
        private static IDeviceTool _instance;

        public static IDeviceTool Instance
        {
            get
            {
                return _instance;
            }
        }

        // Static constructor - executes only once
        static DeviceTool()
        {
            _instance = DependencyService.Get<IDeviceTool>();
        }
    }
}
