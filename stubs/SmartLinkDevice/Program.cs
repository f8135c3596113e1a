// Stand-in for the SmartLink adapter and the DTCO behind it: a program that answers the app's
// frames over TCP on 127.0.0.1, prints what the app does to it and takes "set" and "show" on its
// standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace SmartLinkDevice
{
    public static class Program
    {
        private const string USAGE = "commands: set <id> <hex bytes>, show <id>";

        public static void Main(string[] args)
        {
            int port = 7001;
            string pin = "123456";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--pin")
                {
                    pin = args[i + 1];
                }
            }
            var device = new Adapter(pin, port) { Report = Console.WriteLine };
            device.Start();
            Console.WriteLine("SmartLink stand-in on 127.0.0.1:" + device.Port + " (PIN " + pin + ")");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(Command(device, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            }
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// A line typed on standard input: "set &lt;id&gt; &lt;hex bytes&gt;" changes a DTCO
        /// parameter as the DTCO itself would (set F930 00 takes the card out of slot 1), "show
        /// &lt;id&gt;" gives its value.
        /// </summary>
        private static string Command(Adapter device, string[] words)
        {
            int id;
            if (words.Length < 2 || !int.TryParse(words[1], NumberStyles.HexNumber, null, out id))
            {
                return USAGE;
            }
            try
            {
                if (words[0] == "set" && words.Length > 2)
                {
                    device[id] = Convert.FromHexString(string.Concat(words.Skip(2)));
                }
                else if (words[0] != "show")
                {
                    return USAGE;
                }
                return id.ToString("X4") + ": " + Convert.ToHexString(device[id]);
            }
            catch (FormatException)
            {
                return "not hex bytes: " + string.Join(" ", words.Skip(2));
            }
            catch (KeyNotFoundException)
            {
                return "no parameter " + id.ToString("X4");
            }
        }
    }
}
