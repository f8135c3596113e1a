using System;
using SQLite;

namespace FleetManagerApp.Data
{
    /// <summary>
    /// Entity causing the validation of the license agreement
    /// </summary>
    public class LicenceAgreementEntity
    {
        #region Attributes

        /// <summary>
        /// Id
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Status of acceptance of license agreement
        /// </summary>
        public bool Accepted { get; set; }

        /// <summary>
        /// acceptance date
        /// </summary>
        public DateTime OnCreated { get; set; }
        #endregion
    }
}
