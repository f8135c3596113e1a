// Stand-in for Android's Android.Content and Android.App: contexts, intents, receivers,
// activities.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Bluetooth;
using Android.Net;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        private readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        public const string ActionPick = "android.intent.action.PICK";

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; set; }

        /// <summary>
        /// The MIME type is ignored here and never stored, unlike Android's Intent, which keeps it
        /// for resolving the target.
        /// </summary>
        public Intent SetType(string type)
        {
            return this;
        }

        /// <summary>
        /// The flags are ignored and not stored, whereas Android's Intent keeps them and they
        /// change how the activity is launched.
        /// </summary>
        public Intent AddFlags(ActivityFlags flags)
        {
            return this;
        }

        public Intent PutExtra(string name, object value)
        {
            _extras[name] = value;
            return this;
        }

        public object GetParcelableExtra(string name)
        {
            object value;
            return _extras.TryGetValue(name, out value) ? value : null;
        }
    }

    public class IntentFilter
    {
        internal readonly List<string> Actions = new List<string>();

        public void AddAction(string action)
        {
            Actions.Add(action);
        }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class Context
    {
        public const string ConnectivityService = "connectivity";

        private static readonly List<Tuple<BroadcastReceiver, IntentFilter>> _receivers = new List<Tuple<BroadcastReceiver, IntentFilter>>();

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (_receivers)
            {
                _receivers.Add(Tuple.Create(receiver, filter));
            }
        }

        /// <summary>
        /// Delivers the intent to the receivers that registered for its action, on the main
        /// looper, as Android does.
        /// </summary>
        public void SendBroadcast(Intent intent)
        {
            Tuple<BroadcastReceiver, IntentFilter>[] receivers;
            lock (_receivers)
            {
                receivers = _receivers.Where(r => r.Item2.Actions.Contains(intent.Action)).ToArray();
            }
            foreach (var r in receivers)
            {
                new Handler(Looper.MainLooper).Post(() => r.Item1.OnReceive(this, intent));
            }
        }

        /// <summary>
        /// Prints the started activity; the request to enable Bluetooth is answered as a user
        /// accepting it would.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            AndroidHost.Print("START " + intent.Action);
            if (intent.Action == BluetoothAdapter.ActionRequestEnable)
            {
                BluetoothAdapter.DefaultAdapter.Enable();
            }
        }

        /// <summary>
        /// Only the connectivity service exists in this stub; every other name gives null, where
        /// Android returns the matching system service.
        /// </summary>
        public object GetSystemService(string name)
        {
            return name == ConnectivityService ? new ConnectivityManager() : null;
        }
    }
}

namespace Android.App
{
    using Android.Content;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Activity : Context
    {
        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Prints the started activity and posts its result: the gallery returns the picture file
        /// that ANDROID_GALLERY_PICK names, or is cancelled without it.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidHost.Print("START " + intent.Action);
            string picked = intent.Action == Intent.ActionPick ? Environment.GetEnvironmentVariable("ANDROID_GALLERY_PICK") : null;
            var data = picked == null ? null : new Intent(intent.Action) { Data = Android.Net.Uri.Parse(picked) };
            new Handler(Looper.MainLooper).Post(() => OnActivityResult(requestCode, data == null ? Result.Canceled : Result.Ok, data));
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }
}
