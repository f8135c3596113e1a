/*
 * Reads the pre-overspeed alert setting from byte 3 of the reply, returning null if that byte
 * cannot be read.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdPreOverspeedAlert : SmartLinkCmdBase
    {
        public SmartLinkCmdPreOverspeedAlert(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.PreOverspeedAlert)
        {
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            PreOverspeedAlertDataType result = new PreOverspeedAlertDataType();
            try
            {
                // The byte is the alert time in seconds, from 0 to 255, and 0 is read as disabled;
                // e.g. 10 gives 10 seconds, enabled.
                result.Seconds = Convert.ToInt32(operationResult.SmartLinkMessage.Data[3]);
                result.IsEnabled = result.Seconds > 0;

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
