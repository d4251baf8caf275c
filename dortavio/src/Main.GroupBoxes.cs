using System;
using System.Drawing;
using System.Windows.Forms;
using wp_usb_hid;

namespace dortavio
{
	public partial class Main : Form
	{
		/// <summary>
		/// Copies one status message onto the status and log group boxes. Fields with no value (CSQ
		/// of 0, empty GPS strings) leave whatever text was shown before.
		/// </summary>
		private void FormUpdateInfoFromMsg(wp_msg_info Msg)
		{
			DateTime now;
			try
			{
				// Year arrives as an offset from 2000, so 24 becomes 2024. Out-of-range fields
				// such as month 0 make the DateTime constructor throw, and the catch shows the
				// yellow "Not available" state.
				now = new DateTime(Msg.Year + 2000, Msg.Month, Msg.DayOfMonth, Msg.Hour, Msg.Minute, Msg.Second);
				textBox_TimeDate.BackColor = SystemColors.Control;
				textBox_TimeDate.Text = now.ToString("HH:mm:ss dd MMM yy");
			}
			catch
			{
				textBox_TimeDate.BackColor = Color.Yellow;
				textBox_TimeDate.Text = "Not available";
			}
			WpPowerStruct wpPowerStruct = new WpPowerStruct();
			wpPowerStruct.ChargeEnable = Msg.ChargeEnable;
			wpPowerStruct.PowerGood = Msg.PowerGood;
			wpPowerStruct.ChargeMode = Msg.ChargeMode;
			wpPowerStruct.ChargeIset = Msg.ChargeIset;
			wpPowerStruct.ChargeStat = Msg.ChargeStat;
			wpPowerStruct.BatteryVoltage = Msg.BatteryVoltage;
			// Kept so that sending a test data event can warn when the battery is below 4000 mV.
			g_LastBatteryVoltage = Msg.BatteryVoltage;
			textBox_BatteryVoltage.BackColor = SystemColors.Control;
			textBox_BatteryVoltage.Text = Msg.BatteryVoltage.ToString() + " mV";
			this.FormUpdateBatteryVoltageBar(Msg.BatteryVoltage);
			textBox_Charger.BackColor = SystemColors.Control;
			textBox_Charger.Text = this.ConvertPwrToChgStr(wpPowerStruct);
			textBox_GsmSignal.BackColor = SystemColors.Control;
			// A CSQ of 0 leaves the previous signal text and bar untouched, rather than clearing
			// them.
			if (Msg.GsmCsq != 0)
			{
				textBox_GsmSignal.Text = Msg.GsmCsq.ToString();
				this.FormUpdateModemCsqBar(Msg.GsmCsq);
			}
			textBox_GpsAvailable.BackColor = SystemColors.Control;
			WpGpsFixStruct wpGpsFixStruct = new WpGpsFixStruct();
			wpGpsFixStruct.LatStr = Msg.GpsLatStr;
			wpGpsFixStruct.LongStr = Msg.GpsLongStr;
			// Both coordinates must be present. The joined "lat,long" text is also what the map
			// button appends to its query.
			if (wpGpsFixStruct.LatStr != "" && wpGpsFixStruct.LongStr != "")
			{
				textBox_GpsAvailable.Text = wpGpsFixStruct.LatStr + "," + wpGpsFixStruct.LongStr;
			}
			textBox_PillboxStatus.BackColor = SystemColors.Control;
			if (Convert.ToBoolean(Msg.DoorIsOpen))
			{
				textBox_PillboxStatus.Text = "DOOR OPEN";
			}
			else
			{
				textBox_PillboxStatus.Text = "DOOR CLOSED";
			}
			textBox_EventLogTotal.Text = Msg.EventLogTotal.ToString();
			textBox_SystemLogUsed.Text = Msg.SystemLogUsed.ToString() + "%";
		}

