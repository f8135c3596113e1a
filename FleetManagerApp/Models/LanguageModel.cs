using System.Globalization;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// A language the app offers.
    /// </summary>
    public class LanguageModel : SelectableModel
    {
        public LanguagesEnum LangCode { get; set; }

        public CultureInfo Culture { get; set; }
    }
}
