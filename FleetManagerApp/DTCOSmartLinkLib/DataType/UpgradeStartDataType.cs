/*
 * Builds the header block that opens a firmware upgrade. The block id and counter stay zero and
 * are followed by a timestamp, the block count, the file CRC and the file version.
 */
using System.Collections.Generic;
using FleetManagerApp.Tool;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class UpgradeStartDataType : ICmdDataType
    {
        public byte BlockID { get; private set; }
        public byte[] BlockCounter { get; private set; } = new byte[2];
        public byte[] Timestamp { get; set; }
        public int NumberOfBlocks { get; set; }
        public byte[] CRCOfFile { get; set; }
        public byte[] UpgradeFileVersion { get; set; }

        public byte[] GetBytesOfData()
        {
            // The timestamp is refreshed from the local clock on every call, overwriting any value
            // the caller set.
            Timestamp = BitConverter.GetBytes(Helpers.GetTotalSeconds(DateTime.Now));
            List<byte> data = new List<byte>();
            data.Add(BlockID);
            data.AddRange(BlockCounter);
            data.AddRange(Timestamp);
            // The block count is formatted as hex text of at least two digits, so 26 becomes "1a"
            // and 5 becomes "05".
            data.AddRange(Helpers.HexToByteArray(String.Format("{0:x2}", NumberOfBlocks)));
            data.AddRange(CRCOfFile);
            data.AddRange(UpgradeFileVersion);

            return data.ToArray();
        }
    }
}
