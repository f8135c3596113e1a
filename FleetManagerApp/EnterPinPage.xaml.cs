/*
 * Collects a PIN and hands it to subscribers, or signals cancellation, without navigating itself.
 * As the user types, the entry is reduced to digits and a six-character limit. Submitting builds a
 * SmartLinkPIN and raises OnEnteredPin only when it is valid; otherwise it shows an alert. The
 * cancel button and the hardware back button both raise OnCancelClicked.
 */
using System;
using FleetManagerApp.Localization;
using FleetManagerApp.Tool;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.EventsArgs;
using FleetManagerApp.DTCOSmartLinkLib;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnterPinPage : ContentPage
    {
        /// <summary>
        /// Raised only with a PIN whose Valid flag is true, so subscribers need not re-check it.
        /// </summary>
        public event EventHandler<EnterPinEventArgs> OnEnteredPin;
        public event EventHandler<System.EventArgs> OnCancelClicked;

        public EnterPinPage()
        {
            InitializeComponent();
            InitLocalization();

            if (AppDataStorage.Exists(SmartLinkConstants.SMARTLINK_NAME))
            {
                // The stored name is shown in parentheses, e.g. "Unit1" becomes "(Unit1)"; without
                // a stored value the label keeps its XAML text.
                this.lblSmartLinkName.Text = string.Format("({0})", AppDataStorage.Get(SmartLinkConstants.SMARTLINK_NAME));
            }

            txtPin.TextChanged += OnTxtPinTextChanged;
            this.btnSubmitPin.Clicked += this.BtnSubmitPin_Clicked;
            this.btnCancel.Clicked += (sender, e) =>
            {
                this.OnCancelClicked?.Invoke(this, new System.EventArgs());
            };

            this.txtPin.Focus();
        }

        private void InitLocalization()
        {
            this.Title = AppResource.CommonPageTitle;
            this.lblDtcoConfig.Text = AppResource.lblDtcoConfig;
            this.lblEnterPin.Text = AppResource.lblEnterPin;
            this.txtPin.Placeholder = AppResource.txtPinPlaceholder;
            this.btnSubmitPin.Text = AppResource.btnSubmitPin;
            this.btnCancel.Text = AppResource.btnCancel;
        }

        private void BtnSubmitPin_Clicked(object sender, System.EventArgs e)
        {
            SmartLinkPIN pin = new SmartLinkPIN(this.txtPin.Text);
            // The empty check reads the raw entry text, and the PIN object is built before it.
            if (string.IsNullOrEmpty(this.txtPin.Text) || !pin.Valid)
            {
                this.DisplayAlert("", "The PIN shall contain 6 digits", "Ok");
            }
            else
            {
                var result = new EnterPinEventArgs();
                result.Pin = pin;
                this.OnEnteredPin?.Invoke(this, result);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            this.OnCancelClicked?.Invoke(this, new System.EventArgs());
            // Returning true stops the default back navigation, so closing the page is left to the
            // OnCancelClicked subscriber.
            return true;
        }

        private void OnTxtPinTextChanged(object sender, TextChangedEventArgs e)
        {
            Entry input = sender as Entry;
            string text = input.Text;

            text = Helpers.KeepDigits(text);
            text = Helpers.HandleMaxLengthOfEntry(text, 6);
            // Writing the filtered text back replaces what the user typed.
            input.Text = text;
        }
    }
}
