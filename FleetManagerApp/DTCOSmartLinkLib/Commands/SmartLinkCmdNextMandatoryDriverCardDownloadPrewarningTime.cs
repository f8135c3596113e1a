/*
 * Reads or writes the pre-warning time for the next mandatory driver card download; the write
 * constructor stores its bytes as given, and they are sent after the identifier.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime : SmartLinkCmdBase
    {
        public SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime(byte sessionToken) : 
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.NextMandatoryDriverCardDownloadPrewarningTime)
        {
        }

        public SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime(byte sessionToken, byte[] writeData) 
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.NextMandatoryDriverCardDownloadPrewarningTime)
        {
            _cmdWriteData = writeData;
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            try
            {
                // Byte 3 of the reply, from 0 to 255, is returned boxed as an int; the result is
                // null if the reply has no byte 3.
                return Convert.ToInt32(operationResult.SmartLinkMessage.Data[3]);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
