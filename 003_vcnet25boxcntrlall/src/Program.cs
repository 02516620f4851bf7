/*
 * Opens Form1, which reads and sets the box's serial settings, until it closes.
 */
using System;
using System.Windows.Forms;

namespace vcnet25_boxcntrl_all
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
