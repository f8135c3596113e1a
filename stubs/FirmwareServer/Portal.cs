// Small working replacement for the firmware portal (DESIGN.md): it answers the app's version
// request with the Key and Path of the firmware image it offers, and serves that image under
// Path + "firmware.bin".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FirmwareServer
{
    public class Portal
    {
        private const string VERSION_REQUEST = "/fleetservices/Mobility/account";
        private const string IMAGE_FOLDER = "/firmware/";
        private const uint MAGIC_WORD = 0xAA55FF77;

        private readonly TcpListener _listener;
        private readonly byte[] _image;
        private readonly string _version;
        private readonly List<string> _requests = new List<string>();

        /// <summary>
        /// Offers the image as the version, given in digit pairs ("010204" is 1.2.4).
        /// </summary>
        public Portal(byte[] image, string version, int port = 0)
        {
            _image = image;
            _version = version;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get
            {
                return ((IPEndPoint)_listener.LocalEndpoint).Port;
            }
        }

        /// <summary>
        /// The address of every request, in order.
        /// </summary>
        public string[] Requests
        {
            get
            {
                lock (_requests)
                {
                    return _requests.ToArray();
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
        }

        /// <summary>
        /// An image in the shape that the app validates: magic word, length of what follows the
        /// 24-byte header, version, timestamp, file version and CRC-32 of the payload, each 4
        /// bytes little-endian, then a payload of random bytes.
        /// </summary>
        public static byte[] MakeImage(string version, int payloadLength)
        {
            var payload = new byte[payloadLength];
            new Random(payloadLength).NextBytes(payload);
            uint number = uint.Parse(version);
            var image = new List<byte>();
            foreach (uint field in new[] { MAGIC_WORD, (uint)payloadLength, number, (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), number, Crc32(payload) })
            {
                image.AddRange(BitConverter.GetBytes(field));
            }
            image.AddRange(payload);
            return image.ToArray();
        }

        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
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
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers one HTTP GET and closes the connection.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    if (requestLine == null)
                    {
                        return;
                    }
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    string target = requestLine.Split(' ')[1];
                    lock (_requests)
                    {
                        _requests.Add(target);
                    }
                    string path = target.Split('?')[0];
                    string status = "200 OK";
                    byte[] body = _image;
                    if (path == VERSION_REQUEST)
                    {
                        body = Encoding.UTF8.GetBytes("{\"Key\":" + int.Parse(_version) + ",\"Path\":\"http://127.0.0.1:" + Port + IMAGE_FOLDER + "\"}");
                    }
                    else if (path != IMAGE_FOLDER + "firmware.bin")
                    {
                        status = "404 Not Found";
                        body = new byte[0];
                    }
                    var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
