/*
 * Opens the TCP client window, Form1, and runs its message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace vcnet01_tcp_client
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
