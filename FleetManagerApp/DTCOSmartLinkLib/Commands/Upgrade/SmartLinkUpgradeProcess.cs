/*
 * Drives a firmware upgrade over Bluetooth as a chain of callbacks. SetUpgradeImage must run
 * first: it splits the image into 256-byte blocks and records their count. Start validates the
 * image header, which copies its timestamp, file version and CRC into the start data, and then
 * sends the start command. Each successful reply sends the next block, and the device is reset
 * after the last block or after any block failure. IsInProcess refuses a second Start while this
 * chain runs, and results reach callers only through ResultCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.Tool;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade
{
    public class SmartLinkUpgradeProcess
    {
        private byte _sessionToken;
        private byte[] _firmwareImage;
        private List<byte[]> _chunks;
        /// <summary>
        /// Index of the next block to send. Reaching _chunks.Count marks the upgrade complete, and
        /// SmartLinkReset checks this to decide whether to report success.
        /// </summary>
        private int _current_chunk = 0;

        public bool IsInProcess { get; private set; }

        /// <summary>
        /// Payload of the start command. NumberOfBlocks comes from SetUpgradeImage and the header
        /// fields from ValidateImage, so both must run before it is sent.
        /// </summary>
        private UpgradeStartDataType _startDataType;

        public event EventHandler<SmartLinkOperationResult> ResultCallback;

        public SmartLinkUpgradeProcess(byte sessionToken)
        {
            this._sessionToken = sessionToken;
            this._chunks = new List<byte[]>();
            this._startDataType = new UpgradeStartDataType();
        }

        public void SetUpgradeImage(byte[] firmwareImage)
        {
            this._firmwareImage = firmwareImage;
            // Blocks are cut from the whole image, header included; e.g. 600 bytes give blocks of
            // 256, 256 and 88, so NumberOfBlocks is 3.
            this.MakeChunks();
            this._startDataType.NumberOfBlocks = this._chunks.Count;
            // Resetting the index lets the same instance send a new image from its first block.
            this._current_chunk = 0;
        }

        public void Start()
        {
            if (IsInProcess)
            {
                this.ResultCallback?.Invoke(this, new SmartLinkOperationResult().SetError("Firmware Upgrade in process"));
                return;
            }
            // A null image, from SetUpgradeImage never having been called, also fails here.
            // Validation must precede sending because it fills the header fields of the start
            // data.
            if (!this.ValidateImage(_firmwareImage))
            {
                this.ResultCallback?.Invoke(this, new SmartLinkOperationResult().SetError("File is not valid!"));
                return;
            }
            IsInProcess = true;
            try
            {
                var cmd = new SmartLinkCmdUpgradeStart(this._sessionToken);
                cmd.SetWriteData(this._startDataType);
                // The reply continues in StartCallback, and IsInProcess stays true until the chain
                // ends.
                BTManager.Instance.ExecuteReadCommand(cmd, this.StartCallback);

            }
            catch (Exception e)
            {
                IsInProcess = false;

                var result = new SmartLinkOperationResult();
                result.SetError(e.Message);
                this.ResultCallback?.Invoke(this, result);
            }


        }

        /// <summary>
        /// A rejected start sends no reset, unlike a failed block; it only clears IsInProcess and
        /// forwards the device's result.
        /// </summary>
        private void StartCallback(SmartLinkOperationResult operationResult)
        {
            // if not result is error
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                this.IsInProcess = false;
                
                this.ResultCallback?.Invoke(this, operationResult);
                return;
            }
            this.ContinueUpgrade();
        }

        public void ContinueUpgrade()
        {
            IsInProcess = true;

            UpgradeContinueDataType upgradeContinueDataType = new UpgradeContinueDataType();

            try
            {

                // The block index is formatted as four lowercase hex digits before conversion,
                // e.g. block 10 becomes "000a".
                upgradeContinueDataType.BlockCounter = Helpers.HexToByteArray(string.Format("{0:x4}", this._current_chunk));
                // An index outside the list throws here and takes the catch path, which resets the
                // device.
                upgradeContinueDataType.RawUpgradeData = this._chunks[_current_chunk];
                var cmd = new SmartLinkCmdUpgradeContinue(this._sessionToken);
                cmd.SetWriteData(upgradeContinueDataType);

                BTManager.Instance.ExecuteReadCommand(cmd, this.ContinueUpgradeCallback);
            }
            catch (Exception e)
            {
                // The reset runs before the error is reported. Since the index is short of the
                // block count, the reset itself reports no success.
                this.SmartLinkReset();

                var result = new SmartLinkOperationResult();
                result.SetError(e.Message);

                this.ResultCallback?.Invoke(this, result);
            }
        }

        private void ContinueUpgradeCallback(SmartLinkOperationResult operationResult)
        {
            // if not result is error
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                this.SmartLinkReset();
                this.ResultCallback?.Invoke(this, operationResult);
                return;
            }
            // The index advances only after a confirmed block, so a failure leaves it pointing at
            // the block that failed.
            this._current_chunk++;
            // After the last block, e.g. index 3 of 3 blocks, the reset reports success instead of
            // more blocks being sent.
            if (this._current_chunk == this._chunks.Count)
            {
                this.SmartLinkReset();
                return;
            }
            this.ContinueUpgrade();

        }

        /// <summary>
        /// async void: callers cannot await this. IsInProcess stays true until the reset command
        /// and a one-second delay finish. Only a reset after the last block reports success; a
        /// failed upgrade has reported its error already.
        /// </summary>
        public async void SmartLinkReset()
        {
            try
            {
                var cmd = new SmartLinkCmdResetSmartLink(_sessionToken);
                cmd.SetWriteData(new ResetSmartLinkDataType());
                await BTManager.Instance.ExecuteReadCommand(cmd, null);
                // The one-second wait after the reset reply delays clearing IsInProcess, so Start
                // is refused until it passes.
                await Task.Delay(1000);
                this.IsInProcess = false;
                if (this._current_chunk == this._chunks.Count)
                {
                    ResultCallback?.Invoke(this, new SmartLinkOperationResult().SetData("Smartlink was reset"));
                }
            }
            catch (Exception e)
            {
                // A failed reset reports an error and leaves IsInProcess true.
                ResultCallback?.Invoke(this, new SmartLinkOperationResult().SetError(e.Message));
            }

        }

        private void MakeChunks()
        {
            int leftover = this._firmwareImage.Length;
            // Each block starts at its position times 256, and that position is taken from
            // _chunks.Count, so clearing the list restarts the offsets at zero.
            this._chunks.Clear();
            while (leftover > 0)
            {
                byte[] newArray;
                if (leftover > 256)
                {
                    newArray = new byte[256];
                    Array.Copy(this._firmwareImage, this._chunks.Count * 256, newArray, 0, 256);
                    leftover = leftover - 256;
                }
                else
                {
                    newArray = new byte[leftover];
                    Array.Copy(this._firmwareImage, this._chunks.Count * 256, newArray, 0, leftover);
                    leftover = 0;
                }
                this._chunks.Add(newArray);
            }
        }

        /// <summary>
        /// Reads a 24-byte header of six 4-byte fields: magic constant, payload length, version,
        /// timestamp, file version and CRC. An image too short for a read throws in Array.Copy, and
        /// the catch turns that into false.
        /// </summary>
        private bool ValidateImage(byte[] firmwareImage)
        {
            int currentOffset = 0;
            uint magicWord = 0xAA55FF77;
            try
            {
                if (firmwareImage == null)
                    return false;
                //magic word check uint (4 Bytes)
                byte[] magicWordArray = new byte[4];
                Array.Copy(firmwareImage, currentOffset, magicWordArray, 0, 4);
                currentOffset += 4;
                // BitConverter uses the machine's byte order, so on a little-endian device the
                // first image byte is the constant's lowest byte.
                uint imageMagicWord = BitConverter.ToUInt32(magicWordArray, 0);
                if (magicWord != imageMagicWord)
                {
                    return false;
                }
                //reding len uint (4 Bytes)
                byte[] filelen = new byte[4];
                Array.Copy(firmwareImage, currentOffset, filelen, 0, 4);
                currentOffset += 4;
                uint fileLength = BitConverter.ToUInt32(filelen, 0);
                // The length field counts only the bytes after the header; e.g. a 1048-byte image
                // must carry 1024.
                if (fileLength != firmwareImage.Length - 24)
                {
                    return false;
                }

                //version uint (4 Bytes)
                byte[] version = new byte[4];
                // The version field is read only to advance the offset and is not stored.
                Array.Copy(firmwareImage, currentOffset, version, 0, 4);
                currentOffset += 4;
                //timestamp uint (4 Bytes)
                byte[] timest = new byte[4];
                Array.Copy(firmwareImage, currentOffset, timest, 0, 4);
                currentOffset += 4;
                this._startDataType.Timestamp = timest;

                //filever uint (4 Bytes)
                byte[] filevers = new byte[4];
                Array.Copy(firmwareImage, currentOffset, filevers, 0, 4);
                currentOffset += 4;
                this._startDataType.UpgradeFileVersion = filevers;

                //crcvalue uint (4 Bytes)
                byte[] crc = new byte[4];
                Array.Copy(firmwareImage, currentOffset, crc, 0, 4);
                // The CRC is the last header field, so the offset does not advance. It is stored
                // for the start command, not checked against the image here.
                this._startDataType.CRCOfFile = crc;
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
