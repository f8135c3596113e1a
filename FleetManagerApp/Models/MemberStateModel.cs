using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// A registering member state.
    /// </summary>
    public class MemberStateModel : SelectableModel
    {
        public MemberStateCodeEnum StateCode { get; set; }
    }
}
