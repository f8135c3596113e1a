/*
 * Runs a Bluetooth RFCOMM link to a bonded SmartLink device, lists candidate devices and exchanges
 * request and reply frames with it. The expected order is: pick a device from GetPairedDevices,
 * call CreateSocket, call ConnectToRemoteDevice, then send commands through ExecuteReadCommand or
 * ExecuteWriteCommand. Each command writes a frame with WriteAsync and, except for a reset, waits
 * in ReadAsync for a full reply before the callback runs. Operation methods return null for
 * success and a SmartLinkOperationResult carrying an error otherwise. The class also listens for
 * system ACL broadcasts: a disconnect of the current device stops the command queue and watchdog
 * threads and releases the socket through Disconnect.
 */
using Android.App;
using Android.Content;
using Android.Bluetooth;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Tool;
using System;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.EventsArgs;
using System.Collections.ObjectModel;
using Java.Util;
using System.Threading.Tasks;
using System.IO;
using System.Linq;
using FleetManagerApp.Enums;
using FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade;

using FleetManagerApp.BTInterfaces;
using FleetManagerApp.Droid.BTClasses;

[assembly: Xamarin.Forms.Dependency(typeof(BTManagerAndroid))]
namespace FleetManagerApp.Droid.BTClasses
{
    [BroadcastReceiver(Enabled = true)]
    public class BTManagerAndroid : BroadcastReceiver, IBTManager
    {
        /// <summary>
        /// Taken from the shared logger singleton in the constructor; errors from socket, read and
        /// write failures are logged here rather than thrown.
        /// </summary>
        ILogger _log = null;

        BluetoothAdapter _btAdapter = null;
        /// <summary>
        /// Set by CreateSocket and cleared by Disconnect; while it is set, OnReceive ignores
        /// broadcasts that name any other device.
        /// </summary>
        BluetoothDevice _currentDevice = null;
        /// <summary>
        /// The single RFCOMM socket used by every read and write; it is null before CreateSocket
        /// and after Disconnect.
        /// </summary>
        BluetoothSocket _btSocket = null;

        /// <summary>
        /// Service record UUID passed to CreateRfcommSocketToServiceRecord when the socket is
        /// built.
        /// </summary>
        readonly string _uuid = "00001101-0000-1000-8000-00805F9B34FB";
        /// <summary>
        /// Holds a copy of the last complete frame assembled by ReadAsync, trimmed to the number of
        /// bytes received.
        /// </summary>
        byte[] _buffer;

        /// <summary>
        /// Changed only by the ACL broadcasts in OnReceive, not by ConnectToRemoteDevice.
        /// </summary>
        bool _isConnected = false;

        public event EventHandler<ConnectedEventArgs> OnConnected;

        public bool IsDiscovering { get; private set; } = false;
        public bool IsEnable { get { return BluetoothAdapter.DefaultAdapter.IsEnabled; } }
        public bool IsConnected { get { return _isConnected; } }
        /// <summary>
        /// Set while a command is in flight and cleared when its callback runs with an error or a
        /// reply, and also by Disconnect.
        /// </summary>
        public bool IsBusy { get; private set; } = false;

        public BTManagerAndroid()
        {
            _log = LoggerSingleton.LoggerInstance;

            _btAdapter = BluetoothAdapter.DefaultAdapter;

            IntentFilter filter = new IntentFilter();

            // CONNECTION_STATE_CHANGED is registered, but OnReceive only acts on the two ACL
            // actions; other actions fall through to the default case.
            filter.AddAction("android.bluetooth.adapter.action.CONNECTION_STATE_CHANGED");
            filter.AddAction("android.bluetooth.device.action.ACL_CONNECTED");
            filter.AddAction("android.bluetooth.device.action.ACL_DISCONNECTED");

            // The instance registers itself on the application context, so it receives these
            // broadcasts for as long as it exists.
            Application.Context.RegisterReceiver(this, filter);
        }

        public ObservableCollection<IBTDevice> GetPairedDevices()
        {
            var devices = new ObservableCollection<IBTDevice>();

            // Only bonded devices whose name contains "smartlink", in any case, are listed. A
            // bonded device whose name is not known yet is left out.
            foreach (var x in _btAdapter.BondedDevices.Where(x => x.Name != null && x.Name.ToLower().Contains("smartlink")))
            {
                devices.Add(new BTDevice(x));
            }

            return devices;
        }

        /// <summary>
        /// Asks the system to show its enable Bluetooth prompt; NewTask is needed because it is
        /// started from the application context, not from an activity.
        /// </summary>
        public void IntentEnableBluetooth()
        {
            var enableBt = new Intent(BluetoothAdapter.ActionRequestEnable);
            enableBt.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(enableBt);
        }