		/// <summary>
		/// Maps millivolts to a charge percentage: (mV - 3600) / 5, floored at 0. So 3700 mV is 20%
		/// (red), 3850 mV is 50% (orange) and 4100 mV is 100% (green). A negative input blanks the
		/// label, which is how the clear routine resets it.
		/// </summary>
		private void FormUpdateBatteryVoltageBar(int BatteryVoltage)
		{
			if (BatteryVoltage < 0)
			{
				label_BatteryVoltage.ForeColor = Color.Gray;
				label_BatteryVoltage.Text = "";
				return;
			}
			int percent = BatteryVoltage - 3600;
			if (percent < 0)
			{
				percent = 0;
			}
			percent /= 5;
			label_BatteryVoltage.Text = percent.ToString() + "%";
			if (percent <= 20)
			{
				label_BatteryVoltage.ForeColor = Color.Red;
				return;
			}
			if (percent <= 50)
			{
				label_BatteryVoltage.ForeColor = Color.Orange;
				return;
			}
			// The scale deliberately exceeds 100%; 4200 mV gives 120%. Anything above 4200 mV
			// turns red again.
			if (percent <= 120)
			{
				label_BatteryVoltage.ForeColor = Color.Green;
				return;
			}
			label_BatteryVoltage.ForeColor = Color.Red;
		}

		/// <summary>
		/// Maps a modem CSQ value to a percentage of 24. For example, 12 gives 50% and 18 gives
		/// 75%. Values of 0 or below blank the label, and values 1 to 3 count as 0%.
		/// </summary>
		private void FormUpdateModemCsqBar(int ModemCsq)
		{
			if (ModemCsq <= 0)
			{
				label_ModemCsq.ForeColor = Color.Gray;
				label_ModemCsq.Text = "";
				return;
			}
			int percent;
			if (ModemCsq < 4)
			{
				percent = 0;
			}
			else if (ModemCsq == 99)
			{
				percent = 0;
			}
			else if (ModemCsq >= 24)
			{
				percent = 100;
			}
			else
			{
				percent = 100 * ModemCsq / 24;
			}
			label_ModemCsq.Text = percent.ToString() + "%";
			if (percent <= 20)
			{
				label_ModemCsq.ForeColor = Color.Red;
				return;
			}
			if (percent <= 50)
			{
				label_ModemCsq.ForeColor = Color.Orange;
				return;
			}
			if (percent <= 100)
			{
				label_ModemCsq.ForeColor = Color.Green;
				return;
			}
			label_ModemCsq.ForeColor = Color.Red;
		}

		/// <summary>
		/// Builds the charger text from the power-good, charge-enable, status and mode flags, in
		/// that order of precedence.
		/// </summary>
		private string ConvertPwrToChgStr(WpPowerStruct Pwr)
		{
			string text = null;
			if (Pwr.PowerGood)
			{
				if (Pwr.ChargeEnable)
				{
					// Only status values 0 to 3 set a text. Any other value leaves text null, and
					// the concatenation below then yields just the mode suffix.
					switch (Pwr.ChargeStat)
					{
					case 0:
						text = "Charge suspended ";
						break;
					case 1:
						text = "Pre-charging ";
						break;
					case 2:
						text = "Fast charging ";
						break;
					case 3:
						text = "Charging done ";
						break;
					}
					if (Pwr.ChargeMode)
					{
						text += " (AC mode current limit)";
					}
					else if (Pwr.ChargeIset)
					{
						text += " (USB mode, 500mA)";
					}
					else
					{
						text += " (USB mode, 100mA)";
					}
				}
				else
				{
					text = "Charger not enabled (CE=0)";
				}
			}
			else
			{
				text = "No USB Power (PG=0)";
			}
			return text;
		}

