using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using wp_usb_hid;

namespace dortavio {
    public partial class Main : System.Windows.Forms.Form {

		/// <summary>
		/// Handles every HID input report from the device; it may be raised off the UI thread, and
		/// every branch below touches form controls, so the body must run on the UI thread.
		/// </summary>
		private void usb_OnDataRecieved(object sender, DataRecievedEventArgs args)
		{
 
			// To ensure thread safety when non-threadsafe methods are called from OnDataRecieved() below.
			if (this.InvokeRequired)
			{
			    // Invoke blocks the USB thread until the UI thread has run this same handler with
			    // the same arguments; any exception from that call is written to the console and
			    // otherwise dropped.
			    try { this.Invoke(new DataRecievedEventHandler(usb_OnDataRecieved), new Object[] { sender,args }); }
			    catch(Exception ex) {Console.WriteLine(ex.ToString());}
			}
			else
			{
				// Extract report
				// ==============
				// Strip report ID out for 'message-oriented' clarity
				// And store report globally
				// Report ID is not currently relevant to message device

				// Store this packet in global buffer (remove Report ID byte from packet to maintain message clarity)
				Buffer.BlockCopy(args.data, 1, wp_msg.Buffer, 0, usb.WpDevice.OutputReportLength-1);

				// If debug is enabled then put this packet on the debug port
				if(wp_dbg.Enabled) WpDebug.PacketTermPutData(wp_msg.Buffer, wp_msg.Buffer.Length);

				// ALL HID packets are handled

                switch (wp_msg.Buffer[0])
                {
                    case (byte)wp_msg_dev_id.SER_SET:
                    case (byte)wp_msg_dev_id.SER_GET:
                        wp_msg_serial _wp_msg_serial = new wp_msg_serial();
                        Buffer.BlockCopy(wp_msg.Buffer, 0, _wp_msg_serial.Buf, 0, wp_msg.Buffer.Length);
						// The serial box colour depends on whether the pw text matches a fixed
						// value; only its appearance changes here.
						if (pw.Text == "pillwise7")
                        {
							textBox_SerialNumber.BackColor = System.Drawing.SystemColors.Window;
                        }
                        else
                        {
							textBox_SerialNumber.BackColor = System.Drawing.SystemColors.Control;
						}
                        textBox_SerialNumber.Text   = _wp_msg_serial.Serial;
                        // The flag is polled elsewhere to finish the UI update after this packet.
                        Poll.UpdateSerial   = true;                   // Can't call UI stuff from here
                        break;

                    case (byte)wp_msg_dev_id.POWER_GET:
                        wp_msg_power _wp_msg_power = new wp_msg_power();
                        Buffer.BlockCopy(wp_msg.Buffer, 0, _wp_msg_power.Buf, 0, wp_msg.Buffer.Length);
                        ushort b = _wp_msg_power.BatteryCalibration;
						// The high byte is the whole part and the low byte is hundredths. For
						// example, 0x0C32 gives 12 + 50/100 = 12.50.
						@global.fPowerCalibrationVal = (((double)(b >> 8) + ((double)(b & 0xFF) / 100)));
                    break;
 										
					case (byte)wp_msg_dev_id.FW_GSM_GET:
                        wp_msg_gsm _wp_msg_gsm = new wp_msg_gsm();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_gsm.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in wp_msg_gsm
                        WpGsmStatus _WpGsmStatus = new WpGsmStatus();
                        _WpGsmStatus.ModemType   = _wp_msg_gsm.ModemType;
                        _WpGsmStatus.ModemFwVer  = _wp_msg_gsm.ModemFwVer;
                        _WpGsmStatus.Imei        = _wp_msg_gsm.Imei;
						// The poll flag is set only when the group box reports a change.
						if (FormUpdateGsmStatusGroupBox(_WpGsmStatus)) Poll.UpdateGsm = true;   // Don't call UI stuff from here
						
                        break;

					case (byte)wp_msg_dev_id.SIM_STATUS_GET:
                        wp_msg_sim _wp_msg_sim = new wp_msg_sim();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_sim.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in wp_msg_sim
                        WpSimStatus _WpSimStatus = new WpSimStatus();
                        _WpSimStatus.SimId       = _wp_msg_sim.SimIdStr;
						
						// The poll flag is set only when the group box reports a change.
						if(FormUpdateSimStatusGroupBox(_WpSimStatus)) Poll.UpdateSim = true;   // Don't call UI stuff from here
                        break;

					case (byte)wp_msg_dev_id.VERSION_GET:
                        wp_msg_version _wp_msg_version = new wp_msg_version();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_version.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in wp_msg_version
                        WpVersion _WpVersion = new WpVersion();
                        _WpVersion.FwVer        = _wp_msg_version.FwVer;
						_WpVersion.HwVer		= _wp_msg_version.HwVer;

						// The poll flag is set only when the group box reports a change.
						if(FormUpdateVersionGroupBox(_WpVersion))Poll.UpdateVersion = true;   // Don't call UI stuff from here
                    break;

					case (byte)wp_msg_dev_id.INFO_GET:
                        wp_msg_info _wp_msg_info = new wp_msg_info();
                        // Only the info structure's own buffer length is copied, not the whole
                        // packet.
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_info.Buf, 0, _wp_msg_info.Buf.Length);
						// Update the form from what is in wp_msg_info
						FormUpdateInfoFromMsg(_wp_msg_info);
						// Unlike the other settings, info sets its poll flag unconditionally.
						Poll.UpdateInfo = true;
                    break;

					case (byte)wp_msg_dev_id.REPORTING_GET:
                    case (byte)wp_msg_dev_id.REPORTING_SET:
                        wp_msg_reporting_cfg _wp_msg_reporting_cfg = new wp_msg_reporting_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_reporting_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_reporting_cfg
                        WpReportingCfg _WpReportingCfg = new WpReportingCfg();
                        _WpReportingCfg.MaxDataEventsPerDay 	= _wp_msg_reporting_cfg.MaxDataEventsPerDay;
                        _WpReportingCfg.bEnableDataComms    	= _wp_msg_reporting_cfg.bEnableDataComms;
                        _WpReportingCfg.bEnableSmsFallback  	= _wp_msg_reporting_cfg.bEnableSmsFallback;
                        _WpReportingCfg.bPackMultipleEventsSms  = _wp_msg_reporting_cfg.bPackMultipleEventsSms;
                        _WpReportingCfg.MaxSmsEventsPerDay  	= _wp_msg_reporting_cfg.MaxSmsEventsPerDay;
                        _WpReportingCfg.HeartbeatInterval   	= _wp_msg_reporting_cfg.HeartbeatInterval;
                        _WpReportingCfg.bEnableSystemLogFile	= _wp_msg_reporting_cfg.bEnableSystemLogFile;
                        _WpReportingCfg.bEnablePositioning 		= _wp_msg_reporting_cfg.bEnablePositioning;						
						_WpReportingCfg.LidOpenCycles			= _wp_msg_reporting_cfg.LidOpenCycles;

						// The poll flag is set only when the group box reports a change.
						if (FormUpdateReportingGroupBox(_WpReportingCfg)) Poll.UpdateReportingCfg = true;   // Don't call UI stuff from here

                        break;

                    case (byte)wp_msg_dev_id.SIM_GET:
                    case (byte)wp_msg_dev_id.SIM_SET:
                        wp_msg_sim_cfg _wp_msg_sim_cfg = new wp_msg_sim_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_sim_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_sim_cfg
                        WpSimCfg _WpSimCfg = new WpSimCfg();
                        // The device sends the PIN flag as a number; any nonzero value means
                        // enabled.
                        _WpSimCfg.PinEnabled    = _wp_msg_sim_cfg.PinEnabled;
                        _WpSimCfg.Pin           = _wp_msg_sim_cfg.PinStr;
                        _WpSimCfg.Puk           = _wp_msg_sim_cfg.PukStr;
                        _WpSimCfg.Msisdn        = _wp_msg_sim_cfg.MsisdnStr;

                        if (FormUpdateSimConfigGroupBox(_WpSimCfg)) Poll.UpdateSimCfg = true;   // Don't call UI stuff from here
                        break;

					case (byte)wp_msg_dev_id.GPRS_GET:
					case (byte)wp_msg_dev_id.GPRS_SET:
                        wp_msg_gprs_cfg _wp_msg_gprs_cfg = new wp_msg_gprs_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_gprs_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_gprs_cfg
                        WpGprsCfg _WpGprsCfg = new WpGprsCfg();
                        _WpGprsCfg.AccessPointStr  = _wp_msg_gprs_cfg.AccessPointStr;
                        _WpGprsCfg.UsernameStr     = _wp_msg_gprs_cfg.UsernameStr;
                        _WpGprsCfg.PasswordStr     = _wp_msg_gprs_cfg.PasswordStr;

						if(FormUpdateGprsConfigGroupBox(_WpGprsCfg))Poll.UpdateGprsCfg = true;   // Don't call UI stuff from here
                        break;

					case (byte)wp_msg_dev_id.DNS_GET:
					case (byte)wp_msg_dev_id.DNS_SET:
                        wp_msg_dns_cfg _wp_msg_dns_cfg = new wp_msg_dns_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_dns_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_dns_cfg
                        WpDnsCfg _WpDnsCfg = new WpDnsCfg();
                        _WpDnsCfg.PrimaryDnsStr    = _wp_msg_dns_cfg.PrimaryDnsStr;
                        _WpDnsCfg.SecondaryDnsStr  = _wp_msg_dns_cfg.SecondaryDnsStr;

						if(FormUpdateDnsConfigGroupBox(_WpDnsCfg))Poll.UpdateDnsCfg = true;   // Don't call UI stuff from here
                        break;

					case (byte)wp_msg_dev_id.IP_GET:
					case (byte)wp_msg_dev_id.IP_SET:
                        wp_msg_server_cfg _wp_msg_server_cfg = new wp_msg_server_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_server_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_server_cfg
                        WpServerCfg _WpServerCfg = new WpServerCfg();
                        // Any nonzero protocol byte becomes true.
                        _WpServerCfg.bCommsProtocol     = _wp_msg_server_cfg.bCommsProtocol;
                        _WpServerCfg.ServerAddressStr  	= _wp_msg_server_cfg.ServerAddressStr;

						if(FormUpdateServerConfigGroupBox(_WpServerCfg))Poll.UpdateServerCfg = true;   // Don't call UI stuff from here
                        break;

					case (byte)wp_msg_dev_id.SMS_GET:
					case (byte)wp_msg_dev_id.SMS_SET:
                        wp_msg_sms_cfg _wp_msg_sms_cfg = new wp_msg_sms_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer, 0, _wp_msg_sms_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_sms_cfg
                        WpSmsCfg _WpSmsCfg = new WpSmsCfg();
                        _WpSmsCfg.ServiceCentreStr 	= _wp_msg_sms_cfg.ServiceCentreStr;
                        _WpSmsCfg.TrustedNumberStr 	= _wp_msg_sms_cfg.TrustedNumberStr;
                        _WpSmsCfg.KeywordStr 		= _wp_msg_sms_cfg.KeywordStr;

                        if((_WpSmsCfg.KeywordStr.Length == 0) || (_WpSmsCfg.KeywordStr[0] == (char)0))
                            _WpSmsCfg.KeywordStr = "0";

						if(FormUpdateSmsConfigGroupBox(_WpSmsCfg))Poll.UpdateSmsCfg = true;   // Don't call UI stuff from here
						
                        break;

					case (byte)wp_msg_dev_id.USSD_GET:
					case (byte)wp_msg_dev_id.USSD_SET:
                        wp_msg_ussd_cfg _wp_msg_ussd_cfg = new wp_msg_ussd_cfg();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_ussd_cfg.Buf, 0, wp_msg.Buffer.Length);
						// Create new structure based on what is in _wp_msg_ussd_cfg
                        WpUssdCfg _WpUssdCfg = new WpUssdCfg();
                        _WpUssdCfg.CommandStr     = _wp_msg_ussd_cfg.CommandStr;
                        _WpUssdCfg.ReplyStart     = _wp_msg_ussd_cfg.ReplyStart;
                        _WpUssdCfg.ReplyLen       = _wp_msg_ussd_cfg.ReplyLen;

						if(FormUpdateUssdConfigGroupBox(_WpUssdCfg))Poll.UpdateUssdCfg = true;   // Don't call UI stuff from here
                        break;

                    case (byte)wp_msg_dev_id.ERASE_EVENT_LOG:
                        wp_msg_erase_event_log _wp_msg_erase_event_log = new wp_msg_erase_event_log();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_erase_event_log.Buf, 0, wp_msg.Buffer.Length);
                        break;

