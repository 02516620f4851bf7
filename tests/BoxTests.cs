using System;
using System.Linq;
using System.Windows.Forms;
using stubs;
using Xunit;
using static tests.Ui;

namespace tests
{
    /// <summary>003 (box control) and 004 (terminal) against the serial box stand-in.</summary>
    public class BoxTests : IDisposable
    {
        /// <summary>
        /// Ports 0 let the system pick; ControlPort and DataPort report the bound ones after Start.
        /// </summary>
        private readonly Box box = new Box(0, 0);

        public BoxTests()
        {
            box.Start();
        }

        public void Dispose()
        {
            box.Stop();
        }

        private static string[] Lists(Form form)
        {
            // The order matches the expected arrays: baud, parity, data bits, stop bits,
            // handshake.
            return new[] { "co_baudrate", "co_parity", "co_databits", "co_stopbits", "co_handshake" }
                .Select(name => Get<ComboBox>(form, name).Text).ToArray();
        }

        private static void Choose(Form form, string baudrate, string parity, string databits, string stopbits, string handshake)
        {
            Get<ComboBox>(form, "co_baudrate").SelectedItem = baudrate;
            Get<ComboBox>(form, "co_parity").SelectedItem = parity;
            Get<ComboBox>(form, "co_databits").SelectedItem = databits;
            Get<ComboBox>(form, "co_stopbits").SelectedItem = stopbits;
            Get<ComboBox>(form, "co_handshake").SelectedItem = handshake;
        }

        private ushort HeldFlags()
        {
            // Bytes 27 and 28 hold the word low byte first, so the default record gives 0xF303.
            return BitConverter.ToUInt16(box.Record, 27);
        }

        private void AssertHolds19200Even7Data2Stop()
        {
            byte[] record = box.Record;
            // The checks follow the order of the name: baud code 2 in the low five bits of byte 9,
            // where 9600 is 3; then in byte 10, 0x18 for even parity, 0x02 for 7 data bits where 8
            // was 0x03, and 0x04 for two stop bits.
            Assert.Equal(2, record[9] & 0x1f);
            Assert.Equal(0x18, record[10] & 0x18);
            Assert.Equal(0x02, record[10] & 0x03);
            Assert.Equal(0x04, record[10] & 0x04);
        }

        private vcnet25_boxcntrl_all.Form1 OpenBoxControl()
        {
            var form = Open<vcnet25_boxcntrl_all.Form1>();
            Type(form, "tb_IP", "127.0.0.1");
            Type(form, "tb_port", box.ControlPort.ToString());
            Click(form, "bt_connect");
            // The handshake list is filled from the record the box answers with, so text there
            // marks the settings as read.
            WaitFor(() => Get<ComboBox>(form, "co_handshake").Text != "", "the settings");
            return form;
        }

        private vcnet26_cs_terminal.Form1 OpenTerminal()
        {
            var form = Open<vcnet26_cs_terminal.Form1>();
            Type(form, "tb_RemoteIP", "127.0.0.1");
            Type(form, "tb_ControlPort", box.ControlPort.ToString());
            Type(form, "tb_RemotePort", box.DataPort.ToString());
            Click(form, "bt_connect");
            // The status names the data port while the lists come from the control port, so the
            // wait covers both connections.
            WaitFor(() => Status(form).StartsWith("Connected") && Get<ComboBox>(form, "co_handshake").Text != "", "the connection");
            return form;
        }

        /// <summary>Disconnects the form and shows what a newly opened box control reads from the box.</summary>
        private string[] ReadBack(Form form)
        {
            // The stub serves one client per port at a time and takes the next only after the
            // current one closes, so the second form could not read without this disconnect.
            Click(form, "bt_disconnect");
            using (var second = OpenBoxControl())
            {
                return Lists(second);
            }
        }

        [Fact]
        public void BoxControlConnectReadsTheSettings()
        {
            using (var form = OpenBoxControl())
            {
                Assert.Equal("Connected to 127.0.0.1:" + box.ControlPort, Status(form));
                Assert.Equal(new[] { "9600", "none", "8", "1", "none" }, Lists(form));
            }
        }

        [Fact]
        public void BoxControlSetChangesTheHeldSettings()
        {
            using (var form = OpenBoxControl())
            {
                Choose(form, "19200", "even", "7", "2", "RTS/CTS");
                Click(form, "bt_setBaud");
                // Under 0x3CFF the default 0xF303 gives 0x3003, so this waits until the form's
                // telegram has replaced the record; 0x0091 is what RTS/CTS yields.
                WaitFor(() => (HeldFlags() & 0x3CFF) == 0x0091, "the box to take the settings");
                AssertHolds19200Even7Data2Stop();
                Assert.Equal(new[] { "19200", "even", "7", "2", "RTS/CTS" }, ReadBack(form));
            }
        }

