/*
 * Holds the four per-slot target activities and their change time. It serialises them for writing
 * in the order the read command parses them.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Tool;
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class ChgActByIgnDataType : ICmdDataType
    {
        public SmartLinkTargetActivityEnum Slot1On { get; set; }
        public SmartLinkTargetActivityEnum Slot2On { get; set; }
        public SmartLinkTargetActivityEnum Slot1Off { get; set; }
        public SmartLinkTargetActivityEnum Slot2Off { get; set; }
        public DateTime LastChangeTime { get; set; }

        /// <summary>
        /// Writes four activity bytes, then the bytes of the Helpers.GetTotalSeconds value in the
        /// machine's byte order, as produced by BitConverter.
        /// </summary>
        public byte[] GetBytesOfData()
        {
            List<byte> temp = new List<byte>() { (byte)Slot1On, (byte)Slot2On, (byte)Slot1Off, (byte)Slot2Off };
            temp.AddRange(BitConverter.GetBytes(Helpers.GetTotalSeconds(LastChangeTime)));
            return temp.ToArray();
        }
    }
}
