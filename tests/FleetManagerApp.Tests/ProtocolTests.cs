/*
 * Checks SmartLink frames byte by byte: interface byte, session token, 0xFF, big-endian 16-bit
 * data length, data and a trailing XOR of all earlier bytes. Xor and Frame rebuild that layout by
 * hand, so parsing, reply sorting and PIN encoding can be tested apart from the command classes.
 */
using System;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// The SmartLink frame rules that every job rests on: header, 16-bit length, XOR checksum,
    /// replies and the PIN.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// XOR of the first count bytes, the checksum rule used throughout.
        /// </summary>
        private static byte Xor(byte[] bytes, int count)
        {
            byte x = 0;
            for (int i = 0; i < count; i++)
            {
                x ^= bytes[i];
            }
            return x;
        }

        private static byte[] Frame(SmartLinkInterfaceEnum iface, byte token, params byte[] data)
        {
            // Length goes high byte first, so 300 data bytes give 0x01, 0x2C; the checksum is
            // appended last and covers header and data.
            var f = new byte[] { (byte)iface, token, 0xFF, (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).ToList();
            f.Add(Xor(f.ToArray(), f.Count));
            return f.ToArray();
        }

        [Fact]
        public void ReadWriteAndLoginFramesCarryHeaderLengthAndChecksum()
        {
            var read = new SmartLinkCmdVehicleRegistrationNumber(0x5A).GetReadMessage();
            // Header plus three data bytes, so the length byte is 0x03 and the whole frame is 5 +
            // 3 + 1 = 9 bytes.
            Assert.Equal(new byte[] { 0x00, 0x5A, 0xFF, 0x00, 0x03, 0x22, 0xF9, 0x7E }, read.Take(8).ToArray());
            Assert.Equal(9, read.Length);
            Assert.Equal(Xor(read, 8), read[8]);

            var write = new SmartLinkCmdRemoteDownloadCalibrationInterfaceCfg(0x5A, new byte[] { 0x01 }).GetWriteMessage();
            Assert.Equal(new byte[] { 0x00, 0x5A, 0xFF, 0x00, 0x04, 0x2E, 0xFD, 0x39, 0x01 }, write.Take(9).ToArray());
            Assert.Equal(Xor(write, 9), write[9]);

            // The PIN's byte form is a leading 0x00 and the six ASCII digits, giving a length of
            // 7.
            var login = new SmartLinkCmdPin(0, new SmartLinkPIN("123456").ByteValue.ToArray()).GetWriteMessage();
            Assert.Equal(new byte[] { 0x04, 0x00, 0xFF, 0x00, 0x07, 0x00, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36 }, login.Take(12).ToArray());
            Assert.Equal(Xor(login, 12), login[12]);
        }

        [Fact]
        public void MessageRejectsShortFramesAndReadsSixteenBitLengths()
        {
            // The first frame declares 2 data bytes but ends after the header; the second declares
            // 0x0100 = 256 but carries only 2.
            Assert.Throws<ArgumentException>(() => new SmartLinkMessage(new byte[] { 0x00, 0x01, 0xFF, 0x00, 0x02 }));
            Assert.Throws<ArgumentException>(() => new SmartLinkMessage(new byte[] { 0x00, 0x01, 0xFF, 0x01, 0x00, 0x62, 0x00 }));

            var data = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            var message = new SmartLinkMessage(Frame(SmartLinkInterfaceEnum.KLINE, 0x11, data));
            Assert.Equal(300, message.DataLength);
            Assert.Equal(data, message.Data);
            Assert.Equal(0x11, message.SessionToken);

            var result = new SmartLinkOperationResult().Factory(message);
            Assert.True(result.IsOk);
            Assert.False(result.IsNegativeResponse);
        }

        [Fact]
        public void NegativeAndErrorRepliesAreReported()
        {
            var negative = new SmartLinkOperationResult().Factory(new SmartLinkMessage(Frame(SmartLinkInterfaceEnum.KLINE, 1, 0x7F, 0x2E, 0x33)));
            // A data block starting with 0x7F still counts as a delivered reply; its third byte
            // becomes the negative response code.
            Assert.True(negative.IsOk);
            Assert.True(negative.IsNegativeResponse);
            Assert.Equal((SmartLinkNegativeResponseEnum)0x33, negative.NegativeResponseCode);

            // A frame on the ERROR interface carries the error code as its only data byte and
            // makes the result not OK.
            var error = new SmartLinkOperationResult().Factory(new SmartLinkMessage(Frame(SmartLinkInterfaceEnum.ERROR, 0, (byte)SmartLinkErrorCodeEnum.INVALID_PIN)));
            Assert.False(error.IsOk);
            Assert.Equal(SmartLinkErrorCodeEnum.INVALID_PIN, error.SmartlinkErrorCode);
            Assert.Equal("INVALID PIN / WRONG PIN", error.Message);
        }

        [Fact]
        public void PinNeedsSixDigits()
        {
            // Separators are dropped, so only the six digits are kept.
            var valid = new SmartLinkPIN("12-34 56");
            Assert.True(valid.Valid);
            Assert.Equal("123456", valid.StringValue);
            Assert.Equal(new byte[] { 0x00, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36 }, valid.ByteValue.ToArray());

            Assert.False(new SmartLinkPIN("12345").Valid);
            Assert.False(new SmartLinkPIN("abcdef").Valid);
        }
    }
}
