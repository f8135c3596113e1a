using System.Collections.Concurrent;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Values kept for the current run of the app, such as the chosen culture.
    /// </summary>
    public static class AppSession
    {
        #region Variables

        private static readonly ConcurrentDictionary<string, object> _values = new ConcurrentDictionary<string, object>();

        #endregion

        #region Methods

        /// <summary>
        /// Stores the value under the key, replacing any earlier value.
        /// </summary>
        public static void Set(string key, object value)
        {
            _values[key] = value;
        }

        #endregion
    }
}
