/*
 * Holds the two agreement ticks of the licence page and derives whether Accept can be pressed.
 * Every change of a tick also announces BtnAcceptEnabled, since that property has no setter of its
 * own to raise the notice.
 */
using System.ComponentModel;

namespace FleetManagerApp.ViewModels
{
    /// <summary>
    /// The two ticks of the licence agreement page; Accept is enabled once both are ticked.
    /// </summary>
    public class LicenceAgreementViewModel : INotifyPropertyChanged
    {
        private bool _termsConditionsSelected;
        private bool _privacyPolicySelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool TermsConditionsSelected
        {
            get
            {
                return _termsConditionsSelected;
            }
            set
            {
                _termsConditionsSelected = value;
                OnPropertyChanged(nameof(TermsConditionsSelected));
                // Without this second notice a bound Accept button would keep its old enabled
                // state, because BtnAcceptEnabled is computed and never set.
                OnPropertyChanged(nameof(BtnAcceptEnabled));
            }
        }

        public bool PrivacyPolicySelected
        {
            get
            {
                return _privacyPolicySelected;
            }
            set
            {
                _privacyPolicySelected = value;
                OnPropertyChanged(nameof(PrivacyPolicySelected));
                OnPropertyChanged(nameof(BtnAcceptEnabled));
            }
        }

        public bool BtnAcceptEnabled
        {
            get
            {
                // True only when both are ticked; unticking either one disables Accept again.
                return _termsConditionsSelected && _privacyPolicySelected;
            }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