 				case (byte)wp_msg_dev_id.SYSTEM_LOG_DOWNLOAD:             
 				        wp_msg_log_download _wp_msg_log_download = new wp_msg_log_download();
                        Buffer.BlockCopy(wp_msg.Buffer, 0,
                                         _wp_msg_log_download.Buf, 0, wp_msg.Buffer.Length);
						@global.logsyscnt = @global.logsyscnt + wp_msg.Buffer.Length; 
						label_SystemLogCount.Text = Convert.ToString(@global.logsyscnt);

						// Convert Used String into bytes;
						// Keeps only the digits of the used-size text so that units or separators
						// in the box do not break the conversion.
						Regex remBadCharsReg = new Regex("\\D");
						string UsedDigits = remBadCharsReg.Replace(textBox_SystemLogUsed.Text, String.Empty);

						// Stripping every non-digit can leave nothing, and Convert.ToInt32 needs
						// at least one digit.
						if(UsedDigits == "") UsedDigits = "0";
						int SysLogUsed = Convert.ToInt32(UsedDigits);

						// A used count of 0 is forced to 1 so the progress division below cannot
						// divide by zero.
						if(SysLogUsed == 0) SysLogUsed = 1;

						// The system log has no exact byte total, so progress is estimated as
						// about 6 packets of 350 bytes per used unit. For example, 4200 bytes
						// received with 2 used gives 4200*100/(6*350*2) = 100.
						int syslogpos = (@global.logsyscnt * 100) / (6 * 350 * SysLogUsed); 
						// Each burst is simillar to a event 
						//and can take 6 packets to put together ;< 350 events log
						if (syslogpos > 100) syslogpos = 100;
						progressBar_SystemLogDownload.Value=syslogpos;

