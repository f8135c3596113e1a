// Stand-in for Android's Android.Bluetooth: the adapter lists the bonded devices of the setting
// ANDROID_BT_BONDED, and a socket is a TCP connection to the device's host:port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Java.Util;

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        private static readonly BluetoothAdapter _default = new BluetoothAdapter();

        public static BluetoothAdapter DefaultAdapter
        {
            get
            {
                return _default;
            }
        }

        public bool IsEnabled
        {
            get
            {
                // Unlike Android, where this reports the radio's real state, the adapter counts as
                // enabled unless ANDROID_BT_ENABLED is set to "0".
                return Environment.GetEnvironmentVariable("ANDROID_BT_ENABLED") != "0";
            }
        }

        public bool IsDiscovering
        {
            get
            {
                // No discovery ever runs in this stub, so this is always false; on Android it is
                // true while a device scan is under way.
                return false;
            }
        }

        public bool Enable()
        {
            // Here the enabled state changes at once and true is always returned, whereas Android
            // only starts turning the radio on and returns before it is on.
            Environment.SetEnvironmentVariable("ANDROID_BT_ENABLED", "1");
            return true;
        }

        public bool CancelDiscovery()
        {
            // Nothing is cancelled here and the result is always true; Android stops a running
            // scan and can return false.
            return true;
        }

        /// <summary>
        /// The devices of ANDROID_BT_BONDED: name=host:port, joined by ';'.
        /// </summary>
        public ICollection<BluetoothDevice> BondedDevices
        {
            get
            {
                // When ANDROID_BT_BONDED is unset, one built-in entry is listed as bonded, where a
                // phone lists only devices it has really paired with.
                string bonded = Environment.GetEnvironmentVariable("ANDROID_BT_BONDED") ?? "SmartLink 4711=127.0.0.1:7001";
                return bonded.Split(';', StringSplitOptions.RemoveEmptyEntries)
                    .Select(entry => entry.Split('='))
                    .Select(parts => new BluetoothDevice(parts[0], parts[1]))
                    .ToList();
            }
        }
    }

    public sealed class BluetoothDevice
    {
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";

        internal BluetoothDevice(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        /// <summary>
        /// host:port of the device.
        /// </summary>
        public string Address { get; private set; }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid)
        {
            // The UUID is ignored: every call gives a TCP socket to the device's host:port,
            // whereas Android connects to the RFCOMM service that this UUID names.
            return new BluetoothSocket(this);
        }

        /// <summary>
        /// As on Android, two objects of the same device are equal by address.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is BluetoothDevice && ((BluetoothDevice)obj).Address == Address;
        }

        public override int GetHashCode()
        {
            return Address.GetHashCode();
        }
    }

    /// <summary>
    /// A TCP connection to the device. Connecting broadcasts ACL_CONNECTED; closing, or the peer
    /// dropping the link, broadcasts ACL_DISCONNECTED; each with the device in ExtraDevice.
    /// </summary>
    public sealed class BluetoothSocket : IDisposable
    {
        private const string ACL_CONNECTED = "android.bluetooth.device.action.ACL_CONNECTED";
        private const string ACL_DISCONNECTED = "android.bluetooth.device.action.ACL_DISCONNECTED";

        private readonly BluetoothDevice _device;
        private TcpClient _client;
        private int _closed;

        internal BluetoothSocket(BluetoothDevice device)
        {
            _device = device;
        }

        public bool IsConnected
        {
            get
            {
                return _client != null && _closed == 0;
            }
        }

        public Stream InputStream
        {
            get
            {
                return new LinkStream(this);
            }
        }

        public Stream OutputStream
        {
            get
            {
                return new LinkStream(this);
            }
        }

        public async Task ConnectAsync()
        {
            var parts = _device.Address.Split(':');
            var client = new TcpClient();
            try
            {
                await client.ConnectAsync(parts[0], int.Parse(parts[1]));
            }
            catch (SocketException ex)
            {
                client.Dispose();
                throw new IOException("read failed, socket might closed or timeout", ex);
            }
            _client = client;
            Application.Context.SendBroadcast(new Intent(ACL_CONNECTED).PutExtra(BluetoothDevice.ExtraDevice, _device));
            new Thread(WatchLink) { IsBackground = true }.Start();
        }

        public void Close()
        {
            if (_client != null && Interlocked.Exchange(ref _closed, 1) == 0)
            {
                _client.Close();
                Application.Context.SendBroadcast(new Intent(ACL_DISCONNECTED).PutExtra(BluetoothDevice.ExtraDevice, _device));
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Whether the peer has dropped the link.
        /// </summary>
        internal bool PeerClosed()
        {
            var socket = _client.Client;
            return socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0;
        }

        internal NetworkStream Network
        {
            get
            {
                if (!IsConnected)
                {
                    throw new IOException("socket closed");
                }
                return _client.GetStream();
            }
        }

        private void WatchLink()
        {
            while (_closed == 0)
            {
                // A dropped link is noticed only by polling every 100 ms, so ACL_DISCONNECTED can
                // come up to that long after the peer closed; on Android the system sends it.
                Thread.Sleep(100);
                try
                {
                    if (_closed == 0 && PeerClosed())
                    {
                        Close();
                    }
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// A view of the link; as on Android, closing or disposing it closes the socket.
        /// </summary>
        private sealed class LinkStream : Stream
        {
            private readonly BluetoothSocket _socket;

            public LinkStream(BluetoothSocket socket)
            {
                _socket = socket;
            }

            internal BluetoothSocket Socket
            {
                get
                {
                    return _socket;
                }
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

            public override void Flush()
            {
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return _socket.Network.Read(buffer, offset, count);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                _socket.Network.Write(buffer, offset, count);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _socket.Close();
                }
                base.Dispose(disposing);
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// InputStream.available() for the link: answers at once, and throws once the link is
        /// closed.
        /// </summary>
        internal static bool IsDataAvailable(Stream stream)
        {
            var socket = ((LinkStream)stream).Socket;
            var network = socket.Network;
            if (network.DataAvailable)
            {
                return true;
            }
            if (socket.PeerClosed())
            {
                throw new IOException("socket closed");
            }
            return false;
        }
    }

    public static class StreamExtensions
    {
        public static bool IsDataAvailable(this Stream stream)
        {
            return BluetoothSocket.IsDataAvailable(stream);
        }
    }
}
