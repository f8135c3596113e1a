/*
 * Splits a logo bitmap into 50-byte print blocks, handing out up to five blocks per GetBytesOfData
 * call and remembering its position between calls. GetDataBlocks lists block ids for a range. Call
 * Reset before loading a new logo, because the read position and block counter persist.
 */
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class CustomerLogoDataType : ICmdDataType
    {
        public List<byte> LogoBytes { get; set; } = new List<byte>();
        /// <summary>
        /// BlockId numbers blocks across calls, and index is the next unread position in LogoBytes.
        /// </summary>
        private int BlockId = 0;
        private int index = 0;

        public int LogoWidth { get; set; }
            
        public int StartBlockId { get; set; }

        public int EndBlockId { get; set; }

        public bool IsFinished { get; private set; }

        /// <summary>
        /// Output is 0x02, then the block count, then a 0x00 and an id byte for each block from
        /// StartBlockId up to but not including EndBlockId. For example, a start of 3 and an end of
        /// 6 give 02 03 00 03 00 04 00 05.
        /// </summary>
        public byte[] GetDataBlocks()
        {
            List<byte> temp = new List<byte>();
            temp.Add(0x02);
            temp.Add((byte)(EndBlockId - StartBlockId));
            for(int i=StartBlockId;i<EndBlockId;i++)
            {
                temp.Add(0x00);
                temp.Add((byte)i);
            }

            return temp.ToArray();
        }


        public byte[] GetBytesOfData()
        {
            // An empty logo returns an empty array and leaves IsFinished unchanged.
            if (LogoBytes.Count == 0)
            {
                return LogoBytes.ToArray();
            }

            List<byte> temp = new List<byte>();
            temp.Add(0x02);
            temp.Add(0x00);

            // Each block carries one row of LogoWidth bits, rounded up to whole bytes, so a width
            // of 200 gives 25 data bytes.
            int bytesInOneBlock = (int)Math.Ceiling((double)LogoWidth / 8);
            
            for (int counter = 0; counter < 5 && index<LogoBytes.Count; counter++)
            {
                List<byte> tempList = new List<byte>();
                tempList.Add(0x00);
                tempList.Add((byte)BlockId);

                // Centres the row within 48 bytes. A width of 200 gives (48 - 25) / 2 = 11 leading
                // zeros, so a block holds 2 + 11 + 25 = 38 bytes before padding to 50.
                for (int i = 0, end = ((48 - (LogoWidth / 8)) / 2); i < end; i++)
                {
                    tempList.Add(0x00);
                }

                int bytesAdded = 0;
                while(bytesAdded < bytesInOneBlock && index < LogoBytes.Count)
                {
                    tempList.Add(LogoBytes[index]);
                    bytesAdded++;
                    index++;
                }
                if (tempList.Count < 50)
                {
                    for (int i = tempList.Count; i < 50; i++)
                        tempList.Add(0x00);
                }
                
                BlockId++;
                // The second header byte counts the blocks emitted in this call, at most five.
                temp[1] += 0x01;
                temp.AddRange(tempList);
            }

            if (index >= LogoBytes.Count)
                IsFinished = true;

            return temp.ToArray();
        }

        public void Reset()
        {
            LogoBytes = new List<byte>();
            index = 0;
            BlockId = 0;
            IsFinished = false;
        }
    }
}
