/*
 * Builds the reset payload: block id 0x02, a two-byte counter and a data byte. The setters are
 * private and nothing here changes them, so the result is always 02 00 00 00.
 */
using System.Collections.Generic;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class ResetSmartLinkDataType : ICmdDataType
    {
        public byte[] GetBytesOfData()
        {
            List<byte> resetSmartLinkData = new List<byte>() { BlockID };
            resetSmartLinkData.AddRange(BlockCounter);
            resetSmartLinkData.Add(DataPart);
            return resetSmartLinkData.ToArray();
        }

        public byte BlockID { get; private set; } = 0x02;

        public byte[] BlockCounter { get; private set; } = new byte[2];

        public byte DataPart { get; private set; }
    }
}
