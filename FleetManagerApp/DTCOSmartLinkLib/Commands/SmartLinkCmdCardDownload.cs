/*
 * Builds the read frame for the card-download request on the download interface. The constructor
 * picks the command id and the interface, and GetReadMessage wraps that id in the frame layout
 * shared by the other commands.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdCardDownload : SmartLinkCmdBase
    {
        public SmartLinkCmdCardDownload(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.CardDownload)
        {
            this.SmartLinkInterface = SmartLinkInterfaceEnum.DOWNLOAD;
        }
        /// <summary>
        /// The command id is the payload. The checksum covers the interface, token, RFU, length and
        /// id bytes, so it must be appended last.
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
