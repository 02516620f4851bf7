/*
 * Runs a TCP server on a user-chosen port that waits for one I/O device to connect, then drives it
 * with ASCII GET commands that carry the password, and shows the replies as twelve outputs, inputs
 * and counters. bt_listen_Click binds the listener and starts an asynchronous accept.
 * callback_accept takes the socket, enables the controls, starts receiving and asks for all
 * outputs and counters. Each received block goes through callback_receive to evaluateResponse on
 * the UI thread, which updates check boxes or counter boxes depending on the reply's first
 * character. closeConnection ends the session and, while restartListener is set, re-arms the
 * accept for the next device.
 */
#pragma warning disable 1591

namespace vcnet33_webioserver
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Text;

	public class Form1 : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Button bt_listenstop;
		internal System.Windows.Forms.Button bt_listen;
		internal System.Windows.Forms.TextBox ed_Password;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.GroupBox gb_io;
		internal System.Windows.Forms.Button bt_counter_clear11;
		internal System.Windows.Forms.Button bt_counter_read11;
		internal System.Windows.Forms.TextBox ed_counter11;
		internal System.Windows.Forms.Label Label16;
		internal System.Windows.Forms.CheckBox cb_input11;
		internal System.Windows.Forms.CheckBox cb_output11;
		internal System.Windows.Forms.Button bt_counter_clear10;
		internal System.Windows.Forms.Button bt_counter_read10;
		internal System.Windows.Forms.TextBox ed_counter10;
		internal System.Windows.Forms.Label Label17;
		internal System.Windows.Forms.CheckBox cb_input10;
		internal System.Windows.Forms.CheckBox cb_output10;
		internal System.Windows.Forms.Button bt_counter_clear9;
		internal System.Windows.Forms.Button bt_counter_read9;
		internal System.Windows.Forms.TextBox ed_counter9;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.CheckBox cb_input9;
		internal System.Windows.Forms.CheckBox cb_output9;
		internal System.Windows.Forms.Button bt_counter_clear8;
		internal System.Windows.Forms.Button bt_counter_read8;
		internal System.Windows.Forms.TextBox ed_counter8;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.CheckBox cb_input8;
		internal System.Windows.Forms.CheckBox cb_output8;
		internal System.Windows.Forms.Button bt_counter_clear7;
		internal System.Windows.Forms.Button bt_counter_read7;
		internal System.Windows.Forms.TextBox ed_counter7;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.CheckBox cb_input7;
		internal System.Windows.Forms.CheckBox cb_output7;
		internal System.Windows.Forms.Button bt_counter_clear6;
		internal System.Windows.Forms.Button bt_counter_read6;
		internal System.Windows.Forms.Button bt_counter_clear5;
		internal System.Windows.Forms.Button bt_counter_read5;
		internal System.Windows.Forms.TextBox ed_counter6;
		internal System.Windows.Forms.TextBox ed_counter5;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.Label Label15;
		internal System.Windows.Forms.CheckBox cb_input6;
		internal System.Windows.Forms.CheckBox cb_input5;
		internal System.Windows.Forms.CheckBox cb_output6;
		internal System.Windows.Forms.CheckBox cb_output5;
		internal System.Windows.Forms.Button bt_counter_clear4;
		internal System.Windows.Forms.Button bt_counter_read4;
		internal System.Windows.Forms.TextBox ed_counter4;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.CheckBox cb_input4;
		internal System.Windows.Forms.CheckBox cb_output4;
		internal System.Windows.Forms.Button bt_counter_clear3;
		internal System.Windows.Forms.Button bt_counter_read3;
		internal System.Windows.Forms.TextBox ed_counter3;
		internal System.Windows.Forms.Label Label9;
		internal System.Windows.Forms.CheckBox cb_input3;
		internal System.Windows.Forms.CheckBox cb_output3;
		internal System.Windows.Forms.Button bt_counter_clear2;
		internal System.Windows.Forms.Button bt_counter_read2;
		internal System.Windows.Forms.TextBox ed_counter2;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.CheckBox cb_input2;
		internal System.Windows.Forms.CheckBox cb_output2;
		internal System.Windows.Forms.CheckBox cb_counter_polling;
		internal System.Windows.Forms.TextBox ed_interval;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.Button bt_counter_clear1;
		internal System.Windows.Forms.Button bt_counter_read1;
		internal System.Windows.Forms.Button bt_counter_clear0;
		internal System.Windows.Forms.Button bt_counter_read0;
		internal System.Windows.Forms.Button bt_counter_clearall;
		internal System.Windows.Forms.Button bt_conter_readall;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.TextBox ed_counter1;
		internal System.Windows.Forms.TextBox ed_counter0;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.CheckBox cb_input_polling;
		internal System.Windows.Forms.CheckBox cb_output_polling;
		internal System.Windows.Forms.Button bt_inputs_read;
		internal System.Windows.Forms.Button bt_outputs_read;
		internal System.Windows.Forms.CheckBox cb_input1;
		internal System.Windows.Forms.CheckBox cb_input0;
		internal System.Windows.Forms.CheckBox cb_output1;
		internal System.Windows.Forms.CheckBox cb_output0;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.TextBox ed_Port;
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.ToolStripStatusLabel sb_status;
		internal System.Windows.Forms.Timer Timer_polling;
		internal System.Windows.Forms.StatusStrip StatusStrip1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// TCP_Server is the accepted device connection and is null when there is none.
		/// TCP_Listener stays bound between sessions and only gets a new BeginAccept from
		/// bt_listen_Click or closeConnection, so at most one device is served at a time.
		/// </summary>
		private Socket TCP_Server, TCP_Listener;
		/// <summary>
		/// When true, closeConnection puts the listener back into accepting after a session ends.
		/// </summary>
		private bool restartListener;
		/// <summary>
		/// Reused for every BeginReceive on the current connection.
		/// </summary>
		private byte[] receiveBuffer;
		/// <summary>
		/// Carries the decoded block from the socket thread to evaluateResponse, which reads it on
		/// the UI thread.
		/// </summary>
		private string receiveString;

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
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bt_listenstop = new System.Windows.Forms.Button();
			this.bt_listen = new System.Windows.Forms.Button();
			this.ed_Password = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.gb_io = new System.Windows.Forms.GroupBox();
			this.bt_counter_clear11 = new System.Windows.Forms.Button();
			this.bt_counter_read11 = new System.Windows.Forms.Button();
			this.ed_counter11 = new System.Windows.Forms.TextBox();
			this.Label16 = new System.Windows.Forms.Label();
			this.cb_input11 = new System.Windows.Forms.CheckBox();
			this.cb_output11 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear10 = new System.Windows.Forms.Button();
			this.bt_counter_read10 = new System.Windows.Forms.Button();
			this.ed_counter10 = new System.Windows.Forms.TextBox();
			this.Label17 = new System.Windows.Forms.Label();
			this.cb_input10 = new System.Windows.Forms.CheckBox();
			this.cb_output10 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear9 = new System.Windows.Forms.Button();
			this.bt_counter_read9 = new System.Windows.Forms.Button();
			this.ed_counter9 = new System.Windows.Forms.TextBox();
			this.Label11 = new System.Windows.Forms.Label();
			this.cb_input9 = new System.Windows.Forms.CheckBox();
			this.cb_output9 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear8 = new System.Windows.Forms.Button();
			this.bt_counter_read8 = new System.Windows.Forms.Button();
			this.ed_counter8 = new System.Windows.Forms.TextBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.cb_input8 = new System.Windows.Forms.CheckBox();
			this.cb_output8 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear7 = new System.Windows.Forms.Button();
			this.bt_counter_read7 = new System.Windows.Forms.Button();
			this.ed_counter7 = new System.Windows.Forms.TextBox();
			this.Label13 = new System.Windows.Forms.Label();
			this.cb_input7 = new System.Windows.Forms.CheckBox();
			this.cb_output7 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear6 = new System.Windows.Forms.Button();
			this.bt_counter_read6 = new System.Windows.Forms.Button();
			this.bt_counter_clear5 = new System.Windows.Forms.Button();
			this.bt_counter_read5 = new System.Windows.Forms.Button();
			this.ed_counter6 = new System.Windows.Forms.TextBox();
			this.ed_counter5 = new System.Windows.Forms.TextBox();
			this.Label14 = new System.Windows.Forms.Label();
			this.Label15 = new System.Windows.Forms.Label();
			this.cb_input6 = new System.Windows.Forms.CheckBox();
			this.cb_input5 = new System.Windows.Forms.CheckBox();
			this.cb_output6 = new System.Windows.Forms.CheckBox();
			this.cb_output5 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear4 = new System.Windows.Forms.Button();
			this.bt_counter_read4 = new System.Windows.Forms.Button();
			this.ed_counter4 = new System.Windows.Forms.TextBox();
			this.Label10 = new System.Windows.Forms.Label();
			this.cb_input4 = new System.Windows.Forms.CheckBox();
			this.cb_output4 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear3 = new System.Windows.Forms.Button();
			this.bt_counter_read3 = new System.Windows.Forms.Button();
			this.ed_counter3 = new System.Windows.Forms.TextBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.cb_input3 = new System.Windows.Forms.CheckBox();
			this.cb_output3 = new System.Windows.Forms.CheckBox();
			this.bt_counter_clear2 = new System.Windows.Forms.Button();
			this.bt_counter_read2 = new System.Windows.Forms.Button();
			this.ed_counter2 = new System.Windows.Forms.TextBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.cb_input2 = new System.Windows.Forms.CheckBox();
			this.cb_output2 = new System.Windows.Forms.CheckBox();
			this.cb_counter_polling = new System.Windows.Forms.CheckBox();
			this.ed_interval = new System.Windows.Forms.TextBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.bt_counter_clear1 = new System.Windows.Forms.Button();
			this.bt_counter_read1 = new System.Windows.Forms.Button();
			this.bt_counter_clear0 = new System.Windows.Forms.Button();
			this.bt_counter_read0 = new System.Windows.Forms.Button();
			this.bt_counter_clearall = new System.Windows.Forms.Button();
			this.bt_conter_readall = new System.Windows.Forms.Button();
			this.Label6 = new System.Windows.Forms.Label();
			this.ed_counter1 = new System.Windows.Forms.TextBox();
			this.ed_counter0 = new System.Windows.Forms.TextBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.cb_input_polling = new System.Windows.Forms.CheckBox();
			this.cb_output_polling = new System.Windows.Forms.CheckBox();
			this.bt_inputs_read = new System.Windows.Forms.Button();
			this.bt_outputs_read = new System.Windows.Forms.Button();
			this.cb_input1 = new System.Windows.Forms.CheckBox();
			this.cb_input0 = new System.Windows.Forms.CheckBox();
			this.cb_output1 = new System.Windows.Forms.CheckBox();
			this.cb_output0 = new System.Windows.Forms.CheckBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.ed_Port = new System.Windows.Forms.TextBox();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.sb_status = new System.Windows.Forms.ToolStripStatusLabel();
			this.Timer_polling = new System.Windows.Forms.Timer(this.components);
			this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
			this.gb_io.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.StatusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bt_listenstop
			// 
			this.bt_listenstop.Enabled = false;
			this.bt_listenstop.Location = new System.Drawing.Point(402, 36);
			this.bt_listenstop.Name = "bt_listenstop";
			this.bt_listenstop.Size = new System.Drawing.Size(75, 20);
			this.bt_listenstop.TabIndex = 4;
			this.bt_listenstop.Text = "Stop Listen";
			this.bt_listenstop.UseVisualStyleBackColor = true;
			this.bt_listenstop.Click += new System.EventHandler(this.bt_listenstop_Click);
			// 
			// bt_listen
			// 
			this.bt_listen.Location = new System.Drawing.Point(402, 13);
			this.bt_listen.Name = "bt_listen";
			this.bt_listen.Size = new System.Drawing.Size(75, 20);
			this.bt_listen.TabIndex = 3;
			this.bt_listen.Text = "Listen";
			this.bt_listen.UseVisualStyleBackColor = true;
			this.bt_listen.Click += new System.EventHandler(this.bt_listen_Click);
			// 
			// ed_Password
			// 
			this.ed_Password.Location = new System.Drawing.Point(264, 36);
			this.ed_Password.Name = "ed_Password";
			this.ed_Password.Size = new System.Drawing.Size(132, 20);
			this.ed_Password.TabIndex = 2;
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(155, 20);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(26, 13);
			this.Label2.TabIndex = 3;
			this.Label2.Text = "Port";
			// 
			// gb_io
			// 
			this.gb_io.Controls.Add(this.bt_counter_clear11);
			this.gb_io.Controls.Add(this.bt_counter_read11);
			this.gb_io.Controls.Add(this.ed_counter11);
			this.gb_io.Controls.Add(this.Label16);
			this.gb_io.Controls.Add(this.cb_input11);
			this.gb_io.Controls.Add(this.cb_output11);
			this.gb_io.Controls.Add(this.bt_counter_clear10);
			this.gb_io.Controls.Add(this.bt_counter_read10);
			this.gb_io.Controls.Add(this.ed_counter10);
			this.gb_io.Controls.Add(this.Label17);
			this.gb_io.Controls.Add(this.cb_input10);
			this.gb_io.Controls.Add(this.cb_output10);
			this.gb_io.Controls.Add(this.bt_counter_clear9);
			this.gb_io.Controls.Add(this.bt_counter_read9);
			this.gb_io.Controls.Add(this.ed_counter9);
			this.gb_io.Controls.Add(this.Label11);
			this.gb_io.Controls.Add(this.cb_input9);
			this.gb_io.Controls.Add(this.cb_output9);
			this.gb_io.Controls.Add(this.bt_counter_clear8);
			this.gb_io.Controls.Add(this.bt_counter_read8);
			this.gb_io.Controls.Add(this.ed_counter8);
			this.gb_io.Controls.Add(this.Label12);
			this.gb_io.Controls.Add(this.cb_input8);
			this.gb_io.Controls.Add(this.cb_output8);
			this.gb_io.Controls.Add(this.bt_counter_clear7);
			this.gb_io.Controls.Add(this.bt_counter_read7);
			this.gb_io.Controls.Add(this.ed_counter7);
			this.gb_io.Controls.Add(this.Label13);
			this.gb_io.Controls.Add(this.cb_input7);
			this.gb_io.Controls.Add(this.cb_output7);
			this.gb_io.Controls.Add(this.bt_counter_clear6);
			this.gb_io.Controls.Add(this.bt_counter_read6);
			this.gb_io.Controls.Add(this.bt_counter_clear5);
			this.gb_io.Controls.Add(this.bt_counter_read5);
			this.gb_io.Controls.Add(this.ed_counter6);
			this.gb_io.Controls.Add(this.ed_counter5);
			this.gb_io.Controls.Add(this.Label14);
			this.gb_io.Controls.Add(this.Label15);
			this.gb_io.Controls.Add(this.cb_input6);
			this.gb_io.Controls.Add(this.cb_input5);
			this.gb_io.Controls.Add(this.cb_output6);
			this.gb_io.Controls.Add(this.cb_output5);
			this.gb_io.Controls.Add(this.bt_counter_clear4);
			this.gb_io.Controls.Add(this.bt_counter_read4);
			this.gb_io.Controls.Add(this.ed_counter4);
			this.gb_io.Controls.Add(this.Label10);
			this.gb_io.Controls.Add(this.cb_input4);
			this.gb_io.Controls.Add(this.cb_output4);
			this.gb_io.Controls.Add(this.bt_counter_clear3);
			this.gb_io.Controls.Add(this.bt_counter_read3);
			this.gb_io.Controls.Add(this.ed_counter3);
			this.gb_io.Controls.Add(this.Label9);
			this.gb_io.Controls.Add(this.cb_input3);
			this.gb_io.Controls.Add(this.cb_output3);
			this.gb_io.Controls.Add(this.bt_counter_clear2);
			this.gb_io.Controls.Add(this.bt_counter_read2);
			this.gb_io.Controls.Add(this.ed_counter2);
			this.gb_io.Controls.Add(this.Label8);
			this.gb_io.Controls.Add(this.cb_input2);
			this.gb_io.Controls.Add(this.cb_output2);
			this.gb_io.Controls.Add(this.cb_counter_polling);
			this.gb_io.Controls.Add(this.ed_interval);
			this.gb_io.Controls.Add(this.Label7);
			this.gb_io.Controls.Add(this.bt_counter_clear1);
			this.gb_io.Controls.Add(this.bt_counter_read1);
			this.gb_io.Controls.Add(this.bt_counter_clear0);
			this.gb_io.Controls.Add(this.bt_counter_read0);
			this.gb_io.Controls.Add(this.bt_counter_clearall);
			this.gb_io.Controls.Add(this.bt_conter_readall);
			this.gb_io.Controls.Add(this.Label6);
			this.gb_io.Controls.Add(this.ed_counter1);
			this.gb_io.Controls.Add(this.ed_counter0);
			this.gb_io.Controls.Add(this.Label5);
			this.gb_io.Controls.Add(this.Label4);
			this.gb_io.Controls.Add(this.cb_input_polling);
			this.gb_io.Controls.Add(this.cb_output_polling);
			this.gb_io.Controls.Add(this.bt_inputs_read);
			this.gb_io.Controls.Add(this.bt_outputs_read);
			this.gb_io.Controls.Add(this.cb_input1);
			this.gb_io.Controls.Add(this.cb_input0);
			this.gb_io.Controls.Add(this.cb_output1);
			this.gb_io.Controls.Add(this.cb_output0);
			this.gb_io.Enabled = false;
			this.gb_io.Location = new System.Drawing.Point(12, 3);
			this.gb_io.Name = "gb_io";
			this.gb_io.Size = new System.Drawing.Size(488, 409);
			this.gb_io.TabIndex = 7;
			this.gb_io.TabStop = false;
			this.gb_io.Text = "Input/Output Control";
			// 
			// bt_counter_clear11
			// 
			this.bt_counter_clear11.Location = new System.Drawing.Point(412, 306);
			this.bt_counter_clear11.Name = "bt_counter_clear11";
			this.bt_counter_clear11.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear11.TabIndex = 59;
			this.bt_counter_clear11.Text = "Clear";
			this.bt_counter_clear11.UseVisualStyleBackColor = true;
			this.bt_counter_clear11.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read11
			// 
			this.bt_counter_read11.Location = new System.Drawing.Point(350, 306);
			this.bt_counter_read11.Name = "bt_counter_read11";
			this.bt_counter_read11.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read11.TabIndex = 58;
			this.bt_counter_read11.Text = "Read";
			this.bt_counter_read11.UseVisualStyleBackColor = true;
			this.bt_counter_read11.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter11
			// 
			this.ed_counter11.Location = new System.Drawing.Point(244, 306);
			this.ed_counter11.Name = "ed_counter11";
			this.ed_counter11.Size = new System.Drawing.Size(100, 20);
			this.ed_counter11.TabIndex = 57;
			// 
			// Label16
			// 
			this.Label16.AutoSize = true;
			this.Label16.Location = new System.Drawing.Point(179, 306);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(59, 13);
			this.Label16.TabIndex = 78;
			this.Label16.Text = "Counter 11";
			// 
			// cb_input11
			// 
			this.cb_input11.AutoSize = true;
			this.cb_input11.Location = new System.Drawing.Point(93, 309);
			this.cb_input11.Name = "cb_input11";
			this.cb_input11.Size = new System.Drawing.Size(65, 17);
			this.cb_input11.TabIndex = 56;
			this.cb_input11.Text = "Input 11";
			this.cb_input11.UseVisualStyleBackColor = true;
			// 
			// cb_output11
			// 
			this.cb_output11.AutoSize = true;
			this.cb_output11.Location = new System.Drawing.Point(12, 309);
			this.cb_output11.Name = "cb_output11";
			this.cb_output11.Size = new System.Drawing.Size(73, 17);
			this.cb_output11.TabIndex = 55;
			this.cb_output11.Text = "Output 11";
			this.cb_output11.UseVisualStyleBackColor = true;
			this.cb_output11.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear10
			// 
			this.bt_counter_clear10.Location = new System.Drawing.Point(412, 280);
			this.bt_counter_clear10.Name = "bt_counter_clear10";
			this.bt_counter_clear10.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear10.TabIndex = 54;
			this.bt_counter_clear10.Text = "Clear";
			this.bt_counter_clear10.UseVisualStyleBackColor = true;
			this.bt_counter_clear10.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read10
			// 
			this.bt_counter_read10.Location = new System.Drawing.Point(350, 280);
			this.bt_counter_read10.Name = "bt_counter_read10";
			this.bt_counter_read10.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read10.TabIndex = 53;
			this.bt_counter_read10.Text = "Read";
			this.bt_counter_read10.UseVisualStyleBackColor = true;
			this.bt_counter_read10.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter10
			// 
			this.ed_counter10.Location = new System.Drawing.Point(244, 280);
			this.ed_counter10.Name = "ed_counter10";
			this.ed_counter10.Size = new System.Drawing.Size(100, 20);
			this.ed_counter10.TabIndex = 52;
			// 
			// Label17
			// 
			this.Label17.AutoSize = true;
			this.Label17.Location = new System.Drawing.Point(179, 283);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(59, 13);
			this.Label17.TabIndex = 72;
			this.Label17.Text = "Counter 10";
			// 
			// cb_input10
			// 
			this.cb_input10.AutoSize = true;
			this.cb_input10.Location = new System.Drawing.Point(93, 283);
			this.cb_input10.Name = "cb_input10";
			this.cb_input10.Size = new System.Drawing.Size(65, 17);
			this.cb_input10.TabIndex = 51;
			this.cb_input10.Text = "Input 10";
			this.cb_input10.UseVisualStyleBackColor = true;
			// 
			// cb_output10
			// 
			this.cb_output10.AutoSize = true;
			this.cb_output10.Location = new System.Drawing.Point(12, 283);
			this.cb_output10.Name = "cb_output10";
			this.cb_output10.Size = new System.Drawing.Size(73, 17);
			this.cb_output10.TabIndex = 50;
			this.cb_output10.Text = "Output 10";
			this.cb_output10.UseVisualStyleBackColor = true;
			this.cb_output10.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear9
			// 
			this.bt_counter_clear9.Location = new System.Drawing.Point(412, 254);
			this.bt_counter_clear9.Name = "bt_counter_clear9";
			this.bt_counter_clear9.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear9.TabIndex = 49;
			this.bt_counter_clear9.Text = "Clear";
			this.bt_counter_clear9.UseVisualStyleBackColor = true;
			this.bt_counter_clear9.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read9
			// 
			this.bt_counter_read9.Location = new System.Drawing.Point(350, 254);
			this.bt_counter_read9.Name = "bt_counter_read9";
			this.bt_counter_read9.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read9.TabIndex = 48;
			this.bt_counter_read9.Text = "Read";
			this.bt_counter_read9.UseVisualStyleBackColor = true;
			this.bt_counter_read9.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter9
			// 
			this.ed_counter9.Location = new System.Drawing.Point(244, 254);
			this.ed_counter9.Name = "ed_counter9";
			this.ed_counter9.Size = new System.Drawing.Size(100, 20);
			this.ed_counter9.TabIndex = 47;
			// 
			// Label11
			// 
			this.Label11.AutoSize = true;
			this.Label11.Location = new System.Drawing.Point(185, 257);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(53, 13);
			this.Label11.TabIndex = 66;
			this.Label11.Text = "Counter 9";
			// 
			// cb_input9
			// 
			this.cb_input9.AutoSize = true;
			this.cb_input9.Location = new System.Drawing.Point(93, 257);
			this.cb_input9.Name = "cb_input9";
			this.cb_input9.Size = new System.Drawing.Size(59, 17);
			this.cb_input9.TabIndex = 46;
			this.cb_input9.Text = "Input 9";
			this.cb_input9.UseVisualStyleBackColor = true;
			// 
			// cb_output9
			// 
			this.cb_output9.AutoSize = true;
			this.cb_output9.Location = new System.Drawing.Point(12, 257);
			this.cb_output9.Name = "cb_output9";
			this.cb_output9.Size = new System.Drawing.Size(67, 17);
			this.cb_output9.TabIndex = 45;
			this.cb_output9.Text = "Output 9";
			this.cb_output9.UseVisualStyleBackColor = true;
			this.cb_output9.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear8
			// 
			this.bt_counter_clear8.Location = new System.Drawing.Point(412, 228);
			this.bt_counter_clear8.Name = "bt_counter_clear8";
			this.bt_counter_clear8.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear8.TabIndex = 44;
			this.bt_counter_clear8.Text = "Clear";
			this.bt_counter_clear8.UseVisualStyleBackColor = true;
			this.bt_counter_clear8.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read8
			// 
			this.bt_counter_read8.Location = new System.Drawing.Point(350, 228);
			this.bt_counter_read8.Name = "bt_counter_read8";
			this.bt_counter_read8.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read8.TabIndex = 43;
			this.bt_counter_read8.Text = "Read";
			this.bt_counter_read8.UseVisualStyleBackColor = true;
			this.bt_counter_read8.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter8
			// 
			this.ed_counter8.Location = new System.Drawing.Point(244, 228);
			this.ed_counter8.Name = "ed_counter8";
			this.ed_counter8.Size = new System.Drawing.Size(100, 20);
			this.ed_counter8.TabIndex = 42;
			// 
			// Label12
			// 
			this.Label12.AutoSize = true;
			this.Label12.Location = new System.Drawing.Point(185, 231);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(53, 13);
			this.Label12.TabIndex = 60;
			this.Label12.Text = "Counter 8";
			// 
			// cb_input8
			// 
			this.cb_input8.AutoSize = true;
			this.cb_input8.Location = new System.Drawing.Point(93, 231);
			this.cb_input8.Name = "cb_input8";
			this.cb_input8.Size = new System.Drawing.Size(59, 17);
			this.cb_input8.TabIndex = 41;
			this.cb_input8.Text = "Input 8";
			this.cb_input8.UseVisualStyleBackColor = true;
			// 
			// cb_output8
			// 
			this.cb_output8.AutoSize = true;
			this.cb_output8.Location = new System.Drawing.Point(12, 231);
			this.cb_output8.Name = "cb_output8";
			this.cb_output8.Size = new System.Drawing.Size(67, 17);
			this.cb_output8.TabIndex = 40;
			this.cb_output8.Text = "Output 8";
			this.cb_output8.UseVisualStyleBackColor = true;
			this.cb_output8.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear7
			// 
			this.bt_counter_clear7.Location = new System.Drawing.Point(412, 202);
			this.bt_counter_clear7.Name = "bt_counter_clear7";
			this.bt_counter_clear7.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear7.TabIndex = 39;
			this.bt_counter_clear7.Text = "Clear";
			this.bt_counter_clear7.UseVisualStyleBackColor = true;
			this.bt_counter_clear7.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read7
			// 
			this.bt_counter_read7.Location = new System.Drawing.Point(350, 202);
			this.bt_counter_read7.Name = "bt_counter_read7";
			this.bt_counter_read7.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read7.TabIndex = 38;
			this.bt_counter_read7.Text = "Read";
			this.bt_counter_read7.UseVisualStyleBackColor = true;
			this.bt_counter_read7.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter7
			// 
			this.ed_counter7.Location = new System.Drawing.Point(244, 202);
			this.ed_counter7.Name = "ed_counter7";
			this.ed_counter7.Size = new System.Drawing.Size(100, 20);
			this.ed_counter7.TabIndex = 37;
			// 
			// Label13
			// 
			this.Label13.AutoSize = true;
			this.Label13.Location = new System.Drawing.Point(185, 205);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(53, 13);
			this.Label13.TabIndex = 54;
			this.Label13.Text = "Counter 7";
			// 
			// cb_input7
			// 
			this.cb_input7.AutoSize = true;
			this.cb_input7.Location = new System.Drawing.Point(93, 205);
			this.cb_input7.Name = "cb_input7";
			this.cb_input7.Size = new System.Drawing.Size(59, 17);
			this.cb_input7.TabIndex = 36;
			this.cb_input7.Text = "Input 7";
			this.cb_input7.UseVisualStyleBackColor = true;
			// 
			// cb_output7
			// 
			this.cb_output7.AutoSize = true;
			this.cb_output7.Location = new System.Drawing.Point(12, 205);
			this.cb_output7.Name = "cb_output7";
			this.cb_output7.Size = new System.Drawing.Size(67, 17);
			this.cb_output7.TabIndex = 35;
			this.cb_output7.Text = "Output 7";
			this.cb_output7.UseVisualStyleBackColor = true;
			this.cb_output7.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear6
			// 
			this.bt_counter_clear6.Location = new System.Drawing.Point(412, 176);
			this.bt_counter_clear6.Name = "bt_counter_clear6";
			this.bt_counter_clear6.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear6.TabIndex = 34;
			this.bt_counter_clear6.Text = "Clear";
			this.bt_counter_clear6.UseVisualStyleBackColor = true;
			this.bt_counter_clear6.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read6
			// 
			this.bt_counter_read6.Location = new System.Drawing.Point(350, 176);
			this.bt_counter_read6.Name = "bt_counter_read6";
			this.bt_counter_read6.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read6.TabIndex = 33;
			this.bt_counter_read6.Text = "Read";
			this.bt_counter_read6.UseVisualStyleBackColor = true;
			this.bt_counter_read6.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// bt_counter_clear5
			// 
			this.bt_counter_clear5.Location = new System.Drawing.Point(412, 150);
			this.bt_counter_clear5.Name = "bt_counter_clear5";
			this.bt_counter_clear5.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear5.TabIndex = 29;
			this.bt_counter_clear5.Text = "Clear";
			this.bt_counter_clear5.UseVisualStyleBackColor = true;
			this.bt_counter_clear5.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read5
			// 
			this.bt_counter_read5.Location = new System.Drawing.Point(350, 150);
			this.bt_counter_read5.Name = "bt_counter_read5";
			this.bt_counter_read5.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read5.TabIndex = 28;
			this.bt_counter_read5.Text = "Read";
			this.bt_counter_read5.UseVisualStyleBackColor = true;
			this.bt_counter_read5.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter6
			// 
			this.ed_counter6.Location = new System.Drawing.Point(244, 176);
			this.ed_counter6.Name = "ed_counter6";
			this.ed_counter6.Size = new System.Drawing.Size(100, 20);
			this.ed_counter6.TabIndex = 32;
			// 
			// ed_counter5
			// 
			this.ed_counter5.Location = new System.Drawing.Point(244, 150);
			this.ed_counter5.Name = "ed_counter5";
			this.ed_counter5.Size = new System.Drawing.Size(100, 20);
			this.ed_counter5.TabIndex = 27;
			// 
			// Label14
			// 
			this.Label14.AutoSize = true;
			this.Label14.Location = new System.Drawing.Point(185, 179);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(53, 13);
			this.Label14.TabIndex = 45;
			this.Label14.Text = "Counter 6";
			// 
			// Label15
			// 
			this.Label15.AutoSize = true;
			this.Label15.Location = new System.Drawing.Point(185, 153);
			this.Label15.Name = "Label15";
			this.Label15.Size = new System.Drawing.Size(53, 13);
			this.Label15.TabIndex = 44;
			this.Label15.Text = "Counter 5";
			// 
			// cb_input6
			// 
			this.cb_input6.AutoSize = true;
			this.cb_input6.Location = new System.Drawing.Point(93, 179);
			this.cb_input6.Name = "cb_input6";
			this.cb_input6.Size = new System.Drawing.Size(59, 17);
			this.cb_input6.TabIndex = 31;
			this.cb_input6.Text = "Input 6";
			this.cb_input6.UseVisualStyleBackColor = true;
			// 
			// cb_input5
			// 
			this.cb_input5.AutoSize = true;
			this.cb_input5.Location = new System.Drawing.Point(93, 152);
			this.cb_input5.Name = "cb_input5";
			this.cb_input5.Size = new System.Drawing.Size(59, 17);
			this.cb_input5.TabIndex = 26;
			this.cb_input5.Text = "Input 5";
			this.cb_input5.UseVisualStyleBackColor = true;
			// 
			// cb_output6
			// 
			this.cb_output6.AutoSize = true;
			this.cb_output6.Location = new System.Drawing.Point(12, 179);
			this.cb_output6.Name = "cb_output6";
			this.cb_output6.Size = new System.Drawing.Size(67, 17);
			this.cb_output6.TabIndex = 30;
			this.cb_output6.Text = "Output 6";
			this.cb_output6.UseVisualStyleBackColor = true;
			this.cb_output6.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// cb_output5
			// 
			this.cb_output5.AutoSize = true;
			this.cb_output5.Location = new System.Drawing.Point(12, 152);
			this.cb_output5.Name = "cb_output5";
			this.cb_output5.Size = new System.Drawing.Size(67, 17);
			this.cb_output5.TabIndex = 25;
			this.cb_output5.Text = "Output 5";
			this.cb_output5.UseVisualStyleBackColor = true;
			this.cb_output5.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear4
			// 
			this.bt_counter_clear4.Location = new System.Drawing.Point(412, 124);
			this.bt_counter_clear4.Name = "bt_counter_clear4";
			this.bt_counter_clear4.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear4.TabIndex = 24;
			this.bt_counter_clear4.Text = "Clear";
			this.bt_counter_clear4.UseVisualStyleBackColor = true;
			this.bt_counter_clear4.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read4
			// 
			this.bt_counter_read4.Location = new System.Drawing.Point(350, 124);
			this.bt_counter_read4.Name = "bt_counter_read4";
			this.bt_counter_read4.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read4.TabIndex = 23;
			this.bt_counter_read4.Text = "Read";
			this.bt_counter_read4.UseVisualStyleBackColor = true;
			this.bt_counter_read4.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter4
			// 
			this.ed_counter4.Location = new System.Drawing.Point(244, 124);
			this.ed_counter4.Name = "ed_counter4";
			this.ed_counter4.Size = new System.Drawing.Size(100, 20);
			this.ed_counter4.TabIndex = 22;
			// 
			// Label10
			// 
			this.Label10.AutoSize = true;
			this.Label10.Location = new System.Drawing.Point(185, 127);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(53, 13);
			this.Label10.TabIndex = 36;
			this.Label10.Text = "Counter 4";
			// 
			// cb_input4
			// 
			this.cb_input4.AutoSize = true;
			this.cb_input4.Location = new System.Drawing.Point(93, 127);
			this.cb_input4.Name = "cb_input4";
			this.cb_input4.Size = new System.Drawing.Size(59, 17);
			this.cb_input4.TabIndex = 21;
			this.cb_input4.Text = "Input 4";
			this.cb_input4.UseVisualStyleBackColor = true;
			// 
			// cb_output4
			// 
			this.cb_output4.AutoSize = true;
			this.cb_output4.Location = new System.Drawing.Point(12, 127);
			this.cb_output4.Name = "cb_output4";
			this.cb_output4.Size = new System.Drawing.Size(67, 17);
			this.cb_output4.TabIndex = 20;
			this.cb_output4.Text = "Output 4";
			this.cb_output4.UseVisualStyleBackColor = true;
			this.cb_output4.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear3
			// 
			this.bt_counter_clear3.Location = new System.Drawing.Point(412, 98);
			this.bt_counter_clear3.Name = "bt_counter_clear3";
			this.bt_counter_clear3.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear3.TabIndex = 19;
			this.bt_counter_clear3.Text = "Clear";
			this.bt_counter_clear3.UseVisualStyleBackColor = true;
			this.bt_counter_clear3.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read3
			// 
			this.bt_counter_read3.Location = new System.Drawing.Point(350, 98);
			this.bt_counter_read3.Name = "bt_counter_read3";
			this.bt_counter_read3.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read3.TabIndex = 18;
			this.bt_counter_read3.Text = "Read";
			this.bt_counter_read3.UseVisualStyleBackColor = true;
			this.bt_counter_read3.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter3
			// 
			this.ed_counter3.Location = new System.Drawing.Point(244, 98);
			this.ed_counter3.Name = "ed_counter3";
			this.ed_counter3.Size = new System.Drawing.Size(100, 20);
			this.ed_counter3.TabIndex = 17;
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.Location = new System.Drawing.Point(185, 101);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(53, 13);
			this.Label9.TabIndex = 30;
			this.Label9.Text = "Counter 3";
			// 
			// cb_input3
			// 
			this.cb_input3.AutoSize = true;
			this.cb_input3.Location = new System.Drawing.Point(93, 101);
			this.cb_input3.Name = "cb_input3";
			this.cb_input3.Size = new System.Drawing.Size(59, 17);
			this.cb_input3.TabIndex = 16;
			this.cb_input3.Text = "Input 3";
			this.cb_input3.UseVisualStyleBackColor = true;
			// 
			// cb_output3
			// 
			this.cb_output3.AutoSize = true;
			this.cb_output3.Location = new System.Drawing.Point(12, 101);
			this.cb_output3.Name = "cb_output3";
			this.cb_output3.Size = new System.Drawing.Size(67, 17);
			this.cb_output3.TabIndex = 15;
			this.cb_output3.Text = "Output 3";
			this.cb_output3.UseVisualStyleBackColor = true;
			this.cb_output3.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// bt_counter_clear2
			// 
			this.bt_counter_clear2.Location = new System.Drawing.Point(412, 72);
			this.bt_counter_clear2.Name = "bt_counter_clear2";
			this.bt_counter_clear2.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear2.TabIndex = 14;
			this.bt_counter_clear2.Text = "Clear";
			this.bt_counter_clear2.UseVisualStyleBackColor = true;
			this.bt_counter_clear2.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read2
			// 
			this.bt_counter_read2.Location = new System.Drawing.Point(350, 72);
			this.bt_counter_read2.Name = "bt_counter_read2";
			this.bt_counter_read2.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read2.TabIndex = 13;
			this.bt_counter_read2.Text = "Read";
			this.bt_counter_read2.UseVisualStyleBackColor = true;
			this.bt_counter_read2.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// ed_counter2
			// 
			this.ed_counter2.Location = new System.Drawing.Point(244, 72);
			this.ed_counter2.Name = "ed_counter2";
			this.ed_counter2.Size = new System.Drawing.Size(100, 20);
			this.ed_counter2.TabIndex = 12;
			// 
			// Label8
			// 
			this.Label8.AutoSize = true;
			this.Label8.Location = new System.Drawing.Point(185, 75);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(53, 13);
			this.Label8.TabIndex = 24;
			this.Label8.Text = "Counter 2";
			// 
			// cb_input2
			// 
			this.cb_input2.AutoSize = true;
			this.cb_input2.Location = new System.Drawing.Point(93, 75);
			this.cb_input2.Name = "cb_input2";
			this.cb_input2.Size = new System.Drawing.Size(59, 17);
			this.cb_input2.TabIndex = 11;
			this.cb_input2.Text = "Input 2";
			this.cb_input2.UseVisualStyleBackColor = true;
			// 
			// cb_output2
			// 
			this.cb_output2.AutoSize = true;
			this.cb_output2.Location = new System.Drawing.Point(12, 75);
			this.cb_output2.Name = "cb_output2";
			this.cb_output2.Size = new System.Drawing.Size(67, 17);
			this.cb_output2.TabIndex = 10;
			this.cb_output2.Text = "Output 2";
			this.cb_output2.UseVisualStyleBackColor = true;
			this.cb_output2.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// cb_counter_polling
			// 
			this.cb_counter_polling.AutoSize = true;
			this.cb_counter_polling.Location = new System.Drawing.Point(350, 378);
			this.cb_counter_polling.Name = "cb_counter_polling";
			this.cb_counter_polling.Size = new System.Drawing.Size(57, 17);
			this.cb_counter_polling.TabIndex = 67;
			this.cb_counter_polling.Text = "Polling";
			this.cb_counter_polling.UseVisualStyleBackColor = true;
			// 
			// ed_interval
			// 
			this.ed_interval.Location = new System.Drawing.Point(244, 376);
			this.ed_interval.Name = "ed_interval";
			this.ed_interval.Size = new System.Drawing.Size(100, 20);
			this.ed_interval.TabIndex = 66;
			this.ed_interval.Text = "250";
			this.ed_interval.TextChanged += new System.EventHandler(this.ed_interval_TextChanged);
			// 
			// Label7
			// 
			this.Label7.AutoSize = true;
			this.Label7.Location = new System.Drawing.Point(196, 379);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(42, 13);
			this.Label7.TabIndex = 19;
			this.Label7.Text = "Interval";
			// 
			// bt_counter_clear1
			// 
			this.bt_counter_clear1.Location = new System.Drawing.Point(412, 46);
			this.bt_counter_clear1.Name = "bt_counter_clear1";
			this.bt_counter_clear1.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear1.TabIndex = 9;
			this.bt_counter_clear1.Text = "Clear";
			this.bt_counter_clear1.UseVisualStyleBackColor = true;
			this.bt_counter_clear1.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read1
			// 
			this.bt_counter_read1.Location = new System.Drawing.Point(350, 46);
			this.bt_counter_read1.Name = "bt_counter_read1";
			this.bt_counter_read1.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read1.TabIndex = 8;
			this.bt_counter_read1.Text = "Read";
			this.bt_counter_read1.UseVisualStyleBackColor = true;
			this.bt_counter_read1.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// bt_counter_clear0
			// 
			this.bt_counter_clear0.Location = new System.Drawing.Point(412, 20);
			this.bt_counter_clear0.Name = "bt_counter_clear0";
			this.bt_counter_clear0.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clear0.TabIndex = 4;
			this.bt_counter_clear0.Text = "Clear";
			this.bt_counter_clear0.UseVisualStyleBackColor = true;
			this.bt_counter_clear0.Click += new System.EventHandler(this.bt_counter_clear_Click);
			// 
			// bt_counter_read0
			// 
			this.bt_counter_read0.Location = new System.Drawing.Point(350, 20);
			this.bt_counter_read0.Name = "bt_counter_read0";
			this.bt_counter_read0.Size = new System.Drawing.Size(56, 20);
			this.bt_counter_read0.TabIndex = 3;
			this.bt_counter_read0.Text = "Read";
			this.bt_counter_read0.UseVisualStyleBackColor = true;
			this.bt_counter_read0.Click += new System.EventHandler(this.bt_counter_read_Click);
			// 
			// bt_counter_clearall
			// 
			this.bt_counter_clearall.Location = new System.Drawing.Point(412, 341);
			this.bt_counter_clearall.Name = "bt_counter_clearall";
			this.bt_counter_clearall.Size = new System.Drawing.Size(65, 20);
			this.bt_counter_clearall.TabIndex = 63;
			this.bt_counter_clearall.Text = "Clear";
			this.bt_counter_clearall.UseVisualStyleBackColor = true;
			this.bt_counter_clearall.Click += new System.EventHandler(this.bt_counter_clearall_Click);
			// 
			// bt_conter_readall
			// 
			this.bt_conter_readall.Location = new System.Drawing.Point(350, 341);
			this.bt_conter_readall.Name = "bt_conter_readall";
			this.bt_conter_readall.Size = new System.Drawing.Size(56, 20);
			this.bt_conter_readall.TabIndex = 62;
			this.bt_conter_readall.Text = "Read";
			this.bt_conter_readall.UseVisualStyleBackColor = true;
			this.bt_conter_readall.Click += new System.EventHandler(this.bt_conter_readall_Click);
			// 
			// Label6
			// 
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(181, 345);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(57, 13);
			this.Label6.TabIndex = 12;
			this.Label6.Text = "Counter all";
			// 
			// ed_counter1
			// 
			this.ed_counter1.Location = new System.Drawing.Point(244, 46);
			this.ed_counter1.Name = "ed_counter1";
			this.ed_counter1.Size = new System.Drawing.Size(100, 20);
			this.ed_counter1.TabIndex = 7;
			// 
			// ed_counter0
			// 
			this.ed_counter0.Location = new System.Drawing.Point(244, 20);
			this.ed_counter0.Name = "ed_counter0";
			this.ed_counter0.Size = new System.Drawing.Size(100, 20);
			this.ed_counter0.TabIndex = 2;
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(185, 49);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(53, 13);
			this.Label5.TabIndex = 9;
			this.Label5.Text = "Counter 1";
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(185, 23);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(53, 13);
			this.Label4.TabIndex = 8;
			this.Label4.Text = "Counter 0";
			// 
			// cb_input_polling
			// 
			this.cb_input_polling.AutoSize = true;
			this.cb_input_polling.Location = new System.Drawing.Point(93, 378);
			this.cb_input_polling.Name = "cb_input_polling";
			this.cb_input_polling.Size = new System.Drawing.Size(57, 17);
			this.cb_input_polling.TabIndex = 65;
			this.cb_input_polling.Text = "Polling";
			this.cb_input_polling.UseVisualStyleBackColor = true;
			// 
			// cb_output_polling
			// 
			this.cb_output_polling.AutoSize = true;
			this.cb_output_polling.Location = new System.Drawing.Point(12, 378);
			this.cb_output_polling.Name = "cb_output_polling";
			this.cb_output_polling.Size = new System.Drawing.Size(57, 17);
			this.cb_output_polling.TabIndex = 64;
			this.cb_output_polling.Text = "Polling";
			this.cb_output_polling.UseVisualStyleBackColor = true;
			// 
			// bt_inputs_read
			// 
			this.bt_inputs_read.Location = new System.Drawing.Point(90, 341);
			this.bt_inputs_read.Name = "bt_inputs_read";
			this.bt_inputs_read.Size = new System.Drawing.Size(75, 20);
			this.bt_inputs_read.TabIndex = 61;
			this.bt_inputs_read.Text = "Read all";
			this.bt_inputs_read.UseVisualStyleBackColor = true;
			this.bt_inputs_read.Click += new System.EventHandler(this.bt_inputs_read_Click);
			// 
			// bt_outputs_read
			// 
			this.bt_outputs_read.Location = new System.Drawing.Point(10, 341);
			this.bt_outputs_read.Name = "bt_outputs_read";
			this.bt_outputs_read.Size = new System.Drawing.Size(75, 20);
			this.bt_outputs_read.TabIndex = 60;
			this.bt_outputs_read.Text = "Read all";
			this.bt_outputs_read.UseVisualStyleBackColor = true;
			this.bt_outputs_read.Click += new System.EventHandler(this.bt_outputs_read_Click);
			// 
			// cb_input1
			// 
			this.cb_input1.AutoSize = true;
			this.cb_input1.Location = new System.Drawing.Point(93, 49);
			this.cb_input1.Name = "cb_input1";
			this.cb_input1.Size = new System.Drawing.Size(59, 17);
			this.cb_input1.TabIndex = 6;
			this.cb_input1.Text = "Input 1";
			this.cb_input1.UseVisualStyleBackColor = true;
			// 
			// cb_input0
			// 
			this.cb_input0.AutoSize = true;
			this.cb_input0.Location = new System.Drawing.Point(93, 22);
			this.cb_input0.Name = "cb_input0";
			this.cb_input0.Size = new System.Drawing.Size(59, 17);
			this.cb_input0.TabIndex = 1;
			this.cb_input0.Text = "Input 0";
			this.cb_input0.UseVisualStyleBackColor = true;
			// 
			// cb_output1
			// 
			this.cb_output1.AutoSize = true;
			this.cb_output1.Location = new System.Drawing.Point(12, 49);
			this.cb_output1.Name = "cb_output1";
			this.cb_output1.Size = new System.Drawing.Size(67, 17);
			this.cb_output1.TabIndex = 5;
			this.cb_output1.Text = "Output 1";
			this.cb_output1.UseVisualStyleBackColor = true;
			this.cb_output1.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// cb_output0
			// 
			this.cb_output0.AutoSize = true;
			this.cb_output0.Location = new System.Drawing.Point(12, 22);
			this.cb_output0.Name = "cb_output0";
			this.cb_output0.Size = new System.Drawing.Size(67, 17);
			this.cb_output0.TabIndex = 0;
			this.cb_output0.Text = "Output 0";
			this.cb_output0.UseVisualStyleBackColor = true;
			this.cb_output0.Click += new System.EventHandler(this.cb_output_Click);
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(261, 20);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(53, 13);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "Password";
			// 
			// ed_Port
			// 
			this.ed_Port.Location = new System.Drawing.Point(158, 36);
			this.ed_Port.Name = "ed_Port";
			this.ed_Port.Size = new System.Drawing.Size(100, 20);
			this.ed_Port.TabIndex = 1;
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.bt_listenstop);
			this.GroupBox2.Controls.Add(this.bt_listen);
			this.GroupBox2.Controls.Add(this.ed_Password);
			this.GroupBox2.Controls.Add(this.Label3);
			this.GroupBox2.Controls.Add(this.Label2);
			this.GroupBox2.Controls.Add(this.ed_Port);
			this.GroupBox2.Location = new System.Drawing.Point(12, 418);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(488, 69);
			this.GroupBox2.TabIndex = 8;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Connection Control";
			// 
			// sb_status
			// 
			this.sb_status.Name = "sb_status";
			this.sb_status.Size = new System.Drawing.Size(74, 17);
			this.sb_status.Text = "no connection";
			// 
			// Timer_polling
			// 
			this.Timer_polling.Enabled = true;
			this.Timer_polling.Interval = 250;
			this.Timer_polling.Tick += new System.EventHandler(this.Timer_polling_Tick);
			// 
			// StatusStrip1
			// 
			System.Windows.Forms.ToolStripItem[] StatusStrip1_Items0 = {this.sb_status};
			this.StatusStrip1.Items.AddRange(StatusStrip1_Items0);
			this.StatusStrip1.Location = new System.Drawing.Point(0, 502);
			this.StatusStrip1.Name = "StatusStrip1";
			this.StatusStrip1.Size = new System.Drawing.Size(515, 22);
			this.StatusStrip1.TabIndex = 6;
			this.StatusStrip1.Text = "StatusStrip1";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(515, 524);
			this.Controls.Add(this.gb_io);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.StatusStrip1);
			this.Name = "Form1";
			this.Text = "WEB-IO ASCII Server";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.gb_io.ResumeLayout(false);
			this.gb_io.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.StatusStrip1.ResumeLayout(false);
			this.StatusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			closeConnection();
		}

		/// <summary>
		/// Starts in the disconnected state: the I/O group and the Stop button stay disabled until
		/// a listener and a connection exist.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			gb_io.Enabled = false;
			bt_listenstop.Enabled = false;
			sb_status.Text = "no connection";
		}

		/// <summary>
		/// Runs on a thread-pool thread when a device connects, so every control change goes
		/// through Invoke or setStatus.
		/// </summary>
		private void callback_accept(IAsyncResult ar)
		{
			try 
			{
				// Accept the connection.
				TCP_Server = TCP_Listener.EndAccept(ar);
				setStatus("connected");
				// Swaps the Listen/Stop buttons and unlocks the I/O group before any reply can
				// arrive and write to those controls.
				this.Invoke(new DelegateSub(Listendisable));
				this.Invoke(new DelegateSub(controlsenable));

				// Each connection gets a fresh 512-byte buffer, which callback_receive decodes
				// whole and clears after each read.
				receiveBuffer = new byte[512];
				TCP_Server.BeginReceive(receiveBuffer,0,receiveBuffer.Length,SocketFlags.None,new AsyncCallback(callback_receive),TCP_Server);
			
				// read all outputs, on the UI thread that the password box belongs to
				this.Invoke(new EventHandler(bt_outputs_read_Click), this, EventArgs.Empty);

				// read all counters
				this.Invoke(new EventHandler(bt_conter_readall_Click), this, EventArgs.Empty);
				
			} 
			catch (ObjectDisposedException) 
			{
			}
			catch (Exception) 
			{
				// Any other failure goes through closeConnection, which also re-arms the accept
				// while restartListener is set.
				closeConnection();
				setStatus("Error while connecting!");
			}
		}

	 
		/// <summary>
		/// Receive loop: each completion is decoded and parsed on the UI thread, then the next
		/// receive is posted on the same buffer.
		/// </summary>
		private void callback_receive(IAsyncResult ar)
		{
			// Stays 0 unless EndReceive returns data, so a peer close, an exception or a missing
			// socket all end in closeConnection below.
			int recvBytes = 0;
			try 
			{
				if (TCP_Server != null && TCP_Server.Connected) 
				{
					recvBytes = TCP_Server.EndReceive(ar);
					// Decodes all 512 bytes, not just recvBytes, so the unused tail is NUL
					// characters. A zero-byte read yields only NULs, whose first character matches
					// no case in evaluateResponse.
					receiveString = Encoding.ASCII.GetString(receiveBuffer);
					Array.Clear(receiveBuffer,0,receiveBuffer.Length);
					// Invoke blocks until evaluateResponse returns, so receiveString is not
					// overwritten by the next completion while it is still being parsed.
					this.Invoke(new DelegateSub(evaluateResponse));
					// zero bytes: the device has closed, no further receive
					if (recvBytes > 0)
						TCP_Server.BeginReceive(receiveBuffer,0,receiveBuffer.Length,SocketFlags.None,new AsyncCallback(callback_receive),TCP_Server);
				}
			} 
			catch (Exception) 
			{
				setStatus("Error while receiving!");
			}
			if (recvBytes == 0) 
			{
				closeConnection();
			}
		}

		/// <summary>
		/// Called from the UI thread (closing, stop, listen failure) and from socket callbacks, so
		/// the status goes through setStatus and the group is disabled through Invoke.
		/// </summary>
		private void closeConnection()
		{
			try 
			{
				if (TCP_Server != null) 
				{
					// Shutdown is only tried on a connected socket. Close and the null reset
					// happen either way, so later checks see no connection.
					if (TCP_Server.Connected)
						TCP_Server.Shutdown(SocketShutdown.Both);
					TCP_Server.Close();
					TCP_Server = null;
				}
				setStatus("no connection");

				if (restartListener == true) 
				{
					// Re-arming the accept here is what lets a new device connect after the
					// previous one goes away.
					TCP_Listener.Listen(1);
					TCP_Listener.BeginAccept(new AsyncCallback(callback_accept),TCP_Listener);
				}
				this.Invoke(new DelegateSub(controlsdisable));
			} 
			catch (Exception) 
			{
				setStatus("Error while disconnecting!");
			}
		}

		// Socket callbacks hand the status to the UI thread, unless the form is closed.
		private void setStatus(string text)
		{
			// Without a window handle Invoke cannot marshal, so in that case the text is set
			// directly.
			if (this.InvokeRequired && this.IsHandleCreated)
				this.Invoke(new DelegateStatus(setStatus), text);
			else
				sb_status.Text = text;
		}

		private void Listendisable()
		{
			bt_listenstop.Enabled = true;
			bt_listen.Enabled = false;
		}

		private void listenenable()
		{
			bt_listenstop.Enabled = false;
			bt_listen.Enabled = true;
		}

		private void controlsenable()
		{
			gb_io.Enabled = true;
		}

		private void controlsdisable()
		{
			gb_io.Enabled = false;
		}

		/// <summary>
		/// Dispatches on the first character: 'c' for counters, 'i' for inputs, 'o' for outputs.
		/// Anything else is ignored. Controls are found by name, so the ed_counterN, cb_inputN and
		/// cb_outputN names must not change.
		/// </summary>
		private void evaluateResponse()
		{
			int i;
			int count, channel;
			char[] charSeparators = new char[] {';'};
			string[] resultArray = null;
			try 
			{
				switch (receiveString[0])
				{
					// If the first ';' is at index 7, the reply is treated as all counters, and
					// "counter;5;..." puts field 1 ("5") into ed_counter0. Otherwise the
					// characters from index 7 up to the ';' choose one channel, so "counter3;42"
					// sets ed_counter3 to 42.
					case 'c': 
						// evaluate counter response
						if (receiveString.IndexOf(";") == 7) 
						{
							// all counters
							resultArray = receiveString.Split(charSeparators);
							// Fields 1 to 12 map to counters 0 to 11. A reply with fewer fields
							// throws and ends in the catch below.
							for (i=0; i < 12; i++) 
							{
								((TextBox)this.Controls.Find("ed_counter"+i, true)[0]).Text = resultArray[i+1];
							}								
						} 
						else
						{
							// individual counter
							channel = int.Parse(receiveString.Substring(7, receiveString.IndexOf(";")-7));
							count = int.Parse(receiveString.Substring(receiveString.IndexOf(";")+1));

							((TextBox)this.Controls.Find("ed_counter"+channel, true)[0]).Text = count.ToString();
						} 
						break;

					// Four hex digits starting at index 6 hold the input bits. For example,
					// "input;0005" gives 5, which checks Input 0 and Input 2 and clears the rest.
					case 'i':
						// evaluate input response
						int inputs = Convert.ToInt16(receiveString.Substring(6, 4),16);

						for (i=0; i<12; i++) 
						{
							// Math.Pow(2,i) is the mask for bit i; only bits 0 to 11 are examined.
							if ((inputs & ((int)Math.Pow(2,i))) >0) 
							{
								((CheckBox)this.Controls.Find("cb_input"+i, true)[0]).Checked = true;
							}
							else
							{
								((CheckBox)this.Controls.Find("cb_input"+i, true)[0]).Checked = false;
							}
						}
						break;
			
					// Same as inputs, but the hex field starts at index 7. For example,
					// "output;0801" sets Output 0 and Output 11.
					case 'o':
						// evaluate output response
						int outputs = Convert.ToInt16(receiveString.Substring(7, 4),16);

						for (i=0; i<12; i++) 
						{
							if ((outputs & ((int)Math.Pow(2,i))) >0) 
							{
								((CheckBox)this.Controls.Find("cb_output"+i, true)[0]).Checked = true;
							}
							else
							{
								((CheckBox)this.Controls.Find("cb_output"+i, true)[0]).Checked = false;
							}
						}
						break;
				}
			} 
			catch (Exception) 
			{
				// A parse or lookup failure only sets the status; the connection stays open.
				sb_status.Text = "Error while receiving";
			}
		}

		private void ed_interval_TextChanged(object sender, System.EventArgs e)
		{
			int interval;
			// Text that is not a number, or is 0 or less, is ignored, so "abc" or "0" keeps the
			// timer's last valid interval.
			if (int.TryParse(ed_interval.Text, out interval) && interval > 0)
			{
				Timer_polling.Interval = interval;
			}
		}

		/// <summary>
		/// Sends synchronously on TCP_Server from the UI thread. With no connection the socket is
		/// null, the call throws, and only the status changes.
		/// </summary>
		private void sendCmd(string cmd)
		{
			byte[] bytes = null;
			try 
			{
				bytes = Encoding.ASCII.GetBytes(cmd);
				TCP_Server.Send(bytes,bytes.Length,SocketFlags.None);
			} 
			catch (Exception) 
			{
				setStatus("Error while sending command!");
			}
		}

		private void cb_output_Click(object sender, System.EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			int output;

			// The output number comes from the control name. "cb_output3" has 10 characters and
			// gives "3" from index 9; "cb_output11" gives "11".
			if (cb.Name.Length == 10) 
			{
				output = int.Parse(cb.Name.Substring(9,1));
			} 
			else
			{
				output = int.Parse(cb.Name.Substring(9,2));
			}

			// The box's check state chooses ON or OFF. The next output reply or poll rewrites the
			// boxes from the device's bits.
			if (cb.Checked)
			{
				sendCmd("GET /outputaccess" + output + "?PW=" + ed_Password.Text + "&State=ON&");
			} 
			else 
			{
				sendCmd("GET /outputaccess" + output + "?PW=" + ed_Password.Text + "&State=OFF&");
			}

		}

		/// <summary>
		/// Also invoked from callback_accept on connect; the reply is handled by the 'o' case of
		/// evaluateResponse.
		/// </summary>
		private void bt_outputs_read_Click(object sender, System.EventArgs e)
		{
			sendCmd("GET /output?PW=" + ed_Password.Text + "&");
		}

		private void bt_inputs_read_Click(object sender, System.EventArgs e)
		{
			sendCmd("GET /input?PW=" + ed_Password.Text + "&");
		}

		/// <summary>
		/// Also invoked on connect, and the all-counter reply fills all twelve counter boxes.
		/// </summary>
		private void bt_conter_readall_Click(object sender, System.EventArgs e)
		{
			sendCmd("GET /counter?PW=" + ed_Password.Text + "&");
		}

		private void bt_counter_clearall_Click(object sender, System.EventArgs e)
		{
			sendCmd("GET /counterclear?PW=" + ed_Password.Text + "&");
		}

		private void bt_counter_read_Click(object sender, System.EventArgs e)
		{
			// read one counter
			Button bt = (Button)sender;
			int channel;

			// "bt_counter_read5" has 16 characters and gives channel 5 from index 15;
			// "bt_counter_read10" gives 10.
			if (bt.Name.Length == 16) 
			{
				channel = int.Parse(bt.Name.Substring(15,1));
			} 
			else
			{
				channel = int.Parse(bt.Name.Substring(15,2));
			}

			sendCmd("GET /counter" + channel + "?PW=" + ed_Password.Text + "&");
        }

		private void bt_counter_clear_Click(object sender, System.EventArgs e)
		{
			// clear one counter
			Button bt = (Button)sender;
			int channel;

			// "bt_counter_clear5" has 17 characters and gives channel 5 from index 16; two-digit
			// names read two characters.
			if (bt.Name.Length == 17) 
			{
				channel = int.Parse(bt.Name.Substring(16,1));
			} 
			else
			{
				channel = int.Parse(bt.Name.Substring(16,2));
			}
			sendCmd("GET /counterclear" + channel + "?PW=" + ed_Password.Text + "&");
		}

		/// <summary>
		/// The timer runs from startup but only sends while a device is connected. Each checked
		/// Polling box adds one request per tick, so with all three checked at 250 ms each group is
		/// requested four times a second.
		/// </summary>
		private void Timer_polling_Tick(object sender, System.EventArgs e)
		{
			if (TCP_Server != null && TCP_Server.Connected)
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

		/// <summary>
		/// Binds to every IPv4 address on the given port with a backlog of one and starts the first
		/// accept. restartListener is set only after all of that succeeds.
		/// </summary>
		private void bt_listen_Click(object sender, System.EventArgs e)
		{
			IPEndPoint localEndPoint = null;

			// An empty port is rejected before any socket is made. Non-numeric or out-of-range
			// text throws inside the try.
			if (ed_Port.Text != "") 
			{
				try 
				{
					// Set up IPEndPoint for TCP_Listener.
					localEndPoint = new IPEndPoint(IPAddress.Any, int.Parse(ed_Port.Text));

					// Initialize listening socket.
					TCP_Listener = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);

					// Bind local endpoint to listening socket.
					TCP_Listener.Bind(localEndPoint);

					// Listen for incoming connection.
					TCP_Listener.Listen(1);

					// Setup callback function for incoming connection.
					TCP_Listener.BeginAccept(new AsyncCallback(callback_accept),TCP_Listener);

					this.Invoke(new DelegateSub(Listendisable));
					restartListener = true;
				} 
				catch (Exception) 
				{
					// a listener that could not bind or listen is closed again
					if (TCP_Listener != null)
						TCP_Listener.Close();
					// closeConnection writes "no connection" and disables the I/O group; the error
					// text set next replaces that status.
					closeConnection();
					sb_status.Text = "Error while starting listener!";
				}
			} 
			else 
			{
				sb_status.Text = "Port needed!";
			}
		}

		private void bt_listenstop_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Cleared first so that closeConnection does not call Listen and BeginAccept on
				// the listener closed next. Closing it ends any pending accept, whose callback
				// discards the ObjectDisposedException.
				restartListener = false;
				TCP_Listener.Close();
				closeConnection();
				listenenable();
			} 
			catch (Exception) 
			{
				sb_status.Text = "Error while stopping listener!";
			}
		}

		/// <summary>
		/// Signatures for Invoke: DelegateSub for the parameterless UI helpers, DelegateStatus for
		/// setStatus re-entering itself on the UI thread.
		/// </summary>
		delegate void DelegateSub();
		delegate void DelegateStatus(string text);
	}
}
