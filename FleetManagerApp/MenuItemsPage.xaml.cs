/*
 * Builds the side menu: a view model holding connection, card and version details is created, put
 * in shared app storage and bound to the page, then kept current by card-insertion and Bluetooth
 * connection events. The menu list is built from localized entries, each opening a page type or
 * running a command, and is rebuilt with the labels when the locale changes. On Android an extra
 * exit entry stops the background threads, closes the device session when a token exists and the
 * link is connected, then clears stored connection data, disconnects and closes the app through
 * DisconnectCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Models;
using FleetManagerApp.Tool;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.EventsArgs;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Localization;
using FleetManagerApp.ViewModels;
using FleetManagerApp.Interfaces;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuItemsPage
    {
        /// <summary>
        /// The same instance is stored in AppDataStorage under SIDE_MENU_MODEL, so other code can
        /// read it and update what this page shows.
        /// </summary>
        public SideMenuViewModel MenuModel;

        private List<MenuPageItem> _menuItems;

        /// <summary>
        /// Exposes the XAML-generated list to code outside the page.
        /// </summary>
        public ListView MenuList { get { return menuList; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuItemsPage()
        {
           

            // Must run first, because InitLocalization and the rest of the constructor use the
            // named XAML elements.
            InitializeComponent();
            InitLocalization();

            if (Device.RuntimePlatform== Device.iOS)
            {
                // The fixed height is set only on iOS, so other platforms keep the layout's own
                // size.
                grid.HeightRequest = 250;
            }

            MenuModel = new SideMenuViewModel()
            {
                SmartlinkIsConnected = false,
                SmartLinkName = "",
                DateOfLastUse = "",
                VRN = "",
                DTCONumber = "",
                DTCOVersion = "",
                AppVersion = "1.0.5",
                SmartLinkVersion = "",
                IsCardInserted = false,
            };
            AppDataStorage.Set(SmartLinkConstants.SIDE_MENU_MODEL, MenuModel);

            Content.BindingContext = MenuModel;

            //card is inserted event
            DeviceTool.Instance.OnCardInserted += (s, e) => { MenuModel.IsCardInserted = e.IsInserted; };

            //smartlink connecting event
            BTManager.Instance.OnConnected += (s, e) => { MenuModel.SmartlinkIsConnected = e.IsConnected; };

            //locale culture uppdate event
            DependencyService.Get<ILocalize>().OnLocaleCultureChanged += (s, e) =>
            {
                InitLocalization();
                // Each title is read from AppResource when its item is created, so the list must
                // be rebuilt to show the new language.
                _menuItems = GetMenuItems();
                menuList.ItemsSource = _menuItems;
                // Index 1 is the language settings entry from GetMenuItems, which always adds at
                // least four items, so this index exists.
                menuList.SelectedItem = _menuItems[1];
            };

            //make a list of menu items
            _menuItems = GetMenuItems();

            //set menu list items 
            menuList.ItemsSource = _menuItems;

        }

        /// <summary>
        /// Set localization labels for GUI items
        /// </summary>
        private void InitLocalization()
        {          
            lblHeader.Text = AppResource.lblCardInserted;
            lblCardIsNotInserted.Text = AppResource.lblCardIndicator;
            lblDtcoNumber.Text = AppResource.lblDtcoNumber;
            lblDtcoVersion.Text = AppResource.lblDtcoVersion;
            lblApplicationVersion.Text = AppResource.lblApplicationVersion;
            lblSmartLinkFirmwareVersion.Text = AppResource.lblSmartLinkFirmwareVersion;
            lblSmartlinkNotConnected.Text = AppResource.SmartlinkIsNotConnected;
        }

        /// <summary>
        /// Makes a list of items in the side meu...
        /// </summary>
        /// <returns></returns>
        public List<MenuPageItem> GetMenuItems()
        {
            // Entries with a TargetType open that page; entries whose TargetType is null rely on
            // their Command instead.
            List<MenuPageItem> menuItems = new List<MenuPageItem>();

            //Devices list
            menuItems.Add(new MenuPageItem() { Title = AppResource.ListOfDevices, TargetType = typeof(DevicesListPage), Command=null});

            //Language settings 
            menuItems.Add(new MenuPageItem() { Title = AppResource.LanguageSettings, TargetType = typeof(LangSettingsPage), Command = null});

            //History view
            menuItems.Add(new MenuPageItem() { Title = AppResource.HistoryOfConnections, TargetType = typeof(HistoryPage), Command = null });

            //License Agreement
            menuItems.Add(new MenuPageItem()
            {
                Title = AppResource.LicenseAgreement,              
                Command = new Command(() => Device.OpenUri(new Uri("https://www.fleetportal.example/license/ConfigurationAppLicense.html"))),
                TargetType = null
            });

            // The exit entry exists only on Android, so other platforms get four items.
            if (Device.RuntimePlatform == Device.Android)
            {
                //Exit event
                menuItems.Add(new MenuPageItem()
                {
                    Title = AppResource.Exit,
                    TargetType = null,
                    Command = new Command(() =>
                    {

                        WatchDogThread.Instance.Stop();
                        CmdQueueThread.Instance.Stop();

                        object token = AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
                        // Without a token or a live link, cleanup runs at once with a null result;
                        // otherwise it runs as the callback of the close-session write.
                        if ((token != null) && (BTManager.Instance.IsConnected))
                        {
                            // The stored token is unboxed as a byte, so it must have been put in
                            // storage as a byte.
                            SmartLinkCmdCloseSession cmdSessionClose = new SmartLinkCmdCloseSession((byte)token);
                            BTManager.Instance.ExecuteWriteCommand(cmdSessionClose, DisconnectCallback);
                        }
                        else
                        {
                            DisconnectCallback(null);
                        }

                    }),
                });
            }

            return menuItems;
        }

        private async void DisconnectCallback(SmartLinkOperationResult operationResult)
        {
            // The operation result is never checked, so stored name, token and PIN are cleared and
            // the app closes whether or not the session close succeeded.
            AppDataStorage.Remove(SmartLinkConstants.SMARTLINK_NAME);
            AppDataStorage.Remove(SmartLinkConstants.SESSION_TOKEN);
            AppDataStorage.Remove(SmartLinkConstants.SMARTLINK_PIN);

            //Disconnects from bluetooth
            BTManager.Instance.Disconnect();

            // close application
            DeviceTool.Instance.CloseApp();
        }
    }
}
