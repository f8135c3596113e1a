// Stand-in for Android starting the app: what Android does to start it, and no more.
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
            Looper.Loop();
        }
    }
}
