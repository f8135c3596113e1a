/*
 * Builds the read frame for the fast-download request on the download interface. It uses the
 * card-download frame layout with a different command id.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdDownload : SmartLinkCmdBase
    {
        public SmartLinkCmdDownload(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.RequestFastDownload)
        {
            this.SmartLinkInterface = SmartLinkInterfaceEnum.DOWNLOAD;
        }
        /// <summary>
        /// The id is the payload. Because the checksum is computed over every byte already in the
        /// list, it must be appended after them.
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

    }
}
