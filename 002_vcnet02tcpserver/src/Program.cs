/*
 * Opens the TCP server window, Form1, and runs its message loop until it closes.
 */
using System;
using System.Windows.Forms;
namespace vcnet02_tcp_server
{
 static class Program
 {
  [STAThread]
  static void Main()
  {
   Application.Run(new Form1());
  }
 }
}
