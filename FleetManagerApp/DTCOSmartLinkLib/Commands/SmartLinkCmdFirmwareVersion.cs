/*
 * Requests the link's firmware version over the configuration interface. It parses the reply into
 * a FirmwareVersionDataType holding the raw bytes, an integer form and a dotted string form.
 */
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdFirmwareVersion : SmartLinkCmdBase
    {
        public SmartLinkCmdFirmwareVersion(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.SmartLinkFirmwareVersion)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.CONFIGURATION;
        }

        /// <summary>
        /// Uses the same layout as the other read commands: three header bytes, the encoded id
        /// length, the id and a trailing checksum.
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
        /// The first data byte is dropped and the rest is treated as ASCII digit text. Release,
        /// Minor, Major and RFU take the first four raw bytes, so they hold character codes rather
        /// than digit values. Fewer than four remaining bytes, non-numeric text or an odd byte
        /// count makes a step throw, and the method then returns null.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            FirmwareVersionDataType fwVersion = new FirmwareVersionDataType();
            try
            {
                byte[] tempArr = new byte[operationResult.SmartLinkMessage.Data.Length - 1];
                Array.Copy(operationResult.SmartLinkMessage.Data, 1, tempArr, 0, operationResult.SmartLinkMessage.Data.Length - 1);
                fwVersion.Release = tempArr[0];
                fwVersion.Minor = tempArr[1];
                fwVersion.Major = tempArr[2];
                fwVersion.RFU = tempArr[3];
                fwVersion.IntVersion = Convert.ToInt32(System.Text.Encoding.UTF8.GetString(tempArr, 0, tempArr.Length));


                string strVersion = "";
                // Each pair of characters becomes one number. Remaining text "0102" gives
                // IntVersion 102 and StrVersion "1.2", because the int conversion drops leading
                // zeros.
                for (int i = 0; i < tempArr.Length; i += 2)
                {
                    int current = Convert.ToInt32(System.Text.Encoding.UTF8.GetString(tempArr, i, 2));
                    strVersion += current + ".";
                }
                fwVersion.StrVersion = strVersion.TrimEnd('.');
                return fwVersion;
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
