/*
 * Holds the firmware version as raw reply bytes, plus the integer and dotted forms parsed from
 * them.
 */
namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class FirmwareVersionDataType
    {
        public byte Release { get; set; }
        public byte Minor { get; set; }
        public byte Major { get; set; }
        public byte RFU { get; set; }

        public string StrVersion { get; set; }

        public int IntVersion { get; set; }
    }
}
