using System;

namespace FleetManagerApp.BTInterfaces
{
    /// <summary>
    /// Identity comparison between devices goes through IEquatable, so implementations decide
    /// whether two instances with the same Address count as the same device.
    /// </summary>
    public interface IBTDevice : IEquatable<IBTDevice>
    {
        /// <summary>
        /// Get the name of the device
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the MAC address of the device
        /// </summary>
        string Address { get; }

        /// <summary>
        /// Get de native bluetooth device
        /// Android => BluetoothDevice
        /// </summary>
        /// <value>
        /// The native bt device.
        /// </value>
        object NativeBTDevice { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected to the device
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        bool IsConnected { set; get; }
    }
}
