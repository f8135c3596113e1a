/*
 * A language picker page that loads the language list, marks the stored language (or English when
 * none is stored), lets a tap move that single mark, and on save stores the marked language's
 * two-letter code. Saving also puts the setting in the session store and switches the resource
 * culture and the platform locale. Pressing back stops the background threads and closes the app,
 * first sending a close-session command when a session token exists and Bluetooth is connected.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Models;
using FleetManagerApp.Interfaces;
using FleetManagerApp.Localization;
using FleetManagerApp.Extensions;
using FleetManagerApp.Data;
using FleetManagerApp.Tool;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.DTCOSmartLinkLib.Commands;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LangSettingsPage : ContentPage
    {
        /// <summary>
        /// The IsSelected flags on these items are the page's only selection state; the tap handler
        /// sets them and the save handler reads them.
        /// </summary>
        ObservableCollection<LanguageModel> _langsList;
        public LangSettingsPage ()
		{
			InitializeComponent ();
            InitLocalization();
            _langsList = MemberStateList.GetLangs();

            btnSave.Clicked += BtnSave_Clicked;
            // Clearing the list view's own selection means the row highlight does not stay; which
            // language is chosen is shown only through IsSelected.
            listLangs.ItemSelected += (s, e) => { listLangs.SelectedItem = null; };
            listLangs.ItemTapped += ListEnum_ItemTapped;
            listLangs.ItemsSource = _langsList;
            Init();
        }

        private void InitLocalization()
        {
            Title = AppResource.Language;
            btnSave.Text = AppResource.btnSave;
        }

        /// <summary>
        /// Because this is async void, the constructor returns before the stored language is read,
        /// so the mark appears once the database call completes.
        /// </summary>
        private async void Init()
        {
            var currLang = await App.Database.GetAppLangAsync();
            LanguageModel currModel;
            if (currLang == null)
                currModel = _langsList.FirstOrDefault(x => x.LangCode == LanguagesEnum.GB);
            else
            {
                try
                {
                    // If no language's two-letter name matches the stored value, English is marked.
                    currModel = _langsList.FirstOrDefault(x => x.Culture.TwoLetterISOLanguageName == currLang.AppLang)
                        ?? _langsList.FirstOrDefault(x => x.LangCode == LanguagesEnum.GB);
                }
                catch
                {
                    // Any exception while matching the stored code also falls back to the English
                    // item.
                    currModel = _langsList.FirstOrDefault(x => x.LangCode == LanguagesEnum.GB);
                }
            }
            currModel.IsSelected = true;
        }

        /// <summary>
        /// The stored entity is reused when present, so only AppLang changes; for a French culture
        /// the saved value would be "fr".
        /// </summary>
        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            var selected_item = _langsList.FirstOrDefault(x => x.IsSelected);
            if (selected_item != null)
            {
                var langEntity = await App.Database.GetAppLangAsync();

                if (langEntity == null)
                {
                    langEntity = new LangSettingsEntity();
                }
                langEntity.AppLang = selected_item.Culture.TwoLetterISOLanguageName;
                AppSession.Set("current_culture_of_app", langEntity);
                var result = await App.Database.SaveAppLangAsync(langEntity);
                // Only the resource culture and the platform locale change here; this page's title
                // and button text are not set again.
                AppResource.Culture = selected_item.Culture;
                DependencyService.Get<ILocalize>().SetLocale(selected_item.Culture);
            }
        }
        private void ListEnum_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Unmarking the previous item first keeps at most one item marked.
            var last_selected_item = _langsList.FirstOrDefault(x => x.IsSelected);
            if (last_selected_item != null)
                last_selected_item.IsSelected = false;

            var selected_item = e.Item as LanguageModel;
            if (selected_item != null)
            {
                var new_selected_item = _langsList.FirstOrDefault(x => x.LangCode == selected_item.LangCode);
                if (new_selected_item != null)
                    new_selected_item.IsSelected = true;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Both threads are stopped before closing, whichever branch runs below.
            WatchDogThread.Instance.Stop();
            CmdQueueThread.Instance.Stop();
            var sessionID = AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
            if (sessionID != null && BTInterfaces.BTManager.Instance.IsConnected)
            {
                // The session token is read as an object and cast to byte for the command.
                var cmdCloseSession = new SmartLinkCmdCloseSession((byte)sessionID);
                BTInterfaces.BTManager.Instance.ExecuteWriteCommand(cmdCloseSession, (e) =>
                {
                    DeviceTool.Instance.CloseApp();
                });
            }
            else
            {
                DeviceTool.Instance.CloseApp();
            }
            // Returning true stops the default back navigation; the app closes in the write
            // callback, or at once when no session is open.
            return true;
        }
    }
}
