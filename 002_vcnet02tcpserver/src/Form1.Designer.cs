namespace vcnet02_tcp_server
{
 partial class Form1
 {
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if (disposing && components != null)
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
   this.label4 = new System.Windows.Forms.Label();
   this.label3 = new System.Windows.Forms.Label();
   this.label2 = new System.Windows.Forms.Label();
   this.bt_disconnect = new System.Windows.Forms.Button();
   this.bt_send = new System.Windows.Forms.Button();
   this.tb_port = new System.Windows.Forms.TextBox();
   this.bt_listen = new System.Windows.Forms.Button();
   this.statusStrip1 = new System.Windows.Forms.StatusStrip();
   this.sb_status = new System.Windows.Forms.ToolStripStatusLabel();
   this.tb_receive = new System.Windows.Forms.TextBox();
   this.cb_CRLF = new System.Windows.Forms.CheckBox();
   this.tb_send = new System.Windows.Forms.TextBox();
   this.statusStrip1.SuspendLayout();
   this.SuspendLayout();
   //
   // label4
   //
   this.label4.AutoSize = true;
   this.label4.Location = new System.Drawing.Point(12, 86);
   this.label4.Name = "label4";
   this.label4.Size = new System.Drawing.Size(71, 13);
   this.label4.TabIndex = 23;
   this.label4.Text = "Receive Text";
   //
   // label3
   //
   this.label3.AutoSize = true;
   this.label3.Location = new System.Drawing.Point(12, 45);
   this.label3.Name = "label3";
   this.label3.Size = new System.Drawing.Size(56, 13);
   this.label3.TabIndex = 22;
   this.label3.Text = "Send Text";
   //
   // label2
   //
   this.label2.AutoSize = true;
   this.label2.Location = new System.Drawing.Point(226, 4);
   this.label2.Name = "label2";
   this.label2.Size = new System.Drawing.Size(29, 13);
   this.label2.TabIndex = 21;
   this.label2.Text = "Port:";
   //
   // bt_disconnect
   //
   this.bt_disconnect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
   this.bt_disconnect.Location = new System.Drawing.Point(295, 205);
   this.bt_disconnect.Name = "bt_disconnect";
   this.bt_disconnect.Size = new System.Drawing.Size(85, 25);
   this.bt_disconnect.TabIndex = 20;
   this.bt_disconnect.Text = "Disconnect";
   this.bt_disconnect.UseVisualStyleBackColor = true;
   this.bt_disconnect.Enabled = false;
   this.bt_disconnect.Click += new System.EventHandler(this.bt_disconnect_Click);
   //
   // bt_send
   //
   this.bt_send.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
   this.bt_send.Location = new System.Drawing.Point(295, 59);
   this.bt_send.Name = "bt_send";
   this.bt_send.Size = new System.Drawing.Size(85, 25);
   this.bt_send.TabIndex = 19;
   this.bt_send.Text = "Send";
   this.bt_send.UseVisualStyleBackColor = true;
   this.bt_send.Enabled = false;
   this.bt_send.Click += new System.EventHandler(this.bt_send_Click);
   //
   // tb_port
   //
   this.tb_port.Location = new System.Drawing.Point(227, 20);
   this.tb_port.Name = "tb_port";
   this.tb_port.Size = new System.Drawing.Size(53, 20);
   this.tb_port.TabIndex = 14;
   this.tb_port.Text = "8000";
   //
   // bt_listen
   //
   this.bt_listen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
   this.bt_listen.Location = new System.Drawing.Point(295, 17);
   this.bt_listen.Name = "bt_listen";
   this.bt_listen.Size = new System.Drawing.Size(85, 25);
   this.bt_listen.TabIndex = 24;
   this.bt_listen.Text = "Listen";
   this.bt_listen.UseVisualStyleBackColor = true;
   this.bt_listen.Click += new System.EventHandler(this.bt_listen_Click);
   //
   // statusStrip1
   //
   this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
   {
    this.sb_status});
   this.statusStrip1.Location = new System.Drawing.Point(0, 251);
   this.statusStrip1.Name = "statusStrip1";
   this.statusStrip1.Size = new System.Drawing.Size(392, 22);
   this.statusStrip1.TabIndex = 18;
   this.statusStrip1.Text = "statusStrip1";
   //
   // sb_status
   //
   this.sb_status.Name = "sb_status";
   this.sb_status.Size = new System.Drawing.Size(76, 17);
   this.sb_status.Text = "not connected";
   //
   // tb_receive
   //
   this.tb_receive.Anchor = (System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
   | System.Windows.Forms.AnchorStyles.Left)
   | System.Windows.Forms.AnchorStyles.Right)));
   this.tb_receive.Location = new System.Drawing.Point(14, 102);
   this.tb_receive.Multiline = true;
   this.tb_receive.Name = "tb_receive";
   this.tb_receive.ScrollBars = System.Windows.Forms.ScrollBars.Both;
   this.tb_receive.Size = new System.Drawing.Size(266, 128);
   this.tb_receive.TabIndex = 17;
   //
   // cb_CRLF
   //
   this.cb_CRLF.AutoSize = true;
   this.cb_CRLF.Location = new System.Drawing.Point(227, 64);
   this.cb_CRLF.Name = "cb_CRLF";
   this.cb_CRLF.Size = new System.Drawing.Size(53, 17);
   this.cb_CRLF.TabIndex = 16;
   this.cb_CRLF.Text = "CRLF";
   this.cb_CRLF.UseVisualStyleBackColor = true;
   //
   // tb_send
   //
   this.tb_send.Location = new System.Drawing.Point(14, 61);
   this.tb_send.Name = "tb_send";
   this.tb_send.Size = new System.Drawing.Size(207, 20);
   this.tb_send.TabIndex = 15;
   this.tb_send.Text = "Message from Server";
   //
   // Form1
   //
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.ClientSize = new System.Drawing.Size(392, 273);
   this.Controls.Add(this.label4);
   this.Controls.Add(this.label3);
   this.Controls.Add(this.label2);
   this.Controls.Add(this.bt_disconnect);
   this.Controls.Add(this.bt_send);
   this.Controls.Add(this.tb_port);
   this.Controls.Add(this.bt_listen);
   this.Controls.Add(this.statusStrip1);
   this.Controls.Add(this.tb_receive);
   this.Controls.Add(this.cb_CRLF);
   this.Controls.Add(this.tb_send);
   this.Name = "Form1";
   this.Text = "Form1";
   this.statusStrip1.ResumeLayout(false);
   this.statusStrip1.PerformLayout();
   this.ResumeLayout(false);
   this.PerformLayout();
  }

  private System.Windows.Forms.Label label4;

  private System.Windows.Forms.Label label3;

  private System.Windows.Forms.Label label2;

  private System.Windows.Forms.Button bt_disconnect;

  private System.Windows.Forms.Button bt_send;

  private System.Windows.Forms.TextBox tb_port;

  private System.Windows.Forms.Button bt_listen;

  private System.Windows.Forms.StatusStrip statusStrip1;

  private System.Windows.Forms.ToolStripStatusLabel sb_status;

  private System.Windows.Forms.TextBox tb_receive;

  private System.Windows.Forms.CheckBox cb_CRLF;

  private System.Windows.Forms.TextBox tb_send;
 }
}
