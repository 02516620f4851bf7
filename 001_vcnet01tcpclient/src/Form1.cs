/*
 * Runs a small TCP client window. Connect parses the typed IPv4 address and port and starts an
 * asynchronous connect. Its callback enables Send and Disconnect and starts a receive loop. Each
 * receive appends its bytes as ASCII text to the receive box and posts the next read into the
 * shared buffer, until a read returns zero or fails. Send encodes the send box as ASCII, with CR
 * LF if the checkbox is ticked, and posts it on the same socket. Callbacks run off the UI thread,
 * so their control changes go through SetText, SetStatus and SetButtons, which marshal back with
 * Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace vcnet01_tcp_client
{
	public class Form1 : System.Windows.Forms.Form
	{
		// Fields
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bt_disconnect;
		private System.Windows.Forms.Button bt_send;
		private System.Windows.Forms.Button bt_connect;
		private System.Windows.Forms.TextBox tb_ip;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ToolStripStatusLabel sb_status;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.TextBox tb_receive;
		private System.Windows.Forms.CheckBox cb_CRLF;
		private System.Windows.Forms.TextBox tb_send;
		private System.Windows.Forms.TextBox tb_port;
		private System.ComponentModel.Container components;
		private System.Net.Sockets.Socket client;
		private System.Byte[] buffer;
		
		// Constructors
		public Form1()
		{
			// If InitializeComponent throws, the finally disposes the half-built form before the
			// exception leaves the constructor.
			bool initialized = false;
			try
			{
				this.InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}
		
		// Methods
		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bt_disconnect = new System.Windows.Forms.Button();
			this.bt_send = new System.Windows.Forms.Button();
			this.bt_connect = new System.Windows.Forms.Button();
			this.tb_ip = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.sb_status = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tb_receive = new System.Windows.Forms.TextBox();
			this.cb_CRLF = new System.Windows.Forms.CheckBox();
			this.tb_send = new System.Windows.Forms.TextBox();
			this.tb_port = new System.Windows.Forms.TextBox();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 13);
			this.label3.TabIndex = 24;
			this.label3.Text = "Send Text";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(218, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 23;
			this.label2.Text = "Port:";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 22;
			this.label1.Text = "IP Address:";
			this.bt_disconnect.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
			this.bt_disconnect.Location = new System.Drawing.Point(291, 206);
			this.bt_disconnect.Name = "bt_disconnect";
			this.bt_disconnect.Size = new System.Drawing.Size(85, 25);
			this.bt_disconnect.TabIndex = 21;
			this.bt_disconnect.Text = "Disconnect";
			this.bt_disconnect.UseVisualStyleBackColor = true;
			this.bt_disconnect.Enabled = false;
			this.bt_disconnect.Click += new System.EventHandler(this.bt_disconnect_Click);
			this.bt_send.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
			this.bt_send.Location = new System.Drawing.Point(291, 65);
			this.bt_send.Name = "bt_send";
			this.bt_send.Size = new System.Drawing.Size(85, 24);
			this.bt_send.TabIndex = 20;
			this.bt_send.Text = "Send";
			this.bt_send.UseVisualStyleBackColor = true;
			this.bt_send.Enabled = false;
			this.bt_send.Click += new System.EventHandler(this.bt_send_Click);
			this.bt_connect.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
			this.bt_connect.Location = new System.Drawing.Point(291, 19);
			this.bt_connect.Name = "bt_connect";
			this.bt_connect.Size = new System.Drawing.Size(85, 22);
			this.bt_connect.TabIndex = 19;
			this.bt_connect.Text = "Connect";
			this.bt_connect.UseVisualStyleBackColor = true;
			this.bt_connect.Click += new System.EventHandler(this.bt_connect_Click);
			this.tb_ip.Location = new System.Drawing.Point(15, 21);
			this.tb_ip.Name = "tb_ip";
			this.tb_ip.Size = new System.Drawing.Size(198, 20);
			this.tb_ip.TabIndex = 13;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 87);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(71, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "Receive Text";
			this.sb_status.Name = "sb_status";
			this.sb_status.Size = new System.Drawing.Size(76, 17);
			this.sb_status.Text = "not connected";
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.sb_status });
			this.statusStrip1.Location = new System.Drawing.Point(0, 244);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(391, 22);
			this.statusStrip1.TabIndex = 18;
			this.statusStrip1.Text = "statusStrip1";
			this.tb_receive.Anchor = ((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Top;
			this.tb_receive.Location = new System.Drawing.Point(14, 103);
			this.tb_receive.Multiline = true;
			this.tb_receive.Name = "tb_receive";
			this.tb_receive.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tb_receive.Size = new System.Drawing.Size(257, 128);
			this.tb_receive.TabIndex = 17;
			this.cb_CRLF.AutoSize = true;
			this.cb_CRLF.Location = new System.Drawing.Point(218, 65);
			this.cb_CRLF.Name = "cb_CRLF";
			this.cb_CRLF.Size = new System.Drawing.Size(53, 17);
			this.cb_CRLF.TabIndex = 16;
			this.cb_CRLF.Text = "CRLF";
			this.cb_CRLF.UseVisualStyleBackColor = true;
			this.tb_send.Location = new System.Drawing.Point(14, 62);
			this.tb_send.Name = "tb_send";
			this.tb_send.Size = new System.Drawing.Size(198, 20);
			this.tb_send.TabIndex = 15;
			this.tb_send.Text = "Message from client";
			this.tb_port.Location = new System.Drawing.Point(218, 21);
			this.tb_port.Name = "tb_port";
			this.tb_port.Size = new System.Drawing.Size(53, 20);
			this.tb_port.TabIndex = 14;
			this.tb_port.Text = "8000";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(391, 266);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bt_disconnect);
			this.Controls.Add(this.bt_send);
			this.Controls.Add(this.bt_connect);
			this.Controls.Add(this.tb_ip);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.tb_receive);
			this.Controls.Add(this.cb_CRLF);
			this.Controls.Add(this.tb_send);
			this.Controls.Add(this.tb_port);
			this.Name = "Form1";
			this.Text = "TCP Client";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private void bt_connect_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (this.tb_ip.Text != "" && this.tb_port.Text != "")
				{
					// Each connect makes a fresh 512-byte buffer and a new socket. That buffer is
					// shared by every receive callback of the connection.
					this.buffer = new System.Byte[512];
					this.client = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
					System.Net.IPAddress address = System.Net.IPAddress.Parse(this.tb_ip.Text);
					int port = int.Parse(this.tb_port.Text);
					System.Net.IPEndPoint endPoint = new System.Net.IPEndPoint(address, port);
					// The socket travels as the async state, so the callback ends the connect on
					// the same object. Connect is disabled at once, so a second attempt can't
					// start while this one is pending.
					this.client.BeginConnect(endPoint, new System.AsyncCallback(this.connectCallback), this.client);
					this.bt_connect.Enabled = false;
				}
				else
				{
					this.sb_status.Text = "IP and Port needed!";
				}
			}
			catch (System.Exception)
			{
				// A malformed address or port lands here too; the socket made for it is closed.
				if (this.client != null)
				{
					this.client.Close();
				}
				this.sb_status.Text = "Connection not possible!";
			}
		}
		
		private void connectCallback(System.IAsyncResult iar)
		{
			try
			{
				this.client = (System.Net.Sockets.Socket) iar.AsyncState;
				this.client.EndConnect(iar);
				this.SetStatus("Connected!");
				// The arguments follow SetButtons' order: Connect off, Send on, Disconnect on.
				this.SetButtons(false, true, true);
				// The first read asks for at most 255 bytes of the 512-byte buffer; later reads in
				// receiveCallback offer the whole buffer.
				this.client.BeginReceive(this.buffer, 0, 0xff, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(this.receiveCallback), this.client);
			}
			catch (System.Exception)
			{
				// A failed connect takes the full disconnect path, which re-enables Connect and
				// closes the socket.
				this.disconnect();
				this.SetStatus("Error while connecting!");
			}
		}
		
		private void sendCallback(System.IAsyncResult iar)
		{
			System.Net.Sockets.Socket socket = null;
			try
			{
				socket = (System.Net.Sockets.Socket) iar.AsyncState;
				// EndSend raises any send failure as an exception; the byte count it returns is
				// not used.
				socket.EndSend(iar);
			}
			catch (System.Exception)
			{
				this.SetStatus("Error while sending");
			}
		}
		
		private void receiveCallback(System.IAsyncResult iar)
		{
			string text = null;
			int bytesRead;
			try
			{
				// EndReceive returns 0 when the remote side has closed. A 12-byte reply gives 12:
				// those 12 characters are shown and another read is posted.
				bytesRead = this.client.EndReceive(iar);
				text = System.Text.Encoding.ASCII.GetString(this.buffer, 0, bytesRead);
				this.SetText(text);
				// The buffer is zeroed before it is reused for the next read.
				System.Array.Clear(this.buffer, 0, this.buffer.Length);
				if (bytesRead > 0)
				{
					this.client.BeginReceive(this.buffer, 0, this.buffer.Length, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(this.receiveCallback), this.client);
				}
			}
			catch (System.Exception)
			{
				// Any receive failure is handled like a zero-byte read.
				bytesRead = 0;
			}
			// Disconnect runs only while the socket still reports connected.
			if ((bytesRead == 0) && this.client.Connected)
			{
				this.disconnect();
			}
		}
		
		private void disconnect()
		{
			try
			{
				// The buttons go back to the disconnected state first, so they stay that way even
				// if Close throws.
				this.SetButtons(true, false, false);
				// Shutdown is called only on a connected socket; Close runs either way.
				if (this.client.Connected)
				{
					this.client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
				}
				this.client.Close();
				this.SetStatus("not connected");
			}
			catch (System.Exception)
			{
				this.SetStatus("Not able to disconnect");
			}
		}
		
		private void bt_send_Click(System.Object sender, System.EventArgs e)
		{
			System.Byte[] data = null;
			if (this.cb_CRLF.Checked)
			{
				// CR LF as the checkbox label says, whatever the platform's NewLine is.
				data = System.Text.Encoding.ASCII.GetBytes(this.tb_send.Text + "\r\n");
			}
			else
			{
				data = System.Text.Encoding.ASCII.GetBytes(this.tb_send.Text);
			}
			// Send is enabled only after a successful connect. Completion or failure is reported
			// in sendCallback.
			this.client.BeginSend(data, 0, data.Length, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(this.sendCallback), this.client);
		}
		
		private void SetText(string receivetext)
		{
			if (this.InvokeRequired)
			{
				// On a socket thread, the method re-enters itself on the UI thread through Invoke,
				// which blocks until the update is done.
				this.Invoke(new Form1.DelegateSetText(this.SetText), new System.Object[] { receivetext });
			}
			else
			{
				// Received text is appended, so chunks split across reads join up in the box.
				this.tb_receive.Text = this.tb_receive.Text + receivetext;
			}
		}
		
		private void SetStatus(string statustext)
		{
			// Like SetText; once the form is closed it has no window left to invoke on.
			if (this.InvokeRequired && this.IsHandleCreated)
			{
				this.Invoke(new Form1.DelegateSetText(this.SetStatus), new System.Object[] { statustext });
			}
			else
			{
				this.sb_status.Text = statustext;
			}
		}
		
		private void SetButtons(bool connectbt, bool sendbt, bool disconnectbt)
		{
			if (this.InvokeRequired)
			{
				// Uses the same Invoke pattern as SetText, boxing the three flags into the
				// argument array.
				this.Invoke(new Form1.DelegateSetButtons(this.SetButtons), new System.Object[] { connectbt, sendbt, disconnectbt });
			}
			else
			{
				this.bt_connect.Enabled = connectbt;
				this.bt_send.Enabled = sendbt;
				this.bt_disconnect.Enabled = disconnectbt;
			}
		}
		
		private void bt_disconnect_Click(System.Object sender, System.EventArgs e)
		{
			this.disconnect();
		}
		
		/// <summary>
		/// Any socket is closed before the components are disposed, and base disposal still runs if
		/// that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.client != null)
					{
						this.client.Close();
					}
					this.DisposeComponents();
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

		/// <summary>
		/// SetStatus reuses DelegateSetText below because its signature matches.
		/// </summary>
		private delegate void DelegateSetButtons(bool connectbt, bool sendbt, bool disconnectbt);
		
		private delegate void DelegateSetText(string text);
	}
}
