using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dortavio;
using Xunit;

namespace wp_tests
{
    /// <summary>
    /// The program's form against the device stand-in, driven as a person would: its controls
    /// clicked, its modal windows answered, its messages kept flowing while a result is awaited.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly Device Device = new Device();
        public readonly Main Form = new Main();
        private readonly List<string> m_Modals = new List<string>();

        /// <summary>
        /// Opens the form and waits until it has read the device and enabled its buttons.
        /// </summary>
        public App()
        {
            Form.Show();
            Until(() => Control<Button>("button_SendGsmConfig").Enabled, 20000);
        }

        private static FieldInfo Field(string name)
        {
            return typeof(Main).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public T Control<T>(string name)
        {
            return (T)Field(name).GetValue(Form);
        }

        public object this[string name]
        {
            get { return Field(name).GetValue(Form); }
        }

        public string Text(string name)
        {
            return Control<Control>(name).Text;
        }

        public void Type(string name, string text)
        {
            Control<Control>(name).Text = text;
        }

        public void Click(string name)
        {
            object c = this[name];
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
            else ((Button)c).PerformClick();
        }

        /// <summary>
        /// Calls one of the form's private handlers, as its control would.
        /// </summary>
        public object Call(string method, params object[] args)
        {
            return typeof(Main).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);
        }

        /// <summary>
        /// The file the last log download wrote.
        /// </summary>
        public string LogFile
        {
            get
            {
                object download = this["WpLogDownload"];
                return ((string)download.GetType().GetField("Filename").GetValue(download)).Replace('\\', '/');
            }
        }

        public string[] Events
        {
            get { return Control<ListBox>("listBox_Events").Items.Cast<string>().ToArray(); }
        }

        public bool Listed(string text)
        {
            return Events.Any(e => e.EndsWith("  " + text));
        }

        /// <summary>
        /// Keeps the form's messages flowing until the condition holds; fails after the timeout.
        /// </summary>
        public void Until(Func<bool> condition, int timeoutMs = 10000)
        {
            int start = Environment.TickCount;
            while (!condition())
            {
                Assert.True(Environment.TickCount - start < timeoutMs, "timed out waiting for the form");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public void Pump(int ms)
        {
            int start = Environment.TickCount;
            while (Environment.TickCount - start < ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Before a handler opens a modal window: waits for the window titled title (any message
        /// box when title is null), then types text into its text box (a file dialog's file name)
        /// and presses the button named button. What a message box said is kept in Modals.
        /// </summary>
        public void Answer(string title, string button, string text = null)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (title == null ? f.GetType().Name == "MessageBoxForm" : f.Text == title) && f != Form && f.Visible);
                if (modal == null)
                    return;
                t.Stop();
                FieldInfo said = modal.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (said != null) m_Modals.Add((string)said.GetValue(modal));
                if (text != null)
                {
                    Control box = modal.Controls.Cast<Control>().First(c => c is TextBox
                        || (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown));
                    box.Text = text;
                }
                modal.Controls.Cast<Control>().OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
            t.Start();
        }

        public List<string> Modals
        {
            get { return m_Modals; }
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            Form.Dispose();
            Device.Dispose();
            Main.wp_dbg.Enabled = false;
        }
    }
}
