/*
 * Reads or writes the registering member state and maps the reply's text code onto
 * MemberStateCodeEnum, giving a title from its description and a flag image name. Codes that do
 * not parse fall back to EMPTY.
 */
using System;
using System.Text;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Models;
using FleetManagerApp.Extensions;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdRegisteringMemberState : SmartLinkCmdBase
    {
        public SmartLinkCmdRegisteringMemberState(byte sessionToken) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.RegisteringMemberState)
        {
        }

        public SmartLinkCmdRegisteringMemberState(byte sessionToken, byte[] writeData) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.RegisteringMemberState)
        {
            // Null or empty write data is not stored, so the frame then carries only the prefix
            // and identifier.
            if (writeData != null && writeData.Length > 0)
            {
                _cmdWriteData = writeData;
            }
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            MemberStateModel result = new MemberStateModel();
            // Everything from byte 3 to the end is the code; a reply under three bytes gives a
            // negative size and throws, as nothing catches it here.
            byte[] bytes = new byte[operationResult.SmartLinkMessage.Data.Length - 3];
            Array.Copy(operationResult.SmartLinkMessage.Data, 3, bytes, 0, bytes.Length);

            MemberStateCodeEnum memberCodeEnum;
            // Only spaces are trimmed before the case-sensitive name lookup; the image name is
            // "flag_" plus the member name plus ".png".
            if (Enum.TryParse(Encoding.UTF8.GetString(bytes, 0, bytes.Length).Trim(' '), out memberCodeEnum))
            {
                result.Title = memberCodeEnum.GetDescription();
                result.StateCode = memberCodeEnum;
                result.Image = string.Format("flag_{0}.png", memberCodeEnum);
            }
            else
            {
                result.Title = MemberStateCodeEnum.EMPTY.GetDescription();
                result.StateCode = MemberStateCodeEnum.EMPTY;
                result.Image = string.Format("flag_{0}.png", MemberStateCodeEnum.EMPTY);
            }

            return result;
        }
    }
}
