/*
 * A Windows Forms TCP client that sends ASCII "GET" command strings to a remote host to switch two
 * outputs and to read outputs, inputs and two counters, then shows the replies in the form's
 * controls. The Connect button starts an asynchronous connect. Its callback enables the I/O
 * controls and starts a receive loop. Each reply is decoded from the shared 512-byte buffer,
 * passed through the receiveString field and parsed by evaluateResponse on the UI thread. Commands
 * go out synchronously through sendCmd from the button handlers and the polling timer, and
 * closeConnection closes the socket, sets TCP_Client to null and restores the disconnected button
 * state.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace vcnet31_webioclient
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by the UI thread and the socket callbacks; it is null before the first connect
        /// and after closeConnection, and the timer and sendCmd depend on that.
        /// </summary>
        Socket TCP_Client;
        /// <summary>
        /// Allocated again on every successful connect and reused by every BeginReceive on that
        /// connection.
        /// </summary>
        private byte[] receiveBuffer;
        /// <summary>
        /// Carries the decoded reply from the receive callback to evaluateResponse, because
        /// DelegateSub takes no arguments; Invoke blocks until parsing ends, so the next receive
        /// cannot overwrite it first.
        /// </summary>
        private String receiveString;
        delegate void DelegateSub();
        delegate void DelegateStatus(String text);

        /// <summary>
        /// The I/O group and Disconnect stay disabled until callback_connect succeeds, even though
        /// the polling timer is already running.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
           gb_io.Enabled = false;
           bt_disconnect.Enabled = false;
           sb_status.Text = "no connection";
        }

        private void bt_connect_Click(object sender, EventArgs e)
        {
            IPEndPoint ep = null;
            // Only emptiness is checked here; malformed text is left to the parsers inside the
            // try.
            if ((ed_ip.Text != "") && (ed_Port.Text != ""))
            {
                try
                {
                    // IPAddress.Parse and Int32.Parse throw on malformed text, and IPEndPoint
                    // throws for a port outside 0 to 65535; the catch below handles each case.
                    ep = new IPEndPoint(IPAddress.Parse(ed_ip.Text), Int32.Parse(ed_Port.Text));
                    // InterNetwork makes this an IPv4 socket, so an IPv6 address that parses above
                    // fails when connecting.
                    TCP_Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Returns at once; success or failure is reported later on a thread-pool
                    // thread in callback_connect.
                    TCP_Client.BeginConnect(ep, new AsyncCallback(callback_connect), TCP_Client);
                }
                catch (Exception)
                {
                    closeConnection();
                    sb_status.Text = "Error while connecting!";
                }
            }
            else
            {
                sb_status.Text = "IP and Port needed!";
            }
        }

        private void callback_connect(IAsyncResult ar)
        {
            try
            {
                // EndConnect throws if the connect failed, which sends control to the catch, and
                // the catch closes the socket.
                TCP_Client.EndConnect(ar);
                setStatus("connected");
                // Add delegate to enable activefunction
                this.Invoke(new DelegateSub(disconnectenable));
                receiveBuffer = new Byte[512];
                // Starts the receive chain; callback_receive re-arms it after each non-empty read.
                TCP_Client.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, new AsyncCallback(callback_receive), TCP_Client);
            }
            catch (Exception)
            {
                closeConnection();
                setStatus("Error while connecting!");
            }
       }

         private void callback_receive(IAsyncResult ar)
        {
            int receivedBytes = 0;
            try
            {
                // If the socket was closed meanwhile, receivedBytes stays 0 and the connection is
                // closed below.
                if (TCP_Client != null && TCP_Client.Connected)
                {
                    receivedBytes = TCP_Client.EndReceive(ar);
                    // Convert bytearray to string
                    receiveString = System.Text.Encoding.ASCII.GetString(receiveBuffer);
                    // Clear bytearray
                    Array.Clear(receiveBuffer, 0, receiveBuffer.Length);
                    // Invoke runs the parser on the UI thread and waits for it, so the buffer may
                    // be reused right after.
                    this.Invoke(new DelegateSub(evaluateResponse));
                    // Zero bytes mean the device has closed; no further receive then
                    if (receivedBytes > 0)
                        TCP_Client.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, new AsyncCallback(callback_receive), TCP_Client);
                }
            }
            catch (Exception)
            {
                setStatus("Error while receiving!");
            }
            // Also true after an exception thrown at or before EndReceive, since receivedBytes is
            // still 0 then, so every failed receive ends the connection.
            if (receivedBytes == 0)
            {
                closeConnection();
            }
        }

         /// <summary>
         /// Called from the UI thread and from socket threads; Invoke on connectenable works from
         /// either, and it also runs when TCP_Client is already null.
         /// </summary>
         private void closeConnection()
        {
            try
            {
                if (TCP_Client != null)
                {
                    // Shutdown is skipped on an unconnected socket, for example when the connect
                    // failed.
                    if (TCP_Client.Connected)
                        TCP_Client.Shutdown(SocketShutdown.Both);
                    TCP_Client.Close();
                    TCP_Client = null;
                }
                setStatus("no connection");
                // Add delegate to enable and disable activefunctions
                this.Invoke(new DelegateSub(connectenable));
            }
            catch (Exception)
            {
                setStatus("Error while disconnecting!");
            }
        }

       // Socket callbacks hand the status to the UI thread, unless the form is closed
       private void setStatus(String text)
       {
           if (this.InvokeRequired && this.IsHandleCreated)
               this.Invoke(new DelegateStatus(setStatus), text);
           else
               sb_status.Text = text;
       }

       /// <summary>
       /// Runs on the UI thread through Invoke from callback_connect.
       /// </summary>
       private void disconnectenable()
       {
           bt_disconnect.Enabled = true;
           bt_connect.Enabled = false;
           gb_io.Enabled = true;
       }

       private void connectenable()
       {
           bt_disconnect.Enabled = false;
           bt_connect.Enabled = true;
           gb_io.Enabled = false;
       }

        /// <summary>
        /// Parses replies by fixed character positions, and the first character selects counter,
        /// input or output. The decoded string is always 512 characters padded with '\0', so the
        /// fixed-offset Substring calls stay in range. A non-digit where a digit is expected makes
        /// Int32.Parse throw, which the catch reports. Setting Checked here does not raise Click,
        /// so the output checkboxes send no command back.
        /// </summary>
        private void evaluateResponse ()
        {
            try
            {
                // Replies starting with any other character are ignored.
                switch (receiveString[0])
                {
                    case 'c':     //counter
                        // For example "counter0;57": index 7 is '0', and Substring(9) gives "57"
                        // once the '\0' padding is trimmed.
                        if ((receiveString.Substring(7, 1) == "0") )
                        {
                            ed_counter0.Text = receiveString.Substring(9).TrimEnd('\0'); 
                        }
                        if ((receiveString.Substring(7, 1) == "1") )
                        {
                            ed_counter1.Text = receiveString.Substring(9).TrimEnd('\0'); 
                        }
                        // For example "counter;12;34": pos is 10, so counter 0 gets Substring(8,
                        // 2) = "12" and counter 1 gets "34".
                        if ((receiveString.Substring(7, 1) == ";"))              //all counters
                        {
                            int pos = receiveString.IndexOf(";",8);
                            ed_counter0.Text = receiveString.Substring(8, pos-8);
                            ed_counter1.Text = receiveString.Substring(pos + 1).TrimEnd('\0'); 
                        }
                        break;
                    case 'i':   // input
                        // For example "input0;on": index 5 is '0' and indexes 7 to 8 are "on"; any
                        // index-5 character other than '0' selects input 1.
                        if (receiveString.Substring(7, 2) == "on")
                        {
                            if (receiveString.Substring(5, 1) == "0") // input 0
                            { cb_input0.Checked = true; }
                            else
                            { cb_input1.Checked = true; }                                   // else input1
                        }
                        else
                        {  if (receiveString.Substring(7, 3) == "off")
                            {
                                if (receiveString.Substring(5, 1) == "0") // input 0
                                { cb_input0.Checked = false; }
                                else
                                { cb_input1.Checked = false; }                                   // else input1

                            }
                            else // all inputs
                            {
                                // Index 6 holds a digit used as a bit mask; for example "input;3"
                                // sets both inputs, and "input;2" sets only input 1.
                                if ((Int32.Parse(receiveString.Substring(6, 1)) & 0x01) == 1) 
                                { cb_input0.Checked = true; }
                                else
                                { cb_input0.Checked = false; }
                                if ((Int32.Parse(receiveString.Substring(6, 1)) & 0x02) == 2)
                                { cb_input1.Checked = true; }
                                else
                                { cb_input1.Checked = false; }
                            }
                        }
                        break;
                    case 'o':   // Output
                        // The same layout as inputs, one position further: "output0;on" puts the
                        // number at index 6 and the state at 8.
                        if (receiveString.Substring(8, 2) == "on")
                        {
                            if (receiveString.Substring(6, 1) == "0") // output 0
                            { cb_output0.Checked = true; }
                            else
                            { cb_output1.Checked = true; }                                   // else output1
                        }
                        else
                        {
                            if (receiveString.Substring(8, 3) == "off")
                            {
                                if (receiveString.Substring(6, 1) == "0") // output 0
                                { cb_output0.Checked = false; }
                                else
                                { cb_output1.Checked = false; }                                   // else output1

                            }
                            else // all outputs
                            {
                                // For example "output;1": index 7 is '1', so output 0 is checked
                                // and output 1 is cleared.
                                if ((Int32.Parse(receiveString.Substring(7, 1)) & 0x01) == 1)
                                { cb_output0.Checked = true; }
                                else
                                { cb_output0.Checked = false; }
                                if ((Int32.Parse(receiveString.Substring(7, 1)) & 0x02) == 2)
                                { cb_output1.Checked = true; }
                                else
                                { cb_output1.Checked = false; }
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                sb_status.Text = "Error while receiving"; 
            }
        }

        /// <summary>
        /// Sends the command synchronously on the calling (UI) thread; any reply arrives later
        /// through callback_receive. A null TCP_Client throws here and ends as the status message.
        /// </summary>
        private void sendCmd ( String cmd )
        {
            Byte[] senddata = null;
            try
            {
                // ASCII encoding turns each non-ASCII character, such as one in the password text,
                // into '?'.
                senddata = System.Text.Encoding.ASCII.GetBytes(cmd);
                TCP_Client.Send(senddata, senddata.Length, SocketFlags.None);
            }
            catch (Exception)
            {
                sb_status.Text = "Error while sending command!";
            }
        }

        private void ed_interval_TextChanged(object sender, EventArgs e)
        {
            int interval;
            // Text that is not a number, or is zero or less, leaves the previous interval in
            // place, because a Timer interval must be positive.
            if (Int32.TryParse(ed_interval.Text, out interval) && interval > 0)
            {
                Timer_polling.Interval = interval;
            }
        }

        private void cb_output_Click(object sender, EventArgs e)
        {
            CheckBox cb = null;
                try
                {
                    // Shared by both output checkboxes; the last character of the control name
                    // ("cb_output0" gives 0) selects the output number.
                    cb = (CheckBox)sender; 
                
                    int conv = Int32.Parse(cb.Name.Substring(cb.Name.Length - 1, 1));
                    // A CheckBox toggles its state before raising Click, so Checked already holds
                    // the new state the user asked for.
                    if (cb.Checked == true)                      
                    {
                        sendCmd("GET /outputaccess" + conv + "?PW=" + ed_Password.Text + "&State=ON&");
                    }
                    else
                    {
                        sendCmd("GET /outputaccess" + conv + "?PW=" + ed_Password.Text + "&State=OFF&");
                    }

                }
                catch (Exception)
                {
                    sb_status.Text = "Error while sending command!";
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

        /// <summary>
        /// Shared by both Read buttons; "bt_counter_read1" gives counter 1, so the sent text is
        /// "GET /counter1?PW=...&amp;".
        /// </summary>
        private void bt_counter_read_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            int conv = Int32.Parse(bt.Name.Substring(bt.Name.Length - 1, 1));
            sendCmd("GET /counter" + conv + "?PW=" + ed_Password.Text + "&");
        }

        /// <summary>
        /// The same name-suffix rule as the Read buttons selects which counter to clear.
        /// </summary>
        private void bt_counter_clear_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            int conv = Int32.Parse(bt.Name.Substring(bt.Name.Length - 1, 1));
            sendCmd("GET /counterclear" + conv + "?PW=" + ed_Password.Text + "&");
        }

        private void bt_disconnect_Click(object sender, EventArgs e)
        {
            closeConnection();
        }

        /// <summary>
        /// The timer runs from startup, but commands go out only while a connection exists; each
        /// checked polling box adds one read command per tick.
        /// </summary>
        private void Timer_polling_Tick(object sender, EventArgs e)
        {
            if (TCP_Client != null && TCP_Client.Connected)
            {
                if (cb_output_polling.Checked == true)
                {
                    sendCmd("GET /output?PW=" + ed_Password.Text + "&");
                }
                if (cb_input_polling.Checked == true)
                {
                    sendCmd("GET /input?PW=" + ed_Password.Text + "&");
                }
                if (cb_counter_polling.Checked == true)
                {
                    sendCmd("GET /counter?PW=" + ed_Password.Text + "&"); 
                }
            }
        }
    }
}
