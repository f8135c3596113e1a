/*
 * Serializes a logo height as a 0x01 lead byte followed by the height as a big-endian 16-bit
 * value, so 344 becomes 01 01 58; zero or negative heights produce 0x01 alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class CustomerLogoHeightDataType : ICmdDataType
    {
        public int LogoHeight { get; set; }

        public byte[] GetBytesOfData()
        {
            if (LogoHeight > 0)
            {
                var result = new List<byte>
                {
                    0x01
                };

                var logohBytes = BitConverter.GetBytes((short)LogoHeight);
                if (BitConverter.IsLittleEndian)
                {
                    logohBytes = logohBytes.Reverse().ToArray();
                }

                result.AddRange(logohBytes);

                return result.ToArray();
            }
            return new byte[] { 0x01 };
        }
    }
}
