namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// List of all DTCO Smart link interfaces
    /// </summary>
    public enum SmartLinkInterfaceEnum
    {
        /// <summary>
        /// Interface to communicate with vehicle (CAN/K Line) – to identify and connect to TC EQUIPMENT which need adaptive coding
        /// RDBI only  
        /// </summary>
        KLINE = 0x00,

        /// <summary>
        /// Interface to  download from the tachograph EQUIPMENT
        /// </summary>
        DOWNLOAD = 0x01,

        /// <summary>
        /// interface to configure/set parameters of smart link/TC EQUIPMENT which need adaptive coding
        /// </summary>
        CONFIGURATION = 0x02,

        /// <summary>
        /// Interface to update firmware from BT connected device / or update adaptive parameter of the TC EQUIPEMENT to connecting the smartlink with tachograph equipments.
        /// </summary>
        UPGRADE = 0x03,

        /// <summary>
        /// Interface to handle login session of the interface (Configuration and download)
        /// Not supported with Driveright 300
        /// </summary>
        SESSION_HANDLING = 0x04,

        /// <summary>
        /// Interface to handle error codes and negative responses only.
        /// Not supported with Driveright 300
        /// </summary>
        ERROR = 0x05
    }
}
