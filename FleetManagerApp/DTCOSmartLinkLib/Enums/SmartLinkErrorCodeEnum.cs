/*
 * Lists the error codes a SmartLink reply can carry, each with upper-case display text in
 * EnumDescriptionAttribute.Text. Apart from NO_ERROR at zero, the codes run without gaps from 0xF3
 * to 0xFF, the top of a byte.
 */
using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Definition of error code returned from SmartLink
    /// </summary>
    public enum SmartLinkErrorCodeEnum
    {
        /// <summary>
        /// Zero is the enum default, so an unset result reads as no error.
        /// </summary>
        [EnumDescription(Text = "NO ERROR")]
        NO_ERROR = 0,

        [EnumDescription(Text = "INVALID PIN / WRONG PIN")]
        INVALID_PIN = 0XF3,

        [EnumDescription(Text = "SMARTLINK IN UPDATE MODE")]
        SMARTLINK_IN_UPDATE_MODE = 0xF4,

        [EnumDescription(Text = "NAK")]
        NAK = 0xF5,

        [EnumDescription(Text = "WRONG ID")]
        WRONG_ID = 0xF6,

        [EnumDescription(Text = "RESEND BLOCK")]
        RESEND_BLOCK = 0xF7,

        [EnumDescription(Text = "OTHER SESSION ACTIVE")]
        OTHER_SESSION_ACTIVE = 0xF8,
        /// <summary>
        /// Wrong token or wrong PIN
        /// </summary>
        [EnumDescription(Text = "TOKEN ERROR")]
        TOKEN_ERROR = 0xF9,

        [EnumDescription(Text = "INVALID TOKEN ID (SESSION ID)")]
        INVALID_TOKEN_ID = 0xFA,

        [EnumDescription(Text = "TRANSMISSION ERROR (Irc)")]
        TRANSMISSION_ERROR = 0xFB,

        [EnumDescription(Text = "BUFFER OVERFLOW")]
        BUFFER_OVERFLOW = 0xFC,

        [EnumDescription(Text = "NO DATA")]
        NO_DATA = 0xFD,

        [EnumDescription(Text = "SMART LINK BUSY")]
        SMART_LINK_BUSY = 0xFE,

        /// <summary>
        /// 0xFF is the highest byte value and closes the block, so any other byte cast to this type
        /// has no member.
        /// </summary>
        [EnumDescription(Text = "COMMAND TIMEOUT")]
        COMMAND_TIMEOUT = 0xFF
    }
}
