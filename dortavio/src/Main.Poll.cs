/*
 * Runs a USB-attached device from a WinForms form through one timer-driven state machine. Each
 * tick of timer_poll runs one step of Poll.State, usually sending one request with
 * usb.WpDevice.SendData and choosing the state for the next tick. A device arrival calls refresh,
 * which clears the Poll flags and restarts the read chain from INIT. A removal stops the timer
 * before the form is cleared. Config writes, log downloads and erases, test events and firmware
 * upload are their own states, and they hand back to INIT or INFO, some by way of CMD_DONE.
 * Replies are handled elsewhere and reach this code only through the Poll Update flags,
 * wp_msg.NewFlag and the download and upload state fields, while wp_msg_send_get offers a blocking
 * request and reply path for the helpers and the debug console.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using wp_usb_hid;

namespace dortavio
{
    public partial class Main : Form
    {
        /// <summary>
        /// How long wp_msg_send_get waits for the device's answer, in ms.
        /// </summary>
        private const int WP_MSG_REPLY_TIMEOUT = 1000;

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds a time-stamped line to the event list and to TalviriaEvents.log.
        /// </summary>
        private void TimestampedEventListAdd(string Event)
        {
            // A fixed 19-character stamp followed by two spaces, so the event text starts at the
            // same column in both the list box and the file.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + Event;
            listBox_Events.Items.Add(line);
            // Scrolling to the last item keeps the newest entry in view once the list is longer
            // than the box.
            listBox_Events.TopIndex = listBox_Events.Items.Count - 1;
            // Until a data directory is set, entries only reach the list box. After that, each
            // call opens the log file, appends one line and closes it again.
            if (m_DataDirName != null)
            {
                using (StreamWriter sw = File.AppendText(m_DataDirName + "\\TalviriaEvents.log"))
                {
                    sw.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// The time stamp in log file names. It holds no '_', which separates the parts of
        /// those names.
        /// </summary>
        private string WpDateTimeNow()
        {
            // The result is 15 characters: eight date digits, a '-', then six time digits. Every
            // field is zero-padded, so the stamps sort in time order when compared as text.
            return DateTime.Now.ToString("yyyyMMdd-HHmmss");
        }

        /// <summary>
        /// Reads the whole device again: every section is polled from the start.
        /// </summary>
        private void refresh()
        {
            usb.CheckDevicePresent();
            // With every Update flag cleared, INIT can't treat the device as fully read, so the
            // next tick starts the SERIAL read chain.
            Poll.ClearFlags();
            // Starts the window after which INIT stops waiting and turns the boxes that got no
            // answer into N/A.
            Poll.StartTimeout();
            // The exact text "ACQUIRING..." is the marker that INIT's timeout branch compares
            // against, so changing it here means changing those comparisons too.
            textBox_GsmSignal.Text = "ACQUIRING...";
            textBox_SimId.Text = "ACQUIRING...";
            textBox_ModemVersion.Text = "ACQUIRING...";
            textBox_ModemType.Text = "ACQUIRING...";
            textBox_GpsAvailable.Text = "ACQUIRING...";
            textBox_GsmImei.Text = "ACQUIRING...";
            // Forces Poll.State back to INIT, whatever state was running before, so a fresh read
            // pass follows.
            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INIT;
        }

        private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            // The USB events can arrive on another thread. Invoke runs this handler again on the
            // form's thread and the original call then returns, so controls are only touched on
            // the thread that owns them. If Invoke throws, the exception is written to the console
            // and the arrival is not handled.
            if (this.InvokeRequired)
            {
                try { this.Invoke(new EventHandler(usb_OnSpecifiedDeviceArrived), new object[] { sender, e }); }
                catch (Exception ex) { Console.WriteLine(ex.ToString()); }
                return;
            }
            // The timer starts only after refresh, so its first tick already sees INIT with
            // cleared flags and placeholder text.
            refresh();
            timer_poll.Start();
        }

        /// <summary>
        /// Every poll state sends to the device, so the poll stops before the form is cleared.
        /// </summary>
        private void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try { this.Invoke(new EventHandler(usb_OnSpecifiedDeviceRemoved), new object[] { sender, e }); }
                catch (Exception ex) { Console.WriteLine(ex.ToString()); }
                return;
            }
            timer_poll.Stop();
            FormClearStatusGroupBox();
            FormClearLogGroupBox();
            FormClearGsmConfigGroupBox();
            FormClearReportingConfigGroupBox();
        }

        /// <summary>
        /// Sends a message and waits, keeping the form's messages flowing, for the device's packet
        /// of the same type, which usb_OnDataRecieved leaves in wp_msg.Buffer. False on timeout.
        /// </summary>
        private bool wp_msg_send_get(byte[] send, ref byte[] reply)
        {
            // With no device handle, the method fails at once without sending anything, the same
            // result as a timeout.
            if (usb.WpDevice == null)
                return false;

            // The first byte of the outgoing packet is taken as the message type, and only a
            // packet whose first byte matches it ends the wait.
            byte type = send[0];
            // Cleared before sending, so a packet left over from an earlier exchange isn't taken
            // for this reply.
            wp_msg.NewFlag = false;
            usb.WpDevice.SendData(send);

            int start = Environment.TickCount;
            // Subtracting TickCount values in int arithmetic still gives the elapsed time when the
            // counter wraps past int.MaxValue.
            while (Environment.TickCount - start < WP_MSG_REPLY_TIMEOUT)
            {
                // DoEvents keeps the form handling its window messages, which WndProc also hands
                // to usb.ParseMessages. It also means timer ticks and button clicks can run while
                // this call is still waiting.
                Application.DoEvents();
                if (wp_msg.NewFlag)
                {
                    // A packet of another type is consumed and dropped here, and the loop keeps
                    // waiting for the next one until time runs out.
                    wp_msg.NewFlag = false;
                    if (wp_msg.Buffer[0] == type)
                    {
                        // Copies no more than the shorter of the two arrays. A reply longer than
                        // the caller's buffer is cut, and a shorter one leaves the tail of the
                        // buffer as it was.
                        Buffer.BlockCopy(wp_msg.Buffer, 0, reply, 0, Math.Min(reply.Length, wp_msg.Buffer.Length));
                        return true;
                    }
                }
                // The 1 ms sleep stops the loop from spinning a core at full load between DoEvents
                // calls.
                Thread.Sleep(1);
            }
            return false;
        }

        /// <summary>
        /// Each tick handles one step. Most cases send at most one packet and set the state for the
        /// next tick, while the log and firmware states wait inside their own sub-state. The read
        /// chain runs INIT, SERIAL, POWER_RD, GSM, SIM, VERSION, REPORTING_CFG, SIM_CONFIG, GPRS,
        /// DNS, SERVER, SMS, USSD, INFO and back to INIT, so with all flags clear a full pass takes
        /// fourteen ticks.
        /// </summary>
        private void timer_poll_Tick(object sender, EventArgs e)
        {
            Poll.TimeoutTick();

            // The SMS keyword box is overwritten from global.SmsKeyword on every tick, so anything
            // typed into it is replaced by that value at the next tick.
            textBox_SmsKeyword.Text = global.SmsKeyword;

            switch (Poll.State)
            {
                // States with no case below land here and do nothing, leaving Poll.State
                // unchanged, so the timer idles there until something else sets a new state.
                default:
                    {
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_INIT:
                    {
                        // When every listed flag is already set, the reads are skipped and the
                        // state goes straight to INFO. In steady running the machine therefore
                        // alternates between INIT and INFO, requesting GSM info on every second
                        // tick.
                        if (Poll.UpdateSerial
                           && Poll.UpdateVersion
                           && Poll.UpdateGsm
                           && Poll.UpdateReportingCfg
                           && Poll.UpdateSimCfg
                           && Poll.UpdateGprsCfg
                           && Poll.UpdateDnsCfg
                           && Poll.UpdateServerCfg
                           && Poll.UpdateSmsCfg
                           && Poll.UpdateUssdCfg)
                        {
                            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                            // The device-action buttons stay disabled until either all the listed
                            // reads have come back or the timeout below expires. Both paths enable
                            // the same nine buttons.
                            this.button_SetTime.Enabled = true;
                            this.button_SendTestDataEvent.Enabled = true;
                            this.button_SendTestHeartBeat.Enabled = true;
                            this.button_SendTestTimeSync.Enabled = true;
                            this.button_SendGsmConfig.Enabled = true;
                            this.button_EventLogDownload.Enabled = true;
                            this.button_EventLogErase.Enabled = true;
                            this.button_SystemLogDownload.Enabled = true;
                            this.button_SystemLogErase.Enabled = true;
                        }
                        else
                        {
                            // Otherwise a new pass of the read chain begins. States whose flag is
                            // already set skip their send but still advance; POWER_RD and INFO
                            // send every time.
                            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SERIAL;
                        }

                        // Tested after the flag check, so on expiry it overrides whichever state
                        // was just chosen and returns before reaching the break.
                        if (Poll.IsTimeoutExpired())
                        {
                            this.button_SetTime.Enabled = true;
                            this.button_SendTestDataEvent.Enabled = true;
                            this.button_SendTestHeartBeat.Enabled = true;
                            this.button_SendTestTimeSync.Enabled = true;
                            this.button_SendGsmConfig.Enabled = true;
                            this.button_EventLogDownload.Enabled = true;
                            this.button_EventLogErase.Enabled = true;
                            this.button_SystemLogDownload.Enabled = true;
                            this.button_SystemLogErase.Enabled = true;

                            // Only boxes still showing the placeholder become N/A. A box that
                            // already received its reply keeps its value.
                            if (this.textBox_GsmSignal.Text == "ACQUIRING...")
                            {
                                this.textBox_GsmSignal.Text = "N/A";
                            }

                            if (this.textBox_SimId.Text == "ACQUIRING...")
                            {
                                this.textBox_SimId.Text = "N/A";
                            }
                            if (this.textBox_ModemVersion.Text == "ACQUIRING...")
                            {
                                this.textBox_ModemVersion.Text = "N/A";
                            }
                            if (this.textBox_ModemType.Text == "ACQUIRING...")
                            {
                                this.textBox_ModemType.Text = "N/A";
                            }
                            if (this.textBox_GpsAvailable.Text == "ACQUIRING...")
                            {
                                this.textBox_GpsAvailable.Text = "N/A";
                            }
                            if (this.textBox_GsmImei.Text == "ACQUIRING...")
                            {
                                this.textBox_GsmImei.Text = "N/A";
                            }

                            // Pause on Info Poll
                            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                            return;
                        }

                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_SERIAL:
                    {
                        // The request goes out only while the flag is unset, but reaching this
                        // state always moves the chain on, whether or not a reply has come.
                        if (Poll.UpdateSerial == false)
                        {
                            wp_msg_serial msg = new wp_msg_serial();
                            msg.Type = (int)wp_msg_type.TYPE_DEVICE_SERIAL_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_POWER_RD;
                        break;
                    }
                // Writes whatever text the serial box holds, then goes to INIT, whose check
                // decides whether another read pass follows.
                case Poll_t.State_t.TIMER_POLL_STATE_SERIAL_WR:
                    {
                        wp_msg_serial msg = new wp_msg_serial();
                        msg.Type = (int)wp_msg_type.TYPE_DEVICE_SERIAL_SET;
                        msg.Serial = this.textBox_SerialNumber.Text;
                        usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INIT;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_POWER_WR:
                    {
                        wp_msg_power msg = new wp_msg_power();
                        msg.Type = (int)wp_msg_type.TYPE_BATTERY_CAL_SET;
                        // Packs the calibration as whole part in the high byte and hundredths in
                        // the low byte. For example 3.25 gives iPower 3 and iPart 25, so (3 << 8)
                        // | 25 = 0x0319 = 793. Any digits past the hundredths are rounded, and a
                        // whole part above 255 is shifted past the 16 bits the ushort cast keeps.
                        double fPart = global.fPowerCalibrationVal - (int)global.fPowerCalibrationVal;
                        int iPower = (int)global.fPowerCalibrationVal;
                        int iPart = (int)Math.Round(fPart * 100);
                        msg.BatteryCalibration = (ushort)((iPower << 8) | (iPart & 0xFF));
                        usb.WpDevice.SendData(msg.Buf);
                        // Like the other write states here, it returns to INIT straight after
                        // sending and does not wait for a reply.
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INIT;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_POWER_RD:
                    {
                        // This read has no flag test, so the calibration is requested on every
                        // pass of the chain.
                        wp_msg_power msg = new wp_msg_power();
                        msg.Type = (int)wp_msg_type.TYPE_BATTERY_CAL_GET;
                        usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_GSM;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_ENTER_TESTMODE:
                    {
                        // Only sends the request and returns to INIT; nothing in this state waits
                        // for the device to confirm.
                        wp_msg_testmode msg = new wp_msg_testmode();
                        msg.Type = (int)wp_msg_type.TYPE_ENTER_TESTMODE;
                        usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INIT;
                        TimestampedEventListAdd("TESTMODE : Request... (wait for ready)");
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_EXIT_TESTMODE:
                    {
                        wp_msg_testmode msg = new wp_msg_testmode();
                        msg.Type = (int)wp_msg_type.TYPE_EXIT_TESTMODE;
                        usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INIT;
                        TimestampedEventListAdd("TESTMODE : Exit, Revert to normal");
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_GSM:
                    {
                        if (Poll.UpdateGsm == false)
                        {
                            // This step's request is a power read built from wp_msg_power, gated
                            // on UpdateGsm.
                            wp_msg_power msg = new wp_msg_power();
                            msg.Type = (int)wp_msg_type.TYPE_POWER_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SIM;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SIM:
                    {
                        if (Poll.UpdateSim == false)
                        {
                            wp_msg_sim msg = new wp_msg_sim();
                            msg.Type = (int)wp_msg_type.TYPE_SIM_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_VERSION;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_VERSION:
                    {
                        if (Poll.UpdateVersion == false)
                        {
                            wp_msg_version msg = new wp_msg_version();
                            msg.Type = (int)wp_msg_type.TYPE_DEVICE_VER_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_REPORTING_CFG;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_REPORTING_CFG:
                    {
                        if (Poll.UpdateReportingCfg == false)
                        {
                            wp_msg_reporting_cfg msg = new wp_msg_reporting_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_REPORTING_CONFIG_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SIM_CONFIG;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SIM_CONFIG:
                    {
                        if (Poll.UpdateSimCfg == false)
                        {
                            wp_msg_sim_cfg msg = new wp_msg_sim_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_CFG_SIM_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_GPRS_CONFIG;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_GPRS_CONFIG:
                    {
                        if (Poll.UpdateGprsCfg == false)
                        {
                            wp_msg_gprs_cfg msg = new wp_msg_gprs_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_CFG_GPRS_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_DNS_CONFIG;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_DNS_CONFIG:
                    {
                        if (Poll.UpdateDnsCfg == false)
                        {
                            wp_msg_dns_cfg msg = new wp_msg_dns_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_CFG_DNS_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SERVER_CONFIG;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SERVER_CONFIG:
                    {
                        if (Poll.UpdateServerCfg == false)
                        {
                            wp_msg_server_cfg msg = new wp_msg_server_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_CFG_SERVER_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SMS_CONFIG;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SMS_CONFIG:
                    {
                        if (Poll.UpdateSmsCfg == false)
                        {
                            wp_msg_sms_cfg msg = new wp_msg_sms_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_CFG_SMS_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_USSD_CONFIG;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_USSD_CONFIG:
                    {
                        if (Poll.UpdateUssdCfg == false)
                        {
                            wp_msg_ussd_cfg msg = new wp_msg_ussd_cfg();
                            msg.Type = (int)wp_msg_type.TYPE_CFG_USSD_GET;
                            usb.WpDevice.SendData(msg.Buf);
                        }
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_INFO:
                    {
                        // Sent with no flag test. This is the state the machine keeps passing
                        // through while idle, returning to INIT each time.
                        wp_msg_info msg = new wp_msg_info();
                        msg.Type = (int)wp_msg_type.TYPE_GSM_INFO_GET;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INIT;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_DEVICE_CONFIG_WR:
                    {
                        // Clearing every flag first means each write step below waits for a new
                        // reply to the step before it, not for a flag left set by the earlier
                        // reads.
                        Poll.ClearFlags();
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_REPORTING_CONFIG_WR;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_REPORTING_CONFIG_WR:
                    {
                        // cfg is passed by ref to DeviceUpdateReportingConfigGroupBox, and its
                        // fields are then copied one by one into the packet.
                        WpReportingCfg cfg = new WpReportingCfg();
                        DeviceUpdateReportingConfigGroupBox(ref cfg);
                        wp_msg_reporting_cfg msg = new wp_msg_reporting_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_REPORTING_CONFIG_SET;
                        msg.MaxDataEventsPerDay = cfg.MaxDataEventsPerDay;
                        msg.bEnableDataComms = cfg.bEnableDataComms;
                        msg.bEnableSmsFallback = cfg.bEnableSmsFallback;
                        msg.bPackMultipleEventsSms = cfg.bPackMultipleEventsSms;
                        msg.MaxSmsEventsPerDay = cfg.MaxSmsEventsPerDay;
                        msg.HeartbeatInterval = cfg.HeartbeatInterval;
                        msg.bEnableSystemLogFile = cfg.bEnableSystemLogFile;
                        msg.bEnablePositioning = cfg.bEnablePositioning;
                        msg.LidOpenCycles = cfg.LidOpenCycles;
                        usb.WpDevice.SendData(msg.Buf);

                        // This first write is sent without any wait; the next state holds until
                        // UpdateReportingCfg is set.
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SIM_CONFIG_WR;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SIM_CONFIG_WR:
                    {
                        // Stays in this state, tick after tick, until the flag of the section sent
                        // just before is set. The write chain therefore moves strictly one section
                        // at a time, and a section that never shows as updated holds it here.
                        if (Poll.UpdateReportingCfg == false)
                        {
                            break;
                        }
                        WpSimCfg cfg = new WpSimCfg();
                        DeviceUpdateSimConfigGroupBox(ref cfg);
                        wp_msg_sim_cfg msg = new wp_msg_sim_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_CFG_SIM_SET;
                        msg.PinEnabled = cfg.PinEnabled;
                        msg.PinStr = cfg.Pin;
                        msg.PukStr = cfg.Puk;
                        msg.MsisdnStr = cfg.Msisdn;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_GPRS_CONFIG_WR;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_GPRS_CONFIG_WR:
                    {
                        // The same hand-off as above: the GPRS write waits on UpdateSimCfg, the
                        // flag for the SIM section sent before it.
                        if (Poll.UpdateSimCfg == false)
                        {
                            break;
                        }
                        WpGprsCfg cfg = new WpGprsCfg();
                        DeviceUpdateGprsConfigGroupBox(ref cfg);
                        wp_msg_gprs_cfg msg = new wp_msg_gprs_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_CFG_GPRS_SET;
                        msg.AccessPointStr = cfg.AccessPointStr;
                        msg.UsernameStr = cfg.UsernameStr;
                        msg.PasswordStr = cfg.PasswordStr;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_DNS_CONFIG_WR;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_DNS_CONFIG_WR:
                    {
                        // The DNS write waits on UpdateGprsCfg, then the server write on
                        // UpdateDnsCfg, the SMS write on UpdateServerCfg and the USSD write on
                        // UpdateSmsCfg.
                        if (Poll.UpdateGprsCfg == false)
                        {
                            break;
                        }
                        WpDnsCfg cfg = new WpDnsCfg();
                        DeviceUpdateDnsConfigGroupBox(ref cfg);
                        wp_msg_dns_cfg msg = new wp_msg_dns_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_CFG_DNS_SET;
                        msg.PrimaryDnsStr = cfg.PrimaryDnsStr;
                        msg.SecondaryDnsStr = cfg.SecondaryDnsStr;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SERVER_CONFIG_WR;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SERVER_CONFIG_WR:
                    {
                        if (Poll.UpdateDnsCfg == false)
                        {
                            break;
                        }
                        WpServerCfg cfg = new WpServerCfg();
                        DeviceUpdateServerConfigGroupBox(ref cfg);
                        wp_msg_server_cfg msg = new wp_msg_server_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_CFG_SERVER_SET;
                        msg.bCommsProtocol = cfg.bCommsProtocol;
                        msg.ServerAddressStr = cfg.ServerAddressStr;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SMS_CONFIG_WR;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SMS_CONFIG_WR:
                    {
                        if (Poll.UpdateServerCfg == false)
                        {
                            break;
                        }
                        WpSmsCfg cfg = new WpSmsCfg();
                        DeviceUpdateSmsConfigGroupBox(ref cfg);
                        wp_msg_sms_cfg msg = new wp_msg_sms_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_CFG_SMS_SET;
                        msg.ServiceCentreStr = cfg.ServiceCentreStr;
                        msg.TrustedNumberStr = cfg.TrustedNumberStr;
                        msg.KeywordStr = cfg.KeywordStr;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_USSD_CONFIG_WR;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_USSD_CONFIG_WR:
                    {
                        if (Poll.UpdateSmsCfg == false)
                        {
                            break;
                        }
                        WpUssdCfg cfg = new WpUssdCfg();
                        DeviceUpdateUssdConfigGroupBox(ref cfg);
                        wp_msg_ussd_cfg msg = new wp_msg_ussd_cfg();
                        msg.Type = (int)wp_msg_type.TYPE_CFG_USSD_SET;
                        msg.CommandStr = cfg.CommandStr;
                        msg.ReplyStart = cfg.ReplyStart;
                        msg.ReplyLen = cfg.ReplyLen;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_DEVICE_CONFIG_WR_DONE;

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_DEVICE_CONFIG_WR_DONE:
                    {
                        // Success is logged and polling resumes at INFO only once the USSD
                        // section, the last one sent, shows as updated.
                        if (Poll.UpdateUssdCfg == false)
                        {
                            break;
                        }
                        TimestampedEventListAdd("Config sent to device OK");
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_EVENT_LOG_ERASE:
                    {
                        // Sends once and goes back to INFO without waiting for or checking a
                        // reply.
                        wp_msg_erase_event_log msg = new wp_msg_erase_event_log();
                        msg.Type = (int)wp_msg_type.TYPE_EVENT_LOG_ERASE;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_SYSTEM_LOG_DOWNLOAD:
                    {
                        // The nested WpLogDownload.State drives the transfer. INIT sends the
                        // request with the current ReadEntry and moves to RX. RX does nothing
                        // here, and no code in this method moves RX on to DONE.
                        switch (WpLogDownload.State)
                        {
                            case (int)WpLogDownload_t.State_t.INIT:
                                {
                                    wp_msg_log_download msg = new wp_msg_log_download();
                                    msg.Type = (int)wp_msg_type.TYPE_SYSTEM_LOG_DOWNLOAD;
                                    msg.ReadEntry = WpLogDownload.ReadEntry;
                                    usb.WpDevice.SendData(msg.Buf);
                                    // The burst interval makes ticks arrive faster while the
                                    // transfer runs; DONE restores the normal interval.
                                    this.timer_poll.Interval = TIMER_POLL_INTERVAL_BURST;
                                    WpLogDownload.State = (int)WpLogDownload_t.State_t.RX;
                                    break;
                                }
                            case (int)WpLogDownload_t.State_t.RX:
                                {
                                    break;
                                }
                            case (int)WpLogDownload_t.State_t.DONE:
                                {
                                    // Returns through CMD_DONE, which waits for Poll.CmdFlag to
                                    // clear before normal polling resumes.
                                    Poll.State = Poll_t.State_t.TIMER_POLL_STATE_CMD_DONE;
                                    this.timer_poll.Interval = TIMER_POLL_INTERVAL_NORMAL;
                                    break;
                                }
                        }
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_EVENT_LOG_DOWNLOAD:
                    {
                        // Same flow as the system log download; only the request type differs.
                        switch (WpLogDownload.State)
                        {
                            case (int)WpLogDownload_t.State_t.INIT:
                                {
                                    wp_msg_log_download msg = new wp_msg_log_download();
                                    msg.Type = (int)wp_msg_type.TYPE_EVENT_LOG_DOWNLOAD;
                                    msg.ReadEntry = WpLogDownload.ReadEntry;
                                    usb.WpDevice.SendData(msg.Buf);
                                    this.timer_poll.Interval = TIMER_POLL_INTERVAL_BURST;
                                    WpLogDownload.State = (int)WpLogDownload_t.State_t.RX;
                                    break;
                                }
                            case (int)WpLogDownload_t.State_t.RX:
                                {
                                    break;
                                }
                            case (int)WpLogDownload_t.State_t.DONE:
                                {
                                    Poll.State = Poll_t.State_t.TIMER_POLL_STATE_CMD_DONE;
                                    this.timer_poll.Interval = TIMER_POLL_INTERVAL_NORMAL;
                                    break;
                                }
                        }
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SYSTEM_LOG_ERASE:
                    {
                        wp_msg_erase_system_log msg = new wp_msg_erase_system_log();
                        msg.Type = (int)wp_msg_type.TYPE_SYSTEM_LOG_ERASE;
                        usb.WpDevice.SendData(msg.Buf);

                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_DATA_EVENT:
                    {
                        // Each test-event state sends one request and goes back to INFO without
                        // waiting for a reply.
                        wp_msg_test_event msg = new wp_msg_test_event();
                        msg.Type = (int)wp_msg_type.TYPE_SEND_TEST_DATA_EVENT;
                        this.usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_TIMESYNC_EVENT:
                    {
                        wp_msg_test_event msg = new wp_msg_test_event();
                        msg.Type = (int)wp_msg_type.TYPE_SEND_TEST_TIMESYNC_EVENT;
                        this.usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_HEARTBEAT_EVENT:
                    {
                        wp_msg_test_event msg = new wp_msg_test_event();
                        msg.Type = (int)wp_msg_type.TYPE_SEND_TEST_HEARTBEAT_EVENT;
                        this.usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_SMS_EVENT:
                    {
                        wp_msg_test_sms_event msg = new wp_msg_test_sms_event();
                        msg.Type = (int)wp_msg_type.TYPE_SEND_TEST_SMS_EVENT;
                        this.usb.WpDevice.SendData(msg.Buf);
                        Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        break;
                    }

                case Poll_t.State_t.TIMER_POLL_STATE_FW_HEXLINE_WR:
                    {
                        // The firmware goes out as block 0, which carries the CRC32 of the image,
                        // then blocks 1 to TotalBlocks of image data. With TotalBlocks 4, for
                        // example, blocks 0 to 4 are sent one after another, and when CurBlock
                        // reaches 5 the upload is logged as done.
                        switch (WpFwUpload.State)
                        {
                            default:
                                {
                                    break;
                                }
                            case (int)WpFwUpload_t.State_t.INIT:
                                {
                                    wp_msg_dev_fw_hexline_wr msg = new wp_msg_dev_fw_hexline_wr();

                                    // Last block..
                                    if (WpFwUpload.CurBlock == (WpFwUpload.TotalBlocks + 1))
                                    {
                                        // Reached only after block TotalBlocks has been sent and
                                        // CurBlock incremented past it. No packet is built on this
                                        // pass.
                                        TimestampedEventListAdd("Talviria FW upload Done - Trigger upgrade!");
                                        WpFwUpload.State = (int)WpFwUpload_t.State_t.DONE;
                                        break;
                                    }

                                    // First Block? - CRC of Fw Data for integrity check
                                    if (WpFwUpload.CurBlock == 0)
                                    {
                                        // BitConverter follows the machine's byte order, which is
                                        // little-endian on the usual Windows targets, so the CRC
                                        // goes out low byte first.
                                        byte[] crcBytes = BitConverter.GetBytes(WpFwUpload.crc32);
                                        msg.SetData(ref crcBytes, 0, crcBytes.Length);
                                    }
                                    else
                                    {
                                        // Block n, for n of 1 or more, takes block_size bytes
                                        // starting at offset (n - 1) * block_size. Block 1
                                        // therefore starts at 0 and block 3 at 2 * block_size.
                                        msg.SetData(ref WpFwUpload.data, ((int)WpFwUpload.CurBlock - 1) * wp_msg_dev_fw_hexline_wr.block_size, wp_msg_dev_fw_hexline_wr.block_size);
                                    }
                                    msg.Type = (int)wp_msg_type.TYPE_DEVICE_FW_HEXLINE_WR;
                                    msg.BlockCount = (int)WpFwUpload.TotalBlocks;
                                    msg.BlockID = (int)WpFwUpload.CurBlock;
                                    msg.ByteCount_Result = wp_msg_dev_fw_hexline_wr.block_size;
                                    usb.WpDevice.SendData(msg.Buf);

                                    // RX waits for the device's answer to this block, and the
                                    // stamp taken here starts its reply timeout.
                                    WpFwUpload.State = (int)WpFwUpload_t.State_t.RX;
                                    WpFwUpload.timer = System.Environment.TickCount;
                                    // Incremented straight after sending, so while in RX, CurBlock
                                    // names the next block to send.
                                    WpFwUpload.CurBlock++;

                                    // Last block..
                                    if (WpFwUpload.CurBlock == WpFwUpload.TotalBlocks)
                                    {
                                        // CurBlock equals TotalBlocks right after block
                                        // TotalBlocks - 1 goes out, so this line is logged just
                                        // before the final data block is sent.
                                        TimestampedEventListAdd("Last block");
                                    }

                                    // The percentage is taken from the incremented count. With
                                    // TotalBlocks 4, sending block 1 leaves CurBlock at 2 and the
                                    // bar at 50.
                                    progressFWUpld.Value = (int)((WpFwUpload.CurBlock * 100) / WpFwUpload.TotalBlocks);

                                    this.timer_poll.Interval = TIMER_POLL_INTERVAL_BURST;

                                    break;
                                }
                            case (int)WpFwUpload_t.State_t.RX:
                                {
                                    // Only the timeout is handled here; no code in this method
                                    // moves RX back to INIT for the next block.
                                    if ((WpFwUpload.timer + WpFwUpload_t.WP_FW_TICK_TIMEOUT) < System.Environment.TickCount)
                                    {
                                        TimestampedEventListAdd("Talviria FW upload failed - response timeout");
                                        // A timeout goes straight to DONE, the same exit a
                                        // finished upload takes, so the buttons and the timer are
                                        // restored either way. Only the log line tells the two
                                        // outcomes apart.
                                        WpFwUpload.State = (int)WpFwUpload_t.State_t.DONE;
                                    }
                                    break;
                                }
                            case (int)WpFwUpload_t.State_t.DONE:
                                {
                                    // Resets the progress bar and the burst interval, and switches
                                    // the upload and abort buttons back.
                                    Poll.State = Poll_t.State_t.TIMER_POLL_STATE_CMD_DONE;
                                    progressFWUpld.Value = 0;
                                    this.timer_poll.Interval = TIMER_POLL_INTERVAL_NORMAL;
                                    this.button_FwUpload.Enabled = true;
                                    this.button_FwUploadAbort.Enabled = false;

                                    break;
                                }
                        }

                        break;
                    }
                case Poll_t.State_t.TIMER_POLL_STATE_CMD_DONE:
                    {
                        // Holds in this state while Poll.CmdFlag is set; no code in this method
                        // sets or clears that flag.
                        if (Poll.CmdFlag == false)
                        {
                            Poll.State = Poll_t.State_t.TIMER_POLL_STATE_INFO;
                        }
                        break;
                    }
            }
        }

        private void usb_OnDataSend(object sender, EventArgs e)
        {
        }

        // Parameter checking

        private bool IsStrDigitsOnly(string str)
        {
            // An empty string passes because the loop never runs. A null string throws when
            // foreach asks it for an enumerator.
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        private bool IsStrPhoneNumber(string str)
        {
            foreach (char c in str)
            {
                // '+' is accepted anywhere and any number of times, so "1+2" passes just as "+12"
                // does. An empty string passes too.
                if ((c < '0' || c > '9') && c != '+')
                    return false;
            }

            return true;
        }

        private bool IsStrAllowedUrlChars(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                // Char.IsLetter and Char.IsNumber accept Unicode letters and numeric characters,
                // not only ASCII, so "café" passes. Spaces, '_' and ':' fail, and an empty string
                // passes.
                if (!Char.IsLetter(str[i]) && !Char.IsNumber(str[i]) && 
                    str[i] != '.' && str[i] != '-')
                    return false;
            }

            return true;
        }

        // Test Table..
        private bool wp_msg_serial_set(string SerialStr)
        {
            wp_msg_serial msg = new wp_msg_serial();

            msg.Type = (int)wp_msg_type.TYPE_DEVICE_SERIAL_SET;
            msg.Serial = SerialStr;

            // msg.Buf is passed as both the packet and the reply buffer, so a matching reply
            // overwrites the bytes just sent before Type is read again.
            if (wp_msg_send_get(msg.Buf, ref msg.Buf) == false)
                return false;

            if (msg.Type == (int)wp_msg_type.TYPE_DEVICE_SERIAL_SET)
            {
                return true;
            }

            return false;
        }
        private bool wp_msg_time_get(ref DateTime RtcTime)
        {
            wp_msg_time msg = new wp_msg_time();

            msg.Type = (int)wp_msg_type.TYPE_RTC_GET;

            if (wp_msg_send_get(msg.Buf, ref msg.Buf) == false)
                return false;

            if (msg.Type == (int)wp_msg_type.TYPE_RTC_GET)
            {
                // The device's year counts from 2000. A field out of range makes the DateTime
                // constructor throw ArgumentOutOfRangeException rather than return false.
                RtcTime = new DateTime(msg.Year + 2000, msg.Month, msg.DayOfMonth, msg.Hour, msg.Minute, msg.Second);
                return true;
            }

            return false;
        }
        private bool wp_msg_time_set(DateTime RtcTime)
        {
            wp_msg_time msg = new wp_msg_time();

            msg.Type = (int)wp_msg_type.TYPE_RTC_SET;
            msg.Second = RtcTime.Second;
            msg.Minute = RtcTime.Minute;
            msg.Hour = RtcTime.Hour;
            // Sent as the .NET DayOfWeek value, which numbers Sunday as 0 through Saturday as 6.
            msg.DayOfWeek = (int)RtcTime.DayOfWeek;
            msg.DayOfMonth = RtcTime.Day;
            msg.Month = RtcTime.Month;
            // Years are sent as an offset from 2000, the same scale wp_msg_time_get reads back.
            msg.Year = RtcTime.Year - 2000;

            if (wp_msg_send_get(msg.Buf, ref msg.Buf) == false)
                return false;

            if (msg.Type == (int)wp_msg_type.TYPE_RTC_SET)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Also serves as the debug console's OnGsmTermInput handler. It blocks until a
        /// TYPE_GSM_TERM packet comes back or the reply timeout ends, and returns false in the
        /// second case.
        /// </summary>
        private bool wp_msg_gsm_put(byte[] GsmData, int GsmDataLen)
        {
            wp_msg_gsm_term msg = new wp_msg_gsm_term();

            msg.Type = (int)wp_msg_type.TYPE_GSM_TERM;
            msg.GsmTermData = GsmData;
            msg.Len = GsmDataLen;

            if (wp_msg_send_get(msg.Buf, ref msg.Buf) == false)
                return false;

            if (msg.Type == (int)wp_msg_type.TYPE_GSM_TERM)
            {
                return true;
            }

            return false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The window handle exists only from this point on, so this is the earliest place
            // usb.RegisterHandle can be given it.
            usb.RegisterHandle(this.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            // Every window message goes to usb.ParseMessages before the form's own handling,
            // including messages dispatched by DoEvents while wp_msg_send_get is waiting.
            usb.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        private void usb_OnWpMessageDataRecieved(object sender, DataRecievedEventArgs args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new DataRecievedEventHandler(usb_OnWpMessageDataRecieved), new object[] { sender, args });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                return;
            }
            else
            {
                // Now that we're back in the GUI thread, we can edit or update the Forms and Controls
            }
        }
        private void usb_OnWpDebugDataRecieved(object sender, DataRecievedEventArgs args)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new DataRecievedEventHandler(usb_OnWpDebugDataRecieved), new object[] { sender, args });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                return;
            }
            else
            {
                // On the GIU Thread - we're back..
                // Pass data to term utility if in view..
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                {
                    if (f.Text == "Debug Console")
                    {
                        this.WpDebug.PacketTermPutData(args.data, 1);
                    }
                }
            }
        }

        private void OnDataReceived(Object sender, wp_debug.DebugRecievedEventArgs args)
        {
            byte [] buf = new byte[1] { (byte)args.Chr };
        }

        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String TimestampedEvents;

            // The header records the form's current readings, so all three logs get the same
            // marker before a console session; the long underline separates it from earlier
            // entries.
            TimestampedEvents = "\r\n\r\n" +
                         "Date = " + textBox_TimeDate.Text +
                         ", Device = " + textBox_GsmImei.Text +
                         ", Signal = " + textBox_GsmSignal.Text +
                         ", Battery = " + textBox_BatteryVoltage.Text +
                         "\r\n_________________________________________________________________________________________\r\n";

            TimestampedEvents += "\r\n" +
                         "Modem: " + textBox_ModemVersion.Text +
                         " FW: " + textBox_FirmwareVer.Text +
                         " HW: " + textBox_HardwareVer.Text +
                         "\r\n\r\n";

            // Each log is opened, appended to and closed in turn. TalviriaEvents.log is the same
            // file that TimestampedEventListAdd writes.
            using (StreamWriter sw = File.AppendText(m_DataDirName + "\\TalviriaDebugTerm.log"))
            {
                sw.Write(TimestampedEvents);
            }
            using (StreamWriter sw = File.AppendText(m_DataDirName + "\\TalviriaEvents.log"))
            {
                sw.Write(TimestampedEvents);
            }
            using (StreamWriter sw = File.AppendText(m_DataDirName + "\\TalviriaGSMCmds.log"))
            {
                sw.Write(TimestampedEvents);
            }

            // A new console is created only when none exists or the last one is no longer visible.
            // Otherwise the open one is left alone and no second set of handlers is attached.
            if (this.WpDebug == null || this.WpDebug.Visible == false)
            {
                this.WpDebug = new wp_debug();
                // This title is what usb_OnWpDebugDataRecieved looks for among the open forms.
                this.WpDebug.Text = "Debug Console";
                this.WpDebug.Show();
                this.WpDebug.DataRecieved += new wp_debug.DebugRecievedEventHandler(OnDataReceived);
                // Text entered in the console's terminal goes to wp_msg_gsm_put, which blocks in
                // wp_msg_send_get until the device answers or the timeout ends.
                this.WpDebug.OnGsmTermInput += new wp_debug.GsmTermInputEventHandler(this.wp_msg_gsm_put);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new About window is created on every click. Show is modeless, so several can be
            // open at once.
            About about = new About();
            about.Show();
        }
    }
}
