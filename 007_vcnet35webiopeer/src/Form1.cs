/*
 * Controls a remote device over UDP with ASCII commands: after the user binds a local port,
 * buttons, output checkboxes and a polling timer send "GET /..." requests to the entered IP and
 * remote port. Replies arrive on a socket callback thread, which decodes the shared receive buffer
 * into receiveString and runs evaluateResponse on the UI thread to update the counter boxes and
 * input/output checkboxes, found by name. The field peer is shared by the UI handlers, the timer
 * and the callback. It is non-null only between a successful bind and closeConnection, and
 * bindenable and unbindenable switch the controls to match.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace vcnet35_webiopeer
{
	public partial class Form1
	{

		/// <summary>
		/// Created in bt_bind_Click and set to null by closeConnection. The null checks in the
		/// timer and the receive callback stop sending and stop re-arming the receive once unbound.
		/// </summary>
		private Socket peer;
		/// <summary>
		/// One 512-byte buffer is reused for every datagram and cleared after each decode, so a
		/// short reply is not mixed with leftover bytes of a longer one.
		/// </summary>
		private byte[] receiveBuffer;
		/// <summary>
		/// Decoded from the whole buffer, so it is always 512 characters long, with the reply at
		/// the start.
		/// </summary>
		private string receiveString;

		/// <summary>
		/// Both delegates wrap methods passed to Invoke so that they run on the UI thread.
		/// </summary>
		private delegate void DelegateSub();
		private delegate void DelegateStatus(string text);


        public Form1()
        {
            InitializeComponent();
        }


        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            closeConnection();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            gb_io.Enabled = false;
            bt_bindingstop.Enabled = false;
            sb_status.Text = "no connection";
        }

        private void bt_bind_Click(object sender, EventArgs e)
        {
            IPEndPoint localEndpoint = null;

            // Only checks that the fields are not empty. A bad local port makes int.Parse throw
            // into the catch, and the IP is parsed later by sendCmd on each send.
            if (ed_ip.Text != "" && ed_LocalPort.Text != "" && ed_RemotePort.Text != "")
            {
                try
                {
                    peer = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                    // IPAddress.Any receives on every local interface, and datagrams from any
                    // sender are accepted, not only from ed_ip.
                    localEndpoint = new IPEndPoint(IPAddress.Any, int.Parse(ed_LocalPort.Text));

                    peer.Bind(localEndpoint);
                    receiveBuffer = new byte[512];
                    // The receive loop starts here; each callback arms exactly one next receive.
                    peer.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, new AsyncCallback(callback_receive), peer);
                    sb_status.Text = "Binded";
                    unbindenable();

                }
                catch (Exception) { closeConnection(); sb_status.Text = "Binding not possible"; }

            }
            else sb_status.Text = "IP and Ports needed";
        }

        /// <summary>
        /// Runs on a thread-pool thread. Anzahl stays 0 if peer is already null or EndReceive
        /// throws, and that leads to closeConnection below.
        /// </summary>
        private void callback_receive(IAsyncResult ar)
        {
            int Anzahl = 0;
            try
            {
                if (peer != null)
                {
                    // The byte count is used only for the zero check; the decode below uses the
                    // full buffer.
                    Anzahl = peer.EndReceive(ar);

                    receiveString = System.Text.Encoding.ASCII.GetString(receiveBuffer);
                    Array.Clear(receiveBuffer, 0, receiveBuffer.Length);

                    // Invoke blocks until evaluateResponse returns, so receiveString and the
                    // buffer are not changed while the UI reads them.
                    this.Invoke(new DelegateSub(evaluateResponse));

                    peer.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, new AsyncCallback(callback_receive), peer);
                }
            }
            catch (Exception) { setStatus("Error while receiving!"); }

            // For example, after the Stop button closes the socket, the pending EndReceive throws,
            // so the status is set and Anzahl is 0. This call then finds peer null and only resets
            // the status and the buttons.
            if (Anzahl == 0) closeConnection();
        }

        /// <summary>
        /// Called from both the UI thread and the receive callback thread, which is why it updates
        /// the UI only through setStatus and Invoke.
        /// </summary>
        private void closeConnection()
        {
            try
            {
                if (peer != null)
                {
                    peer.Close();
                    peer = null;
                }
                setStatus("no connection");
                // After the form's window is gone, Invoke throws, and the catch reports the error.
                this.Invoke(new DelegateSub(bindenable));

    
            }
            catch (Exception) { setStatus("Error while unbinding!"); }
        }

        // Like bindenable, reached from the receive callback's thread; once the form is closed
        // there is no window left to invoke on.
        private void setStatus(string text)
        {
            // The re-entered call runs on the UI thread, where InvokeRequired is false, so it
            // falls through to the assignment.
            if (this.InvokeRequired && this.IsHandleCreated) this.Invoke(new DelegateStatus(setStatus), text);
            else sb_status.Text = text;
        }

        private void unbindenable()
        {
            bt_bindingstop.Enabled = true;
            bt_bind.Enabled = false;
            gb_io.Enabled = true;
        }
        private void bindenable()
        {
            bt_bindingstop.Enabled = false;
            bt_bind.Enabled = true;
            gb_io.Enabled = false;
        }

        /// <summary>
        /// Dispatches on the first character of the reply: 'c' (counters), 'i' (inputs), 'o'
        /// (outputs). Any parse error is caught and only shown in the status bar.
        /// </summary>
        private void evaluateResponse()
        {
            int cnt;
            char[] delimiters = null;
            string[] parts = null;

            delimiters = new char[] { ';' };

            try
            {

                // An empty datagram leaves a NUL first character, which matches no case and
                // changes nothing.
                switch (receiveString[0])
                {
                    case 'c':
                        // If the first ';' is at index 7, the reply is a list: parts[1] to
                        // parts[12] go to ed_counter0 to ed_counter11. Fewer than 13 parts throws
                        // into the catch.
                        if (receiveString.IndexOf(";") == 7)
                        {
                            parts = receiveString.Split(delimiters);

                            for (cnt = 0; cnt < 12; cnt++)
                            {
                                ((TextBox)this.Controls.Find("ed_counter" + cnt, true)[0]).Text = parts[cnt + 1];
                            }
                        }
                        else
                        {
                            // The digits from index 7 up to the first ';' select the box, for
                            // example "12" when the ';' is at index 9. With no ';', IndexOf
                            // returns -1, the negative length throws, and the catch handles it.
                            cnt = int.Parse(receiveString.Substring(7, receiveString.IndexOf(";") - 7));
                            ((TextBox)this.Controls.Find("ed_counter" + cnt, true)[0]).Text = int.Parse(receiveString.Substring(receiveString.IndexOf(";") + 1)).ToString();
                        }
                        break;

                    case 'i':
                        // Four hex digits at index 6 give a bit mask, and bit i sets cb_input i.
                        // For example, "0005" is 5, so inputs 0 and 2 are checked and the other
                        // ten are cleared. Values above 7FFF become negative, but bits 0 to 11 are
                        // unchanged.
                        int inputs = Convert.ToInt16(receiveString.Substring(6, 4), 16);

                        for (int i = 0; i < 12; i++)
                        {
                            if ((inputs & (int)Math.Pow(2, i)) > 0)
                            {
                                ((CheckBox)this.Controls.Find("cb_input" + i, true)[0]).Checked = true;
                            }
                            else
                            {
                                ((CheckBox)this.Controls.Find("cb_input" + i, true)[0]).Checked = false;
                            }
                        }
                        break;

                    case 'o':
                        // Same as the inputs, but the hex digits start at index 7 and drive
                        // cb_output0 to cb_output11.
                        int outputs = Convert.ToInt16(receiveString.Substring(7, 4), 16);

                        for (int i = 0; i < 12; i++)
                        {
                            if ((outputs & (int)Math.Pow(2, i)) > 0)
                            {
                                ((CheckBox)this.Controls.Find("cb_output" + i, true)[0]).Checked = true;
                            }
                            else
                            {
                                ((CheckBox)this.Controls.Find("cb_output" + i, true)[0]).Checked = false;
                            }
                        }
                        break;
                }
            }
            catch (Exception) { sb_status.Text = "Error while receiving"; }
        }


        private void ed_interval_TextChanged(object sender, EventArgs e)
        {
            int interval;
            // Timer.Interval rejects values below 1, so text that is not a number, or is zero or
            // negative, leaves the previous interval in place.
            if (int.TryParse(ed_interval.Text, out interval) && interval > 0)
                Timer_polling.Interval = interval;
        }


        /// <summary>
        /// Any failure, including a null peer, a bad IP or a bad port, only sets the status text;
        /// nothing is retried.
        /// </summary>
        private void sendCmd(string cmd)
        {
            byte[] sendbuffer = null;
            IPEndPoint remoteEndpoint = null;

            try
            {
                // The endpoint is rebuilt from the text boxes on each send, so edits take effect
                // without rebinding.
                remoteEndpoint = new IPEndPoint(IPAddress.Parse(ed_ip.Text), int.Parse(ed_RemotePort.Text));
                sendbuffer = System.Text.Encoding.ASCII.GetBytes(cmd);
                peer.SendTo(sendbuffer, 0, sendbuffer.Length, SocketFlags.None, remoteEndpoint);
            }
            catch (Exception) { sb_status.Text = "Error while sending command!"; }
        }


        private void cb_output_Click(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            int chan;

            // "cb_output" has 9 characters, so cb_output7 gives the channel "7" and cb_output11
            // gives "11". This depends on the designer names.
            if (cb.Name.Length == 10) chan = int.Parse(cb.Name.Substring(9, 1));
            else chan = int.Parse(cb.Name.Substring(9, 2));

            // By the time Click fires, CheckBox has already toggled Checked, so the command sends
            // the new state.
            if (cb.Checked)
            {
                sendCmd("GET /outputaccess" + chan + "?PW=" + ed_Password.Text + "&State=ON&");
            }
            else
            {
                sendCmd("GET /outputaccess" + chan + "?PW=" + ed_Password.Text + "&State=OFF&");
            }
        }


        private void bt_outputs_read_Click(object sender, EventArgs e)
        {
            sendCmd("GET /output?PW=" + ed_Password.Text + "&");
        }

        private void bt_inputs_read_Click(object sender, EventArgs e)
        {
            sendCmd("GET /input?PW=" + ed_Password.Text + "&");
        }

        private void bt_conter_readall_Click(object sender, EventArgs e)
        {
            sendCmd("GET /counter?PW=" + ed_Password.Text + "&");
        }

        private void bt_counter_clearall_Click(object sender, EventArgs e)
        {
            sendCmd("GET /counterclear?PW=" + ed_Password.Text + "&");
        }

        private void bt_counter_read_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            int chan;

            // "bt_counter_read" has 15 characters; the suffix after it is the channel number.
            if (bt.Name.Length == 16) chan = int.Parse(bt.Name.Substring(15, 1));
            else chan = int.Parse(bt.Name.Substring(15, 2));

            sendCmd("GET /counter" + chan + "?PW=" + ed_Password.Text + "&");
        }

        private void bt_counter_clear_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            int chan;

            // "bt_counter_clear" has 16 characters; the suffix after it is the channel number.
            if (bt.Name.Length == 17) chan = int.Parse(bt.Name.Substring(16, 1));
            else chan = int.Parse(bt.Name.Substring(16, 2));

            sendCmd("GET /counterclear" + chan + "?PW=" + ed_Password.Text + "&");
        }

        private void bt_bindingstop_Click(object sender, EventArgs e)
        {
            closeConnection();
        }

        /// <summary>
        /// The timer runs from startup, and this check keeps it silent until a bind succeeds. Each
        /// tick can send up to three requests, and the replies are matched only by their first
        /// character, not by order.
        /// </summary>
        private void Timer_polling_Tick(object sender, EventArgs e)
        {
            if (peer!=null)
            {
                if (cb_output_polling.Checked)
                {
                    sendCmd("GET /output?PW=" + ed_Password.Text + "&");
                }

                if (cb_input_polling.Checked)
                {
                    sendCmd("GET /input?PW=" + ed_Password.Text + "&");
                }

                if (cb_counter_polling.Checked)
                {
                    sendCmd("GET /counter?PW=" + ed_Password.Text + "&");
                }
            }
        }


	}
}
