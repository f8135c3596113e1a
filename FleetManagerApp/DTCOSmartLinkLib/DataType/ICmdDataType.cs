namespace FleetManagerApp.DTCOSmartLinkLib.DataType
{
    /// <summary>
    /// Serialises a command argument into the raw bytes sent to the device. The order and length of
    /// these bytes form the wire format.
    /// </summary>
    public interface ICmdDataType
    {
        /// <summary>
        /// Gets the bytes of data.
        /// </summary>
        /// <returns>list of bytes</returns>
        byte[] GetBytesOfData();
    }
}
