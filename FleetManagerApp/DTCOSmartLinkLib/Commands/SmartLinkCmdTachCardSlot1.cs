/*
 * Two commands read which tachograph card is in slot 1 or slot 2. Both return a
 * TachographCardDataType built from one reply byte and differ only in the command id.
 */
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdTachCardSlot1 : SmartLinkCmdBase
    {

        public SmartLinkCmdTachCardSlot1(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.TachographCardSlot1)
        {
        }

        /// <summary>
        /// Byte 3 of the reply is cast to TachographCardEnum without a range check. Data shorter
        /// than four bytes throws IndexOutOfRangeException to the caller.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            return new TachographCardDataType() { CardType = (TachographCardEnum)operationResult.SmartLinkMessage.Data[3] };
        }
    }

    public class SmartLinkCmdTachCardSlot2 : SmartLinkCmdBase
    {
        public SmartLinkCmdTachCardSlot2(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.TachographCardSlot2)
        {
        }

        /// <summary>
        /// Parses the reply the same way as the slot 1 command.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            return new TachographCardDataType() { CardType = (TachographCardEnum)operationResult.SmartLinkMessage.Data[3] };
        }
    }
}
