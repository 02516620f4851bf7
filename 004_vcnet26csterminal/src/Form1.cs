/*
 * A Windows Forms client that opens two TCP connections to one host, a control socket and a data
 * socket, and shows or changes the serial-line settings reported over the control one. The Connect
 * button starts both asynchronous connects, and each connect callback starts a receive loop whose
 * callback re-arms itself until a read yields zero bytes or throws; either event closes both
 * sockets. Socket callbacks run off the UI thread, so they leave received bytes or text in fields
 * and use Invoke to run the methods that touch controls. setControl turns a 30-byte control
 * telegram into a boxcntrl and shows it in the combo boxes. bt_set_Click edits that same object
 * from the combo boxes and sends it back, so Set needs a telegram to have arrived first, while
 * typed text goes out as ASCII over the data socket.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;


namespace vcnet26_cs_terminal
{
    /// <summary>
    /// Maps each selectable rate, named b plus the rate, to the code that bt_set_Click writes into
    /// the low five bits of baud_fifo; the largest code is 16, so each fits there. Form1_Load lists
    /// the names in order of code rather than of rate, since Enum.GetNames sorts by value.
    /// </summary>
    internal enum  baudTable :byte
    {
        b50 = 13, b75 = 12, b110 = 16, b150 = 10, b300 = 9, b600 = 8,
        b1200 = 7, b2400 = 6, b4800 = 5, b9600 = 3,
        b19200 = 2, b38400 = 1, b57600 = 0, b115200 = 15, b153600 = 14,
        b230400 = 11
    }

	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Both delegates let socket callbacks hand work to Control.Invoke: DelegateSub for the
        /// parameterless UI updaters, DelegateSetStatus for setStatus calling itself again with its
        /// text.
        /// </summary>
        private delegate void DelegateSub();
        private delegate void DelegateSetStatus(string text);
        internal System.Windows.Forms.TextBox tb_receiveData;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.ComboBox co_handshake;
        internal System.Windows.Forms.ComboBox co_stopbits;
        internal System.Windows.Forms.ComboBox co_databits;
        internal System.Windows.Forms.ComboBox co_parity;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox tb_ControlPort;
        internal System.Windows.Forms.TextBox tb_sendData;
        internal System.Windows.Forms.ToolStripStatusLabel sb_status;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.CheckBox cb_CRLF;
        internal System.Windows.Forms.Button bt_sendData;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.ComboBox co_baudrate;
        internal System.Windows.Forms.StatusStrip StatusStrip1;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox tb_RemotePort;
        internal System.Windows.Forms.TextBox tb_RemoteIP;
        internal System.Windows.Forms.Button bt_disconnect;
        internal System.Windows.Forms.Button bt_set;
        internal System.Windows.Forms.Button bt_connect;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set to new sockets by bt_connect_Click and to null by closeconnection; the receive
        /// callbacks check for null and Connected before using them.
        /// </summary>
        Socket ControlClient;
        Socket DataClient;
        /// <summary>
        /// Filled by the control receive loop and read by setControl on the UI thread; a full read
        /// is 30 bytes, one telegram.
        /// </summary>
        byte[] ControlReceivebuffer;
        /// <summary>
        /// Last telegram decoded by setControl. bt_set_Click edits this same object, because
        /// boxcntrl is a reference type, and falls into its error status while this is still null.
        /// </summary>
        boxcntrl receivedProperties;
        /// <summary>
        /// At most 511 bytes are read each time, since the receive and clear calls pass Length - 1;
        /// DataReceiveString carries the decoded text to setText.
        /// </summary>
        byte[] DataReceiveBuffer;
        String DataReceiveString;
		public Form1()
		{
          //
          // Required for Windows Form Designer support
          //
          InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
              this.components.Dispose();
            }
        }

        /// <summary>
        /// With disposing true the designer components are released first, and the finally still
        /// disposes the base form if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_receiveData = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.co_handshake = new System.Windows.Forms.ComboBox();
            this.co_stopbits = new System.Windows.Forms.ComboBox();
            this.co_databits = new System.Windows.Forms.ComboBox();
            this.co_parity = new System.Windows.Forms.ComboBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.tb_ControlPort = new System.Windows.Forms.TextBox();
            this.tb_sendData = new System.Windows.Forms.TextBox();
            this.sb_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.Label8 = new System.Windows.Forms.Label();
            this.cb_CRLF = new System.Windows.Forms.CheckBox();
            this.bt_sendData = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.co_baudrate = new System.Windows.Forms.ComboBox();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.tb_RemotePort = new System.Windows.Forms.TextBox();
            this.tb_RemoteIP = new System.Windows.Forms.TextBox();
            this.bt_disconnect = new System.Windows.Forms.Button();
            this.bt_set = new System.Windows.Forms.Button();
            this.bt_connect = new System.Windows.Forms.Button();
            this.StatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_receiveData
            // 
            this.tb_receiveData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_receiveData.Location = new System.Drawing.Point(12, 100);
            this.tb_receiveData.Multiline = true;
            this.tb_receiveData.Name = "tb_receiveData";
            this.tb_receiveData.Size = new System.Drawing.Size(433, 276);
            this.tb_receiveData.TabIndex = 75;
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(9, 54);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(58, 13);
            this.Label9.TabIndex = 74;
            this.Label9.Text = "Send Data";
            // 
            // co_handshake
            // 
            this.co_handshake.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.co_handshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_handshake.FormattingEnabled = true;
            this.co_handshake.Location = new System.Drawing.Point(454, 317);
            this.co_handshake.Name = "co_handshake";
            this.co_handshake.Size = new System.Drawing.Size(98, 21);
            this.co_handshake.TabIndex = 68;
            // 
            // co_stopbits
            // 
            this.co_stopbits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.co_stopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_stopbits.FormattingEnabled = true;
            this.co_stopbits.Location = new System.Drawing.Point(454, 269);
            this.co_stopbits.Name = "co_stopbits";
            this.co_stopbits.Size = new System.Drawing.Size(98, 21);
            this.co_stopbits.TabIndex = 67;
            // 
            // co_databits
            // 
            this.co_databits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.co_databits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_databits.FormattingEnabled = true;
            this.co_databits.Location = new System.Drawing.Point(454, 220);
            this.co_databits.Name = "co_databits";
            this.co_databits.Size = new System.Drawing.Size(98, 21);
            this.co_databits.TabIndex = 66;
            // 
            // co_parity
            // 
            this.co_parity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.co_parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_parity.FormattingEnabled = true;
            this.co_parity.Location = new System.Drawing.Point(453, 171);
            this.co_parity.Name = "co_parity";
            this.co_parity.Size = new System.Drawing.Size(99, 21);
            this.co_parity.TabIndex = 65;
            // 
            // Label7
            // 
            this.Label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(451, 301);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(62, 13);
            this.Label7.TabIndex = 64;
            this.Label7.Text = "Handshake";
            // 
            // tb_ControlPort
            // 
            this.tb_ControlPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ControlPort.Location = new System.Drawing.Point(258, 22);
            this.tb_ControlPort.Name = "tb_ControlPort";
            this.tb_ControlPort.Size = new System.Drawing.Size(74, 20);
            this.tb_ControlPort.TabIndex = 72;
            this.tb_ControlPort.Text = "9094";
            // 
            // tb_sendData
            // 
            this.tb_sendData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_sendData.Location = new System.Drawing.Point(12, 70);
            this.tb_sendData.Name = "tb_sendData";
            this.tb_sendData.Size = new System.Drawing.Size(353, 20);
            this.tb_sendData.TabIndex = 71;
            // 
            // sb_status
            // 
            this.sb_status.Name = "sb_status";
            this.sb_status.Size = new System.Drawing.Size(74, 17);
            this.sb_status.Text = "no connection";
            // 
            // Label8
            // 
            this.Label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(255, 6);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(62, 13);
            this.Label8.TabIndex = 73;
            this.Label8.Text = "Control Port";
            // 
            // cb_CRLF
            // 
            this.cb_CRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_CRLF.AutoSize = true;
            this.cb_CRLF.Location = new System.Drawing.Point(371, 72);
            this.cb_CRLF.Name = "cb_CRLF";
            this.cb_CRLF.Size = new System.Drawing.Size(77, 17);
            this.cb_CRLF.TabIndex = 70;
            this.cb_CRLF.Text = "add CR LF";
            this.cb_CRLF.UseVisualStyleBackColor = true;
            // 
            // bt_sendData
            // 
            this.bt_sendData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_sendData.Location = new System.Drawing.Point(453, 68);
            this.bt_sendData.Name = "bt_sendData";
            this.bt_sendData.Size = new System.Drawing.Size(99, 23);
            this.bt_sendData.TabIndex = 69;
            this.bt_sendData.Text = "Send";
            this.bt_sendData.UseVisualStyleBackColor = true;
            this.bt_sendData.Click += new System.EventHandler(this.bt_sendData_Click);
            // 
            // Label6
            // 
            this.Label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(451, 253);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(45, 13);
            this.Label6.TabIndex = 63;
            this.Label6.Text = "Stopbits";
            // 
            // Label5
            // 
            this.Label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(451, 204);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(46, 13);
            this.Label5.TabIndex = 62;
            this.Label5.Text = "Databits";
            // 
            // Label4
            // 
            this.Label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(451, 155);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(33, 13);
            this.Label4.TabIndex = 61;
            this.Label4.Text = "Parity";
            // 
            // co_baudrate
            // 
            this.co_baudrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.co_baudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.co_baudrate.FormattingEnabled = true;
            this.co_baudrate.Location = new System.Drawing.Point(453, 124);
            this.co_baudrate.Name = "co_baudrate";
            this.co_baudrate.Size = new System.Drawing.Size(99, 21);
            this.co_baudrate.TabIndex = 60;
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sb_status});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 387);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(564, 22);
            this.StatusStrip1.TabIndex = 59;
            this.StatusStrip1.Text = "StatusStrip1";
            // 
            // Label3
            // 
            this.Label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(451, 108);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(50, 13);
            this.Label3.TabIndex = 58;
            this.Label3.Text = "Baudrate";
            // 
            // Label2
            // 
            this.Label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(175, 6);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(66, 13);
            this.Label2.TabIndex = 57;
            this.Label2.Text = "Remote Port";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(9, 6);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(57, 13);
            this.Label1.TabIndex = 56;
            this.Label1.Text = "Remote IP";
            // 
            // tb_RemotePort
            // 
            this.tb_RemotePort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_RemotePort.Location = new System.Drawing.Point(178, 21);
            this.tb_RemotePort.Name = "tb_RemotePort";
            this.tb_RemotePort.Size = new System.Drawing.Size(74, 20);
            this.tb_RemotePort.TabIndex = 55;
            this.tb_RemotePort.Text = "8000";
            // 
            // tb_RemoteIP
            // 
            this.tb_RemoteIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_RemoteIP.Location = new System.Drawing.Point(12, 22);
            this.tb_RemoteIP.Name = "tb_RemoteIP";
            this.tb_RemoteIP.Size = new System.Drawing.Size(160, 20);
            this.tb_RemoteIP.TabIndex = 54;
            // 
            // bt_disconnect
            // 
            this.bt_disconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_disconnect.Location = new System.Drawing.Point(453, 21);
            this.bt_disconnect.Name = "bt_disconnect";
            this.bt_disconnect.Size = new System.Drawing.Size(99, 23);
            this.bt_disconnect.TabIndex = 53;
            this.bt_disconnect.Text = "Disconnect";
            this.bt_disconnect.UseVisualStyleBackColor = true;
            this.bt_disconnect.Click += new System.EventHandler(this.bt_disconnect_Click);
            // 
            // bt_set
            // 
            this.bt_set.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_set.Location = new System.Drawing.Point(453, 353);
            this.bt_set.Name = "bt_set";
            this.bt_set.Size = new System.Drawing.Size(99, 23);
            this.bt_set.TabIndex = 52;
            this.bt_set.Text = "Set";
            this.bt_set.UseVisualStyleBackColor = true;
            this.bt_set.Click += new System.EventHandler(this.bt_set_Click);
            // 
            // bt_connect
            // 
            this.bt_connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_connect.Location = new System.Drawing.Point(348, 20);
            this.bt_connect.Name = "bt_connect";
            this.bt_connect.Size = new System.Drawing.Size(99, 23);
            this.bt_connect.TabIndex = 51;
            this.bt_connect.Text = "Connect";
            this.bt_connect.UseVisualStyleBackColor = true;
            this.bt_connect.Click += new System.EventHandler(this.bt_connect_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 409);
            this.Controls.Add(this.tb_receiveData);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.co_handshake);
            this.Controls.Add(this.co_stopbits);
            this.Controls.Add(this.co_databits);
            this.Controls.Add(this.co_parity);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.tb_ControlPort);
            this.Controls.Add(this.tb_sendData);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.cb_CRLF);
            this.Controls.Add(this.bt_sendData);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.co_baudrate);
            this.Controls.Add(this.StatusStrip1);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.tb_RemotePort);
            this.Controls.Add(this.tb_RemoteIP);
            this.Controls.Add(this.bt_disconnect);
            this.Controls.Add(this.bt_set);
            this.Controls.Add(this.bt_connect);
            this.Name = "Form1";
            this.Text = "TCP Simple Client";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region OwnCodeFromHere
        private void bt_connect_Click(object sender, EventArgs e)
        {
          // Diese Methode wird aufgerufen, wenn der Button "Connect" gedrückt wird.
          // Sie erstellt ein IPEndpoint-Objekt mit der in den Textboxen eingetragenen Informationen
          // und verwendet dieses zum Erstellen und Verbinden der beiden Sockets (Control&Data).
          // Durch eine Asynchrone Verbindung wird die aufrufende Funktion (hier z.B. diese Funktion)
          // nicht unterbrochen.
          IPEndPoint ep_control =null;
          IPEndPoint ep_data = null;
          try
          {
              //Erst mal sicherstellen das die Textboxen nicht leer sind weil es sonst Exeptionen gibt
              if (tb_RemoteIP.Text != "" && tb_RemotePort.Text != ""&&tb_ControlPort.Text!="")
              {
                  // Both endpoints are parsed before closeconnection runs, so a malformed IP or
                  // port throws here, shows "Connection not possible!" and leaves any existing
                  // connection open.
                  ep_control = new IPEndPoint(IPAddress.Parse(tb_RemoteIP.Text), int.Parse(tb_ControlPort.Text));
                  ep_data = new IPEndPoint(IPAddress.Parse(tb_RemoteIP.Text), int.Parse(tb_RemotePort.Text));
                  // Any earlier pair of sockets is shut down before the fields are replaced; the
                  // two connects then run independently, so either callback may finish first.
                  closeconnection();

                  ControlClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                  DataClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                  // Re-enabled only by disconnect_enable, which closeconnection invokes after a
                  // disconnect or a failed connect.
                  bt_connect.Enabled = false;
                  //IPEndPoint übergeben und asynchrone Connect-Funktion aufrufen
                  ControlClient.BeginConnect(ep_control, new AsyncCallback(callback_ControlConnection_connect), ControlClient);
                  DataClient.BeginConnect(ep_data, new AsyncCallback(callback_DataConnection_connect), DataClient);
              }
              else
              {
                  sb_status.Text = "IP and Ports needed!";
              }
          }
          catch (Exception)
          {
              sb_status.Text = "Connection not possible!";
          }
        }

        private void callback_ControlConnection_connect(IAsyncResult ar)
        {
            // Diese Methode wird als 3. Parameter der Connect-Funktion übergeben.
            // Sie wird aufgerufen, nachdem der Verbindungsversuch fehlgeschlagen oder erfolgreich beendet wurde.
            // Da sie aus einem anderen Tread aufgerufen wird, muss vor dem schreiben der Statusleiste ein Delegate erstellt werden.
            byte[] sendfirstcontact=null;
            try
            {
                // EndConnect throws if the attempt failed; the catch then closes both sockets,
                // including a data socket that may already be connected.
                ControlClient.EndConnect(ar);
                // Set becomes usable as soon as the control link is up, which can be before any
                // telegram has filled receivedProperties.
                this.Invoke(new DelegateSub(set_enable));

                // Sized to one telegram; the read callback decodes only reads that fill it.
                ControlReceivebuffer = new byte[30];
                //sofort nach dem Verbindungsaufbau wird auf dem ControlPort gelauscht
                //sobald darauf Daten ankommen wird die Methode callback_readdata automatisch ausgelöst
                ControlClient.BeginReceive(ControlReceivebuffer, 0, ControlReceivebuffer.Length, 0, new AsyncCallback(callback_ControlConnection_readdata), ControlClient);
                
                //sendet einmal eine dummy Telegramm, so dass der Agt die Änderungen bzgl der V24-Verbindung sendet
                try
                {
              	sendfirstcontact=new byte[1];
                // A single zero byte is sent synchronously; a failure here only sets the status
                // and leaves the receive loop running.
                ControlClient.Send(sendfirstcontact,1,0);
                }
                catch (Exception)
                {
                    setStatus("Error while sending");
                }
            }
            catch (Exception)
            {
                closeconnection();
                setStatus("Error while connecting to Control-Port!");
            }
        }

        private void callback_DataConnection_connect(IAsyncResult ar)
        {
            // Diese Methode wird als 3. Parameter der Connect-Funktion übergeben.
            // Sie wird aufgerufen, nachdem der Verbindungsversuch fehlgeschlagen oder erfolgreich beendet wurde.
            // Da sie aus einem anderen Tread aufgerufen wird, muss vor dem schreiben der Statusleiste ein Delegate erstellt werden.
            try
            {
                // Only the data connection's success updates the Connect and Disconnect buttons
                // and the status text.
                DataClient.EndConnect(ar);
                this.Invoke(new DelegateSub(connect_enable));

                DataReceiveBuffer = new byte[512];
                //sofort nach dem Verbindungsaufbau wird auf dem DataPort gelauscht
                //sobald darauf Daten ankommen wird die Methode callback_readdata automatisch ausgelöst
                DataClient.BeginReceive(DataReceiveBuffer, 0, (DataReceiveBuffer.Length-1), 0, new AsyncCallback(callback_DataConnection_readdata), DataClient);
            }
            catch (Exception)
            {
                closeconnection();
                setStatus("Error while connecting to Remote-Port!");
            }
        }

        private void callback_ControlConnection_readdata(IAsyncResult ar)
        {
            // Diese Methode wird vom lauschen auf dem ControlPort bei ankommen von Daten ausgelöst.
            // Sie wird als 3. Parameter vom Receive übergeben weil bei erfolgreichem Datenempfang das lauschen
            // Neu gestartet werden muss.
            if (ControlClient != null && ControlClient.Connected)
            {
                int read;
                try
                {
                    // A read shorter than 30 bytes is discarded: the buffer is cleared and the
                    // next receive starts again at offset 0, so a telegram split across two reads
                    // is never shown.
                    read = ControlClient.EndReceive(ar);

                    // setControl reads ControlReceivebuffer on the UI thread. Invoke blocks until
                    // it returns, so the buffer is cleared and reused only afterwards. Only a
                    // whole telegram is shown; zero bytes mean the box has closed.
                    if (read == ControlReceivebuffer.Length)
                    {
                        this.Invoke(new DelegateSub(setControl));
                    }

                    //Array löschen damit nicht nach mehrmaligem empfang die Reste der Telegramme auf der V24-Schnittstelle erkannt und verarbeitet wird
                    Array.Clear(ControlReceivebuffer, 0, ControlReceivebuffer.Length);
                    ControlClient.BeginReceive(ControlReceivebuffer, 0, ControlReceivebuffer.Length, 0, new AsyncCallback(callback_ControlConnection_readdata), ControlClient);
                }
                catch (Exception )
                {
                    read = 0;
                }
                // Zero bytes or any exception in the block above ends in closeconnection, which
                // shuts both sockets, not only this one.
                if (read == 0)
                {
                    closeconnection();
                }
            }
        }

        private void callback_DataConnection_readdata(IAsyncResult ar)
        {
            // Diese Methode wird vom lauschen auf dem DataPort bei ankommen von Daten ausgelöst.
            // Sie wird als 3. Parameter vom Receive übergeben weil bei erfolgreichem Datenempfang das lauschen
            // Neu gestartet werden muss.
            if (DataClient != null && DataClient.Connected)
            {
                int read;
                try
                {
                    read = DataClient.EndReceive(ar);

                    // Only the bytes actually read are decoded; ASCII turns bytes above 127 into
                    // '?'. Invoke waits for setText to append the text before the buffer is
                    // cleared and reused.
                    DataReceiveString = Encoding.ASCII.GetString(DataReceiveBuffer, 0, read);
                    this.Invoke(new DelegateSub(setText));

                    //Array löschen damit nicht nach mehrmaligem empfang die Reste der Telegramme auf der V24-Schnittstelle erkannt und verarbeitet wird
                    Array.Clear(DataReceiveBuffer, 0, (DataReceiveBuffer.Length - 1));
                    DataClient.BeginReceive(DataReceiveBuffer, 0, (DataReceiveBuffer.Length - 1), 0, new AsyncCallback(callback_DataConnection_readdata), DataClient);
                }
                catch (Exception)
                {
                    read = 0;
                }
                // Same closing rule as the control loop: zero bytes or an exception close both
                // sockets.
                if (read == 0)
                {
                    closeconnection();
                }
            }
        }

        /// <summary>
        /// All steps share one try, so an exception at any step skips the remaining ones and sets
        /// the status, and disconnect_enable still resets the buttons at the end.
        /// </summary>
        private void closeconnection()
        {
            // Diese Methode schließt beide Sockets wenn sie offen sind.
            try
            {
                //Wenn verbunden die Senden- und die Empfangen-Threads der Sockets beenden
                if (ControlClient.Connected)
                {
                    ControlClient.Shutdown(SocketShutdown.Both);
                }
                //Socket selbst schließen
                ControlClient.Close();
                //Socket-Handler löschen
                ControlClient = null;


                if (DataClient.Connected)
                {
                    DataClient.Shutdown(SocketShutdown.Both);
                }
                DataClient.Close();
                DataClient = null;
            }
            catch (Exception)
            {
                setStatus("Not able to disconnect");
            }

            // Reached from the UI thread through the buttons and from socket threads through the
            // callbacks; Invoke runs disconnect_enable on the UI thread in both cases.
            this.Invoke(new DelegateSub(disconnect_enable));
        }

        private void bt_disconnect_Click(object sender, EventArgs e)
        {
            // ruft die Methode zum trennen auf wenn der Button gendrückt wird.
            closeconnection();
        }

        private void setStatus(string text)
        {
            // Socket callbacks hand the status to the UI thread, unless the form is closed.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.Invoke(new DelegateSetStatus(setStatus), text);
            }
            else
            {
                sb_status.Text = text;
            }
        }

        private void set_enable()
        {
            // wird nach connect-Versuch asynchron aufgerufen um die buttons zu aktivieren.
            bt_set.Enabled = true;
        }

        /// <summary>
        /// Runs only after the data socket connects, and the status names the data port, not the
        /// control port.
        /// </summary>
        private void connect_enable()
        {
            // wird nach connect-Versuch asynchron aufgerufen um die buttons zu aktivieren.
            bt_connect.Enabled = false;
            bt_disconnect.Enabled = true;
            sb_status.Text = "Connected to " + tb_RemoteIP.Text + ":" + tb_RemotePort.Text;
        }

        /// <summary>
        /// Restores the idle state: Connect on, Disconnect and Set off.
        /// </summary>
        private void disconnect_enable()
        {
            // wird nach trennen asynchron aufgerufen um die buttons zu aktivieren.
            bt_connect.Enabled = true;
            bt_disconnect.Enabled = false;
            bt_set.Enabled = false;
            sb_status.Text = "No Connection";
        }

        private void setControl()
        {
            // wird aufgerufen wenn über den Socket auf dem ControlPort Paramter empfangen werden.
            // es wird die Struktur der eingestellten Paramter ermittelt und die Comboboxen entsprechend gesetzt
            receivedProperties = (boxcntrl)(ByteConvert.ToStruct(ControlReceivebuffer, typeof(boxcntrl)));
            // The first character of getBaud()'s text is removed before it is shown, the same
            // trimming Form1_Load applies to each baudTable name when filling the list.
            co_baudrate.Text = receivedProperties.getBaud().ToString().Remove(0, 1);
            // Bit 0x08 set means parity is on, then 0x10 picks even over odd; both low bits set
            // mean 8 data bits and anything else 7; 0x04 means two stop bits. bt_set_Click writes
            // the same bits, so settings sent from here read back unchanged.
            if ((receivedProperties.bits & 8) == 0)
            {
                co_parity.Text = "none";
            }
            else if ((receivedProperties.bits & 16) == 0)
            {
                co_parity.Text = "odd";
            }
            else
            {
                co_parity.Text = "even";
            }

            if ((receivedProperties.bits & 3) == 3)
            {
                co_databits.Text = "8";
            }
            else
            {
                co_databits.Text = "7";
            }

            if ((receivedProperties.bits & 4) == 4)
            {
                co_stopbits.Text = "2";
            }
            else
            {
                co_stopbits.Text = "1";
            }

            // The mask 15615 (0x3CFF) removes the bits of the 49920 (0xC300) base that
            // bt_set_Click puts under every preset, so a preset reads back as its label: 49920 |
            // 145 is 0xC391, and 0xC391 & 0x3CFF is 0x91, or 145, shown as RTS/CTS. Any other
            // combination shows "special".
            switch (receivedProperties.f_flags & 15615)
            {
                case 145:
                    co_handshake.Text = "RTS/CTS";
                    break;
                case 12291:
                    co_handshake.Text = "none";
                    break;
                case 15375:
                    co_handshake.Text = "XON/XOFF";
                    break;
                default:
                    co_handshake.Text = "special";
                    break;
            }
        }

        /// <summary>
        /// Chunks appear in arrival order, because each Invoke finishes before the next receive is
        /// started.
        /// </summary>
        private void setText()
        {
            // wird aufgerufen wenn der Socket über den DataPort Daten empfängt 
            // es wird der Statusstring gegebenenfalls erweitert
            tb_receiveData.Text += DataReceiveString;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // wenn das Programm geladen ist sollten die in Controls gültigen Parameter eingetragen werden
            string[] baudValues = Enum.GetNames(typeof(baudTable));
            // Each name loses its leading b, so "b9600" is listed as "9600"; bt_set_Click adds the
            // b back for Enum.Parse.
            for (int i = 0; i < baudValues.Length; i++)
            {
                co_baudrate.Items.Add(baudValues[i].Remove(0, 1));
            }
            co_parity.Items.Add("none");
            co_parity.Items.Add("odd");
            co_parity.Items.Add("even");
            co_databits.Items.Add("8");
            co_databits.Items.Add("7");
            co_stopbits.Items.Add("2");
            co_stopbits.Items.Add("1");
            // The handshake switch in bt_set_Click relies on this order: index 0 none, 1 RTS/CTS,
            // 2 XON/XOFF, 3 special.
            co_handshake.Items.Add("none");
            co_handshake.Items.Add("RTS/CTS");
            co_handshake.Items.Add("XON/XOFF");
            co_handshake.Items.Add("special");
        }

        private void bt_set_Click(object sender, EventArgs e)
        {
            // wird beim klicken auf den Set-Button aufgerufen
            // aus eingestellten Parametern wird ein byte-array an Informationen generiert
            // und über den Control-Socket gesendet
            boxcntrl sendProperties=null;
            byte[] data = null;
                   
            try
            {
                // No copy is made, so the edits below also change receivedProperties, and fields
                // not touched here are sent as last received. With no telegram yet, the first
                // member access throws and the status shows the error.
                sendProperties = receivedProperties;
                // The b is added back to find the enum member, and unboxing gives its code: "9600"
                // becomes b9600 and 3. With no selection the name is just b, which Enum.Parse
                // rejects.
                byte baud = (byte)Enum.Parse(typeof(baudTable),"b" + co_baudrate.SelectedItem);
                // 224 (0xE0) keeps the top three bits and clears the low five for the code, so
                // 0xE7 with 9600 becomes 0xE0 | 3 = 0xE3.
                sendProperties.baud_fifo &= 224;
                sendProperties.baud_fifo |= baud;
                
                // 247 and 239 clear 0x08 and 0x10 respectively, the two bits setControl reads for
                // parity.
                if (co_parity.Text == "none")
                {
                    sendProperties.bits &= 247;
                }
                else
                {
                    sendProperties.bits |= 8;
                    if (co_parity.Text == "odd")
                    {
                        sendProperties.bits &= 239;
                    }
                    else
                    {
                        sendProperties.bits |= 16;
                    }
                }
                
                // Both low bits are set for 8 data bits, then bit 0 is cleared for 7, leaving 2;
                // any other text keeps 8.
                sendProperties.bits |= 3;
                if (co_databits.Text == "7")
                {
                    sendProperties.bits &= 254;
                }
                
                // 4 sets and 251 clears bit 0x04, so anything other than "2" means one stop bit.
                if (co_stopbits.Text == "2")
                {
                    sendProperties.bits |= 4;
                }
                else
                {
                    sendProperties.bits &= 251;
                }

                // The whole flag word is rebuilt from this base, so flags received from the device
                // are not carried over, except a "special" handshake, which is sent as received.
                // No selection adds nothing and sends the base alone.
                if (co_handshake.Text != "special")
                {
                    sendProperties.f_flags = 49920;
                }
                //hier das Handshake-Flag nach dem Index der ComboBox setzen
                switch (co_handshake.SelectedIndex)
                {
                    case 0:
                        sendProperties.f_flags |= 12291;
                        break;
                    case 1:
                        sendProperties.f_flags |= 145;
                        break;
                    case 2:
                        sendProperties.f_flags |= 15375;
                        break;

                }

                // commands is set to 2 on every send, replacing whatever value was received.
                sendProperties.commands = 2;

                data = ByteConvert.ToBytes(sendProperties, typeof(boxcntrl));
                // A zero-length or failed send is not retried; an exception only changes the
                // status text.
                ControlClient.Send(data, data.Length, 0);
            }
            catch (Exception)
            {
                sb_status.Text = "Error while setting";
            } 
        }

        private void bt_sendData_Click(object sender, EventArgs e)
        {
            // wird aufgerufen beim klicken des Send-Buttons
            // liest den Text aus der Textbox und sendet ihn über den Data-Socket
            string dataString=null;
            byte[] data=null;
            try
            {
                dataString = tb_sendData.Text;
                if (cb_CRLF.Checked)
                {
                    // With the box ticked, CR LF is appended on every platform. ASCII encoding
                    // then turns any non-ASCII character into '?'.
                    dataString += "\r\n";
                }
                data = Encoding.ASCII.GetBytes(dataString);
                // DataClient is null when no connection is open, so the send then throws and only
                // the status shows it.
                DataClient.Send(data, data.Length, 0);
            }
            catch (Exception)
            {
                sb_status.Text = "Error while sending";
            }
        }
        #endregion
	}
}
