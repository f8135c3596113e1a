/*
 * Reads the ISOREplus configuration and decodes two flags from byte 3 of the reply, returning null
 * if reading that byte fails.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Tool;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdISOREplusCfg : SmartLinkCmdBase
    {
        public SmartLinkCmdISOREplusCfg(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.ISOREplusCfg)
        {
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            ISOREPlusCfgDataType result = new ISOREPlusCfgDataType();
            try
            {
                byte encodedValue = operationResult.SmartLinkMessage.Data[3];
                // Each flag is a two-bit field that reads true only when its first bit is set and
                // its second bit is clear; both set or both clear reads false.
                result.IsCalculationEnabled =  Helpers.TestBit(encodedValue, 0) && !Helpers.TestBit(encodedValue, 1);
                result.ConsiderAvailability = Helpers.TestBit(encodedValue, 2) && !Helpers.TestBit(encodedValue, 3);
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }
    }
}
