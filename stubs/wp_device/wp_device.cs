// Stand-in of the USB HID medication dispenser, for running and testing the configuration tool
// where the device can't be had. It is not the device's firmware: it presents itself as a Linux
// hidraw device (a sysfs entry and a /dev link to a pseudo-terminal it serves) under a folder of
// its own, keeps its state from a Key=Value file, and answers each 64-byte request with messages
// built with the library's classes. Point the library at it with WP_HID_ROOT=<that folder>.
//
//   mono wp_device.exe <folder> [state file]
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using wp_usb_hid;

namespace wp_device
{
	public class WpDeviceStub
	{
		public const int VendorId = 0x1209;
		public const int ProductId = 0x0001;
		private const int MsgLen = 64;
		private const int LogDataLen = 58;
		private const int SystemLogSize = 655360;

		// One vendor-defined collection with a 64-byte input and a 64-byte output report.
		private static readonly byte[] ReportDescriptor = {
			0x06, 0x00, 0xFF, 0x09, 0x01, 0xA1, 0x01,
			0x09, 0x01, 0x15, 0x00, 0x26, 0xFF, 0x00, 0x75, 0x08, 0x95, 0x40, 0x81, 0x02,
			0x09, 0x01, 0x91, 0x02, 0xC0 };

		public readonly Dictionary<string, string> State = new Dictionary<string, string>();
		public readonly List<string> EventLog = new List<string>();
		public readonly List<string> SystemLog = new List<string>();
		/// <summary>What the last firmware upload came to: "CRC OK" or "CRC BAD".</summary>
		public string FwUploadResult;
		/// <summary>Every text the GSM terminal was sent.</summary>
		public readonly List<string> GsmCommands = new List<string>();

		private readonly string m_Root;
		private TimeSpan m_ClockOffset;
		private int m_Master = -1, m_Slave = -1;
		private Thread m_Thread;
		private volatile bool m_Stopping;
		private MemoryStream m_Firmware;
		private int m_FwNextBlock, m_FwTotalBlocks;
		private uint m_FwCrc;

