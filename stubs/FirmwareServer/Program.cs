// Small working replacement for the firmware portal: a program that offers one adapter firmware
// image over HTTP on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace FirmwareServer
{
    public static class Program
    {
        /// <summary>
        /// --port (7002), --version (digit pairs, "010204" is 1.2.4) and --image (a firmware file;
        /// without it, an image of that version is made).
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 7002;
            string version = "010204";
            string image = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--version")
                {
                    version = args[i + 1];
                }
                else if (args[i] == "--image")
                {
                    image = args[i + 1];
                }
            }
            var portal = new Portal(image == null ? Portal.MakeImage(version, 4000) : File.ReadAllBytes(image), version, port);
            portal.Start();
            Console.WriteLine("Firmware portal stand-in on http://127.0.0.1:" + portal.Port + " offers version " + version);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
