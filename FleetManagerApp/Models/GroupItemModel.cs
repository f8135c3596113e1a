namespace FleetManagerApp.Models
{
    /// <summary>
    /// Model of a group of configuration items.
    /// </summary>
    public class GroupItemModel
    {
    }
}
