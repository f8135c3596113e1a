/*
 * Drives the app through an AppHarness over its first start, licence consent, Bluetooth checks,
 * device list, language choice, side menu and resume. Each test builds a fresh harness; passing an
 * earlier harness's Home reuses its stored state, which is how the tests check what survives a
 * restart. The constructor resets the Bluetooth environment and locale before every test, and
 * Accept is the shared step that gets past the licence page to the device list. Taps and property
 * reads go through app.Run, while WaitForPage and WaitFor poll for the expected state.
 */
using System;
using System.Linq;
using Android;
using FleetManagerApp.Data;
using FleetManagerApp.Models;
using Xamarin.Forms;
using Xunit;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// The start and the pages without a link: J1 J2 J3 J4 J8 J9 J24.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test starts with the enabled flag
        /// cleared, three bonded devices and an English locale; tests that need otherwise override
        /// these before starting the harness.
        /// </summary>
        public StartTests()
        {
            Environment.SetEnvironmentVariable("ANDROID_BT_ENABLED", null);
            // Entries are name=address pairs separated by semicolons; the headset shows that a
            // device without a SmartLink name is left out of the list in J4.
            Environment.SetEnvironmentVariable("ANDROID_BT_BONDED", "SmartLink 4711=127.0.0.1:1;Headset=127.0.0.1:2;SMARTLINK 99=127.0.0.1:3");
            Java.Util.Locale.Default = new Java.Util.Locale("en_US");
        }

        /// <summary>
        /// Accepts the licence on a first start and returns on the device list.
        /// </summary>
        internal static void Accept(AppHarness app)
        {
            var page = app.WaitForPage<LicenceAgreementPage>();
            // Ticks both boxes, which J2 shows are both needed before accept is enabled.
            app.Tap(AppHarness.Find<Label>(page, "lblLinkLicenceAgreement"));
            app.Tap(AppHarness.Find<Label>(page, "lblPrivacyPolicy"));
            app.Run(() => AppHarness.Find<Button>(page, "btnAccept").SendClicked());
            app.WaitForPage<DevicesListPage>();
        }

        [Fact]
        public void J1_FirstStartShowsLicenceThenMenuOnceAccepted()
        {
            string home;
            using (var app = new AppHarness())
            {
                // The home folder is kept so the second harness starts on the same stored consent.
                home = app.Home;
                var search = app.WaitForPage<SearchingDevicesPage>();
                Assert.Equal("Searching for devices...", app.Run(() => AppHarness.Find<Label>(search, "lblSearchingForDevice").Text));
                app.WaitForPage<LicenceAgreementPage>(8);
                Accept(app);
            }
            using (var app = new AppHarness(home))
            {
                app.WaitForPage<SearchingDevicesPage>();
                // With consent stored, the search leads straight to the device list, hosted inside
                // the menu page.
                app.WaitForPage<DevicesListPage>(8);
                Assert.IsType<MenuPage>(app.Run(() => Application.Current.MainPage));
            }
        }

        [Fact]
        public void J2_LicenceNeedsBothTicksAndStoresConsent()
        {
            using (var app = new AppHarness())
            {
                var page = app.WaitForPage<LicenceAgreementPage>(8);
                var accept = AppHarness.Find<Button>(page, "btnAccept");
                // Accept stays disabled with no ticks, and the back button is consumed rather than
                // leaving the page.
                Assert.False(app.Run(() => accept.IsEnabled));
                Assert.True(app.Run(() => page.SendBackButtonPressed()));

                app.Tap(AppHarness.Find<Label>(page, "lblLinkLicenceAgreement"));
                // One tick is not enough; the second, set here by the image, enables accept.
                Assert.False(app.Run(() => accept.IsEnabled));
                app.Tap(AppHarness.Find<Image>(page, "imgPriPol1"));
                Assert.True(app.Run(() => accept.IsEnabled));
                Assert.Equal(2, app.Lines.Count(l => l == "OPEN https://www.fleet-vendor.example/licence/AppLicense.html"));
                // Nothing is stored until accept is clicked.
                Assert.Null(App.Database.GetLicenceAgreement().Result);

                app.Run(() => accept.SendClicked());
                app.WaitForPage<DevicesListPage>();
                Assert.True(App.Database.GetLicenceAgreement().Result.Accepted);
            }
        }

        [Fact]
        public void J3_BluetoothOffIsEnabledOnRequest()
        {
            // Bluetooth is reported off, so the search page asks Android to enable it and the
            // adapter then reports it on.
            Environment.SetEnvironmentVariable("ANDROID_BT_ENABLED", "0");
            using (var app = new AppHarness())
            {
                app.WaitForPage<SearchingDevicesPage>();
                Assert.Contains("START android.bluetooth.adapter.action.REQUEST_ENABLE", app.Lines);
                Assert.True(BTInterfaces.BTManager.Instance.IsEnable);
            }
        }

        [Fact]
        public void J4_DeviceListShowsSmartLinksAndOpensSettings()
        {
            using (var app = new AppHarness())
            {
                Accept(app);
                var list = (DevicesListPage)app.Front;
                var names = app.Run(() => AppHarness.Find<ListView>(list, "listDevices").ItemsSource.Cast<BTInterfaces.IBTDevice>().Select(d => d.Name).ToArray());
                // Only the two devices named SmartLink, in either case, are listed, in bonded
                // order.
                Assert.Equal(new[] { "SmartLink 4711", "SMARTLINK 99" }, names);
                app.Tap(AppHarness.Find<Label>(list, "lblSettingsApp"));
                Assert.Contains("START android.settings.BLUETOOTH_SETTINGS", app.Lines);
            }
        }

        [Fact]
        public void J8_LanguageIsPickedSavedAndApplied()
        {
            // A first start takes the device locale as the app language when it is supported.
            Java.Util.Locale.Default = new Java.Util.Locale("es_ES");
            string home;
            using (var app = new AppHarness())
            {
                home = app.Home;
                app.WaitForPage<LicenceAgreementPage>(8);
                Assert.Equal("es", App.Database.GetAppLangAsync().Result.AppLang);
            }
            // A fresh home with an unsupported locale falls back to English.
            Java.Util.Locale.Default = new Java.Util.Locale("xx_XX");
            using (var app = new AppHarness())
            {
                Accept(app);
                Assert.Equal("en", App.Database.GetAppLangAsync().Result.AppLang);
                app.SelectMenu(1);
                var page = app.WaitForPage<LangSettingsPage>();
                var langs = app.Run(() => AppHarness.Find<ListView>(page, "listLangs").ItemsSource.Cast<LanguageModel>().ToList());
                // English must be the only selected entry.
                app.WaitFor(() => langs.Where(l => l.IsSelected).Select(l => l.LangCode).SequenceEqual(new[] { DTCOSmartLinkLib.Enums.LanguagesEnum.GB }), "English marked");

                var spanish = langs.Single(l => l.Culture.Name == "es");
                // Tapping the Spanish row and saving stores the code and retranslates the menu
                // without a restart.
                app.Run(() => AppHarness.Find<ListView>(page, "listLangs").NotifyRowTapped(langs.IndexOf(spanish), null));
                app.Run(() => AppHarness.Find<Button>(page, "btnSave").SendClicked());
                app.WaitFor(() => App.Database.GetAppLangAsync().Result.AppLang == "es", "es stored", onMainLooper: false);
                app.WaitFor(() => app.MenuTitle(0) == "Lista de dispositivos", "Spanish menu");
                // Home is taken from the harness that saved Spanish, so the next start reads that
                // choice.
                home = app.Home;
            }
            using (var app = new AppHarness(home))
            {
                var list = app.WaitForPage<DevicesListPage>(8);
                Assert.Equal("Dispositivos disponibles", app.Run(() => AppHarness.Find<Label>(list, "lblAvailableDevices").Text));
                // A stored language that is not listed is taken as English.
                var lang = App.Database.GetAppLangAsync().Result;
                lang.AppLang = "xx";
                App.Database.SaveAppLangAsync(lang).Wait();
            }
            using (var app = new AppHarness(home))
            {
                var list = app.WaitForPage<DevicesListPage>(8);
                // With xx stored, labels and the selected entry are back in English.
                Assert.Equal("Available devices", app.Run(() => AppHarness.Find<Label>(list, "lblAvailableDevices").Text));
                app.SelectMenu(1);
                var page = app.WaitForPage<LangSettingsPage>();
                var langs = app.Run(() => AppHarness.Find<ListView>(page, "listLangs").ItemsSource.Cast<LanguageModel>().ToList());
                app.WaitFor(() => langs.Where(l => l.IsSelected).Select(l => l.LangCode).SequenceEqual(new[] { DTCOSmartLinkLib.Enums.LanguagesEnum.GB }), "English marked");
            }
        }

        [Fact]
        public void J9_SideMenuOpensPagesAndExitCloses()
        {
            using (var app = new AppHarness())
            {
                Accept(app);
                // Menu entries in order: 0 device list, 1 language, 2 history, 3 opens the licence
                // web page, 4 exits.
                app.SelectMenu(2);
                app.WaitForPage<HistoryPage>();
                app.SelectMenu(1);
                app.WaitForPage<LangSettingsPage>();
                app.SelectMenu(0);
                app.WaitForPage<DevicesListPage>();
                app.SelectMenu(3);
                Assert.Contains("OPEN https://www.fleetportal.example/license/ConfigurationAppLicense.html", app.Lines);
                app.SelectMenu(4);
                app.WaitForExit();
            }
            // From each of the first three menu pages the back button closes the app rather than
            // going back to the list.
            foreach (var index in new[] { 0, 1, 2 })
            {
                using (var app = new AppHarness())
                {
                    Accept(app);
                    // Index 0 is the device list itself, already shown after Accept, so no menu
                    // step is needed.
                    if (index > 0)
                    {
                        app.SelectMenu(index);
                        app.WaitFor(() => !(app.Front is DevicesListPage), "page " + index);
                    }
                    var front = app.Front;
                    app.Run(() => front.SendBackButtonPressed());
                    app.WaitForExit();
                }
            }
        }

        [Fact]
        public void J24_ResumeWithoutLinkReturnsToSearch()
        {
            using (var app = new AppHarness())
            {
                app.WaitForPage<LicenceAgreementPage>(8);
                // Resuming during the licence keeps that page; after consent, resuming with no
                // link goes back to the device search.
                app.Run(() => Application.Current.SendResume());
                Assert.IsType<LicenceAgreementPage>(app.Run(() => Application.Current.MainPage));
                Accept(app);
                app.Run(() => Application.Current.SendResume());
                app.WaitForPage<SearchingDevicesPage>();
            }
        }
    }
}
