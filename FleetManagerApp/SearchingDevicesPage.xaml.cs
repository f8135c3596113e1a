/*
 * Shows a waiting screen and asks the user to enable Bluetooth if it is off. After a fixed
 * five-second pause, it replaces the app's main page with the menu page when a stored licence
 * agreement is accepted, and with the licence agreement page otherwise.
 */
namespace FleetManagerApp
{
    using FleetManagerApp.BTInterfaces;
    using FleetManagerApp.Data;
    using FleetManagerApp.Localization;
    using FleetManagerApp.Tool;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using System.Threading.Tasks;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchingDevicesPage : ContentPage
    {
        public SearchingDevicesPage()
        {
            this.InitializeComponent();

            if (!BTManager.Instance.IsEnable)
            {
                BTManager.Instance.IntentEnableBluetooth();
            }

            this.InitLocalization();
            this.Init();
        }

        private void InitLocalization()
        {
            this.lblSearchingForDevice.Text = AppResource.lblSearchingForDevice;
            this.lblDtcoConfig.Text = AppResource.lblDtcoConfig;
        }

        /// <summary>
        /// Async void, so the constructor starts it without awaiting it and the page stays visible
        /// until the page swap happens.
        /// </summary>
        public async void Init()
        {
            await Task.Delay(5000);
            LicenceAgreementEntity result = await App.Database.GetLicenceAgreement();
            // A missing record (null) counts as not accepted, so first launches go to the licence
            // page.
            if (result == null || !result.Accepted)
            {
                App.Current.MainPage = new LicenceAgreementPage();
            }
            else
            {
                App.Current.MainPage = new MenuPage();
            }
        }

    }

}
