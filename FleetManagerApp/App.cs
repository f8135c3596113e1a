/*
 * Serves as the application entry point. It lazily opens the configuration database and picks the
 * UI language when constructed. Startup shows the device search page, and resuming returns there
 * when Bluetooth is disconnected and the licence agreement page is not showing. Language choice
 * prefers a stored setting, then the device culture, then English.
 */
using System.Linq;
using Xamarin.Forms;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Models;
using FleetManagerApp.Interfaces;
using FleetManagerApp.Localization;
using FleetManagerApp.Data;
using FleetManagerApp.Tool;
using FleetManagerApp.BTInterfaces;

namespace FleetManagerApp
{
    public partial class App : Application
    {
        #region Variables

        private static DTCOConfigDatabase database;

        public static DTCOConfigDatabase Database
        {
            get
            {
                // The first read creates the database at the path the device tool gives for
                // "DTCOConfig.db3"; later reads reuse that instance.
                if (database == null)
                {
                    database = new DTCOConfigDatabase(DeviceTool.Instance.GetDatabaseFilePath("DTCOConfig.db3"));
                }
                return database;
            }
        }
        #endregion
        #region Constructors

        public App()
        {
            InitializeComponent();
            Init();
        }

        #endregion
        #region Override Voids

        protected override void OnStart()
        {
            //ГЛАВНАЯ СТРАНИЦА
            MainPage = new SearchingDevicesPage();
        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {
            // If a connection is active or the licence page is open, the current page is kept on
            // resume.
            if (!(MainPage is LicenceAgreementPage) && !BTManager.Instance.IsConnected)
            {
                MainPage = new SearchingDevicesPage();
            }
        }

        #endregion
        protected async void Init()
        {
            // On other platforms no language is loaded or applied, so the default culture stays.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS ||
                Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                var currLang = await Database.GetAppLangAsync();
                var langs = MemberStateList.GetLangs();
                var selectedLang = new LanguageModel();
                // With no stored setting, the device culture is kept only if its two-letter code
                // is listed; for example, "xx" with no entry falls to GB. The result is then
                // saved.
                if (currLang == null)
                {
                    selectedLang.Culture = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

                    if (!langs.Any(x => x.Culture.TwoLetterISOLanguageName == selectedLang.Culture.TwoLetterISOLanguageName))
                        selectedLang = langs.FirstOrDefault(x => x.LangCode == LanguagesEnum.GB);
                    Database.SaveAppLangAsync(new LangSettingsEntity()
                    {
                        AppLang = selectedLang.Culture.TwoLetterISOLanguageName
                    });
                }
                else
                {
                    // A stored language that is no longer listed falls back to English.
                    selectedLang = langs.FirstOrDefault(x => x.Culture.TwoLetterISOLanguageName == currLang.AppLang)
                        ?? langs.FirstOrDefault(x => x.LangCode == LanguagesEnum.GB);
                }

                // Sets both the resource lookup culture and the platform locale through ILocalize.
                var culture = selectedLang.Culture;
                AppResource.Culture = culture;
                DependencyService.Get<ILocalize>().SetLocale(culture);
            }
        }
    }
}
