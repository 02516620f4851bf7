/*
 * Opens Form1, the terminal on the box's control and data ports, until it closes.
 */
using System;
using System.Windows.Forms;

namespace vcnet26_cs_terminal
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
