// Stand-in for the WEB-IO digital I/O device that 005, 006 and 007 drive with its ASCII
// commands. It is not the device, only a plain replacement that does its work: its outputs are
// wired to its inputs, and each counter counts the off-to-on changes of its input. It answers
// as a TCP server (005), as a TCP client that connects to the program (006) or over UDP (007).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace stubs
{
    public class WebIo
    {
        private readonly bool[] outputs;
        private readonly int[] counters;
        private readonly string password;
        private readonly object gate = new object();
        private TcpListener listener;
        private Socket socket;

        public WebIo(int channels, string password)
        {
            outputs = new bool[channels];
            counters = new int[channels];
            this.password = password;
        }

        /// <summary>The port the server or UDP mode is bound to.</summary>
        public int Port { get; private set; }

        public bool Output(int channel)
        {
            lock (gate) { return outputs[channel]; }
        }

        public int Counter(int channel)
        {
            lock (gate) { return counters[channel]; }
        }

        /// <summary>Listens on the port and serves its clients one after another.</summary>
        public void StartServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Run(() =>
            {
                while (true)
                {
                    socket = listener.AcceptSocket();
                    Answer(socket);
                }
            });
        }

        /// <summary>Connects to the program's listening port and answers until the connection ends.</summary>
        public Thread StartClient(string host, int port)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(host, port);
            return Run(() => Answer(socket));
        }

        /// <summary>Binds the UDP port and answers each datagram to where it came from.</summary>
        public void StartUdp(int port)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
            Port = ((IPEndPoint)socket.LocalEndPoint).Port;
            Run(() =>
            {
                byte[] buffer = new byte[512];
                while (true)
                {
                    EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    int count = socket.ReceiveFrom(buffer, ref sender);
                    foreach (string reply in Handle(Encoding.ASCII.GetString(buffer, 0, count)))
                    {
                        socket.SendTo(Encoding.ASCII.GetBytes(reply), sender);
                    }
                }
            });
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Stop();
            }
            Box.Close(socket);
        }

        private void Answer(Socket client)
        {
            byte[] buffer = new byte[512];
            try
            {
                int count;
                while ((count = client.Receive(buffer)) > 0)
                {
                    foreach (string reply in Handle(Encoding.ASCII.GetString(buffer, 0, count)))
                    {
                        client.Send(Encoding.ASCII.GetBytes(reply));
                    }
                }
            }
            catch (SocketException) { }
            client.Close();
        }

        private static Thread Run(ThreadStart work)
        {
            Thread thread = new Thread(() =>
            {
                try { work(); }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Carries out every command in the text, each starting at "GET /", and returns their
        /// replies. A command with the wrong password, or one it does not know, gets no reply.
        /// </summary>
        private List<string> Handle(string text)
        {
            List<string> replies = new List<string>();
            foreach (string command in text.Split(new string[] { "GET /" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int query = command.IndexOf('?');
                if (query < 0 || Parameter(command, "PW") != password)
                {
                    continue;
                }
                string reply;
                lock (gate)
                {
                    reply = Execute(command.Substring(0, query), Parameter(command, "State"));
                }
                if (reply != null)
                {
                    replies.Add(reply);
                }
            }
            return replies;
        }

        private static string Parameter(string command, string name)
        {
            foreach (string pair in command.Substring(command.IndexOf('?') + 1).Split('&'))
            {
                if (pair.StartsWith(name + "="))
                {
                    return pair.Substring(name.Length + 1);
                }
            }
            return null;
        }

        private string Execute(string name, string state)
        {
            int channel;
            if (name.StartsWith("outputaccess") && Channel(name.Substring(12), out channel))
            {
                bool on = state == "ON";
                if (on && !outputs[channel])
                {
                    counters[channel]++;
                }
                outputs[channel] = on;
                return "output;" + Mask();
            }
            if (name == "output")
            {
                return "output;" + Mask();
            }
            if (name == "input")
            {
                return "input;" + Mask();
            }
            if (name == "counterclear" || name == "counter")
            {
                if (name == "counterclear")
                {
                    Array.Clear(counters, 0, counters.Length);
                }
                return "counter;" + string.Join(";", counters);
            }
            bool clear = name.StartsWith("counterclear");
            if (name.StartsWith("counter") && Channel(name.Substring(clear ? 12 : 7), out channel))
            {
                if (clear)
                {
                    counters[channel] = 0;
                }
                return "counter" + channel + ";" + counters[channel];
            }
            return null;
        }

        private bool Channel(string text, out int channel)
        {
            return int.TryParse(text, out channel) && channel >= 0 && channel < outputs.Length;
        }

        // The outputs, and so the inputs wired to them, as a hex mask: one digit with 2 channels,
        // four with 12.
        private string Mask()
        {
            int mask = 0;
            for (int i = 0; i < outputs.Length; i++)
            {
                if (outputs[i])
                {
                    mask |= 1 << i;
                }
            }
            return mask.ToString(outputs.Length == 2 ? "X1" : "X4");
        }
    }
}
