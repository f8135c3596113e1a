/*
 * Error codes for Bluetooth connection problems, numbered without gaps from 0x00 to 0x09, each
 * with upper-case display text in EnumDescriptionAttribute.Text. NO_ERROR is zero and therefore
 * the enum default.
 */
using FleetManagerApp.Attributes;

namespace FleetManagerApp.Enums
{
    /// <summary>
    /// Represents an error code when connecting in Bluetooth
    /// </summary>
    public enum BluetoothConnectionErrorEnum
    {
        [EnumDescription(Text = "NO ERROR")]
        NO_ERROR = 0x00,

        /// <summary>
        /// 0X and 0x are both valid C# hex prefixes, so these values are the plain numbers 1 to 9.
        /// </summary>
        [EnumDescription(Text = "GENERAL ERROR")]
        GENERAL_ERROR = 0X01,

        [EnumDescription(Text = "BLUETOOTH NOT ENABLE")]
        BLUETOOTH_NOT_ENABLE = 0X02,

        [EnumDescription(Text = "BLUETOOTH NOT CONNECTED")]
        BLUETOOTH_NOT_CONNECTED = 0X03,

        [EnumDescription(Text = "SESSION NOT OPEN")]
        SESSION_NOT_OPEN = 0X04,

        [EnumDescription(Text = "BLUETOOTH DEVICE NOT FOUND")]
        BLUETOOTH_DEVICE_NOT_FOUND = 0x05,

        [EnumDescription(Text ="BLUETOOTH DEVICE NOT SMARTLINK")]
        BLUETOOTH_DEVICE_NOT_SMARTLINK = 0x06,

        [EnumDescription(Text = "BLUETOOTH CONNECTION LOST")]
        BLUETOOTH_CONNECTION_LOST = 0x07,

        [EnumDescription(Text = "BLUETOOTH CONNECTION FAILED")]
        BLUETOOTH_CONNECTION_FAILED = 0x08,
        
        [EnumDescription(Text="COMMAND REPLY WRONG CHECKSUM")]
        COMMAND_REPLY_WRONG_CHECKSUM = 0x09
    }
}
