namespace FleetManagerApp.Models
{
    /// <summary>
    /// The firmware portal's answer: the version it offers (Key) and the folder of its image
    /// (Path).
    /// </summary>
    public class FirmwareResponseModel
    {
        public int Key { get; set; }

        public string Path { get; set; }
    }
}