		/// <summary>
		/// Blanks every status field. Passing -1 to both bar routines takes their gray, empty
		/// branch.
		/// </summary>
		private void FormClearStatusGroupBox()
		{
			textBox_SerialNumber.Text = "";
			textBox_SerialNumber.BackColor = SystemColors.Control;
			textBox_TimeDate.Text = "";
			textBox_TimeDate.BackColor = SystemColors.Control;
			textBox_BatteryVoltage.Text = "";
			textBox_BatteryVoltage.BackColor = SystemColors.Control;
			this.FormUpdateBatteryVoltageBar(-1);
			textBox_Charger.Text = "";
			textBox_Charger.BackColor = SystemColors.Control;
			textBox_GsmImei.Text = "";
			textBox_GsmImei.BackColor = SystemColors.Control;
			textBox_GsmSignal.Text = "";
			textBox_GsmSignal.BackColor = SystemColors.Control;
			this.FormUpdateModemCsqBar(-1);
			textBox_SimId.Text = "";
			textBox_SimId.BackColor = SystemColors.Control;
			textBox_ModemVersion.Text = "";
			textBox_ModemVersion.BackColor = SystemColors.Control;
			textBox_ModemType.Text = "";
			textBox_ModemType.BackColor = SystemColors.Control;
			textBox_GpsAvailable.Text = "";
			textBox_GpsAvailable.BackColor = SystemColors.Control;
			textBox_FirmwareVer.Text = "";
			textBox_FirmwareVer.BackColor = SystemColors.Control;
			textBox_HardwareVer.Text = "";
			textBox_HardwareVer.BackColor = SystemColors.Control;
			textBox_PillboxStatus.Text = "";
			textBox_PillboxStatus.BackColor = SystemColors.Control;
			button_SetTime.Enabled = false;
		}

		private void FormClearLogGroupBox()
		{
			textBox_EventLogTotal.Text = "";
			textBox_SystemLogUsed.Text = "";
			button_EventLogDownload.Enabled = false;
			button_EventLogErase.Enabled = false;
			button_SystemLogDownload.Enabled = false;
			button_SystemLogErase.Enabled = false;
		}

		private void FormClearGsmConfigGroupBox()
		{
			checkBox_SimEnabled.Checked = false;
			checkBox_SimEnabled.BackColor = SystemColors.Control;
			textBox_SimPin.Text = "";
			textBox_SimPin.BackColor = SystemColors.Control;
			textBox_SimPuk.Text = "";
			textBox_SimPuk.BackColor = SystemColors.Control;
			textBox_Msisdn.Text = "";
			textBox_Msisdn.BackColor = SystemColors.Control;
			textBox_GprsAccessPoint.Text = "";
			textBox_GprsAccessPoint.BackColor = SystemColors.Control;
			textBox_GprsUsername.Text = "";
			textBox_GprsUsername.BackColor = SystemColors.Control;
			textBox_GprsPassword.Text = "";
			textBox_GprsPassword.BackColor = SystemColors.Control;
			textBox_DnsPrimary.Text = "";
			textBox_DnsPrimary.BackColor = SystemColors.Control;
			textBox_DnsSecondary.Text = "";
			textBox_DnsSecondary.BackColor = SystemColors.Control;
			textBox_ServerAddress.Text = "";
			textBox_ServerAddress.BackColor = SystemColors.Control;
			radioButton_CommsProtoHttp.Checked = false;
			radioButton_CommsProtoTcpIp.Checked = false;
			button_SendTestDataEvent.Enabled = false;
			button_SendTestHeartBeat.Enabled = false;
			button_SendTestTimeSync.Enabled = false;
			textBox_SmsServiceCentre.Text = "";
			textBox_SmsServiceCentre.BackColor = SystemColors.Control;
			textBox_SmsTrustedNumber.Text = "";
			textBox_SmsTrustedNumber.BackColor = SystemColors.Control;
			textBox_SmsKeyword.Text = "";
			textBox_SmsKeyword.BackColor = SystemColors.Control;
			textBox_UssdCommand.Text = "";
			textBox_UssdCommand.BackColor = SystemColors.Control;
			numericUpDown_UssdReplyStartPos.Value = 0m;
			numericUpDown_UssdReplyStartPos.BackColor = SystemColors.Control;
			numericUpDown_UssdReplyLen.Value = 0m;
			numericUpDown_UssdReplyLen.BackColor = SystemColors.Control;
		}

