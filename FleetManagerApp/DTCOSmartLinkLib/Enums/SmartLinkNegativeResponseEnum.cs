using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Negative response
    /// </summary>
    public enum SmartLinkNegativeResponseEnum
    {
        /// <summary>
        /// No error
        /// </summary>
        NO_ERROR = 0x00,

        /// <summary>
        /// Internal problem
        /// </summary>
        [EnumDescription(Text = "Internal problem")]
        GeneralReject = 0x10,

        /// <summary>
        /// Service not supported
        /// </summary>
        [EnumDescription(Text = "Service not supported")]
        ServiceNotSupported = 0x11,

        /// <summary>
        /// Subfunction not supported
        /// </summary>
        [EnumDescription(Text = "Subfunction not supported")]
        SubFunctionNotSupported = 0x12,

        /// <summary>
        /// Incorrect message length or Invalid format
        /// </summary>
        [EnumDescription(Text = "Incorrect message length or Invalid format")]
        IncorrectMessageLengthOrInvalidFormat = 0x13,

        /// <summary>
        /// When server has accepted the request
        /// and when server is not able to perform the requested action
        /// because the server is temporarily busy.
        /// </summary>
        [EnumDescription(Text = "Busy repeat request")]
        BusyRepeatRequest = 0x21,

        /// <summary>
        /// Conditions not correct
        /// </summary>
        [EnumDescription(Text = "Conditions not correct")]
        ConditionsNotCorrect = 0x22,

        /// <summary>
        /// Request sequence error
        /// </summary>
        [EnumDescription(Text = "Request sequence error")]
        RequestSequenceError = 0x24,

        /// <summary>
        /// Request out of range
        /// </summary>
        [EnumDescription(Text = "Request out of range")]
        RequestOutOfRange = 0x31,

        /// <summary>
        /// Security access denied
        /// </summary>
        [EnumDescription(Text = "Security access denied")]
        SecurityAccessDenied = 0x33,

        /// <summary>
        /// Invalid key
        /// </summary>
        [EnumDescription(Text = "Invalid key")]
        InvalidKey = 0x35,

        /// <summary>
        /// Exceeded number of attempts
        /// </summary>
        [EnumDescription(Text = "Exceeded number of attempts")]
        ExceededNumberOfAttempts = 0x36,

        /// <summary>
        /// General programming failure
        /// </summary>
        [EnumDescription(Text = "General programming failure")]
        GeneralProgrammingFailure = 0x72,

        /// <summary>
        /// Request correctly received response pending
        /// </summary>
        [EnumDescription(Text = "Request correctly received response pending")]
        RequestCorrectlyReceivedResponsePending = 0x78,

        /// <summary>
        /// Service not supported in active session
        /// </summary>
        [EnumDescription(Text = "Service not supported in active session")]
        ServiceNotSupportedInActiveSession = 0x7F,

        /// <summary>
        /// TLV Objects are not consistent
        /// </summary>
        [EnumDescription(Text = "TLV Objects are not consistent")]
        TLVObjectsAreNotConsistent = 0xFA
    }
}