        /// <summary>
        /// When no device is current, the device check is skipped and ACL events from any device
        /// are handled.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            // The ACL events of another device are not this link's.
            var device = intent.GetParcelableExtra(BluetoothDevice.ExtraDevice) as BluetoothDevice;
            if (_currentDevice != null && !_currentDevice.Equals(device))
            {
                return;
            }

            switch (intent.Action)
            {
                case "android.bluetooth.device.action.ACL_CONNECTED":
                    _isConnected = true;
                    OnConnected?.Invoke(this, new ConnectedEventArgs { IsConnected = true });
                    break;
                case "android.bluetooth.device.action.ACL_DISCONNECTED":
                    _isConnected = false;
                    // The queue and watchdog threads are stopped before the socket is closed, so
                    // no command is left writing to a closing stream.
                    CmdQueueThread.Instance.Stop();
                    WatchDogThread.Instance.Stop();
                    Disconnect();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reports every IBTManager as equal, whatever is passed in.
        /// </summary>
        public bool Equals(IBTManager other)
        {
            return true;
        }
        /// <summary>
        /// A device whose native object is not a BluetoothDevice leaves the current device null and
        /// the existing socket untouched.
        /// </summary>
        public void CreateSocket(IBTDevice device)
        {
            _currentDevice = device.NativeBTDevice as BluetoothDevice;

            if (_currentDevice != null)
            {
                try
                {
                    // An old socket that is not connected is closed before it is replaced, so it
                    // does not leak. A connected one is left open: closing it would broadcast
                    // ACL_DISCONNECTED for this device and tear down the new link.
                    if (_btSocket != null && !_btSocket.IsConnected)
                    {
                        _btSocket.Close();
                    }

                    // The socket is only created here; ConnectToRemoteDevice opens it. A failure
                    // is logged and the previous socket reference is kept.
                    _btSocket = _currentDevice.CreateRfcommSocketToServiceRecord(UUID.FromString(_uuid));
                }
                catch(System.Exception ex) { _log.Error("ANDROID CREATING SOCKET ERROR: " + ex.Message); }
            }
        }

        public async Task<SmartLinkOperationResult> ConnectToRemoteDevice()
        {
            if (!IsEnable)
            {
                return new SmartLinkOperationResult().SetError(BluetoothConnectionErrorEnum.BLUETOOTH_NOT_ENABLE);
            }

            // A running discovery is cancelled first, since it would compete with the connection
            // attempt on the same adapter.
            if (_btAdapter.IsDiscovering)
            {
                _btAdapter.CancelDiscovery();
            }

            if (_btSocket != null)
            {
                try
                {
                    // An exception here, such as the device being out of range, is turned into
                    // BLUETOOTH_CONNECTION_FAILED.
                    await _btSocket.ConnectAsync();
                }
                catch (Exception ex)
                {
                    _log.Error(string.Format("Connect To Remote Device: {0}",ex.Message));
                    return new SmartLinkOperationResult().SetError(BluetoothConnectionErrorEnum.BLUETOOTH_CONNECTION_FAILED);
                }
            }
            else
            {
                // No socket was created, so nothing was connected.
                return new SmartLinkOperationResult().SetError(BluetoothConnectionErrorEnum.BLUETOOTH_CONNECTION_FAILED);
            }

            // Null means success.
            return null;
        }

        /// <summary>
        /// With no socket, the null reference is caught below and reported as a translated internal
        /// error, like any other write failure.
        /// </summary>
        public async Task<SmartLinkOperationResult> WriteAsync(byte[] buffer)
        {
            if (!IsEnable)
            {
                return new SmartLinkOperationResult().SetError(BluetoothConnectionErrorEnum.BLUETOOTH_NOT_ENABLE);
            }

            try
            {
                // The stream is not disposed: closing it would close the socket.
                Stream outStream = _btSocket.OutputStream;
                await outStream.WriteAsync(buffer, 0, buffer.Length);

                _log.Info("SENDED BYTES: [ " + BitConverter.ToString(buffer) + " ]");
            }
            catch (Exception ex)
            {
                _log.Error("WRITE ERROR: " + ex.Message);
                return new SmartLinkOperationResult().SetError(string.Format("{0}: {1}",
                    Helpers.TranslateResource("Error"),
                    Helpers.TranslateResource("InternalError")));
            }

            return null;
        }

        /// <summary>
        /// Collects bytes into one buffer until a whole frame has arrived, then wraps it in a
        /// SmartLinkMessage.
        /// </summary>
        public async Task<SmartLinkOperationResult> ReadAsync()
        {
            if (!IsEnable)
            {
                return new SmartLinkOperationResult().SetError(BluetoothConnectionErrorEnum.BLUETOOTH_NOT_ENABLE);
            }

            int downloadedLength = 0;
            int dataLength = 0;

            // Bytes accumulate across reads at offset downloadedLength, so a frame split over
            // several reads is put back together in order.
            byte[] currBuffer = new byte[1024];

            try
            {
                // The stream is not disposed: closing it would close the socket.
                Stream inStream = _btSocket.InputStream;
                while (true)
                {
                    // The loop only returns when a full frame is assembled or the stream
                    // throws, and waits between polls. There is no timeout: the adapter answers
                    // a DTCO that stays silent with COMMAND_TIMEOUT, and closing the link ends
                    // the loop.
                    if (inStream.CanRead && inStream.IsDataAvailable())
                    {
                        var numByte = await inStream.ReadAsync(currBuffer, downloadedLength, currBuffer.Length - downloadedLength);

                        downloadedLength += numByte;

                        // Five bytes are needed before the header length field can be read.
                        if (downloadedLength >= 5)
                        {
                            // The length is the 16-bit big-endian value of header bytes 3
                            // and 4. For example, 0x00 and 0x12 give 18.
                            dataLength = (currBuffer[3] << 8) + currBuffer[4];

                            // A frame is the payload length plus six bytes of framing; with a
                            // length of 18, the loop returns once at least 24 bytes have arrived.
                            if (downloadedLength >= dataLength + 6)
                            {
                                _log.Info("RECEIVED BYTES: [ " + BitConverter.ToString(currBuffer) + " ]");

                                // Extra bytes past the frame that came in the same read are kept
                                // in the copy, because the full received count is copied.
                                _buffer = new byte[downloadedLength];
                                Array.Copy(currBuffer, _buffer, downloadedLength);
                                var res = new SmartLinkMessage(_buffer);

                                return new SmartLinkOperationResult().Factory(res);
                            }
                        }
                    }
                    else
                    {
                        await Task.Delay(10);
                    }
                }
            }
            catch(Exception ex)
            {
                _log.Error("READ ERROR: " + ex.Message);
                return new SmartLinkOperationResult().SetError(string.Format("{0}: {1}",
                Helpers.TranslateResource("Error"),
                Helpers.TranslateResource("InternalError")));
            }
        }

        /// <summary>
        /// Sends the command's read message; on a write error the callback gets that error and no
        /// reply is awaited.
        /// </summary>
        public async Task ExecuteReadCommand(SmartLinkCmdBase cmd, Action<SmartLinkOperationResult> callback)
        {
            try
            {
                IsBusy = true;

                var writeRes = await WriteAsync(cmd.GetReadMessage());
                if (writeRes != null)
                {
                    IsBusy = false;
                    callback?.Invoke(writeRes);
                    return;
                }

                // A reset gets no reply to read, so the callback is handed the null success result
                // straight after the write.
                if (cmd is SmartLinkCmdResetSmartLink)
                {
                    callback?.Invoke(writeRes);
                    return;
                }

                writeRes = await ReadAsync();
                // The result is tagged with the command so the callback can tell which request the
                // reply answers.
                writeRes.Cmd = cmd;
                IsBusy = false;
                callback?.Invoke(writeRes);
            }
            catch(Exception ex)
            {
                IsBusy = false;
                callback?.Invoke(new SmartLinkOperationResult().SetError(string.Format("{0}: {1}",
                Helpers.TranslateResource("Error"),
                Helpers.TranslateResource("InternalError"))));

                _log.Error("BTM ERROR: " + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ExecuteReadCommand but sends the write message and has no reset shortcut,
        /// so every successful write waits for a reply.
        /// </summary>
        public async Task ExecuteWriteCommand(SmartLinkCmdBase cmd, Action<SmartLinkOperationResult> callback)
        {
            try
            {
                IsBusy = true;

                var writeRes = await WriteAsync(cmd.GetWriteMessage());

                if (writeRes != null)
                {
                    IsBusy = false;
                    callback?.Invoke(writeRes);
                    return;
                }

                writeRes = await ReadAsync();
                writeRes.Cmd = cmd;
                IsBusy = false;
                callback?.Invoke(writeRes);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                callback?.Invoke(new SmartLinkOperationResult().SetError(string.Format("{0}: {1}",
                Helpers.TranslateResource("Error"),
                Helpers.TranslateResource("InternalError"))));
                _log.Error("BTM ERROR: " + ex.Message);
            }
        }

        /// <summary>
        /// Also called from OnReceive when the link drops, so it can run while a command is still
        /// awaiting a read.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                IsBusy = false;

                // Clearing the device first makes OnReceive accept broadcasts for any device
                // again.
                _currentDevice = null;

                if (_btSocket != null)
                {
                    // Both streams are closed before the socket, which makes a pending read or
                    // write throw and end its loop.
                    _btSocket.InputStream.Close();
                    _btSocket.OutputStream.Close();

                    _btSocket.Close();

                    _btSocket = null;
                }

                // Listeners are told the link is down even when no socket existed; an exception in
                // the steps above skips this notice.
                OnConnected?.Invoke(this, new ConnectedEventArgs { IsConnected = false });
            }
            catch(Exception ex)
            {
                _log.Error("BTManager Disconnect ERROR: " + ex.Message);
            }
        }
    }
}
