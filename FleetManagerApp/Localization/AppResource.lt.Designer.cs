namespace FleetManagerApp.Localization {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///  Lietuvių kalbos resursai
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class AppResource_lt {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResource_lt() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FleetManagerApp.Localization.AppResource.lt", typeof(AppResource_lt).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static string btnAccept {
            get {
                return ResourceManager.GetString("btnAccept", resourceCulture);
            }
        }
        
        internal static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        
        internal static string btnDisconnect {
            get {
                return ResourceManager.GetString("btnDisconnect", resourceCulture);
            }
        }
        
        internal static string btnMin {
            get {
                return ResourceManager.GetString("btnMin", resourceCulture);
            }
        }
        
        internal static string btnPrint {
            get {
                return ResourceManager.GetString("btnPrint", resourceCulture);
            }
        }
        
        internal static string btnSave {
            get {
                return ResourceManager.GetString("btnSave", resourceCulture);
            }
        }
        
        internal static string btnSelectLogo {
            get {
                return ResourceManager.GetString("btnSelectLogo", resourceCulture);
            }
        }
        
        internal static string btnSubmitPin {
            get {
                return ResourceManager.GetString("btnSubmitPin", resourceCulture);
            }
        }
        
        internal static string btnUploadLogo {
            get {
                return ResourceManager.GetString("btnUploadLogo", resourceCulture);
            }
        }
        
        internal static string ChangeActivityByIgnition {
            get {
                return ResourceManager.GetString("ChangeActivityByIgnition", resourceCulture);
            }
        }
        
        internal static string CommonPageTitle {
            get {
                return ResourceManager.GetString("CommonPageTitle", resourceCulture);
            }
        }
        
        internal static string CompanyLocalTime {
            get {
                return ResourceManager.GetString("CompanyLocalTime", resourceCulture);
            }
        }
        
        internal static string ConnectionNotEstablished {
            get {
                return ResourceManager.GetString("ConnectionNotEstablished", resourceCulture);
            }
        }
        
        internal static string CustomerLogo {
            get {
                return ResourceManager.GetString("CustomerLogo", resourceCulture);
            }
        }
        
        internal static string DriversHoursRulesPrewarningTimeDelay {
            get {
                return ResourceManager.GetString("DriversHoursRulesPrewarningTimeDelay", resourceCulture);
            }
        }
        
        internal static string DrivingRestingTimeRules {
            get {
                return ResourceManager.GetString("DrivingRestingTimeRules", resourceCulture);
            }
        }
        
        internal static string DrivingTimePrewarnings {
            get {
                return ResourceManager.GetString("DrivingTimePrewarnings", resourceCulture);
            }
        }
        
        internal static string EnteredValueOutOfRange {
            get {
                return ResourceManager.GetString("EnteredValueOutOfRange", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string ExpiryDatesPrewarnings {
            get {
                return ResourceManager.GetString("ExpiryDatesPrewarnings", resourceCulture);
            }
        }
        
        internal static string FeatureConfigurations {
            get {
                return ResourceManager.GetString("FeatureConfigurations", resourceCulture);
            }
        }
        
        internal static string HistoryOfConnections {
            get {
                return ResourceManager.GetString("HistoryOfConnections", resourceCulture);
            }
        }
        
        internal static string InternalError {
            get {
                return ResourceManager.GetString("InternalError", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string LanguageSetting {
            get {
                return ResourceManager.GetString("LanguageSetting", resourceCulture);
            }
        }
        
        internal static string LanguageSettings {
            get {
                return ResourceManager.GetString("LanguageSettings", resourceCulture);
            }
        }
        
        internal static string lblAgreementHint {
            get {
                return ResourceManager.GetString("lblAgreementHint", resourceCulture);
            }
        }
        
        internal static string lblApplicationVersion {
            get {
                return ResourceManager.GetString("lblApplicationVersion", resourceCulture);
            }
        }
        
        internal static string lblAvailableDevices {
            get {
                return ResourceManager.GetString("lblAvailableDevices", resourceCulture);
            }
        }
        
        internal static string lblCalculationOfPeriods {
            get {
                return ResourceManager.GetString("lblCalculationOfPeriods", resourceCulture);
            }
        }
        
        internal static string lblCalculationPeriodsHint {
            get {
                return ResourceManager.GetString("lblCalculationPeriodsHint", resourceCulture);
            }
        }
        
        internal static string lblCardIndicator {
            get {
                return ResourceManager.GetString("lblCardIndicator", resourceCulture);
            }
        }
        
        internal static string lblCardInserted {
            get {
                return ResourceManager.GetString("lblCardInserted", resourceCulture);
            }
        }
        
        internal static string lblCoDriverSlotOff {
            get {
                return ResourceManager.GetString("lblCoDriverSlotOff", resourceCulture);
            }
        }
        
        internal static string lblCoDriverSlotOn {
            get {
                return ResourceManager.GetString("lblCoDriverSlotOn", resourceCulture);
            }
        }
        
        internal static string lblCompanyCardExpiryWarning {
            get {
                return ResourceManager.GetString("lblCompanyCardExpiryWarning", resourceCulture);
            }
        }
        
        internal static string lblConnectedStatus {
            get {
                return ResourceManager.GetString("lblConnectedStatus", resourceCulture);
            }
        }
        
        internal static string lblConnectingStatus {
            get {
                return ResourceManager.GetString("lblConnectingStatus", resourceCulture);
            }
        }
        
        internal static string lblConsiderAvailability {
            get {
                return ResourceManager.GetString("lblConsiderAvailability", resourceCulture);
            }
        }
        
        internal static string lblCustomerLogoHint {
            get {
                return ResourceManager.GetString("lblCustomerLogoHint", resourceCulture);
            }
        }
        
        internal static string lblDaysBeforeExpiry {
            get {
                return ResourceManager.GetString("lblDaysBeforeExpiry", resourceCulture);
            }
        }
        
        internal static string lblDaysBeforePeriodicInspection {
            get {
                return ResourceManager.GetString("lblDaysBeforePeriodicInspection", resourceCulture);
            }
        }
        
        internal static string lblDriverCardExpiryWarning {
            get {
                return ResourceManager.GetString("lblDriverCardExpiryWarning", resourceCulture);
            }
        }
        
        internal static string lblDriverSlotOff {
            get {
                return ResourceManager.GetString("lblDriverSlotOff", resourceCulture);
            }
        }
        
        internal static string lblDriverSlotOn {
            get {
                return ResourceManager.GetString("lblDriverSlotOn", resourceCulture);
            }
        }
        
        internal static string lblDrivingRestingHint {
            get {
                return ResourceManager.GetString("lblDrivingRestingHint", resourceCulture);
            }
        }
        
        internal static string lblDrivingTimePrewarning {
            get {
                return ResourceManager.GetString("lblDrivingTimePrewarning", resourceCulture);
            }
        }
        
        internal static string lblDrivingTimePrewarningHint {
            get {
                return ResourceManager.GetString("lblDrivingTimePrewarningHint", resourceCulture);
            }
        }
        
        internal static string lblDtcoConfig {
            get {
                return ResourceManager.GetString("lblDtcoConfig", resourceCulture);
            }
        }
        
        internal static string lblDtcoNumber {
            get {
                return ResourceManager.GetString("lblDtcoNumber", resourceCulture);
            }
        }
        
        internal static string lblDtcoVersion {
            get {
                return ResourceManager.GetString("lblDtcoVersion", resourceCulture);
            }
        }
        
        internal static string lblEnableCardDownloadWarnings {
            get {
                return ResourceManager.GetString("lblEnableCardDownloadWarnings", resourceCulture);
            }
        }
        
        internal static string lblEnabled {
            get {
                return ResourceManager.GetString("lblEnabled", resourceCulture);
            }
        }
        
        internal static string lblEnableRemoteDownload {
            get {
                return ResourceManager.GetString("lblEnableRemoteDownload", resourceCulture);
            }
        }
        
        internal static string lblEnterPin {
            get {
                return ResourceManager.GetString("lblEnterPin", resourceCulture);
            }
        }
        
        internal static string lblLicenceCode {
            get {
                return ResourceManager.GetString("lblLicenceCode", resourceCulture);
            }
        }
        
        internal static string lblLoading {
            get {
                return ResourceManager.GetString("lblLoading", resourceCulture);
            }
        }
        
        internal static string lblMemberStateListHeader {
            get {
                return ResourceManager.GetString("lblMemberStateListHeader", resourceCulture);
            }
        }
        
        internal static string lblMessage1 {
            get {
                return ResourceManager.GetString("lblMessage1", resourceCulture);
            }
        }
        
        internal static string lblMessage2 {
            get {
                return ResourceManager.GetString("lblMessage2", resourceCulture);
            }
        }
        
        internal static string lblMessage3 {
            get {
                return ResourceManager.GetString("lblMessage3", resourceCulture);
            }
        }
        
        internal static string lblMessage4 {
            get {
                return ResourceManager.GetString("lblMessage4", resourceCulture);
            }
        }
        
        internal static string lblMessage5 {
            get {
                return ResourceManager.GetString("lblMessage5", resourceCulture);
            }
        }
        
        internal static string lblMessage6 {
            get {
                return ResourceManager.GetString("lblMessage6", resourceCulture);
            }
        }
        
        internal static string lblMessage7 {
            get {
                return ResourceManager.GetString("lblMessage7", resourceCulture);
            }
        }
        
        internal static string lblMessage8 {
            get {
                return ResourceManager.GetString("lblMessage8", resourceCulture);
            }
        }
        
        internal static string lblOverspeedAlert {
            get {
                return ResourceManager.GetString("lblOverspeedAlert", resourceCulture);
            }
        }
        
        internal static string lblOverspeedAlertHint {
            get {
                return ResourceManager.GetString("lblOverspeedAlertHint", resourceCulture);
            }
        }
        
        internal static string lblPeriodicInspectionWarning {
            get {
                return ResourceManager.GetString("lblPeriodicInspectionWarning", resourceCulture);
            }
        }
        
        internal static string lblPrewarningTimeForCardDownload {
            get {
                return ResourceManager.GetString("lblPrewarningTimeForCardDownload", resourceCulture);
            }
        }
        
        internal static string lblSearchingForDevice {
            get {
                return ResourceManager.GetString("lblSearchingForDevice", resourceCulture);
            }
        }
        
        internal static string lblSettingsApp1 {
            get {
                return ResourceManager.GetString("lblSettingsApp1", resourceCulture);
            }
        }
        
        internal static string lblSettingsApp2 {
            get {
                return ResourceManager.GetString("lblSettingsApp2", resourceCulture);
            }
        }
        
        internal static string lblSettingsApp3 {
            get {
                return ResourceManager.GetString("lblSettingsApp3", resourceCulture);
            }
        }
        
        internal static string lblShowQUARIREXCounter {
            get {
                return ResourceManager.GetString("lblShowQUARIREXCounter", resourceCulture);
            }
        }
        
        internal static string lblSmartLinkFirmwareVersion {
            get {
                return ResourceManager.GetString("lblSmartLinkFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string lblTimeBeforeTwoDownloads {
            get {
                return ResourceManager.GetString("lblTimeBeforeTwoDownloads", resourceCulture);
            }
        }
        
        internal static string lblUpgradeStatus {
            get {
                return ResourceManager.GetString("lblUpgradeStatus", resourceCulture);
            }
        }
        
        internal static string lblVrnHint {
            get {
                return ResourceManager.GetString("lblVrnHint", resourceCulture);
            }
        }
        
        internal static string LicenseAgreement {
            get {
                return ResourceManager.GetString("LicenseAgreement", resourceCulture);
            }
        }
        
        internal static string LicensedFeature {
            get {
                return ResourceManager.GetString("LicensedFeature", resourceCulture);
            }
        }
        
        internal static string linkLicenceAgreement {
            get {
                return ResourceManager.GetString("linkLicenceAgreement", resourceCulture);
            }
        }
        
        internal static string ListOfDevices {
            get {
                return ResourceManager.GetString("ListOfDevices", resourceCulture);
            }
        }
        
        internal static string MandatoryCardDownloadSaveHint {
            get {
                return ResourceManager.GetString("MandatoryCardDownloadSaveHint", resourceCulture);
            }
        }
        
        internal static string MandatoryDriverCardDownload {
            get {
                return ResourceManager.GetString("MandatoryDriverCardDownload", resourceCulture);
            }
        }
        
        internal static string msgImageIsToLarge {
            get {
                return ResourceManager.GetString("msgImageIsToLarge", resourceCulture);
            }
        }
        
        internal static string msgImageNotFound {
            get {
                return ResourceManager.GetString("msgImageNotFound", resourceCulture);
            }
        }
        
        internal static string PreOverspeedAlert {
            get {
                return ResourceManager.GetString("PreOverspeedAlert", resourceCulture);
            }
        }
        
        internal static string PrintHint {
            get {
                return ResourceManager.GetString("PrintHint", resourceCulture);
            }
        }
        
        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        internal static string SecurityAccessDenied {
            get {
                return ResourceManager.GetString("SecurityAccessDenied", resourceCulture);
            }
        }
        
        internal static string SmartlinkIsConnected {
            get {
                return ResourceManager.GetString("SmartlinkIsConnected", resourceCulture);
            }
        }
        
        internal static string SmartlinkIsNotConnected {
            get {
                return ResourceManager.GetString("SmartlinkIsNotConnected", resourceCulture);
            }
        }
        
        internal static string spanFleetQUARIREX1 {
            get {
                return ResourceManager.GetString("spanFleetQUARIREX1", resourceCulture);
            }
        }
        
        internal static string spanFleetQUARIREX2 {
            get {
                return ResourceManager.GetString("spanFleetQUARIREX2", resourceCulture);
            }
        }
        
        internal static string TargetActivityAvailability {
            get {
                return ResourceManager.GetString("TargetActivityAvailability", resourceCulture);
            }
        }
        
        internal static string TargetActivityBreakRest {
            get {
                return ResourceManager.GetString("TargetActivityBreakRest", resourceCulture);
            }
        }
        
        internal static string TargetActivityNoActivity {
            get {
                return ResourceManager.GetString("TargetActivityNoActivity", resourceCulture);
            }
        }
        
        internal static string TargetActivityWork {
            get {
                return ResourceManager.GetString("TargetActivityWork", resourceCulture);
            }
        }
        
        internal static string TheValueShallConsist {
            get {
                return ResourceManager.GetString("TheValueShallConsist", resourceCulture);
            }
        }
        
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        internal static string txtLicencePlaceholder {
            get {
                return ResourceManager.GetString("txtLicencePlaceholder", resourceCulture);
            }
        }
        
        internal static string txtPinPlaceholder {
            get {
                return ResourceManager.GetString("txtPinPlaceholder", resourceCulture);
            }
        }
        
        internal static string UnableUpdateVrn {
            get {
                return ResourceManager.GetString("UnableUpdateVrn", resourceCulture);
            }
        }
        
        internal static string QUARIREXLicenceFeatures {
            get {
                return ResourceManager.GetString("QUARIREXLicenceFeatures", resourceCulture);
            }
        }
        
        internal static string QUARIREXLicenseRange {
            get {
                return ResourceManager.GetString("QUARIREXLicenseRange", resourceCulture);
            }
        }
        
        internal static string VehicleNetworkMessages {
            get {
                return ResourceManager.GetString("VehicleNetworkMessages", resourceCulture);
            }
        }
        
        internal static string VehicleRegistrationNumber {
            get {
                return ResourceManager.GetString("VehicleRegistrationNumber", resourceCulture);
            }
        }
        
        internal static string VRNEmptyError {
            get {
                return ResourceManager.GetString("VRNEmptyError", resourceCulture);
            }
        }
        
        internal static string WarningsReminder {
            get {
                return ResourceManager.GetString("WarningsReminder", resourceCulture);
            }
        }
    }
}
