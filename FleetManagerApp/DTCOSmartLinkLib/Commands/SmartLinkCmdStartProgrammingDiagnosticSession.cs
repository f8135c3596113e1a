/*
 * Builds the frame that starts a programming diagnostic session, using the same layout as the base
 * write frame but with prefix 0x10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdStartProgrammingDiagnosticSession : SmartLinkCmdBase
    {
        public SmartLinkCmdStartProgrammingDiagnosticSession(byte sessionToken) 
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.StartProgrammingDiagnosticSession)
        {
        }

        /// <summary>
        /// The constructor used does not set SmartLinkInterface, so the first byte is the enum's
        /// default; write data set through SetWriteData is still appended after the identifier.
        /// </summary>
        public override byte[] GetWriteMessage()
        {
            List<byte> message = new List<byte>();

            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            byte[] data = GetDataWithPrefix(DTCO_START_DIAGNOSTIC_SESSION_PREFIX);
            message.AddRange(GetTransformedLength(data));
            message.AddRange(data);
            message.Add(GetChecksum(message.ToArray()));


            return message.ToArray();
        }
    }
}
