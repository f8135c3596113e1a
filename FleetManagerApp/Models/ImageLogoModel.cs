using System.Collections.Generic;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// A picture in black and white rows for the customer logo: (LogoWidth + 7) / 8 bytes a row,
    /// leftmost pixel in the top bit, black as 1.
    /// </summary>
    public class ImageLogoModel
    {
        public int LogoWidth { get; set; }

        public int LogoHeight { get; set; }

        public List<byte> LogoBytes { get; set; } = new List<byte>();
    }
}
