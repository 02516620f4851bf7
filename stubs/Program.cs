// Starts a stand-in from the command line:
//   stubs.exe box [controlPort] [dataPort]
//   stubs.exe webio server <port> [channels] [password]
//   stubs.exe webio client <host> <port> [channels] [password]
//   stubs.exe webio udp <port> [channels] [password]
using System;
using System.Threading;

namespace stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 1 && args[0] == "box")
            {
                Box box = new Box(Argument(args, 1, 9094), Argument(args, 2, 8000));
                box.Start();
                Console.WriteLine("box: control port " + box.ControlPort + ", data port " + box.DataPort);
            }
            else if (args.Length >= 3 && args[0] == "webio" && (args[1] == "server" || args[1] == "udp"))
            {
                WebIo webIo = new WebIo(Argument(args, 3, args[1] == "server" ? 2 : 12), args.Length > 4 ? args[4] : "");
                if (args[1] == "server")
                {
                    webIo.StartServer(int.Parse(args[2]));
                }
                else
                {
                    webIo.StartUdp(int.Parse(args[2]));
                }
                Console.WriteLine("webio " + args[1] + ": port " + webIo.Port);
            }
            else if (args.Length >= 4 && args[0] == "webio" && args[1] == "client")
            {
                WebIo webIo = new WebIo(Argument(args, 4, 12), args.Length > 5 ? args[5] : "");
                Thread connection = webIo.StartClient(args[2], int.Parse(args[3]));
                Console.WriteLine("webio client: connected to " + args[2] + ":" + args[3]);
                connection.Join();
                Console.WriteLine("webio client: connection closed");
                return 0;
            }
            else
            {
                Console.Error.WriteLine("usage: stubs.exe box [controlPort] [dataPort]");
                Console.Error.WriteLine("       stubs.exe webio server|udp <port> [channels] [password]");
                Console.Error.WriteLine("       stubs.exe webio client <host> <port> [channels] [password]");
                return 2;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static int Argument(string[] args, int index, int otherwise)
        {
            return args.Length > index ? int.Parse(args[index]) : otherwise;
        }
    }
}
