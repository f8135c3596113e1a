/*
 * Reads or writes the remote download calibration interface setting, sending any write bytes
 * unchanged.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdRemoteDownloadCalibrationInterfaceCfg : SmartLinkCmdBase
    {
        public SmartLinkCmdRemoteDownloadCalibrationInterfaceCfg(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.RemoteDownloadCalibrationInterfaceCfg)
        {
        }
        public SmartLinkCmdRemoteDownloadCalibrationInterfaceCfg(byte sessionToken, byte[] writeData)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.RemoteDownloadCalibrationInterfaceCfg)
        {
            _cmdWriteData = writeData;
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            // Any nonzero value in byte 3 reads true and only 0 reads false; there is no catch, so
            // a short reply throws to the caller.
            return Convert.ToBoolean(operationResult.SmartLinkMessage.Data[3]);
        }
    }
}
