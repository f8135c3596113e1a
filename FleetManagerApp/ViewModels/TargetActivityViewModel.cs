namespace FleetManagerApp.ViewModels
{
    /// <summary>
    /// Binding context of the change-activity-by-ignition page.
    /// </summary>
    public class TargetActivityViewModel
    {
    }
}
