/*
 * Encodes five expiry-warning settings as one byte each, in the order control, driver, workshop,
 * company, periodic.
 */
using System.Collections.Generic;
using System;

namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    public class WarnBeforeExpiryDatesDataType : ICmdDataType
    {
        public int ControlDays { get; set; } = 250;
        public int WorkshopDays { get; set; } = 250;

        public bool IsControlEnabled { get; set; }
        public bool IsDriverEnabled { get; set; }
        public bool IsWorkshopEnabled { get; set; }
        public bool IsCompanyEnabled { get; set; }
        public bool IsPeriodicEnabled { get; set; }

        public int DriverDays { get; set; }
        public int CompanyDays { get; set; }
        public int PeriodicDays { get; set; }

        public byte[] GetBytesOfData()
        {
            // A disabled warning sends 250. An enabled one sends its day count, which must lie in
            // 0 to 255 or Convert.ToByte throws. ControlDays and WorkshopDays default to 250, and
            // the other counts default to 0.
            return new List<byte>() { 
                IsControlEnabled? Convert.ToByte(ControlDays): (byte)250, 
                IsDriverEnabled? Convert.ToByte(DriverDays) : (byte)250,
                IsWorkshopEnabled? Convert.ToByte(WorkshopDays) : (byte)250,
                IsCompanyEnabled? Convert.ToByte(CompanyDays) : (byte)250,
                IsPeriodicEnabled? Convert.ToByte(PeriodicDays) : (byte)250
            }.ToArray();
        }
    }
}