		private void FormClearReportingConfigGroupBox()
		{
			numericUpDown_MaxDataEventsDay.Value = 0m;
			numericUpDown_MaxDataEventsDay.BackColor = SystemColors.Control;
			checkBox_EnableDataComms.Checked = false;
			label_EnableDataComms.ForeColor = SystemColors.ControlText;
			checkBox_EnableSmsFallback.Checked = false;
			label_EnableSmsFallback.ForeColor = SystemColors.ControlText;
			checkBox_PackEventsSms.Checked = false;
			label_PackEventsSms.ForeColor = SystemColors.ControlText;
			label_SimEnabled.ForeColor = SystemColors.ControlText;
			numericUpDown_MaxSmsEventsDay.Value = 0m;
			numericUpDown_MaxSmsEventsDay.BackColor = SystemColors.Control;
			// "Never" is the text that maps back to a heartbeat interval of 0 when the
			// configuration is written.
			comboBox_HeartbeatInterval.Text = "Never";
			comboBox_HeartbeatInterval.BackColor = SystemColors.Control;
			checkBox_EnableSystemLogFile.Checked = false;
			label_EnableSystemLogFile.ForeColor = SystemColors.ControlText;
			checkBox_EnablePositioning.Checked = false;
			label_EnablePositioning.ForeColor = SystemColors.ControlText;
		}

		/// <summary>
		/// Loads reporting settings into the controls with a Window background, which distinguishes
		/// loaded values from edited (pink/fuchsia) ones.
		/// </summary>
		private bool FormUpdateReportingGroupBox(WpReportingCfg ReportCfg)
		{
			numericUpDown_MaxDataEventsDay.Value = ReportCfg.MaxDataEventsPerDay;
			numericUpDown_MaxDataEventsDay.BackColor = SystemColors.Window;
			checkBox_EnableDataComms.Checked = ReportCfg.bEnableDataComms;
			label_EnableDataComms.ForeColor = SystemColors.ControlText;
			checkBox_EnableSmsFallback.Checked = ReportCfg.bEnableSmsFallback;
			label_EnableSmsFallback.ForeColor = SystemColors.ControlText;
			checkBox_PackEventsSms.Checked = ReportCfg.bPackMultipleEventsSms;
			label_PackEventsSms.ForeColor = SystemColors.ControlText;
			label_SimEnabled.ForeColor = SystemColors.ControlText;
			numericUpDown_MaxSmsEventsDay.Value = ReportCfg.MaxSmsEventsPerDay;
			numericUpDown_MaxSmsEventsDay.BackColor = SystemColors.Window;
			// Only 3, 6, 12 and 24 hours have a text. Any other device value is shown as "Never"
			// and would be written back as 0.
			switch (ReportCfg.HeartbeatInterval)
			{
			case 3:
				comboBox_HeartbeatInterval.Text = "3 hours";
				break;
			case 6:
				comboBox_HeartbeatInterval.Text = "6 hours";
				break;
			case 12:
				comboBox_HeartbeatInterval.Text = "12 hours";
				break;
			case 24:
				comboBox_HeartbeatInterval.Text = "24 hours";
				break;
			default:
				comboBox_HeartbeatInterval.Text = "Never";
				break;
			}
			comboBox_HeartbeatInterval.BackColor = SystemColors.Window;
			checkBox_EnableSystemLogFile.Checked = ReportCfg.bEnableSystemLogFile;
			label_EnableSystemLogFile.ForeColor = SystemColors.ControlText;
			checkBox_EnablePositioning.Checked = ReportCfg.bEnablePositioning;
			textBox_lidOpen.Text = ReportCfg.LidOpenCycles.ToString();
			label_EnablePositioning.ForeColor = SystemColors.ControlText;
			return true;
		}

		/// <summary>
		/// A leading NUL character means the field is unset, and the existing text is kept.
		/// </summary>
		private bool FormUpdateGsmStatusGroupBox(WpGsmStatus GsmStatus)
		{
			if (GsmStatus.ModemType[0] != 0)
			{
				textBox_ModemType.Text = GsmStatus.ModemType;
			}
			if (GsmStatus.ModemFwVer[0] != 0)
			{
				textBox_ModemVersion.Text = GsmStatus.ModemFwVer;
			}
			if (GsmStatus.Imei[0] != 0)
			{
				textBox_GsmImei.Text = GsmStatus.Imei;
			}
			return true;
		}

