using System;
using System.Linq;
using System.Reflection;
using System.Text;
using FleetManagerApp.Attributes;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Localization;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Conversions shared by the pages and the SmartLink commands.
    /// </summary>
    public static class Helpers
    {
        #region Variables

        /// <summary>
        /// Times travel as 4-byte counts of seconds since this moment.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #endregion

        #region Text

        /// <summary>
        /// Keeps only the digits of the text; null stays null.
        /// </summary>
        public static string KeepDigits(string text)
        {
            if (text == null)
            {
                return null;
            }
            return new string(text.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Cuts the text to at most maxLength characters; null stays null.
        /// </summary>
        public static string HandleMaxLengthOfEntry(string text, int maxLength)
        {
            if (text != null && text.Length > maxLength)
            {
                return text.Substring(0, maxLength);
            }
            return text;
        }

        /// <summary>
        /// Gets the AppResource string of the key in AppResource.Culture.
        /// </summary>
        public static string TranslateResource(string key)
        {
            return AppResource.ResourceManager.GetString(key, AppResource.Culture);
        }

        #endregion

        #region Bytes

        /// <summary>
        /// Converts hex text to bytes; an odd-length text is padded with a zero on the left, so
        /// "12c" gives {0x01, 0x2C}.
        /// </summary>
        public static byte[] HexToByteArray(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                hex = "0" + hex;
            }
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return result;
        }

        /// <summary>
        /// Converts a text of digits to one byte a digit, each holding the digit's value.
        /// </summary>
        public static byte[] StringOfDigitsToBytes(string digits)
        {
            return digits.Select(c => (byte)(c - '0')).ToArray();
        }

        /// <summary>
        /// Tells whether bit number bit (0 is the lowest) is set in value.
        /// </summary>
        public static bool TestBit(byte value, int bit)
        {
            return (value & (1 << bit)) != 0;
        }

        /// <summary>
        /// Gives a mask with every bit set but bit number bit, to clear it with &amp;.
        /// </summary>
        public static byte ClearBit(int bit)
        {
            return (byte)~(1 << bit);
        }

        /// <summary>
        /// Seconds from 1970-01-01 (UTC) to the time, as 4 bytes go.
        /// </summary>
        public static uint GetTotalSeconds(DateTime time)
        {
            return (uint)(time.ToUniversalTime() - Epoch).TotalSeconds;
        }

        /// <summary>
        /// The local time of 4 bytes of seconds from 1970-01-01 (UTC); undoes GetTotalSeconds.
        /// </summary>
        public static DateTime GetDateTimeFromBytes(byte[] bytes)
        {
            return Epoch.AddSeconds(BitConverter.ToUInt32(bytes, 0)).ToLocalTime();
        }

        /// <summary>
        /// The national alpha code of the member state as bytes: the text of its
        /// EnumMemberStateNationalAlphaAttribute, or else the member's name.
        /// </summary>
        public static byte[] GetMemberStateNationalAlpha(MemberStateCodeEnum state)
        {
            var field = typeof(MemberStateCodeEnum).GetRuntimeField(state.ToString());
            var attr = field?.GetCustomAttribute<EnumMemberStateNationalAlphaAttribute>();
            return Encoding.ASCII.GetBytes(attr != null ? attr.NationalAlpha : state.ToString());
        }

        #endregion
    }
}
