/*
 * Builds the packet that opens a firmware upgrade on the Smartlink's upgrade interface. It holds
 * the interface byte, session token, reserved byte, a two-byte data length, the start data and a
 * trailing checksum.
 */
using System.Collections.Generic;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade
{
    public class SmartLinkCmdUpgradeStart : SmartLinkCmdBase
    {
        public SmartLinkCmdUpgradeStart(byte sessionToken)
            : base(sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.UPGRADE;
        }

        public override byte[] GetReadMessage()
        {
            /*-------------------------------------------------
            | UCM interface | AppSession | RFU | DataLength (2B) | ApplicationData | Checksum |
            -----------------------------------------------------*/
            List<byte> packet = new List<byte>();
            packet.Add((byte)this.SmartLinkInterface);
            packet.Add(_sessionToken);
            packet.Add(RFU);
            // The length prefix is computed from the application data alone, not the header bytes
            // or the checksum.
            packet.AddRange(GetTransformedLength(_cmdWriteData));
            packet.AddRange(_cmdWriteData);
            // The checksum covers every byte added so far, from the interface byte through the
            // data.
            packet.Add(GetChecksum(packet.ToArray())); // no BlockProcting conf. byte

            return packet.ToArray();
        }
    }
}