		private bool FormUpdateSimStatusGroupBox(WpSimStatus SimStatus)
		{
			if (SimStatus.SimId[0] != 0)
			{
				textBox_SimId.Text = SimStatus.SimId;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false and leaves the controls unchanged if any of PIN, PUK or MSISDN is empty.
		/// </summary>
		private bool FormUpdateSimConfigGroupBox(WpSimCfg SimCfg)
		{
			if (SimCfg.Pin.Length == 0 || SimCfg.Puk.Length == 0 || SimCfg.Msisdn.Length == 0)
			{
				return false;
			}
			checkBox_SimEnabled.BackColor = SystemColors.Window;
			checkBox_SimEnabled.Checked = SimCfg.PinEnabled;
			textBox_SimPin.BackColor = SystemColors.Window;
			textBox_SimPin.Text = SimCfg.Pin;
			textBox_SimPuk.BackColor = SystemColors.Window;
			textBox_SimPuk.Text = SimCfg.Puk;
			textBox_Msisdn.BackColor = SystemColors.Window;
			textBox_Msisdn.Text = SimCfg.Msisdn;
			return true;
		}

		private bool FormUpdateVersionGroupBox(WpVersion Version)
		{
			if (Version.FwVer.Length == 0 || Version.HwVer.Length == 0)
			{
				return false;
			}
			textBox_FirmwareVer.Text = Version.FwVer;
			textBox_HardwareVer.Text = Version.HwVer;
			return true;
		}

		private bool FormUpdateGprsConfigGroupBox(WpGprsCfg GprsCfg)
		{
			textBox_GprsAccessPoint.BackColor = SystemColors.Window;
			textBox_GprsAccessPoint.Text = GprsCfg.AccessPointStr;
			textBox_GprsPassword.BackColor = SystemColors.Window;
			textBox_GprsPassword.Text = GprsCfg.PasswordStr;
			textBox_GprsUsername.BackColor = SystemColors.Window;
			textBox_GprsUsername.Text = GprsCfg.UsernameStr;
			return true;
		}

		private bool FormUpdateDnsConfigGroupBox(WpDnsCfg DnsCfg)
		{
			textBox_DnsPrimary.BackColor = SystemColors.Window;
			textBox_DnsPrimary.Text = DnsCfg.PrimaryDnsStr;
			textBox_DnsSecondary.BackColor = SystemColors.Window;
			textBox_DnsSecondary.Text = DnsCfg.SecondaryDnsStr;
			return true;
		}

		private bool FormUpdateServerConfigGroupBox(WpServerCfg ServerCfg)
		{
			if (!ServerCfg.bCommsProtocol)
			{
				radioButton_CommsProtoHttp.Checked = true;
			}
			else
			{
				radioButton_CommsProtoTcpIp.Checked = true;
			}
			textBox_ServerAddress.BackColor = SystemColors.Window;
			radioButton_CommsProtoHttp.BackColor = SystemColors.Window;
			radioButton_CommsProtoTcpIp.BackColor = SystemColors.Window;
			textBox_ServerAddress.Text = ServerCfg.ServerAddressStr;
			return true;
		}

		private bool FormUpdateSmsConfigGroupBox(WpSmsCfg SmsCfg)
		{
			textBox_SmsServiceCentre.BackColor = SystemColors.Window;
			textBox_SmsServiceCentre.Text = SmsCfg.ServiceCentreStr;
			textBox_SmsTrustedNumber.BackColor = SystemColors.Window;
			textBox_SmsTrustedNumber.Text = SmsCfg.TrustedNumberStr;
			textBox_SmsKeyword.BackColor = SystemColors.Window;
			textBox_SmsKeyword.Text = SmsCfg.KeywordStr;
			@global.SmsKeyword = SmsCfg.KeywordStr;
			return true;
		}

		private bool FormUpdateUssdConfigGroupBox(WpUssdCfg UssdCfg)
		{
			textBox_UssdCommand.BackColor = SystemColors.Window;
			textBox_UssdCommand.Text = UssdCfg.CommandStr;
			numericUpDown_UssdReplyStartPos.BackColor = SystemColors.Window;
			// NumericUpDown.Value throws for values outside Minimum..Maximum. Out-of-range device
			// values are therefore clamped to Minimum and flagged yellow.
			if (UssdCfg.ReplyStart >= numericUpDown_UssdReplyStartPos.Minimum && UssdCfg.ReplyStart <= numericUpDown_UssdReplyStartPos.Maximum)
			{
				numericUpDown_UssdReplyStartPos.Value = Convert.ToInt16(UssdCfg.ReplyStart);
			}
			else
			{
				numericUpDown_UssdReplyStartPos.Value = numericUpDown_UssdReplyStartPos.Minimum;
				numericUpDown_UssdReplyStartPos.BackColor = Color.Yellow;
			}
			numericUpDown_UssdReplyLen.BackColor = SystemColors.Window;
			if (UssdCfg.ReplyLen >= numericUpDown_UssdReplyLen.Minimum && UssdCfg.ReplyLen <= numericUpDown_UssdReplyLen.Maximum)
			{
				numericUpDown_UssdReplyLen.Value = Convert.ToInt16(UssdCfg.ReplyLen);
			}
			else
			{
				numericUpDown_UssdReplyLen.Value = numericUpDown_UssdReplyLen.Minimum;
				numericUpDown_UssdReplyLen.BackColor = Color.Yellow;
			}
			return true;
		}

		/// <summary>
		/// Copies the controls back into the reporting config. The heartbeat texts here must match
		/// those set in FormUpdateReportingGroupBox and in a loaded config file.
		/// </summary>
		private void DeviceUpdateReportingConfigGroupBox(ref WpReportingCfg ReportingCfg)
		{
			ReportingCfg.MaxDataEventsPerDay = Convert.ToInt16(numericUpDown_MaxDataEventsDay.Value);
			ReportingCfg.bEnableDataComms = checkBox_EnableDataComms.Checked;
			ReportingCfg.bEnableSmsFallback = checkBox_EnableSmsFallback.Checked;
			ReportingCfg.bPackMultipleEventsSms = checkBox_PackEventsSms.Checked;
			ReportingCfg.MaxSmsEventsPerDay = Convert.ToInt16(numericUpDown_MaxSmsEventsDay.Value);
			if (comboBox_HeartbeatInterval.Text == "3 hours")
			{
				ReportingCfg.HeartbeatInterval = 3;
			}
			else if (comboBox_HeartbeatInterval.Text == "6 hours")
			{
				ReportingCfg.HeartbeatInterval = 6;
			}
			else if (comboBox_HeartbeatInterval.Text == "12 hours")
			{
				ReportingCfg.HeartbeatInterval = 12;
			}
			else if (comboBox_HeartbeatInterval.Text == "24 hours")
			{
				ReportingCfg.HeartbeatInterval = 24;
			}
			else
			{
				ReportingCfg.HeartbeatInterval = 0;
			}
			ReportingCfg.bEnableSystemLogFile = checkBox_EnableSystemLogFile.Checked;
			ReportingCfg.bEnablePositioning = checkBox_EnablePositioning.Checked;
			// Empty, non-numeric or negative text throws here. Values above Int32.MaxValue wrap to
			// negative in the cast.
			ReportingCfg.LidOpenCycles = (int)Convert.ToUInt32(textBox_lidOpen.Text);
		}

		private void DeviceUpdateSimConfigGroupBox(ref WpSimCfg SimCfg)
		{
			SimCfg.PinEnabled = checkBox_SimEnabled.Checked;
			SimCfg.Pin = textBox_SimPin.Text;
			SimCfg.Puk = textBox_SimPuk.Text;
			SimCfg.Msisdn = textBox_Msisdn.Text;
		}

		private void DeviceUpdateGprsConfigGroupBox(ref WpGprsCfg GprsCfg)
		{
			GprsCfg.AccessPointStr = textBox_GprsAccessPoint.Text;
			GprsCfg.UsernameStr = textBox_GprsUsername.Text;
			GprsCfg.PasswordStr = textBox_GprsPassword.Text;
		}

		private void DeviceUpdateDnsConfigGroupBox(ref WpDnsCfg DnsCfg)
		{
			DnsCfg.PrimaryDnsStr = textBox_DnsPrimary.Text;
			DnsCfg.SecondaryDnsStr = textBox_DnsSecondary.Text;
		}

		private void DeviceUpdateServerConfigGroupBox(ref WpServerCfg ServerCfg)
		{
			if (radioButton_CommsProtoHttp.Checked)
			{
				ServerCfg.bCommsProtocol = false;
			}
			else
			{
				ServerCfg.bCommsProtocol = true;
			}
			ServerCfg.ServerAddressStr = textBox_ServerAddress.Text;
		}

		private void DeviceUpdateSmsConfigGroupBox(ref WpSmsCfg SmsCfg)
		{
			SmsCfg.ServiceCentreStr = textBox_SmsServiceCentre.Text;
			SmsCfg.TrustedNumberStr = textBox_SmsTrustedNumber.Text;
			SmsCfg.KeywordStr = textBox_SmsKeyword.Text;
			@global.SmsKeyword = SmsCfg.KeywordStr;
		}

		private void DeviceUpdateUssdConfigGroupBox(ref WpUssdCfg UssdCfg)
		{
			UssdCfg.CommandStr = textBox_UssdCommand.Text;
			UssdCfg.ReplyStart = Convert.ToInt16(numericUpDown_UssdReplyStartPos.Value);
			UssdCfg.ReplyLen = Convert.ToInt16(numericUpDown_UssdReplyLen.Value);
		}

		private void button_SetSerial_Click(object sender, EventArgs e)
		{
		}

		private void button_SetTime_Click(object sender, EventArgs e)
		{
			DateTime now = DateTime.Now;
			// After setting the clock, it is read back so the box shows what the device actually
			// holds.
			if (this.wp_msg_time_set(now))
			{
				if (this.wp_msg_time_get(ref now))
				{
					textBox_TimeDate.BackColor = SystemColors.Control;
					textBox_TimeDate.Text = now.ToString("HH:mm:ss dd MMM yy");
				}
				else
				{
					textBox_TimeDate.BackColor = Color.Red;
					textBox_TimeDate.Text = "Invalid Value";
				}
			}
			else
			{
				textBox_TimeDate.BackColor = Color.Red;
				textBox_TimeDate.Text = "Invalid Value";
			}
		}

		private void button_UpdateFileBrowse_Click(object sender, EventArgs e)
		{
			openFileDialog.InitialDirectory = m_DataDirName;
			openFileDialog.DefaultExt = ".bin";
			openFileDialog.Filter = "BIN Files (.bin)|*.bin|All Files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				textBox_UpdateFile.Text = openFileDialog.FileName;
			}
		}

		private void button_SendGsmConfig_Click(object sender, EventArgs e)
		{
			// The changed flag and warning are cleared before validation, so a rejected send also
			// clears them.
			g_ConfigChanged = false;
			labelWarn.Visible = false;
			// The SMS-fallback-without-data check applies only while the serial box is read-only,
			// i.e. outside admin mode.
			if (checkBox_EnableSmsFallback.Checked && !checkBox_EnableDataComms.Checked && textBox_SerialNumber.ReadOnly)
			{
				MessageBox.Show("SMS Fallback cannot be enabled with Data Disabled!");
				return;
			}
			this.TimestampedEventListAdd("Sending config to device...");
			Poll.State = Poll_t.State_t.TIMER_POLL_STATE_DEVICE_CONFIG_WR;
		}

		private void button_LogMedErase_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Delete event log - are you sure?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Poll.State = Poll_t.State_t.TIMER_POLL_STATE_EVENT_LOG_ERASE;
				this.TimestampedEventListAdd("Deleting event log");
				// QueE = "1" arms RetryTimerE. The timer then re-requests the erase until the
				// event log total reads "0".
				QueE.Text = "1";
				RetryTimerE.Enabled = true;
			}
		}

