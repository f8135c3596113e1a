/*
 * Builds a smart link reset request on the upgrade interface; its frame carries only the write
 * data, with no prefix or identifier.
 */
using System.Collections.Generic;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade
{
    public class SmartLinkCmdResetSmartLink : SmartLinkCmdBase
    {
        public SmartLinkCmdResetSmartLink(byte sessionToken) : base(sessionToken) 
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.UPGRADE;
        }

        public override byte[] GetReadMessage()
        {
            List<byte> message = new List<byte>();

            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            // SetWriteData must be called first, because while _cmdWriteData is still null,
            // reading its length throws.
            message.AddRange(GetTransformedLength(_cmdWriteData));

            message.AddRange(_cmdWriteData);

            message.Add(GetChecksum(message.ToArray()));

            return message.ToArray();
        }
    }
}
