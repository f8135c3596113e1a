/*
 * Reads the company local time setting and decodes bytes 3 to 10 of the reply into a
 * CompanyLocalTimeDataType, returning null if any step throws.
 */
using System;

using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdCompanyLocalTime : SmartLinkCmdBase
    {
        public SmartLinkCmdCompanyLocalTime(byte sessionToken) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.CompanyLocalTime)
        {
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            CompanyLocalTimeDataType result = new CompanyLocalTimeDataType();
            try
            {
                // Seconds and day are stored in quarter units: 160 >> 2 gives 40 seconds, and a
                // day byte of 32 gives 8 + 1, which is day 9.
                result.Seconds = Convert.ToInt32(operationResult.SmartLinkMessage.Data[3]) >> 2;
                result.Minutes = Convert.ToInt32(operationResult.SmartLinkMessage.Data[4]);
                result.Hours = Convert.ToInt32(operationResult.SmartLinkMessage.Data[5]);
                result.Month = Convert.ToInt32(operationResult.SmartLinkMessage.Data[6]);
                result.Day = (Convert.ToInt32(operationResult.SmartLinkMessage.Data[7]) >> 2) + 1;
                // The year counts from 1985, so 39 gives 2024; both offsets are biased by 125, so
                // 127 means +2 and 123 means -2.
                result.Year = 1985 + Convert.ToInt32(operationResult.SmartLinkMessage.Data[8]);
                result.MinuteOffset = Convert.ToInt32(operationResult.SmartLinkMessage.Data[9]) - 125;
                result.HourOffset = Convert.ToInt32(operationResult.SmartLinkMessage.Data[10]) - 125;
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }
    }
}
