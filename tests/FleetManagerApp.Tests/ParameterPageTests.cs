/*
 * Opens each parameter page from the configuration menu over a connected test adapter. It checks
 * the values read, refused input and the bytes written, read back through the adapter's indexer by
 * parameter id. Many tests then change the adapter's answers, through the indexer or through
 * Intercept for one reply, and reopen the page to see how a refused or unparsed read is shown.
 * Helpers hide the looper: Open connects and taps a menu item, Reopen taps it again from the
 * configuration page, and WaitPastRead waits until a read's reply has been handled.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Models;
using FleetManagerApp.Tool;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// The DTCO parameter pages, opened from the configuration menu while connected.
    /// </summary>
    public sealed class ParameterPageTests : AdapterTests
    {
        /// <summary>
        /// Connects, opens the section of the configuration menu and taps its item.
        /// </summary>
        private static T Open<T>(AppHarness app, string section, string list, int index) where T : Page
        {
            // The start pages are accepted and the app connected before the section is opened.
            StartTests.Accept(app);
            var config = ConnectionTests.Connect(app);
            // The section button shows its list, which must happen before a row of it can be
            // tapped.
            app.Run(() => AppHarness.Find<Button>(config, section).SendClicked());
            app.Run(() => AppHarness.Find<ListView>(config, list).NotifyRowTapped(index, null));
            return app.WaitForPage<T>();
        }

        /// <summary>
        /// Taps the item of the configuration menu's list again and waits for its page.
        /// </summary>
        private static T Reopen<T>(AppHarness app, string list, int index) where T : Page
        {
            // Waits for the configuration page first, because a page just saved or closed may
            // still be in front.
            var config = app.WaitForPage<ConfigurationParamsPage>();
            app.Run(() => AppHarness.Find<ListView>(config, list).NotifyRowTapped(index, null));
            return app.WaitForPage<T>();
        }

        /// <summary>
        /// Waits until the adapter, past its first asked frames, is asked something after the
        /// read of the id, so the app has handled the read's reply.
        /// </summary>
        private void WaitPastRead(AppHarness app, int id, int asked)
        {
            // A read of the id is a recorded frame with 0x22 at byte 5 and the id big-endian in
            // bytes 6 and 7; for 0xFD48 those bytes are FD and 48.
            Func<byte[], bool> read = f => f.Length > 7 && f[5] == 0x22 && (f[6] << 8) + f[7] == id;
            // Only frames after the first asked ones are searched. Counting from the read, a
            // second frame means the app asked for something after it. The empty call through the
            // looper then lets the UI update from the read's reply run before the test checks it.
            app.WaitFor(() => _adapter.Received.Skip(asked).SkipWhile(f => !read(f)).Count() > 1, "read handled", onMainLooper: false);
            app.Run(() => true);
        }

        private const string InternalError = "ALERT: Error: Internal error occurred. Please try again.";

        private static void Tap(AppHarness app, Page page, string button)
        {
            app.Run(() => AppHarness.Find<Button>(page, button).SendClicked());
        }

        /// <summary>
        /// Saves and waits for the page to close.
        /// </summary>
        private static void Save(AppHarness app, Page page)
        {
            // The configuration page returns only when the write succeeds; a refused save keeps
            // the page and times out here.
            Tap(app, page, "btnSave");
            app.WaitForPage<ConfigurationParamsPage>();
        }

        private static void Type(AppHarness app, Page page, string entry, string text)
        {
            app.Run(() => AppHarness.Find<Entry>(page, entry).Text = text);
        }

        private static string Text(AppHarness app, Page page, string entry)
        {
            return app.Run(() => AppHarness.Find<Entry>(page, entry).Text);
        }

        /// <summary>
        /// Types the text, saves and waits for the alert.
        /// </summary>
        private static void Refused(AppHarness app, Page page, string entry, string text, string alert)
        {
            // Save is tapped without waiting for a page, because refused input keeps the page in
            // front.
            Type(app, page, entry, text);
            Tap(app, page, "btnSave");
            app.WaitForLine("ALERT: " + alert);
        }

        private static void Toggle(AppHarness app, Page page, string name, bool on)
        {
            app.Run(() => AppHarness.Find<Switch>(page, name).IsToggled = on);
        }

        private static bool Toggled(AppHarness app, Page page, string name)
        {
            return app.Run(() => AppHarness.Find<Switch>(page, name).IsToggled);
        }

        [Fact]
        public void J12_VehicleNetworkMessagesShowAndSave()
        {
            using (var app = new AppHarness())
            {
                var page = Open<VehicleCANMessagesCfgPage>(app, "btnConfig", "listConfig", 0);
                // Eight pickers, ddlCAN1 to ddlCAN8; a selection in the last one is taken as the
                // sign that the read has been applied.
                var slots = Enumerable.Range(1, 8).Select(i => AppHarness.Find<Picker>(page, "ddlCAN" + i)).ToArray();
                app.WaitFor(() => slots[7].SelectedIndex >= 0, "messages read");
                Assert.Equal(new[] { "Tachograph (0x00FE6C)", "Driver's Identification (0x00FE6B)", "Vehicle Identification (0x00FEEC)", "Unknown" },
                    app.Run(() => slots.Take(4).Select(s => (string)s.SelectedItem).ToArray()));
                // Each slot is stored as ten bytes that begin with the three bytes of the number
                // in its label: "Tachograph (0x00FE6C)" gives 00 FE 6C in slot 1, and after this
                // change the fourth slot, from byte 30, begins 00 FE F2.
                app.Run(() => slots[3].SelectedItem = "Fuel Economy (0x00FEF2)");
                Save(app, page);
                var store = _adapter[0xFD48];
                Assert.Equal(new byte[] { 0x00, 0xFE, 0x6C, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x04, 0x01 }, store.Take(10).ToArray());
                Assert.Equal(new byte[] { 0x00, 0xFE, 0xF2, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x04, 0x01 }, store.Skip(30).Take(10).ToArray());

                // With the messages refused, the pickers stay empty; Save then says so.
                _adapter.Intercept = d => d[0] == 0x22 && d[1] == 0xFD && d[2] == 0x48 ? new byte[] { 0x7F, 0x22, 0x31 } : null;
                // WaitPastRead skips the frames recorded so far, so the read it finds is the one
                // from reopening.
                int asked = _adapter.Received.Length;
                page = Reopen<VehicleCANMessagesCfgPage>(app, "listConfig", 0);
                WaitPastRead(app, 0xFD48, asked);
                Tap(app, page, "btnSave");
                app.WaitForLine(InternalError);
                // The failure keeps the page in front rather than closing it.
                Assert.Same(page, app.Front);
            }
        }

        [Fact]
        public void J13_DrivingRestingTimeRulesShowAndSave()
        {
            using (var app = new AppHarness())
            {
                var page = Open<ISORePlusCfgPage>(app, "btnConfig", "listConfig", 1);
                app.WaitFor(() => Toggled(app, page, "swchCalculation") && Toggled(app, page, "swchAvailability"), "rules read");
                Toggle(app, page, "swchAvailability", false);
                Save(app, page);
                // The switch change is written as the single byte F1 under FDA1.
                Assert.Equal(new byte[] { 0xF1 }, _adapter[0xFDA1]);
            }
        }

        [Fact]
        public void J14_ChangeActivityByIgnitionShowsAndSaves()
        {
            using (var app = new AppHarness())
            {
                var page = Open<ChgActByIgnPage>(app, "btnConfig", "listConfig", 2);
                var slots = new[] { "ddlSlot1On", "ddlSlot2On", "ddlSlot1Off", "ddlSlot2Off" }.Select(n => AppHarness.Find<Picker>(page, n)).ToArray();
                app.WaitFor(() => slots[1].SelectedIndex >= 0, "activities read");
                // The pickers run slot 1 on, slot 2 on, slot 1 off, slot 2 off, and the written
                // bytes follow that order: 00 is Break/rest, 02 Work and 01 Availability, and the
                // third picker, changed to No activity, is written as FA.
                Assert.Equal(new[] { "Break/rest", "Work", "Break/rest", "Availability" }, app.Run(() => slots.Select(s => (string)s.SelectedItem).ToArray()));
                app.Run(() => slots[2].SelectedItem = "No activity");
                Save(app, page);
                Assert.Equal(new byte[] { 0x00, 0x02, 0xFA, 0x01 }, _adapter[0xFE17].Take(4).ToArray());

                // An activity that is not listed leaves its picker empty; Save then says so.
                _adapter[0xFE17] = new byte[] { 0x07, 0x02, 0x00, 0x01, 0, 0, 0, 0 };
                // The first byte, 07, is no listed activity, so slot 1 on stays empty while slot 2
                // on, with 02, is filled. Waiting for that picker shows the read was applied
                // before Save is tapped.
                page = Reopen<ChgActByIgnPage>(app, "listConfig", 2);
                var driverOn = AppHarness.Find<Picker>(page, "ddlSlot2On");
                app.WaitFor(() => driverOn.SelectedIndex >= 0, "activities read again");
                Tap(app, page, "btnSave");
                app.WaitForLine(InternalError);
                Assert.Same(page, app.Front);
            }
        }

        [Fact]
        public void J15_CompanyLocalTimeStepsAndSaves()
        {
            using (var app = new AppHarness())
            {
                var page = Open<CompanyLocalTimePage>(app, "btnConfig", "listConfig", 3);
                var time = AppHarness.Find<Label>(page, "lblDateTime");
                // The page shows the time now (UTC) with the DTCO's offset, +2:00.
                Func<double, bool> shows = hours => !string.IsNullOrEmpty(time.Text) &&
                    Math.Abs((DateTime.ParseExact(time.Text, "MM/dd/yyyy HH:mm", null) - DateTime.UtcNow.AddHours(hours)).TotalMinutes) < 2;
                // The label is parsed as month/day/year hours:minutes and must be within two
                // minutes of UTC now plus the given offset.
                app.WaitFor(() => shows(2), "time read");

                var plus = AppHarness.Find<Button>(page, "btnPlus");
                // Steps are half an hour, as the last check shows. Thirty presses from +2:00 would
                // pass +17:00, so the page stops at +12:00, and 60 presses down stop at -12:00.
                for (int i = 0; i < 30; i++)
                {
                    app.Run(() => plus.SendClicked());
                }
                Assert.True(app.Run(() => shows(12)));
                var minus = AppHarness.Find<Button>(page, "btnMinus");
                for (int i = 0; i < 60; i++)
                {
                    app.Run(() => minus.SendClicked());
                }
                Assert.True(app.Run(() => shows(-12)));
                // One press up from -12:00 leaves -11:30 shown before saving.
                app.Run(() => plus.SendClicked());
                Save(app, page);
                Assert.Equal(new byte[] { 125 + 30, 125 - 12 }, _adapter[0xFD0E].Skip(6).ToArray());

                // A reply that does not parse leaves the page's own time, with no offset.
                _adapter[0xFD0E] = new byte[] { 0x00 };
                // A one-byte reply cannot be parsed as the time, so the page keeps its own clock
                // with no offset, and one press gives UTC plus half an hour.
                int asked = _adapter.Received.Length;
                page = Reopen<CompanyLocalTimePage>(app, "listConfig", 3);
                WaitPastRead(app, 0xFD0E, asked);
                time = AppHarness.Find<Label>(page, "lblDateTime");
                app.Run(() => AppHarness.Find<Button>(page, "btnPlus").SendClicked());
                Assert.True(app.Run(() => shows(0.5)));
            }
        }

        /// <summary>
        /// Writes a white PNG of the size into HOME, drawn on by draw, and has the gallery return it.
        /// </summary>
        private static void Pick(AppHarness app, int width, int height, Action<SKBitmap> draw)
        {
            // A fresh name each time, so a second pick never reuses the file of the first.
            string path = Path.Combine(app.Home, Guid.NewGuid() + ".png");
            using (var bitmap = new SKBitmap(width, height))
            {
                bitmap.Erase(SKColors.White);
                draw(bitmap);
                using (var data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                {
                    File.WriteAllBytes(path, data.ToArray());
                }
            }
            // The gallery the app opens returns the file this variable names.
            Environment.SetEnvironmentVariable("ANDROID_GALLERY_PICK", path);
        }

        /// <summary>
        /// Selects the picture that the gallery returns and decodes what the page then shows.
        /// </summary>
        private static SKBitmap Select(AppHarness app, Page page)
        {
            var image = AppHarness.Find<Image>(page, "imgSpot");
            var shown = app.Run(() => image.Source);
            Tap(app, page, "btnSelectLogo");
            // Compares against the source from before the tap, so the wait ends only when the
            // picked image has replaced it.
            app.WaitFor(() => image.Source != shown, "picture shown");
            return Shown(app, page);
        }

        private static SKBitmap Shown(AppHarness app, Page page)
        {
            var source = (StreamImageSource)app.Run(() => AppHarness.Find<Image>(page, "imgSpot").Source);
            // The page shows a stream source; decoding it gives the pixels the user would see.
            using (var stream = source.Stream(CancellationToken.None).Result)
            {
                return SKBitmap.Decode(stream);
            }
        }

        private static CustomerLogoPage OpenLogo(AppHarness app)
        {
            // Clears any pick left in the process environment by an earlier test, so Upload
            // without a pick finds no image.
            Environment.SetEnvironmentVariable("ANDROID_GALLERY_PICK", null);
            var page = Open<CustomerLogoPage>(app, "btnConfig", "listConfig", 4);
            // The upload button is enabled once the logo read has ended, whether it succeeded or
            // not.
            app.WaitFor(() => AppHarness.Find<Button>(page, "btnUploadLogo").IsEnabled, "logo read");
            return page;
        }

        private static bool IsLogoRequest(byte[] data, byte sid, byte selector)
        {
            // A logo request: the service byte, then FE 19, then the selector byte.
            return data.Length > 3 && data[0] == sid && data[1] == 0xFE && data[2] == 0x19 && data[3] == selector;
        }

        [Fact]
        public void J16_CustomerLogoShowsUploadsAndPrints()
        {
            using (var app = new AppHarness())
            {
                var page = OpenLogo(app);
                // A logo page that was closed does not upload too.
                app.Run(() => page.Navigation.PopAsync());
                page = Reopen<CustomerLogoPage>(app, "listConfig", 4);
                app.WaitFor(() => AppHarness.Find<Button>(page, "btnUploadLogo").IsEnabled, "logo read again");
                // The stand-in's logo: a frame from dot 160 to dot 223, 8 rows high.
                using (var shown = Shown(app, page))
                {
                    // The logo read from the adapter is 384 dots wide and 8 rows high. The pixel
                    // checks hit the frame at dots 160 and 223 and miss it just inside, at 161,
                    // and just outside, at 159.
                    Assert.Equal(new[] { 384, 8 }, new[] { shown.Width, shown.Height });
                    Assert.Equal(new[] { SKColors.Black, SKColors.Black, SKColors.White, SKColors.White },
                        new[] { shown.GetPixel(160, 4), shown.GetPixel(223, 7), shown.GetPixel(161, 4), shown.GetPixel(159, 0) });
                }
                // A 16 by 4 picture, black only at its top-left and bottom-right corners.
                Pick(app, 16, 4, b =>
                {
                    b.SetPixel(0, 0, SKColors.Black);
                    b.SetPixel(15, 3, SKColors.Black);
                });
                using (var picked = Select(app, page))
                {
                    Assert.Equal(new[] { 16, 4 }, new[] { picked.Width, picked.Height });
                }
                Tap(app, page, "btnUploadLogo");
                app.WaitFor(() => AppHarness.Find<Button>(page, "btnUploadLogo").IsEnabled, "logo uploaded");
                Assert.Equal(4, _adapter.LogoHeight);
                // Exactly one write request with selector 01 was sent, which also shows the closed
                // page sent none.
                Assert.Single(_adapter.Received, f => IsLogoRequest(f.Skip(5).ToArray(), 0x2E, 0x01));
                // Each row is centred in the DTCO's 48 bytes: 23 bytes of space, then the picture's 2.
                var rows = Enumerable.Range(0, 4).Select(r => new byte[48]).ToArray();
                // Sixteen pixels pack into 2 bytes, and a row holds 48, so (48 - 2) / 2 = 23 bytes
                // lead. Pixel 0 of row 0 is the high bit of byte 23, 0x80, and pixel 15 of row 3
                // is the low bit of byte 24, 0x01.
                rows[0][23] = 0x80;
                rows[3][24] = 0x01;
                Assert.Equal(rows, Enumerable.Range(0, 4).Select(r => _adapter.LogoRows[r]).ToArray());

                // Print is tried with the workshop flag true and then false. With it, a frame with
                // 31 01 01 52 from byte 5 is sent; without it, only an alert with the size hint
                // shows.
                app.WaitFor(() => AppDataStorage.Get("Curr_Tachograph_Card_is_workshop") is true, "workshop card", onMainLooper: false);
                Tap(app, page, "btnPrint");
                app.WaitFor(() => _adapter.Received.Any(f => f.Length > 8 && f[5] == 0x31 && f[6] == 0x01 && f[7] == 0x01 && f[8] == 0x52), "print routine", onMainLooper: false);
                _adapter[0xF930] = new byte[] { 0x00 };
                app.WaitFor(() => AppDataStorage.Get("Curr_Tachograph_Card_is_workshop") is false, "card out", onMainLooper: false);
                Tap(app, page, "btnPrint");
                app.WaitFor(() => app.Lines.Any(l => l.StartsWith("ALERT: Maximum image size: recommended")), "print hint", onMainLooper: false);
            }
        }

        [Fact]
        public void J16_CustomerLogoRefusesMissingAndTooLargePictures()
        {
            using (var app = new AppHarness())
            {
                var page = OpenLogo(app);
                Tap(app, page, "btnUploadLogo");
                app.WaitForLine("ALERT: Image not found!");

                // The same alert is given both for a picture wider than 384 pixels and for a file
                // over 128 KB.
                const string tooLarge = "ALERT: Image too large! Max image size 128 KB";
                Pick(app, 385, 10, b => b.SetPixel(0, 0, SKColors.Black));
                Select(app, page).Dispose();
                Tap(app, page, "btnUploadLogo");
                app.WaitForLine(tooLarge);
                // Within 384 x 344 pixels, but noise makes the file larger than 128 KB.
                var random = new Random(1);
                // The fixed seed keeps the noise, and so the file size, the same on every run;
                // each pixel gets a random colour with full alpha.
                Pick(app, 300, 300, b =>
                {
                    for (int i = 0; i < 300 * 300; i++)
                    {
                        b.SetPixel(i % 300, i / 300, new SKColor((uint)random.Next() | 0xFF000000));
                    }
                });
                Select(app, page).Dispose();
                Tap(app, page, "btnUploadLogo");
                // Lines are counted rather than matched, because the first alert is already
                // printed.
                app.WaitFor(() => app.Lines.Count(l => l == tooLarge) == 2, "second alert", onMainLooper: false);
                // The logo kept its 8 rows, and no write under FE19 was sent.
                Assert.Equal(8, _adapter.LogoHeight);
                Assert.DoesNotContain(_adapter.Received, f => f.Length > 7 && f[5] == 0x2E && f[6] == 0xFE && f[7] == 0x19);
            }
        }

        [Fact]
        public void J16_CustomerLogoButtonsComeBackAfterAFailedRead()
        {
            using (var app = new AppHarness())
            {
                // The DTCO refuses the logo.
                _adapter.Intercept = d => IsLogoRequest(d, 0x22, 0x01) ? new byte[] { 0x7F, 0x22, 0x31 } : null;
                // OpenLogo still waits for the upload button, so the buttons come back after the
                // refused read, which also shows an error alert.
                var page = OpenLogo(app);
                Assert.Contains(app.Lines, l => l.StartsWith("ALERT: ERROR: "));

                // A logo of no rows cannot be drawn.
                _adapter.Intercept = d => IsLogoRequest(d, 0x22, 0x01) ? new byte[] { 0x62, 0xFE, 0x19, 0x01, 0x00, 0x00 } : null;
                // The page is closed and reopened with a reply of zero rows; only alerts printed
                // after shown count.
                app.Run(() => page.Navigation.PopAsync());
                int shown = app.Lines.Length;
                page = Reopen<CustomerLogoPage>(app, "listConfig", 4);
                app.WaitFor(() => AppHarness.Find<Button>(page, "btnUploadLogo").IsEnabled, "buttons back");
                Assert.Contains(app.Lines.Skip(shown), l => l.StartsWith("ALERT: "));
            }
        }

        [Fact]
        public void J17_DriversHoursPrewarningChecksRangeAndSaves()
        {
            using (var app = new AppHarness())
            {
                var page = Open<DriversHourRulesPrewarningPage>(app, "btnWarnings", "listWarnings", 0);
                // The delay read is 15. Then 61, outside 15 to 60, is refused, and 45 is written
                // as one byte under F992.
                app.WaitFor(() => Text(app, page, "txtDelay") == "15", "delay read");
                Refused(app, page, "txtDelay", "61", "The entered value is out of range! 15 To 60");
                Type(app, page, "txtDelay", "45");
                Save(app, page);
                Assert.Equal(new byte[] { 45 }, _adapter[0xF992]);
            }
        }

        [Fact]
        public void J18_PreOverspeedAlertChecksAndSaves()
        {
            using (var app = new AppHarness())
            {
                var page = Open<PreOverspeedAlertPage>(app, "btnWarnings", "listWarnings", 1);
                app.WaitFor(() => Text(app, page, "txtSeconds") == "5" && Toggled(app, page, "swchAlert"), "alert read");
                // An empty entry and 61 are each refused with their own alert before 20 is saved.
                Refused(app, page, "txtSeconds", "", "The value shall consist from");
                Refused(app, page, "txtSeconds", "61", "The entered value is out of range! 0 To 60");
                Type(app, page, "txtSeconds", "20");
                Save(app, page);
                Assert.Equal(new byte[] { 20 }, _adapter[0xFE03]);
            }
        }

        [Fact]
        public void J19_MandatoryDriverCardDownloadChecksAndSavesBoth()
        {
            using (var app = new AppHarness())
            {
                var page = Open<MandatoryDriverCardDownloadPage>(app, "btnWarnings", "listWarnings", 2);
                app.WaitFor(() => Text(app, page, "txtNextTime") == "30" && Text(app, page, "txtTimeBetween") == "7" && Toggled(app, page, "swchDownloadEnabled"), "values read");
                Refused(app, page, "txtNextTime", "300", "The entered value is out of range! 0 To 249");
                Type(app, page, "txtNextTime", "45");
                // Switched off, the time between downloads is 0 and is written as 250.
                Toggle(app, page, "swchDownloadEnabled", false);
                // Switching download off sets the time between downloads to 0 in the entry, while
                // the byte written under FD3C is 250.
                Assert.Equal("0", Text(app, page, "txtTimeBetween"));
                Save(app, page);
                // Saving also shows an alert beginning with this text, which does not keep the
                // page open.
                Assert.Contains(app.Lines, l => l.StartsWith("ALERT: The administrator of your fleet"));
                Assert.Equal(new byte[] { 45 }, _adapter[0xFD36]);
                Assert.Equal(new byte[] { 250 }, _adapter[0xFD3C]);

                // Replies that do not parse leave the entries as they are, with no alert.
                _adapter[0xFD36] = new byte[0];
                // Both ids now answer with no bytes. Waiting past the read of FD3C, the later of
                // the two, covers both replies.
                _adapter[0xFD3C] = new byte[0];
                int shown = app.Lines.Length;
                int asked = _adapter.Received.Length;
                page = Reopen<MandatoryDriverCardDownloadPage>(app, "listWarnings", 2);
                WaitPastRead(app, 0xFD3C, asked);
                Assert.DoesNotContain(app.Lines.Skip(shown), l => l.StartsWith("ALERT"));
                // The reopened page's entries are left unset, so their text is null.
                Assert.Equal(new string[] { null, null }, new[] { Text(app, page, "txtNextTime"), Text(app, page, "txtTimeBetween") });
            }
        }

        [Fact]
        public void J20_ExpiryDatesPrewarningsCheckAndSave()
        {
            using (var app = new AppHarness())
            {
                var page = Open<WarnBeforeExpiryDatesPage>(app, "btnWarnings", "listWarnings", 3);
                app.WaitFor(() => Text(app, page, "txtPeriodic") == "15", "warnings read");
                Assert.Equal(new[] { "30", "30" }, new[] { Text(app, page, "txtDriver"), Text(app, page, "txtCompany") });
                Assert.True(Toggled(app, page, "swchDriver") && Toggled(app, page, "swchCompany") && Toggled(app, page, "swchPeriodic"));
                // 92 is the upper limit for the periodic warning.
                Refused(app, page, "txtPeriodic", "95", "The entered value is out of range! 0 To 92");
                // Switching a warning off disables its entry, and the warning is written as 250.
                Toggle(app, page, "swchDriver", false);
                Assert.False(app.Run(() => AppHarness.Find<Entry>(page, "txtDriver").IsEnabled));
                Type(app, page, "txtCompany", "45");
                Type(app, page, "txtPeriodic", "10");
                Save(app, page);
                var store = _adapter[0xFD31];
                // Bytes 1, 3 and 4 of FD31 hold driver, company and periodic in that order, as the
                // values 250, 45 and 10 show.
                Assert.Equal(new byte[] { 250, 45, 10 }, new[] { store[1], store[3], store[4] });
            }
        }

        [Fact]
        public void J21_RegistrationNumberAndMemberStateSave()
        {
            using (var app = new AppHarness())
            {
                var page = Open<MemberStatePage>(app, "btnVRN", "listVRN", 0);
                var states = (System.Collections.Generic.IList<MemberStateModel>)AppHarness.Find<ListView>(page, "listEnum").ItemsSource;
                // The number read is padded with spaces to 13 characters: "B-XY 123" and five
                // spaces.
                app.WaitFor(() => Text(app, page, "txtNumber") == "B-XY 123     " && states.Where(s => s.IsSelected).Select(s => s.StateCode).SequenceEqual(new[] { MemberStateCodeEnum.D }), "VRN and state read");
                // An empty number is refused with the length alert, and typed lower case is shown
                // in upper case.
                Refused(app, page, "txtNumber", "", "Maximum 14 characters");
                Type(app, page, "txtNumber", "m-ab 42");
                Assert.Equal("M-AB 42", Text(app, page, "txtNumber"));
                int france = states.IndexOf(states.Single(s => s.StateCode == MemberStateCodeEnum.F));
                app.Run(() => AppHarness.Find<ListView>(page, "listEnum").NotifyRowTapped(france, null));
                Save(app, page);
                Assert.Equal("M-AB 42", ConnectionTests.SideMenu.VRN);
                // Written as 01, then the number padded to 13 ASCII characters: "M-AB 42" and six
                // spaces. The member state follows as a write of its own ASCII code, waited for
                // off the looper.
                Assert.Equal(new byte[] { 0x01 }.Concat(Encoding.ASCII.GetBytes("M-AB 42      ")), _adapter[0xF97E]);
                app.WaitFor(() => Encoding.ASCII.GetString(_adapter[0xF97D]) == "F", "member state written", onMainLooper: false);

                // A refused member state is reported, and the page stays.
                _adapter.Intercept = d => d[0] == 0x2E && d[1] == 0xF9 && d[2] == 0x7D ? new byte[] { 0x7F, 0x2E, 0x31 } : null;
                page = Reopen<MemberStatePage>(app, "listVRN", 0);
                states = (System.Collections.Generic.IList<MemberStateModel>)AppHarness.Find<ListView>(page, "listEnum").ItemsSource;
                app.WaitFor(() => states.Any(s => s.IsSelected && s.StateCode == MemberStateCodeEnum.F), "state read again");
                // Row 0 selects another state, so Save must write it and meets the refusal.
                app.Run(() => AppHarness.Find<ListView>(page, "listEnum").NotifyRowTapped(0, null));
                Tap(app, page, "btnSave");
                app.WaitFor(() => app.Lines.Any(l => l.StartsWith("ALERT: ERROR: ")), "refusal shown", onMainLooper: false);
                Assert.Same(page, app.Front);
            }
        }

        [Fact]
        public void J22_LicenceCodeRefusedAndSwitchesWritten()
        {
            using (var app = new AppHarness())
            {
                var page = Open<QUARIREXLicencePage>(app, "btnLicense", "listLicense", 0);
                app.WaitFor(() => Toggled(app, page, "swchShowCounter") && Toggled(app, page, "swchEnableDownload"), "switches read");
                // Four digits are refused, as outside the eight-digit range.
                Refused(app, page, "txtLicence", "1234", "Licence range: '00000000'..'99999999'");
                var menu = ConnectionTests.SideMenu;
                // With the card out, a well-formed code is refused for lack of access; a card put
                // back in slot 1 lets the next save try it.
                _adapter[0xF930] = new byte[] { 0x00 };
                app.WaitFor(() => !menu.IsCardInserted, "card out", onMainLooper: false);
                Refused(app, page, "txtLicence", "12345678", "Security access denied, no more functionality available");
                _adapter[0xF930] = new byte[] { 0x02 };
                app.WaitFor(() => menu.IsCardInserted, "card in", onMainLooper: false);
                Toggle(app, page, "swchShowCounter", false);
                Toggle(app, page, "swchEnableDownload", false);
                Tap(app, page, "btnSave");
                // The code itself is rejected, but the switch changes are still written: 00 under
                // FD39 and the four bytes under FD87.
                app.WaitForLine("ALERT: ERROR: Invalid key");
                Assert.Equal(new byte[] { 0xFF, 0xFF, 0xF5, 0xD1 }, _adapter[0xFD87]);
                Assert.Equal(new byte[] { 0x00 }, _adapter[0xFD39]);
                Assert.IsType<QUARIREXLicencePage>(app.Front);
            }
        }
    }
}
