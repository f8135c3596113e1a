using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// The DTCO parameter pages, opened from the configuration menu while connected.
    /// </summary>
    public sealed class ParameterPageTests : AdapterTests
    {
        [Fact]
        public void J15_CompanyLocalTimeStepsAndSaves()
        {
            using (var app = new AppHarness())
            {
                StartTests.Accept(app);
                var config = ConnectionTests.Connect(app);
                app.Run(() => AppHarness.Find<Button>(config, "btnConfig").SendClicked());
                app.Run(() => AppHarness.Find<ListView>(config, "listConfig").NotifyRowTapped(3, null));
                var page = app.WaitForPage<CompanyLocalTimePage>();
                var time = AppHarness.Find<Label>(page, "lblDateTime");
                // The page shows the time now (UTC) with the DTCO's offset, +2:00.
                Func<double, bool> shows = hours => !string.IsNullOrEmpty(time.Text) &&
                    Math.Abs((DateTime.ParseExact(time.Text, "MM/dd/yyyy HH:mm", null) - DateTime.UtcNow.AddHours(hours)).TotalMinutes) < 2;
                app.WaitFor(() => shows(2), "time read");

                var plus = AppHarness.Find<Button>(page, "btnPlus");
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
                app.Run(() => plus.SendClicked());
                app.Run(() => AppHarness.Find<Button>(page, "btnSave").SendClicked());
                app.WaitForPage<ConfigurationParamsPage>();
                Assert.Equal(new byte[] { 125 + 30, 125 - 12 }, _adapter[0xFD0E].Skip(6).ToArray());
            }
        }
    }
}
