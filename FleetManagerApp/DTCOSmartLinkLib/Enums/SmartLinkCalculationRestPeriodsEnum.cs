using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Values 0 and 1 are written to the device as the on/off state of the weekly rest periods
    /// calculation. Any other value has no named member.
    /// </summary>
    public enum SmartLinkCalculationRestPeriodsEnum
    {
        /// <summary>
        /// Weekly rest periods calculation is not operational.
        /// Service weekly periods indicator set to the NO, in Service report.
        /// </summary>
        [EnumDescription(Text = "Weekly rest periods is disabled")]
        Disable = 0,
        /// <summary>
        /// Weekly rest periods calculation is operational.
        /// Service weekly periods indicator set to the YES, in Service report.
        /// Weekly rest periods calculated from the Driver’s Card Activity Change Info, 
        /// coupled with information extracted from the driving times periods element Daily Work Periods as recorded in the Vehicle Unit[DTCO 3.8.b].
        /// </summary>
        [EnumDescription(Text = "Weekly rest periods is enabled")]
        Enable = 1
    }
}
