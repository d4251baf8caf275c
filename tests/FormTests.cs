using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace wp_tests
{
    /// <summary>
    /// One test for each job of the program, through the real form against the device stand-in.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Typed into the Password dialog to enter admin mode and test mode; the wrong-password
        /// case types other text instead.
        /// </summary>
        private const string AdminPassword = "<admin-password>";

        /// <summary>
        /// The form's data folder, read from its private field; downloaded logs and the debug
        /// console's logs are written under it.
        /// </summary>
        private static string DataDir(App app)
        {
            return (string)app["m_DataDirName"];
        }

        [Fact]
        public void Read_the_device()
        {
            using (App app = new App())
            {
                Assert.Equal("00004321", app.Text("textBox_SerialNumber"));
                Assert.Equal("357520070123456", app.Text("textBox_GsmImei"));
                Assert.Equal("LARA-R211", app.Text("textBox_ModemType"));
                Assert.Equal("30.31", app.Text("textBox_ModemVersion"));
                Assert.Equal("8927000000123456789", app.Text("textBox_SimId"));
                Assert.Equal("5.1.6", app.Text("textBox_FirmwareVer"));
                Assert.Equal("2.1", app.Text("textBox_HardwareVer"));
                // NumericUpDown.Value is a decimal, hence the m suffix on the expected values.
                Assert.Equal(12m, app.Control<NumericUpDown>("numericUpDown_MaxDataEventsDay").Value);
                Assert.Equal("6 hours", app.Text("comboBox_HeartbeatInterval"));
                Assert.Equal("2", app.Text("textBox_lidOpen"));
                Assert.True(app.Control<CheckBox>("checkBox_SimEnabled").Checked);
                Assert.Equal("87654321", app.Text("textBox_SimPuk"));
                Assert.Equal("internet", app.Text("textBox_GprsAccessPoint"));
                Assert.Equal("8.8.4.4", app.Text("textBox_DnsSecondary"));
                Assert.Equal("server.example:8080", app.Text("textBox_ServerAddress"));
                Assert.True(app.Control<RadioButton>("radioButton_CommsProtoHttp").Checked);
                Assert.Equal("+27829876543", app.Text("textBox_SmsTrustedNumber"));
                Assert.Equal("PILL", app.Text("textBox_SmsKeyword"));
                Assert.Equal("*100#", app.Text("textBox_UssdCommand"));
                Assert.Equal(10m, app.Control<NumericUpDown>("numericUpDown_UssdReplyLen").Value);
                // The button's name is the assert message, so a failure names the button that
                // stayed disabled.
                foreach (string button in new[] { "button_SetTime", "button_SendTestDataEvent", "button_SendTestTimeSync",
                    "button_SendTestHeartBeat", "button_SendGsmConfig", "button_EventLogDownload", "button_EventLogErase",
                    "button_SystemLogDownload", "button_SystemLogErase" })
                    Assert.True(app.Control<Button>(button).Enabled, button);
            }
        }

        [Fact]
        public void Live_status_follows_the_device()
        {
            using (App app = new App())
            {
                Assert.Equal("4150 mV", app.Text("textBox_BatteryVoltage"));
                Assert.Equal("Charging done  (USB mode, 500mA)", app.Text("textBox_Charger"));

                // These writes reach the form only at its next poll, so the new values are awaited
                // below rather than asserted straight away.
                app.Device.Stub.State["BatteryVoltage"] = "3700";
                app.Device.Stub.State["PowerGood"] = "False";
                app.Device.Stub.State["Csq"] = "12";
                app.Device.Stub.State["GpsLat"] = "-26.2041";
                app.Device.Stub.State["DoorOpen"] = "True";
                app.Device.Stub.EventLog.Add("(0)@SN=00004321,EVT=DOOR_OPEN");
                app.Device.Stub.SystemLog.Add(new string('x', 70000));

                // Only the door status is awaited; the other fields are asserted after it and must
                // have been updated by the same time.
                app.Until(() => app.Text("textBox_PillboxStatus") == "DOOR OPEN");
                Assert.Equal("3700 mV", app.Text("textBox_BatteryVoltage"));
                Assert.Equal("20%", app.Text("label_BatteryVoltage"));
                Assert.Equal("No USB Power (PG=0)", app.Text("textBox_Charger"));
                Assert.Equal("12", app.Text("textBox_GsmSignal"));
                Assert.Equal("50%", app.Text("label_ModemCsq"));
                Assert.Equal("-26.2041,18.424055", app.Text("textBox_GpsAvailable"));
                Assert.Equal("4", app.Text("textBox_EventLogTotal"));
                Assert.Equal("11%", app.Text("textBox_SystemLogUsed"));
            }
        }

        [Fact]
        public void Send_the_configuration()
        {
            using (App app = new App())
            {
                // Each control below is changed from what the form read, so every State check
                // after the send proves the new value travelled to the device.
                app.Control<NumericUpDown>("numericUpDown_MaxSmsEventsDay").Value = 7;
                app.Control<ComboBox>("comboBox_HeartbeatInterval").SelectedItem = "12 hours";
                app.Control<CheckBox>("checkBox_EnablePositioning").Checked = true;
                app.Type("textBox_lidOpen", "5");
                app.Type("textBox_SimPin", "4321");
                app.Type("textBox_GprsAccessPoint", "apn.example");
                app.Type("textBox_DnsPrimary", "1.1.1.1");
                app.Type("textBox_ServerAddress", "collector.example:9000");
                app.Control<RadioButton>("radioButton_CommsProtoTcpIp").Checked = true;
                app.Type("textBox_SmsServiceCentre", "+27830000001");
                app.Type("textBox_UssdCommand", "*111#");
                app.Control<NumericUpDown>("numericUpDown_UssdReplyStartPos").Value = 9;

                app.Click("button_SendGsmConfig");
                app.Until(() => app.Listed("Config sent to device OK"));

                var state = app.Device.Stub.State;
                Assert.Equal("7", state["MaxSmsEventsDay"]);
                Assert.Equal("12 hours", state["HeartbeatInterval"]);
                Assert.Equal("True", state["EnablePositioning"]);
                Assert.Equal("5", state["LidOpenCycles"]);
                Assert.Equal("4321", state["SimPin"]);
                Assert.Equal("apn.example", state["GprsAccessPoint"]);
                // Not touched here, so guest is the value the form read from the device and sent
                // back unchanged.
                Assert.Equal("guest", state["GprsUsername"]);
                Assert.Equal("1.1.1.1", state["DnsPrimary"]);
                // The protocol is kept under the CommsProtoHttp key whichever radio is checked:
                // TCP/IP here, HTTP in the saved configuration file.
                Assert.Equal("TCP/IP", state["CommsProtoHttp"]);
                Assert.Equal("collector.example:9000", state["ServerAddress"]);
                Assert.Equal("+27830000001", state["SmsServiceCentre"]);
                Assert.Equal("*111#", state["UssdCommand"]);
                Assert.Equal("9", state["UssdReplyStartPos"]);
            }
        }

        [Fact]
        public void Send_the_configuration_refuses_SMS_fallback_without_data()
        {
            using (App app = new App())
            {
                // Data is disabled while SMS fallback keeps the value read from the device, a pair
                // the form refuses to send.
                app.Control<CheckBox>("checkBox_EnableDataComms").Checked = false;
                app.Type("textBox_GprsAccessPoint", "apn.example");
                // An empty title, unlike null, matches only a window whose text is empty, which
                // the refusal's message box has.
                app.Answer("", "OK");
                app.Click("button_SendGsmConfig");
                // Pump, not Until: nothing is awaited, the test only gives a send the chance to
                // start within a second.
                app.Pump(1000);

                Assert.Equal(new[] { "SMS Fallback cannot be enabled with Data Disabled!" }, app.Modals);
                Assert.False(app.Listed("Sending config to device..."));
                Assert.Equal("True", app.Device.Stub.State["EnableDataComms"]);
                Assert.Equal("internet", app.Device.Stub.State["GprsAccessPoint"]);
            }
        }

        [Fact]
        public void Set_the_device_time()
        {
            using (App app = new App())
            {
                // A fixed past date, shown by the form only after a poll, proves the displayed
                // time comes from the device before the set.
                app.Device.Stub.Clock = new DateTime(2001, 2, 3, 4, 5, 6);
                app.Until(() => app.Text("textBox_TimeDate").EndsWith("03 Feb 01"));

                // Asserted straight after the click with no pumping: the device clock and the
                // shown time both change within the click's handler.
                app.Click("button_SetTime");

                Assert.True(Math.Abs((app.Device.Stub.Clock - DateTime.Now).TotalSeconds) < 5);
                DateTime shown = DateTime.ParseExact(app.Text("textBox_TimeDate"), "HH:mm:ss dd MMM yy", null);
                Assert.True(Math.Abs((shown - DateTime.Now).TotalSeconds) < 5, app.Text("textBox_TimeDate"));
            }
        }

        [Fact]
        public void Admin_mode_and_the_serial_number()
        {
            using (App app = new App())
            {
                TextBox serial = app.Control<TextBox>("textBox_SerialNumber");
                // Both answers are armed before the click: the Password dialog opens first, then
                // the message box reporting the outcome; each Answer's timer stops at its first
                // match.
                app.Answer("Password", "Ok", "wrong");
                app.Answer("", "OK");
                app.Click("setSerialNrToolStripMenuItem");
                // Single also checks that no other message was recorded by this first attempt.
                Assert.Equal("Password Incorrect. Admin Mode not Entered!", app.Modals.Single());
                Assert.True(serial.ReadOnly);

                app.Answer("Password", "Ok", AdminPassword);
                app.Answer("", "OK");
                app.Click("setSerialNrToolStripMenuItem");
                Assert.Equal("Admin Mode Entered!", app.Modals.Last());
                Assert.False(serial.ReadOnly);
                Assert.True(app.Control<Label>("lbl_admin").Visible);

                // Seven digits typed; the device and the box both end up with a leading space
                // before them.
                serial.Text = "1234567";
                // The key handler is called directly with Return, as pressing Enter in the box
                // would.
                app.Call("textBox_SerialNumber_KeyUp", serial, new KeyEventArgs(Keys.Return));
                app.Until(() => app.Device.Stub.State["Serial"] == " 1234567");
                app.Until(() => serial.Text == " 1234567");

                // Leaving admin mode asks no password, so only the message box is answered.
                app.Answer("", "OK");
                app.Click("setSerialNrToolStripMenuItem");
                Assert.Equal("Admin Mode Exited!", app.Modals.Last());
                Assert.True(serial.ReadOnly);
                // The menu item's text turns back to its offer to enter admin mode.
                Assert.Equal("Enable Admin Mode", app.Control<ToolStripMenuItem>("setSerialNrToolStripMenuItem").Text);
            }
        }

        [Fact]
        public void Test_mode()
        {
            using (App app = new App())
            {
                app.Answer("Password", "Ok", AdminPassword);
                app.Click("enterTestModeToolStripMenuItem");
                app.Until(() => app.Listed("TESTMODE : Ready"));
                Assert.Equal("True", app.Device.Stub.State["TestMode"]);

                app.Answer("Password", "Ok", AdminPassword);
                app.Click("exitTestModeToolStripMenuItem");
                app.Until(() => app.Listed("TESTMODE : Exit, Revert to normal"));
                app.Until(() => app.Device.Stub.State["TestMode"] == "False");
            }
        }

        [Fact]
        public void Test_events()
        {
            using (App app = new App())
            {
                // Que counts events waiting to be sent: 1 straight after the click, 0 once the
                // device reports the data sent.
                app.Click("button_SendTestDataEvent");
                Assert.Equal("1", app.Text("Que"));
                app.Until(() => app.Text("textBox_DataStatus") == "DATA SENT");
                Assert.Equal("STEP 5 of 5", app.Text("textBox_TestEventStep"));
                Assert.Equal("0", app.Text("Que"));
                // Every stage the device reports for the data event is listed in the event list.
                foreach (string step in new[] { "Test data event queued OK", "Event recorded", "Modem Powered up",
                    "Modem on the Network", "Modem has Contacted the Server", "Server Acknowledged Event", "Communication Closed" })
                    Assert.True(app.Listed(step), step);

                app.Click("button_SendTestTimeSync");
                app.Until(() => app.Listed("Test timesync event queued OK"));
                app.Click("button_SendTestHeartBeat");
                app.Until(() => app.Listed("Test heartbeat event queued OK"));

                var log = app.Device.Stub.EventLog;
                Assert.Equal(6, log.Count);
                Assert.Contains("EVT=TEST_DATA", log[3]);
                Assert.Contains("EVT=TEST_TIMESYNC", log[4]);
                Assert.Contains("EVT=TEST_HEARTBEAT", log[5]);
                // The retry timer sends the data event again only while it is still queued.
                app.Pump(5500);
                // Still six after more than five seconds: the data event was acknowledged and not
                // sent again.
                Assert.Equal(6, log.Count);
            }
        }

        [Fact]
        public void Log_downloads()
        {
            using (App app = new App())
            {
                app.Click("button_EventLogDownload");
                // The text awaited contains a literal "?" where a count might be expected.
                app.Until(() => app.Listed("Event log downloaded OK (? events)"));
                string events = app.LogFile;
                // The file is named after the IMEI read from the device.
                Assert.StartsWith(DataDir(app) + "/eventlog_357520070123456_", events);
                // The file holds the device's lines, each ended by CRLF, including the last.
                Assert.Equal(string.Join("\r\n", app.Device.Stub.EventLog) + "\r\n", File.ReadAllText(events));

                app.Click("button_SystemLogDownload");
                app.Until(() => app.Listed("System log downloaded OK (? events)"));
                string system = app.LogFile;
                Assert.StartsWith(DataDir(app) + "/syslog_357520070123456_", system);
                Assert.Equal(string.Join("\r\n", app.Device.Stub.SystemLog) + "\r\n", File.ReadAllText(system));
                File.Delete(events);
                File.Delete(system);
            }
        }

        [Fact]
        public void Log_erase()
        {
            using (App app = new App())
            {
                // Answering No leaves the system log with its two starting lines.
                app.Answer("Confirm", "No");
                app.Click("button_SystemLogErase");
                app.Pump(500);
                Assert.Equal(2, app.Device.Stub.SystemLog.Count);

                app.Answer("Confirm", "Yes");
                app.Click("button_EventLogErase");
                app.Until(() => app.Text("textBox_EventLogTotal") == "0");
                Assert.Empty(app.Device.Stub.EventLog);
                app.Answer("Confirm", "Yes");
                app.Click("button_SystemLogErase");
                app.Until(() => app.Text("textBox_SystemLogUsed") == "0%");
                Assert.Empty(app.Device.Stub.SystemLog);
                Assert.True(app.Listed("Deleting event log"));
                Assert.True(app.Listed("Deleting system log"));
            }
        }

        /// <summary>
        /// Writes a firmware image of size random bytes, with the marker when compatible.
        /// </summary>
        private static string Image(bool compatible, int size)
        {
            // The path depends only on compatible, so a later call with size 0 names the same
            // file; the test uses that to empty and delete both images.
            string path = Path.Combine(Path.GetTempPath(), "wp_fw_" + compatible + ".bin");
            byte[] data = new byte[size];
            // Seeded with size, so equal sizes always give equal bytes.
            new Random(size).NextBytes(data);
            // The marker is written at offset 1000; the size check lets the zero-size cleanup
            // calls skip it.
            if (compatible && size > 0) System.Text.Encoding.ASCII.GetBytes("TALVIRIA_MK2").CopyTo(data, 1000);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// Browses through the Open dialog, answered with the image's path, and checks the path
        /// reached the text box.
        /// </summary>
        private static void Choose(App app, string image)
        {
            app.Answer("Open", "Open", image);
            app.Click("button_UpdateFileBrowse");
            Assert.Equal(image, app.Text("textBox_UpdateFile"));
        }

        [Fact]
        public void Firmware_upload()
        {
            using (App app = new App())
            {
                // No marker in the image: the form refuses it before any upload starts.
                Choose(app, Image(false, 30000));
                app.Click("button_FwUpload");
                Assert.True(app.Listed("Not a valid FW image! Upgrade aborted."));

                // Typed, not browsed: the dialog still holds the image that is not valid.
                app.Type("textBox_UpdateFile", Image(true, 30000));
                app.Click("button_FwUpload");
                // The upload button is disabled at once, while the upload runs in the background.
                Assert.False(app.Control<Button>("button_FwUpload").Enabled);
                // Waits for progress past 5 so the abort lands mid-upload.
                app.Until(() => app.Control<ProgressBar>("progressFWUpld").Value > 5, 30000);
                app.Click("button_FwUploadAbort");
                app.Until(() => app.Control<Button>("button_FwUpload").Enabled);
                Assert.True(app.Listed("Talviria FW upload aborted"));
                Assert.Null(app.Device.Stub.FwUploadResult);

                // Uploads the typed image again and waits up to a minute for the form to report it
                // done.
                app.Click("button_FwUpload");
                app.Until(() => app.Listed("Talviria FW upload Done - Trigger upgrade!"), 60000);
                Assert.Equal("CRC OK", app.Device.Stub.FwUploadResult);
                app.Until(() => app.Control<Button>("button_FwUpload").Enabled);
                // Size 0 only yields the two paths; each call rewrites its file empty before it is
                // deleted.
                File.Delete(Image(false, 0));
                File.Delete(Image(true, 0));
            }
        }

        [Fact]
        public void Configuration_files()
        {
            using (App app = new App())
            {
                string saved = Path.Combine(Path.GetTempPath(), "wp_saved_config.txt");
                app.Type("textBox_GprsUsername", "someone");
                // The Save As dialog is armed with the target path before the menu item opens it.
                app.Answer("Save As", "Save", saved);
                app.Click("ToolStripMenuItem_FileSaveCfg");
                // Read straight after the click: the file is written within the click's handler.
                string[] lines = File.ReadAllLines(saved);
                Assert.Contains("MaxDataEventsDay=12", lines);
                Assert.Contains("HeartbeatInterval=6 hours", lines);
                Assert.Contains("GprsUsername=someone", lines);
                // The HTTP radio is saved as CommsProtoHttp=HTTP.
                Assert.Contains("CommsProtoHttp=HTTP", lines);
                Assert.Contains("UssdReplyLen=10", lines);
                Assert.True(app.Listed("Configuration saved OK"));

                string load = Path.Combine(Path.GetTempPath(), "wp_load_config.txt");
                // A leading comment line and a subset of keys; only the loaded keys are checked in
                // their controls afterwards.
                File.WriteAllLines(load, new[] { "// Talviria configuration file", "MaxSmsEventsDay=9", "EnableSmsFallback=False",
                    "HeartbeatInterval=24 hours", "GprsAccessPoint=apn.loaded", "CommsProtoHttp=TCP/IP", "SmsKeyword=LOADED",
                    "UssdReplyLen=4" });
                app.Answer("Open", "Open", load);
                app.Click("toolStripMenuItem_FileLoadCfg");
                Assert.Equal(9m, app.Control<NumericUpDown>("numericUpDown_MaxSmsEventsDay").Value);
                Assert.False(app.Control<CheckBox>("checkBox_EnableSmsFallback").Checked);
                Assert.Equal("24 hours", app.Text("comboBox_HeartbeatInterval"));
                Assert.Equal("apn.loaded", app.Text("textBox_GprsAccessPoint"));
                // CommsProtoHttp=TCP/IP checks the TCP/IP radio.
                Assert.True(app.Control<RadioButton>("radioButton_CommsProtoTcpIp").Checked);
                Assert.Equal("LOADED", app.Text("textBox_SmsKeyword"));
                Assert.Equal(4m, app.Control<NumericUpDown>("numericUpDown_UssdReplyLen").Value);
                Assert.True(app.Listed("Configuration loaded OK"));
                File.Delete(saved);
                File.Delete(load);
            }
        }

        [Fact]
        public void Debug_console()
        {
            using (App app = new App())
            {
                app.Click("debugToolStripMenuItem");
                // The console is found among the open forms by its title, not through a field of
                // Main.
                Form console = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Debug Console");
                // Reads one of the console's text boxes by control name.
                Func<string, string> term = name => ((TextBox)console.Controls[name]).Text;

                app.Click("button_SendTestDataEvent");
                app.Until(() => term("textBox_DbgTerm").Contains("Server acked event"));
                // The packet terminal shows "64 " once the test data event has gone through.
                Assert.Contains("64 ", term("textBox_PacketTerm"));
                // The debug terminal's text is also written to a log in the data folder.
                Assert.Contains("Server acked event", File.ReadAllText(DataDir(app) + "/TalviriaDebugTerm.log"));

                TextBox input = (TextBox)console.Controls["textBox_GsmInput"];
                foreach (string command in new[] { "AT+CSQ", "ATI" })
                {
                    input.Text = command;
                    // The console's private key handler is called directly with Return, as
                    // pressing Enter would.
                    console.GetType().GetMethod("textBox_GsmInput_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(console, new object[] { input, new KeyEventArgs(Keys.Return) });
                    app.Until(() => term("textBox_GsmTerm").Contains(command));
                }
                // Each command reaches the modem with a carriage return added.
                Assert.Equal(new[] { "AT+CSQ\r", "ATI\r" }, app.Device.Stub.GsmCommands);
                // The modem's echo ends in \r: each echo stays a line of its own, which the text box draws.
                Assert.Equal(new[] { "AT+CSQ", "ATI", "" }, ((TextBox)console.Controls["textBox_GsmTerm"]).Lines);
                // GSM commands are also logged to a file in the data folder.
                Assert.Contains("ATI", File.ReadAllText(DataDir(app) + "/TalviriaGSMCmds.log"));

                console.Close();
                // Closing the console clears the static debug flag; App.Dispose clears it too, so
                // a test that fails earlier leaves it off for the next.
                Assert.False(dortavio.Main.wp_dbg.Enabled);
            }
        }

        [Fact]
        public void Advanced_sets_the_SMS_keyword()
        {
            using (App app = new App())
            {
                app.Click("button_Advanced");
                Form advanced = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Advanced");
                // The Advanced window's keyword box feeds the main form's box, which the send then
                // carries to the device.
                advanced.Controls["textBox_SmsKeyword"].Text = "DOSE";
                app.Until(() => app.Text("textBox_SmsKeyword") == "DOSE");

                app.Click("button_SendGsmConfig");
                app.Until(() => app.Listed("Config sent to device OK"));
                Assert.Equal("DOSE", app.Device.Stub.State["SmsKeyword"]);
            }
        }

        [Fact]
        public void Poll_timeout_marks_what_the_device_never_gave_as_NA()
        {
            using (App app = new App())
            {
                app.Device.Stub.State["ModemType"] = "";
                app.Device.Stub.State["ModemFwVer"] = "";
                app.Device.Stub.State["GpsLat"] = "";
                app.Click("button_Refresh");
                // The IMEI is awaited to know the refresh has reached the device before the short
                // pump.
                app.Until(() => app.Text("textBox_GsmImei") == "357520070123456");
                app.Pump(500);
                Assert.Equal("ACQUIRING...", app.Text("textBox_ModemType"));

                object poll = app["Poll"];
                // The poll's Timeout field is lowered to 900 so the timeout falls inside Until's
                // default wait.
                poll.GetType().GetField("Timeout").SetValue(poll, 900);
                app.Until(() => app.Text("textBox_ModemType") == "N/A");
                Assert.Equal("N/A", app.Text("textBox_ModemVersion"));
                Assert.Equal("N/A", app.Text("textBox_GpsAvailable"));
                // The signal, which the device still gives, keeps its value instead of turning
                // N/A.
                Assert.Equal("18", app.Text("textBox_GsmSignal"));
            }
        }

        [Fact]
        public void Refresh_and_removal()
        {
            using (App app = new App())
            {
                app.Device.Stub.State["Imei"] = "351111111111111";
                app.Click("button_Refresh");
                // Straight after the click, before the poll answers, the box shows ACQUIRING....
                Assert.Equal("ACQUIRING...", app.Text("textBox_GsmImei"));
                app.Until(() => app.Text("textBox_GsmImei") == "351111111111111");

                app.Device.Stop();
                app.Until(() => app.Text("textBox_SerialNumber") == "");
                // On removal the form stops its poll timer, clears the configuration fields and
                // disables the device buttons.
                Assert.False(app.Control<Timer>("timer_poll").Enabled);
                Assert.Equal("", app.Text("textBox_GprsAccessPoint"));
                Assert.False(app.Control<Button>("button_SetTime").Enabled || app.Control<Button>("button_EventLogDownload").Enabled);
            }
        }
    }
}
