using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using FleetManagerApp.EventsArgs;

namespace FleetManagerApp.BTInterfaces
{
    /// <summary>
    /// Platform-neutral Bluetooth link to the SmartLink adapter. CreateSocket must run for a device
    /// before ConnectToRemoteDevice. Read and write commands report their outcome through the
    /// callback rather than the returned Task, so awaiting the Task alone does not give the result.
    /// IsBusy and IsConnected are read-only here and change as the implementation works.
    /// </summary>
    public interface IBTManager : IEquatable<IBTManager>
    {
        #region Attributes

        /// <summary>
        /// Gets a value indicating whether this instance is enable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enable; otherwise, <c>false</c>.
        /// </value>
        bool IsEnable { get; }


        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        bool IsConnected { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is discovering.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is discovering; otherwise, <c>false</c>.
        /// </value>
        bool IsDiscovering { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        bool IsBusy { get; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [on connected].
        /// </summary>
        event EventHandler<ConnectedEventArgs> OnConnected;

        #endregion

        #region Method

        /// <summary>
        /// Intents the enable bluetooth.
        /// </summary>
        void IntentEnableBluetooth();

        /// <summary>
        /// Get all paired Bluetooth device (strong association)
        /// </summary>
        /// <returns></returns>
        ObservableCollection<IBTDevice> GetPairedDevices();

        /// <summary>
        /// Creates the socket for the given device.
        /// </summary>
        void CreateSocket(IBTDevice device);

        /// <summary>
        /// Executes the SmartLink command to connect on server through Bluetooth.
        /// </summary>
        /// <returns></returns>
        Task<SmartLinkOperationResult> ConnectToRemoteDevice();

        /// <summary>
        /// Executes the read command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <param name="callback">The callback.</param>
        /// <returns></returns>
        Task ExecuteReadCommand(SmartLinkCmdBase cmd, Action<SmartLinkOperationResult> callback);

        /// <summary>
        /// Executes the write command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <param name="callback">The callback.</param>
        /// <returns></returns>
        Task ExecuteWriteCommand(SmartLinkCmdBase cmd, Action<SmartLinkOperationResult> callback);

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        void Disconnect();

        #endregion
    }
}
