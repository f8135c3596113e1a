/*
 * Encodes a vehicle registration number as a 0x01 prefix followed by its UTF-8 text, padded with
 * spaces to 13 characters.
 */
using System.Collections.Generic;
using System.Text;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class VehicleRegistrationNumberDataType : ICmdDataType
    {
        public string VRN { get; set; }

        public byte[] GetBytesOfData()
        {
            // The padding is written back to VRN itself. Longer values pass through unchanged, and
            // a null VRN throws.
            if (VRN.Length < 13)
            {
                VRN += new string(' ', 13 - VRN.Length);
            }
            var result = new System.Collections.Generic.List<byte>() { 0x01 };
            result.AddRange(Encoding.UTF8.GetBytes(VRN));
            return result.ToArray();
        }
    }
}
