/*
 * Parses the supplier software-number reply into a dotted version string held by a
 * DTCOSoftwareNumberDataType.
 */
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using System;
using System.Text;

namespace FleetManagerApp.DTCOSmartLinkLib.Commands
{
    public class SmartLinkCmdSystemSupplierECUSoftwareNumber : SmartLinkCmdBase
    {
        public SmartLinkCmdSystemSupplierECUSoftwareNumber(byte sessionToken) :
            base(sessionToken, SmartLinkCmdRDBIDictionaryEnum.SystemSupplierECUSoftwareNumber)
        {
        }

        /// <summary>
        /// Bytes from offset 3 onward are read as decimal text, converted to an int, and each digit
        /// is joined with dots. For example, "0123" gives 123 and then "1.2.3", losing the leading
        /// zero. Non-numeric or too-long text throws to the caller.
        /// </summary>
        public override object ParseCommandResponse(SmartLinkOperationResult operationResult)
        {
            DTCOSoftwareNumberDataType number = new DTCOSoftwareNumberDataType();
            byte[] tempArr = new byte[operationResult.SmartLinkMessage.Data.Length - 3];
            Array.Copy(operationResult.SmartLinkMessage.Data, 3, tempArr, 0, tempArr.Length);
            string intVersion = Convert.ToInt32(Encoding.UTF8.GetString(tempArr, 0, tempArr.Length)).ToString();
            string strVersion = "";
            for(int i=0;i<intVersion.Length;i++)
            {
                strVersion += intVersion[i].ToString() + ".";
            }

            number.Number = strVersion.TrimEnd('.');
            return number;
        }
    }
}
