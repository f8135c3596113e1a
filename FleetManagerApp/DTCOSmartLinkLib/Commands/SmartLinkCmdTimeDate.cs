/*
 * Time-and-date command whose request and reply handling come entirely from the base class.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdTimeDate : SmartLinkCmdBase
    {
        public SmartLinkCmdTimeDate(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.TimeDate)
        {
        }
    }
}
