using System;
using System.Globalization;

namespace FleetManagerApp.Interfaces
{
    /// <summary>
    /// Interface pour le service de localisation
    /// </summary>
    public interface ILocalize
    {
        /// <summary>
        /// Occurs when [on locale culture changed].
        /// </summary>
        event EventHandler OnLocaleCultureChanged;

        /// <summary>
        /// Gets the current culture information.
        /// </summary>
        /// <returns></returns>
        CultureInfo GetCurrentCultureInfo();

        /// <summary>
        /// Sets the locale.
        /// </summary>
        /// <param name="ci">CultureInfo</param>
        void SetLocale(CultureInfo ci);
    }
}
