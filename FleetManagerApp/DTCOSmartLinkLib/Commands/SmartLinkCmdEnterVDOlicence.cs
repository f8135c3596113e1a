/*
 * Sends the licence command, either as a read or with raw write bytes; the reply is left to the
 * base class, which returns only a text summary.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdEnterVDOlicence : SmartLinkCmdBase
    {
        public SmartLinkCmdEnterVDOlicence(byte sessionToken) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.EnterVDOlicence)
        {
        }

        public SmartLinkCmdEnterVDOlicence(byte sessionToken, byte[] writeData)
           : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.EnterVDOlicence)
        {
            _cmdWriteData = writeData;
        }

    }
}
