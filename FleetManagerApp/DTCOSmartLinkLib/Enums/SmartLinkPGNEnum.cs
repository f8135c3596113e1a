/*
 * Assigns each vehicle data group a code between 0x00F000 and 0x00FEFC. For most members, the
 * description text repeats that code in brackets for display. The two extra members, Unknown and
 * Empty, carry no description attribute, so a Text lookup for them finds nothing.
 */
using FleetManagerApp.Attributes;

namespace FleetManagerApp.DTCOSmartLinkLib.Enums
{
    /// <summary>
    /// Codes are written with six hex digits, but all lie below 0x10000, so each one fits in 16
    /// bits.
    /// </summary>
    public enum SmartLinkPGNEnum
    {
        /// <summary>
        /// Members are ordered alphabetically by name, not by code, so the numeric values are not
        /// sorted.
        /// </summary>
        [EnumDescription(Text = "Aftertreatment 1 Diesel Exhaust Fluid Tank 1 Information (0x00FE56)")]
        Aftertreatment1DieselExhaustFluidTank1Information = 0x00FE56,
        [EnumDescription(Text = "Air Supply Pressure (0x00FEAE)")]
        AirSupplyPressure = 0x00FEAE,
        [EnumDescription(Text = "Ambient Conditions (0x00FEF5)")]
        AmbientConditions = 0x00FEF5,
        [EnumDescription(Text = "Combination Vehicle Weight (0x00FE70)")]
        CombinationVehicleWeight = 0x00FE70,
        [EnumDescription(Text = "Cruise Control/Vehicle Speed (0x00FEF1)")]
        CruiseControl_VehicleSpeed = 0x00FEF1,
        [EnumDescription(Text = "Dash Display (0x00FEFC)")]
        DashDisplay = 0x00FEFC,
        [EnumDescription(Text = "Driver's Identification (0x00FE6B)")]
        DriverIdentification = 0x00FE6B,
        [EnumDescription(Text = "Electronic Engine Controller (0x00F004)")]
        ElectronicEngineController = 0x00F004,
        [EnumDescription(Text = "Electronic Engine Controller #2 (0x00F003)")]
        ElectronicEngineController2 = 0x00F003,
        [EnumDescription(Text = "Electronic Retarder Controller 1 (0x00F000)")]
        ElectronicRetarderController1 = 0x00F000,
        [EnumDescription(Text = "Engine Hours, Revolutions (0x00FEE5)")]
        EngineHours_Revolutions = 0x00FEE5,
        [EnumDescription(Text = "Engine Temperature 1 (0x00FEEE)")]
        EngineTemperature1 = 0x00FEEE,
        [EnumDescription(Text = "FMS-standard Interface Identity / Capabilities (0x00FDD1)")]
        FMSStandardInterfaceIdentity_Capabilities = 0x00FDD1,
        [EnumDescription(Text = "FMS Tell Tale Status (0x00FD7D)")]
        FMSTellTaleStatus = 0x00FD7D,
        [EnumDescription(Text = "Fuel Consumption (0x00FEE9)")]
        FuelConsumption = 0x00FEE9,
        [EnumDescription(Text = "Fuel Economy (0x00FEF2)")]
        FuelEconomy = 0x00FEF2,
        [EnumDescription(Text = "High Resolution Fuel Consumption (Liquid) (0x00FD09)")]
        HighResolutionFuelConsumption = 0x00FD09,
        [EnumDescription(Text = "High Resolution Vehicle Distance (0x00FEC1)")]
        HighResolutionVehicleDistance = 0x00FEC1,
        [EnumDescription(Text = "PTO Drive Engagement (0x00FEC0)")]
        PTODriveEngagement = 0x00FDA4,
        [EnumDescription(Text = "Service Information")]
        ServiceInformation = 0x00FEC0,
        [EnumDescription(Text = "Tachograph (0x00FE6C)")]
        Tachograph = 0x00FE6C,
        [EnumDescription(Text = "Vehicle Identification (0x00FEEC)")]
        VehicleIdentification = 0x00FEEC,
        [EnumDescription(Text = "Vehicle Weight (0x00FEEA)")]
        VehicleWeight = 0x00FEEA,
        /// <summary>
        /// Zero matches no listed group and, as the enum default, is what an unset field holds.
        /// </summary>
        Unknown = 0x00,
        /// <summary>
        /// Written in decimal, 65535 equals 0xFFFF, the largest 16-bit value and higher than every
        /// group code here, so it cannot collide with them.
        /// </summary>
        Empty = 65535
    }
}
