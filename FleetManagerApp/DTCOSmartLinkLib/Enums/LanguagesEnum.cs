using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Supported languages for driving the tachograph’s HMI
    /// This boundary shall only constrain SmartLink.
    /// An OEM equipment connected to SmartLink may drive the tachograph HMI language, in between the language set already in the device and the languages listed below.
    /// </summary>
    public enum LanguagesEnum
    {
        /// <summary>
        /// Members have no explicit values, so each value is its position from 0 (BY = 0 … UA =
        /// 26). Inserting or reordering members shifts every later value and changes what is sent
        /// to or read from the device. The codes are language codes, not member-state codes, so
        /// they differ from MemberStateCodeEnum (for example DE here and D there).
        /// </summary>
        [EnumDescription(Text = "Belarus")]
        BY,
        [EnumDescription(Text = "Bulgaria")]
        BG,
        [EnumDescription(Text = "Czech Republic")]
        CZ,
        [EnumDescription(Text = "Denmark")]
        DK,
        [EnumDescription(Text = "Germany")]
        DE,
        [EnumDescription(Text = "Greece")]
        GR,
        [EnumDescription(Text = "United Kingdom")]
        GB,
        [EnumDescription(Text = "Spain")]
        ES,
        [EnumDescription(Text = "Estonia")]
        EE,
        [EnumDescription(Text = "Finland")]
        FI,
        [EnumDescription(Text = "France")]
        FR,
        [EnumDescription(Text = "Croatia")]
        HR,
        [EnumDescription(Text = "Hungary")]
        HU,
        [EnumDescription(Text = "Italy")]
        IT,
        [EnumDescription(Text = "Latvia")]
        LV,
        [EnumDescription(Text = "Norway")]
        NO,
        [EnumDescription(Text = "Netherlands")]
        NL,
        [EnumDescription(Text = "Poland")]
        PL,
        [EnumDescription(Text = "Portugal")]
        PT,
        [EnumDescription(Text = "Romania")]
        RO,
        [EnumDescription(Text = "Russia")]
        RU,
        [EnumDescription(Text = "Slovakia")]
        SK,
        [EnumDescription(Text = "Slovenia")]
        SL,
        [EnumDescription(Text = "Serbia")]
        SP,
        [EnumDescription(Text = "Sweden")]
        SE,
        [EnumDescription(Text = "Turkey")]
        TR,
        [EnumDescription(Text = "Ukraine")]
        UA
    }
}
