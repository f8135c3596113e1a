using FleetManagerApp.DTCOSmartLinkLib.Commands;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// List id referenced to commands supported with SmartLink
    /// </summary>
    public enum SmartLinkCmdRDBIDictionaryEnum
    {
        #region CMD PARAM COMMAND

        /// <summary>
        /// Enable or disable control activity change from ignition
        /// </summary>
        ChgActByIgn = 65047,

        /// <summary>
        /// Display company local time (H:m) in menu item
        /// </summary>
        CompanyLocalTime = 64782,

        /// <summary>
        /// Specifies the time period (0-999 sec) before a preventive warning is displayed regarding driving times.
        /// </summary>
        DriversHoursRulesPreWarningTimeDelay = 63890,

        /// <summary>
        /// Remote vehicle information access for license
        /// </summary>
        EnterVDOlicence = 64847,

        /// <summary>
        /// Config enable or disable speed parameters
        /// </summary>
        ISOREplusCfg = 64929,

        /// <summary>
        /// Image displayed on whenever menu item is selected
        /// </summary>
        LogoCustomer = 65049,

        /// <summary>
        /// Time before card download is considered to be overdue.
        /// </summary>
        NextMandatoryDriverCardDownloadPrewarningTime = 64822,

        /// <summary>
        /// Config enable or disable optional features
        /// </summary>
        OptionalFeaturesCfg = 64903,

        /// <summary>
        /// Form of speed limit pre-warning
        /// </summary>
        PreOverspeedAlert = 65027,

        /// <summary>
        /// On/off
        /// </summary>
        RegisteringMemberState = 63869,

        /// <summary>
        /// is verified whenever a remote calibration request is received
        /// </summary>
        RemoteDownloadCalibrationInterfaceCfg = 64825,

        /// <summary>
        /// Time between 2 mandatory card downloads (days)
        /// Not supported by QUARIREX Gen 1
        /// </summary>
        TimeBetweenTwoMandatoryDriverCardDownloads = 64828,

        /// <summary>
        /// Selection of reported pids from vehicle using CAN negative PIDs will poll the OE CAN
        /// </summary>
        VehicleCANmessagesCfg = 64840,

        /// <summary>
        /// Vehicle registration number
        /// </summary>
        VehicleRegistrationNumber = 63870,

        /// <summary>
        /// Time before above periodic inspection date is displayed to user at start up.
        /// </summary>
        WarnBeforeExpiryDates = 64817,

        #endregion

        #region CMD TACHO COMMAND

        /// <summary>
        /// contain the out-parameters in current Card Slot 1 mode,
        /// which in this implementation may be a DriverCard or possibly
        /// a WorkshopCard.
        /// </summary>
        TachographCardSlot1 = 63792,

        /// <summary>
        /// contain the out-parameters in current Card Slot 2 mode,
        /// which in this implementation may be a DriverCard or possibly 
        /// a CompanyCard.
        /// </summary>
        TachographCardSlot2 = 63795,

        #endregion

        #region CMD VERSION COMMAND

        /// <summary>
        /// DTCO Hardware version of tachograph equipment.
        /// </summary>
        SystemSupplierECUHardwareNumber = 61842,

        /// <summary>
        /// DTCO Software version of tachograph equipment.
        /// </summary>
        SystemSupplierECUSoftwareNumber = 61844,

        /// <summary>
        /// SmartLink serial number:
        /// SmartLink Pro / SmartLink Basic / SmartLink X1*
        /// </summary>
        SmartLinkSerialNumber = 0x00,

        /// <summary>
        /// SmartLink firmware version
        /// </summary>
        SmartLinkFirmwareVersion = 0x01,

        #endregion

        #region CMD UPGRADE COMMAND

        /// <summary>
        /// Start the upgrade mode
        /// </summary>
        StartUpgradeMode = 0,

        /// <summary>
        /// Transfer the blocks
        /// </summary>
        TransferBlocks = 1,

        /// <summary>
        /// Reset the SmartLink
        /// </summary>
        RessetSmartLink = 2,

        #endregion

        #region CMD DOWNLOAD COMMAND

        /// <summary>
        /// Request a fast download
        /// </summary>
        RequestFastDownload = 48641,

        /// <summary>
        /// Card download
        /// </summary>
        CardDownload = 13830,

        /// <summary>
        /// Acknowledge a sub message
        /// </summary>
        AcknowledgeSubMessage = 131,

        /// <summary>
        /// Time and date
        /// </summary>
        TimeDate = 63755,

        /// <summary>
        /// Start the programming diagnostic session
        /// </summary>
        StartProgrammingDiagnosticSession = 133

        #endregion
    }
}
