/*
 * Runs a TCP server that accepts one client on the port typed into the form, shows the text it
 * receives and sends typed lines back. The Listen button starts listening, and the accept, receive
 * and send steps then finish on worker threads through asynchronous callbacks. Those callbacks
 * share the listening socket, the connection socket and one receive buffer. They reach the
 * controls only through SetText, SetStatus and SetButtons, which move the work onto the UI thread.
 * A zero-byte receive or the Disconnect button leads to disconnect, which closes both sockets and
 * re-enables Listen.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
namespace vcnet02_tcp_server
{
 public partial class  Form1 : System.Windows.Forms.Form
 {
  public Form1()
  {
   InitializeComponent();
  }

  private delegate void DelegateSetButtons(bool listenbt, bool sendbt, bool disconnectbt);

  private delegate void DelegateSetText(string text);

  private System.Net.Sockets.Socket Listen_Server;

  private System.Net.Sockets.Socket Connection_Server;

  private byte[] buffer;
  private void bt_listen_Click(object sender, System.EventArgs e)
  {
   System.Net.IPEndPoint endPoint = null;
   // An empty port does nothing, while a non-numeric or out-of-range port makes int.Parse or
   // IPEndPoint throw, landing in the catch that closes the socket and restores the buttons.
   if (tb_port.Text != "")
   {
    buffer = new byte[512];
    sb_status.Text = "Waiting for connection";
    bt_listen.Enabled = false;
    bt_disconnect.Enabled = true;
    Listen_Server = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
    try
    {
     endPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, int.Parse(tb_port.Text));
     Listen_Server.Bind(endPoint);
    }
    catch (System.Exception)
    {
     sb_status.Text = "ERROR on binding socket";
     Listen_Server.Close();
     SetButtons(true, false, false);
     return;
    }

    try
    {
     // A backlog of 1 queues at most one pending client.
     Listen_Server.Listen(1);
    }
    catch (System.Exception)
    {
     sb_status.Text = "ERROR on Start Listening";
    }

    Listen_Server.BeginAccept(new System.AsyncCallback(callback_accept), Listen_Server);
   }
  }

  private void callback_accept(System.IAsyncResult ar)
  {
   try
   {
    // If disconnect closed the listener before any client arrived, EndAccept throws and the catch
    // reports not connected; after a successful accept the listener is closed, so later clients
    // are refused.
    Connection_Server = Listen_Server.EndAccept(ar);
    SetStatus("connected");
    SetButtons(false, true, true);
    Connection_Server.BeginReceive(buffer, 0, 511, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(receiveCallback), Connection_Server);
    Listen_Server.Close();
   }
   catch (System.Exception)
   {
    SetStatus("not connected");
   }
  }

  private void sendCallback(System.IAsyncResult ar)
  {
   System.Net.Sockets.Socket socket = null;
   try
   {
    socket = (System.Net.Sockets.Socket)ar.AsyncState;
    socket.EndSend(ar);
   }
   catch (System.Exception)
   {
    SetStatus("Error while sending");
   }

  }

  private void receiveCallback(System.IAsyncResult ar)
  {
   System.String text = null;
   int bytesRead;
   try
   {
    // A count of 0 means the peer closed its side, so no new receive is started and the check
    // below can call disconnect.
    bytesRead = Connection_Server.EndReceive(ar);
    // Only the received bytes are decoded, and non-ASCII bytes come out as '?'.
    text = System.Text.Encoding.ASCII.GetString(buffer, 0, bytesRead);
    SetText(text);
    System.Array.Clear(buffer, 0, buffer.Length);
    if (bytesRead > 0)
     Connection_Server.BeginReceive(buffer, 0, buffer.Length, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(receiveCallback), Connection_Server);
   }
   catch (System.Exception)
   {
    bytesRead = 0;
   }

   if (bytesRead == 0 && Connection_Server.Connected)
   {
    disconnect();
   }
  }

  private void disconnect()
  {
   try
   {
    // A listener still waiting for a client is stopped; after an accept it is closed already.
    Listen_Server.Close();
    if (Connection_Server != null)
    {
     if (Connection_Server.Connected)
      Connection_Server.Shutdown(SocketShutdown.Both);
     Connection_Server.Close();
    }
    SetStatus("not connected");
    SetButtons(true, false, false);
   }
   catch (System.Exception)
   {
    SetStatus("Not able to disconnect");
   }
  }

  private void bt_send_Click(object sender, System.EventArgs e)
  {
   byte[] data = null;
   if (cb_CRLF.Checked)
    data = System.Text.Encoding.ASCII.GetBytes(tb_send.Text + "\r\n");
   else
    data = System.Text.Encoding.ASCII.GetBytes(tb_send.Text);
   // Send is enabled only after an accept, so Connection_Server is set here; the socket is passed
   // as AsyncState for sendCallback to finish the send.
   Connection_Server.BeginSend(data, 0, data.Length, System.Net.Sockets.SocketFlags.None, new System.AsyncCallback(sendCallback), Connection_Server);
  }

  private void SetText(System.String ReceiveText)
  {
   if (this.InvokeRequired)
   {
    // Invoke blocks the socket thread until the UI thread has re-run this method with the same
    // text.
    this.Invoke(new DelegateSetText(SetText), ReceiveText);
   }
   else
   {
    tb_receive.Text = tb_receive.Text + ReceiveText;
   }

  }

  /// <summary>
  /// Like SetText; once the form is closed it has no window left to invoke on.
  /// </summary>
  private void SetStatus(System.String StatusText)
  {
   if (this.InvokeRequired && this.IsHandleCreated)
   {
    this.Invoke(new DelegateSetText(SetStatus), StatusText);
   }
   else
   {
    sb_status.Text = StatusText;
   }

  }

  private void SetButtons(bool listenbt, bool sendbt, bool disconnectbt)
  {
   if (this.InvokeRequired)
   {
    this.Invoke(new DelegateSetButtons(SetButtons), listenbt, sendbt, disconnectbt);
   }
   else
   {
    bt_listen.Enabled = listenbt;
    bt_send.Enabled = sendbt;
    bt_disconnect.Enabled = disconnectbt;
   }

  }

  private void bt_disconnect_Click(object sender, System.EventArgs e)
  {
   disconnect();
  }
 }
}
