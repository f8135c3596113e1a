/*
 * Drives the connect, disconnect and exit paths against the test adapter. Helpers tap the first
 * bonded device, type a PIN and wait for the configuration page. The tests then inspect the side
 * menu model kept in AppDataStorage and the frames the adapter recorded in Received. A recorded
 * frame carries the request passed through the adapter from byte 5 on, which is why several checks
 * index f[5] and above. A test may open several AppHarness starts in turn, while the adapter, one
 * per test, keeps running between them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Bluetooth;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.Data;
using FleetManagerApp.Tool;
using FleetManagerApp.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// The connection to the adapter stand-in: J5 J6 J7 J9 J10 J11.
    /// </summary>
    public sealed class ConnectionTests : AdapterTests
    {
        private static readonly byte[] CloseSession = { 0x04, 0, 0xFF, 0x00, 0x01, 0x01 };

        internal static SideMenuViewModel SideMenu
        {
            get
            {
                // The side menu model the app keeps in AppDataStorage; reading it through this
                // property gets the one held by the running start.
                return (SideMenuViewModel)AppDataStorage.Get("Side_Menu_Model");
            }
        }

        internal static void TapDevice(AppHarness app)
        {
            // The device list is the root of the navigation page shown as the menu page's detail.
            // Row 0 is the only bonded device AdapterTests sets up.
            var list = (DevicesListPage)app.Run(() => ((NavigationPage)((MenuPage)Application.Current.MainPage).Detail).RootPage);
            app.Run(() => AppHarness.Find<ListView>(list, "listDevices").NotifyRowTapped(0, null));
        }

        /// <summary>
        /// From the device list, connects with the PIN and waits for the configuration menu.
        /// </summary>
        internal static ConfigurationParamsPage Connect(AppHarness app, string pin = "123456")
        {
            TapDevice(app);
            // Every step runs on the main looper. The method returns only once the configuration
            // page is in front, so a wrong PIN surfaces here as a timeout.
            var pinPage = app.WaitForPage<EnterPinPage>();
            app.Run(() => AppHarness.Find<Entry>(pinPage, "txtPin").Text = pin);
            app.Run(() => AppHarness.Find<Button>(pinPage, "btnSubmitPin").SendClicked());
            return app.WaitForPage<ConfigurationParamsPage>();
        }

        private bool SentCloseSession()
        {
            // Matches a seven-byte frame with these fixed values at bytes 0 and 2 to 5; byte 1 is
            // not compared.
            return _adapter.Received.Any(f => f.Length == 7 && f[0] == 0x04 && f[2] == 0xFF && f[3] == 0 && f[4] == 1 && f[5] == 1);
        }

        private static void Disconnect(AppHarness app, DevicesListPage list)
        {
            app.Run(() =>
            {
                // The cell of row 0 holds a single button, the one that ends the link for that
                // device.
                var cell = (ViewCell)AppHarness.Find<ListView>(list, "listDevices").TemplatedItems[0];
                ((StackLayout)cell.View).Children.OfType<Button>().Single().SendClicked();
            });
        }

        [Fact]
        public void J5_ConnectWithPin()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                TapDevice(app);
                var pinPage = app.WaitForPage<EnterPinPage>();
                Assert.Equal("(SmartLink 4711)", app.Run(() => AppHarness.Find<Label>(pinPage, "lblSmartLinkName").Text));
                var entry = AppHarness.Find<Entry>(pinPage, "txtPin");
                // Letters and signs are dropped as the text is set: "1a2-3" keeps only "123",
                // which has too few digits and is refused on submit.
                app.Run(() => entry.Text = "1a2-3");
                Assert.Equal("123", app.Run(() => entry.Text));
                app.Run(() => AppHarness.Find<Button>(pinPage, "btnSubmitPin").SendClicked());
                app.WaitForLine("ALERT: The PIN shall contain 6 digits");
                app.Run(() => AppHarness.Find<Button>(pinPage, "btnCancel").SendClicked());
                app.WaitForPage<DevicesListPage>();

                // Eight digits are typed, yet the frame asserted below carries ASCII "123456"
                // after a zero byte in bytes 5 to 11, so only six digits reach the adapter.
                Connect(app, "12345678");
                var menu = SideMenu;
                // The versions are filled in after the page appears, so they are waited for rather
                // than asserted at once.
                app.WaitFor(() => menu.SmartLinkVersion == "1.2.3" && menu.DTCOVersion == "4.0.1", "side menu");
                Assert.True(menu.SmartlinkIsConnected);
                Assert.Equal("SmartLink 4711", menu.SmartLinkName);
                // The first ten characters of the last-use stamp are today's date in
                // day.month.year form.
                Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), menu.DateOfLastUse.Substring(0, 10));
                Assert.Equal("B-XY 123", menu.VRN.Trim());
                Assert.Equal("1581.00100001", menu.DTCONumber);
                Assert.Contains(_adapter.Received, f => f[0] == 0x04 && f.Skip(5).Take(7).SequenceEqual(new byte[] { 0, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36 }));
                Assert.Contains(_adapter.Received, f => f[5] == 0x10 && f[6] == 0x85);

                var config = (Page)app.Front;
                app.Run(() => config.Navigation.PopAsync());
                var list = app.WaitForPage<DevicesListPage>();
                Disconnect(app, list);
                app.WaitFor(() => !BTManager.Instance.IsConnected, "disconnect");
                TapDevice(app);
                app.WaitForPage<ConfigurationParamsPage>();
                // Once the link has been ended, tapping the device again goes straight to the
                // configuration page: no PIN page line may follow the first configuration page
                // line.
                Assert.DoesNotContain(app.Lines, l => l.StartsWith("PAGE: EnterPinPage") && Array.IndexOf(app.Lines, l) > Array.IndexOf(app.Lines, "PAGE: ConfigurationParamsPage QUARIREX | DTCO Configuration"));
            }
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                TapDevice(app);
                var pinPage = app.WaitForPage<EnterPinPage>();
                app.Run(() => AppHarness.Find<Entry>(pinPage, "txtPin").Text = "654321");
                app.Run(() => AppHarness.Find<Button>(pinPage, "btnSubmitPin").SendClicked());
                // A wrong PIN shows the alert and returns to the device list instead of opening
                // the configuration page.
                app.WaitForLine("ALERT: INVALID PIN / WRONG PIN");
                app.WaitForPage<DevicesListPage>();
                // The link that the wrong PIN left open does not tear down the retry.
                Connect(app);
            }
            // A slow reply is awaited without keeping a processor busy.
            _adapter.Intercept = d =>
            {
                // Delays by three seconds the reply to requests beginning 0x22 0xF9 0x7E;
                // returning null lets the adapter answer as usual.
                if (d[0] == 0x22 && d[1] == 0xF9 && d[2] == 0x7E)
                {
                    Thread.Sleep(3000);
                }
                return null;
            };
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                Connect(app);
                // Polled on the test thread, because the main looper may be waiting on the delayed
                // reply.
                app.WaitFor(() => _adapter.Received.Any(f => f.Length > 7 && f[5] == 0x22 && f[6] == 0xF9 && f[7] == 0x7E), "VRN read", onMainLooper: false);
                Thread.Sleep(500);
                // The 500 ms pause lets connection work settle, and the next two seconds fall
                // inside the three-second delay. Under one second of process CPU time in that
                // window shows the app is not spinning while it waits.
                var cpu = Process.GetCurrentProcess().TotalProcessorTime;
                Thread.Sleep(2000);
                Assert.True(Process.GetCurrentProcess().TotalProcessorTime - cpu < TimeSpan.FromSeconds(1), "busy while waiting");
                app.WaitFor(() => SideMenu.VRN.Trim() == "B-XY 123", "VRN");
            }
        }

        [Fact]
        public void J6_HistoryListsConnectionsNewestFirst()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                for (int i = 0; i < 21; i++)
                {
                    // Twenty-one older entries plus the new connection make 22 saved, more than
                    // the 20 the history shows.
                    App.Database.SaveConnectedDtcoAsync(new ConnectedDtcoEntity { VRN = "OLD " + i, OnCreated = "01.01.2020 00:00", DTCOVersion = "DTCO 1", DTCONumber = "1" }).Wait();
                }
                Connect(app);
                app.WaitFor(() => App.Database.GetAllConnectedDtcoAsync().Result.Any(e => e.VRN.Trim() == "B-XY 123"), "saved connection", onMainLooper: false);
                // Menu item 2 opens the history page.
                app.SelectMenu(2);
                var history = app.WaitForPage<HistoryPage>();
                app.WaitFor(() => AppHarness.Find<ListView>(history, "listHistory").ItemsSource != null, "history");
                var rows = app.Run(() => AppHarness.Find<ListView>(history, "listHistory").ItemsSource.Cast<ConnectedDtcoEntity>().ToList());
                // Newest first: the new connection leads, then OLD 20, the last of the older
                // entries saved. The two oldest fall off.
                Assert.Equal(20, rows.Count);
                Assert.Equal("B-XY 123", rows[0].VRN.Trim());
                Assert.Equal("DTCO 4.0.1", rows[0].DTCOVersion);
                Assert.Equal("1581.00100001", rows[0].DTCONumber);
                Assert.Equal("OLD 20", rows[1].VRN);
            }
        }

        [Fact]
        public void J7_DisconnectClosesSession()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                var config = Connect(app);
                // Another bonded device's link coming and going leaves this link alone.
                var headset = new TcpListener(IPAddress.Loopback, 0);
                headset.Start();
                Environment.SetEnvironmentVariable("ANDROID_BT_BONDED", "Headset=127.0.0.1:" + ((IPEndPoint)headset.LocalEndpoint).Port);
                var socket = BluetoothAdapter.DefaultAdapter.BondedDevices.Single().CreateRfcommSocketToServiceRecord(null);
                socket.ConnectAsync().Wait();
                socket.Close();
                headset.Stop();
                // An empty call through the looper lets any handling queued there for that link's
                // events run before the state is checked.
                app.Run(() => true);
                Assert.True(BTManager.Instance.IsConnected && SideMenu.SmartlinkIsConnected);

                app.Run(() => config.Navigation.PopAsync());
                var list = app.WaitForPage<DevicesListPage>();
                Disconnect(app, list);
                app.WaitFor(() => !BTManager.Instance.IsConnected && !SideMenu.SmartlinkIsConnected, "disconnected");
                // Ending the link sends the close-session frame and removes the stored session
                // token.
                Assert.True(SentCloseSession());
                Assert.Null(AppDataStorage.Get("SessionToken"));
            }
        }

        [Fact]
        public void J9_ExitWhileConnectedClosesSession()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                Connect(app);
                // Exit while a card slot read awaits its reply: the session is closed only after
                // that reply, so the two replies are not read as one.
                var held = new ManualResetEventSlim();
                bool answered = false;
                // Acts only on the first request beginning 0x22 0xF9 0x30. It signals that the
                // read is under way, then delays the reply by 500 ms before marking it answered.
                _adapter.Intercept = d =>
                {
                    if (d[0] == 0x22 && d[1] == 0xF9 && d[2] == 0x30 && !held.IsSet)
                    {
                        held.Set();
                        Thread.Sleep(500);
                        answered = true;
                    }
                    return null;
                };
                Assert.True(held.Wait(10000));
                // Menu item 4 exits the app. answered must already be true once the selection has
                // run, which shows the exit waited for the held reply before the close-session
                // frame went out.
                app.SelectMenu(4);
                Assert.True(answered);
                app.WaitForExit();
                Assert.True(SentCloseSession());
            }
        }

        [Fact]
        public void J10_CardSlotsShowInSideMenuAndStatusBar()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                var config = Connect(app);
                var indicator = AppHarness.Find<Label>(AppHarness.Find<StatusBarView>(config, "statusBar"), "lblCardIndicator");
                app.WaitFor(() => SideMenu.IsCardInserted && !indicator.IsVisible, "card inserted");
                Assert.Equal(true, AppDataStorage.Get("Curr_Tachograph_Card_is_workshop"));

                // Writing F930 as the device would takes the card out of slot 1, and the app picks
                // the change up through its own polling.
                _adapter[0xF930] = new byte[] { 0x00 };
                app.WaitFor(() => !SideMenu.IsCardInserted && indicator.IsVisible, "card removed");
                Assert.Equal(false, AppDataStorage.Get("Curr_Tachograph_Card_is_workshop"));

                // A value of 1 under F933 puts a card in slot 2: the side menu counts it as
                // inserted, but the workshop flag stays false.
                _adapter[0xF933] = new byte[] { 0x01 };
                app.WaitFor(() => SideMenu.IsCardInserted, "driver card in slot 2");
                Assert.Equal(false, AppDataStorage.Get("Curr_Tachograph_Card_is_workshop"));
            }
        }

        [Fact]
        public void J11_ConfigurationMenuSectionsAndItems()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                var config = Connect(app);
                var list = AppHarness.Find<ListView>(config, "listWarnings");
                // The section list starts hidden. Its button, its image and its label each toggle
                // it, giving shown, hidden, shown.
                Assert.False(app.Run(() => list.IsVisible));
                app.Run(() => AppHarness.Find<Button>(config, "btnWarnings").SendClicked());
                Assert.True(app.Run(() => list.IsVisible));
                app.Tap(AppHarness.Find<Image>(config, "btnWarnings_image"));
                Assert.False(app.Run(() => list.IsVisible));
                app.Tap(AppHarness.Find<Label>(config, "btnWarnings_lable"));
                Assert.True(app.Run(() => list.IsVisible));

                app.Run(() => list.NotifyRowTapped(0, null));
                var page = app.WaitForPage<DriversHourRulesPrewarningPage>();
                app.Run(() => page.Navigation.PopAsync());
                app.WaitForPage<ConfigurationParamsPage>();

                // Once the adapter has cut the link, an item of the configuration menu gives an
                // alert instead of opening a page.
                _adapter.Drop();
                app.WaitFor(() => !BTManager.Instance.IsConnected, "link dropped");
                app.Run(() => list.NotifyRowTapped(1, null));
                app.WaitForLine("ALERT: Connection to the DTCO was not established.");
                Assert.IsType<ConfigurationParamsPage>(app.Front);
            }
        }
    }
}