		public WpDeviceStub(string root, string stateFile)
		{
			m_Root = Path.GetFullPath(root);
			foreach (string line in File.ReadAllLines(stateFile))
			{
				int eq = line.IndexOf('=');
				if (line.StartsWith("//") || eq < 0)
					continue;
				string key = line.Substring(0, eq), val = line.Substring(eq + 1);
				if (key == "EventLog") EventLog.Add(val);
				else if (key == "SystemLog") SystemLog.Add(val);
				else State[key] = val;
			}
		}

		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: wp_device <folder> [state file]");
				return 2;
			}
			string cfg = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wp_device.cfg");
			WpDeviceStub dev = new WpDeviceStub(args[0], cfg);
			ManualResetEvent quit = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
			dev.Start();
			Console.WriteLine("wp_device: serving {0:X4}:{1:X4} as {2}/dev/hidraw0 (WP_HID_ROOT={2})", VendorId, ProductId, dev.m_Root);
			quit.WaitOne();
			dev.Stop();
			return 0;
		}

		/// <summary>
		/// Writes the device tree and starts serving the pseudo-terminal behind /dev/hidraw0.
		/// </summary>
		public void Start()
		{
			m_Master = posix_openpt(O_RDWR | O_NOCTTY);
			if (m_Master < 0 || grantpt(m_Master) != 0 || unlockpt(m_Master) != 0)
				throw new IOException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
			string pts = Marshal.PtrToStringAnsi(ptsname(m_Master));

			// Kept open so that the terminal stays raw, and reads go on while no program has it.
			m_Slave = open(pts, O_RDWR | O_NOCTTY);
			byte[] termios = new byte[256];
			tcgetattr(m_Slave, termios);
			cfmakeraw(termios);
			tcsetattr(m_Slave, 0, termios);

			// On Linux, /sys/class/hidraw/hidraw0/device is a link into the HID device's own sysfs
			// folder, which has many more entries; in this stub it is a plain folder holding only
			// uevent and report_descriptor.
			string node = m_Root + "/sys/class/hidraw/hidraw0/device";
			Directory.CreateDirectory(node);
			Directory.CreateDirectory(m_Root + "/dev");
			File.WriteAllText(node + "/uevent", string.Format(
				"DRIVER=hid-generic\nHID_ID=0003:{0:X8}:{1:X8}\nHID_NAME=wp_device stand-in\n", VendorId, ProductId));
			File.WriteAllBytes(node + "/report_descriptor", ReportDescriptor);
			File.Delete(m_Root + "/dev/hidraw0");
			// The link leads to a pseudo-terminal, not a hidraw character device, so hidraw ioctls
			// such as HIDIOCGRAWINFO or HIDIOCGRDESCSIZE fail on it; IDs and the report descriptor
			// are available only from the files written above.
			if (symlink(pts, m_Root + "/dev/hidraw0") != 0)
				throw new IOException("symlink failed: errno " + Marshal.GetLastWin32Error());

			m_Thread = new Thread(Serve);
			m_Thread.IsBackground = true;
			m_Thread.Start();
		}

		/// <summary>
		/// Takes the device away: the program's reads fail and the tree is gone.
		/// </summary>
		public void Stop()
		{
			m_Stopping = true;
			if (m_Thread != null) m_Thread.Join();
			close(m_Master);
			close(m_Slave);
			Directory.Delete(m_Root + "/sys", true);
			File.Delete(m_Root + "/dev/hidraw0");
			Console.WriteLine("wp_device: stopped");
		}

		private void Serve()
		{
			byte[] report = new byte[MsgLen + 1];
			int got = 0;
			byte[] chunk = new byte[4096];
			while (!m_Stopping)
			{
				// Polled, so that Stop is seen: a blocked read would hold the terminal open.
				PollFd pfd = new PollFd { fd = m_Master, events = POLLIN };
				if (poll(ref pfd, 1, 100) <= 0)
					continue;
				int n = read(m_Master, chunk, (IntPtr)chunk.Length);
				if (n <= 0)
				{
					Thread.Sleep(50);
					continue;
				}
				for (int i = 0; i < n; i++)
				{
					// A real hidraw node takes each write() as one whole report and returns one
					// report per read(). This pseudo-terminal is a byte stream with no report
					// bounds, so requests are rebuilt here by counting 65 bytes (report number,
					// then the 64-byte message), and a write of any other size shifts every later
					// request.
					report[got++] = chunk[i];
					if (got < report.Length)
						continue;
					got = 0;
					byte[] msg = new byte[MsgLen];
					Buffer.BlockCopy(report, 1, msg, 0, MsgLen);
					try
					{
						Handle(msg);
					}
					catch (Exception ex)
					{
						Console.WriteLine("wp_device: request 0x{0:X2} failed: {1}", msg[0], ex.Message);
					}
				}
			}
		}

		private void Send(byte[] msg)
		{
			lock (this)
			{
				// Replies are bare 64-byte messages, as a hidraw read returns them for a device
				// without numbered reports. Unlike hidraw, the pty does not keep them apart, so a
				// read of other than 64 bytes can span two replies or stop inside one.
				write(m_Master, msg, (IntPtr)MsgLen);
			}
		}

		private void Log(string what, params object[] args)
		{
			Console.WriteLine("wp_device: " + what, args);
		}

		private string S(string key)
		{
			string val;
			return State.TryGetValue(key, out val) ? val : "";
		}

		private bool B(string key)
		{
			return S(key) == "True";
		}

		private int I(string key)
		{
			int val;
			int.TryParse(S(key).Split(' ')[0], out val);
			return val;
		}

		/// <summary>
		/// Pads a text with NULs to the length of its field, as the device stores it.
		/// </summary>
		private static string Pad(string text, int len)
		{
			return text.Length >= len ? text.Substring(0, len) : text.PadRight(len, '\0');
		}

		private static string Text(string field)
		{
			return field.TrimEnd('\0');
		}

		/// <summary>
		/// The device's clock, kept as an offset from the machine's.
		/// </summary>
		public DateTime Clock
		{
			get { return DateTime.Now + m_ClockOffset; }
			set { m_ClockOffset = value - DateTime.Now; }
		}

		public int SystemLogUsed
		{
			get
			{
				int bytes = 0;
				foreach (string line in SystemLog) bytes += line.Length;
				return (bytes * 100 + SystemLogSize - 1) / SystemLogSize;
			}
		}

		private void Handle(byte[] req)
		{
			wp_msg_type type = (wp_msg_type)req[0];
			switch (type)
			{
				case wp_msg_type.TYPE_DEVICE_SERIAL_SET:
				case wp_msg_type.TYPE_DEVICE_SERIAL_GET:
				{
					wp_msg_serial msg = new wp_msg_serial();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_DEVICE_SERIAL_SET) State["Serial"] = Text(msg.Serial);
					msg.Serial = Pad(S("Serial"), 8);
					Send(msg.Buf);
					Log("{0} serial {1}", type, S("Serial"));
					break;
				}
				case wp_msg_type.TYPE_BATTERY_CAL_SET:
				case wp_msg_type.TYPE_BATTERY_CAL_GET:
				{
					wp_msg_power msg = new wp_msg_power();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					// Whole part in the high byte, hundredths in the low byte.
					if (type == wp_msg_type.TYPE_BATTERY_CAL_SET)
						State["BatteryCalibration"] = string.Format("{0}.{1:00}", msg.BatteryCalibration >> 8, msg.BatteryCalibration & 0xFF);
					string[] cal = (S("BatteryCalibration") + ".0").Split('.');
					msg.BatteryCalibration = (ushort)((int.Parse(cal[0]) << 8) | int.Parse(cal[1].PadRight(2, '0').Substring(0, 2)));
					Send(msg.Buf);
					Log("{0} calibration {1}", type, S("BatteryCalibration"));
					break;
				}
				case wp_msg_type.TYPE_POWER_GET:
				{
					wp_msg_gsm msg = new wp_msg_gsm();
					msg.Type = req[0];
					msg.ModemType = Pad(S("ModemType"), 17);
					msg.ModemFwVer = Pad(S("ModemFwVer"), 9);
					msg.Imei = Pad(S("Imei"), 17);
					Send(msg.Buf);
					Log("{0} modem {1} {2} IMEI {3}", type, S("ModemType"), S("ModemFwVer"), S("Imei"));
					break;
				}
				case wp_msg_type.TYPE_SIM_GET:
				{
					wp_msg_sim msg = new wp_msg_sim();
					msg.Type = req[0];
					msg.SimIdStr = Pad(S("SimId"), 23);
					Send(msg.Buf);
					Log("{0} SIM {1}", type, S("SimId"));
					break;
				}
				case wp_msg_type.TYPE_DEVICE_VER_GET:
				{
					// One character a byte: firmware in bytes 1 to 3, hardware in bytes 4 and 5.
					wp_msg_version msg = new wp_msg_version();
					msg.Type = req[0];
					byte[] ver = Encoding.ASCII.GetBytes(S("FwVer").Replace(".", "") + S("HwVer").Replace(".", ""));
					Buffer.BlockCopy(ver, 0, msg.Buf, 1, Math.Min(ver.Length, 5));
					Send(msg.Buf);
					Log("{0} firmware {1} hardware {2}", type, S("FwVer"), S("HwVer"));
					break;
				}
				case wp_msg_type.TYPE_REPORTING_CONFIG_SET:
				case wp_msg_type.TYPE_REPORTING_CONFIG_GET:
				{
					wp_msg_reporting_cfg msg = new wp_msg_reporting_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_REPORTING_CONFIG_SET)
					{
						State["MaxDataEventsDay"] = msg.MaxDataEventsPerDay.ToString();
						State["EnableDataComms"] = msg.bEnableDataComms.ToString();
						State["EnableSmsFallback"] = msg.bEnableSmsFallback.ToString();
						State["PackEventsSms"] = msg.bPackMultipleEventsSms.ToString();
						State["MaxSmsEventsDay"] = msg.MaxSmsEventsPerDay.ToString();
						State["HeartbeatInterval"] = msg.HeartbeatInterval == 0 ? "Never" : msg.HeartbeatInterval + " hours";
						State["EnableSystemLogFile"] = msg.bEnableSystemLogFile.ToString();
						State["EnablePositioning"] = msg.bEnablePositioning.ToString();
						State["LidOpenCycles"] = msg.LidOpenCycles.ToString();
					}
					msg.MaxDataEventsPerDay = I("MaxDataEventsDay");
					msg.bEnableDataComms = B("EnableDataComms");
					msg.bEnableSmsFallback = B("EnableSmsFallback");
					msg.bPackMultipleEventsSms = B("PackEventsSms");
					msg.MaxSmsEventsPerDay = I("MaxSmsEventsDay");
					msg.HeartbeatInterval = I("HeartbeatInterval");
					msg.bEnableSystemLogFile = B("EnableSystemLogFile");
					msg.bEnablePositioning = B("EnablePositioning");
					msg.LidOpenCycles = I("LidOpenCycles");
					Send(msg.Buf);
					Log("{0} data {1}/day, SMS {2}/day, heartbeat {3}", type, S("MaxDataEventsDay"), S("MaxSmsEventsDay"), S("HeartbeatInterval"));
					break;
				}
				case wp_msg_type.TYPE_CFG_SIM_SET:
				case wp_msg_type.TYPE_CFG_SIM_GET:
				{
					wp_msg_sim_cfg msg = new wp_msg_sim_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_CFG_SIM_SET)
					{
						State["SimEnabled"] = msg.PinEnabled.ToString();
						State["SimPin"] = Text(msg.PinStr);
						State["SimPuk"] = Text(msg.PukStr);
						State["Msisdn"] = Text(msg.MsisdnStr);
					}
					msg.PinEnabled = B("SimEnabled");
					msg.PinStr = Pad(S("SimPin"), 6);
					msg.PukStr = Pad(S("SimPuk"), 9);
					msg.MsisdnStr = Pad(S("Msisdn"), 21);
					Send(msg.Buf);
					Log("{0} PIN {1} MSISDN {2}", type, S("SimPin"), S("Msisdn"));
					break;
				}
				case wp_msg_type.TYPE_CFG_GPRS_SET:
				case wp_msg_type.TYPE_CFG_GPRS_GET:
				{
					wp_msg_gprs_cfg msg = new wp_msg_gprs_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_CFG_GPRS_SET)
					{
						State["GprsAccessPoint"] = Text(msg.AccessPointStr);
						State["GprsUsername"] = Text(msg.UsernameStr);
						State["GprsPassword"] = Text(msg.PasswordStr);
					}
					msg.AccessPointStr = Pad(S("GprsAccessPoint"), 25);
					msg.UsernameStr = Pad(S("GprsUsername"), 17);
					msg.PasswordStr = Pad(S("GprsPassword"), 17);
					Send(msg.Buf);
					Log("{0} APN {1}", type, S("GprsAccessPoint"));
					break;
				}
				case wp_msg_type.TYPE_CFG_DNS_SET:
				case wp_msg_type.TYPE_CFG_DNS_GET:
				{
					wp_msg_dns_cfg msg = new wp_msg_dns_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_CFG_DNS_SET)
					{
						State["DnsPrimary"] = Text(msg.PrimaryDnsStr);
						State["DnsSecondary"] = Text(msg.SecondaryDnsStr);
					}
					msg.PrimaryDnsStr = Pad(S("DnsPrimary"), 29);
					msg.SecondaryDnsStr = Pad(S("DnsSecondary"), 29);
					Send(msg.Buf);
					Log("{0} DNS {1} {2}", type, S("DnsPrimary"), S("DnsSecondary"));
					break;
				}
				case wp_msg_type.TYPE_CFG_SERVER_SET:
				case wp_msg_type.TYPE_CFG_SERVER_GET:
				{
					wp_msg_server_cfg msg = new wp_msg_server_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_CFG_SERVER_SET)
					{
						State["CommsProtoHttp"] = msg.bCommsProtocol ? "TCP/IP" : "HTTP";
						State["ServerAddress"] = Text(msg.ServerAddressStr);
					}
					msg.bCommsProtocol = S("CommsProtoHttp") == "TCP/IP";
					msg.ServerAddressStr = Pad(S("ServerAddress"), 49);
					Send(msg.Buf);
					Log("{0} server {1} {2}", type, S("CommsProtoHttp"), S("ServerAddress"));
					break;
				}
				case wp_msg_type.TYPE_CFG_SMS_SET:
				case wp_msg_type.TYPE_CFG_SMS_GET:
				{
					wp_msg_sms_cfg msg = new wp_msg_sms_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_CFG_SMS_SET)
					{
						State["SmsServiceCentre"] = Text(msg.ServiceCentreStr);
						State["SmsTrustedNumber"] = Text(msg.TrustedNumberStr);
						State["SmsKeyword"] = Text(msg.KeywordStr);
					}
					msg.ServiceCentreStr = Pad(S("SmsServiceCentre"), 33);
					msg.TrustedNumberStr = Pad(S("SmsTrustedNumber"), 17);
					msg.KeywordStr = Pad(S("SmsKeyword"), 9);
					Send(msg.Buf);
					Log("{0} keyword {1}", type, S("SmsKeyword"));
					break;
				}
				case wp_msg_type.TYPE_CFG_USSD_SET:
				case wp_msg_type.TYPE_CFG_USSD_GET:
				{
					wp_msg_ussd_cfg msg = new wp_msg_ussd_cfg();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_CFG_USSD_SET)
					{
						State["UssdCommand"] = Text(msg.CommandStr);
						State["UssdReplyStartPos"] = msg.ReplyStart.ToString();
						State["UssdReplyLen"] = msg.ReplyLen.ToString();
					}
					msg.CommandStr = Pad(S("UssdCommand"), 33);
					msg.ReplyStart = I("UssdReplyStartPos");
					msg.ReplyLen = I("UssdReplyLen");
					Send(msg.Buf);
					Log("{0} USSD {1}", type, S("UssdCommand"));
					break;
				}
				case wp_msg_type.TYPE_RTC_SET:
				case wp_msg_type.TYPE_RTC_GET:
				{
					wp_msg_time msg = new wp_msg_time();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					if (type == wp_msg_type.TYPE_RTC_SET)
						Clock = new DateTime(msg.Year + 2000, msg.Month, msg.DayOfMonth, msg.Hour, msg.Minute, msg.Second);
					DateTime now = Clock;
					msg.SecondsSinceEpoch = (int)(now - new DateTime(1970, 1, 1)).TotalSeconds;
					msg.Second = now.Second;
					msg.Minute = now.Minute;
					msg.Hour = now.Hour;
					msg.DayOfMonth = now.Day;
					msg.DayOfWeek = (int)now.DayOfWeek;
					msg.Month = now.Month;
					msg.Year = now.Year - 2000;
					Send(msg.Buf);
					Log("{0} clock {1:yyyy-MM-dd HH:mm:ss}", type, now);
					break;
				}
				case wp_msg_type.TYPE_GSM_INFO_GET:
				{
					Send(Info());
					Log("{0}", type);
					break;
				}
				case wp_msg_type.TYPE_EVENT_LOG_DOWNLOAD:
				case wp_msg_type.TYPE_SYSTEM_LOG_DOWNLOAD:
				{
					wp_msg_log_download msg = new wp_msg_log_download();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					List<string> log = type == wp_msg_type.TYPE_EVENT_LOG_DOWNLOAD ? EventLog : SystemLog;
					int entry = msg.ReadEntry;
					if (entry < 0 || entry >= log.Count)
					{
						// BurstTotal 0 tells the program that the log has no more entries.
						SendBurst(msg, null, 0, 0, 0);
						Log("{0} entry {1}: end of log", type, entry);
						break;
					}
					byte[] text = Encoding.ASCII.GetBytes(log[entry]);
					int total = Math.Max(1, (text.Length + LogDataLen - 1) / LogDataLen);
					for (int burst = 1; burst <= total; burst++)
					{
						int offset = (burst - 1) * LogDataLen;
						SendBurst(msg, text, offset, Math.Min(LogDataLen, text.Length - offset), total);
					}
					Log("{0} entry {1}: {2} bursts", type, entry, total);
					break;
				}
				case wp_msg_type.TYPE_EVENT_LOG_ERASE:
				case wp_msg_type.TYPE_SYSTEM_LOG_ERASE:
				{
					(type == wp_msg_type.TYPE_EVENT_LOG_ERASE ? EventLog : SystemLog).Clear();
					Send(req);
					Log("{0} log erased", type);
					break;
				}
				case wp_msg_type.TYPE_SEND_TEST_DATA_EVENT:
				case wp_msg_type.TYPE_SEND_TEST_TIMESYNC_EVENT:
				case wp_msg_type.TYPE_SEND_TEST_HEARTBEAT_EVENT:
				case wp_msg_type.TYPE_SEND_TEST_SMS_EVENT:
				{
					string kind = type.ToString().Replace("TYPE_SEND_TEST_", "").Replace("_EVENT", "");
					EventLog.Add(string.Format("(0)@SN={0},EVT=TEST_{1},T={2:yyyy-MM-dd HH:mm:ss},BAT={3}",
						S("Serial"), kind, Clock, S("BatteryVoltage")));
					Send(req);
					Log("{0} queued as event {1}", type, EventLog.Count - 1);
					if (type == wp_msg_type.TYPE_SEND_TEST_DATA_EVENT)
					{
						foreach (string step in new string[] { "EventlogTail=" + EventLog.Count, "module on OK",
							"IfUp OK", "Socket open OK", "Server acked event", "Socket closed" })
							SendText(wp_msg_dev_id.DBG_MESSAGE, step);
					}
					break;
				}
				case wp_msg_type.TYPE_ENTER_TESTMODE:
				case wp_msg_type.TYPE_EXIT_TESTMODE:
				{
					State["TestMode"] = (type == wp_msg_type.TYPE_ENTER_TESTMODE).ToString();
					Send(req);
					if (type == wp_msg_type.TYPE_ENTER_TESTMODE)
						SendText(wp_msg_dev_id.DBG_MESSAGE, "Test mode enabled OK");
					Log("{0}", type);
					break;
				}
				case wp_msg_type.TYPE_GSM_TERM:
				{
					wp_msg_gsm_term msg = new wp_msg_gsm_term();
					Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
					string text = Encoding.ASCII.GetString(msg.GsmTermData, 0, Math.Min(msg.Len, 62));
					GsmCommands.Add(text);
					Send(req);
					// The modem echoes what it was sent.
					SendText(wp_msg_dev_id.GSM_COMMAND, text);
					Log("{0} '{1}'", type, text.Trim());
					break;
				}
				case wp_msg_type.TYPE_DEVICE_FW_HEXLINE_WR:
				{
					FwBlock(req);
					break;
				}
				default:
					Log("unknown request 0x{0:X2}", req[0]);
					break;
			}
		}

		/// <summary>
		/// The status snapshot. The fields that wp_msg_info only reads are written at their
		/// offsets: battery at 17, latitude at 20, longitude at 33, door at 49, event-log total
		/// at 50 and system log used at 52.
		/// </summary>
		private byte[] Info()
		{
			wp_msg_info msg = new wp_msg_info();
			msg.Type = (int)wp_msg_type.TYPE_GSM_INFO_GET;
			DateTime now = Clock;
			msg.SecondsSinceEpoch = (int)(now - new DateTime(1970, 1, 1)).TotalSeconds;
			msg.Second = now.Second;
			msg.Minute = now.Minute;
			msg.Hour = now.Hour;
			msg.DayOfMonth = now.Day;
			msg.DayOfWeek = (int)now.DayOfWeek;
			msg.Month = now.Month;
			msg.Year = now.Year - 2000;
			msg.ChargeEnable = B("ChargeEnable");
			msg.PowerGood = B("PowerGood");
			msg.ChargeMode = B("ChargeMode");
			msg.ChargeIset = B("ChargeIset");
			msg.ChargeStat = I("ChargeStat");
			BitConverter.GetBytes((short)I("BatteryVoltage")).CopyTo(msg.Buf, 17);
			msg.GsmCsq = I("Csq");
			msg.GpsLatStr = Pad(S("GpsLat"), 13);
			msg.GpsLongStr = Pad(S("GpsLong"), 14);
			msg.Buf[49] = (byte)(B("DoorOpen") ? 1 : 0);
			BitConverter.GetBytes((short)EventLog.Count).CopyTo(msg.Buf, 50);
			msg.Buf[52] = (byte)SystemLogUsed;
			return msg.Buf;
		}

		private void SendBurst(wp_msg_log_download msg, byte[] text, int offset, int count, int total)
		{
			Array.Clear(msg.Buf, 3, MsgLen - 3);
			msg.Buf[3] = (byte)count;
			if (count > 0) Buffer.BlockCopy(text, offset, msg.Buf, 4, count);
			msg.Buf[62] = (byte)(total == 0 ? 0 : offset / LogDataLen + 1);
			msg.Buf[63] = (byte)total;
			Send(msg.Buf);
		}

		/// <summary>
		/// Sends a text as DBG_MESSAGE or GSM_COMMAND packets of up to 62 bytes (wp_msg_dbg and
		/// wp_msg_gsm_term share one layout).
		/// </summary>
		private void SendText(wp_msg_dev_id id, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			for (int offset = 0; offset < bytes.Length; offset += 62)
			{
				wp_msg_dbg msg = new wp_msg_dbg();
				msg.Type = (int)id;
				msg.Len = Math.Min(62, bytes.Length - offset);
				byte[] part = new byte[msg.Len];
				Buffer.BlockCopy(bytes, offset, part, 0, msg.Len);
				msg.DbgData = part;
				Send(msg.Buf);
			}
		}

		/// <summary>
		/// Block 0 carries the CRC-32 of the image and starts an upload; blocks 1..N carry 56
		/// bytes each and must come in order. After block N the image is checked.
		/// </summary>
		private void FwBlock(byte[] req)
		{
			wp_msg_dev_fw_hexline_wr msg = new wp_msg_dev_fw_hexline_wr();
			Buffer.BlockCopy(req, 0, msg.Buf, 0, MsgLen);
			int block = BitConverter.ToUInt16(req, 1);
			int total = BitConverter.ToUInt16(req, 3);
			bool ok = block == 0 || (m_Firmware != null && block == m_FwNextBlock && total == m_FwTotalBlocks);
			if (ok && block == 0)
			{
				m_Firmware = new MemoryStream();
				m_FwCrc = BitConverter.ToUInt32(req, 6);
				m_FwTotalBlocks = total;
				FwUploadResult = null;
				Log("firmware upload: {0} blocks, CRC {1:X8}", total, m_FwCrc);
			}
			else if (ok)
			{
				m_Firmware.Write(req, 6, wp_msg_dev_fw_hexline_wr.block_size);
			}
			m_FwNextBlock = ok ? block + 1 : m_FwNextBlock;
			msg.ByteCount_Result = ok ? wp_msg_dev_fw_hexline_wr.block_size : 0;
			Send(msg.Buf);
			if (!ok)
				Log("firmware block {0} refused, expected {1}", block, m_FwNextBlock);
			else if (block != 0 && block == m_FwTotalBlocks)
			{
				uint crc = Crc32(m_Firmware.ToArray());
				FwUploadResult = crc == m_FwCrc ? "CRC OK" : "CRC BAD";
				Log("firmware upload complete: {0} bytes, {1} (got {2:X8}, expected {3:X8})",
					m_Firmware.Length, FwUploadResult, crc, m_FwCrc);
				m_Firmware = null;
			}
		}

		/// <summary>
		/// The standard CRC-32 (reflected, polynomial 0xEDB88320).
		/// </summary>
		public static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return ~crc;
		}

		private const int O_RDWR = 2, O_NOCTTY = 0x100;
		private const short POLLIN = 1;
		[StructLayout(LayoutKind.Sequential)] private struct PollFd { public int fd; public short events; public short revents; }
		[DllImport("libc", SetLastError = true)] private static extern int poll(ref PollFd fds, uint nfds, int timeout);
		[DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
		[DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
		[DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
		[DllImport("libc")] private static extern IntPtr ptsname(int fd);
		[DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
		[DllImport("libc")] private static extern int close(int fd);
		[DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
		[DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
		[DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);
		[DllImport("libc", SetLastError = true)] private static extern int read(int fd, byte[] buf, IntPtr count);
		[DllImport("libc", SetLastError = true)] private static extern int write(int fd, byte[] buf, IntPtr count);
		[DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string link);
	}
}
