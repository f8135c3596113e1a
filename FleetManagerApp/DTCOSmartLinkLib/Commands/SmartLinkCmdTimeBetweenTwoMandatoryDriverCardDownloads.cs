/*
 * Reads or writes the time between two mandatory driver card downloads; the write bytes are stored
 * as given and sent after the identifier.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads : SmartLinkCmdBase
    {
        public SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.TimeBetweenTwoMandatoryDriverCardDownloads)
        {
        }

        public SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads(byte sessionToken, byte[] writeData) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.TimeBetweenTwoMandatoryDriverCardDownloads)
        {
            _cmdWriteData = writeData;
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            try
            {
                // Returns byte 3 of the reply boxed as an int from 0 to 255, or null when the
                // reply is shorter than four bytes.
                return Convert.ToInt32(operationResult.SmartLinkMessage.Data[3]);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
