/*
 * Reads or writes the customer logo. Byte 3 of a reply's data gives the block type, which decides
 * whether the reply is decoded into the logo height or into the logo bytes. Writing sends the
 * blocks built by CustomerLogoDataType.GetDataBlocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdCustomerLogo : SmartLinkCmdBase
    {
        /// <summary>
        /// Block type codes as they appear in byte 3 of a reply.
        /// </summary>
        enum CustomerLogoBlockEnum
        {
            LogoHeight = 0x01,
            LogoData = 0x02
        }

        public SmartLinkCmdCustomerLogo(byte sessionToken) : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.LogoCustomer)
        {
        }

        public SmartLinkCmdCustomerLogo(byte sessionToken, CustomerLogoDataType data) 
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.LogoCustomer)
        {
            _cmdWriteData = data.GetDataBlocks();
        }

        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            CustomerLogoDataType logoResult = new CustomerLogoDataType();
            CustomerLogoHeightDataType heightResult = new CustomerLogoHeightDataType();

            if (operationResult.SmartLinkMessage.Data[3] == (byte)CustomerLogoBlockEnum.LogoHeight)
            {
                byte[] height = new byte[2];
                Array.Copy(operationResult.SmartLinkMessage.Data, 4, height, 0, 2);
                // The height is big-endian in bytes 4 and 5; reversing on little-endian hosts lets
                // BitConverter read it, e.g. 0x00 0x40 gives 64.
                if (BitConverter.IsLittleEndian)
                {
                    height = height.Reverse().ToArray();
                }

                heightResult.LogoHeight = BitConverter.ToInt16(height, 0);

                return heightResult;
            }
            else if (operationResult.SmartLinkMessage.Data[3] == (byte)CustomerLogoBlockEnum.LogoData)
            {
                // Byte 4 gives the block count, and the blocks follow from byte 5. Each block is
                // 50 bytes long, with 48 logo bytes after 2 leading bytes that are skipped; the
                // copy leaves out the reply's last byte.
                int blocksCount = operationResult.SmartLinkMessage.Data[4];
                byte[] bytes = new byte[blocksCount * 50];
                Array.Copy(operationResult.SmartLinkMessage.Data, 5, bytes, 0, operationResult.SmartLinkMessage.Data.Length - 6);

                for (int i = 0; i < blocksCount; i++)
                {
                    byte[] temp = new byte[48];
                    if (i < blocksCount - 1)
                    {
                        Array.Copy(bytes, i * 50 + 2, temp, 0, 48);
                    }
                    else
                    {
                        // The buffer holds exactly blocksCount * 50 bytes, so the last block also
                        // yields 48 bytes, and reply bytes that are missing stay zero; e.g. 3
                        // blocks are read from offsets 2, 52 and 102.
                        Array.Copy(bytes, i * 50 + 2, temp, 0, bytes.Length - i * 50 - 2);
                    }
                    logoResult.LogoBytes.AddRange(temp);
                }

                return logoResult;
            }
            // Any other block type gives null; there is no try/catch here, so a short reply throws
            // to the caller.
            return null;
        }
    }
}
