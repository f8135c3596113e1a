/*
 * Reads the optional features configuration and reports one flag, or null when the reply is too
 * short.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdOptionalFeaturesCfg : SmartLinkCmdBase
    {
        public SmartLinkCmdOptionalFeaturesCfg(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.OptionalFeaturesCfg)
        {
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            OptionalFeaturesCfgDataType result = new OptionalFeaturesCfgDataType();
            try
            {
                // Only byte 6 is checked: exactly 0xD5 means the counter is shown and any other
                // value means it is not; bytes 3 to 5 are ignored.
                result.IsQUARIREXCounterDisplaying = operationResult.SmartLinkMessage.Data[6] == 0xD5;
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }
    }
}
