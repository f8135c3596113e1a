// Stand-in for the Android host (not Android's API): what this machine prints of the app's run.
using System;
using System.Collections.Generic;

namespace Android
{
    /// <summary>
    /// The lines the stand-in prints (pages, alerts, opened addresses, started activities), kept
    /// for tests to read.
    /// </summary>
    public static class AndroidHost
    {
        private static readonly List<string> _lines = new List<string>();

        public static void Print(string line)
        {
            lock (_lines)
            {
                _lines.Add(line);
            }
            Console.WriteLine(line);
        }

        /// <summary>
        /// The page in front, as the platform last printed it.
        /// </summary>
        public static object FrontPage { get; internal set; }

        public static string[] Lines
        {
            get
            {
                lock (_lines)
                {
                    return _lines.ToArray();
                }
            }
        }
    }
}
