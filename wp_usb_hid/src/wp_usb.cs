/*
 * Defines fixed 64-byte message layouts, one class per message kind, whose properties read and
 * write fields at constant offsets inside a shared byte array. Each class owns a public Buf that
 * its constructor sizes to 64 zeroed bytes. Setting properties builds a report in place, and
 * because Buf is public a caller can also fill it and then decode it through the getters. Byte 0
 * of every layout is the message type, and later offsets are chained from it by adding each
 * field's length. Multi-byte numbers are little-endian, reversed on big-endian hosts; text is
 * written as fixed-width ASCII and read with the system default encoding.
 */
using System;
using System.Timers;
using System.Windows.Forms;

namespace wp_usb_hid
{  
	/// <summary>
	/// Debug message: type at byte 0, a length byte at byte 1, and 62 payload bytes at offsets 2 to
	/// 63, which fills the 64-byte report exactly.
	/// </summary>
	public class wp_msg_dbg {
	
		private const	int TypeIdx					= 0;
		private const	int LenIdx					= TypeIdx + 1;
		private const	int DbgDataIdx				= LenIdx + 1;
		/// <summary>
		/// 2 + 62 = 64, so the payload runs to the last byte of Buf.
		/// </summary>
		private const	int DbgDataLen 				= 62;
		
		public			byte[]	Buf;
		/// <summary>
		/// Scratch array returned by the DbgData getter; the same instance is refilled and handed
		/// out on every read.
		/// </summary>
		private			byte[]	TempBuf;
		
		/// <summary>
		/// Message type tag at offset 0, as in every class here; the setter keeps only the low 8
		/// bits, so 300 is stored as 44.
		/// </summary>
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
				
		/// <summary>
		/// Len is kept apart from the payload: neither DbgData accessor reads or updates it.
		/// </summary>
		public int Len {
			get {
				return Buf[LenIdx];
			}
			
			set {
				Buf[LenIdx] = (byte)value;
			}
		}
		
		public byte[] DbgData {
			get {				
				// Copies all 62 payload bytes regardless of Len, then returns the shared TempBuf,
				// so a caller holding an earlier result sees it overwritten by the next read.
				System.Buffer.BlockCopy(Buf, DbgDataIdx, TempBuf, 0, TempBuf.Length);
				return TempBuf;
			}
			
			set {
				// Writes value.Length bytes from offset 2; an array longer than 62 bytes runs past
				// Buf and Buffer.BlockCopy throws ArgumentException, while a shorter one leaves
				// the rest of the payload unchanged.
				System.Buffer.BlockCopy(value, 0, Buf, DbgDataIdx, value.Length);
			}
		}
		
		public wp_msg_dbg() {
			// Array.Resize on a null reference allocates a new zero-filled array, so a fresh
			// message starts as 64 zero bytes with type 0.
			System.Array.Resize(ref Buf, 64);
			System.Array.Resize(ref TempBuf, DbgDataLen);
		}		
	}
	
	/// <summary>
	/// Version reply: three firmware bytes at offsets 1 to 3 and two hardware bytes at 4 and 5,
	/// each holding one character.
	/// </summary>
	public class wp_msg_version {
	
		private const	int TypeIdx					= 0;
		private const	int FwVerHighIdx			= TypeIdx		+ 1;
		private const	int FwVerMedIdx				= FwVerHighIdx	+ 1;
		private const	int FwVerLowIdx				= FwVerMedIdx	+ 1;
		private const	int HwVerHighIdx			= FwVerLowIdx	+ 1;
		private const	int HwVerLowIdx				= HwVerHighIdx	+ 1;
		
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public string FwVer {
			get {
				// Each byte is decoded as a single character and the three are joined with dots,
				// so bytes holding the characters '2', '0', '7' read as "2.0.7"; a raw numeric
				// byte such as 2 comes out as a control character, not the digit.
				return System.Text.Encoding.Default.GetString(Buf, FwVerHighIdx,1) + "."
					 + System.Text.Encoding.Default.GetString(Buf, FwVerMedIdx, 1) + "."
					 + System.Text.Encoding.Default.GetString(Buf, FwVerLowIdx, 1);
			}
		}
		
		/// <summary>
		/// Same scheme with two bytes, e.g. characters '1' and '3' give "1.3". There are no
		/// setters, so these fields are filled only by writing Buf directly.
		/// </summary>
		public string HwVer {
			get {
				return System.Text.Encoding.Default.GetString(Buf, HwVerHighIdx,1) + "."
					 + System.Text.Encoding.Default.GetString(Buf, HwVerLowIdx, 1);
			}
		}
		
		public wp_msg_version() {
			System.Array.Resize(ref Buf, 64);
		}
		
	}
	
	/// <summary>
	/// Serial number message: type at byte 0 and an 8-character serial at bytes 1 to 8.
	/// </summary>
	public class wp_msg_serial {
	
		private const	int TypeIdx					= 0;
		private const	int SerialStrIdx			= TypeIdx + 1;
		private const	int SerialStrLen 			= 8;
		
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public string Serial {
			get {
				// Returns all 8 bytes, including any trailing NUL padding, which is not trimmed
				// here.
				return System.Text.Encoding.Default.GetString(Buf, SerialStrIdx,SerialStrLen);
			}
			
			set {
				// Exactly 8 bytes are copied from the ASCII encoding of value, so extra characters
				// are dropped and a string shorter than 8 characters makes BlockCopy throw;
				// non-ASCII characters encode as '?'.
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, SerialStrIdx, SerialStrLen);
			}
		}
		
