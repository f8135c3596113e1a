/*
 * Decodes the reply to the activity-change-by-ignition read into a ChgActByIgnDataType. The
 * request comes from the base class; this class only reads fixed offsets of the reply data.
 */
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Tool;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdChgActByIgn : SmartLinkCmdBase
    {
        public SmartLinkCmdChgActByIgn(byte sessionToken)
            : base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.ChgActByIgn)
        {
        }

        /// <summary>
        /// Offsets 3 to 6 hold the four activity codes and offsets 7 to 10 hold the change time.
        /// The enum casts do not check that a byte is a defined member. Any exception, such as data
        /// shorter than 11 bytes, makes the method return null instead of throwing.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            ChgActByIgnDataType chgActByIgn = new ChgActByIgnDataType();
            try
            {
                chgActByIgn.Slot1On = (SmartLinkTargetActivityEnum)operationResult.SmartLinkMessage.Data[3];
                chgActByIgn.Slot2On = (SmartLinkTargetActivityEnum)operationResult.SmartLinkMessage.Data[4];
                chgActByIgn.Slot1Off = (SmartLinkTargetActivityEnum)operationResult.SmartLinkMessage.Data[5];
                chgActByIgn.Slot2Off = (SmartLinkTargetActivityEnum)operationResult.SmartLinkMessage.Data[6];

                byte[] tempDate = new byte[4];
                Array.Copy(operationResult.SmartLinkMessage.Data, 7, tempDate, 0, 4);

                chgActByIgn.LastChangeTime = Helpers.GetDateTimeFromBytes(tempDate);
                return chgActByIgn;
            }
            catch (Exception)
            {

            }
            return null;
        }
    }
}
