namespace vcnet31_webioclient
{
    partial class Form1
    {
        internal System.Windows.Forms.CheckBox cb_counter_polling;
        internal System.Windows.Forms.TextBox ed_interval;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Timer Timer_polling;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.GroupBox gb_io;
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
        internal System.Windows.Forms.TextBox ed_ip;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.Button bt_disconnect;
        internal System.Windows.Forms.Button bt_connect;
        internal System.Windows.Forms.TextBox ed_Password;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox ed_Port;
        internal System.Windows.Forms.StatusStrip StatusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel sb_status;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cb_counter_polling = new System.Windows.Forms.CheckBox();
            this.ed_interval = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Timer_polling = new System.Windows.Forms.Timer(this.components);
            this.Label7 = new System.Windows.Forms.Label();
            this.gb_io = new System.Windows.Forms.GroupBox();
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
            this.ed_ip = new System.Windows.Forms.TextBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.bt_disconnect = new System.Windows.Forms.Button();
            this.bt_connect = new System.Windows.Forms.Button();
            this.ed_Password = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.ed_Port = new System.Windows.Forms.TextBox();
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sb_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.gb_io.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.StatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_counter_polling
            // 
            this.cb_counter_polling.AutoSize = true;
            this.cb_counter_polling.Location = new System.Drawing.Point(359, 123);
            this.cb_counter_polling.Name = "cb_counter_polling";
            this.cb_counter_polling.Size = new System.Drawing.Size(57, 17);
            this.cb_counter_polling.TabIndex = 21;
            this.cb_counter_polling.Text = "Polling";
            this.cb_counter_polling.UseVisualStyleBackColor = true;
            // 
            // ed_interval
            // 
            this.ed_interval.Location = new System.Drawing.Point(244, 121);
            this.ed_interval.Name = "ed_interval";
            this.ed_interval.Size = new System.Drawing.Size(100, 20);
            this.ed_interval.TabIndex = 20;
            this.ed_interval.Text = "250";
            this.ed_interval.TextChanged += new System.EventHandler(this.ed_interval_TextChanged);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(11, 20);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "IP-Address";
            // 
            // Timer_polling
            // 
            this.Timer_polling.Enabled = true;
            this.Timer_polling.Interval = 250;
            this.Timer_polling.Tick += new System.EventHandler(this.Timer_polling_Tick);
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(196, 124);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(42, 13);
            this.Label7.TabIndex = 19;
            this.Label7.Text = "Interval";
            // 
            // gb_io
            // 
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
            this.gb_io.Location = new System.Drawing.Point(12, 3);
            this.gb_io.Name = "gb_io";
            this.gb_io.Size = new System.Drawing.Size(488, 153);
            this.gb_io.TabIndex = 7;
            this.gb_io.TabStop = false;
            this.gb_io.Text = "Input/Output Control";
            // 
            // bt_counter_clear1
            // 
            this.bt_counter_clear1.Location = new System.Drawing.Point(412, 45);
            this.bt_counter_clear1.Name = "bt_counter_clear1";
            this.bt_counter_clear1.Size = new System.Drawing.Size(65, 20);
            this.bt_counter_clear1.TabIndex = 18;
            this.bt_counter_clear1.Text = "Clear";
            this.bt_counter_clear1.UseVisualStyleBackColor = true;
            this.bt_counter_clear1.Click += new System.EventHandler(this.bt_counter_clear_Click);
            // 
            // bt_counter_read1
            // 
            this.bt_counter_read1.Location = new System.Drawing.Point(350, 46);
            this.bt_counter_read1.Name = "bt_counter_read1";
            this.bt_counter_read1.Size = new System.Drawing.Size(56, 20);
            this.bt_counter_read1.TabIndex = 17;
            this.bt_counter_read1.Text = "Read";
            this.bt_counter_read1.UseVisualStyleBackColor = true;
            this.bt_counter_read1.Click += new System.EventHandler(this.bt_counter_read_Click);
            // 
            // bt_counter_clear0
            // 
            this.bt_counter_clear0.Location = new System.Drawing.Point(412, 20);
            this.bt_counter_clear0.Name = "bt_counter_clear0";
            this.bt_counter_clear0.Size = new System.Drawing.Size(65, 19);
            this.bt_counter_clear0.TabIndex = 16;
            this.bt_counter_clear0.Text = "Clear";
            this.bt_counter_clear0.UseVisualStyleBackColor = true;
            this.bt_counter_clear0.Click += new System.EventHandler(this.bt_counter_clear_Click);
            // 
            // bt_counter_read0
            // 
            this.bt_counter_read0.Location = new System.Drawing.Point(350, 20);
            this.bt_counter_read0.Name = "bt_counter_read0";
            this.bt_counter_read0.Size = new System.Drawing.Size(56, 20);
            this.bt_counter_read0.TabIndex = 15;
            this.bt_counter_read0.Text = "Read";
            this.bt_counter_read0.UseVisualStyleBackColor = true;
            this.bt_counter_read0.Click += new System.EventHandler(this.bt_counter_read_Click);
            // 
            // bt_counter_clearall
            // 
            this.bt_counter_clearall.Location = new System.Drawing.Point(412, 73);
            this.bt_counter_clearall.Name = "bt_counter_clearall";
            this.bt_counter_clearall.Size = new System.Drawing.Size(65, 20);
            this.bt_counter_clearall.TabIndex = 14;
            this.bt_counter_clearall.Text = "Clear";
            this.bt_counter_clearall.UseVisualStyleBackColor = true;
            this.bt_counter_clearall.Click += new System.EventHandler(this.bt_counter_clearall_Click);
            // 
            // bt_conter_readall
            // 
            this.bt_conter_readall.Location = new System.Drawing.Point(350, 73);
            this.bt_conter_readall.Name = "bt_conter_readall";
            this.bt_conter_readall.Size = new System.Drawing.Size(56, 20);
            this.bt_conter_readall.TabIndex = 13;
            this.bt_conter_readall.Text = "Read";
            this.bt_conter_readall.UseVisualStyleBackColor = true;
            this.bt_conter_readall.Click += new System.EventHandler(this.bt_conter_readall_Click);
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(181, 77);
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
            this.ed_counter1.TabIndex = 11;
            // 
            // ed_counter0
            // 
            this.ed_counter0.Location = new System.Drawing.Point(244, 20);
            this.ed_counter0.Name = "ed_counter0";
            this.ed_counter0.Size = new System.Drawing.Size(100, 20);
            this.ed_counter0.TabIndex = 10;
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
            this.cb_input_polling.Location = new System.Drawing.Point(93, 123);
            this.cb_input_polling.Name = "cb_input_polling";
            this.cb_input_polling.Size = new System.Drawing.Size(57, 17);
            this.cb_input_polling.TabIndex = 7;
            this.cb_input_polling.Text = "Polling";
            this.cb_input_polling.UseVisualStyleBackColor = true;
            // 
            // cb_output_polling
            // 
            this.cb_output_polling.AutoSize = true;
            this.cb_output_polling.Location = new System.Drawing.Point(12, 123);
            this.cb_output_polling.Name = "cb_output_polling";
            this.cb_output_polling.Size = new System.Drawing.Size(57, 17);
            this.cb_output_polling.TabIndex = 6;
            this.cb_output_polling.Text = "Polling";
            this.cb_output_polling.UseVisualStyleBackColor = true;
            // 
            // bt_inputs_read
            // 
            this.bt_inputs_read.Location = new System.Drawing.Point(90, 73);
            this.bt_inputs_read.Name = "bt_inputs_read";
            this.bt_inputs_read.Size = new System.Drawing.Size(75, 20);
            this.bt_inputs_read.TabIndex = 5;
            this.bt_inputs_read.Text = "Read all";
            this.bt_inputs_read.UseVisualStyleBackColor = true;
            this.bt_inputs_read.Click += new System.EventHandler(this.bt_inputs_read_Click);
            // 
            // bt_outputs_read
            // 
            this.bt_outputs_read.Location = new System.Drawing.Point(10, 73);
            this.bt_outputs_read.Name = "bt_outputs_read";
            this.bt_outputs_read.Size = new System.Drawing.Size(75, 20);
            this.bt_outputs_read.TabIndex = 4;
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
            this.cb_input1.TabIndex = 3;
            this.cb_input1.Text = "Input 1";
            this.cb_input1.UseVisualStyleBackColor = true;
            // 
            // cb_input0
            // 
            this.cb_input0.AutoSize = true;
            this.cb_input0.Location = new System.Drawing.Point(93, 22);
            this.cb_input0.Name = "cb_input0";
            this.cb_input0.Size = new System.Drawing.Size(59, 17);
            this.cb_input0.TabIndex = 2;
            this.cb_input0.Text = "Input 0";
            this.cb_input0.UseVisualStyleBackColor = true;
            // 
            // cb_output1
            // 
            this.cb_output1.AutoSize = true;
            this.cb_output1.Location = new System.Drawing.Point(12, 49);
            this.cb_output1.Name = "cb_output1";
            this.cb_output1.Size = new System.Drawing.Size(67, 17);
            this.cb_output1.TabIndex = 1;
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
            // ed_ip
            // 
            this.ed_ip.Location = new System.Drawing.Point(12, 36);
            this.ed_ip.Name = "ed_ip";
            this.ed_ip.Size = new System.Drawing.Size(140, 20);
            this.ed_ip.TabIndex = 0;
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.bt_disconnect);
            this.GroupBox2.Controls.Add(this.bt_connect);
            this.GroupBox2.Controls.Add(this.ed_Password);
            this.GroupBox2.Controls.Add(this.Label3);
            this.GroupBox2.Controls.Add(this.Label2);
            this.GroupBox2.Controls.Add(this.ed_Port);
            this.GroupBox2.Controls.Add(this.Label1);
            this.GroupBox2.Controls.Add(this.ed_ip);
            this.GroupBox2.Location = new System.Drawing.Point(12, 162);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(488, 69);
            this.GroupBox2.TabIndex = 8;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Connection Control";
            // 
            // bt_disconnect
            // 
            this.bt_disconnect.Location = new System.Drawing.Point(402, 36);
            this.bt_disconnect.Name = "bt_disconnect";
            this.bt_disconnect.Size = new System.Drawing.Size(75, 20);
            this.bt_disconnect.TabIndex = 7;
            this.bt_disconnect.Text = "Disconnect";
            this.bt_disconnect.UseVisualStyleBackColor = true;
            this.bt_disconnect.Click += new System.EventHandler(this.bt_disconnect_Click);
            // 
            // bt_connect
            // 
            this.bt_connect.Location = new System.Drawing.Point(402, 13);
            this.bt_connect.Name = "bt_connect";
            this.bt_connect.Size = new System.Drawing.Size(75, 20);
            this.bt_connect.TabIndex = 6;
            this.bt_connect.Text = "Connect";
            this.bt_connect.UseVisualStyleBackColor = true;
            this.bt_connect.Click += new System.EventHandler(this.bt_connect_Click);
            // 
            // ed_Password
            // 
            this.ed_Password.Location = new System.Drawing.Point(264, 36);
            this.ed_Password.Name = "ed_Password";
            this.ed_Password.Size = new System.Drawing.Size(132, 20);
            this.ed_Password.TabIndex = 5;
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
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(155, 20);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(26, 13);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Port";
            // 
            // ed_Port
            // 
            this.ed_Port.Location = new System.Drawing.Point(158, 36);
            this.ed_Port.Name = "ed_Port";
            this.ed_Port.Size = new System.Drawing.Size(100, 20);
            this.ed_Port.TabIndex = 2;
            // 
            // StatusStrip1
            // 
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sb_status});
            this.StatusStrip1.Location = new System.Drawing.Point(0, 247);
            this.StatusStrip1.Name = "StatusStrip1";
            this.StatusStrip1.Size = new System.Drawing.Size(511, 22);
            this.StatusStrip1.TabIndex = 6;
            this.StatusStrip1.Text = "StatusStrip1";
            // 
            // sb_status
            // 
            this.sb_status.Name = "sb_status";
            this.sb_status.Size = new System.Drawing.Size(74, 17);
            this.sb_status.Text = "no connection";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 269);
            this.Controls.Add(this.gb_io);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.StatusStrip1);
            this.Name = "Form1";
            this.Text = "WEB-IO ASCII Client";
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
    }
}