		public wp_msg_serial() {
			System.Array.Resize(ref Buf, 64);
		}
		
	}
	
	/// <summary>
	/// Modem information: modem type text at bytes 1 to 17, modem firmware text at 18 to 26, and
	/// IMEI text at 31 to 47.
	/// </summary>
	public class wp_msg_gsm {
	
		private const	int TypeIdx					= 0;
		private const	int ModemTypeStrIdx			= TypeIdx			+ 1;
		private const	int ModemTypeStrLen			= 17;
		/// <summary>
		/// Chained from the modem type field: 1 + 17 = 18.
		/// </summary>
		private const	int ModemFwVerStrIdx		= ModemTypeStrIdx	+ ModemTypeStrLen;
		private const	int ModemFwVerStrLen		= 9;					
		/// <summary>
		/// Fixed at 31 rather than chained; the previous field ends at byte 26, so no property
		/// reaches bytes 27 to 30.
		/// </summary>
		private const	int ImeiStrIdx				= 31;
		private const	int ImeiStrLen				= 17;
		
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public string ModemType {
			get {
				// Getters in this class return the full fixed-width field without trimming
				// trailing NULs or spaces.
				return System.Text.Encoding.Default.GetString(Buf, ModemTypeStrIdx, ModemTypeStrLen);
			}
			
			set {
				// Each setter here copies exactly the field width (17, 9 or 17 bytes) from the
				// ASCII bytes of value, so a shorter string makes BlockCopy throw and a longer one
				// is cut off.
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, ModemTypeStrIdx, ModemTypeStrLen);
			}
		}
				
		public string ModemFwVer {
			get {
				return System.Text.Encoding.Default.GetString(Buf, ModemFwVerStrIdx, ModemFwVerStrLen);
			}
			
			set {
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, ModemFwVerStrIdx, ModemFwVerStrLen);
			}
		}
		
		public string Imei {
			get {
				return System.Text.Encoding.Default.GetString(Buf, ImeiStrIdx, ImeiStrLen);
			}
			
			set {
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, ImeiStrIdx, ImeiStrLen);
			}
		}
		
		public wp_msg_gsm() {
			System.Array.Resize(ref Buf, 64);
		}
		
	}
	
	/// <summary>
	/// SIM identifier message: 23 characters of text at bytes 1 to 23 after the type byte.
	/// </summary>
	public class wp_msg_sim {
	
		private const	int TypeIdx					= 0;
		private const	int SimIdStrIdx				= TypeIdx + 1;
		private const	int SimIdStrLen				= 23;
		
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public string SimIdStr {
			get {
				return System.Text.Encoding.Default.GetString(Buf, SimIdStrIdx, SimIdStrLen);
			}
			
			set {
				// Needs at least 23 ASCII bytes from value; shorter input makes BlockCopy throw,
				// longer input is truncated.
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, SimIdStrIdx, SimIdStrLen);
			}
		}
		
		public wp_msg_sim() {
			System.Array.Resize(ref Buf, 64);
		}

	}
	
	/// <summary>
	/// Reporting configuration: nine one-byte settings at offsets 1 to 9 after the type byte, each
	/// offset derived from the previous one plus its length.
	/// </summary>
	public class wp_msg_reporting_cfg {
	
		private const	int TypeIdx					= 0;
		/// <summary>
		/// The chain yields MaxDataEventsPerDay 1, bEnableDataComms 2, bEnableSmsFallback 3,
		/// bPackMultipleEventsSms 4, MaxSmsEventsPerDay 5, HeartbeatInterval 6,
		/// bEnableSystemLogFile 7, bEnablePositioning 8 and LidOpenCycles 9.
		/// </summary>
		private const	int MaxDataEventsPerDayIdx	= TypeIdx						+ 1;
		private const	int MaxDataEventsPerDayLen	= 1;
		private const	int bEnableDataCommsIdx		= MaxDataEventsPerDayIdx		+ MaxDataEventsPerDayLen;
		private const	int bEnableDataCommsLen		= 1;
		private const	int bEnableSmsFallbackIdx	= bEnableDataCommsIdx			+ bEnableDataCommsLen;
		private const	int bEnableSmsFallbackLen	= 1;
		private const	int bPackMultipleEventsSmsIdx	= bEnableSmsFallbackIdx		+ bEnableSmsFallbackLen;
		private const	int bPackMultipleEventsSmsLen	= 1;
		private const	int MaxSmsEventsPerDayIdx	= bPackMultipleEventsSmsIdx		+ bPackMultipleEventsSmsLen;
		private const	int MaxSmsEventsPerDayLen	= 1;
		private const	int HeartbeatIntervalIdx	= MaxSmsEventsPerDayIdx			+ MaxSmsEventsPerDayLen;
		private const	int HeartbeatIntervalLen	= 1;
		private const	int bEnableSystemLogFileIdx	= HeartbeatIntervalIdx			+ HeartbeatIntervalLen;
		private const	int bEnableSystemLogFileLen	= 1;
		private const	int bEnablePositioningIdx	= bEnableSystemLogFileIdx		+ bEnableSystemLogFileLen;
		private const	int bEnablePositioningLen	= 1;
		private const	int LidOpenCyclesIdx		= bEnablePositioningIdx			+ bEnablePositioningLen;
		private const	int LidOpenCyclesLen		= 1;
			
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		/// <summary>
		/// Count fields are one unsigned byte each, so readable values are 0 to 255.
		/// </summary>
		public int MaxDataEventsPerDay {
			get {
				return Buf[MaxDataEventsPerDayIdx];
			}
			
			set {
				Buf[MaxDataEventsPerDayIdx] = (byte)value;
			}
		}
		
		public bool bEnableDataComms {
			get {
				// Convert.ToBoolean treats any nonzero byte as true, while the setter writes 1 for
				// true and 0 for false, so a received 2 reads as true and is written back as 1.
				return Convert.ToBoolean(Buf[bEnableDataCommsIdx]);
			}
			
			set {
				Buf[bEnableDataCommsIdx] = Convert.ToByte(value);
			}
		}
		
		public bool bEnableSmsFallback {
			get {
				return Convert.ToBoolean(Buf[bEnableSmsFallbackIdx]);
			}
			
			set {
				Buf[bEnableSmsFallbackIdx] = Convert.ToByte(value);
			}
		}
		
		public bool bPackMultipleEventsSms {
			get {
				return Convert.ToBoolean(Buf[bPackMultipleEventsSmsIdx]);
			}
			
			set {
				Buf[bPackMultipleEventsSmsIdx] = Convert.ToByte(value);
			}
		}
		
		public int MaxSmsEventsPerDay {
			get {
				return Buf[MaxSmsEventsPerDayIdx];
			}
			
			set {
				Buf[MaxSmsEventsPerDayIdx] = (byte)value;
			}
		}
		
		public int HeartbeatInterval {
			get {
				return Buf[HeartbeatIntervalIdx];
			}
			
			set {
				Buf[HeartbeatIntervalIdx] = (byte)value;
			}
		}
		
		public bool bEnableSystemLogFile {
			get {
				return Convert.ToBoolean(Buf[bEnableSystemLogFileIdx]);
			}
			
			set {
				Buf[bEnableSystemLogFileIdx] = Convert.ToByte(value);
			}
		}
		
		public bool bEnablePositioning {
			get {
				return Convert.ToBoolean(Buf[bEnablePositioningIdx]);
			}
			
			set {
				Buf[bEnablePositioningIdx] = Convert.ToByte(value);
			}
		}

		public int LidOpenCycles {
			get {
				return Buf[LidOpenCyclesIdx];
			}
			
			set {
				// Unlike the (byte) casts used elsewhere, Convert.ToByte throws OverflowException
				// for values outside 0 to 255 instead of truncating them.
				Buf[LidOpenCyclesIdx] = Convert.ToByte(value);
			}
		}
		
		
		public wp_msg_reporting_cfg() {
			System.Array.Resize(ref Buf, 64);			
		}
			
	}
	
	/// <summary>
	/// Power status: flags and a charge status byte at offsets 1 to 5, a 16-bit battery voltage at
	/// 6 and 7, and a 16-bit battery calibration at 8 and 9.
	/// </summary>
	public class wp_msg_power {
	
		private const	int TypeIdx					= 0;
		private const	int ChargeEnableIdx			= TypeIdx			+ 1;
		private const	int PowerGoodIdx			= ChargeEnableIdx	+ 1;
		private const	int ChargeModeIdx			= PowerGoodIdx		+ 1;
		private const	int ChargeIsetIdx			= ChargeModeIdx		+ 1;
		private const	int ChargeStatIdx			= ChargeIsetIdx		+ 1;
		private const	int BatteryVoltageIdx		= ChargeStatIdx		+ 1;
		private const	int BatteryVoltageLen		= 2;
		private const	int BatteryCalibrationIdx	= BatteryVoltageIdx	+ BatteryVoltageLen;
		private const	int BatteryCalibrationLen	= 2;
		
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public bool ChargeEnable {
			get {
				return Convert.ToBoolean(Buf[ChargeEnableIdx]);
			}
			
			set {
				Buf[ChargeEnableIdx] = Convert.ToByte(value);
			}
		}
			
		public bool PowerGood {
			get {
				return Convert.ToBoolean(Buf[PowerGoodIdx]);
			}
			
			set {
				Buf[PowerGoodIdx] = Convert.ToByte(value);
			}
		}
		
		public bool ChargeMode {
			get {
				return Convert.ToBoolean(Buf[ChargeModeIdx]);
			}
			
			set {
				Buf[ChargeModeIdx] = Convert.ToByte(value);
			}
		}
		
		public bool ChargeIset {
			get {
				return Convert.ToBoolean(Buf[ChargeIsetIdx]);
			}
			
			set {
				Buf[ChargeIsetIdx] = Convert.ToByte(value);
			}
		}
		
		public int ChargeStat {
			get {
				return Buf[ChargeStatIdx];
			}
			
			set {
				Buf[ChargeStatIdx] = (byte)value;
			}
		}
		
		/// <summary>
		/// Read-only; the two bytes are taken as a little-endian signed value, e.g. 0x10 then 0x0E
		/// give 0x0E10 = 3600, and anything at or above 0x8000 comes back negative.
		/// </summary>
		public int BatteryVoltage {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, BatteryVoltageIdx, tmp, 0, BatteryVoltageLen);
				// The wire order is little-endian while BitConverter uses host order, so the bytes
				// are reversed only on a big-endian machine.
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt16(tmp, 0);
			}
		}
		
		/// <summary>
		/// Same two-byte layout but unsigned, so the range is 0 to 65535.
		/// </summary>
		public UInt16 BatteryCalibration {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, BatteryCalibrationIdx, tmp, 0, BatteryCalibrationLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToUInt16(tmp, 0);
			}
			
			set {
				// GetBytes on a UInt16 yields exactly two bytes, so the whole value fits the field
				// with no truncation.
				byte[] tmp = BitConverter.GetBytes(value);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				System.Buffer.BlockCopy(tmp, 0, Buf, BatteryCalibrationIdx, BatteryCalibrationLen);
			}
		}

		public wp_msg_power() {
			System.Array.Resize(ref Buf, 64);
		}
		
	}
	
	/// <summary>
	/// Carries only the type byte; bytes 1 to 63 stay zero, and Type reads 0 until it is assigned.
	/// </summary>
	public class wp_msg_testmode {
	
		private const	int TypeIdx					= 0;
	
		public			byte[]	Buf;

		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public wp_msg_testmode() {
			System.Array.Resize(ref Buf, 64);
		}
		
	}
	
	/// <summary>
	/// Time message: a 32-bit seconds count at bytes 1 to 4, then second, minute, hour, day of
	/// month, day of week, month and year as one byte each at bytes 5 to 11.
	/// </summary>
	public class wp_msg_time {
	
		private const	int TypeIdx					= 0;
		private const	int SecondsSinceEpochIdx	= TypeIdx					+ 1;
		private const	int SecondsSinceEpochLen	= 4;
		private const	int SecondIdx				= SecondsSinceEpochIdx		+ SecondsSinceEpochLen;
		private const	int SecondLen				= 1;
		private const	int MinuteIdx				= SecondIdx					+ SecondLen;
		private const	int MinuteLen				= 1;
		private const	int HourIdx					= MinuteIdx					+ MinuteLen;
		private const	int HourLen					= 1;
		private const	int DayOfMonthIdx			= HourIdx					+ HourLen;
		private const	int DayOfMonthLen			= 1;
		private const	int DayOfWeekIdx			= DayOfMonthIdx				+ DayOfMonthLen;
		private const	int DayOfWeekLen			= 1;
		private const	int MonthIdx				= DayOfWeekIdx				+ DayOfWeekLen;
		private const	int MonthLen				= 1;
		private const	int YearIdx					= MonthIdx					+ MonthLen;
		private const	int YearLen					= 1;
	
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public int SecondsSinceEpoch {
			get {
				byte[] tmp = new byte[4];
				System.Buffer.BlockCopy(Buf, SecondsSinceEpochIdx, tmp, 0, SecondsSinceEpochLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				// Signed read, so counts at or above 0x80000000 come back negative.
				return BitConverter.ToInt32(tmp, 0);
			}
			
			set {
				// GetBytes(int) gives four bytes, matching the field; after the optional reversal
				// they are little-endian, so 256 is stored as 00 01 00 00.
				byte[] tmp = BitConverter.GetBytes(value);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				System.Buffer.BlockCopy(tmp, 0, Buf, SecondsSinceEpochIdx, SecondsSinceEpochLen);
			}
		}
		
		public int Second {
			get {
				// TypeIdx is 0, so adding it leaves the offset unchanged and Second reads byte 5.
				return Buf[TypeIdx + SecondIdx];
			}
			
			set {
				Buf[TypeIdx + SecondIdx] = (byte)value;
			}
		}
		
		public int Minute {
			get {
				return Buf[TypeIdx + MinuteIdx];
			}
			
			set {
				Buf[TypeIdx + MinuteIdx] = (byte)value;
			}
		}
		
		public int Hour {
			get {
				return Buf[TypeIdx + HourIdx];
			}
			
			set {
				Buf[TypeIdx + HourIdx] = (byte)value;
			}
		}
		
		public int DayOfMonth {
			get {
				return Buf[TypeIdx + DayOfMonthIdx];
			}
			
			set {
				Buf[TypeIdx + DayOfMonthIdx] = (byte)value;
			}
		}
		
		public int DayOfWeek {
			get {
				return Buf[TypeIdx + DayOfWeekIdx];
			}
			
			set {
				Buf[TypeIdx + DayOfWeekIdx] = (byte)value;
			}
		}
		
		public int Month {
			get {
				return Buf[TypeIdx + MonthIdx];
			}
			
			set {
				Buf[TypeIdx + MonthIdx] = (byte)value;
			}
		}
		
		/// <summary>
		/// A single byte holds only 0 to 255, and a larger value is stored modulo 256. The clock
		/// bytes and the seconds count are stored independently; nothing here keeps them
		/// consistent.
		/// </summary>
		public int Year {
			get {
				return Buf[TypeIdx + YearIdx];
			}
			
			set {
				Buf[TypeIdx + YearIdx] = (byte)value;
			}
		}

		
		public wp_msg_time() {
			System.Array.Resize(ref Buf, 64);
		}		
	}
	
	/// <summary>
	/// Status snapshot: the same 12-byte time block as the time message, then charger flags and
	/// status at 12 to 16, battery voltage at 17 and 18, a signal byte at 19, latitude text at 20
	/// to 32, longitude text at 33 to 46, a two-byte uncertainty at 47 and 48, door state at 49, a
	/// 16-bit event log total at 50 and 51, and system log usage at 52.
	/// </summary>
	public class wp_msg_info {
	
		private const	int TypeIdx					= 0;
		private const	int SecondsSinceEpochIdx	= TypeIdx					+ 1;
		private const	int SecondsSinceEpochLen	= 4;
		private const	int SecondIdx				= SecondsSinceEpochIdx		+ SecondsSinceEpochLen;
		private const	int SecondLen				= 1;
		private const	int MinuteIdx				= SecondIdx					+ SecondLen;
		private const	int MinuteLen				= 1;
		private const	int HourIdx					= MinuteIdx					+ MinuteLen;
		private const	int HourLen					= 1;
		private const	int DayOfMonthIdx			= HourIdx					+ HourLen;
		private const	int DayOfMonthLen			= 1;
		private const	int DayOfWeekIdx			= DayOfMonthIdx				+ DayOfMonthLen;
		private const	int DayOfWeekLen			= 1;
		private const	int MonthIdx				= DayOfWeekIdx				+ DayOfWeekLen;
		private const	int MonthLen				= 1;
		private const	int YearIdx					= MonthIdx					+ MonthLen;
		private const	int YearLen					= 1;
		private const	int ChargeEnableIdx			= YearIdx					+ YearLen;
		private const	int ChargeEnableLen			= 1;
		private const	int PowerGoodIdx			= ChargeEnableIdx			+ ChargeEnableLen;
		private const	int PowerGoodLen			= 1;
		private const	int ChargeModeIdx			= PowerGoodIdx				+ PowerGoodLen;
		private const	int ChargeModeLen			= 1;
		private const	int ChargeIsetIdx			= ChargeModeIdx				+ ChargeModeLen;
		private const	int ChargeIsetLen			= 1;
		private const	int ChargeStatIdx			= ChargeIsetIdx				+ ChargeIsetLen;
		private const	int ChargeStatLen			= 1;
		private const	int BatteryVoltageIdx		= ChargeStatIdx				+ ChargeStatLen;
		private const	int BatteryVoltageLen		= 2;
		private const	int GsmCsqIdx				= BatteryVoltageIdx			+ BatteryVoltageLen;
		private const	int GsmCsqLen				= 1;
		private const	int GpsLatStrIdx			= GsmCsqIdx					+ GsmCsqLen;
		private const	int GpsLatStrLen			= 13;
		private const	int GpsLongStrIdx			= GpsLatStrIdx				+ GpsLatStrLen;
		private const	int GpsLongStrLen			= 14;
		/// <summary>
		/// Declared only to position the fields after it; no property reads the uncertainty bytes.
		/// </summary>
		private const	int GpsUncertaintyIdx		= GpsLongStrIdx				+ GpsLongStrLen;
		private const	int GpsUncertaintyLen		= 2;
		private const	int DoorIsOpenIdx			= GpsUncertaintyIdx			+ GpsUncertaintyLen;
		private const	int DoorIsOpenLen			= 1;
		private const	int EventLogTotalIdx		= DoorIsOpenIdx				+ DoorIsOpenLen;
		private const	int EventLogTotalLen		= 2;
		private const	int SystemLogUsedIdx		= EventLogTotalIdx			+ EventLogTotalLen;
		/// <summary>
		/// Bytes 53 to 63 lie beyond the last field and are left zero.
		/// </summary>
		private const	int SystemLogUsedLen		= 1;
			
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public int SecondsSinceEpoch {
			get {
				byte[] tmp = new byte[4];
				System.Buffer.BlockCopy(Buf, SecondsSinceEpochIdx, tmp, 0, SecondsSinceEpochLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt32(tmp, 0);
			}
			
			set {
				byte[] tmp = BitConverter.GetBytes(value);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				System.Buffer.BlockCopy(tmp, 0, Buf, SecondsSinceEpochIdx, SecondsSinceEpochLen);
			}
		}
		
		public int Second {
			get {
				return Buf[TypeIdx + SecondIdx];
			}
			
			set {
				Buf[TypeIdx + SecondIdx] = (byte)value;
			}
		}
		
		public int Minute {
			get {
				return Buf[TypeIdx + MinuteIdx];
			}
			
			set {
				Buf[TypeIdx + MinuteIdx] = (byte)value;
			}
		}
		
		public int Hour {
			get {
				return Buf[TypeIdx + HourIdx];
			}
			
			set {
				Buf[TypeIdx + HourIdx] = (byte)value;
			}
		}
		
		public int DayOfMonth {
			get {
				return Buf[TypeIdx + DayOfMonthIdx];
			}
			
			set {
				Buf[TypeIdx + DayOfMonthIdx] = (byte)value;
			}
		}
		
		public int DayOfWeek {
			get {
				return Buf[TypeIdx + DayOfWeekIdx];
			}
			
			set {
				Buf[TypeIdx + DayOfWeekIdx] = (byte)value;
			}
		}
		
		public int Month {
			get {
				return Buf[TypeIdx + MonthIdx];
			}
			
			set {
				Buf[TypeIdx + MonthIdx] = (byte)value;
			}
		}
		
		public int Year {
			get {
				return Buf[TypeIdx + YearIdx];
			}
			
			set {
				Buf[TypeIdx + YearIdx] = (byte)value;
			}
		}
				
		/// <summary>
		/// Fields from here sit after the 12-byte time block, so ChargeEnable is byte 12.
		/// </summary>
		public bool ChargeEnable {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + ChargeEnableIdx]);
			}
			
			set {
				Buf[TypeIdx + ChargeEnableIdx] = Convert.ToByte(value);
			}
		}
		
		public bool PowerGood {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + PowerGoodIdx]);
			}
			
			set {
				Buf[TypeIdx + PowerGoodIdx] = Convert.ToByte(value);
			}
		}
		
		public bool ChargeMode {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + ChargeModeIdx]);
			}
			
			set {
				Buf[TypeIdx + ChargeModeIdx] = Convert.ToByte(value);
			}
		}
		
		public bool ChargeIset {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + ChargeIsetIdx]);
			}
			
			set {
				Buf[TypeIdx + ChargeIsetIdx] = Convert.ToByte(value);
			}
		}
		
		public int ChargeStat {
			get {
				return Buf[TypeIdx + ChargeStatIdx];
			}
			
			set {
				Buf[TypeIdx + ChargeStatIdx] = (byte)value;
			}
		}
		
		public int BatteryVoltage {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, TypeIdx + BatteryVoltageIdx, tmp, 0, BatteryVoltageLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt16(tmp, 0);
			}
		}
		
		/// <summary>
		/// Read as one unsigned byte, unlike the sign-extended signal byte in the precise info
		/// message.
		/// </summary>
		public int GsmCsq {
			get {
				return Buf[TypeIdx + GsmCsqIdx];
			}
			
			set {
				Buf[TypeIdx + GsmCsqIdx] = (byte)value;
			}
		}
		
		public string GpsLatStr {
			get {
				// Trailing NUL padding is stripped, so a 9-character latitude followed by four
				// zero bytes reads back as 9 characters.
				return System.Text.Encoding.Default.GetString(Buf, GpsLatStrIdx, GpsLatStrLen).TrimEnd('\0');
			}
			
			set {
				// Needs at least 13 ASCII bytes, so a shorter value must be padded first; NUL
				// padding is what the getter removes.
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, GpsLatStrIdx, GpsLatStrLen);
			}
		}
		
		public string GpsLongStr {
			get {
				return System.Text.Encoding.Default.GetString(Buf, GpsLongStrIdx, GpsLongStrLen).TrimEnd('\0');
			}
			
			set {
				// Same rule with a 14-byte width.
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, GpsLongStrIdx, GpsLongStrLen);
			}
		}
		
		public int DoorIsOpen {
			get {
				// Raw byte returned as an int rather than converted to bool.
				return Buf[DoorIsOpenIdx];
			}
		}
		
		public int EventLogTotal {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, EventLogTotalIdx, tmp, 0, EventLogTotalLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				// Signed 16-bit read, so totals above 32767 come back negative, e.g. bytes 0xFF
				// 0xFF read as -1.
				return BitConverter.ToInt16(tmp, 0);
			}
		}
		
		public int SystemLogUsed {
			get {
				// Read-only raw byte at offset 52.
				return Buf[SystemLogUsedIdx];
			}
		}
		

		public wp_msg_info() {
			System.Array.Resize(ref Buf, 64);
		}
			
	}
	
	//"Precise info" message with latitude/longitude instead of "string" forms
	public class wp_msg_per_info {
	
		/// <summary>
		/// Matches the info layout up to byte 18; from byte 19 it holds a signed signal byte, a fix
		/// type at 20, latitude as a 16-bit part at 21-22 plus a 32-bit part at 23-26, longitude
		/// likewise at 27-28 and 29-32, and door state at 33.
		/// </summary>
		private const	int TypeIdx					= 0;
		private const	int SecondsSinceEpochIdx	= TypeIdx					+ 1;
		private const	int SecondsSinceEpochLen	= 4;
		private const	int SecondIdx				= SecondsSinceEpochIdx		+ SecondsSinceEpochLen;
		private const	int SecondLen				= 1;
		private const	int MinuteIdx				= SecondIdx					+ SecondLen;
		private const	int MinuteLen				= 1;
		private const	int HourIdx					= MinuteIdx					+ MinuteLen;
		private const	int HourLen					= 1;
		private const	int DayOfMonthIdx			= HourIdx					+ HourLen;
		private const	int DayOfMonthLen			= 1;
		private const	int DayOfWeekIdx			= DayOfMonthIdx				+ DayOfMonthLen;
		private const	int DayOfWeekLen			= 1;
		private const	int MonthIdx				= DayOfWeekIdx				+ DayOfWeekLen;
		private const	int MonthLen				= 1;
		private const	int YearIdx					= MonthIdx					+ MonthLen;
		private const	int YearLen					= 1;
		private const	int ChargeEnableIdx			= YearIdx					+ YearLen;
		private const	int ChargeEnableLen			= 1;
		private const	int PowerGoodIdx			= ChargeEnableIdx			+ ChargeEnableLen;
		private const	int PowerGoodLen			= 1;
		private const	int ChargeModeIdx			= PowerGoodIdx				+ PowerGoodLen;
		private const	int ChargeModeLen			= 1;
		private const	int ChargeIsetIdx			= ChargeModeIdx				+ ChargeModeLen;
		private const	int ChargeIsetLen			= 1;
		private const	int ChargeStatIdx			= ChargeIsetIdx				+ ChargeIsetLen;
		private const	int ChargeStatLen			= 1;
		private const	int BatteryVoltageIdx		= ChargeStatIdx				+ ChargeStatLen;
		private const	int BatteryVoltageLen		= 2;
		private const	int GsmRssiIdx				= BatteryVoltageIdx			+ BatteryVoltageLen;
		private const	int GsmRssiLen				= 1;
		private const	int GpsFixTypeIdx			= GsmRssiIdx				+ GsmRssiLen;
		private const	int GpsFixTypeLen			= 1;
		private const	int GpsFixLatDegreesIdx		= GpsFixTypeIdx				+ GpsFixTypeLen;
		private const	int GpsFixLatDegreesLen		= 2;
		private const	int GpsFixLatDeciDegreesIdx	= GpsFixLatDegreesIdx		+ GpsFixLatDegreesLen;
		private const	int GpsFixLatDeciDegreesLen	= 4;
		private const	int GpsFixLongDegreesIdx	= GpsFixLatDeciDegreesIdx	+ GpsFixLatDeciDegreesLen;
		private const	int GpsFixLongDegreesLen	= 2;
		private const	int GpsFixLongDeciDegreesIdx= GpsFixLongDegreesIdx		+ GpsFixLongDegreesLen;
		private const	int GpsFixLongDeciDegreesLen= 4;
		private const	int DoorIsOpenIdx			= GpsFixLongDeciDegreesIdx	+ GpsFixLongDeciDegreesLen;
		private const	int DoorIsOpenLen			= 1;
			
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public int SecondsSinceEpoch {
			get {
				byte[] tmp = new byte[4];
				System.Buffer.BlockCopy(Buf, SecondsSinceEpochIdx, tmp, 0, SecondsSinceEpochLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt32(tmp, 0);
			}
			
			set {
				byte[] tmp = BitConverter.GetBytes(value);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				System.Buffer.BlockCopy(tmp, 0, Buf, SecondsSinceEpochIdx, SecondsSinceEpochLen);
			}
		}
		
		public int Second {
			get {
				return Buf[TypeIdx + SecondIdx];
			}
			
			set {
				Buf[TypeIdx + SecondIdx] = (byte)value;
			}
		}
		
		public int Minute {
			get {
				return Buf[TypeIdx + MinuteIdx];
			}
			
			set {
				Buf[TypeIdx + MinuteIdx] = (byte)value;
			}
		}
		
		public int Hour {
			get {
				return Buf[TypeIdx + HourIdx];
			}
			
			set {
				Buf[TypeIdx + HourIdx] = (byte)value;
			}
		}
		
		public int DayOfMonth {
			get {
				return Buf[TypeIdx + DayOfMonthIdx];
			}
			
			set {
				Buf[TypeIdx + DayOfMonthIdx] = (byte)value;
			}
		}
		
		public int DayOfWeek {
			get {
				return Buf[TypeIdx + DayOfWeekIdx];
			}
			
			set {
				Buf[TypeIdx + DayOfWeekIdx] = (byte)value;
			}
		}
		
		public int Month {
			get {
				return Buf[TypeIdx + MonthIdx];
			}
			
			set {
				Buf[TypeIdx + MonthIdx] = (byte)value;
			}
		}
		
		public int Year {
			get {
				return Buf[TypeIdx + YearIdx];
			}
			
			set {
				Buf[TypeIdx + YearIdx] = (byte)value;
			}
		}
				
		public bool ChargeEnable {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + ChargeEnableIdx]);
			}
			
			set {
				Buf[TypeIdx + ChargeEnableIdx] = Convert.ToByte(value);
			}
		}
		
		public bool PowerGood {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + PowerGoodIdx]);
			}
			
			set {
				Buf[TypeIdx + PowerGoodIdx] = Convert.ToByte(value);
			}
		}
		
		public bool ChargeMode {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + ChargeModeIdx]);
			}
			
			set {
				Buf[TypeIdx + ChargeModeIdx] = Convert.ToByte(value);
			}
		}
		
		public bool ChargeIset {
			get {
				return Convert.ToBoolean(Buf[TypeIdx + ChargeIsetIdx]);
			}
			
			set {
				Buf[TypeIdx + ChargeIsetIdx] = Convert.ToByte(value);
			}
		}
		
		public int ChargeStat {
			get {
				return Buf[TypeIdx + ChargeStatIdx];
			}
			
			set {
				Buf[TypeIdx + ChargeStatIdx] = (byte)value;
			}
		}
		
		public int BatteryVoltage {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, TypeIdx + BatteryVoltageIdx, tmp, 0, BatteryVoltageLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt16(tmp, 0);
			}
		}
		
		public int GsmRssi {
			get {
				// Casting through SByte sign-extends the byte, so 0xB5 (181) reads as -75, and the
				// setter's (byte) cast maps -75 back to 0xB5.
				return (SByte)Buf[TypeIdx + GsmRssiIdx];
			}
			
			set {
				Buf[TypeIdx + GsmRssiIdx] = (byte)value;
			}
		}
		
		public int GpsFixType {
			get {
				return Buf[TypeIdx + GpsFixTypeIdx];
			}
			
			set {
				Buf[TypeIdx + GpsFixTypeIdx] = (byte)value;
			}
		}
		
		public int GpsFixLatDegrees {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, GpsFixLatDegreesIdx, tmp, 0, GpsFixLatDegreesLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				// Each coordinate part is read separately as a little-endian signed integer;
				// nothing here combines the two parts.
				return BitConverter.ToInt16(tmp, 0);
			}
		}
		
		public int GpsFixLatDeciDegrees {
			get {
				byte[] tmp = new byte[4];
				System.Buffer.BlockCopy(Buf, GpsFixLatDeciDegreesIdx, tmp, 0, GpsFixLatDeciDegreesLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				// Four-byte signed read, e.g. bytes 40 E2 01 00 give 0x0001E240 = 123456.
				return BitConverter.ToInt32(tmp, 0);
			}
		}
				
		public int GpsFixLongDegrees {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, GpsFixLongDegreesIdx, tmp, 0, GpsFixLongDegreesLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt16(tmp, 0);
			}
		}
		
		public int GpsFixLongDeciDegrees {
			get {
				byte[] tmp = new byte[4];
				System.Buffer.BlockCopy(Buf, GpsFixLongDeciDegreesIdx, tmp, 0, GpsFixLongDeciDegreesLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				return BitConverter.ToInt32(tmp, 0);
			}
		}
		
		public int DoorIsOpen {
			get {
				// Byte 33 here rather than 49 as in the info message, because the coordinate area
				// shrinks from 29 text and uncertainty bytes to 13 numeric ones.
				return Buf[DoorIsOpenIdx];
			}
		}
		
		public wp_msg_per_info() {
			System.Array.Resize(ref Buf, 64);
		}	
	}
	
	/// <summary>
	/// Same shape as the debug message: type, length byte, then 62 data bytes filling offsets 2 to
	/// 63.
	/// </summary>
	public class wp_msg_gsm_term {
	
		private const	int TypeIdx					= 0;
		private const	int LenIdx					= TypeIdx + 1;
		private const	int GsmTermDataIdx			= LenIdx + 1;
		private const	int GsmTermDataLen 			= 62;
		
		public			byte[]	Buf;
		private			byte[]	TempBuf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
				
		public int Len {
			get {
				return Buf[LenIdx];
			}
			
			set {
				Buf[LenIdx] = (byte)value;
			}
		}
		
		public byte[] GsmTermData {
			get {				
				// Returns the one shared TempBuf, refilled with all 62 bytes on every read
				// whatever Len says.
				System.Buffer.BlockCopy(Buf, GsmTermDataIdx, TempBuf, 0, TempBuf.Length);
				return TempBuf;
			}
			
			set {
				// An array over 62 bytes overruns Buf and BlockCopy throws; Len is not changed and
				// has to be set separately.
				System.Buffer.BlockCopy(value, 0, Buf, GsmTermDataIdx, value.Length);
			}
		}
		
		public wp_msg_gsm_term() {
			System.Array.Resize(ref Buf, 64);
			// TempBuf must be allocated here, since the getter copies TempBuf.Length bytes into it
			// and would fail on a null array.
			System.Array.Resize(ref TempBuf, GsmTermDataLen);
		}		
	}
	
	/// <summary>
	/// Free-text message: 62 bytes at offsets 1 to 62, leaving byte 63 unused.
	/// </summary>
	public class wp_msg_generic {
	
		private const	int TypeIdx					= 0;
		private const	int PayloadStrIdx			= TypeIdx + 1;
		private const	int PayloadStrLen 			= 62;
		
		public			byte[]	Buf;
		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public string PayloadStr {
			get {
				// Returns the full 62 bytes, including any NUL padding.
				return System.Text.Encoding.Default.GetString(Buf, PayloadStrIdx,PayloadStrLen);
			}
			
			set {
				// value must encode to at least 62 ASCII bytes or BlockCopy throws; anything past
				// 62 is dropped.
				System.Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, PayloadStrIdx, PayloadStrLen);
			}
		}
		
		public wp_msg_generic() {
			System.Array.Resize(ref Buf, 64);
		}
	}
	
	/// <summary>
	/// Command with no payload; only the type byte is set.
	/// </summary>
	public class wp_msg_erase_event_log {

		private const	int TypeIdx					= 0;
	
		public			byte[]	Buf;

		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public wp_msg_erase_event_log() {
			// Resize must come first: Buf is null until it runs, so writing byte 0 earlier would
			// throw NullReferenceException.
			System.Array.Resize(ref Buf, 64);
			// Default to the required contents.
			Buf[TypeIdx] = (byte)wp_msg_type.TYPE_EVENT_LOG_ERASE;
		}
		
	}
	
	/// <summary>
	/// Event log download: a 16-bit entry number at bytes 1 and 2, a byte count at 3, 58 data bytes
	/// at 4 to 61, and burst counter and total at 62 and 63, using all 64 bytes.
	/// </summary>
	public class wp_msg_log_download {

		private const	int TypeIdx					= 0;
		private const	int ReadEntryIdx			= TypeIdx + 1;
		private const	int ReadEntryLen			= 2;
		private const	int ByteCountIdx			= ReadEntryIdx + ReadEntryLen;
		private const	int ByteCountLen			= 1;
		private const	int DataIdx					= ByteCountIdx + ByteCountLen;
		private const	int DataLen				 	= 58;
		private const	int BurstCountIdx			= DataIdx + DataLen;
		private const	int BurstCountLen			= 1;
		private const	int BurstTotalIdx			= BurstCountIdx + BurstCountLen;
		private const	int BurstTotalLen			= 1;
	
		public			byte[]	Buf;
		private			byte[]	TempBuf;

		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public int ReadEntry {
			get {
				byte[] tmp = new byte[2];
				System.Buffer.BlockCopy(Buf, ReadEntryIdx, tmp, 0, ReadEntryLen);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				// Signed read, so entries above 32767 come back negative.
				return BitConverter.ToInt16(tmp, 0);
			}
			
			set {
				// GetBytes(int) yields four bytes and only the first two are copied; after the
				// optional reversal those are the low-order bytes, so 300 is stored as 2C 01 and
				// 70000 (0x11170) loses its upper part and is stored as 0x1170 = 4464.
				byte[] tmp = BitConverter.GetBytes(value);
				if(!BitConverter.IsLittleEndian) System.Array.Reverse(tmp);
				System.Buffer.BlockCopy(tmp, 0, Buf, ReadEntryIdx, ReadEntryLen);
			}
		}
		
		public int ByteCount {
			get {
				// Read-only; the Data getter does not use this count and always returns all 58
				// bytes.
				return Buf[ByteCountIdx];
			}
		}
		
		public byte[] Data {
			get {
				// Copies all 58 bytes into the shared TempBuf and returns that same array each
				// time, so earlier results are overwritten.
				System.Buffer.BlockCopy(Buf, DataIdx, TempBuf, 0, TempBuf.Length);
				return TempBuf;
			}
		}
		
		/// <summary>
		/// BurstCount and BurstTotal are read-only single bytes at the last two offsets of the
		/// report.
		/// </summary>
		public int BurstCount {
			get {
				return Buf[BurstCountIdx];
			}
		}
		
		public int BurstTotal {
			get {
				return Buf[BurstTotalIdx];
			}
		}
		
		public wp_msg_log_download() {
			System.Array.Resize(ref Buf, 64);
			// TempBuf is sized to DataLen so the Data getter's copy length matches the field
			// exactly.
			System.Array.Resize(ref TempBuf, DataLen);
			// Default to the required contents.
			Buf[TypeIdx] = (byte)wp_msg_type.TYPE_EVENT_LOG_DOWNLOAD;
		}
	}
	
	/// <summary>
	/// Another payload-free command; its constructor presets the type the same way as the event log
	/// erase message.
	/// </summary>
	public class wp_msg_erase_system_log {

		private const	int TypeIdx					= 0;
	
		public			byte[]	Buf;

		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public wp_msg_erase_system_log() {
			System.Array.Resize(ref Buf, 64);
			// Default to the required contents.
			Buf[TypeIdx] = (byte)wp_msg_type.TYPE_SYSTEM_LOG_ERASE;
		}

	}
	
	/// <summary>
	/// Type-only message whose constructor leaves byte 0 at zero, unlike the erase and test SMS
	/// messages, so Type reads 0 until assigned.
	/// </summary>
	public class wp_msg_test_event {

		private const	int TypeIdx					= 0;
	
		public			byte[]	Buf;

		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public wp_msg_test_event() {
			System.Array.Resize(ref Buf, 64);
		}
		
	}
	
		/// <summary>
		/// Type-only message whose constructor presets the type byte, leaving bytes 1 to 63 zero.
		/// </summary>
		public class wp_msg_test_sms_event {

		private const	int TypeIdx					= 0;
	
		public			byte[]	Buf;

		
		public int Type {
			get {
				return Buf[TypeIdx];
			}
			
			set {
				Buf[TypeIdx] = (byte)value;
			}
		}
		
		public wp_msg_test_sms_event() {
			System.Array.Resize(ref Buf, 64);
			// Default to the required contents.
			Buf[TypeIdx] = (byte)wp_msg_type.TYPE_SEND_TEST_SMS_EVENT;
		}

	}
	
	
	
}
