/*
 * Shows a localized licence page whose Accept button stores the user's acceptance in the app
 * database and then replaces the main page with the menu. Two tap handlers each flip a selection
 * flag on the view model bound to the page, and open the licence address in the browser when that
 * flag turns on. The hardware back button does not leave this page.
 */
using FleetManagerApp.Data;
using FleetManagerApp.Localization;
using FleetManagerApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LicenceAgreementPage : ContentPage
	{
		private LicenceAgreementViewModel _licAgreementViewModel;
		private const string LicenceAgreementLink = "https://www.fleet-vendor.example/licence/AppLicense.html";

        public LicenceAgreementPage()
		{
			InitializeComponent();

			InitLocalization();

			btnAccept.Clicked += OnBtnAcceptClicked;

			_licAgreementViewModel = new LicenceAgreementViewModel();
			this.BindingContext = _licAgreementViewModel;

			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
			// One recognizer is shared by the label and both images, so a tap on any of them
			// toggles the same flag. The browser opens only on the tap that sets the flag to true.
			tapGestureRecognizer.Tapped += (s, e) =>
            {
                _licAgreementViewModel.TermsConditionsSelected = !_licAgreementViewModel.TermsConditionsSelected;
                if (_licAgreementViewModel.TermsConditionsSelected)
                {
                    Device.OpenUri(new Uri(LicenceAgreementLink));
                }
            };
            this.lblLinkLicenceAgreement.GestureRecognizers.Add(tapGestureRecognizer);
            this.imgLicAgr1.GestureRecognizers.Add(tapGestureRecognizer);
            this.imgLicAgr2.GestureRecognizers.Add(tapGestureRecognizer);

            // A new instance is needed here; adding this handler to the first recognizer would
            // make every tap toggle both flags.
            tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                _licAgreementViewModel.PrivacyPolicySelected = !_licAgreementViewModel.PrivacyPolicySelected;
                if (_licAgreementViewModel.PrivacyPolicySelected)
                {
                    Device.OpenUri(new Uri(LicenceAgreementLink));
                }
            };
            this.lblPrivacyPolicy.GestureRecognizers.Add(tapGestureRecognizer);
            this.imgPriPol1.GestureRecognizers.Add(tapGestureRecognizer);
            this.imgPriPol2.GestureRecognizers.Add(tapGestureRecognizer);

        }

		private void InitLocalization()
		{
			//page title
			lblTitle.Text = AppResource.LicenseAgreement;
			lblAgreementHint.Text = AppResource.lblAgreementHint;
			lblLinkLicenceAgreement.Text = AppResource.linkLicenceAgreement;
			lblPrivacyPolicy.Text = AppResource.PrivacyPolicy;
			// ToUpper uses the current culture's casing rules.
			btnAccept.Text = AppResource.btnAccept.ToUpper();
		}

		private async void OnBtnAcceptClicked(object sender, EventArgs e)
		{
			LicenceAgreementEntity licAgreementEntity = new LicenceAgreementEntity();
            licAgreementEntity.Accepted = true;
			// The page swap below runs only after this save finishes, so acceptance is stored
			// before the menu appears.
			await App.Database.SaveLicenceAgreement(licAgreementEntity);

            Application.Current.MainPage = new MenuPage();
        }

		protected override bool OnBackButtonPressed()
		{
			// Returning true marks the back press as handled, so the page stays open.
			return true;
		}
	}
}
