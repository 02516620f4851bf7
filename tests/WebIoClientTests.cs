/*
 * Tests drive the WEB-IO ASCII client form against an in-process WebIo device with 2 channels that
 * listens for the form. xUnit builds a new instance for each test, so every test gets its own
 * device and form: the constructor starts the device and fills the address fields, and Dispose
 * tears both down afterwards. The helpers click controls, then WaitFor the form or the device to
 * reach the expected state. The assertions check the checkboxes and textboxes against what the
 * device reports for outputs and counters.
 */
using System;
using System.Windows.Forms;
using stubs;
using Xunit;
using static tests.Ui;

namespace tests
{
    /// <summary>005 (WEB-IO ASCII client) against the WEB-IO stand-in in server mode, 2 channels.</summary>
    public class WebIoClientTests : IDisposable
    {
        /// <summary>
        /// The device's password matches what the constructor types into ed_Password; only the
        /// wrong-password test overwrites it.
        /// </summary>
        private readonly WebIo webIo = new WebIo(2, "secret");
        private readonly vcnet31_webioclient.Form1 form;

        public WebIoClientTests()
        {
            // The server starts before the form is filled, because ed_Port is typed from whatever
            // webIo.Port reports after the start.
            webIo.StartServer(0);
            form = Open<vcnet31_webioclient.Form1>();
            Type(form, "ed_ip", "127.0.0.1");
            Type(form, "ed_Port", webIo.Port.ToString());
            Type(form, "ed_Password", "secret");
        }

        /// <summary>
        /// xUnit calls this after every test, so no device or form outlives its test.
        /// </summary>
        public void Dispose()
        {
            form.Dispose();
            webIo.Stop();
        }

        private void Connect()
        {
            Click(form, "bt_connect");
            // Both the status text and the enabled I/O group must hold before a test clicks inside
            // that group.
            WaitFor(() => Status(form) == "connected" && Get<GroupBox>(form, "gb_io").Enabled, "the connection");
        }

        private void SwitchOutput(int channel, bool on)
        {
            // A click toggles the checkbox, so callers pass the state it toggles to: output 1 goes
            // true, then false.
            Click(form, "cb_output" + channel);
            WaitFor(() => webIo.Output(channel) == on, "the output to switch");
            // As a user does, the next command waits until the reply has come in.
            Pump(150);
        }

        private bool Ticked(string name)
        {
            return Get<CheckBox>(form, name).Checked;
        }

        private string Shown(string name)
        {
            return Get<TextBox>(form, name).Text;
        }

        [Fact]
        public void ConnectEnablesTheIoGroup()
        {
            Assert.False(Get<GroupBox>(form, "gb_io").Enabled);
            Connect();
            Assert.True(Get<Button>(form, "bt_disconnect").Enabled);
        }

        [Fact]
        public void SwitchOutputsAndReadThemAll()
        {
            Connect();
            SwitchOutput(1, true);
            Assert.True(Ticked("cb_output1"));
            SwitchOutput(1, false);
            Assert.False(Ticked("cb_output1"));

            SwitchOutput(0, true);
            // The box is unticked only on the form, so just the outputs read can tick it again
            // from the device's state.
            Get<CheckBox>(form, "cb_output0").Checked = false;
            Click(form, "bt_outputs_read");
            WaitFor(() => Ticked("cb_output0"), "the outputs read");
            Assert.False(Ticked("cb_output1"));
        }

        [Fact]
        public void ReadInputsShowsTheWiredOutput()
        {
            Connect();
            SwitchOutput(1, true);
            Click(form, "bt_inputs_read");
            WaitFor(() => Ticked("cb_input1"), "input 1");
            Assert.False(Ticked("cb_input0"));
        }

        [Fact]
        public void CountersReadAndClear()
        {
            Connect();
            SwitchOutput(1, true);
            SwitchOutput(1, false);
            SwitchOutput(1, true);

            // Output 1 was switched on twice, so the test expects counter 1 to read "2".
            Click(form, "bt_counter_read1");
            WaitFor(() => Shown("ed_counter1") == "2", "counter 1");
            // The box is emptied first; otherwise the wait for "2" after the read-all would pass
            // on the old text.
            Type(form, "ed_counter1", "");
            Click(form, "bt_conter_readall");
            WaitFor(() => Shown("ed_counter1") == "2" && Shown("ed_counter0") == "0", "all counters");

            Click(form, "bt_counter_clear1");
            WaitFor(() => Shown("ed_counter1") == "0", "counter 1 cleared");
            // The device's own counter is checked too, so the clear must reach the device and not
            // just the textbox.
            Assert.Equal(0, webIo.Counter(1));

            SwitchOutput(0, true);
            Click(form, "bt_conter_readall");
            WaitFor(() => Shown("ed_counter0") == "1", "counter 0");
            Click(form, "bt_counter_clearall");
            WaitFor(() => Shown("ed_counter0") == "0" && Shown("ed_counter1") == "0", "all counters cleared");
        }

        [Fact]
        public void InputPollingShowsASwitchedOutput()
        {
            // Polling and its interval are set before connecting, and no read button is clicked,
            // so only polling can tick input 1.
            Type(form, "ed_interval", "50");
            Get<CheckBox>(form, "cb_input_polling").Checked = true;
            Connect();
            SwitchOutput(1, true);
            WaitFor(() => Ticked("cb_input1"), "polling to show input 1");
        }

        [Fact]
        public void DisconnectDisablesTheIoGroup()
        {
            Connect();
            Click(form, "bt_disconnect");
            WaitFor(() => Status(form) == "no connection", "the disconnection");
            Assert.False(Get<GroupBox>(form, "gb_io").Enabled);
            Assert.True(Get<Button>(form, "bt_connect").Enabled);
        }

        [Fact]
        public void ConnectNeedsAnAddressAndAWrongPasswordChangesNothing()
        {
            Type(form, "ed_ip", "");
            Click(form, "bt_connect");
            // Asserted straight after the click, without waiting, since the check of the empty
            // address gives its message at once.
            Assert.Equal("IP and Port needed!", Status(form));

            Type(form, "ed_ip", "127.0.0.1");
            Type(form, "ed_Password", "wrong");
            // The wrong password still lets the form reach "connected".
            Connect();
            Click(form, "cb_output1");
            // An absence can't be waited for, so a fixed pump lets any reply arrive before
            // checking that the device output stayed off.
            Pump(300);
            Assert.False(webIo.Output(1));
        }
    }
}
