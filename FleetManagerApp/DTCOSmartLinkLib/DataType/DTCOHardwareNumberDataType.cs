/*
 * Carries the supplier hardware number decoded from a device reply.
 */
namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class DTCOHardwareNumberDataType
    {
        public string Number { get; set; }
    }
}
