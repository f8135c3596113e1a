/*
 * Parses the reply to the supplier hardware-number read into a DTCOHardwareNumberDataType. The
 * request itself comes from the base class.
 */
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System;
using System.Text;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{

    public class SmartLinkCmdSystemSupplierECUHardwareNumber : SmartLinkCmdBase
    {
        public SmartLinkCmdSystemSupplierECUHardwareNumber(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.SystemSupplierECUHardwareNumber)
        {
        }

        /// <summary>
        /// Bytes from offset 3 onward are decoded as UTF-8, so exactly three bytes give an empty
        /// number. There is no catch here, so shorter data throws to the caller.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            DTCOHardwareNumberDataType number = new DTCOHardwareNumberDataType();
            byte[] tempArr = new byte[operationResult.SmartLinkMessage.Data.Length - 3];
            Array.Copy(operationResult.SmartLinkMessage.Data, 3, tempArr, 0, tempArr.Length);
            number.Number = Encoding.UTF8.GetString(tempArr, 0, tempArr.Length);
            return number;
        }
    }
}
