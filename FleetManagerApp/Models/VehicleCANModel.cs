/*
 * Supplies a fixed catalogue of vehicle CAN parameter groups. VehicleCANModel pairs a
 * SmartLinkPGNEnum member with a text title. The static VehicleCANList.GetList builds 25 of these
 * pairs, taking each title from the GetDescription extension called on the same enum member used
 * as the code. No state is shared: each call creates fresh objects, so calls can come in any
 * order.
 */
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.Extensions;
using System;
using System.Collections.Generic;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// Holds one entry, where PGNCode names the parameter group and Title is its text; only the way
    /// GetList fills them ties the two together.
    /// </summary>
    public class VehicleCANModel
    {
        /// <summary>
        /// GetList sets this from GetDescription on the matching PGNCode; a model built elsewhere
        /// can carry any title, including null.
        /// </summary>
        public String Title { get; set; }
        /// <summary>
        /// Because this is enum-typed, an instance created without setting it holds the enum's zero
        /// value.
        /// </summary>
        public SmartLinkPGNEnum PGNCode { get; set; }
    }

    /// <summary>
    /// Static helper with no fields; GetList is its only member, so nothing is cached between
    /// calls.
    /// </summary>
    public static class VehicleCANList
    {
        /// <summary>
        /// Returns a new List on each call, so a caller can add, remove or reorder entries without
        /// affecting later callers; each call also repeats all 25 GetDescription lookups.
        /// </summary>
        public static List<VehicleCANModel> GetList()
        {
            // Each line names the same enum member twice, once for Title and once for PGNCode, so
            // a new entry must use it in both places or its title and code will disagree. Empty
            // and Unknown appear as ordinary entries, with Unknown last, so anything using the
            // whole list includes those two as well.
            return new List<VehicleCANModel>
                    {
                        new VehicleCANModel { Title = SmartLinkPGNEnum.Aftertreatment1DieselExhaustFluidTank1Information.GetDescription(), PGNCode = SmartLinkPGNEnum.Aftertreatment1DieselExhaustFluidTank1Information },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.AirSupplyPressure.GetDescription(), PGNCode = SmartLinkPGNEnum.AirSupplyPressure },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.AmbientConditions.GetDescription(), PGNCode = SmartLinkPGNEnum.AmbientConditions },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.CombinationVehicleWeight.GetDescription(), PGNCode = SmartLinkPGNEnum.CombinationVehicleWeight },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.CruiseControl_VehicleSpeed.GetDescription(), PGNCode = SmartLinkPGNEnum.CruiseControl_VehicleSpeed },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.DashDisplay.GetDescription(), PGNCode = SmartLinkPGNEnum.DashDisplay },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.DriverIdentification.GetDescription(), PGNCode = SmartLinkPGNEnum.DriverIdentification },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.ElectronicEngineController.GetDescription(), PGNCode = SmartLinkPGNEnum.ElectronicEngineController },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.ElectronicEngineController2.GetDescription(), PGNCode = SmartLinkPGNEnum.ElectronicEngineController2 },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.ElectronicRetarderController1.GetDescription(), PGNCode = SmartLinkPGNEnum.ElectronicRetarderController1 },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.Empty.GetDescription(), PGNCode = SmartLinkPGNEnum.Empty },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.EngineHours_Revolutions.GetDescription(), PGNCode = SmartLinkPGNEnum.EngineHours_Revolutions },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.EngineTemperature1.GetDescription(), PGNCode = SmartLinkPGNEnum.EngineTemperature1 },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.FMSStandardInterfaceIdentity_Capabilities.GetDescription(), PGNCode = SmartLinkPGNEnum.FMSStandardInterfaceIdentity_Capabilities },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.FMSTellTaleStatus.GetDescription(), PGNCode = SmartLinkPGNEnum.FMSTellTaleStatus },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.FuelConsumption.GetDescription(), PGNCode = SmartLinkPGNEnum.FuelConsumption },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.FuelEconomy.GetDescription(), PGNCode = SmartLinkPGNEnum.FuelEconomy },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.HighResolutionFuelConsumption.GetDescription(), PGNCode = SmartLinkPGNEnum.HighResolutionFuelConsumption },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.HighResolutionVehicleDistance.GetDescription(), PGNCode = SmartLinkPGNEnum.HighResolutionVehicleDistance },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.PTODriveEngagement.GetDescription(), PGNCode = SmartLinkPGNEnum.PTODriveEngagement },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.ServiceInformation.GetDescription(), PGNCode = SmartLinkPGNEnum.ServiceInformation },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.Tachograph.GetDescription(), PGNCode = SmartLinkPGNEnum.Tachograph },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.VehicleIdentification.GetDescription(), PGNCode = SmartLinkPGNEnum.VehicleIdentification },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.VehicleWeight.GetDescription(), PGNCode = SmartLinkPGNEnum.VehicleWeight },
                        new VehicleCANModel { Title = SmartLinkPGNEnum.Unknown.GetDescription(), PGNCode = SmartLinkPGNEnum.Unknown }
                    };
        }
    }
}
