/*
 * Describes one stored DTCO record per SQLite row under an auto-incremented key, with all other
 * columns kept as strings.
 */
using SQLite;

namespace FleetManagerApp.Data
{
    public class ConnectedDtcoEntity
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }

        public string VRN { get; set; }
        public string OnCreated { get; set; }
        public string DTCOVersion { get; set; }
        public string DTCONumber { get; set; }
    }
}
