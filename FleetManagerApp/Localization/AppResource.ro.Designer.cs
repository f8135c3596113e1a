namespace FleetManagerApp.Localization {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Clasă de resurse cu scop de tip indexat etc.
    /// </summary>
    // Această clasă a fost generată automat de clasa StronglyTypedResourceBuilder
    // cu ajutorul unui instrument, cum ar fi ResGen sau Visual Studio.
    // Pentru a adăuga sau a elimina un membru, editaţi fişierul .ResX şi apoi rulaţi din nou ResGen
    // cu opţiunea /str sau recompilaţi proiectul VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class AppResource_ro {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResource_ro() {
        }
        
        /// <summary>
        ///   Returnează ResourceManager-ul cu cache utilizat de această clasă.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FleetManagerApp.Localization.AppResource.ro", typeof(AppResource_ro).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Înlocuieşte proprietatea CurrentUICulture a threadului curent pentru toate
        ///   căutările de resurse utilizând această clasă de resurse cu scop de tip indexat.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Caută un şir localizat similar cu ACCEPT.
        /// </summary>
        internal static string btnAccept {
            get {
                return ResourceManager.GetString("btnAccept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu CANCEL.
        /// </summary>
        internal static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu DISCONNECT.
        /// </summary>
        internal static string btnDisconnect {
            get {
                return ResourceManager.GetString("btnDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu MiN.
        /// </summary>
        internal static string btnMin {
            get {
                return ResourceManager.GetString("btnMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu PRINT.
        /// </summary>
        internal static string btnPrint {
            get {
                return ResourceManager.GetString("btnPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu SAVE.
        /// </summary>
        internal static string btnSave {
            get {
                return ResourceManager.GetString("btnSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu SELECT LOGO.
        /// </summary>
        internal static string btnSelectLogo {
            get {
                return ResourceManager.GetString("btnSelectLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu SUBMIT.
        /// </summary>
        internal static string btnSubmitPin {
            get {
                return ResourceManager.GetString("btnSubmitPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu UPLOAD.
        /// </summary>
        internal static string btnUploadLogo {
            get {
                return ResourceManager.GetString("btnUploadLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Daca este on  se schimba in mod automat activitate-la oprirea si pornirea motorului.
        /// </summary>
        internal static string ChangeActivityByIgnition {
            get {
                return ResourceManager.GetString("ChangeActivityByIgnition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Settings.
        /// </summary>
        internal static string CommonPageTitle {
            get {
                return ResourceManager.GetString("CommonPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Company Local Time.
        /// </summary>
        internal static string CompanyLocalTime {
            get {
                return ResourceManager.GetString("CompanyLocalTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Connection has not been established.
        /// </summary>
        internal static string ConnectionNotEstablished {
            get {
                return ResourceManager.GetString("ConnectionNotEstablished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Customer Logo.
        /// </summary>
        internal static string CustomerLogo {
            get {
                return ResourceManager.GetString("CustomerLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu De câte ori un şofer înregistrează perioade de conducere şi odihnă.
        /// </summary>
        internal static string DriversHoursRulesPrewarningTimeDelay {
            get {
                return ResourceManager.GetString("DriversHoursRulesPrewarningTimeDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu DrFileDrivers hours rules prewarnings.
        /// </summary>
        internal static string DrivingRestingTimeRules {
            get {
                return ResourceManager.GetString("DrivingRestingTimeRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Înainte de a atinge din perioada maxima de conducere, se emite un avertisment sonor.
        /// </summary>
        internal static string DrivingTimePrewarnings {
            get {
                return ResourceManager.GetString("DrivingTimePrewarnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The value entered is out of range.
        /// </summary>
        internal static string EnteredValueOutOfRange {
            get {
                return ResourceManager.GetString("EnteredValueOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Error.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Exit.
        /// </summary>
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Expiry of Cards Remaining times Prewarnings.
        /// </summary>
        internal static string ExpiryDatesPrewarnings {
            get {
                return ResourceManager.GetString("ExpiryDatesPrewarnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Features Configurations.
        /// </summary>
        internal static string FeatureConfigurations {
            get {
                return ResourceManager.GetString("FeatureConfigurations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu History of Connections.
        /// </summary>
        internal static string HistoryOfConnections {
            get {
                return ResourceManager.GetString("HistoryOfConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Internal error.
        /// </summary>
        internal static string InternalError {
            get {
                return ResourceManager.GetString("InternalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Language Setting.
        /// </summary>
        internal static string LanguageSetting {
            get {
                return ResourceManager.GetString("LanguageSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Language Settings.
        /// </summary>
        internal static string LanguageSettings {
            get {
                return ResourceManager.GetString("LanguageSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The license agreement indicates that your company has legally accepted the FleetQUARIREX Settings App terms. This means that your company fully understands and accepts the entire License Agreement. You can review the license agreement by accessing License Agreement option from this screen..
        /// </summary>
        internal static string lblAgreementHint {
            get {
                return ResourceManager.GetString("lblAgreementHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Application version.
        /// </summary>
        internal static string lblApplicationVersion {
            get {
                return ResourceManager.GetString("lblApplicationVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Available Device(s).
        /// </summary>
        internal static string lblAvailableDevices {
            get {
                return ResourceManager.GetString("lblAvailableDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Calculation Periods.
        /// </summary>
        internal static string lblCalculationOfPeriods {
            get {
                return ResourceManager.GetString("lblCalculationOfPeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Selecting &quot;Company local time&quot; calculates time periods relative to the moment of the midnight (00:00:00) in the region where the company is based (local and set in the company’s registry)..
        /// </summary>
        internal static string lblCalculationPeriodsHint {
            get {
                return ResourceManager.GetString("lblCalculationPeriodsHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Card Indicator.
        /// </summary>
        internal static string lblCardIndicator {
            get {
                return ResourceManager.GetString("lblCardIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Card INserted.
        /// </summary>
        internal static string lblCardInserted {
            get {
                return ResourceManager.GetString("lblCardInserted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu DtcoCoDriverSlotOff.
        /// </summary>
        internal static string lblCoDriverSlotOff {
            get {
                return ResourceManager.GetString("lblCoDriverSlotOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu DtcoCoDriverSlotOn.
        /// </summary>
        internal static string lblCoDriverSlotOn {
            get {
                return ResourceManager.GetString("lblCoDriverSlotOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Company Card Expiry Warning.
        /// </summary>
        internal static string lblCompanyCardExpiryWarning {
            get {
                return ResourceManager.GetString("lblCompanyCardExpiryWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Connected.
        /// </summary>
        internal static string lblConnectedStatus {
            get {
                return ResourceManager.GetString("lblConnectedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Connecting....
        /// </summary>
        internal static string lblConnectingStatus {
            get {
                return ResourceManager.GetString("lblConnectingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Consider Availability.
        /// </summary>
        internal static string lblConsiderAvailability {
            get {
                return ResourceManager.GetString("lblConsiderAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Shows customer’s logo (only if the logo exists in the VU-plus).
        /// </summary>
        internal static string lblCustomerLogoHint {
            get {
                return ResourceManager.GetString("lblCustomerLogoHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Days before expiry.
        /// </summary>
        internal static string lblDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("lblDaysBeforeExpiry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Days before periodic inspecion.
        /// </summary>
        internal static string lblDaysBeforePeriodicInspection {
            get {
                return ResourceManager.GetString("lblDaysBeforePeriodicInspection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Driver Card Expiry Warning.
        /// </summary>
        internal static string lblDriverCardExpiryWarning {
            get {
                return ResourceManager.GetString("lblDriverCardExpiryWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu DtcoDriverSlotOff.
        /// </summary>
        internal static string lblDriverSlotOff {
            get {
                return ResourceManager.GetString("lblDriverSlotOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu DtcoDriverSlotOn.
        /// </summary>
        internal static string lblDriverSlotOn {
            get {
                return ResourceManager.GetString("lblDriverSlotOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Selecting &quot;Yes&quot; enables the prewarnings regarding Driver’s Hours Rules..
        /// </summary>
        internal static string lblDrivingRestingHint {
            get {
                return ResourceManager.GetString("lblDrivingRestingHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Driving Time Prewarning.
        /// </summary>
        internal static string lblDrivingTimePrewarning {
            get {
                return ResourceManager.GetString("lblDrivingTimePrewarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Toggle prewarning for approaching the maximum continuous driving period..
        /// </summary>
        internal static string lblDrivingTimePrewarningHint {
            get {
                return ResourceManager.GetString("lblDrivingTimePrewarningHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Dtco configuration.
        /// </summary>
        internal static string lblDtcoConfig {
            get {
                return ResourceManager.GetString("lblDtcoConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Dtco number.
        /// </summary>
        internal static string lblDtcoNumber {
            get {
                return ResourceManager.GetString("lblDtcoNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Dtco version.
        /// </summary>
        internal static string lblDtcoVersion {
            get {
                return ResourceManager.GetString("lblDtcoVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Enable Card Download Warnings.
        /// </summary>
        internal static string lblEnableCardDownloadWarnings {
            get {
                return ResourceManager.GetString("lblEnableCardDownloadWarnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Enabled.
        /// </summary>
        internal static string lblEnabled {
            get {
                return ResourceManager.GetString("lblEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Enable remote download.
        /// </summary>
        internal static string lblEnableRemoteDownload {
            get {
                return ResourceManager.GetString("lblEnableRemoteDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu We have detected that you have already modified the PIN. Please enter the PIN you are currently using in order to unlock the device:.
        /// </summary>
        internal static string lblEnterPin {
            get {
                return ResourceManager.GetString("lblEnterPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Licence code.
        /// </summary>
        internal static string lblLicenceCode {
            get {
                return ResourceManager.GetString("lblLicenceCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Loading....
        /// </summary>
        internal static string lblLoading {
            get {
                return ResourceManager.GetString("lblLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Member states (*).
        /// </summary>
        internal static string lblMemberStateListHeader {
            get {
                return ResourceManager.GetString("lblMemberStateListHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu You are not connected.
        /// </summary>
        internal static string lblMessage1 {
            get {
                return ResourceManager.GetString("lblMessage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu To access the app please select:.
        /// </summary>
        internal static string lblMessage2 {
            get {
                return ResourceManager.GetString("lblMessage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu or.
        /// </summary>
        internal static string lblMessage3 {
            get {
                return ResourceManager.GetString("lblMessage3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu IMPORTANT: If this option is enabled, you must make sure you choose “YES” in the mandatory card download window that appears during login in order to download the locked data. In case you choose “NO”, the locked data will be lost..
        /// </summary>
        internal static string lblMessage4 {
            get {
                return ResourceManager.GetString("lblMessage4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu * The license agreement is standard for cloud applications..
        /// </summary>
        internal static string lblMessage5 {
            get {
                return ResourceManager.GetString("lblMessage5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The Privacy Policy document is publicly available online and within the Fleet QUARIREX Settings app can be accessed by pressing PRIVACY POLICY link. The privacy policy is standard for cloud applications and stands for both Traffic Automation and FleetManager products and regards user details that might be stored online or in the FleetManager application.
        ///
        ///You must accept the privacy policy in order to use the FleetQUARIREX Settings App..
        /// </summary>
        internal static string lblMessage6 {
            get {
                return ResourceManager.GetString("lblMessage6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Only members states with the flag indicated above have acknowledged the Fleet QUARIREX Legal Domicile in accordance with the requirements from VDR – 799/2014. Only these Member States are considering the above said legal framework in their legislation..
        /// </summary>
        internal static string lblMessage7 {
            get {
                return ResourceManager.GetString("lblMessage7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu For QUARIREX connected companies Warnings Reminder feature is only available when IDR_Automatic function is enabled. All alerts shown below are filtered based on current IDR_Automatic configuration (for self-signing companies)..
        /// </summary>
        internal static string lblMessage8 {
            get {
                return ResourceManager.GetString("lblMessage8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Overspeed alert.
        /// </summary>
        internal static string lblOverspeedAlert {
            get {
                return ResourceManager.GetString("lblOverspeedAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Enable or Disable a sound alert when the vehicle is over Max. Cruising Speed. Requires a full data download from the servers..
        /// </summary>
        internal static string lblOverspeedAlertHint {
            get {
                return ResourceManager.GetString("lblOverspeedAlertHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Prewarnings for Periodic inspection.
        /// </summary>
        internal static string lblPeriodicInspectionWarning {
            get {
                return ResourceManager.GetString("lblPeriodicInspectionWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Remote Download Prewarning Time.
        /// </summary>
        internal static string lblPrewarningTimeForCardDownload {
            get {
                return ResourceManager.GetString("lblPrewarningTimeForCardDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Looking for devices....
        /// </summary>
        internal static string lblSearchingForDevice {
            get {
                return ResourceManager.GetString("lblSearchingForDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The FleetQUARIREX Settings App feature must be activated only after the installation of a FleetQUARIREX Bi-Communication Data Module (FleetQUARIREX Basic, FleetQUARIREX Standard and FleetQUARIREX Premium packages).
        ///
        ///The second step is to make sure that the data module is communicating with the FleetManager Data Server. This operation is automatically performed by the module, but users should be informed about a connection failure (in case of such event).
        ///
        ///Connection to the server is normally taking up to 15 minutes, but in certain cases it can take up to 6 hours. If no connection is made within the maximum period, please contact technical support..
        /// </summary>
        internal static string lblSettingsApp1 {
            get {
                return ResourceManager.GetString("lblSettingsApp1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu After having connected, the vehicle’s VRN will be automatically uploaded to Fleet QUARIREX servers, thus non-QUARIREX companies who are registered on Fleet QUARIREX servers shall have the option to remotely download the driving cards of the drivers..
        /// </summary>
        internal static string lblSettingsApp2 {
            get {
                return ResourceManager.GetString("lblSettingsApp2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The vehicle’s VRN has been automatically uploaded to Fleet QUARIREX servers using the IP address of the SIM application..
        /// </summary>
        internal static string lblSettingsApp3 {
            get {
                return ResourceManager.GetString("lblSettingsApp3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Show QUARIREX Counter.
        /// </summary>
        internal static string lblShowQUARIREXCounter {
            get {
                return ResourceManager.GetString("lblShowQUARIREXCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Smartlink firmware version.
        /// </summary>
        internal static string lblSmartLinkFirmwareVersion {
            get {
                return ResourceManager.GetString("lblSmartLinkFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Time before two downloads.
        /// </summary>
        internal static string lblTimeBeforeTwoDownloads {
            get {
                return ResourceManager.GetString("lblTimeBeforeTwoDownloads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Current upgrade status.
        /// </summary>
        internal static string lblUpgradeStatus {
            get {
                return ResourceManager.GetString("lblUpgradeStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu If the device includes a SIM card and a Service plan, presses the &quot;upload&quot; link. The server will receive and validate the company code. If successfully validated, the bi-communication device is delivered configured..
        /// </summary>
        internal static string lblVrnHint {
            get {
                return ResourceManager.GetString("lblVrnHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu LICENSE AGREEMENT.
        /// </summary>
        internal static string LicenseAgreement {
            get {
                return ResourceManager.GetString("LicenseAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Licensed features.
        /// </summary>
        internal static string LicensedFeature {
            get {
                return ResourceManager.GetString("LicensedFeature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu LICENSE AGREEMENT.
        /// </summary>
        internal static string linkLicenceAgreement {
            get {
                return ResourceManager.GetString("linkLicenceAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu List of device(s).
        /// </summary>
        internal static string ListOfDevices {
            get {
                return ResourceManager.GetString("ListOfDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Select “yes” to save the locked data..
        /// </summary>
        internal static string MandatoryCardDownloadSaveHint {
            get {
                return ResourceManager.GetString("MandatoryCardDownloadSaveHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Mandatory driver card download.
        /// </summary>
        internal static string MandatoryDriverCardDownload {
            get {
                return ResourceManager.GetString("MandatoryDriverCardDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The image you are trying to attach exceedes 10Mb..
        /// </summary>
        internal static string msgImageIsToLarge {
            get {
                return ResourceManager.GetString("msgImageIsToLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The image you are trying to attach was not found. Please select an image and retry..
        /// </summary>
        internal static string msgImageNotFound {
            get {
                return ResourceManager.GetString("msgImageNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu PRE-OVERSPEED ALERT.
        /// </summary>
        internal static string PreOverspeedAlert {
            get {
                return ResourceManager.GetString("PreOverspeedAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu To print this page, go to Menu, press Share and select your desired option (e.g. PDF Writer, OneNote, Evernote, Dropbox, Messenger etc.), save the file and use it as PDF to print..
        /// </summary>
        internal static string PrintHint {
            get {
                return ResourceManager.GetString("PrintHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu PRIVACY POLICY.
        /// </summary>
        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Security access denied.
        /// </summary>
        internal static string SecurityAccessDenied {
            get {
                return ResourceManager.GetString("SecurityAccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu SMARTLINK is connected.
        /// </summary>
        internal static string SmartlinkIsConnected {
            get {
                return ResourceManager.GetString("SmartlinkIsConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu SMARTLINK is not connected.
        /// </summary>
        internal static string SmartlinkIsNotConnected {
            get {
                return ResourceManager.GetString("SmartlinkIsNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Settings application quickly informs the driver and the company on the FleetQUARIREX Bi-Communication Data Module configuration status..
        /// </summary>
        internal static string spanFleetQUARIREX1 {
            get {
                return ResourceManager.GetString("spanFleetQUARIREX1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Selecting &quot;Activity availability&quot; counts non-driving time in working time and in daily and weekly rest time..
        /// </summary>
        internal static string spanFleetQUARIREX2 {
            get {
                return ResourceManager.GetString("spanFleetQUARIREX2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Availability.
        /// </summary>
        internal static string TargetActivityAvailability {
            get {
                return ResourceManager.GetString("TargetActivityAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Rest/Break.
        /// </summary>
        internal static string TargetActivityBreakRest {
            get {
                return ResourceManager.GetString("TargetActivityBreakRest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu No Activity.
        /// </summary>
        internal static string TargetActivityNoActivity {
            get {
                return ResourceManager.GetString("TargetActivityNoActivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Work.
        /// </summary>
        internal static string TargetActivityWork {
            get {
                return ResourceManager.GetString("TargetActivityWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu The value shall consist of Max. 200 characters..
        /// </summary>
        internal static string TheValueShallConsist {
            get {
                return ResourceManager.GetString("TheValueShallConsist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu To.
        /// </summary>
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Enter Licence.
        /// </summary>
        internal static string txtLicencePlaceholder {
            get {
                return ResourceManager.GetString("txtLicencePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu PIN.
        /// </summary>
        internal static string txtPinPlaceholder {
            get {
                return ResourceManager.GetString("txtPinPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Unable to update the VRN. Please check if the VRN value is properly set on IDR-Manager or contact your dealer..
        /// </summary>
        internal static string UnableUpdateVrn {
            get {
                return ResourceManager.GetString("UnableUpdateVrn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu QUARIREX Licence Features.
        /// </summary>
        internal static string QUARIREXLicenceFeatures {
            get {
                return ResourceManager.GetString("QUARIREXLicenceFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu QUARIREX Licence Range.
        /// </summary>
        internal static string QUARIREXLicenseRange {
            get {
                return ResourceManager.GetString("QUARIREXLicenseRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Vehicle Network Messages.
        /// </summary>
        internal static string VehicleNetworkMessages {
            get {
                return ResourceManager.GetString("VehicleNetworkMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Vehicle Registration Number.
        /// </summary>
        internal static string VehicleRegistrationNumber {
            get {
                return ResourceManager.GetString("VehicleRegistrationNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu VRN not set..
        /// </summary>
        internal static string VRNEmptyError {
            get {
                return ResourceManager.GetString("VRNEmptyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Caută un şir localizat similar cu Settings Reminders.
        /// </summary>
        internal static string WarningsReminder {
            get {
                return ResourceManager.GetString("WarningsReminder", resourceCulture);
            }
        }
    }
}
