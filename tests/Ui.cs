using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>Drives a form as a user does: finds its controls by name and waits for what it shows.</summary>
    public static class Ui
    {
        public static T Get<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Type(Control form, string name, string text)
        {
            Get<Control>(form, name).Text = text;
        }

        /// <summary>Clicks a button, or a check box as the mouse does: it toggles and then raises Click.</summary>
        public static void Click(Control form, string name)
        {
            Control control = Get<Control>(form, name);
            if (control is IButtonControl)
            {
                ((IButtonControl)control).PerformClick();
            }
            else if (control.Enabled && control.Parent.Enabled)
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            }
        }

        /// <summary>Pumps the form's messages until the condition holds, for at most five seconds.</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps the form's messages for a while, for checks that something did not happen.</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static string Status(Form form)
        {
            foreach (Control control in form.Controls)
            {
                if (control is StatusStrip)
                {
                    return ((StatusStrip)control).Items[0].Text;
                }
            }
            return null;
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Opens a form with cross-thread checks on, as under a debugger, so a control touched
        /// from a socket callback's thread throws instead of passing unseen.
        /// </summary>
        public static T Open<T>() where T : Form, new()
        {
            Control.CheckForIllegalCrossThreadCalls = true;
            T form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
