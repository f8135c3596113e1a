/*
 * Encodes the pre-overspeed alert as one byte: the seconds when enabled, which must fit in 0 to
 * 255 or Convert.ToByte throws, and zero otherwise.
 */
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class PreOverspeedAlertDataType : ICmdDataType
    {
        public bool IsEnabled { get; set; }
        public int Seconds { get; set; }

        public byte[] GetBytesOfData()
        {
            if (IsEnabled)
                return new byte[] { Convert.ToByte(Seconds) };
            return new byte[1];
        }
    }
}
