/*
 * Packs two switches into one settings byte, starting from all bits set. Bits 1 and 3 are cleared
 * on every call, bit 0 only when calculation is disabled, and bit 2 only when availability is not
 * considered.
 */
using FleetManagerApp.Tool;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class ISOREPlusCfgDataType : ICmdDataType
    {
         public bool IsCalculationEnabled { get; set; }
         public bool ConsiderAvailability { get; set; }

        public byte[] GetBytesOfData()
        {
            byte isoreSetting = 0xFF;
            isoreSetting &= Helpers.ClearBit(1);
            if (!IsCalculationEnabled)
                isoreSetting &= Helpers.ClearBit(0);
            isoreSetting &= Helpers.ClearBit(3);
            if (!ConsiderAvailability)
                isoreSetting &= Helpers.ClearBit(2);
            return new byte[] { isoreSetting };
        }
    }
}
