/*
 * Carries the dotted supplier software number built from a device reply.
 */
namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class DTCOSoftwareNumberDataType
    {
        public string Number { get; set; }
    }
}
