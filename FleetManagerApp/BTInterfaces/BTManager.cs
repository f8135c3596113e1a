/*
 * Holds one IBTManager for the whole app, fetched from the Xamarin.Forms DependencyService once,
 * when the class is first used, and returned unchanged afterward.
 */
using Xamarin.Forms;

namespace FleetManagerApp.BTInterfaces
{
    public static class BTManager
    {
        private static IBTManager _instance;

        public static IBTManager Instance
        {
            get
            {
                return _instance;
            }
        }

        // Static constructor - executes only once
        static BTManager()
        {
            _instance = DependencyService.Get<IBTManager>();

        }
    }
}
