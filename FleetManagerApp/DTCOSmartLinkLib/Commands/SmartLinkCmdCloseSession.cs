/*
 * Builds the session-handling write frame that ends a session, carrying the single payload byte
 * 0x01. The force-close command uses the same frame with 0x02.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System;
using System.Collections.Generic;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdCloseSession : SmartLinkCmdBase
    {
        public SmartLinkCmdCloseSession(byte sessionToken)
            : base(sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.SESSION_HANDLING;
            _cmdWriteData = new byte[] { 0x01 };
        }

        /// <summary>
        /// The frame is the interface, session token, RFU, encoded payload length and payload,
        /// followed by a checksum computed over all of those bytes.
        /// </summary>
        public override byte[] GetWriteMessage()
        {
            var message = new List<byte>();
            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            message.AddRange(GetTransformedLength(_cmdWriteData));
            message.AddRange(_cmdWriteData);
            message.Add(GetChecksum(message.ToArray()));
            return message.ToArray();
        }
    }
}
