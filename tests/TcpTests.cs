/*
 * Pairs the TCP client and server forms over loopback and checks their status texts, button states
 * and received text. A server form first listens on a port from FreePort, then a client form
 * connects to it, and Connect pumps messages until both forms report the connection. Results the
 * click itself shows are asserted at once; those that depend on the other end are awaited with
 * WaitFor.
 */
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using static tests.Ui;

namespace tests
{
    /// <summary>001 (TCP client) and 002 (TCP server) talking to each other over 127.0.0.1.</summary>
    public class TcpTests
    {
        private static vcnet01_tcp_client.Form1 Connect(vcnet02_tcp_server.Form1 server, int port)
        {
            var client = Open<vcnet01_tcp_client.Form1>();
            Type(client, "tb_ip", "127.0.0.1");
            Type(client, "tb_port", port.ToString());
            Click(client, "bt_connect");
            // The status shows first; the buttons follow in a second call to the UI thread.
            WaitFor(() => Status(client) == "Connected!" && Get<Button>(client, "bt_send").Enabled && Status(server) == "connected", "the connection");
            return client;
        }

        private static vcnet02_tcp_server.Form1 Listen(int port)
        {
            var server = Open<vcnet02_tcp_server.Form1>();
            Type(server, "tb_port", port.ToString());
            Click(server, "bt_listen");
            // This is asserted without waiting, since the listen click sets the status before it
            // returns.
            Assert.Equal("Waiting for connection", Status(server));
            return server;
        }

        [Fact]
        public void ClientConnectsToListeningServer()
        {
            int port = FreePort();
            using (var server = Listen(port))
            using (var client = Connect(server, port))
            {
                Assert.True(Get<Button>(client, "bt_send").Enabled);
                Assert.True(Get<Button>(client, "bt_disconnect").Enabled);
                Assert.False(Get<Button>(client, "bt_connect").Enabled);
            }
        }

        [Fact]
        public void TextGoesBothWaysWithAndWithoutCrLf()
        {
            int port = FreePort();
            using (var server = Listen(port))
            using (var client = Connect(server, port))
            {
                Type(client, "tb_send", "hello server");
                Get<CheckBox>(client, "cb_CRLF").Checked = true;
                Click(client, "bt_send");
                // Each receive box gets only one message, so exact comparison holds: with CR LF
                // on, the server sees the text plus \r\n, and with it off, the client sees the
                // bare text.
                WaitFor(() => Get<TextBox>(server, "tb_receive").Text == "hello server\r\n", "the server to receive");

                Type(server, "tb_send", "hello client");
                Get<CheckBox>(server, "cb_CRLF").Checked = false;
                Click(server, "bt_send");
                WaitFor(() => Get<TextBox>(client, "tb_receive").Text == "hello client", "the client to receive");
            }
        }

        [Fact]
        public void DisconnectIsNoticedAndServerCanListenAgain()
        {
            int port = FreePort();
            using (var server = Listen(port))
            {
                using (var client = Connect(server, port))
                {
                    Click(client, "bt_disconnect");
                    // The client's own disconnect shows at once; the server learns of it from its
                    // socket, so it is awaited.
                    Assert.Equal("not connected", Status(client));
                    WaitFor(() => Status(server) == "not connected" && Get<Button>(server, "bt_listen").Enabled, "the server to notice");

                    // Listening again on the same port must work once the first connection is
                    // gone.
                    Click(server, "bt_listen");
                    Assert.Equal("Waiting for connection", Status(server));
                }
                // A second client, connected and closed here, shows that the server accepts again
                // after listening anew.
                Connect(server, port).Dispose();
            }
        }

        [Fact]
        public void SendWaitsForAConnection()
        {
            using (var server = Open<vcnet02_tcp_server.Form1>())
            using (var client = Open<vcnet01_tcp_client.Form1>())
            {
                // Button.PerformClick raises Click only on a button that can be selected, so on
                // these disabled send buttons the clicks do nothing.
                Click(server, "bt_send");
                Click(client, "bt_send");
                Assert.False(Get<Button>(server, "bt_send").Enabled);
                Assert.False(Get<Button>(client, "bt_send").Enabled);
            }
        }

        [Fact]
        public void ConnectNeedsAnAddressAndReportsARefusedConnection()
        {
            using (var client = Open<vcnet01_tcp_client.Form1>())
            {
                Type(client, "tb_ip", "");
                Click(client, "bt_connect");
                Assert.Equal("IP and Port needed!", Status(client));
                Assert.True(Get<Button>(client, "bt_connect").Enabled);

                foreach (string[] address in new[] { new[] { "127.0.0.300", "8000" }, new[] { "127.0.0.1", "99999" } })
                {
                    Type(client, "tb_ip", address[0]);
                    Type(client, "tb_port", address[1]);
                    Click(client, "bt_connect");
                    Assert.Equal("Connection not possible!", Status(client));
                    Assert.True(Get<Button>(client, "bt_connect").Enabled);
                }

                Type(client, "tb_ip", "127.0.0.1");
                // FreePort released its listener, so nothing listens there and the connection is
                // refused; that result comes back later and is awaited.
                Type(client, "tb_port", FreePort().ToString());
                Click(client, "bt_connect");
                WaitFor(() => Status(client) == "Error while connecting!" && Get<Button>(client, "bt_connect").Enabled, "the refused connection");
            }
        }

        [Fact]
        public void ListenReportsABadPortAndAPortInUse()
        {
            // Port 0 on any address lets the system choose; other holds that port, so the form's
            // bind on it fails.
            TcpListener other = new TcpListener(IPAddress.Any, 0);
            other.Start();
            using (var server = Open<vcnet02_tcp_server.Form1>())
            {
                // 80a is not a number, and the second port is held by other; both give the same
                // binding error.
                foreach (string port in new[] { "80a", ((IPEndPoint)other.LocalEndpoint).Port.ToString() })
                {
                    Type(server, "tb_port", port);
                    Click(server, "bt_listen");
                    Assert.Equal("ERROR on binding socket", Status(server));
                    Assert.True(Get<Button>(server, "bt_listen").Enabled);
                }
            }
            other.Stop();
        }

        [Fact]
        public void DisconnectWhileWaitingStopsListening()
        {
            int port = FreePort();
            using (var server = Listen(port))
            {
                Click(server, "bt_disconnect");
                Assert.Equal("not connected", Status(server));
                Assert.True(Get<Button>(server, "bt_listen").Enabled);
                // With listening stopped, nothing accepts on the port, so a plain TcpClient
                // connect is refused.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
            }
        }
    }
}
