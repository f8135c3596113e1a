/*
 * Binds a status bar to a side-menu view model taken from shared app storage, so every view using
 * that model shows the same Smartlink connection and card indicators. Card-insertion events from
 * the device tool update the card flag, and callers report connection changes through
 * SetConnectedStatus.
 */
namespace FleetManagerApp
{
    using FleetManagerApp.BTInterfaces;
    using FleetManagerApp.DTCOSmartLinkLib;
    using FleetManagerApp.EventsArgs;
    using FleetManagerApp.Localization;
    using FleetManagerApp.Tool;
    using FleetManagerApp.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class StatusBarView : ContentView
    {
        private IBTManager _btManager;

        protected SideMenuViewModel menuModel;

        public StatusBarView()
        {
            InitializeComponent();

            this._btManager = BTManager.Instance;

            // The cast yields null if nothing, or another type, is stored under this key, so a
            // SideMenuViewModel must be stored before this view is created.
            this.menuModel = AppDataStorage.Get(SmartLinkConstants.SIDE_MENU_MODEL) as SideMenuViewModel;

            this.BindingContext = this.menuModel;

            this.lblSLNotConnected.Text = AppResource.SmartlinkIsNotConnected;
            this.lblCardIndicator.Text = AppResource.lblCardIndicator;

            // Check card status 
            DeviceTool.Instance.OnCardInserted += (s, e) =>
            {
                // The model is shared, so this change reaches every view bound to it.
                this.menuModel.IsCardInserted = e.IsInserted;
            };
        }

        public void SetConnectedStatus(bool isConnected)
        {
            this.menuModel.SmartlinkIsConnected = isConnected;
        }
    }
}
