/*
 * Lists target activities, each carrying display Text and a ResourceKey for a localized string.
 */
using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    public enum SmartLinkTargetActivityEnum
    {
        [EnumDescription(Text = "Break / Rest", ResourceKey = "TargetActivityBreakRest")]
        BreakOrRest = 0,
        [EnumDescription(Text = "Availability", ResourceKey = "TargetActivityAvailability")]
        Availability = 1,
        [EnumDescription(Text = "Work", ResourceKey = "TargetActivityWork")]
        Work = 2,
        /// <summary>
        /// 0xFA (250) stands apart from the 0 to 2 sequence.
        /// </summary>
        [EnumDescription(Text = "No Activity", ResourceKey = "TargetActivityNoActivity")]
        NoActivity = 0xFA
    }
}
