/*
 * Represents one CAN message filter entry: a PGN, a four-byte bit mask, an interface byte and a
 * status byte. An entry is either parsed from a raw record or built with defaults from a PGN, and
 * GetMessage serialises it back.
 */
using System.Linq;
using System;
using FleetManagerApp.Tool;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class VehicleCANMessage
    {
        /// <summary>
        /// Bytes 0 to 2 form a big-endian PGN, bytes 4 to 7 the mask, byte 8 the interface and byte
        /// 9 the status; byte 3 is skipped. Short input throws inside the try, is logged, and
        /// leaves the later fields unset.
        /// </summary>
        public VehicleCANMessage(byte[] data)
        {
            MessageIdBitMask = new byte[4];
            int tempVal = 0;
            try
            {
                // Bytes 00 FE F1 give the text "00fef1", which parses to 65265.
                string mId = String.Format("{0:x2}{1:x2}{2:x2}", data[0], data[1], data[2]);
                tempVal = int.Parse(mId, System.Globalization.NumberStyles.HexNumber);
                // Enum.GetName returns null for a value with no named member, so any such PGN is
                // stored as Unknown.
                if (string.IsNullOrEmpty(Enum.GetName(typeof(SmartLinkPGNEnum), tempVal)))
                {
                    MessageId = SmartLinkPGNEnum.Unknown;
                }
                else
                {
                    MessageId = (SmartLinkPGNEnum)tempVal;
                }
                Array.Copy(data, 4, MessageIdBitMask, 0, 4);
                Interface = data[8];
                Status = data[9];
                LoggerSingleton.LoggerInstance.Info("MessageId: " + this.MessageId);
            }

            catch (Exception ex)
            {
                LoggerSingleton.LoggerInstance.Error("value: " + tempVal + "; Error: " + ex.Message);
            }
        }

        /// <summary>
        /// A zero PGN becomes Empty. Every entry built this way gets mask 00 FF FF 00, interface
        /// 0x04 and status 0x01.
        /// </summary>
        public VehicleCANMessage(SmartLinkPGNEnum pgn)
        {
            MessageId = (int)pgn == 0 ? SmartLinkPGNEnum.Empty : pgn;
            MessageIdBitMask = new byte[] { 0x00, 0xFF, 0xFF, 0x00 };
            Interface = 0x04;
            Status = 0x01;
        }

        public SmartLinkPGNEnum MessageId { get; set; }
        public byte[] MessageIdBitMask { get; set; }
        public byte Interface { get; set; }
        public byte Status { get; set; }

        public byte[] GetMessage()
        {
            var result = new System.Collections.Generic.List<byte>();
            // The PGN is written as unpadded hex text of its value (0xFEF1 becomes "fef1"). It is
            // placed between two zero bytes, ahead of the mask, interface and status.
            byte[] pgn = Helpers.HexToByteArray(((int)MessageId).ToString("x"));
            result.Add(0x00);
            result.AddRange(pgn);
            result.Add(0x00);
            result.AddRange(MessageIdBitMask);
            result.Add(Interface);
            result.Add(Status);
            return result.ToArray();
        }
    }
}
