/*
 * Checks the firmware upgrade offered after connecting. A local portal serves an image and its
 * version, and the app compares that version with the adapter's. When the image is newer and
 * valid, the app sends it in frames whose first byte is UPGRADE, then returns to the search page.
 */
using System;
using System.Linq;
using FirmwareServer;
using FleetManagerApp.BTInterfaces;
using Xamarin.Forms;
using Xunit;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// The firmware upgrade from the portal after connecting: J23.
    /// </summary>
    public sealed class FirmwareUpgradeTests : AdapterTests
    {
        private const byte UPGRADE = 0x03;

        /// <summary>
        /// Starts the portal with the image and its version, connects and returns the portal.
        /// </summary>
        private static Portal Connect(AppHarness app, byte[] image, string version)
        {
            // The portal's address replaces the unreachable default set by AdapterTests. The PIN
            // is submitted without waiting for a page, because an upgrade may come up in place of
            // the configuration page.
            var portal = new Portal(image, version);
            portal.Start();
            Environment.SetEnvironmentVariable("FLEET_PORTAL_URL", "http://127.0.0.1:" + portal.Port);
            StartTests.Accept(app);
            ConnectionTests.TapDevice(app);
            var pinPage = app.WaitForPage<EnterPinPage>();
            app.Run(() => AppHarness.Find<Entry>(pinPage, "txtPin").Text = "123456");
            app.Run(() => AppHarness.Find<Button>(pinPage, "btnSubmitPin").SendClicked());
            return portal;
        }

        /// <summary>
        /// Waits for the upgrade page to show and then the search page.
        /// </summary>
        private static void WaitForUpgradeThenSearch(AppHarness app)
        {
            // Only search page lines after the first upgrade page line count. The wait is polled
            // off the main looper and allows 30 seconds.
            app.WaitFor(() => app.Lines.SkipWhile(l => !l.StartsWith("PAGE: FirmwareUpgradePage")).Any(l => l.StartsWith("PAGE: SearchingDevicesPage")), "search page", 30, false);
        }

        [Fact]
        public void J23_NewerFirmwareIsSentToTheAdapter()
        {
            using (var app = new AppHarness())
            {
                var image = Portal.MakeImage("010204", 1000);
                var portal = Connect(app, image, "010204");
                WaitForUpgradeThenSearch(app);
                // The whole image reached the adapter, and the app then ended the link.
                Assert.Equal(image, _adapter.UpgradeImage);
                Assert.Contains(portal.Requests, r => Uri.UnescapeDataString(r).Contains("\"Key\":10203"));
                Assert.False(BTManager.Instance.IsConnected);
                portal.Stop();
            }
        }

        [Fact]
        public void J23_UpgradeCutOffEndsOnce()
        {
            using (var app = new AppHarness())
            {
                var portal = Connect(app, Portal.MakeImage("010204", 256 * 1024), "010204");
                // The link is cut as soon as the first block frame arrives; with a 256 KB image,
                // the transfer is still under way.
                app.WaitFor(() => _adapter.Received.Any(f => f[0] == UPGRADE && f[5] == 0x01), "first block", 30, false);
                _adapter.Drop();
                WaitForUpgradeThenSearch(app);
                // The extra 2.5 s gives a second return to the search page time to appear. Exactly
                // one must exist, and the adapter holds no completed image.
                System.Threading.Thread.Sleep(2500);
                Assert.Single(app.Lines.SkipWhile(l => !l.StartsWith("PAGE: FirmwareUpgradePage")), l => l.StartsWith("PAGE: SearchingDevicesPage"));
                Assert.Null(_adapter.UpgradeImage);
                portal.Stop();
            }
        }

        [Fact]
        public void J23_SameVersionOrInvalidImageSendsNoBlock()
        {
            using (var app = new AppHarness())
            {
                // Same version, 010203: the portal is asked once and the configuration page stays.
                var portal = Connect(app, Portal.MakeImage("010203", 1000), "010203");
                app.WaitForPage<ConfigurationParamsPage>();
                app.WaitFor(() => portal.Requests.Length == 1, "version request", onMainLooper: false);
                System.Threading.Thread.Sleep(500);
                Assert.IsType<ConfigurationParamsPage>(app.Front);
                portal.Stop();
            }
            using (var app = new AppHarness())
            {
                var image = Portal.MakeImage("010204", 1000);
                // Flipping the first byte makes the image invalid, yet the app still shows the
                // upgrade page and goes back to search.
                image[0] ^= 0xFF;
                var portal = Connect(app, image, "010204");
                WaitForUpgradeThenSearch(app);
                portal.Stop();
            }
            // These checks cover both starts: no upgrade frame was sent in either.
            Assert.DoesNotContain(_adapter.Received, f => f[0] == UPGRADE);
            Assert.Null(_adapter.UpgradeImage);
        }
    }
}
