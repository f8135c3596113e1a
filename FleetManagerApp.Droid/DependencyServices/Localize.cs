/*
 * Reads the phone's Android locale as a .NET culture. Also applies a chosen culture to the current
 * thread and to threads started later, then announces the change.
 */
using System;
using System.Globalization;
using System.Threading;
using FleetManagerApp.Droid.DependencyServices;
using FleetManagerApp.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(Localize))]
namespace FleetManagerApp.Droid.DependencyServices
{
    /// <summary>
    /// The phone's culture from the Android locale, and the app's culture.
    /// </summary>
    public class Localize : ILocalize
    {
        public event EventHandler OnLocaleCultureChanged;

        public CultureInfo GetCurrentCultureInfo()
        {
            // Android writes the locale as en_US; .NET wants en-US.
            string name = Java.Util.Locale.Default.ToString().Replace("_", "-");
            try
            {
                return new CultureInfo(name);
            }
            catch (CultureNotFoundException)
            {
                // When .NET rejects the full name, only the language part before the first hyphen
                // is tried, so a name such as xx-YY falls back to xx.
                return new CultureInfo(name.Split('-')[0]);
            }
        }

        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            // These two cover threads that have not set a culture of their own, which the two
            // lines above do not reach.
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
            // Raised only after all four cultures are set, so handlers that reload texts read the
            // new culture.
            OnLocaleCultureChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
