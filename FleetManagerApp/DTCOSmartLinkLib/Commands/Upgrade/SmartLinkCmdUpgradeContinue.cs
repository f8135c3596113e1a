/*
 * Builds the request that continues an upgrade on the upgrade interface, framing the write data
 * alone as the message data, with no prefix or identifier.
 */
using System.Collections.Generic;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade
{
    public class SmartLinkCmdUpgradeContinue : SmartLinkCmdBase
    {
        public SmartLinkCmdUpgradeContinue(byte sessionToken) : base(sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.UPGRADE;
        }

        public override byte[] GetReadMessage()
        {
            List<byte> message = new List<byte>();

            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            // Needs write data set through SetWriteData beforehand, because a null payload throws
            // when its length is taken.
            message.AddRange(GetTransformedLength(_cmdWriteData));

            message.AddRange(_cmdWriteData);

            message.Add(GetChecksum(message.ToArray()));

            return message.ToArray();
        }
    }
}
