/*
 * Card types by numeric code; zero, the enum default, means no card is present.
 */
namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Tachograph card type
    /// </summary>
    public enum TachographCardEnum
    {
        CardNotPresent = 0x00,
        DriverCard = 0x01,
        WorkshopCard = 0x02,
        ControlCard = 0x03,
        CompanyCard = 0x04
    }
}