		private void button_SystemLogErase_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Delete system log - are you sure?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SYSTEM_LOG_ERASE;
				this.TimestampedEventListAdd("Deleting system log");
				QueS.Text = "1";
				RetryTimerS.Enabled = true;
			}
		}

		private void textBox_SerialNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void textBox_SerialNumber_KeyUp(object sender, KeyEventArgs e)
		{
			if (textBox_SerialNumber.Text != "" && e.KeyCode == Keys.Return)
			{
				// Serial numbers are sent as 8 characters. Seven characters get a leading space,
				// shorter ones are zero-padded (e.g. "123" becomes "00000123"), and longer ones
				// are left as they are.
				if (textBox_SerialNumber.Text.Length == 7)
				{
					textBox_SerialNumber.Text = " " + textBox_SerialNumber.Text;
				}
				else
				{
					textBox_SerialNumber.Text = textBox_SerialNumber.Text.PadLeft(8, '0');
				}
				this.TimestampedEventListAdd("Sending serial number to device...");
				Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SERIAL_WR;
			}
		}

		private void numericUpDown_MaxDataEventsDay_ValueChanged(object sender, EventArgs e)
		{
			// Pink backgrounds and fuchsia labels mark fields the user has changed since the last
			// load.
			numericUpDown_MaxDataEventsDay.BackColor = Color.Pink;
		}

		private void checkBox_EnableDataComms_CheckedChanged(object sender, EventArgs e)
		{
			label_EnableDataComms.ForeColor = Color.Fuchsia;
		}

		private void checkBox_EnableSmsFallback_CheckedChanged(object sender, EventArgs e)
		{
			label_EnableSmsFallback.ForeColor = Color.Fuchsia;
		}

		private void checkBox_PackEventsSms_CheckedChanged(object sender, EventArgs e)
		{
			label_PackEventsSms.ForeColor = Color.Fuchsia;
		}

		private void numericUpDown_MaxSmsEventsDay_ValueChanged(object sender, EventArgs e)
		{
			numericUpDown_MaxSmsEventsDay.BackColor = Color.Pink;
		}

		private void comboBox_HeartbeatInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			comboBox_HeartbeatInterval.BackColor = Color.Pink;
		}

		private void checkBox_EnableSystemLogFile_CheckedChanged(object sender, EventArgs e)
		{
			label_EnableSystemLogFile.ForeColor = Color.Fuchsia;
		}

		private void checkBox_EnablePositioning_CheckedChanged(object sender, EventArgs e)
		{
			label_EnablePositioning.ForeColor = Color.Fuchsia;
		}

		private void checkBox_SimEnabled_KeyPress(object sender, KeyPressEventArgs e)
		{
			checkBox_SimEnabled.BackColor = Color.Pink;
		}

		private void textBox_SimPin_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_SimPin.BackColor = Color.Pink;
		}

		private void textBox_SimPuk_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_SimPuk.BackColor = Color.Pink;
		}

		private void textBox_Msisdn_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_Msisdn.BackColor = Color.Pink;
		}

		private void textBox_GprsAccessPoint_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_GprsAccessPoint.BackColor = Color.Pink;
		}

		private void textBox_GprsUsername_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_GprsUsername.BackColor = Color.Pink;
		}

		private void textBox_GprsPassword_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_GprsPassword.BackColor = Color.Pink;
		}

		private void textBox_DnsPrimary_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_DnsPrimary.BackColor = Color.Pink;
		}

		private void textBox_DnsSecondary_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_DnsSecondary.BackColor = Color.Pink;
		}

		private void textBox_ServerAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
			textBox_ServerAddress.BackColor = Color.Pink;
		}

		/// <summary>
		/// HTTP and TCP/IP are one setting, so both buttons are marked.
		/// </summary>
		private void radioButton_CommsProtoHttp_KeyPress(object sender, KeyPressEventArgs e)
		{
			radioButton_CommsProtoHttp.BackColor = Color.Pink;
			radioButton_CommsProtoTcpIp.BackColor = Color.Pink;
		}

		private void radioButton_CommsProtoTcpIp_KeyPress(object sender, KeyPressEventArgs e)
		{
			radioButton_CommsProtoTcpIp.BackColor = Color.Pink;
		}

		private void button_SendTestDataEvent_Click(object sender, EventArgs e)
		{
			Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_DATA_EVENT;
			this.TimestampedEventListAdd("Queueing test data event...");
		}

		private void button_SendTestTimeSync_Click(object sender, EventArgs e)
		{
			Poll.State = Poll_t.State_t.TIMER_POLL_STATE_SEND_TEST_TIMESYNC_EVENT;
			this.TimestampedEventListAdd("Queueing test timesync event...");
		}
	}
}
