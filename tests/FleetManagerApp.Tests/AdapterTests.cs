using System;
using SmartLinkDevice;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// Tests with the adapter stand-in started in-process on a free port and bonded as
    /// "SmartLink 4711".
    /// </summary>
    public abstract class AdapterTests : IDisposable
    {
        protected readonly Adapter _adapter = new Adapter("123456");

        protected AdapterTests()
        {
            _adapter.Start();
            Environment.SetEnvironmentVariable("ANDROID_BT_ENABLED", null);
            Environment.SetEnvironmentVariable("ANDROID_BT_BONDED", "SmartLink 4711=127.0.0.1:" + _adapter.Port);
            // No portal answers unless a test starts one.
            Environment.SetEnvironmentVariable("FLEET_PORTAL_URL", "http://127.0.0.1:1");
            Java.Util.Locale.Default = new Java.Util.Locale("en_US");
        }

        public void Dispose()
        {
            _adapter.Stop();
        }
    }
}