                        WpLogDownload.Stream.Write(Encoding.Default.GetString(
                            _wp_msg_log_download.Data,
                            0, _wp_msg_log_download.ByteCount));

                        // A burst count equal to the burst total ends one log entry. The entry
                        // index then moves on, and the download loop is told to request the next
                        // one.
                        if (_wp_msg_log_download.BurstCount == _wp_msg_log_download.BurstTotal)
                        {
                            WpLogDownload.ReadEntry ++;

                            //	Reached Byte Zero files - download complete
                            if (_wp_msg_log_download.BurstTotal == 0)
                            {								
								progressBar_SystemLogDownload.Value = 100;					
                                WpLogDownload.Stream.Close();
								@global.logsyscnt = 0;
								progressBar_SystemLogDownload.Value = 0;
								
						        TimestampedEventListAdd("System log downloaded OK (? events)");

								WpLogDownload.State = WpLogDownload_t.states.WP_LOG_DOWNLOAD_COMPLETE;
                            }
							else
							{
								// Seperation bewteen event in text file
                            	WpLogDownload.Stream.Write("\r\n");							
								// NEW_READ makes the download state machine request the next
								// entry.
								WpLogDownload.State = WpLogDownload_t.states.WP_LOG_DOWNLOAD_NEW_READ;
							}
                        }

