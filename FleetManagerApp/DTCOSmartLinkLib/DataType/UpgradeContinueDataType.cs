/*
 * Frames one chunk of upgrade data as block id 0x01, followed by the caller's counter bytes and
 * the raw bytes. Both arrays must be set, because AddRange throws on null.
 */
using System.Collections.Generic;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class UpgradeContinueDataType : ICmdDataType
    {
        public byte BlockID { get; private set; } = 0x01;
        public byte[] BlockCounter { get; set; }
        public byte[] RawUpgradeData { get; set; }

        public byte[] GetBytesOfData()
        {
            List<byte> continueData = new List<byte>() { BlockID };
            continueData.AddRange(BlockCounter);
            continueData.AddRange(RawUpgradeData);
            return continueData.ToArray();
        }
    }
}
