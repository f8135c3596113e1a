/*
 * Sets up a Xamarin.Forms page and fills its two labels with localized resource text when the page
 * is constructed.
 */
using FleetManagerApp.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class FirmwareUpgradePage : ContentPage
    {

        public FirmwareUpgradePage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the labels it sets are created by the
            // XAML load.
            InitLocalization();
        }

        private void InitLocalization()
        {
            lblDtcoConfig.Text = AppResource.lblDtcoConfig;
            lblUpgradeStatus.Text = AppResource.lblUpgradeStatus;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning false marks the back press as unhandled, so the platform's default back
            // navigation still runs.
            return false;
        }
    }
}
