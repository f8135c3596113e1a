/*
 * Maps each member state or region to a fixed numeric code, with a display name in
 * EnumDescriptionAttribute.Text on every member. All values lie between 0 and 255, so a single
 * byte can be cast to this type. In C#, bytes with no member, such as 20, 21, 51 to 54 or 56 to
 * 252, still cast without error, but they have no attribute text to show.
 */
using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Country codes for the corresponding Authority of Member-State.
    /// </summary>
    public enum MemberStateCodeEnum
    {
        /// <summary>
        /// Zero is the enum default, so an uninitialised field or a zero byte reads as EMPTY.
        /// </summary>
        [EnumDescription(Text = "No information available")]
        EMPTY = 0,
        /// <summary>
        /// Names run from one to three letters, so Enum.Parse and ToString use these exact
        /// spellings; for example, Germany is D and Spain is E.
        /// </summary>
        [EnumDescription(Text = "Austria")]
        A = 1,
        [EnumDescription(Text = "Albania")]
        AL = 2,
        [EnumDescription(Text = "Andorra")]
        AND = 3,
        [EnumDescription(Text = "Armenia")]
        ARM = 4,
        [EnumDescription(Text = "Azerbaijan")]
        AZ = 5,
        [EnumDescription(Text = "Belgium")]
        B = 6,
        [EnumDescription(Text = "Bulgaria")]
        BG = 7,
        [EnumDescription(Text = "Bosnia Herzegovina")]
        BIH = 8,
        [EnumDescription(Text = "Belarus")]
        BY = 9,
        [EnumDescription(Text = "Switzerland")]
        CH = 10,
        [EnumDescription(Text = "Cyprus")]
        CY = 11,
        [EnumDescription(Text = "Czech Republic")]
        CZ = 12,
        [EnumDescription(Text = "Germany")]
        D = 13,
        [EnumDescription(Text = "Denmark")]
        DK = 14,
        [EnumDescription(Text = "Spain")]
        E = 15,
        [EnumDescription(Text = "Estonia")]
        EST = 16,
        [EnumDescription(Text = "France")]
        F = 17,
        [EnumDescription(Text = "Finland")]
        FIN = 18,
        [EnumDescription(Text = "Liechtenstein")]
        FL = 19,
        /// <summary>
        /// Numbering jumps from 19 to 22 here, so Enum.IsDefined returns false for 20 and 21.
        /// </summary>
        [EnumDescription(Text = "Georgia")]
        GE = 22,
        [EnumDescription(Text = "Greece")]
        GR = 23,
        [EnumDescription(Text = "Hungary")]
        H = 24,
        [EnumDescription(Text = "Croatia")]
        HR = 25,
        [EnumDescription(Text = "Italy")]
        I = 26,
        [EnumDescription(Text = "Ireland")]
        IRL = 27,
        [EnumDescription(Text = "Iceland")]
        IS = 28,
        [EnumDescription(Text = "Kazakhstan")]
        KZ = 29,
        [EnumDescription(Text = "Luxembourg")]
        L = 30,
        [EnumDescription(Text = "Lithuania")]
        LT = 31,
        [EnumDescription(Text = "Latvia")]
        LV = 32,
        [EnumDescription(Text = "Malta")]
        M = 33,
        [EnumDescription(Text = "Monaco")]
        MC = 34,
        [EnumDescription(Text = "Moldova")]
        MD = 35,
        [EnumDescription(Text = "Macedonia (FYROM)")]
        MK = 36,
        [EnumDescription(Text = "Norway")]
        N = 37,
        [EnumDescription(Text = "Netherlands")]
        NL = 38,
        [EnumDescription(Text = "Portugal")]
        P = 39,
        [EnumDescription(Text = "Poland")]
        PL = 40,
        [EnumDescription(Text = "Romania")]
        RO = 41,
        [EnumDescription(Text = "San Marino")]
        RSM = 42,
        [EnumDescription(Text = "Russia")]
        RUS = 43,
        [EnumDescription(Text = "Sweden")]
        S = 44,
        [EnumDescription(Text = "Slovakia")]
        SK = 45,
        [EnumDescription(Text = "Slovenia")]
        SLO = 46,
        [EnumDescription(Text = "Turkmenistan")]
        TM = 47,
        [EnumDescription(Text = "Turkey")]
        TR = 48,
        [EnumDescription(Text = "Ukraine")]
        UA = 49,
        [EnumDescription(Text = "Vatican City")]
        V = 50,
        /// <summary>
        /// Numbering jumps from 50 to 55, so 51 to 54 have no member.
        /// </summary>
        [EnumDescription(Text = "Tajikistan")]
        TJ = 55,
        /// <summary>
        /// The three group codes sit at the top of the range, 253 to 255, far apart from the
        /// individual countries, which end at 55.
        /// </summary>
        [EnumDescription(Text = "Community")]
        EC = 253,
        [EnumDescription(Text = "Rest of Europe")]
        EUR = 254,
        /// <summary>
        /// 255 is the largest value a byte can hold, so this member closes the range.
        /// </summary>
        [EnumDescription(Text = "Rest of the World")]
        WLD = 255
    }
}
