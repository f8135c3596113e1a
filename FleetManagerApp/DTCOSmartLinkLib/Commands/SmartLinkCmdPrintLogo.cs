/*
 * Wraps caller-supplied logo data in a K-line frame. GetReadMessage sends the bytes given to the
 * second constructor as the payload, in place of a command id.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System.Collections.Generic;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdPrintLogo : SmartLinkCmdBase
    {
        public SmartLinkCmdPrintLogo(byte sessionToken) : base(sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.KLINE;
        }

        /// <summary>
        /// The array reference is stored as given, so later changes to the caller's array appear in
        /// frames built afterwards.
        /// </summary>
        public SmartLinkCmdPrintLogo(byte sessionToken, byte[] writeData)
            : base(sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.KLINE;
            _cmdWriteData = writeData;
        }

        /// <summary>
        /// The frame is the interface, token, RFU, encoded length of the write data and the data
        /// itself, followed by a checksum over those bytes.
        /// </summary>
        public override byte[] GetReadMessage()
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
