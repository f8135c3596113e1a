/*
 * Builds framed request messages for a smart link device and turns its replies into results; it is
 * the shared base of every command class here. A derived command chooses a constructor, which
 * stores the session token and, for identifier-based commands, the identifier bytes. Write data
 * may be set through a constructor or through SetWriteData. GetReadMessage and GetWriteMessage
 * wrap a prefix, the identifier and any write data in a frame of interface byte, session token,
 * reserved byte, two length bytes and a trailing XOR checksum. Each command overrides
 * ParseCommandResponse as it needs, and this version only returns a text summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Extensions;
using FleetManagerApp.Tool;


namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public abstract class SmartLinkCmdBase
    {
        #region Properties
        /// <summary>
        /// Interface code is a byte with values belonging to SmartLinkInterfaceEnum
        /// </summary>
        protected SmartLinkInterfaceEnum SmartLinkInterface { get; set; }
        public SmartLinkCmdRDBIDictionaryEnum CmdRDBI { get; set; }
        
        /// <summary>
        /// Reserved byte, set to 0xFF, sent in the third position of each frame.
        /// </summary>
        protected byte RFU = 0xFF;
        protected byte _sessionToken;
        /// <summary>
        /// Identifier bytes placed after the prefix; null when the session-only constructor was
        /// used.
        /// </summary>
        protected byte[] _cmdID;
        /// <summary>
        /// Optional payload appended after the identifier; null or empty means none is sent.
        /// </summary>
        protected byte[] _cmdWriteData;
        public byte[] Message { get; protected set; }
        #endregion

        #region Constants
        protected const byte DTCO_COMMAND_NEGATIVE_RESPONSE = 0x7F;
        /// <summary>
        /// Each response prefix equals its request prefix plus 0x40, e.g. 0x22 gives 0x62 and 0x2E
        /// gives 0x6E.
        /// </summary>
        protected const byte DTCO_READ_REQUEST_PREFIX = 0x22;
        protected const byte DTCO_READ_RESPONSE_PREFIX = 0x62;
        protected const byte DTCO_WRITE_REQUEST_PREFIX = 0x2E;
        protected const byte DTCO_WRITE_RESPONSE_PREFIX = 0x6E;
        protected const byte DTCO_STARTDOWNLOAD_REQUEST_PREFIX = 0xBE;
        protected const byte DTCO_STARTDOWNLOAD_RESPONSE_PREFIX = 0xFE;
        protected const byte DTCO_START_DIAGNOSTIC_SESSION_PREFIX = 0x10;


        #endregion

        #region Ctors
        protected SmartLinkCmdBase(byte sessionToken)
        {
            SmartLinkInterface = SmartLinkInterfaceEnum.SESSION_HANDLING;

            _sessionToken = sessionToken;
        }

        /// <summary>
        /// Does not set SmartLinkInterface, so it keeps the enum's default value unless the derived
        /// constructor assigns one.
        /// </summary>
        protected SmartLinkCmdBase(byte sessionToken, SmartLinkCmdRDBIDictionaryEnum cmdID)
        {

            _sessionToken = sessionToken;
            CmdRDBI = cmdID;
            // The enum value is written as hex with at least two digits (e.g. 0x0F gives "0F") and
            // then converted to the identifier bytes.
            _cmdID = Helpers.HexToByteArray(((int)cmdID).ToString("X2"));
        }
        #endregion


        #region Private/Protected Methods



        /// <summary>
        /// Calculates the checksum of a byte array
        /// </summary>
        /// <param name="byteArray"></param>
        /// <returns></returns>
        protected byte GetChecksum(byte[] byteArray)
        {
            // XOR of every byte, so the result always fits in one byte; e.g. {0x01, 0x02, 0x07}
            // gives 0x04, and an empty array gives 0.
            int checksum = 0x00;
            for (int i = 0; i < byteArray.Length; i++)
            {
                checksum ^= byteArray[i];
            }
            return Convert.ToByte(checksum & 0xFF);
        }

        /// <summary>
        /// Calcualtes the transformed length
        /// </summary>
        /// <paramref name="data">Byte array</paramref>
        /// <returns>2 byte array containting the length</returns>
        protected byte[] GetTransformedLength(byte[] data)
        {
            // Length as four hex digits, high byte first; e.g. 3 data bytes give "0003".
            return Helpers.HexToByteArray(String.Format("{0:x4}", data.Length));
        }

        #endregion

        #region Public Methods
        public void SetWriteData(ICmdDataType cmdData)
        {
            _cmdWriteData = cmdData.GetBytesOfData();
        }

        /// <summary>
        /// Composes the bout message to the smart link ready to be sent over Bluetooth
        /// </summary>
        /// <returns>byte array</returns>
        public virtual byte[] GetReadMessage()
        {
            List<byte> message = new List<byte>();

            // Frame order: interface, session token, reserved byte, two length bytes, data,
            // checksum; the length counts only the data, not the header or checksum.
            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            // Write data, if set, is included in the read frame as well; e.g. prefix 0x22 plus a
            // one-byte identifier alone gives a data length of 2.
            byte[] data = GetDataWithPrefix(DTCO_READ_REQUEST_PREFIX);
            message.AddRange(GetTransformedLength(data));

            message.AddRange(data);

            // The checksum covers every byte added so far, so it must be appended last.
            message.Add(GetChecksum(message.ToArray()));
            return message.ToArray();
        }

        /// <summary>
        /// Composes the bout message to the smart link ready to be sent over Bluetooth
        /// </summary>
        /// <returns>byte array</returns>
        public virtual byte[] GetWriteMessage()
        {
            List<byte> message = new List<byte>();

            message.Add((byte)SmartLinkInterface);
            message.Add(_sessionToken);
            message.Add(RFU);
            byte[] data = GetDataWithPrefix(DTCO_WRITE_REQUEST_PREFIX);
            message.AddRange(GetTransformedLength(data));

            message.AddRange(data);

            message.Add(GetChecksum(message.ToArray()));
            return message.ToArray();
        }

        /// <summary>
        /// Builds the frame data: prefix, then identifier bytes, then write data when non-empty;
        /// needs _cmdID, which the identifier constructor sets.
        /// </summary>
        protected byte[] GetDataWithPrefix(byte prefix)
        {
            List<byte> data = new List<byte>();
            data.Add(prefix);
            data.AddRange(_cmdID);
            if (_cmdWriteData != null && _cmdWriteData.Length > 0)
            {
                data.AddRange(_cmdWriteData);
            }

            return data.ToArray();
        }

        /// <summary>
        /// Returns the value appropriate to the command or an error
        /// </summary>
        /// <param name="operationResult"></param>
        /// <returns></returns>
        public virtual object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            string resultMessage = "{ " + this.GetType().Name + " }";
            // A failed operation and a negative response both report the operation's Message;
            // otherwise the summary uses its ToString.
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                resultMessage += "\n " + operationResult.Message;
            }
            else
            {
                resultMessage += "\n " + operationResult.ToString();
            }
            return resultMessage;
        }
        #endregion
    }
}
