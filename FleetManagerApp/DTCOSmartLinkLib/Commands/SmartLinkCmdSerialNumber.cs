/*
 * Requests the link's serial number over the configuration interface. It returns the reply, minus
 * its first byte, as a UTF-8 string.
 */
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System;
using System.Collections.Generic;
using System.Text;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdSerialNumber : SmartLinkCmdBase
    {
        public SmartLinkCmdSerialNumber(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.SmartLinkSerialNumber)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.CONFIGURATION;
        }

        /// <summary>
        /// Uses the same layout as the other configuration reads: header bytes, encoded id length,
        /// the id and a trailing checksum.
        /// </summary>
        public override byte[] GetReadMessage()
        {
            var message = new List<byte>();
            message.Add((byte)SmartLinkInterface);
            message.Add(this._sessionToken);
            message.Add(this.RFU);
            message.AddRange(this.GetTransformedLength(_cmdID));
            message.AddRange(this._cmdID);
            message.Add(GetChecksum(message.ToArray()));
            return message.ToArray();

        }
        /// <summary>
        /// Returns a plain string, not a data-type object. Empty reply data makes the array size
        /// negative, which throws; that and any other exception yield null. A one-byte reply gives
        /// an empty string.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {

            try
            {
                byte[] tempArr = new byte[operationResult.SmartLinkMessage.Data.Length - 1];
                Array.Copy(operationResult.SmartLinkMessage.Data, 1, tempArr, 0, operationResult.SmartLinkMessage.Data.Length - 1);
                return Encoding.UTF8.GetString(tempArr, 0, tempArr.Length);
            }
            catch (Exception)
            {
                
            }
            return null;
        }
    }
}
