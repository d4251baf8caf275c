/*
 * Handles the main window's user actions for configuring a device and moving its data. Editing or
 * loading a setting paints its control pink, or its label fuchsia. Config files are written and
 * read back as Key=value lines. Log downloads, firmware upload, test events and test-mode changes
 * are not done here: each handler only prepares WpLogDownload or WpFwUpload where needed and then
 * sets Poll.State, leaving the work to whatever acts on that state. Retry timers keep re-setting
 * Poll.State while their queue text boxes show pending work, and a background worker replays
 * event-log lines to a web server.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.ComponentModel;
using System.Text;
using wp_usb_hid;

namespace dortavio
{
    /// <summary>
    /// Main dialog for the Talviria app.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// Only queues the request by setting Poll.State; nothing is sent from this handler, and a
        /// later assignment to Poll.State by another handler replaces it.
        /// </summary>
        private void button_SendTestHeartBeat_Click(object sender, EventArgs e)
        {
            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_HEARTBEAT_EVENT;
            TimestampedEventListAdd("Queueing test heartbeat event...");
        }

        private void textBox_SmsServiceCentre_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pink is the same highlight the config loader gives every field it sets, so typed and
            // loaded changes look alike.
            textBox_SmsServiceCentre.BackColor = Color.Pink;
        }

        private void textBox_SmsTrustedNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_SmsTrustedNumber.BackColor = Color.Pink;
        }

        private void textBox_SmsKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_SmsKeyword.BackColor = Color.Pink;
        }

        private void textBox_UssdCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            textBox_UssdCommand.BackColor = Color.Pink;
        }

        /// <summary>
        /// Marks the control on a mouse click rather than a key press, so clicking it without
        /// changing the value still turns it pink.
        /// </summary>
        private void numericUpDown_UssdReplyStartPos_Click(object sender, EventArgs e)
        {
            numericUpDown_UssdReplyStartPos.BackColor = Color.Pink;
        }

        private void numericUpDown_UssdReplyLen_Click(object sender, EventArgs e)
        {
            numericUpDown_UssdReplyLen.BackColor = Color.Pink;
        }

        /// <summary>
        /// Reads a saved config and pushes each recognised value into its control, highlighting
        /// what it set; unknown lines are ignored.
        /// </summary>
        private void toolStripMenuItem_FileLoadCfg_Click(object sender, EventArgs e)
        {
            Stream myStream;

            /* Set open file dialog filter */
            openFileDialog.InitialDirectory = m_DataDirName;
            openFileDialog.DefaultExt = ".txt";
            openFileDialog.Filter = "Talviria Config Files (.txt)|*.txt|All Files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            // OpenFile opens only the file named by FileName, so if several are selected just one
            // is loaded.
            openFileDialog.Multiselect = true;
            openFileDialog.FileName = "";

            /* Show open file dialog */
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if ((myStream = openFileDialog.OpenFile()) != null)
                using (myStream)
                {
                    /* Read each file */
                    StreamReader reader = new StreamReader(myStream);
                    // Lines are handled one at a time and the checks below are independent ifs,
                    // not else-ifs, so a line that contains more than one key applies every
                    // matching branch.
                    string line = reader.ReadLine();
                    while(line != null)
                    {
                        // The value is everything after the first '='; for example "SimPin=1234"
                        // gives "1234", and "A=b=c" gives "b=c". A line with no '=' gets IndexOf
                        // -1, so val is the whole line, and it matches no key.
                        string val = line.Substring(line.IndexOf("=") + 1);
                        // Keys are matched with Contains, not as a prefix, so a key anywhere in
                        // the line counts and the order of lines in the file does not matter.
                        if (line.Contains("MaxDataEventsDay="))
                        {
                            // Convert.ToInt16 throws on text that is not a whole number, and
                            // setting Value outside the control's Minimum..Maximum throws too;
                            // either ends the load with the remaining lines unread and no "loaded"
                            // message.
                            numericUpDown_MaxDataEventsDay.Value = Convert.ToInt16(val);
                            numericUpDown_MaxDataEventsDay.BackColor = Color.Pink; 
                        }
                        if (line.Contains("EnableDataComms="))
                        {
                            // Convert.ToBoolean accepts "True"/"False" in any case, which matches
                            // what Checked.ToString() writes in the save handler.
                            checkBox_EnableDataComms.Checked = Convert.ToBoolean(val);
                            label_EnableDataComms.ForeColor = Color.Fuchsia;
                        }
                        if (line.Contains("EnableSmsFallback="))
                        {
                            checkBox_EnableSmsFallback.Checked = Convert.ToBoolean(val);
                            label_EnableSmsFallback.ForeColor = Color.Fuchsia;
                        }
                        if (line.Contains("PackEventsSms="))
                        {
                            checkBox_PackEventsSms.Checked = Convert.ToBoolean(val);
                            label_PackEventsSms.ForeColor = Color.Fuchsia;
                        }
                        if (line.Contains("MaxSmsEventsDay="))
                        {
                            numericUpDown_MaxSmsEventsDay.Value = Convert.ToInt16(val); 
                            numericUpDown_MaxSmsEventsDay.BackColor = Color.Pink; 
                        }
                        if (line.Contains("HeartbeatInterval="))
                        {
                            comboBox_HeartbeatInterval.Text = val;
                            comboBox_HeartbeatInterval.BackColor = Color.Pink;
                        }
                        if (line.Contains("EnableSystemLogFile="))
                        {
                            checkBox_EnableSystemLogFile.Checked = Convert.ToBoolean(val);
                            label_EnableSystemLogFile.ForeColor = Color.Fuchsia;
                        }
                        if (line.Contains("EnablePositioning="))
                        {
                            checkBox_EnablePositioning.Checked = Convert.ToBoolean(val);
                            label_EnablePositioning.ForeColor = Color.Fuchsia;
                        }
                        if (line.Contains("SimEnabled="))
                        {
                            checkBox_SimEnabled.Checked = Convert.ToBoolean(val);
                            checkBox_SimEnabled.BackColor = Color.Pink;
                        }
                        if (line.Contains("SimPin="))
                        {
                            textBox_SimPin.Text = val;
                            textBox_SimPin.BackColor = Color.Pink;
                        }
                        if (line.Contains("SimPuk="))
                        {
                            textBox_SimPuk.Text = val;
                            textBox_SimPuk.BackColor = Color.Pink;
                        }
                        if (line.Contains("Msisdn="))
                        {
                            textBox_Msisdn.Text = val;
                            textBox_Msisdn.BackColor = Color.Pink;
                        }
                        if (line.Contains("GprsAccessPoint="))
                        {
                            textBox_GprsAccessPoint.Text = val;
                            textBox_GprsAccessPoint.BackColor = Color.Pink;
                        }
                        if (line.Contains("GprsUsername="))
                        {
                            textBox_GprsUsername.Text = val;
                            textBox_GprsUsername.BackColor = Color.Pink;
                        }
                        if (line.Contains("GprsPassword="))
                        {
                            textBox_GprsPassword.Text = val;
                            textBox_GprsPassword.BackColor = Color.Pink;
                        }
                        if (line.Contains("DnsPrimary="))
                        {
                            textBox_DnsPrimary.Text = val;
                            textBox_DnsPrimary.BackColor = Color.Pink;
                        }
                        if (line.Contains("DnsSecondary="))
                        {
                            textBox_DnsSecondary.Text = val;
                            textBox_DnsSecondary.BackColor = Color.Pink;
                        }
                        if (line.Contains("ServerAddress="))
                        {
                            textBox_ServerAddress.Text = val;
                            textBox_ServerAddress.BackColor = Color.Pink;
                        }
                        // A "CommsProtoHttp==" line also satisfies the next check. Trace
                        // "CommsProtoHttp==HTTP": val is "=HTTP", which equals neither "HTTP" nor
                        // "TCP/IP", so the HTTP radio button ends up selected.
                        if (line.Contains("CommsProtoHttp=="))
                        {
                            radioButton_CommsProtoHttp.BackColor = Color.Pink;
                            radioButton_CommsProtoTcpIp.BackColor = Color.Pink;
                        }
                        if (line.Contains("CommsProtoHttp="))
                        {
                            // Any value other than exactly "TCP/IP" selects HTTP, so a missing or
                            // misspelt value falls back to HTTP.
                            if (val == "HTTP")
                            {
                                radioButton_CommsProtoHttp.Checked = true;
                            }
                            else if (val == "TCP/IP")
                            {
                                radioButton_CommsProtoTcpIp.Checked = true;
                            }
                            else
                            {
                                radioButton_CommsProtoHttp.Checked = true;
                            }
                            radioButton_CommsProtoHttp.BackColor = Color.Pink;
                            radioButton_CommsProtoTcpIp.BackColor = Color.Pink;
                        }
                        if (line.Contains("SmsServiceCentre="))
                        {
                            textBox_SmsServiceCentre.Text = val;
                            textBox_SmsServiceCentre.BackColor = Color.Pink;
                        }
                        if(line.Contains("SmsTrustedNumber="))
                        {
                            textBox_SmsTrustedNumber.Text = val;
                            textBox_SmsTrustedNumber.BackColor = Color.Pink;
                        }
                        if (line.Contains("SmsKeyword="))
                        {
                            textBox_SmsKeyword.Text = val;
                            textBox_SmsKeyword.BackColor = Color.Pink;
                            // SmsKeyword is the only loaded value also copied outside the form
                            // controls; button_Advanced_Click reads @global.SmsKeyword before
                            // opening the advanced window.
                            @global.SmsKeyword = val;
                        }
                        if (line.Contains("UssdCommand="))
                        {
                            textBox_UssdCommand.Text = val;
                            textBox_UssdCommand.BackColor = Color.Pink;
                        }
                        if (line.Contains("UssdReplyStartPos="))
                        {
                            numericUpDown_UssdReplyStartPos.Value = Convert.ToInt16(val);
                            numericUpDown_UssdReplyStartPos.BackColor = Color.Pink; 
                        }
                        if (line.Contains("UssdReplyLen="))
                        {
                            numericUpDown_UssdReplyLen.Value = Convert.ToInt16(val);
                            numericUpDown_UssdReplyLen.BackColor = Color.Pink; 
                        }
                        line = reader.ReadLine();
                    }

                    /* Close the stream */
                    myStream.Close();

                    // Logged only after every line has been applied; an exception from a bad value
                    // skips it.
                    TimestampedEventListAdd("Configuration loaded OK");
                }
            }
        }

        /// <summary>
        /// Writes every setting as Key=value, one per line. The key names must match the Contains
        /// strings in the loader, or saved values will not load back.
        /// </summary>
        private void ToolStripMenuItem_FileSaveCfg_Click(object sender, EventArgs e)
        {
            /* Set save file dialog filter */
            saveFileDialog.InitialDirectory = m_DataDirName;
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Talviria Config Files |*.txt";
            saveFileDialog.FilterIndex = 1;
            // Suggested name only; the user can choose any path.
            saveFileDialog.FileName = "talviria_config.txt";

            /* Show save file dialog */
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A StreamWriter on a path creates the file or overwrites an existing one.
                StreamWriter w = new StreamWriter(saveFileDialog.FileName);

                // This header line has no key the loader looks for, so it is skipped on load.
                w.WriteLine("// Talviria configuration file");              
                // NumericUpDown.Value is a decimal and is written with its default text form,
                // which the loader parses back with Convert.ToInt16.
                w.WriteLine("MaxDataEventsDay=" + numericUpDown_MaxDataEventsDay.Value);
                w.WriteLine("EnableDataComms=" + checkBox_EnableDataComms.Checked.ToString());
                w.WriteLine("EnableSmsFallback=" + checkBox_EnableSmsFallback.Checked.ToString());
                w.WriteLine("PackEventsSms=" + checkBox_PackEventsSms.Checked.ToString());
                w.WriteLine("MaxSmsEventsDay=" + numericUpDown_MaxSmsEventsDay.Value);
                w.WriteLine("HeartbeatInterval=" + comboBox_HeartbeatInterval.Text);
                w.WriteLine("EnableSystemLogFile=" + checkBox_EnableSystemLogFile.Checked.ToString());
                w.WriteLine("EnablePositioning=" + checkBox_EnablePositioning.Checked.ToString());
                w.WriteLine("SimEnabled=" + checkBox_SimEnabled.Checked.ToString());
                w.WriteLine("SimPin=" + textBox_SimPin.Text);
                w.WriteLine("SimPuk=" + textBox_SimPuk.Text);
                w.WriteLine("Msisdn=" + textBox_Msisdn.Text);
                w.WriteLine("GprsAccessPoint=" + textBox_GprsAccessPoint.Text);
                w.WriteLine("GprsUsername=" + textBox_GprsUsername.Text);
                w.WriteLine("GprsPassword=" + textBox_GprsPassword.Text);
                w.WriteLine("DnsPrimary=" + textBox_DnsPrimary.Text);
                w.WriteLine("DnsSecondary=" + textBox_DnsSecondary.Text);
                w.WriteLine("ServerAddress=" + textBox_ServerAddress.Text);
                // The radio pair is stored under the single key CommsProtoHttp as "HTTP" or
                // "TCP/IP", the two strings the loader tests for.
                w.WriteLine("CommsProtoHttp=" + (radioButton_CommsProtoHttp.Checked ? "HTTP" : "TCP/IP"));
                w.WriteLine("SmsServiceCentre=" + textBox_SmsServiceCentre.Text);
                w.WriteLine("SmsTrustedNumber=" + textBox_SmsTrustedNumber.Text);
                w.WriteLine("SmsKeyword=" + textBox_SmsKeyword.Text);
                w.WriteLine("UssdCommand=" + textBox_UssdCommand.Text);
                w.WriteLine("UssdReplyStartPos=" + numericUpDown_UssdReplyStartPos.Value);
                w.WriteLine("UssdReplyLen=" + numericUpDown_UssdReplyLen.Value);

                w.Close();

                TimestampedEventListAdd("Configuration saved OK");
            }
        }

        /// <summary>
        /// Does nothing while the IMEI box is empty; otherwise builds a timestamped file name,
        /// opens it and queues the download.
        /// </summary>
        private void button_EventLogDownload_Click(object sender, EventArgs e)
        {
            if (textBox_GsmImei.Text != "")
            {
                /* Check if we're using the old server, or the new aSENSE server */
                if (textBox_ServerAddress.Text == "events.example:7070")
                {
                    // The "aSENSE3" prefix is what OnBackgroundDoWork later looks for in a file
                    // name to pick which server to replay events to.
                    WpLogDownload.Filename = m_DataDirName + "\\aSENSE3eventlog_";
                }
                else
                {
                    WpLogDownload.Filename = m_DataDirName + "\\eventlog_";
                }

                /* Filter special IMEI values */
                if ((textBox_GsmImei.Text == "N/A") || (textBox_GsmImei.Text == "ACQUIRING..."))
                {
                    // Placeholder IMEI texts are replaced so they do not end up in the file name.
                    WpLogDownload.Filename += "unknown_imei";
                }
                else
                {
                    // Resulting name: m_DataDirName + "\eventlog_" + IMEI + "_" + WpDateTimeNow()
                    // + ".txt", with "aSENSE3" in front of "eventlog" for that server address.
                    WpLogDownload.Filename += textBox_GsmImei.Text;
                }

                /* Complete name */
                WpLogDownload.Filename += "_" + WpDateTimeNow() + ".txt";

                /* Open stream and reset try counter and state */
                WpLogDownload.Stream = new StreamWriter(WpLogDownload.Filename);
                // ReadEntry and State are reset so a new download starts from the first entry, not
                // where an earlier one stopped.
                WpLogDownload.ReadEntry = 0;
                WpLogDownload.State = (int)WpLogDownload_t.State_t.INIT;

                // Poll.State is set only after the stream and counters are ready, so whatever acts
                // on this state finds WpLogDownload set up.
                Poll.State = Poll_t.State_t.TIMER_POLL_STATE_EVENT_LOG_DOWNLOAD;
                TimestampedEventListAdd("Downloading event log...");
            }
        }

        /// <summary>
        /// Same sequence as the event-log download, using the same WpLogDownload descriptor, a
        /// "syslog_" name and its own poll state.
        /// </summary>
        private void button_SystemLogDownload_Click(object sender, EventArgs e)
        {
            if (textBox_GsmImei.Text != "")
            {
                WpLogDownload.Filename = m_DataDirName + "\\syslog_";

                /* Filter special IMEI values */
                if ((textBox_GsmImei.Text == "N/A") || (textBox_GsmImei.Text == "ACQUIRING..."))
                {
                    WpLogDownload.Filename += "unknown_imei";
                }
                else
                {
                    WpLogDownload.Filename += textBox_GsmImei.Text;
                }

                /* Complete name */
                WpLogDownload.Filename += "_" + WpDateTimeNow() + ".txt";

                /* Open stream and reset try counter and state */
                WpLogDownload.Stream = new StreamWriter(WpLogDownload.Filename);
                WpLogDownload.ReadEntry = 0;
                WpLogDownload.State = (int)WpLogDownload_t.State_t.INIT;

                Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SYSTEM_LOG_DOWNLOAD;
                TimestampedEventListAdd("Downloading system log...");
            }
        }

        /// <summary>
        /// Loads the firmware file into a buffer padded to whole blocks, checks it for the
        /// compatibility string, computes its CRC32 and queues the upload.
        /// </summary>
        private void button_FwUpload_Click(object sender, EventArgs e)
        {
            uint idx, blocks, bytes;

            /* Check that the file exists */
            if (!File.Exists(textBox_UpdateFile.Text))
            {
                // A missing file returns silently, with no log entry.
                return;
            }
            
            /* Read file */
            FileStream fin = File.OpenRead(textBox_UpdateFile.Text);
            BinaryReader br = new BinaryReader(fin);

            /* Determine the full file size */
            WpFwUpload.Length = (UInt32)fin.Length;
            WpFwUpload.Version = 0;

            /* Create a zero-padded software image that is a full number of blocks */
            blocks = ((WpFwUpload.Length + wp_msg_dev_fw_hexline_wr.block_size - 1) / wp_msg_dev_fw_hexline_wr.block_size);
            // Buffer size is a whole number of blocks, so it is at least the file length and less
            // than one block longer.
            bytes = wp_msg_dev_fw_hexline_wr.block_size * blocks;
            WpFwUpload.data = new byte[bytes];
            for (idx = 0; idx < bytes; idx++)
            {
                WpFwUpload.data[idx] = 0;
            }

            /* Read file into array */
            br.ReadBytes((Int32)WpFwUpload.Length).CopyTo(WpFwUpload.data, 0);

            /* Derive placeholders for upload process */
            WpFwUpload.TotalBlocks = blocks;
            // Upload progress starts at block 0 of TotalBlocks.
            WpFwUpload.CurBlock = 0;
            
            /* Cleanup */
            br.Close();
            // The file is closed before validation, so an invalid image leaves no handle open.
            fin.Close();

            /* Check that the firmware image is compatible */
            byte[] compatible = System.Text.Encoding.ASCII.GetBytes(WpFwUpload_t.WP_FW_STR);
            if (WpFwUpload_t.ContainsSequence(WpFwUpload.data, compatible))
            {
                /* Calculate CRC32 */
                ClassCRC32 crc32Object = new ClassCRC32();
                // The checksum covers the padded length (bytes), not the file length, so the zero
                // padding is part of the CRC.
                WpFwUpload.crc32 = crc32Object.block_checksum(WpFwUpload.data, bytes);

                /* Initiate CRC32 process */
                WpFwUpload.State = (int)WpFwUpload_t.State_t.INIT;
                // Poll.State is set only after data, block counters and CRC are all in place.
                Poll.State = Poll_t.State_t.TIMER_POLL_STATE_FW_HEXLINE_WR;
                TimestampedEventListAdd("Talviria FW upload started");
                // Prevents a second upload from being started while this one is running; the
                // buttons are not restored in this handler.
                button_FwUpload.Enabled = false;
                button_FwUploadAbort.Enabled = true;
            }
            else
            {
                TimestampedEventListAdd("Not a valid FW image! Upgrade aborted.");
            }
        }

        /// <summary>
        /// Only sets the upload descriptor to DONE; Poll.State and the button states are left for
        /// whatever acts on the descriptor.
        /// </summary>
        private void button_FwUploadAbort_Click(object sender, EventArgs e)
        {
            TimestampedEventListAdd("Talviria FW upload aborted");
            WpFwUpload.State = (int)WpFwUpload_t.State_t.DONE;
        }

        /// <summary>
        /// Opens the chosen log with the program the system associates with its file type.
        /// </summary>
        private void button_EventLogView_Click(object sender, EventArgs e)
        {
            /* Set open file dialog filter */
            openFileDialog.DefaultExt = ".txt";
            openFileDialog.InitialDirectory = m_DataDirName;
            openFileDialog.Filter = "Event Logs (.txt)|*eventlog*.txt|All Files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = true;
            openFileDialog.FileName = "";

            /* Show open file dialog */
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only FileName, the first selection, is opened, even though several files can be
                // selected.
                Process.Start(openFileDialog.FileName);
            }
        }

        private void button_SystemLogView_Click(object sender, EventArgs e)
        {
            /* Set open file dialog filter */
            openFileDialog.DefaultExt = ".txt";
            openFileDialog.InitialDirectory = m_DataDirName;
            // The pattern syslog*.txt limits the default view to system log files.
            openFileDialog.Filter = "Talviria Config Files (.txt)|syslog*.txt|All Files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = true;
            openFileDialog.FileName = "";

            /* Show open file dialog */
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Process.Start(openFileDialog.FileName);
            }
        }

        private void button_Map_Click(object sender, EventArgs e)
        {
            if (textBox_GpsAvailable.Text != "")
            {
                // The GPS text is appended directly as the map query, so the box must already hold
                // coordinates in a form the map service accepts.
                Process.Start("http://maps.google.co.za/maps?q=" + textBox_GpsAvailable.Text);
            }
        }

        /// <summary>
        /// Both warnings are advisory: after OK is pressed the test event is still queued.
        /// </summary>
        private void button_SendTestDataEvent_Click_1(object sender, EventArgs e)
        {
            // g_LastBatteryVoltage is compared in millivolts against 4000.
            if (g_LastBatteryVoltage < 4000)
                {
                MessageBox.Show("The Battery is " + textBox_BatteryVoltage.Text + " and is NOT fully charged. Please charge the battery to > 4000 mV before deploying the device!","Battery Not Fully Charged", MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }

            // Tests the last two characters of the time text; a value ending in "00" triggers the
            // warning. Substring throws if the text is shorter than two characters.
            if (textBox_TimeDate.Text.Substring(textBox_TimeDate.TextLength-2) == "00")
            {
                MessageBox.Show("Your device Date/Time is " + textBox_TimeDate.Text + " . Set the Date/Time to current time before deploying the device!", "Battery Not Fully Charged", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            textBox_SmsStatus.Text = "SMS";
            textBox_DataStatus.Text = "DATA";

            progressBar_TestEvent.Enabled = false;
            progressBar_TestEvent.Visible = true;
            // The progress bar is shown at 5% as soon as the event is queued.
            progressBar_TestEvent.Value = 5;

            textBox_DataStatus.BackColor = System.Drawing.Color.Salmon;
            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_DATA_EVENT;
            TimestampedEventListAdd("Queueing test data event...");

            // Que holds a count of pending test data events as text; ToInt32 throws if it is not
            // numeric.
            int c = System.Convert.ToInt32(Que.Text);
            c++;
            Que.Text = System.Convert.ToString(c);
            QueTracked.Text = "1";

            // RetryTimer_Tick keeps re-queuing the data event while Que is above zero.
            RetryTimer.Enabled = true;
              }

        private void button_SendTestTimeSync_Click_1(object sender, EventArgs e)
        {
            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_TIMESYNC_EVENT;
            TimestampedEventListAdd("Queueing test timesync event...");
        }

        /// <summary>
        /// Same action as button_SendTestHeartBeat_Click.
        /// </summary>
        private void button_SendTestHeartBeat_Click_1(object sender, EventArgs e)
        {
            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_HEARTBEAT_EVENT;
            TimestampedEventListAdd("Queueing test heartbeat event...");
        }

        /// <summary>
        /// Opens the advanced window only if none exists or the existing one is hidden; a visible
        /// window is left as it is and not duplicated.
        /// </summary>
        private void button_Advanced_Click(object sender, EventArgs e)
        {
            if ((WpAdvanced == null) || (WpAdvanced.Visible == false))
            {
                /* Initialise SMS keyword to an empty string if undefined */
                if ((@global.SmsKeyword.Length == 0) || (@global.SmsKeyword[0] == (char)0))
                {
                    // A keyword that is empty or starts with a NUL character becomes "0", so the
                    // advanced window never starts from a blank keyword.
                    @global.SmsKeyword = "0";
                }

                // A fresh window is created each time, so a hidden earlier instance is replaced
                // rather than shown again.
                WpAdvanced = new wp_Advanced();
                WpAdvanced.Text = "Advanced";
                WpAdvanced.Show();
            }

            /* Mark parameter changed. Allow 'SMS Keyword' text to be sent */
            textBox_SmsKeyword.BackColor = System.Drawing.Color.Pink;
        }

        /// <summary>
        /// Re-sets Poll.State to the test data event on every tick while Que holds a positive
        /// count; at zero or below the timer turns itself off.
        /// </summary>
        private void RetryTimer_Tick(object sender, EventArgs e)
        {
            if (System.Convert.ToInt32(Que.Text) > 0)
            {
                Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_DATA_EVENT;
            }
            else
            {
                RetryTimer.Enabled= false;

            }
        }

        /// <summary>
        /// Application.CommonAppDataPath ends in a version folder; taking its parent drops that
        /// folder, so dialogs and log file names share one directory across versions.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            /* Map the directory to store configuration files in to */
            m_DataDirName = Directory.GetParent(Application.CommonAppDataPath).FullName;
        }

        private void textBox_SystemLogUsed_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_EventLogTotal_TextChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Re-queues the event-log erase on each tick while QueE is "1" and the log total is not
        /// "0"; otherwise it stops the timer and clears QueE, ending the retries.
        /// </summary>
        private void RetryTimerE_Tick(object sender, EventArgs e)
        {
           
            if ((QueE.Text == "1") && (textBox_EventLogTotal.Text != "0"))
            {
             Poll.State = Poll_t.State_t.TIMER_POLL_STATE_EVENT_LOG_ERASE;
                }
            else
            {
                RetryTimerE.Enabled = false;
                QueE.Text = "0";
            }
        }

        private void RetryTimerS_Tick(object sender, EventArgs e)
        {
            
            // Same as RetryTimerE_Tick, but for the system log; "0%" is the usage text taken to
            // mean the log is empty.
            if ((QueS.Text == "1") && (textBox_SystemLogUsed.Text != "0%"))
            {
                Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SYSTEM_LOG_ERASE;
            }
            else
            {
                RetryTimerS.Enabled = false;
                QueS.Text = "0";

            }
        }

        private void textBox_SmsKeyword_TextChanged(object sender, EventArgs e)
        {

        }
    
        private void Main_Enter(object sender, EventArgs e)
        {

        }

        private void Main_Shown(object sender, EventArgs e)
        {



        }

        private void textBox_TestEventStep_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_DataStatus_TextChanged(object sender, EventArgs e)
        {

        }

        private void label_BatteryVoltage_Click(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox_SystemLog_Enter(object sender, EventArgs e)
        {

        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        private void label_ModemCsq_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles admin mode. Entering needs a password; leaving does not.
        /// </summary>
        private void OnSetSerialNr(object sender, EventArgs e)
        {

            {

                // A read-only serial number box means admin mode is currently off, so this branch
                // tries to enter it.
                if (textBox_SerialNumber.ReadOnly == true)
                {

                      String password = "";
                    String pwd = "<admin-password>";
                    // While the IMEI shows "ACQUIRING..." no prompt is shown and password stays
                    // empty, which matches neither accepted value, so entry fails.
                    if  (textBox_GsmImei.Text != "ACQUIRING...")
                       {          
                            password = Prompt.ShowDialog("Enter password for admin mode", "Password", "");
                           
                            // When the IMEI is longer than five characters, a second accepted
                            // value is built from its last four characters: they are parsed as an
                            // integer, multiplied by 30 and divided by 20 in integer arithmetic,
                            // and turned back into text.
                            if (textBox_GsmImei.Text.Length > 5)
                            {
                                pwd = textBox_GsmImei.Text.Substring(textBox_GsmImei.Text.Length - 4);

                                Int32 pd;

                                // TryParse's result is ignored, so text that does not parse leaves
                                // pd at 0.
                                Int32.TryParse(pwd, out pd);

                                pd = pd * 30 / 20;

                                pwd = System.Convert.ToString(pd);
                            }
                     }

                    // Either the fixed password or the IMEI-derived value unlocks admin mode.
                    if ((password == "<admin-password>") || (password == pwd))
                    {
                        pw.Text = "<admin-password>";

                        // Admin mode makes the serial number and MSISDN editable and changes the
                        // menu text so the same item turns the mode off.
                        textBox_SerialNumber.ReadOnly = false;
                        textBox_Msisdn.ReadOnly = false;

                        textBox_Msisdn.Enabled = true;

                        textBox_SerialNumber.BackColor = System.Drawing.SystemColors.Window;


                        lbl_admin.Visible = true;

                        setSerialNrToolStripMenuItem.Text = "Disable Admin Mode";

                        MessageBox.Show("Admin Mode Entered!");
                    }

                    else
                   {
                        MessageBox.Show("Password Incorrect. Admin Mode not Entered!");
                        lbl_admin.Visible = false;
                       
                  }

                }
                else
                {


                    // Exiting needs no password: it locks the fields again and restores the menu
                    // text.
                    pw.Text = "<admin-password>";

                    textBox_SerialNumber.ReadOnly = true;
                    textBox_Msisdn.ReadOnly = true;
                    textBox_Msisdn.Enabled = false;


                    textBox_SerialNumber.BackColor = System.Drawing.SystemColors.Control;

                    lbl_admin.Visible = false;

                    setSerialNrToolStripMenuItem.Text = "Enable Admin Mode";

                    MessageBox.Show("Admin Mode Exited!");

                }  
            }

     

        }

        /// <summary>
        /// Only the fixed password is accepted here, not the IMEI-derived one; a wrong entry does
        /// nothing and shows no message.
        /// </summary>
        private void OnEnterTestMode(object sender, EventArgs e)
        {
            String password = Prompt.ShowDialog("Enter password for admin mode", "Password", "");

            // Test mode is entered through Poll.State, like the other device commands.
            if (password == "<admin-password>")
            {
            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_ENTER_TESTMODE;
            }
        }

        private void OnExitTestMode(object sender, EventArgs e)
        {
            String password = Prompt.ShowDialog("Enter password for admin mode", "Password", "");

            if (password == "<admin-password>")
            {
                Poll.State = Poll_t.State_t.TIMER_POLL_STATE_EXIT_TESTMODE;
            }
        }

        /// <summary>
        /// Returns the text to send for one event-log line, or "" if the line should be copied to
        /// the backup unchanged.
        /// </summary>
        private string PrepareEventString(string TextLine)
        {
            string OutputLine = "";
            /* Remove the SEQNUM field and return the updated event string */
            if ((TextLine.Length > 10) && TextLine.Contains("SN=") && (TextLine.Substring(0,3) != "(1)") )
            {
                // Sends only lines longer than 10 characters that contain "SN=" and do not start
                // with "(1)", which is the marker ModifyEventString adds. The first three
                // characters are dropped; for example "(0)@abc SN=5 x" becomes "@abc SN=5 x".
                OutputLine = TextLine.Substring(3);
            }

            return OutputLine;
        }

        private string ModifyEventString(string TextLine)
        {
            /* Remove the SEQNUM field and return the updated event string */
            String OutputLine = TextLine.Substring(4);
            // Sent lines are rewritten with the "(1)@" prefix. For example "(0)@abc SN=5 x" loses
            // four characters to "abc SN=5 x" and becomes "(1)@abc SN=5 x", so PrepareEventString
            // skips it on a later run.
            OutputLine = "(1)@" + OutputLine;

            return OutputLine;
        }

        /// <summary>
        /// Ignored while a previous run is still busy; otherwise the selected files are handed to
        /// the background worker.
        /// </summary>
        private void OnProcessEvents(object sender, EventArgs e)
        {
            if ((backgroundWorker_ProcessEvents.IsBusy != true))
            {
                /* Set open file dialog filter */
                openFileDialog.InitialDirectory = m_DataDirName;
                openFileDialog.Filter = "TXT Files (.txt)|*eventlog*.txt|All Files (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.Multiselect = true;
                openFileDialog.FileName = null;
                 /* Show open file dialog */
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    progressBarEventUpload.Maximum = 100;
                    progressBarEventUpload.Value = 0;
                    progressBarEventUpload.Enabled = true;
                    progressBarEventUpload.Visible = true;
                    // g_FileList holds the same array that is passed as the worker argument.
                    g_FileList = openFileDialog.FileNames;
                    backgroundWorker_ProcessEvents.RunWorkerAsync(g_FileList);
                }
            }
        }
        
        /// <summary>
        /// Runs on the worker thread. For each file it sends every eligible line, writes a .bak
        /// copy with sent lines marked, and on full success moves the copy to a "_sent_" name.
        /// </summary>
        private void OnBackgroundDoWork(object sender, DoWorkEventArgs e)
        {
            /* Server variables */
            string ServerResp = "MESSAGE FORWARDED";
            string ServerURL = "http://sms-forwarder.example/smsforwarder.php?message=";

            BackgroundWorker bWorker;
            string[] files = (string[])e.Argument;
            int progress_total = 0;
            int progress_i = 0;

            // The first file name alone chooses the server URL and the expected reply text for
            // every file in this batch; names containing "aSENSE3" come from the event-log
            // download for that server.
            if (files[0].Contains("aSENSE3"))
            {
                // ServerResp is the text that must appear in the response body for a line to count
                // as delivered.
                ServerURL = "https://events.example/dispenser/accept-forwarded-sms?forwarded=";
                ServerResp = "OK@";
            }
            else
            {
                ServerURL = "http://sms-forwarder.example/smsforwarder.php?message=";
                ServerResp = "MESSAGE FORWARDED";
            }

            /* Assume downloads are gonna be OK */
            e.Result = true;

            /* Convert object to a BackgroundWorker so we can update the progress bar */
            bWorker = sender as BackgroundWorker;

            /* Show the progress bar in default state */
            bWorker.ReportProgress(10);

            /* Pass 1: count the total number of lines */
            foreach (string file in files)
            {
                // Pass 1 only counts lines so that pass 2 can report progress as a percentage.
                string TextLine;
                Stream myStream = File.Open(file, FileMode.Open);
                StreamReader reader = new StreamReader(myStream);
                while ((TextLine = reader.ReadLine()) != null)
                {
                    // Pass 2 reads the same lines, so progress_i * 100 / progress_total runs from
                    // 0 to below 100; for example, with 200 lines the last report is 199 * 100 /
                    // 200 = 99. If every file is empty, pass 2 has no lines and the division never
                    // runs.
                    progress_total++;
                }

                reader.Close();
                myStream.Close();
            }

            /* Pass 2: process the list of files */
            foreach (string file in files)
            {
                // bSuccess is per file, so one failed file does not stop the others from being
                // processed.
                string TextLine;
                Boolean bSuccess = true;

                /* Open stream and backup streams */
                Stream myStream = File.Open(file, FileMode.Open);
                StreamReader reader = new StreamReader(myStream);
                // FileMode.Create replaces any .bak left from an earlier run.
                Stream backupStream = File.Open((file + ".bak"), FileMode.Create);
                StreamWriter writer = new StreamWriter(backupStream);

                /* Read each line in the file; the streams close even when a request throws */
                using (myStream)
                using (writer)
                while ((TextLine = reader.ReadLine()) != null)
                {
                    // An empty result means the line is not sent and goes to the backup unchanged.
                    string OutputLine = PrepareEventString(TextLine);
                    if (OutputLine.Length > 0)
                    {
                        /* Open a URL object with the prepared string and capture the response */
                        System.Net.WebRequest Serverrequest = System.Net.WebRequest.Create(ServerURL + OutputLine);
                        // The request is sent with the current user's default credentials.
                        Serverrequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        // GetResponse throws for failed connections and error HTTP statuses. The
                        // exception ends the worker and reaches OnBackgroundDone as e.Error,
                        // leaving the remaining lines and files unprocessed.
                        System.Net.WebResponse Serverresponse = Serverrequest.GetResponse();

                        // Casting to HttpWebResponse assumes an HTTP(S) URL, which both server
                        // URLs are.
                        if (((System.Net.HttpWebResponse)(Serverresponse)).StatusDescription == "OK")
                        {
                            System.IO.Stream StreamServeresponse = Serverresponse.GetResponseStream();
                            System.IO.StreamReader readServer = new System.IO.StreamReader(StreamServeresponse);
                            // A line counts as delivered only if the body contains ServerResp; an
                            // OK status alone is not enough.
                            if (readServer.ReadToEnd().Contains(ServerResp))
                            {
                                // Delivered lines go to the backup with the "(1)@" marker.
                                writer.WriteLine(ModifyEventString(TextLine));
                            }
                            else
                            {
                                // A line that was not confirmed is not written to the backup at
                                // all, but because bSuccess is then false the .bak is not moved,
                                // and the original file is left as it was.
                                bSuccess = false;
                            }
                            readServer.Close();
                            StreamServeresponse.Close();
                        }
                        else
                        {
                            bSuccess = false;
                        }
                        Serverresponse.Close();
                    }
                    else
                    {
                        // Lines that are not sent, including ones already marked "(1)", are copied
                        // to the backup unchanged so the backup keeps the whole file.
                        writer.WriteLine(TextLine);
                    }

                    /* Increment progress bar value */
                    bWorker.ReportProgress(((progress_i++ * 100) / progress_total));
                }
                reader.Close();
                writer.Close();
                myStream.Close();
                backupStream.Close();
                // On success the marked backup becomes the "_sent_" file; the original file stays
                // in place.
                if (bSuccess)
                {
                    // Splits the file name on '_' into at most three parts. For example
                    // "eventlog_IMEI_STAMP.txt" gives "eventlog", "IMEI" and "STAMP.txt", so the
                    // new name is "eventlog_sent_IMEI_STAMP.txt". A name without '_' has no second
                    // part, so splitWords[1] throws.
                    string[] splitWords = Path.GetFileName(file).Split(new char[] { '_' }, 3);
                    string renaming = Path.Combine(Path.GetDirectoryName(file), splitWords[0]) + "_sent_" + splitWords[1];
                    if (splitWords.Length > 2)
                    {
                        renaming += "_" + splitWords[2];
                    }
                    try
                    {
                        // Any earlier "_sent_" file with the same name is removed first, so the
                        // move below does not fail on an existing file; errors here are ignored.
                        File.Delete(renaming);
                    }
                    catch { };
                    try
                    {
                        // If the move fails, only the overall result is marked false; the .bak
                        // stays where it is.
                        File.Move((file + ".bak"), renaming);
                    }
                    catch { e.Result = false; };
                }
                else
                {
                    /* Communication failure, displayed on result handler */
                    e.Result = false;
                }
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so the progress bar can be
        /// set directly; Update repaints it at once.
        /// </summary>
        private void OnBackgroundDoProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarEventUpload.Value = e.ProgressPercentage;
            progressBarEventUpload.Update();
        }

        private void OnBackgroundDone(object sender, RunWorkerCompletedEventArgs e)
        {
            /* Make sure progress bar is hidden */
            progressBarEventUpload.Value = 0;

            /* Display result dialog */
            if ((e.Error == null) && (bool) e.Result)
            {
                // The success message appears only when there was no exception and every file
                // reported success; e.Result is read only after e.Error is checked, because
                // reading Result after a worker exception throws.
                MessageBox.Show("All device events have been sent to the Server.", "Events Sent", MessageBoxButtons.OK);
            }
            else
            {
                // Covers both an exception in the worker and files whose lines were not all
                // confirmed.
                MessageBox.Show("The events could not be sent to the Talviria Server. Please check your internet connection.");
            }
        }

        private void label36_Click(object sender, EventArgs e)
        {

        }

        private void groupBox_Data_Enter(object sender, EventArgs e)
        {

        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {


        }

        private void button_Refresh_Click(object sender, EventArgs e)
        {
              refresh();
        }

        private void toolStripMenuItem_Overide_Click(object sender, EventArgs e)
        {

        }

        private void textBox_Charger_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_SerialNumber_TextChanged(object sender, EventArgs e)
        {

        }

        private void checkBox_SimEnabled_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void textBox_SimPin_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_SimPuk_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_Msisdn_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_GprsAccessPoint_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_GprsUsername_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_GprsPassword_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_DnsPrimary_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_DnsSecondary_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_ServerAddress_TextChanged(object sender, EventArgs e)
        {

        }

        private void radioButton_CommsProtoTcpIp_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton_CommsProtoHttp_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void textBox_SmsServiceCentre_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_SmsTrustedNumber_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_UssdCommand_TextChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDown_UssdReplyStartPos_ValueChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDown_UssdReplyLen_ValueChanged(object sender, EventArgs e)
        {

        }

        private void textBox_lidOpen_TextChanged(object sender, EventArgs e)
        {

        }

        private void labelWarn_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_EnablePositioning_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_EnableDataComms_Click(object sender, EventArgs e)
        {

        }

        private void numericUpDown_MaxSmsEventsDay_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
