/*
 * Parses raw frames received from a SmartLink device and turns them into operation results, next
 * to app-wide keys and a PIN value type. A SmartLinkMessage splits a frame into interface byte,
 * session token, a big-endian data length, the data and a trailing checksum byte.
 * SmartLinkOperationResult.Factory then routes that message by interface: data-bearing interfaces
 * go to SetData, which also detects 0x7F negative responses, and the ERROR interface goes to
 * SetError. SmartLinkPIN reduces user input to a six-digit PIN and its byte form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FleetManagerApp.Extensions;
using FleetManagerApp.Enums;
using Xamarin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;

namespace FleetManagerApp.DTCOSmartLinkLib
{
    public class SmartLinkConstants
    {
        public const string SESSION_TOKEN = "SessionToken";
        public const string SMARTLINK_PIN = "SmartLink_PIN";
        public const string SMARTLINK_NAME = "SmartLink_Name";
        public const string SIDE_MENU_MODEL = "Side_Menu_Model";
        public const string IS_WORKSHOP_CARD = "Curr_Tachograph_Card_is_workshop";
        public const string COMMON_PAGE_TITLE = "QUARIREX | DTCO Configuration";
        public const string IMAGE_PATH_KEY = "CutomerLogoKey";
        public const string FIRMWARE_LINK_REQUEST = "https://www.fleet-portal.example/fleetservices/Mobility/account?CR300A_Request={\"MAC_Code\":serialNum, \"Key\":firmwareVersion,\"Flag\":\"1\"}";
        public const int CUSTOMER_LOGO_WIDTH = 384;
        public const int CUSTOMER_LOGO_HEIGHT = 344;
    }

    /// <summary>
    /// Frame layout read by the constructor: byte 0 interface, byte 1 session token, byte 2
    /// unnamed, bytes 3–4 data length, then the data, then one checksum byte; for a 2-byte payload
    /// the frame is 8 bytes and the checksum sits at index 7.
    /// </summary>
    public class SmartLinkMessage
    {
        public SmartLinkInterfaceEnum SmartLinkInterface { get; private set; }

        private byte _sessionToken;
        public byte SessionToken
        {
            get { return _sessionToken; }
            set
            {
                _sessionToken = value;
                UpdateChecksum();
            }
        }

        /// <summary>
        /// Holds the bytes consumed from the frame in their original order, header through
        /// checksum; any bytes after the checksum are left out.
        /// </summary>
        public List<byte> Packet { get; private set; }

        public byte[] Data { get; private set; }

        public int DataLength { get; private set; }

        /// <summary>
        /// Data rendered as uppercase hex with two characters per byte, so bytes 0x0A 0xFF become
        /// "0AFF"; empty when DataLength is 0.
        /// </summary>
        public string StringData { get; private set; }

        public int CheckSum { get; private set; }


        // Used to parse incoming messages from smartlink
        public SmartLinkMessage(byte[] message)
        {
            Packet = new List<byte>();

            // Six bytes is the smallest frame: five header bytes plus the checksum, with no data.
            if (message == null || message.Length < 6)
            {
                throw new ArgumentException("Message is too short.", nameof(message));
            }

            // The declared length is the 16-bit big-endian value of bytes 3 and 4; for example,
            // 0x01 and 0x02 declare 258 data bytes, so at least 264 bytes are needed.
            if (message.Length < (message[3] << 8) + message[4] + 6)
            {
                throw new ArgumentException("Message is shorter than its declared data length.", nameof(message));
            }

            // The byte is parsed from its decimal text; a value with no named member still parses
            // to an unnamed enum value, which Factory then matches to no case.
            SmartLinkInterface = (SmartLinkInterfaceEnum)Enum.Parse(typeof(SmartLinkInterfaceEnum), message[0].ToString());
            Packet.Add(message[0]);

            _sessionToken = message[1];
            Packet.Add(message[1]);

            // Byte 2 is only copied into Packet and is exposed through no property.
            Packet.Add(message[2]);

            DataLength = (message[3] << 8) + message[4];
            Packet.Add(message[3]);
            Packet.Add(message[4]);

            int i;
            var stringBuilder = new StringBuilder();
            this.Data = new byte[DataLength];
            for (i = 0; i < DataLength; i++)
            {
                Packet.Add(message[i + 5]);
                this.Data[i] = message[i + 5];
                stringBuilder.Append(string.Format("{0:X2}", message[i + 5]));
            }
            // After the loop i equals DataLength, so this adds the checksum byte at index
            // DataLength + 5.
            Packet.Add(message[i + 5]);

            StringData = stringBuilder.ToString();

            int cs = message[5 + i];
            CheckSum = cs < 0 ? (cs + 256) : cs;
        }


        // For creating string from the object
        public override string ToString()
        {
            return $"Interface: {SmartLinkInterface}, SessionToken: {_sessionToken:X2}, DataLength: {DataLength}, Data: {StringData}, CheckSum: {CheckSum:D}";
        }

        /// <summary>
        /// The interface goes out as its numeric value, the checksum as a decimal string and the
        /// data as the hex text from StringData.
        /// </summary>
        public JObject ToJSON()
        {
            return new JObject
            {
                { "iFace", (int)SmartLinkInterface },
                { "sessionToken", _sessionToken },
                { "length", DataLength },
                { "data", StringData },
                { "checksum", $"{CheckSum:D}" }
            };
        }


        private void UpdateChecksum()
        {

        }

        /// <summary>
        /// Formats CheckSum as at least two uppercase hex digits and keeps only the last two, so
        /// 0x1AB gives "AB" and 7 gives "07".
        /// </summary>
        public string getHexCheckSum()
        {
            string hexChecksum = string.Format("{0:X2}", CheckSum);

            if (hexChecksum.Length > 2)
            {
                return hexChecksum.Substring(hexChecksum.Length - 2, 2);
            }

            return hexChecksum;
        }

        public byte[] getByteArray()
        {
            return null;
        }
    }


    /// <summary>
    /// Every setter returns the same instance so calls can be chained; IsOk starts false and
    /// Message empty until a setter runs.
    /// </summary>
    public class SmartLinkOperationResult
    {
        private object mData = new object();
        public SmartLinkErrorCodeEnum SmartlinkErrorCode { get; private set; }
        public BluetoothConnectionErrorEnum BTErrorCode { get; private set; }
        public SmartLinkNegativeResponseEnum NegativeResponseCode { get; private set; }

        public string Message { get; private set; } = "";

        public bool IsOk { get; private set; }

        public bool IsNegativeResponse { get; private set; }

        public SmartLinkMessage SmartLinkMessage { get; private set; }

        public SmartLinkCmdBase Cmd { get; set; }

        /// <summary>
        /// Null input gives null; otherwise the message is stored and routed by interface, and an
        /// interface matching no case returns this with IsOk still false.
        /// </summary>
        public SmartLinkOperationResult Factory(SmartLinkMessage smartLinkMessage)
        {
            if (smartLinkMessage == null)
            {
                return null;
            }
            this.SmartLinkMessage = smartLinkMessage;

            switch (smartLinkMessage.SmartLinkInterface)
            {
                case SmartLinkInterfaceEnum.KLINE:
                case SmartLinkInterfaceEnum.DOWNLOAD:
                case SmartLinkInterfaceEnum.CONFIGURATION:
                case SmartLinkInterfaceEnum.UPGRADE:
                case SmartLinkInterfaceEnum.SESSION_HANDLING:
                    SetData(smartLinkMessage);
                    break;
                case SmartLinkInterfaceEnum.ERROR:
                    SetError(smartLinkMessage);
                    break;
            }

            return this;
        }

        public SmartLinkOperationResult SetData(SmartLinkMessage smartLinkMessage)
        {
            IsOk = true;
            this.Message = smartLinkMessage.ToString();

            // A negative response has 0x7F as the first data byte and its code in the third, so
            // data 7F 10 22 maps to negative-response value 0x22; data shorter than three bytes
            // never counts.
            if (smartLinkMessage.Data.Length > 2 && smartLinkMessage.Data[0] == 0x7F)
            {
                IsNegativeResponse = true;
                // IsOk stays true here, so callers must check IsNegativeResponse; Message is
                // replaced by the negative-response description.
                SetError((SmartLinkNegativeResponseEnum)smartLinkMessage.Data[2]);
            }

            return this;
        }

        public SmartLinkOperationResult SetData(string message)
        {
            IsOk = true;
            this.Message = message;

            return this;
        }

        public SmartLinkOperationResult SetError(SmartLinkMessage smartLinkMessage)
        {
            IsOk = false;
            // The error code is the first data byte (packet index 5); with no data it stays at its
            // default.
            if (smartLinkMessage.Packet.Count > 6)
            {
                SmartlinkErrorCode = (SmartLinkErrorCodeEnum)smartLinkMessage.Packet[5];
            }
            this.Message = SmartlinkErrorCode.GetDescription();

            return this;
        }
        public SmartLinkOperationResult SetError(BluetoothConnectionErrorEnum code )
        {
            IsOk = false;
            BTErrorCode = code;
            this.Message = BTErrorCode.GetDescription();

            return this;
        }

        /// <summary>
        /// Unlike the other SetError overloads, this one leaves IsOk and IsNegativeResponse
        /// unchanged.
        /// </summary>
        public SmartLinkOperationResult SetError(SmartLinkNegativeResponseEnum negativeResponse)
        {
            NegativeResponseCode = negativeResponse;
            this.Message = $"ERROR: {negativeResponse.GetDescription()}";
            return this;
        }

        public SmartLinkOperationResult SetError(string message)
        {
            IsOk = false;
            this.Message = message;

            return this;
        }

        /// <summary>
        /// Only non-default error codes are written, so a result with neither error code set yields
        /// an empty string, and Message appears only next to a SmartLink error code.
        /// </summary>
        public override string ToString()
        {

            StringBuilder strBld = new StringBuilder();
            if (SmartlinkErrorCode != SmartLinkErrorCodeEnum.NO_ERROR)
            {
                strBld.Append($"SMARTLINK ERROR: {SmartlinkErrorCode.GetDescription()}; MESSAGE: {Message}");
            }

            if ( BTErrorCode != BluetoothConnectionErrorEnum.NO_ERROR )
            {
                strBld.Append($"BLUETOOTH CONNECTION ERROR: {BTErrorCode.GetDescription()};");
            }

            if ( mData is JObject )
            {
                strBld.Append($"\nDATA: {((JObject)mData).ToString()};");
            }

            return strBld.ToString();
        }
    }

    /// <summary>
    /// After KeepDigits filters the input, exactly six digits make a valid PIN; anything else
    /// leaves Valid false, IntValue 0 and ByteValue empty.
    /// </summary>
    public class SmartLinkPIN
    {
        /// <summary>
        /// The setter does not revalidate, so changing StringValue later leaves Valid, IntValue and
        /// ByteValue describing the original PIN.
        /// </summary>
        public string StringValue { get; set; }

        public int IntValue { get; private set; }

        public List<byte> ByteValue { get; private set; }

        public bool Valid { get; private set; }

        public SmartLinkPIN(string pin)
        {
            this.ByteValue = new List<byte>();

            // Keep only digits in smartlink PIN
            pin = Tool.Helpers.KeepDigits(pin);

            StringValue = pin;

            if (  !String.IsNullOrEmpty(pin) && pin.Length == 6 )
            {
                Valid = true;
                // Leading zeros survive in StringValue but not here: "012345" gives 12345.
                IntValue = Convert.ToInt32(pin);

                // ByteValue is a 0x00 prefix followed by each digit's character code, so "123456"
                // becomes 00 31 32 33 34 35 36.
                this.ByteValue.Add(0x00);
                for (int i = 0; i < pin.Length; i++)
                {
                    this.ByteValue.Add(Convert.ToByte(pin[i]));
                }
            }
            else {
                Valid = false;
            }
        }

        public override string ToString()
        {
            return StringValue;
        }
    }
}
