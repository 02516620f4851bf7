/*
 * Tests drive two forms against in-process WebIo devices with 12 channels. The first is the WEB-IO
 * ASCII server form, which listens on a free port for a device that connects to it over TCP. The
 * second is the UDP peer form, which binds a local port and talks to a device bound to its own UDP
 * port. Listen and DeviceConnects set up the server side, and Bind and UdpDevice set up the peer
 * side. Both forms then run the same SwitchReadAndCount sequence, and further tests check
 * stopping, rebinding and what closing each form does.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using stubs;
using Xunit;
using static tests.Ui;

namespace tests
{
    /// <summary>
    /// 006 (WEB-IO ASCII server) with the WEB-IO stand-in connecting to it, and 007 (UDP) with
    /// the stand-in bound to a UDP port; 12 channels.
    /// </summary>
    public class WebIoServerAndPeerTests
    {
        /// <summary>
        /// The device and both forms are given this one password.
        /// </summary>
        private const string Password = "secret";

        private static bool Ticked(Form form, string name)
        {
            return Get<CheckBox>(form, name).Checked;
        }

        private static string Shown(Form form, string name)
        {
            return Get<TextBox>(form, name).Text;
        }

        /// <summary>
        /// This only waits for the output to become true, so callers use it only to switch an off
        /// output on.
        /// </summary>
        private static void SwitchOutput(Form form, WebIo webIo, int channel)
        {
            Click(form, "cb_output" + channel);
            WaitFor(() => webIo.Output(channel), "the output to switch");
            // As a user does, the next command waits until the reply has come in.
            Pump(150);
        }

        /// <summary>Outputs 0 and 11, inputs and counters, the same on both forms.</summary>
        private static void SwitchReadAndCount(Form form, WebIo webIo)
        {
            // Channels 0 and 11 are the first and last of the 12, and each is switched on exactly
            // once; the counter expectations below rest on that.
            SwitchOutput(form, webIo, 0);
            SwitchOutput(form, webIo, 11);
            Assert.True(Ticked(form, "cb_output0") && Ticked(form, "cb_output11"));

            Click(form, "bt_inputs_read");
            WaitFor(() => Ticked(form, "cb_input0") && Ticked(form, "cb_input11"), "inputs 0 and 11");
            // Only the switched outputs may show as inputs; channels 1 to 10 must stay unticked.
            for (int i = 1; i < 11; i++)
            {
                Assert.False(Ticked(form, "cb_input" + i));
            }

            // One switch-on of output 11 gives "1".
            Click(form, "bt_counter_read11");
            WaitFor(() => Shown(form, "ed_counter11") == "1", "counter 11");
            Click(form, "bt_counter_clear11");
            WaitFor(() => Shown(form, "ed_counter11") == "0", "counter 11 cleared");
            Click(form, "bt_conter_readall");
            // After clearing only counter 11, the read-all must still show counter 0 at "1", which
            // proves that clear touched just one channel.
            WaitFor(() => Shown(form, "ed_counter0") == "1" && Shown(form, "ed_counter11") == "0", "all counters");
            Click(form, "bt_counter_clearall");
            WaitFor(() => Shown(form, "ed_counter0") == "0", "all counters cleared");
            // Checked on the device, so the clear-all must actually reach it.
            Assert.Equal(0, webIo.Counter(0));
        }

        private static vcnet33_webioserver.Form1 Listen(int port)
        {
            var form = Open<vcnet33_webioserver.Form1>();
            // The I/O group must stay disabled until a device has connected.
            Assert.False(Get<GroupBox>(form, "gb_io").Enabled);
            Type(form, "ed_Port", port.ToString());
            Type(form, "ed_Password", Password);
            Click(form, "bt_listen");
            // Both button states are asserted without waiting, as the listen click takes effect at
            // once.
            Assert.False(Get<Button>(form, "bt_listen").Enabled);
            Assert.True(Get<Button>(form, "bt_listenstop").Enabled);
            return form;
        }

        private static WebIo DeviceConnects(Form form, int port)
        {
            // Each call makes a fresh device, so a test can connect, stop it and connect another
            // on the same port.
            WebIo webIo = new WebIo(12, Password);
            webIo.StartClient("127.0.0.1", port);
            WaitFor(() => Status(form) == "connected" && Get<GroupBox>(form, "gb_io").Enabled, "the device to connect");
            // The form reads the outputs and counters on connect; a user's first click comes after.
            Pump(150);
            return webIo;
        }

        [Fact]
        public void ServerListensAndTheDeviceConnects()
        {
            // The port comes from FreePort, so parallel runs don't collide.
            int port = FreePort();
            using (var form = Listen(port))
            {
                // The device is stopped before the using block disposes the form.
                DeviceConnects(form, port).Stop();
            }
        }

        [Fact]
        public void ServerSwitchesOutputsReadsInputsAndCounters()
        {
            int port = FreePort();
            using (var form = Listen(port))
            {
                WebIo webIo = DeviceConnects(form, port);
                SwitchReadAndCount(form, webIo);
                webIo.Stop();
            }
        }

        [Fact]
        public void ServerCounterPollingShowsCountsWithoutAClick()
        {
            int port = FreePort();
            using (var form = Listen(port))
            {
                WebIo webIo = DeviceConnects(form, port);
                // The polling box is ticked after the connection, and no read button is clicked,
                // so counter 3 can only appear through polling.
                Get<CheckBox>(form, "cb_counter_polling").Checked = true;
                SwitchOutput(form, webIo, 3);
                WaitFor(() => Shown(form, "ed_counter3") == "1", "polling to show counter 3");
                webIo.Stop();
            }
        }

        [Fact]
        public void ServerKeepsListeningWhenTheDeviceGoesAway()
        {
            int port = FreePort();
            using (var form = Listen(port))
            {
                DeviceConnects(form, port).Stop();
                // The form must drop back to "no connection" with the group disabled while still
                // listening, as the second connect on the same port then shows.
                WaitFor(() => Status(form) == "no connection" && !Get<GroupBox>(form, "gb_io").Enabled, "the device to go");
                // The device comes back a while later, not in the same instant.
                Pump(300);
                DeviceConnects(form, port).Stop();
            }
        }

        [Fact]
        public void ServerStopClosesTheListenerAndListensAgain()
        {
            int port = FreePort();
            using (var form = Listen(port))
            {
                Click(form, "bt_listenstop");
                Assert.True(Get<Button>(form, "bt_listen").Enabled);
                // With the listener stopped, the TcpClient constructor's connect fails with a
                // SocketException.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
                // Listening again on the same port must accept a new device.
                Click(form, "bt_listen");
                DeviceConnects(form, port).Stop();
            }
        }

        [Fact]
        public void ServerClosingTheFormEndsTheConnection()
        {
            int port = FreePort();
            var form = Listen(port);
            WebIo webIo = new WebIo(12, Password);
            // StartClient hands back the device's connection thread, whose end shows that the form
            // closed its side.
            Thread connection = webIo.StartClient("127.0.0.1", port);
            WaitFor(() => Status(form) == "connected", "the device to connect");
            // As in DeviceConnects, this gives the form's connect-time reads time to finish before
            // closing.
            Pump(300);
            form.Close();
            WaitFor(() => !connection.IsAlive, "the connection to end");
        }

        [Fact]
        public void ServerListenNeedsAPort()
        {
            using (var form = Open<vcnet33_webioserver.Form1>())
            {
                // The port field is left empty.
                Click(form, "bt_listen");
                Assert.Equal("Port needed!", Status(form));
            }
        }

        private static vcnet35_webiopeer.Form1 Bind(WebIo webIo, int localPort)
        {
            var form = Open<vcnet35_webiopeer.Form1>();
            Assert.False(Get<GroupBox>(form, "gb_io").Enabled);
            Type(form, "ed_ip", "127.0.0.1");
            Type(form, "ed_RemotePort", webIo.Port.ToString());
            Type(form, "ed_LocalPort", localPort.ToString());
            Type(form, "ed_Password", Password);
            Click(form, "bt_bind");
            // The status and buttons are asserted right after the click, without waiting, so the
            // bind must complete within the click.
            Assert.Equal("Binded", Status(form));
            Assert.True(Get<GroupBox>(form, "gb_io").Enabled);
            Assert.False(Get<Button>(form, "bt_bind").Enabled);
            return form;
        }

        private static WebIo UdpDevice()
        {
            WebIo webIo = new WebIo(12, Password);
            // The device binds port 0, and Bind hands the form whatever webIo.Port then reports.
            webIo.StartUdp(0);
            return webIo;
        }

        [Fact]
        public void PeerSwitchesOutputsReadsInputsAndCounters()
        {
            WebIo webIo = UdpDevice();
            using (var form = Bind(webIo, FreePort()))
            {
                SwitchReadAndCount(form, webIo);
            }
            // The device is stopped only after the using block has disposed the form.
            webIo.Stop();
        }

        [Fact]
        public void PeerStopBindingAndBindAgain()
        {
            WebIo webIo = UdpDevice();
            int localPort = FreePort();
            using (var form = Bind(webIo, localPort))
            {
                Click(form, "bt_bindingstop");
                WaitFor(() => Status(form) == "no connection" && Get<Button>(form, "bt_bind").Enabled, "the unbinding");
                Assert.False(Get<GroupBox>(form, "gb_io").Enabled);
                // Binding again to the same local port must succeed after stopping.
                Click(form, "bt_bind");
                Assert.Equal("Binded", Status(form));
            }
            webIo.Stop();
        }

        [Fact]
        public void PeerClosingTheFormUnbinds()
        {
            WebIo webIo = UdpDevice();
            int localPort = FreePort();
            // Closing the form must release localPort, and the socket test below relies on that.
            Bind(webIo, localPort).Close();
            webIo.Stop();
            // A datagram to a port that nothing holds comes back refused.
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Connecting a UDP socket only fixes its default remote end, so Send and Receive
                // go to localPort.
                socket.Connect("127.0.0.1", localPort);
                // With a timeout, a port still held would end in a timeout error instead of
                // hanging; the assert on the error code tells a timeout apart from a refusal.
                socket.ReceiveTimeout = 1000;
                socket.Send(new byte[] { 0 });
                SocketException refused = Assert.Throws<SocketException>(() => socket.Receive(new byte[16]));
                Assert.Equal(SocketError.ConnectionRefused, refused.SocketErrorCode);
            }
        }

        [Fact]
        public void PeerBindNeedsThePorts()
        {
            using (var form = Open<vcnet35_webiopeer.Form1>())
            {
                Type(form, "ed_ip", "127.0.0.1");
                // The address is filled but both port fields are left empty.
                Click(form, "bt_bind");
                Assert.Equal("IP and Ports needed", Status(form));
            }
        }
    }
}
