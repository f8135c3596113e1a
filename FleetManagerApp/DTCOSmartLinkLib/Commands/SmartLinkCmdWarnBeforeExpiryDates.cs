/*
 * Reads the warning lead times before five expiry dates from bytes 3 to 7 of the reply. Each gets
 * a day count and an enabled flag, and the result is null if a byte cannot be read.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdWarnBeforeExpiryDates : SmartLinkCmdBase
    {
        public SmartLinkCmdWarnBeforeExpiryDates(byte sessionToken) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.WarnBeforeExpiryDates)
        {
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            WarnBeforeExpiryDatesDataType result = new WarnBeforeExpiryDatesDataType();
            try
            {
                // 0xFA is read as 0 days, so both 0x00 and 0xFA mean disabled; any other value is
                // the day count, e.g. 0x1E gives 30 days, enabled. The order is control, driver,
                // workshop, company, periodic.
                result.ControlDays = (operationResult.SmartLinkMessage.Data[3] == 0xFA ? 0 : operationResult.SmartLinkMessage.Data[3]);
                result.IsControlEnabled = result.ControlDays > 0;
                result.DriverDays = (operationResult.SmartLinkMessage.Data[4] == 0xFA ? 0 : operationResult.SmartLinkMessage.Data[4]);
                result.IsDriverEnabled = result.DriverDays > 0;
                result.WorkshopDays = (operationResult.SmartLinkMessage.Data[5] == 0xFA ? 0 : operationResult.SmartLinkMessage.Data[5]);
                result.IsWorkshopEnabled = result.WorkshopDays > 0;
                result.CompanyDays = (operationResult.SmartLinkMessage.Data[6] == 0xFA ? 0 : operationResult.SmartLinkMessage.Data[6]);
                result.IsCompanyEnabled = result.CompanyDays > 0;
                result.PeriodicDays = (operationResult.SmartLinkMessage.Data[7] == 0xFA ? 0 : operationResult.SmartLinkMessage.Data[7]);
                result.IsPeriodicEnabled = result.PeriodicDays > 0;

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
