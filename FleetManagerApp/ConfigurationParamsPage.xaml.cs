/*
 * Builds a menu page with four collapsible sections, each made of a header button, an image, a
 * label and a hidden list of settings pages. The constructor loads the XAML and then runs
 * InitPageData. InitPageData wires every part of a header to one toggle action, which shows or
 * hides that section's list and restyles the header. All four lists send taps to OnItemTapped.
 * OnItemTapped checks for a stored session token and a BTManager connection, then creates the
 * tapped row's page type by reflection and pushes it onto the navigation stack.
 */
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.Localization;
using FleetManagerApp.Models;
using FleetManagerApp.Tool;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfigurationParamsPage : ContentPage
    {
        public GroupItemModel configModel;

        /// <summary>
        /// Inactive and active image file names come in pairs for the four headers; each toggle
        /// action picks one of its pair from the new visibility of its list.
        /// </summary>
        private readonly string imgConfig_inactive = "config_inactive.png";
        private readonly string imgConfig_active = "config_active.png";
        private readonly string imgWarnings_inactive = "warnings_inactive.png";
        private readonly string imgWarnings_active = "warnings_active.png";
        private readonly string imgVRN_inactive = "vehicle_inactive.png";
        private readonly string imgVRN_active = "vehicle_active.png";
        private readonly string imgLicense_inactive = "licence_inactive.png";
        private readonly string imgLicense_active = "licence_active.png";

        public ConfigurationParamsPage()
        {
            InitializeComponent();
            Title = SmartLinkConstants.COMMON_PAGE_TITLE;
            // Must run after InitializeComponent, because it touches the named controls that the
            // XAML creates.
            InitPageData();
        }

        private void InitPageData()
        {
            // Flips the list's visibility and derives the header style from the new value. For
            // example, with the list hidden (false), a tap sets it to true and gives the header
            // the highlight background, the active image and the light label colour; the next tap
            // reverses all three. Sections toggle independently, so opening this one leaves the
            // others as they are.
            Action actConfig = () =>
            {
                var visible = !listConfig.IsVisible;
                listConfig.IsVisible = visible;

                btnConfig.BackgroundColor = (visible ? Color.FromHex("#7ab0db") : Color.Transparent);
                btnConfig_image.Source = visible ? imgConfig_active : imgConfig_inactive;
                btnConfig_lable.TextColor = (visible ? Color.FromHex("#ffffff") : Color.FromHex("#234d96"));
            };

            // One recognizer is shared by the label and the image, and the button's Clicked also
            // calls actConfig, so tapping any of the three parts of the header toggles the
            // section.
            var tapConfig = new TapGestureRecognizer();
            tapConfig.Tapped += (s, e) =>
            {
                actConfig();
            };

            btnConfig.Clicked += (s, e) =>
            {
                actConfig();
            };

            btnConfig_lable.Text = AppResource.FeatureConfigurations;
            btnConfig_lable.GestureRecognizers.Add(tapConfig);

            btnConfig_image.Source = imgConfig_inactive;
            btnConfig_image.GestureRecognizers.Add(tapConfig);

            // Starts the list hidden so that it matches the inactive image set just above;
            // otherwise the first toggle would hide the list while switching the header to its
            // active style.
            listConfig.IsVisible = false;
            listConfig.ItemTapped += OnItemTapped;
            // Each row pairs a localized title with a page type that OnItemTapped instantiates by
            // reflection, so any type added here must derive from Page and have a public
            // parameterless constructor.
            listConfig.ItemsSource = new List<ParamConfiguration>
            {
                new ParamConfiguration()
                {
                    Title = AppResource.VehicleNetworkMessages,
                    TypeOfPage = typeof(VehicleCANMessagesCfgPage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.DrivingRestingTimeRules,
                    TypeOfPage = typeof(ISORePlusCfgPage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.ChangeActivityByIgnition,
                    TypeOfPage = typeof(ChgActByIgnPage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.CompanyLocalTime,
                    TypeOfPage = typeof(CompanyLocalTimePage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.CustomerLogo,
                    TypeOfPage = typeof(CustomerLogoPage)
                }
            };



            // Same toggle pattern as actConfig, applied to the warnings section's button, image,
            // label and list.
            Action actWarnings = () =>
            {
                var visible = !listWarnings.IsVisible;
                listWarnings.IsVisible = visible;

                btnWarnings.BackgroundColor = (visible ? Color.FromHex("#7ab0db") : Color.Transparent);
                btnWarnings_image.Source = visible ? imgWarnings_active : imgWarnings_inactive;
                btnWarnings_lable.TextColor = (visible ? Color.FromHex("#ffffff") : Color.FromHex("#234d96"));
            };

            var tapWarnings = new TapGestureRecognizer();
            tapWarnings.Tapped += (s, e) =>
            {
                actWarnings();
            };

            btnWarnings.Clicked += (s, e) =>
            {
                actWarnings();
            };

            btnWarnings_lable.Text = AppResource.WarningsReminder;
            btnWarnings_lable.GestureRecognizers.Add(tapWarnings);

            btnWarnings_image.Source = imgWarnings_inactive;
            btnWarnings_image.GestureRecognizers.Add(tapWarnings);

            // Hidden at start for the same reason as listConfig, so the first tap opens the
            // section.
            listWarnings.IsVisible = false;
            listWarnings.ItemTapped += OnItemTapped;
            listWarnings.ItemsSource = new List<ParamConfiguration>
            {
                new ParamConfiguration()
                {
                    Title = AppResource.DriversHoursRulesPrewarningTimeDelay,
                    TypeOfPage = typeof(DriversHourRulesPrewarningPage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.PreOverspeedAlert,
                    TypeOfPage = typeof(PreOverspeedAlertPage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.MandatoryDriverCardDownload,
                    TypeOfPage = typeof(MandatoryDriverCardDownloadPage)
                },
                new ParamConfiguration()
                {
                    Title = AppResource.ExpiryDatesPrewarnings,
                    TypeOfPage = typeof(WarnBeforeExpiryDatesPage)
                }
            };


            // Same toggle pattern, applied to the vehicle registration number section.
            Action actVRN = () =>
            {
                var visible = !listVRN.IsVisible;
                listVRN.IsVisible = visible;

                btnVRN.BackgroundColor = (visible ? Color.FromHex("#7ab0db") : Color.Transparent);
                btnVRN_image.Source = visible ? imgVRN_active : imgVRN_inactive;
                btnVRN_lable.TextColor = (visible ? Color.FromHex("#ffffff") : Color.FromHex("#234d96"));
            };

            var tapVRN = new TapGestureRecognizer();
            tapVRN.Tapped += (s, e) =>
            {
                actVRN();
            };

            btnVRN.Clicked += (s, e) =>
            {
                actVRN();
            };

            btnVRN_lable.Text = AppResource.VehicleRegistrationNumber;
            btnVRN_lable.GestureRecognizers.Add(tapVRN);

            btnVRN_image.Source = imgVRN_inactive;
            btnVRN_image.GestureRecognizers.Add(tapVRN);

            listVRN.IsVisible = false;
            listVRN.ItemTapped += OnItemTapped;
            // This section holds a single row, whose title matches the header label.
            listVRN.ItemsSource = new List<ParamConfiguration>
            {
                new ParamConfiguration()
                {
                    Title = AppResource.VehicleRegistrationNumber,
                    TypeOfPage = typeof(MemberStatePage)
                }
            };


            // Same toggle pattern, applied to the licensed feature section.
            Action actLicense = () =>
            {
                var visible = !listLicense.IsVisible;
                listLicense.IsVisible = visible;

                btnLicense.BackgroundColor = (visible ? Color.FromHex("#7ab0db") : Color.Transparent);
                btnLicense_image.Source = visible ? imgLicense_active : imgLicense_inactive;
                btnLicense_lable.TextColor = (visible ? Color.FromHex("#ffffff") : Color.FromHex("#234d96"));
            };

            var tapLicense = new TapGestureRecognizer();
            tapLicense.Tapped += (s, e) =>
            {
                actLicense();
            };

            btnLicense.Clicked += (s, e) =>
            {
                actLicense();
            };

            btnLicense_lable.Text = AppResource.LicensedFeature;
            btnLicense_lable.GestureRecognizers.Add(tapLicense);

            btnLicense_image.Source = imgLicense_inactive;
            btnLicense_image.GestureRecognizers.Add(tapLicense);

            listLicense.IsVisible = false;
            listLicense.ItemTapped += OnItemTapped;
            // Single-row list; its page type is created in the same way as every other row.
            listLicense.ItemsSource = new List<ParamConfiguration>
            {
                new ParamConfiguration()
                {
                    Title = AppResource.QUARIREXLicenceFeatures,
                    TypeOfPage = typeof(QUARIREXLicencePage)
                }
            };
        }

        /// <summary>
        /// Collapses all four sections in one step: it clears every button background, assigns the
        /// inactive images through each button's Image property and hides every list.
        /// </summary>
        private void DeselectAll()
        {
            btnConfig.BackgroundColor = btnWarnings.BackgroundColor = btnVRN.BackgroundColor = btnLicense.BackgroundColor = Color.Transparent;
            btnConfig.Image = imgConfig_inactive;
            btnWarnings.Image = imgWarnings_inactive;
            btnVRN.Image = imgVRN_inactive;
            btnLicense.Image = imgLicense_inactive;

            listConfig.IsVisible =
            listWarnings.IsVisible =
            listVRN.IsVisible =
            listLicense.IsVisible = false;
        }

        /// <summary>
        /// Shared ItemTapped handler for all four lists; sender identifies which list fired, and
        /// e.Item is the tapped ParamConfiguration.
        /// </summary>
        private async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;

            // Navigation goes ahead only when a session token is stored and BTManager reports a
            // connection; if either is missing, an alert is shown and nothing is opened.
            if (!AppDataStorage.Exists(SmartLinkConstants.SESSION_TOKEN) || !BTManager.Instance.IsConnected)
            {
                await DisplayAlert("",AppResource.ConnectionNotEstablished, "Ok");
                return;
            }

            // Rows come only from the ParamConfiguration lists built in InitPageData, so the cast
            // matches the list contents.
            var item = e.Item as ParamConfiguration;
            if (item.TypeOfPage != null)
            {
                // The try covers both creating the instance and pushing it, so a failure in either
                // step ends in the generic error alert instead of an unhandled exception from this
                // async void handler.
                try
                {
                    // Activator.CreateInstance calls the type's public parameterless constructor
                    // and throws if it has none, which the catch below turns into the error alert.
                    Page page = Activator.CreateInstance(item.TypeOfPage) as Page;
                    await Navigation.PushAsync(page);
                }
                catch
                {
                    await DisplayAlert("", AppResource.Error + ": " + AppResource.InternalError, "Ok");
                }
            }
            else
                await DisplayAlert("", "Item does not have Type of Page", "Ok");
        }
    }
}
