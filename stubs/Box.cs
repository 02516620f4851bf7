// Stand-in for the serial box that 003 and 004 drive: a box that puts a serial port on the
// network. It is not the device, only a plain replacement that does its work over TCP.
// The control port holds one 30-byte record in boxcntrl's layout and answers every telegram
// with it; a telegram with command byte 0x02 first replaces the held settings. The data port
// sends every byte back, as a loopback plug on the serial line would.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace stubs
{
    public class Box
    {
        public const int RecordSize = 30;
        public const int CommandOffset = 24;

        private readonly byte[] record = new byte[RecordSize];
        private readonly TcpListener controlListener;
        private readonly TcpListener dataListener;
        private readonly object gate = new object();
        private Socket controlClient;
        private Socket dataClient;

        public Box(int controlPort, int dataPort)
        {
            record[9] = 3;        // baud_fifo: code 3 is 9600 baud
            record[10] = 0x03;    // bits: 8 data bits, 1 stop bit, no parity
            record[27] = 0x03;    // f_flags 0xF303, low byte first: handshake none
            record[28] = 0xF3;
            dataListener = new TcpListener(IPAddress.Loopback, dataPort);
            controlListener = new TcpListener(IPAddress.Loopback, controlPort);
        }

        public int ControlPort { get { return ((IPEndPoint)controlListener.LocalEndpoint).Port; } }

        public int DataPort { get { return ((IPEndPoint)dataListener.LocalEndpoint).Port; } }

        /// <summary>A copy of the settings record the box holds now; set, it stands for settings made at the box.</summary>
        public byte[] Record
        {
            get { lock (gate) { return (byte[])record.Clone(); } }
            set { lock (gate) { Array.Copy(value, record, RecordSize); } }
        }

        public void Start()
        {
            controlListener.Start();
            dataListener.Start();
            Serve(controlListener, AnswerControl, s => controlClient = s);
            Serve(dataListener, (s, buffer, count) => s.Send(buffer, count, SocketFlags.None), s => dataClient = s);
        }

        public void Stop()
        {
            controlListener.Stop();
            dataListener.Stop();
            Close(controlClient);
            Close(dataClient);
        }

        private void AnswerControl(Socket client, byte[] telegram, int count)
        {
            byte[] answer;
            lock (gate)
            {
                if (count == RecordSize && telegram[CommandOffset] == 0x02)
                {
                    Array.Copy(telegram, record, RecordSize);
                    record[CommandOffset] = 0;
                }
                answer = (byte[])record.Clone();
            }
            client.Send(answer, answer.Length, SocketFlags.None);
        }

        // Serves the clients of one port one after another, on a thread of its own, until Stop.
        private static void Serve(TcpListener listener, Action<Socket, byte[], int> answer, Action<Socket> current)
        {
            Thread thread = new Thread(() =>
            {
                byte[] buffer = new byte[512];
                try
                {
                    while (true)
                    {
                        Socket client = listener.AcceptSocket();
                        current(client);
                        try
                        {
                            int count;
                            while ((count = client.Receive(buffer)) > 0)
                            {
                                answer(client, buffer, count);
                            }
                        }
                        catch (SocketException) { }
                        catch (ObjectDisposedException) { }
                        Close(client);
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        internal static void Close(Socket socket)
        {
            if (socket != null)
            {
                socket.Close();
            }
        }
    }
}
