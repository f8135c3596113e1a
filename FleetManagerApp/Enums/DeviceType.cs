namespace FleetManagerApp.Enums
{
    /// <summary>
    /// Enum for device type : phone or tablet
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Only the two iOS form factors are named, so any other device type has no member.
        /// </summary>
        IPHONE,
        IPAD
    }
}
