/*
 * Reads the vehicle registration number as 13 bytes taken from byte 4 of the reply, skipping byte
 * 3, and decodes them as UTF-8.
 */
using System;
using System.Text;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdVehicleRegistrationNumber : SmartLinkCmdBase
    {
        public SmartLinkCmdVehicleRegistrationNumber(byte sessionToken) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.VehicleRegistrationNumber)
        {
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            byte[] data = new byte[13];
            Array.Copy(operationResult.SmartLinkMessage.Data, 4, data, 0, 13);
            // Padding is not trimmed, and a reply under 17 bytes throws because nothing catches
            // it.
            return Encoding.UTF8.GetString(data, 0, data.Length);
        }
    }
}
