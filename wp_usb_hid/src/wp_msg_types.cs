using System;

namespace wp_usb_hid
{
	/// <summary>
	/// Request types sent by the host in byte 0 of a message. A request that the device answers
	/// shares its number with the wp_msg_dev_id of the reply.
	/// </summary>
	public enum wp_msg_type
	{
		TYPE_DEVICE_SERIAL_GET			= 0x10,
		TYPE_DEVICE_SERIAL_SET			= 0x11,
		TYPE_BATTERY_CAL_GET			= 0x12,
		TYPE_BATTERY_CAL_SET			= 0x13,
		TYPE_POWER_GET					= 0x14,
		TYPE_SIM_GET					= 0x15,
		TYPE_DEVICE_VER_GET				= 0x16,
		TYPE_RTC_GET					= 0x17,
		TYPE_RTC_SET					= 0x18,
		TYPE_GSM_INFO_GET				= 0x19,
		TYPE_ENTER_TESTMODE				= 0x1A,
		TYPE_EXIT_TESTMODE				= 0x1B,
		TYPE_REPORTING_CONFIG_GET		= 0x20,
		TYPE_REPORTING_CONFIG_SET		= 0x21,
		TYPE_CFG_SIM_GET				= 0x22,
		TYPE_CFG_SIM_SET				= 0x23,
		TYPE_CFG_GPRS_GET				= 0x24,
		TYPE_CFG_GPRS_SET				= 0x25,
		TYPE_CFG_DNS_GET				= 0x26,
		TYPE_CFG_DNS_SET				= 0x27,
		TYPE_CFG_SERVER_GET				= 0x28,
		TYPE_CFG_SERVER_SET				= 0x29,
		TYPE_CFG_SMS_GET				= 0x2A,
		TYPE_CFG_SMS_SET				= 0x2B,
		TYPE_CFG_USSD_GET				= 0x2D,
		TYPE_CFG_USSD_SET				= 0x2E,
		TYPE_GSM_TERM					= 0x30,
		TYPE_EVENT_LOG_DOWNLOAD			= 96,
		TYPE_EVENT_LOG_ERASE			= 97,
		TYPE_SYSTEM_LOG_DOWNLOAD		= 98,
		TYPE_SYSTEM_LOG_ERASE			= 99,
		TYPE_SEND_TEST_DATA_EVENT		= 100,
		TYPE_SEND_TEST_TIMESYNC_EVENT	= 101,
		TYPE_SEND_TEST_HEARTBEAT_EVENT	= 102,
		TYPE_SEND_TEST_SMS_EVENT		= 103,
		TYPE_DEVICE_FW_HEXLINE_WR		= 0x80
	}

	/// <summary>
	/// Packet types sent by the device in byte 0 of a message.
	/// </summary>
	public enum wp_msg_dev_id : byte
	{
		SER_GET							= 0x10,
		SER_SET							= 0x11,
		POWER_GET						= 0x12,
		FW_GSM_GET						= 0x14,
		SIM_STATUS_GET					= 0x15,
		VERSION_GET						= 0x16,
		INFO_GET						= 0x19,
		REPORTING_GET					= 0x20,
		REPORTING_SET					= 0x21,
		SIM_GET							= 0x22,
		SIM_SET							= 0x23,
		GPRS_GET						= 0x24,
		GPRS_SET						= 0x25,
		DNS_GET							= 0x26,
		DNS_SET							= 0x27,
		IP_GET							= 0x28,
		IP_SET							= 0x29,
		SMS_GET							= 0x2A,
		SMS_SET							= 0x2B,
		USSD_GET						= 0x2D,
		USSD_SET						= 0x2E,
		EVENT_LOG_DOWNLOAD				= 96,
		ERASE_EVENT_LOG					= 97,
		SYSTEM_LOG_DOWNLOAD				= 98,
		ERASE_SYSTEM_LOG				= 99,
		TEST_EVENT						= 100,
		TIMESYNC_EVENT					= 101,
		HEARTBEAT_EVENT					= 102,
		TEST_SMS_EVENT					= 103,
		FW_LOAD_LINE					= 0x80,
		FW_SLDR_GET						= 0x81,
		EN_FW							= 0x82,
		FW_SLDR_ERASE					= 0x83,
		FW_SLDR_ERASE_STATUS			= 0x84,
		FW_SLDR_ERASE_FAIL				= 0x85,
		FW_SLDR_OPEN					= 0x86,
		DBG_MESSAGE						= 0x90,		// device debug text, wp_msg_dbg layout
		GSM_COMMAND						= 0x91		// modem output, wp_msg_gsm_term layout
	}

	public class DataRecievedEventArgs : EventArgs
	{
		/// <summary>
		/// The whole input report: the report ID byte (0) first, then the 64-byte message.
		/// </summary>
		public readonly byte[] data;

		public DataRecievedEventArgs(byte[] data)
		{
			this.data = data;
		}
	}

	public class DataSendEventArgs : EventArgs
	{
		public readonly byte[] data;

		public DataSendEventArgs(byte[] data)
		{
			this.data = data;
		}
	}

	public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);
	public delegate void WpDebugDataRecievedEventHandler(object sender, DataRecievedEventArgs args);
	public delegate void WpMessageDataRecievedEventHandler(object sender, DataRecievedEventArgs args);
	public delegate void DataSendEventHandler(object sender, DataSendEventArgs args);
}
