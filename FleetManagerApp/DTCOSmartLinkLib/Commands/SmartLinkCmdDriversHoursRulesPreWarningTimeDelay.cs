/*
 * Reads or writes the drivers' hours rules pre-warning delay; the write constructor sends the
 * given bytes unchanged after the identifier.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdDriversHoursRulesPreWarningTimeDelay : SmartLinkCmdBase
    {
        public SmartLinkCmdDriversHoursRulesPreWarningTimeDelay(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.DriversHoursRulesPreWarningTimeDelay)
        {
        }

        public SmartLinkCmdDriversHoursRulesPreWarningTimeDelay(byte sessionToken, byte[] writeData)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.DriversHoursRulesPreWarningTimeDelay)
        {
            _cmdWriteData = writeData;
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            try
            {
                // Returns byte 3 of the reply as a boxed int from 0 to 255; a reply too short to
                // index yields null instead.
                return Convert.ToInt32(operationResult.SmartLinkMessage.Data[3]);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