        /// <summary>The box holds a handshake of its own; Set with "special" shown changes the baud rate and keeps it.</summary>
        private void AssertSetKeepsASpecialHandshake(Func<Form> open, string set)
        {
            // Flags 0x1E01 stand for a handshake set at the box before the form connects and reads
            // it.
            byte[] record = box.Record;
            record[27] = 0x01;
            record[28] = 0x1E;
            box.Record = record;
            // open picks the form and set names its Set button, so one check serves both forms.
            using (var form = open())
            {
                Assert.Equal("special", Get<ComboBox>(form, "co_handshake").Text);
                Get<ComboBox>(form, "co_baudrate").SelectedItem = "19200";
                Click(form, set);
                WaitFor(() => (box.Record[9] & 0x1f) == 2, "the box to take the baud rate");
                // Only the baud code is awaited; the flags must still be 0x1E01, untouched by the
                // handshake list.
                Assert.Equal(0x1E01, HeldFlags());
            }
        }

        [Fact]
        public void BoxControlSetKeepsASpecialHandshake()
        {
            AssertSetKeepsASpecialHandshake(OpenBoxControl, "bt_setBaud");
        }

        [Fact]
        public void TerminalSetKeepsASpecialHandshake()
        {
            AssertSetKeepsASpecialHandshake(OpenTerminal, "bt_set");
        }

        [Fact]
        public void BoxControlKeepsTheSettingsShownWhenTheBoxCloses()
        {
            using (var form = OpenBoxControl())
            {
                // Stop closes the listeners and the sockets to the form, as if the box went away;
                // Dispose calls it again after the test.
                box.Stop();
                WaitFor(() => Status(form) == "No Connection", "the box to close");
                Assert.Equal(new[] { "9600", "none", "8", "1", "none" }, Lists(form));
            }
        }

        [Fact]
        public void BoxControlDisconnect()
        {
            using (var form = OpenBoxControl())
            {
                Click(form, "bt_disconnect");
                Assert.Equal("No Connection", Status(form));
                Assert.True(Get<Button>(form, "bt_connect").Enabled);
            }
        }

        [Fact]
        public void BoxControlNeedsAnAddressAndReceivedSettings()
        {
            using (var form = Open<vcnet25_boxcntrl_all.Form1>())
            {
                // A fresh form has received nothing, so Set reports a send error.
                Click(form, "bt_connect");
                Assert.Equal("IP and Port needed!", Status(form));
                Click(form, "bt_setBaud");
                Assert.Equal("Error while sending", Status(form));
            }
        }

        [Fact]
        public void TerminalConnectOpensBothPorts()
        {
            using (var form = OpenTerminal())
            {
                Assert.Equal("Connected to 127.0.0.1:" + box.DataPort, Status(form));
                Assert.True(Get<Button>(form, "bt_set").Enabled);
                Assert.Equal(new[] { "9600", "none", "8", "1", "none" }, Lists(form));
            }
        }

        [Fact]
        public void TerminalSendsTextWithCrLfThroughTheDataPort()
        {
            using (var form = OpenTerminal())
            {
                Type(form, "tb_sendData", "AT");
                Get<CheckBox>(form, "cb_CRLF").Checked = true;
                Click(form, "bt_sendData");
                // The data port sends each byte back, so the receive box shows the typed text plus
                // CR LF.
                WaitFor(() => Get<TextBox>(form, "tb_receiveData").Text == "AT\r\n", "the echo");
            }
        }

        [Fact]
        public void TerminalSetChangesTheHeldSettings()
        {
            using (var form = OpenTerminal())
            {
                Choose(form, "19200", "even", "7", "2", "XON/XOFF");
                Click(form, "bt_set");
                // XON/XOFF yields 0x3C0F under the mask, where RTS/CTS gave 0x0091.
                WaitFor(() => (HeldFlags() & 0x3CFF) == 0x3C0F, "the box to take the settings");
                AssertHolds19200Even7Data2Stop();
            }
        }

        [Fact]
        public void TerminalDisconnectAndConnectAgain()
        {
            using (var form = OpenTerminal())
            {
                Click(form, "bt_disconnect");
                Assert.Equal("No Connection", Status(form));
                Assert.False(Get<Button>(form, "bt_set").Enabled);
                // A user's pause: the closed sockets' last callbacks run before Connect is clicked.
                Pump(200);
                Click(form, "bt_connect");
                // The second connection is awaited like the first; the stub accepts it only after
                // the earlier one has closed.
                WaitFor(() => Status(form) == "Connected to 127.0.0.1:" + box.DataPort, "the second connection");
            }
        }
    }
}
