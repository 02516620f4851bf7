using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;

namespace vcnet25_boxcntrl_all
{
    public class Form1 : Form
    {
        internal System.Windows.Forms.ComboBox co_handshake;
        internal System.Windows.Forms.ComboBox co_stopbits;
        internal System.Windows.Forms.ComboBox co_databits;
        internal System.Windows.Forms.ComboBox co_parity;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox co_baudrate;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Button bt_disconnect;
        internal System.Windows.Forms.Button bt_setBaud;
        internal System.Windows.Forms.ToolStripStatusLabel sb_status;
        internal System.Windows.Forms.StatusStrip StatusStrip1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox tb_port;
        internal System.Windows.Forms.TextBox tb_IP;
        internal System.Windows.Forms.Button bt_connect;

        private Socket Tcp_Client;

        private delegate void DelegateSub();
        private delegate void DelegateSetStatus(string text);

        private boxcntrl receivedProperties;
        private byte[] receivebuffer;
        private System.ComponentModel.Container components = null;

        public Form1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.co_handshake = new System.Windows.Forms.ComboBox();
            this.co_stopbits = new System.Windows.Forms.ComboBox();
            this.co_databits = new System.Windows.Forms.ComboBox();
            this.co_parity = new System.Windows.Forms.ComboBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.co_baudrate = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.bt_disconnect = new System.Windows.Forms.Button();
            this.bt_setBaud = new System.Windows.Forms.Button();
            this.sb_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.tb_port = new System.Windows.Forms.TextBox();
            this.tb_IP = new System.Windows.Forms.TextBox();
            this.bt_connect = new System.Windows.Forms.Button();
            this.StatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // co_handshake
            // 
            this.co_handshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_handshake.FormattingEnabled = true;
            this.co_handshake.Location = new System.Drawing.Point(12, 160);
            this.co_handshake.Name = "co_handshake";
            this.co_handshake.Size = new System.Drawing.Size(200, 21);
            this.co_handshake.TabIndex = 51;
            // 
            // co_stopbits
            // 
            this.co_stopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_stopbits.FormattingEnabled = true;
            this.co_stopbits.Location = new System.Drawing.Point(115, 117);
            this.co_stopbits.Name = "co_stopbits";
            this.co_stopbits.Size = new System.Drawing.Size(97, 21);
            this.co_stopbits.TabIndex = 50;
            // 
            // co_databits
            // 
            this.co_databits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_databits.FormattingEnabled = true;
            this.co_databits.Location = new System.Drawing.Point(12, 117);
            this.co_databits.Name = "co_databits";
            this.co_databits.Size = new System.Drawing.Size(97, 21);
            this.co_databits.TabIndex = 49;
            // 
            // co_parity
            // 
            this.co_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_parity.FormattingEnabled = true;
            this.co_parity.Location = new System.Drawing.Point(115, 74);
            this.co_parity.Name = "co_parity";
            this.co_parity.Size = new System.Drawing.Size(97, 21);
            this.co_parity.TabIndex = 48;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(9, 144);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(62, 13);
            this.Label7.TabIndex = 47;
            this.Label7.Text = "Handshake";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(112, 101);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(45, 13);
            this.Label6.TabIndex = 46;
            this.Label6.Text = "Stopbits";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(9, 101);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(46, 13);
            this.Label5.TabIndex = 45;
            this.Label5.Text = "Databits";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(112, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 44;
            this.label3.Text = "Parity";
            // 
            // co_baudrate
            // 
            this.co_baudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_baudrate.FormattingEnabled = true;
            this.co_baudrate.Location = new System.Drawing.Point(12, 74);
            this.co_baudrate.Name = "co_baudrate";
            this.co_baudrate.Size = new System.Drawing.Size(97, 21);
            this.co_baudrate.TabIndex = 43;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 58);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 42;
            this.label8.Text = "Baudrate";
            // 
            // bt_disconnect
            // 
            this.bt_disconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_disconnect.Location = new System.Drawing.Point(228, 158);
            this.bt_disconnect.Name = "bt_disconnect";
            this.bt_disconnect.Size = new System.Drawing.Size(75, 23);
            this.bt_disconnect.TabIndex = 41;
            this.bt_disconnect.Text = "Disconnect";
            this.bt_disconnect.UseVisualStyleBackColor = true;
            this.bt_disconnect.Click += new System.EventHandler(this.bt_disconnect_Click_1);
            // 
            // bt_setBaud
            // 
            this.bt_setBaud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_setBaud.Location = new System.Drawing.Point(228, 115);
            this.bt_setBaud.Name = "bt_setBaud";
            this.bt_setBaud.Size = new System.Drawing.Size(75, 23);
            this.bt_setBaud.TabIndex = 40;
            this.bt_setBaud.Text = "Set";
            this.bt_setBaud.UseVisualStyleBackColor = true;
            this.bt_setBaud.Click += new System.EventHandler(this.bt_setBaud_Click);
            // 
            // sb_status
            // 
            this.sb_status.Name = "sb_status";
            this.sb_status.Size = new System.Drawing.Size(74, 17);
            this.sb_status.Text = "no connection";
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sb_status});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 192);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(318, 22);
            this.StatusStrip1.TabIndex = 39;
            this.StatusStrip1.Text = "StatusStrip1";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(130, 4);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(26, 13);
            this.Label2.TabIndex = 38;
            this.Label2.Text = "Port";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(9, 3);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 13);
            this.Label1.TabIndex = 37;
            this.Label1.Text = "IP Address";
            // 
            // tb_port
            // 
            this.tb_port.Location = new System.Drawing.Point(133, 19);
            this.tb_port.Name = "tb_port";
            this.tb_port.Size = new System.Drawing.Size(61, 20);
            this.tb_port.TabIndex = 36;
            this.tb_port.Text = "9094";
            // 
            // tb_IP
            // 
            this.tb_IP.Location = new System.Drawing.Point(12, 19);
            this.tb_IP.Name = "tb_IP";
            this.tb_IP.Size = new System.Drawing.Size(115, 20);
            this.tb_IP.TabIndex = 35;
            // 
            // bt_connect
            // 
            this.bt_connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_connect.Location = new System.Drawing.Point(228, 15);
            this.bt_connect.Name = "bt_connect";
            this.bt_connect.Size = new System.Drawing.Size(75, 23);
            this.bt_connect.TabIndex = 34;
            this.bt_connect.Text = "Connect";
            this.bt_connect.UseVisualStyleBackColor = true;
            this.bt_connect.Click += new System.EventHandler(this.bt_connect_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 214);
            this.Controls.Add(this.co_handshake);
            this.Controls.Add(this.co_stopbits);
            this.Controls.Add(this.co_databits);
            this.Controls.Add(this.co_parity);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.co_baudrate);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.bt_disconnect);
            this.Controls.Add(this.bt_setBaud);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.tb_port);
            this.Controls.Add(this.tb_IP);
            this.Controls.Add(this.bt_connect);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Runs on the UI thread through Invoke; it decodes the receive buffer into
        /// receivedProperties, which the Set button later edits and sends.
        /// </summary>
        private void setText()
        {
            //Convert the received data to struct boxcntrl
            this.receivedProperties = (boxcntrl)ByteConvert.ToStruct(this.receivebuffer, typeof(boxcntrl));
            //set Formular Text to the received settings
            //baudrate
            this.co_baudrate.Text = this.receivedProperties.getBaud().ToString().Remove(0,1);
            //parity
            if ((this.receivedProperties.bits & 0x08) == 0)
                this.co_parity.Text = "none";
            else
            {
                // Bit 0x10 picks odd or even only when parity bit 0x08 is set.
                if ((this.receivedProperties.bits & 0x10) == 0)
                    this.co_parity.Text = "odd";
                else
                    this.co_parity.Text = "even";
            }
            //databits
            if ((this.receivedProperties.bits & 0x03)== 0x03)
                this.co_databits.Text = "8";
            else
                    this.co_databits.Text = "7";
            //stopbits
            if ((this.receivedProperties.bits & 0x04)== 0x04)
                this.co_stopbits.Text = "2";
            else
                    this.co_stopbits.Text = "1";
            //handshake
            //there are special handshakes, which you don't want to change:
            //during interstage moxa-interfaces flags are 0x1e01 -> moxa-internal handshake which isn't allowed to be changed
            //on SL-interfaces you can't use xon/xoff-flags, normally they are 0x0c0f (hmh ?) 
            //so look at bits 0-9 (<-we have to be carefull)
            int handshake = this.receivedProperties.f_flags & 0x3CFF;
            
            // The mask 0x3CFF keeps bits 0-7 and 10-13, so bits 8-9 and 14-15 do not affect the
            // match. Example: 0xC391 & 0x3CFF = 0x0091, shown as RTS/CTS; any value not listed
            // shows as "special".
            switch (handshake)
            {
                case 0x0091:
                    this.co_handshake.Text = "RTS/CTS";
                    break;
                case 0x3003:
                    this.co_handshake.Text = "none";
                    break;
                case 0x3c0f:
                    this.co_handshake.Text = "XON/XOFF";
                    break;
                default:
                    this.co_handshake.Text = "special";
                    break;
            }
        }

        private void bt_connect_Click(object sender, EventArgs e)
        {
            IPEndPoint iep = null;
            // An invalid address or port text makes Parse throw here, which only sets the status
            // text.
            try
            {
                // check for correct input
                if (this.tb_IP.Text != "" && this.tb_port.Text != "")
                {
                    //create endpoint with given IP and port
                    iep = new IPEndPoint(IPAddress.Parse(this.tb_IP.Text), int.Parse(this.tb_port.Text));
                    //create Socket
                    this.Tcp_Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    //disable connect-button
                    this.bt_connect.Enabled = false;
                    //Connection Process, if connection possible 
                    //start executing callback_connect, else Exception
                    this.Tcp_Client.BeginConnect(iep, new AsyncCallback(callback_connect), this.Tcp_Client);
                }
                else
                {
                    // Only empty fields are checked here; malformed text is left to the catch
                    // below.
                    this.sb_status.Text = "IP and Port needed!";
                }
            }
            catch (Exception)
            {
                this.sb_status.Text = "Connection not possible!";
            }
        }

        //callback function after connecting
        private void callback_connect(IAsyncResult ar)
        {
            // The request sent after connecting is a single zero byte; the reply is expected in
            // the receive already started above.
            byte[] data = null;

            //can socket be connected?
            try
            {
                //finish connection
                this.Tcp_Client.EndConnect(ar);
                //change controls in form to connected state (calls connect_enable)
                this.Invoke(new DelegateSub(connect_enable));
                //creating array for receivebuffer of connected client
                this.receivebuffer = new byte[30];
                //start receiving new data (calles callback_readdata)
                this.Tcp_Client.BeginReceive(this.receivebuffer, 0, this.receivebuffer.Length, SocketFlags.None, new AsyncCallback(callback_readdata), this.Tcp_Client);

                //ask receiver for parameters
                try
                {
                    data = new byte[1];
                    data[0] = 0x00;
                    // The receive is posted before this request so the reply cannot arrive with no
                    // buffer waiting for it.
                    Tcp_Client.Send(data, 1, SocketFlags.None);
                }
                catch (Exception)
                {
                    // This runs on the socket callback thread, so the status goes through
                    // setStatus like the other control updates.
                    this.setStatus("Error while sending");
                }
            }
            catch (Exception)
            {
                //close all connections & streams
                this.closeconnection();
                this.setStatus("Error while connecting!");
            }
        }

        //Callback function after data is received
        private void callback_readdata(IAsyncResult ar)
        {
            // A zero count from EndReceive means the peer closed; a failure is mapped to zero so
            // both close the connection.
            int readcount;

            // After a user disconnect the socket is closed and this callback still fires; the
            // Connected check drops that completion.
            if (this.Tcp_Client.Connected)
            {
                try
                {
                    //finish receiving
                    readcount = Tcp_Client.EndReceive(ar);
                    //set Form1 text to the received data (calls method setText())
                    //for connecting client, the data received should be the actual boxcontrol settings
                    //only a whole record is shown; zero bytes mean the box has closed
                    if (readcount == this.receivebuffer.Length)
                        this.Invoke(new DelegateSub(setText));
                    //clear buffer
                    Array.Clear(this.receivebuffer, 0, this.receivebuffer.Length);
                    //wait for new data (again callback to callback_readdata)
                    this.Tcp_Client.BeginReceive(this.receivebuffer, 0, this.receivebuffer.Length, SocketFlags.None, new AsyncCallback(callback_readdata), this.Tcp_Client);
                }
                catch (Exception)
                {
                    readcount = 0;
                }
                //check if connection is still up
                if (readcount == 0)
                {
                    //close all connections & streams
                    closeconnection();
                }
            }
            //else connection was closed from user and actual callback data can be forgotten
        }

        //closes the current connection
        private void closeconnection()
        {
            //close Tcp_Client-connction, if already closed ignore exception
            try
            {
                // Shutdown throws if the socket is not connected, so it is left out then.
                if (Tcp_Client.Connected)
                    Tcp_Client.Shutdown(SocketShutdown.Both);
                Tcp_Client.Close();
            }
            catch (Exception)
            {
                this.setStatus("Not able to disconnect");
            }

            //change controls in form to disconnected state
            //cross-thread-access only possible via invokation
            this.Invoke(new DelegateSub(disconnect_enable));
        }

        /// <summary>
        /// Changes only the baud code; every other field is sent back as last received.
        /// </summary>
        private void bt_send_Click(object sender, EventArgs e)
        {
            boxcntrl myBoxctr = null;
            byte[] data = null;

            try
            {
                //Set new Baudrate
                //copy actual settings to new structure
                myBoxctr = this.receivedProperties;
                //Set new baudrate in struct
                //Hex representation after number
                byte baud = (byte)Enum.Parse(typeof(baudTable), "b"+ this.co_baudrate.SelectedItem);

                //clear baudrate bits
                myBoxctr.baud_fifo = (byte)(myBoxctr.baud_fifo & 0xe0);
                //set new baudrate
                myBoxctr.baud_fifo = (byte)(myBoxctr.baud_fifo | baud);
                //convert struct to byte array
                myBoxctr.commands = 0x02;
                data = ByteConvert.ToBytes(myBoxctr, typeof(boxcntrl));
                //Send data
                this.Tcp_Client.Send(data, data.Length, SocketFlags.None);
            }
            catch (Exception)
            {
                this.sb_status.Text = "Error while sending";
            }
        }

        //Disconnect Button was clicked
        private void bt_disconnect_Click(object sender, EventArgs e)
        {
            //close all connections & streams
            this.closeconnection();
        }

        //Change Buttons and StatusStrip1 text
        private void connect_enable()
        {
            this.bt_connect.Enabled = false;
            this.bt_disconnect.Enabled = true;
            this.bt_setBaud.Enabled = true;
            this.sb_status.Text = "Connected to " + this.tb_IP.Text + ":" + this.tb_port.Text;
        }

        //Change Buttons and StatusStrip1 text
        private void disconnect_enable()
        {
            this.bt_connect.Enabled = true;
            this.bt_disconnect.Enabled = false;
            this.bt_setBaud.Enabled = false;
            this.sb_status.Text = "No Connection";
        }

        //Sets the status text; socket callbacks hand it to the UI thread, unless the form is closed
        private void setStatus(string text)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
                this.Invoke(new DelegateSetStatus(setStatus), text);
            else
                this.sb_status.Text = text;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //adding baudrates to ComboBox
            string[] names = Enum.GetNames(typeof(baudTable));
            for (int i = 0; i < names.Length; i++)
            {
                this.co_baudrate.Items.Add(names[i].Remove(0,1));
            }
            //addind parity
            this.co_parity.Items.Add("none");
            this.co_parity.Items.Add("odd");
            this.co_parity.Items.Add("even");
            //adding databits
            this.co_databits.Items.Add("8");
            this.co_databits.Items.Add("7");
            //adding stopbits
            this.co_stopbits.Items.Add("2");
            this.co_stopbits.Items.Add("1");
            //adding handshakes
            this.co_handshake.Items.Add("none");
            this.co_handshake.Items.Add("RTS/CTS");
            this.co_handshake.Items.Add("XON/XOFF");
            this.co_handshake.Items.Add("special");
        }

        /// <summary>
        /// Builds the full settings frame from the last received record and sends it with command
        /// byte 0x02; it needs a prior reply, otherwise receivedProperties is null and the catch
        /// reports a send error.
        /// </summary>
        private void bt_setBaud_Click(object sender, EventArgs e)
        {
            boxcntrl myBoxctr = null;
            byte[] data = null;

            
            try
            {
                //Set new Baudrate
                //copy actual settings to new structure
                myBoxctr = this.receivedProperties;
                //Set new baudrate in struct
                //Hex representation after number
                byte baud = (byte)Enum.Parse(typeof(baudTable), "b" + this.co_baudrate.SelectedItem);

                //clear baudrate bits
                myBoxctr.baud_fifo = (byte)(myBoxctr.baud_fifo & 0xe0);
                //set new baudrate
                myBoxctr.baud_fifo = (byte)(myBoxctr.baud_fifo | baud);

                //Set new parity
                if (this.co_parity.Text == "none") //if none is choosen, the parity bits have to be 1 0
                {
                    //clear bits to be shure
                    myBoxctr.bits = (byte)(myBoxctr.bits & 0xf7);
                }
                else //if something else is choosen
                {
                    //set parity bits to 1 1
                    myBoxctr.bits = (byte)(myBoxctr.bits | 0x08);
                    // Parity bit 0x08 is set above for both odd and even; this branch only sets or
                    // clears 0x10.
                    if (this.co_parity.Text == "odd") //odd is choosen, bit 4 has to be 0
                    {
                        myBoxctr.bits = (byte)(myBoxctr.bits & 0xef);
                    }
                    else //even choosen, bit 4 has to be 1
                    {
                        myBoxctr.bits = (byte)(myBoxctr.bits | 0x10);
                    }
                }

                //set Databits to 8
                myBoxctr.bits = (byte)(myBoxctr.bits | 0x03);
                //Databits 7 is choosen
                if (this.co_databits.Text == "7")
                {
                    // Bit 0x02 stays set for seven data bits, giving 0x02 in the low two bits;
                    // setText shows anything other than 0x03 as 7.
                    myBoxctr.bits = (byte)(myBoxctr.bits & 0xfe);
                }

                //Set new Stopbits
                if (this.co_stopbits.Text == "2")
                {
                    //set Bit for 2 stopbits
                    myBoxctr.bits = (byte)(myBoxctr.bits | 0x04);
                }
                else
                {
                    //clear bit 2 for 1 stopbit
                    myBoxctr.bits = (byte)(myBoxctr.bits & 0xfb);
                }

                //set handshake flags
                //reset stuff apart from data bit; a special handshake is kept as received
                if (this.co_handshake.Text != "special")
                    myBoxctr.f_flags = 0xC300;



                // f_flags starts at 0xC300; each case ORs in one of the patterns setText
                // recognizes. Example: none gives 0xC300 | 0x3003 = 0xF303, and 0xF303 & 0x3CFF =
                // 0x3003.
                switch (this.co_handshake.SelectedIndex)
                {
                    // Index 0 is "none" only because Form1_Load adds the handshake items in this
                    // order; reordering them changes what is sent.
                    case 0: //none
                        myBoxctr.f_flags = (ushort)(myBoxctr.f_flags | 0x3003);
                        // For "special" no case matches and f_flags is sent as received.
                        break;
                    case 1: //hardware
                        myBoxctr.f_flags = (ushort)(myBoxctr.f_flags | 0x0091);
                        break;
                    case 2: //software
                        myBoxctr.f_flags = (ushort)(myBoxctr.f_flags | 0x3C0F);
                        break;
                }

                //convert struct to byte array
                myBoxctr.commands = 0x02;
                // The record in the buffer passed to Send carries every field of the received
                // settings except the ones changed above.
                data = ByteConvert.ToBytes(myBoxctr, typeof(boxcntrl));
                //Send data
                Tcp_Client.Send(data, data.Length, SocketFlags.None);
            }
            catch (Exception)
            {
                this.sb_status.Text = "Error while sending";
            }
        }

        private void bt_disconnect_Click_1(object sender, EventArgs e)
        {
            closeconnection();
        }
    }
}
