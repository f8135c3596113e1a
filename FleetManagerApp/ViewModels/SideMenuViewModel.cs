/*
 * Holds the connection state, the adapter and tachograph details and the card state that the side
 * menu and status bar show. Each is a bindable property that raises PropertyChanged on every
 * assignment. All setters go through one generic Set helper, which takes the property's name from
 * the caller.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FleetManagerApp.ViewModels
{
    /// <summary>
    /// What the side menu and the status bar show: the connection, the adapter and the DTCO.
    /// </summary>
    public class SideMenuViewModel : INotifyPropertyChanged
    {
        #region Variables

        private bool _smartlinkIsConnected;
        private string _smartLinkName;
        private string _dateOfLastUse;
        private string _vrn;
        private string _dtcoNumber;
        private string _dtcoVersion;
        private string _appVersion;
        private string _smartLinkVersion;
        private bool _isCardInserted;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// A setter called from a background thread raises PropertyChanged on that same thread.
        /// </summary>
        public bool SmartlinkIsConnected { get { return _smartlinkIsConnected; } set { Set(ref _smartlinkIsConnected, value); } }

        public string SmartLinkName { get { return _smartLinkName; } set { Set(ref _smartLinkName, value); } }

        public string DateOfLastUse { get { return _dateOfLastUse; } set { Set(ref _dateOfLastUse, value); } }

        public string VRN { get { return _vrn; } set { Set(ref _vrn, value); } }

        public string DTCONumber { get { return _dtcoNumber; } set { Set(ref _dtcoNumber, value); } }

        public string DTCOVersion { get { return _dtcoVersion; } set { Set(ref _dtcoVersion, value); } }

        public string AppVersion { get { return _appVersion; } set { Set(ref _appVersion, value); } }

        public string SmartLinkVersion { get { return _smartLinkVersion; } set { Set(ref _smartLinkVersion, value); } }

        public bool IsCardInserted { get { return _isCardInserted; } set { Set(ref _isCardInserted, value); } }

        #endregion

        /// <summary>
        /// CallerMemberName fills name with the calling property, so VRN's setter sends "VRN". The
        /// event fires even when the value is unchanged, so a bound view refreshes on every set.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