                        break;

						
					case (byte)wp_msg_dev_id.EVENT_LOG_DOWNLOAD:
                        _wp_msg_log_download = new wp_msg_log_download();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_log_download.Buf, 0, wp_msg.Buffer.Length);

                        String PacketText = System.Text.Encoding.UTF8.GetString(wp_msg.Buffer, 0, wp_msg.Buffer.Length);

						// Checks if each event has localtime and is not last event
                        if (PacketText.Contains("(1)") || PacketText.Contains("(0)"))
                        {
                            @global.logeventcnt = @global.logeventcnt + 1; 
                            // An empty total box would make Convert.ToInt32 throw, so it is
                            // treated as 0.
                            if(textBox_EventLogTotal.Text == "") textBox_EventLogTotal.Text = "0";
                            int ELogTotal = Convert.ToInt32(textBox_EventLogTotal.Text);
							// Convert Log total text to progress %
                            if(ELogTotal == 0) ELogTotal=1;
                            // Progress counts one extra event. For example, 9 events counted out
                            // of a total of 20 gives (9+1)*100/20 = 50.
                            int logpos = ((@global.logeventcnt +1) * 100) / (ELogTotal); 
							// Before 5.1.6 there was no eventcount and this doesn't register events so add 1
							// Displays event logs downloaded by adding 1 to each event that has locatltime
							if (logpos > 100) logpos = 100;		
							// Can count more events than are in event log
							progressBar_EventLogDownload.Value=logpos;  
						}
                        WpLogDownload.Stream.Write(Encoding.Default.GetString(
                            _wp_msg_log_download.Data,
                            0, _wp_msg_log_download.ByteCount));

