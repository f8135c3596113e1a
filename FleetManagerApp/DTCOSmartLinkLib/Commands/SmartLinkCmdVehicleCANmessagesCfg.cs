/*
 * Reads the vehicle CAN messages configuration as eight 10-byte records from the reply, starting
 * at byte 3, and turns each into a VehicleCANMessage. A reply shorter than 83 bytes makes a copy
 * throw, and the method then returns null.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdVehicleCANmessagesCfg : SmartLinkCmdBase
    {
        public SmartLinkCmdVehicleCANmessagesCfg(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.VehicleCANmessagesCfg)
        {
        }


        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            VehicleCANMessagesCfgDataType result = new VehicleCANMessagesCfgDataType();
            try
            {
                // One buffer is reused for all records: each copy refills it just before the
                // matching constructor call, so each copy and constructor must stay paired in this
                // order.
                byte[] temp = new byte[10];
                Array.Copy(operationResult.SmartLinkMessage.Data, 3, temp, 0, 10);
                result.CAN1 = new VehicleCANMessage(temp);

                // Record n starts at byte 3 + (n - 1) * 10, e.g. CAN2 at 13 and CAN8 at 73, so the
                // last record ends at byte 82.
                Array.Copy(operationResult.SmartLinkMessage.Data, 13, temp, 0, 10);
                result.CAN2 = new VehicleCANMessage(temp);

                Array.Copy(operationResult.SmartLinkMessage.Data, 23, temp, 0, 10);
                result.CAN3 = new VehicleCANMessage(temp);

                Array.Copy(operationResult.SmartLinkMessage.Data, 33, temp, 0, 10);
                result.CAN4 = new VehicleCANMessage(temp);

                Array.Copy(operationResult.SmartLinkMessage.Data, 43, temp, 0, 10);
                result.CAN5 = new VehicleCANMessage(temp);

                Array.Copy(operationResult.SmartLinkMessage.Data, 53, temp, 0, 10);
                result.CAN6 = new VehicleCANMessage(temp);

                Array.Copy(operationResult.SmartLinkMessage.Data, 63, temp, 0, 10);
                result.CAN7 = new VehicleCANMessage(temp);

                Array.Copy(operationResult.SmartLinkMessage.Data, 73, temp, 0, 10);
                result.CAN8 = new VehicleCANMessage(temp);
            }
            catch (Exception)
            {
                return null;
            }

            return result;
        }
    }
}
