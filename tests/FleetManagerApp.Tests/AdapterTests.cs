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
        /// <summary>
        /// The adapter stand-in; Intercept answers a DTCO request first (null: as usual).
        /// </summary>
        protected sealed class TestAdapter : Adapter
        {
            public TestAdapter() : base("123456")
            {
            }

            public Func<byte[], byte[]> Intercept { get; set; }

            protected override byte[] Dtco(byte[] data)
            {
                return Intercept?.Invoke(data) ?? base.Dtco(data);
            }
        }

        protected readonly TestAdapter _adapter = new TestAdapter();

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