                        if (_wp_msg_log_download.BurstCount == _wp_msg_log_download.BurstTotal)
                        {
                            WpLogDownload.ReadEntry ++;

                            //	Reached Byte Zero files - download complete
                            if (_wp_msg_log_download.BurstTotal == 0)
                            {								
								progressBar_EventLogDownload.Value = 100;					
								Thread.Sleep(0);

                                WpLogDownload.Stream.Close();

						        TimestampedEventListAdd("Event log downloaded OK (? events)");

								progressBar_EventLogDownload.Value = 0;
								@global.logeventcnt = 0;

                                WpLogDownload.State = WpLogDownload_t.states.WP_LOG_DOWNLOAD_COMPLETE;
                            }
                            else
                            {
								// Seperation bewteen event in text file
                            	WpLogDownload.Stream.Write("\r\n");							
								// NEW_READ makes the download state machine request the next
								// entry.
								WpLogDownload.State = WpLogDownload_t.states.WP_LOG_DOWNLOAD_NEW_READ;
                            }
                        }

                        break;

                    case (byte)wp_msg_dev_id.ERASE_SYSTEM_LOG:
                        wp_msg_erase_system_log _wp_msg_erase_system_log = new wp_msg_erase_system_log();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_erase_system_log.Buf, 0, wp_msg.Buffer.Length);
                        break;

					case (byte)wp_msg_dev_id.TEST_EVENT:
                        wp_msg_test_event _wp_msg_test_event = new wp_msg_test_event();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_test_event.Buf, 0, wp_msg.Buffer.Length);
						TimestampedEventListAdd("Test data event queued OK");
						// Clears the queue counter shown on the form once the device reports the
						// test event as queued.
						Que.Text = "0";
                        break;

					case (byte)wp_msg_dev_id.TIMESYNC_EVENT:
                        _wp_msg_test_event = new wp_msg_test_event();
                        Buffer.BlockCopy(wp_msg.Buffer, 0,
                                         _wp_msg_test_event.Buf, 0, wp_msg.Buffer.Length);
						TimestampedEventListAdd("Test timesync event queued OK");
                        break;

                    case (byte)wp_msg_dev_id.HEARTBEAT_EVENT:
                        _wp_msg_test_event = new wp_msg_test_event();
                        Buffer.BlockCopy(wp_msg.Buffer, 0,
                                         _wp_msg_test_event.Buf, 0, wp_msg.Buffer.Length);
						TimestampedEventListAdd("Test heartbeat event queued OK");
                        break;

                    case (byte)wp_msg_dev_id.TEST_SMS_EVENT:
                        wp_msg_test_sms_event _wp_msg_test_sms_event = new wp_msg_test_sms_event();
                        Buffer.BlockCopy(wp_msg.Buffer, 0,
                                         _wp_msg_test_sms_event.Buf, 0, wp_msg.Buffer.Length);
                        break;

                    case (byte)wp_msg_dev_id.FW_LOAD_LINE:
                        wp_msg_dev_fw_hexline_wr _wp_msg_dev_fw_hexline_wr = new wp_msg_dev_fw_hexline_wr();
                        Buffer.BlockCopy(wp_msg.Buffer,   0,
                                         _wp_msg_dev_fw_hexline_wr.Buf, 0, wp_msg.Buffer.Length);

                        // A zero result in the reply means the device rejected the hex line, and
                        // the upload stops in the FAILED state. Anything else lets the next line
                        // be sent, unless the upload was aborted while this line was on its way.
                        if(!(Convert.ToBoolean(_wp_msg_dev_fw_hexline_wr.ByteCount_Result))) {
							TimestampedEventListAdd("Talviria FW upload failed - MK2!");
							WpFwUpload.State = WpFwUpload_t.states.WP_UPLOAD_FAILED;
						}
                        else if (WpFwUpload.State == (int)WpFwUpload_t.State_t.RX) {
							WpFwUpload.State = WpFwUpload_t.states.WP_UPLOAD_NEW_SEND;	
						}
						break;
                    case (byte)wp_msg_dev_id.FW_SLDR_GET:
						break;
                    case (byte)wp_msg_dev_id.EN_FW:					
						break;


                    case (byte)wp_msg_dev_id.FW_SLDR_ERASE:
						break;
					case (byte)wp_msg_dev_id.FW_SLDR_ERASE_STATUS:
						break;
					case (byte)wp_msg_dev_id.FW_SLDR_ERASE_FAIL:
						break;
					case (byte)wp_msg_dev_id.FW_SLDR_OPEN:
						break;
                }
                
				// Debug text is scanned for modem progress strings. Steps 1 to 5 advance only
				// while QueTracked is "1", that is, while a test event is being tracked.
				if(wp_msg.Buffer[0] == (byte)wp_msg_dev_id.DBG_MESSAGE)
                {
                    String PacketText = System.Text.Encoding.UTF8.GetString(wp_msg.Buffer, 0, wp_msg.Buffer.Length);

					if(PacketText.Contains("EventlogTail=") && QueTracked.Text == "1" ) 
	                {	
						textBox_TestEventStep.Text = "STEP 1 of 5";	
						progressBar_TestEvent.Value = 20;
						TimestampedEventListAdd("Event recorded");

					}

					if(PacketText.Contains("module on OK") && QueTracked.Text == "1" ) 
	                {	
						textBox_TestEventStep.Text = "STEP 2 of 5";	
						progressBar_TestEvent.Value = 40;
						TimestampedEventListAdd("Modem Powered up");	
					}

					if(PacketText.Contains("IfUp OK") && QueTracked.Text == "1" ) 
	                {
						textBox_TestEventStep.Text = "STEP 3 of 5";	
						progressBar_TestEvent.Value = 60;
						TimestampedEventListAdd("Modem on the Network");
					}
					if(PacketText.Contains("Socket open OK") && QueTracked.Text == "1" ) 
	                {
						textBox_TestEventStep.Text = "STEP 4 of 5";	
						progressBar_TestEvent.Value = 80;
						TimestampedEventListAdd("Modem has Contacted the Server");
					}
					// Server acknowledgement is the last step; setting QueTracked to "0" stops later
					// strings from moving the bar again.
					if(PacketText.Contains("Server acked event") && QueTracked.Text == "1" ) 
	                {
						textBox_TestEventStep.Text = "STEP 5 of 5";	
						progressBar_TestEvent.Value = 100;
						TimestampedEventListAdd("Server Acknowledged Event");
						textBox_DataStatus.BackColor = Color.LightGreen;
						progressBar_TestEvent.Enabled = false;
						QueTracked.Text = "0";
						textBox_DataStatus.Text = "DATA SENT";
					}
					if(PacketText.Contains("Test mode enabled OK"))
					{
						TimestampedEventListAdd("TESTMODE : Ready");
					}
					// The SMS results below are not gated on QueTracked; each of them ends tracking by
					// setting QueTracked to "0".
					if(PacketText.Contains("Event Fallback to SMS"))
	                {							
						textBox_SmsStatus.BackColor = Color.Orange;
						progressBar_TestEvent.Value = 90;
						TimestampedEventListAdd("SMS Fallback");
						progressBar_TestEvent.Enabled = false;
						QueTracked.Text = "0";
						textBox_SmsStatus.Text = "SMS Fallback";
					}
					if(PacketText.Contains("SMS Failed"))
	                {							
						textBox_SmsStatus.BackColor = Color.Salmon;
						progressBar_TestEvent.Value = 100;
						TimestampedEventListAdd("SMS Failed");
						progressBar_TestEvent.Enabled = false;
						QueTracked.Text = "0";
						textBox_SmsStatus.Text = "SMS Failed";
					}
					if(PacketText.Contains("SMS Sent") || PacketText.Contains("SMS sent"))
	                {							
						textBox_SmsStatus.BackColor = Color.LightGreen;
						progressBar_TestEvent.Value = 100;
						TimestampedEventListAdd("SMS Sent");
						progressBar_TestEvent.Enabled = false;
						QueTracked.Text = "0";
						textBox_SmsStatus.Text = "SMS Sent";
					}


					// After a fallback, a closed socket is taken to mean the SMS went out. The bar
					// is hidden and reset in every case.
					if(PacketText.Contains("Socket closed")) 
	                {	
						if(textBox_SmsStatus.Text == "SMS Fallback")
						{					
							textBox_SmsStatus.BackColor = Color.LightGreen;
							textBox_SmsStatus.Text = "SMS Sent";
							progressBar_TestEvent.Value = 100;
							TimestampedEventListAdd("SMS Sent");
							progressBar_TestEvent.Enabled = false;
						}
							progressBar_TestEvent.Visible = false;
							progressBar_TestEvent.Value = 0;
							TimestampedEventListAdd("Communication Closed");
					}

	                // "(1)" in debug text hides the progress bar.
	                if(PacketText.Contains("(1)"))
	                {
		                progressBar_TestEvent.Visible = false;
	                }
				}

                // While debugging is on, debug and GSM packets are echoed to their terminals. The
                // copy is fixed at 64 bytes, so each structure's buffer must hold at least 64.
                if(wp_dbg.Enabled && wp_msg.Buffer[0] == (byte)wp_msg_dev_id.DBG_MESSAGE) 
				{
                    String PacketText = System.Text.Encoding.UTF8.GetString(wp_msg.Buffer, 0, wp_msg.Buffer.Length);
	                wp_msg_dbg wp_msg_dbg = new wp_msg_dbg();
	                Buffer.BlockCopy(wp_msg.Buffer,   0,
                                     wp_msg_dbg.Buf, 0, 64);
					WpDebug.DbgTermPutData(wp_msg_dbg.DbgData, wp_msg_dbg.Len);

	                if(PacketText.Contains("(1)"))
	                {
		                progressBar_TestEvent.Visible = false;
                        // Returning here skips setting NewFlag, though no packet that reaches this
                        // branch would set it anyway.
                        return;
	                }
				}
                else if(wp_dbg.Enabled && wp_msg.Buffer[0] == (byte)wp_msg_dev_id.GSM_COMMAND) 
				{
                    String PacketText = System.Text.Encoding.UTF8.GetString(wp_msg.Buffer, 0, wp_msg.Buffer.Length);
	                wp_msg_gsm_term wp_msg_gsm_term = new wp_msg_gsm_term();
	                Buffer.BlockCopy(wp_msg.Buffer,   0,
                                     wp_msg_gsm_term.Buf, 0, 64);
					WpDebug.GsmTermPutData(wp_msg_gsm_term.GsmTermData, wp_msg_gsm_term.Len);

	                if(PacketText.Contains("(1)"))
	                {
						progressBar_TestEvent.Visible = false;
                        return;
	                }
				}
                else { wp_msg.NewFlag = true; }
			}

        }


    }
}
