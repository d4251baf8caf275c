using System;
using System.Drawing;
using System.Windows.Forms;
using dortavio;
using wp_usb_hid;

namespace dortavio
{
    public partial class Main : Form
    {
        private void numericUpDown_MaxDataEventsDay_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void numericUpDown_MaxDataEventsDay_Click(object sender, EventArgs e)
        {

        }

        private void numericUpDown_MaxSmsEventsDay_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_EnableSmsFallback_Click(object sender, EventArgs e)
        {

        }

        private void comboBox_HeartbeatInterval_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_EnableSystemLogFile_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_PackEventsSms_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_SimEnabled_Click(object sender, EventArgs e)
        {
            label1.ForeColor = Color.Fuchsia;
        }

        private void label_HeartbeatInterval_Click(object sender, EventArgs e)
        {

        }

        private void textBox_TimeDate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
