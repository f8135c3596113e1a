/*
 * Sends a PIN over the session handling interface in a frame whose data is the raw PIN, with no
 * prefix or identifier.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System;
using System.Collections.Generic;
using System.Linq;


namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdPin : SmartLinkCmdBase
    {
        private byte[] _pin;

        public SmartLinkCmdPin(byte sessionToken, byte[] pin) : base(sessionToken) 
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.SESSION_HANDLING;
            _pin = pin;
        }

        public override byte[] GetWriteMessage()
        {
            List<byte> message = new List<byte>();

            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            // The length counts the PIN bytes only; a 4-byte PIN gives length 0x0004 and a 10-byte
            // frame of 3 header, 2 length, 4 PIN and 1 checksum bytes.
            message.AddRange(GetTransformedLength(_pin));

            message.AddRange(_pin);

            message.Add(GetChecksum(message.ToArray()));

            return message.ToArray();
        }
    }
}
