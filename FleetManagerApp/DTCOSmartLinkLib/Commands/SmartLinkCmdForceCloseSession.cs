/*
 * Builds the session-handling write frame that forces a session closed, carrying payload byte 0x02
 * where the normal close sends 0x01.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System;
using System.Collections.Generic;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdForceCloseSession : SmartLinkCmdBase
    {
        public SmartLinkCmdForceCloseSession(byte sessionToken)
            : base(sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.SESSION_HANDLING;
            _cmdWriteData = new byte[] { 0x02 };
        }

        /// <summary>
        /// The frame is the interface, session token, RFU, encoded length and payload, with a
        /// checksum over all preceding bytes added last.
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
