/*
 * Serialises the eight CAN message slots into one configuration block by concatenating each
 * entry's GetMessage output in slot order.
 */
using System.Collections.Generic;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System.Linq;
using FleetManagerApp.Tool;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class VehicleCANMessagesCfgDataType : ICmdDataType
    {
        public VehicleCANMessage CAN1 { get; set; }
        public VehicleCANMessage CAN2 { get; set; }
        public VehicleCANMessage CAN3 { get; set; }
        public VehicleCANMessage CAN4 { get; set; }
        public VehicleCANMessage CAN5 { get; set; }
        public VehicleCANMessage CAN6 { get; set; }
        public VehicleCANMessage CAN7 { get; set; }
        public VehicleCANMessage CAN8 { get; set; }

        /// <summary>
        /// All eight properties must be set, because a null slot throws NullReferenceException. The
        /// order CAN1 to CAN8 fixes each entry's position in the block.
        /// </summary>
        public byte[] GetBytesOfData()
        {
            var bytes = new List<byte>();
            bytes.AddRange(CAN1.GetMessage());
            bytes.AddRange(CAN2.GetMessage());
            bytes.AddRange(CAN3.GetMessage());
            bytes.AddRange(CAN4.GetMessage());
            bytes.AddRange(CAN5.GetMessage());
            bytes.AddRange(CAN6.GetMessage());
            bytes.AddRange(CAN7.GetMessage());
            bytes.AddRange(CAN8.GetMessage());

            return bytes.ToArray();
        }
    }
}
