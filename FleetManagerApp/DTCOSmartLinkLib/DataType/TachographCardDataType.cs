using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class TachographCardDataType
    {
        public TachographCardEnum CardType { get; set; }
    }
}
