/*
 * Produces a fixed four-byte option block. Its last byte is 0xD5 or 0xD1, values that differ only
 * in bit 0x04, according to the counter-display switch.
 */
using System.Collections.Generic;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class OptionalFeaturesCfgDataType : ICmdDataType
    {
        public bool IsQUARIREXCounterDisplaying { get; set; }

        public byte[] GetBytesOfData()
        {
            return new List<byte>() { 0xFF, 0xFF, 0xF5, (byte)(IsQUARIREXCounterDisplaying ? 0xD5 : 0xD1) }.ToArray();
        }
    }
}
