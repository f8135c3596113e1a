// Stand-in for Android starting the app: what Android does to start it, and the phone's screen
// and touch: each line typed on standard input goes to the main looper (Android.Screen).
using System;
using System.Threading;
using Android;
using Android.OS;
using FleetManagerApp.Droid;

namespace AndroidLauncher
{
    public static class Program
    {
        public static void Main()
        {
            Looper.Prepare();
            new MainActivity().OnCreate(null);
            var main = new Handler(Looper.MainLooper);
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string typed = line;
                    main.Post(() => Screen.Touch(typed));
                }
            }) { IsBackground = true }.Start();
            Looper.Loop();
        }
    }
}
