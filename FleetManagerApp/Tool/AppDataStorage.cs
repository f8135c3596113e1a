using System.Collections.Concurrent;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Thread-safe key-value store shared by the pages and the background threads for the running
    /// app (session token, PIN, adapter name, side menu model).
    /// </summary>
    public static class AppDataStorage
    {
        #region Variables

        private static readonly ConcurrentDictionary<string, object> _values = new ConcurrentDictionary<string, object>();

        #endregion

        #region Methods

        /// <summary>
        /// Gets the value stored under the key, or null when nothing is stored.
        /// </summary>
        public static object Get(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Stores the value under the key, replacing any earlier value.
        /// </summary>
        public static void Set(string key, object value)
        {
            _values[key] = value;
        }

        /// <summary>
        /// Removes the key; a missing key is ignored.
        /// </summary>
        public static void Remove(string key)
        {
            object value;
            _values.TryRemove(key, out value);
        }

        /// <summary>
        /// Tells whether a value is stored under the key.
        /// </summary>
        public static bool Exists(string key)
        {
            return _values.ContainsKey(key);
        }

        #endregion
    }
}
