/*
 * Holds a company-local date, time and UTC offset as separate fields and packs them into an
 * eight-byte block. The fields are filled from the local clock at construction, or later by
 * SetDate and SetTime.
 */
using FleetManagerApp.Tool;
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class CompanyLocalTimeDataType : ICmdDataType
    {
        public int Seconds { get; set; }
        public int Minutes { get; set; }
        public int Hours { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public int Year { get; set; }
        public int MinuteOffset { get; set; }
        public int HourOffset { get; set; }

        public CompanyLocalTimeDataType()
        { 
            DateTime now = DateTime.Now;
            Year = now.Year;
            Month = now.Month;
            Day = now.Day;
            Hours = now.Hour;
            Minutes = now.Minute;
            Seconds = now.Second;
            MinuteOffset = 0;
            HourOffset = 0;
        }

        public DateTime GetDate()
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Changes only the year, month and day; the time fields and offsets are kept.
        /// </summary>
        public void SetDate(DateTime date)
        {
            Year = date.Year;
            Month = date.Month;
            Day = date.Day;
        }

        /// <summary>
        /// Replaces the time of day and both offsets, leaving the date untouched.
        /// </summary>
        public void SetTime(TimeSpan time, int hoursOffset, int minutesOffset)
        {
            Hours = time.Hours;
            Minutes = time.Minutes;
            Seconds = time.Seconds;
            HourOffset = hoursOffset;
            MinuteOffset = minutesOffset;
        }

        /// <summary>
        /// Each field becomes one byte: seconds shifted left two bits (30 gives 120), day shifted
        /// left two bits then minus one (10 gives 39), year minus 1985 (2024 gives 39), and both
        /// offsets plus 125 (0 gives 125). The casts keep only the low eight bits, so out-of-range
        /// values wrap.
        /// </summary>
        public byte[] GetBytesOfData()
        {
            List<byte> temp = new List<byte>() {
                (byte)(Seconds << 2),
                (byte)Minutes,
                (byte)Hours,
                (byte)Month,
                (byte)((Day << 2) - 1),
                (byte)(Year - 1985),
                (byte)(MinuteOffset + 125),
                (byte)(HourOffset + 125)
            };

            return temp.ToArray();
        }     
    }
}
