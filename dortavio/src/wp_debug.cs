/*
 * Keeps three read-only views that other code feeds through the public PutData methods: packets as
 * spaced hex, and device debug and modem text, which are also written to log files. Typed input
 * flows the other way: each key in the debug view is raised at once through DataRecieved, while
 * the GSM input box collects a whole line and raises OnGsmTermInput only when Enter is pressed.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dortavio
{
    /// <summary>
    /// The "Debug Console": one terminal for the packets, one for the device's debug text and one
    /// for the GSM modem. While it is open Main.wp_dbg.Enabled is set, and what the debug and GSM
    /// terminals show is appended to TalviriaDebugTerm.log and TalviriaGSMCmds.log.
    /// </summary>
    public class wp_debug : Form
    {
        /// <summary>
        /// Carries the single character of one KeyPress in the debug view to the DataRecieved
        /// subscribers.
        /// </summary>
        public class DebugRecievedEventArgs : EventArgs
        {
            public char Chr;

            public DebugRecievedEventArgs(char Chr)
            {
                this.Chr = Chr;
            }
        }

        public delegate void DebugRecievedEventHandler(object sender, DebugRecievedEventArgs args);
        public delegate bool GsmTermInputEventHandler(byte[] data, int length);

        /// <summary>
        /// A key typed into the debug terminal.
        /// </summary>
        public event DebugRecievedEventHandler DataRecieved;
        /// <summary>
        /// A line typed into the GSM terminal, with the carriage return that ends a modem command.
        /// </summary>
        public event GsmTermInputEventHandler OnGsmTermInput;

        private System.Windows.Forms.Label label_PacketTerm;
        private System.Windows.Forms.TextBox textBox_PacketTerm;
        private System.Windows.Forms.Label label_DbgTerm;
        private System.Windows.Forms.TextBox textBox_DbgTerm;
        private System.Windows.Forms.Label label_GsmTerm;
        private System.Windows.Forms.TextBox textBox_GsmTerm;
        private System.Windows.Forms.TextBox textBox_GsmInput;

        private readonly string m_DataDirName;

        public wp_debug()
        {
            InitializeComponent();
            // CommonAppDataPath ends in a product-version folder, which WinForms creates on first
            // use; its parent is shared by every version, so the logs collect in one place across
            // updates.
            m_DataDirName = Directory.GetParent(Application.CommonAppDataPath).FullName;
        }

        private void InitializeComponent()
        {
            this.label_PacketTerm = new System.Windows.Forms.Label();
            this.textBox_PacketTerm = new System.Windows.Forms.TextBox();
            this.label_DbgTerm = new System.Windows.Forms.Label();
            this.textBox_DbgTerm = new System.Windows.Forms.TextBox();
            this.label_GsmTerm = new System.Windows.Forms.Label();
            this.textBox_GsmTerm = new System.Windows.Forms.TextBox();
            this.textBox_GsmInput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_PacketTerm
            // 
            this.label_PacketTerm.Location = new System.Drawing.Point(10, 8);
            this.label_PacketTerm.Name = "label_PacketTerm";
            this.label_PacketTerm.Size = new System.Drawing.Size(300, 16);
            this.label_PacketTerm.Text = "Packets";
            // 
            // textBox_PacketTerm
            // 
            this.textBox_PacketTerm.Font = new System.Drawing.Font("Courier New", 8F);
            this.textBox_PacketTerm.Location = new System.Drawing.Point(10, 26);
            this.textBox_PacketTerm.Multiline = true;
            this.textBox_PacketTerm.Name = "textBox_PacketTerm";
            this.textBox_PacketTerm.ReadOnly = true;
            this.textBox_PacketTerm.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_PacketTerm.Size = new System.Drawing.Size(760, 150);
            this.textBox_PacketTerm.WordWrap = false;
            // 
            // label_DbgTerm
            // 
            this.label_DbgTerm.Location = new System.Drawing.Point(10, 184);
            this.label_DbgTerm.Name = "label_DbgTerm";
            this.label_DbgTerm.Size = new System.Drawing.Size(300, 16);
            this.label_DbgTerm.Text = "Device debug";
            // 
            // textBox_DbgTerm
            // 
            this.textBox_DbgTerm.Font = new System.Drawing.Font("Courier New", 8F);
            this.textBox_DbgTerm.Location = new System.Drawing.Point(10, 202);
            this.textBox_DbgTerm.Multiline = true;
            this.textBox_DbgTerm.Name = "textBox_DbgTerm";
            this.textBox_DbgTerm.ReadOnly = true;
            this.textBox_DbgTerm.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_DbgTerm.Size = new System.Drawing.Size(760, 150);
            this.textBox_DbgTerm.TabIndex = 1;
            this.textBox_DbgTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_DbgTerm_KeyPress);
            // 
            // label_GsmTerm
            // 
            this.label_GsmTerm.Location = new System.Drawing.Point(10, 360);
            this.label_GsmTerm.Name = "label_GsmTerm";
            this.label_GsmTerm.Size = new System.Drawing.Size(300, 16);
            this.label_GsmTerm.Text = "GSM modem (type a command, Enter sends it)";
            // 
            // textBox_GsmTerm
            // 
            this.textBox_GsmTerm.Font = new System.Drawing.Font("Courier New", 8F);
            this.textBox_GsmTerm.Location = new System.Drawing.Point(10, 378);
            this.textBox_GsmTerm.Multiline = true;
            this.textBox_GsmTerm.Name = "textBox_GsmTerm";
            this.textBox_GsmTerm.ReadOnly = true;
            this.textBox_GsmTerm.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_GsmTerm.Size = new System.Drawing.Size(760, 130);
            // 
            // textBox_GsmInput
            // 
            this.textBox_GsmInput.Font = new System.Drawing.Font("Courier New", 8F);
            this.textBox_GsmInput.Location = new System.Drawing.Point(10, 512);
            this.textBox_GsmInput.MaxLength = 61;
            this.textBox_GsmInput.Name = "textBox_GsmInput";
            this.textBox_GsmInput.Size = new System.Drawing.Size(760, 20);
            this.textBox_GsmInput.TabIndex = 0;
            this.textBox_GsmInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_GsmInput_KeyDown);
            // 
            // wp_debug
            // 
            this.ClientSize = new System.Drawing.Size(780, 542);
            this.Controls.Add(this.label_PacketTerm);
            this.Controls.Add(this.textBox_PacketTerm);
            this.Controls.Add(this.label_DbgTerm);
            this.Controls.Add(this.textBox_DbgTerm);
            this.Controls.Add(this.label_GsmTerm);
            this.Controls.Add(this.textBox_GsmTerm);
            this.Controls.Add(this.textBox_GsmInput);
            this.Name = "wp_debug";
            this.Text = "Debug Console";
            this.Load += new System.EventHandler(this.wp_debug_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.wp_debug_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void wp_debug_Load(object sender, EventArgs e)
        {
            Main.wp_dbg.Enabled = true;
        }

        private void wp_debug_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.wp_dbg.Enabled = false;
        }

        /// <summary>
        /// Shows a packet as hex, one line a packet.
        /// </summary>
        public void PacketTermPutData(byte[] data, int length)
        {
            // Math.Min keeps a length past the array from throwing; for example, bytes 0x01 0xAB
            // with length 2 give "01 AB" plus a line end, and length 0 gives an empty line.
            this.textBox_PacketTerm.AppendText(BitConverter.ToString(data, 0, Math.Min(length, data.Length)).Replace('-', ' ') + "\r\n");
        }

        public void DbgTermPutData(byte[] data, int length)
        {
            TermPutData(this.textBox_DbgTerm, "\\TalviriaDebugTerm.log", data, length);
        }

        public void GsmTermPutData(byte[] data, int length)
        {
            TermPutData(this.textBox_GsmTerm, "\\TalviriaGSMCmds.log", data, length);
        }

        private void TermPutData(TextBox term, string logName, byte[] data, int length)
        {
            // ASCII decoding turns any byte above 0x7F into '?'. With the steps below,
            // "A\r\r\nB\rC" gets "\r\n" appended and every break normalised, and it shows as
            // "A\r\nB\r\nC\r\n".
            string text = Encoding.ASCII.GetString(data, 0, Math.Min(length, data.Length));
            // The device's debug lines come without a line end.
            if (!text.EndsWith("\n")) text += "\r\n";
            // Mono's TextBox takes "\r\r\n" for a soft line break and stops drawing after it: it gets "\r\n" alone.
            term.AppendText(Regex.Replace(text, "\r*\n|\r", "\r\n"));
            // The log gets the text before that normalising, so it keeps the device's own line
            // ends; the file is opened and closed on every call, and an IO failure throws to the
            // caller after the text is already on screen.
            using (StreamWriter sw = File.AppendText(m_DataDirName + logName))
            {
                sw.Write(text);
            }
        }

        private void textBox_DbgTerm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every character is forwarded, control keys such as Enter and Backspace included; the
            // box is read-only, so nothing typed appears in it until DbgTermPutData shows what
            // comes back.
            if (DataRecieved != null) DataRecieved(this, new DebugRecievedEventArgs(e.KeyChar));
        }

        private void textBox_GsmInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys edit the box as usual; without a subscriber, Enter does nothing and the
            // line stays in the box.
            if (e.KeyCode != Keys.Return || OnGsmTermInput == null)
                return;
            // The box caps input at 61 characters, so with the carriage return a line is at most
            // 62 bytes, the size of the text field that the stub's GSM_TERM case reads.
            byte[] line = Encoding.ASCII.GetBytes(this.textBox_GsmInput.Text + "\r");
            this.textBox_GsmInput.Clear();
            // Keeps Enter from reaching the single-line box as a typed character.
            e.SuppressKeyPress = true;
            // The box is cleared first, so it is empty even if a handler throws; the bool the
            // handler returns is ignored.
            OnGsmTermInput(line, line.Length);
        }
    }
}
