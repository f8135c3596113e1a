/*
 * Writes info and error messages to the Android system log, every entry under the single tag below
 * so the app's lines can be filtered together.
 */
using FleetManagerApp.Droid.DependencyServices;
using FleetManagerApp.Tool;
using Xamarin.Forms;

[assembly: Dependency(typeof(Logger))]
namespace FleetManagerApp.Droid.DependencyServices
{
    /// <summary>
    /// ILogger to the Android log.
    /// </summary>
    public class Logger : ILogger
    {
        private const string TAG = "FleetManagerApp";

        public void Info(string msg)
        {
            Android.Util.Log.Info(TAG, msg);
        }

        public void Error(string msg)
        {
            Android.Util.Log.Error(TAG, msg);
        }
    }
}
