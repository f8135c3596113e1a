// Stand-in for the SmartLink adapter and the DTCO behind it (DESIGN.md, "The SmartLink
// protocol"): login and session token, adapter data, DTCO parameters from parameters.txt, the
// customer logo, the firmware upgrade.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmartLinkDevice
{
    public class Adapter
    {
        private const byte KLINE = 0x00;
        private const byte CONFIGURATION = 0x02;
        private const byte UPGRADE = 0x03;
        private const byte SESSION_HANDLING = 0x04;
        private const byte ERROR = 0x05;
        private const byte INVALID_PIN = 0xF3;
        private const byte INVALID_TOKEN_ID = 0xFA;
        private const byte REQUEST_OUT_OF_RANGE = 0x31;
        private const byte INVALID_KEY = 0x35;
        private const int ENTER_LICENCE = 0xFD4F;
        private const int LOGO_CUSTOMER = 0xFE19;
        private const int LOGO_ROW_BYTES = 48;

        private readonly string _pin;
        private readonly TcpListener _listener;
        private readonly Dictionary<int, byte[]> _parameters = new Dictionary<int, byte[]>();
        private readonly List<byte[]> _received = new List<byte[]>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly List<byte> _upgrade = new List<byte>();
        private byte _token;
        private byte _lastToken;

        public Adapter(string pin, int port = 0)
        {
            _pin = pin;
            _listener = new TcpListener(IPAddress.Loopback, port);
            string file = Path.Combine(AppContext.BaseDirectory, "parameters.txt");
            foreach (var line in File.ReadAllLines(file).Where(l => l.Length > 0 && l[0] != '#'))
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var value = words.Skip(1).TakeWhile(w => w.Length == 2 && byte.TryParse(w, NumberStyles.HexNumber, null, out _));
                _parameters[int.Parse(words[0], NumberStyles.HexNumber)] = value.Select(w => byte.Parse(w, NumberStyles.HexNumber)).ToArray();
            }
        }

        public string SerialNumber { get; set; } = "SL4711-0001";

        /// <summary>
        /// Told one line for each thing the app does to the adapter and the DTCO, reads aside.
        /// </summary>
        public Action<string> Report { get; set; }

        private void Tell(string line)
        {
            Report?.Invoke(line);
        }

        /// <summary>
        /// Adapter firmware version, as ASCII digit pairs: "010203" is 1.2.3.
        /// </summary>
        public string FirmwareVersion { get; set; } = "010203";

        /// <summary>
        /// The customer logo's height in rows; it starts as a small frame, 64 dots wide and 8
        /// rows high, in the middle of the line.
        /// </summary>
        public int LogoHeight { get; private set; } = 8;

        /// <summary>
        /// The customer logo's rows of 48 bytes, by row number.
        /// </summary>
        public Dictionary<int, byte[]> LogoRows { get; } = Enumerable.Range(0, 8).ToDictionary(r => r, r => StartLogoRow(r));

        private static byte[] StartLogoRow(int row)
        {
            var bytes = new byte[LOGO_ROW_BYTES];
            for (int i = 20; i < 28; i++)
            {
                bytes[i] = (byte)(row == 0 || row == 7 ? 0xFF : 0x00);
            }
            bytes[20] |= 0x80;
            bytes[27] |= 0x01;
            return bytes;
        }

        /// <summary>
        /// The firmware image of the last upgrade, as the adapter received it.
        /// </summary>
        public byte[] UpgradeImage { get; private set; }

        public int Port
        {
            get
            {
                return ((IPEndPoint)_listener.LocalEndpoint).Port;
            }
        }

        /// <summary>
        /// Every frame received, in order.
        /// </summary>
        public byte[][] Received
        {
            get
            {
                lock (_received)
                {
                    return _received.ToArray();
                }
            }
        }

        public byte[] this[int id]
        {
            get
            {
                lock (_parameters)
                {
                    return _parameters[id];
                }
            }
            set
            {
                lock (_parameters)
                {
                    _parameters[id] = value;
                }
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            Drop();
        }

        /// <summary>
        /// Drops every link, as an adapter that loses power would.
        /// </summary>
        public void Drop()
        {
            lock (_clients)
            {
                _clients.ForEach(c => c.Close());
                _clients.Clear();
            }
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (_clients)
                {
                    _clients.Add(client);
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        var header = ReadExactly(stream, 5);
                        var rest = ReadExactly(stream, (header[3] << 8) + header[4] + 1);
                        var frame = header.Concat(rest).ToArray();
                        lock (_received)
                        {
                            _received.Add(frame);
                        }
                        var reply = Answer(frame[0], frame[1], rest.Take(rest.Length - 1).ToArray());
                        if (reply != null)
                        {
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
                {
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("link closed");
                }
                read += n;
            }
            return buffer;
        }

        private static byte[] Frame(byte iface, byte token, byte[] data)
        {
            var frame = new List<byte> { iface, token, 0xFF, (byte)(data.Length >> 8), (byte)data.Length };
            frame.AddRange(data);
            frame.Add(frame.Aggregate((byte)0, (x, b) => (byte)(x ^ b)));
            return frame.ToArray();
        }

        private byte[] Answer(byte iface, byte token, byte[] data)
        {
            if (iface == SESSION_HANDLING)
            {
                if (data.Length == 7 && data[0] == 0x00)
                {
                    if (Encoding.ASCII.GetString(data, 1, 6) != _pin)
                    {
                        Tell("login refused: wrong PIN");
                        return Frame(ERROR, 0, new[] { INVALID_PIN });
                    }
                    _lastToken = (byte)(_lastToken % 250 + 1);
                    _token = _lastToken;
                    Tell("login accepted, session token " + _token);
                    return Frame(SESSION_HANDLING, _token, new byte[] { 0x00 });
                }
                _token = 0;
                Tell("session closed");
                return Frame(SESSION_HANDLING, 0, new[] { data[0] });
            }
            if (_token == 0 || token != _token)
            {
                return Frame(ERROR, token, new[] { INVALID_TOKEN_ID });
            }
            if (iface == CONFIGURATION)
            {
                string value = data[0] == 0x00 ? SerialNumber : FirmwareVersion;
                return Frame(CONFIGURATION, _token, new[] { data[0] }.Concat(Encoding.ASCII.GetBytes(value)).ToArray());
            }
            if (iface == UPGRADE)
            {
                return Upgrade(data);
            }
            return Frame(iface, _token, Dtco(data));
        }

        /// <summary>
        /// The firmware upgrade: the start block (0x00) begins an image, data blocks (0x01, a
        /// 2-byte counter) add to it, and the reset (0x02) keeps it, takes the version in its
        /// header and drops the link, as a rebooting adapter would.
        /// </summary>
        private byte[] Upgrade(byte[] data)
        {
            if (data[0] == 0x00)
            {
                _upgrade.Clear();
                Tell("firmware upgrade started");
            }
            else if (data[0] == 0x01)
            {
                _upgrade.AddRange(data.Skip(3));
            }
            else
            {
                UpgradeImage = _upgrade.ToArray();
                if (UpgradeImage.Length >= 12)
                {
                    FirmwareVersion = BitConverter.ToUInt32(UpgradeImage, 8).ToString("D6");
                }
                Tell("firmware upgrade: " + UpgradeImage.Length + " bytes received; reset, firmware version " + FirmwareVersion);
                _token = 0;
                Drop();
                return null;
            }
            return Frame(UPGRADE, _token, data.Take(3).ToArray());
        }

        /// <summary>
        /// The DTCO's answer to a diagnostic request.
        /// </summary>
        protected virtual byte[] Dtco(byte[] data)
        {
            byte sid = data[0];
            if (sid == 0x10)
            {
                return new byte[] { 0x50, data[1] };
            }
            if (sid == 0x31)
            {
                Tell("routine started: " + Convert.ToHexString(data, 1, data.Length - 1));
                return new byte[] { 0x71 }.Concat(data.Skip(1)).ToArray();
            }
            // Services other than these four, and reads or writes too short to name an identifier,
            // all get requestOutOfRange (0x31), while UDS answers an unsupported service with
            // serviceNotSupported (0x11) and a message of wrong length with
            // incorrectMessageLengthOrInvalidFormat (0x13).
            if ((sid != 0x22 && sid != 0x2E) || data.Length < 3)
            {
                return new byte[] { 0x7F, sid, REQUEST_OUT_OF_RANGE };
            }
            int id = (data[1] << 8) + data[2];
            var head = new byte[] { (byte)(sid + 0x40), data[1], data[2] };
            lock (_parameters)
            {
                if (id == LOGO_CUSTOMER)
                {
                    return Logo(sid, data, head);
                }
                if (sid == 0x2E && id == ENTER_LICENCE)
                {
                    // No licence code is ever accepted.
                    Tell("licence code refused: " + Convert.ToHexString(data, 3, data.Length - 3));
                    return new byte[] { 0x7F, sid, INVALID_KEY };
                }
                // Any identifier is accepted and stored with a value of any length, even one
                // absent from parameters.txt, where UDS refuses an unsupported identifier with
                // requestOutOfRange.
                if (sid == 0x2E)
                {
                    _parameters[id] = data.Skip(3).ToArray();
                    Tell("write " + id.ToString("X4") + ": " + Convert.ToHexString(_parameters[id]));
                    return head;
                }
                byte[] value;
                if (!_parameters.TryGetValue(id, out value))
                {
                    return new byte[] { 0x7F, sid, REQUEST_OUT_OF_RANGE };
                }
                return head.Concat(value).ToArray();
            }
        }

        /// <summary>
        /// The customer logo: selector 0x01 is the height, 0x02 a count of rows, each named by
        /// 0x00 and its number and, on a write, followed by its 48 bytes.
        /// </summary>
        private byte[] Logo(byte sid, byte[] data, byte[] head)
        {
            bool write = sid == 0x2E;
            var reply = new List<byte>(head);
            if (data[3] == 0x01)
            {
                if (write)
                {
                    LogoHeight = (data[4] << 8) + data[5];
                    Tell("customer logo height: " + LogoHeight);
                    return head;
                }
                reply.AddRange(new byte[] { 0x01, (byte)(LogoHeight >> 8), (byte)LogoHeight });
                return reply.ToArray();
            }
            int count = data[4];
            reply.AddRange(new byte[] { 0x02, (byte)count });
            int step = write ? 2 + LOGO_ROW_BYTES : 2;
            for (int i = 0; i < count; i++)
            {
                int row = data[6 + i * step];
                if (write)
                {
                    LogoRows[row] = data.Skip(7 + i * step).Take(LOGO_ROW_BYTES).ToArray();
                    continue;
                }
                byte[] bytes;
                reply.AddRange(new byte[] { 0x00, (byte)row });
                reply.AddRange(LogoRows.TryGetValue(row, out bytes) ? bytes : new byte[LOGO_ROW_BYTES]);
            }
            reply.Add(0x00);
            if (write && count > 0)
            {
                Tell("customer logo rows written: " + data[6] + " to " + data[6 + (count - 1) * step]);
            }
            return write ? head : reply.ToArray();
        }
    }
}
