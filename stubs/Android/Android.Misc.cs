// Stand-in for Android's small services: the log, network state, settings actions, Java's UUID
// and Locale.
using System;
using System.Globalization;

namespace Android.Util
{
    /// <summary>
    /// The Android log: lines go to standard error, as logcat would show them.
    /// </summary>
    public static class Log
    {
        public static int Info(string tag, string msg)
        {
            Console.Error.WriteLine("I/" + tag + ": " + msg);
            return 0;
        }

        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine("E/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Net
{
    public class NetworkInfo
    {
        public bool IsConnected { get; internal set; }
    }

    /// <summary>
    /// A file's address, as the gallery returns it.
    /// </summary>
    public sealed class Uri
    {
        public string Path { get; private set; }

        public static Uri Parse(string uriString)
        {
            return new Uri { Path = uriString };
        }
    }

    /// <summary>
    /// This machine counts as online.
    /// </summary>
    public class ConnectivityManager
    {
        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo() { IsConnected = true };
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
    }
}

namespace Java.Util
{
    public sealed class UUID
    {
        private readonly Guid _value;

        private UUID(Guid value)
        {
            _value = value;
        }

        public static UUID FromString(string name)
        {
            return new UUID(Guid.Parse(name));
        }

        public override string ToString()
        {
            return _value.ToString();
        }
    }

    /// <summary>
    /// The phone's locale; its default comes from the machine's LANG (en_US when unset).
    /// </summary>
    public sealed class Locale
    {
        private readonly string _name;

        public Locale(string name)
        {
            _name = name;
        }

        public static Locale Default { get; set; } = new Locale(DefaultName());

        private static string DefaultName()
        {
            string lang = System.Environment.GetEnvironmentVariable("LANG");
            if (string.IsNullOrEmpty(lang) || lang == "C" || lang.StartsWith("C.") || lang == "POSIX")
            {
                return "en_US";
            }
            return lang.Split('.')[0];
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
