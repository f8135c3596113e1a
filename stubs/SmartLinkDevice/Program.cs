// Stand-in for the SmartLink adapter and the DTCO behind it: a program that answers the app's
// frames over TCP on 127.0.0.1.
using System;
using System.Threading;

namespace SmartLinkDevice
{
    public static class Program
    {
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
            var device = new Adapter(pin, port);
            device.Start();
            Console.WriteLine("SmartLink stand-in on 127.0.0.1:" + device.Port + " (PIN " + pin + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
