/*
 * Describes one SQLite row per connected Smartlink, holding its name and PIN under an
 * auto-incremented key.
 */
using SQLite;

namespace FleetManagerApp.Data
{
    public class ConnectedSmartlinkEntity
    {

        [AutoIncrement]
        [PrimaryKey]
        public int Id { get; set; }

        public string Name { get; set; }
        public string Pin { get; set; }
    }
}
