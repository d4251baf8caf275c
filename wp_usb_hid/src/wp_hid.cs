/*
 * Defines fixed 64-byte message layouts for a USB HID device, plus a thin report and device layer
 * that sends and receives them. Each wp_msg_* class owns a Buf array resized to 64 zero bytes.
 * Private Idx/Len constants chain each field's offset from the one before, and the properties read
 * or write those bytes in place. A caller fills a message and passes its Buf to
 * SpecifiedDevice.SendData, which copies the bytes into a SpecifiedOutputReport behind a leading
 * zero byte and writes that report to the device. Incoming reports reach HandleDataReceived as
 * SpecifiedInputReport objects and are raised again as the DataRecieved event.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace wp_usb_hid
{
        /// <summary>
        /// Carries one block of firmware data. The layout is Type at 0, BlockID at 1–2, BlockCount
        /// at 3–4, ByteCount_Result at 5, and up to block_size payload bytes from index 6, so a
        /// full block ends at byte 61 of the 64.
        /// </summary>
        public class wp_msg_dev_fw_hexline_wr
	{
                /// <summary>
                /// Largest payload per message: 6 header bytes plus 56 data bytes occupy indices 0
                /// to 61, which leaves bytes 62 and 63 at zero.
                /// </summary>
                public const int block_size = (56);
                private const int TypeIdx = 0;

                /// <summary>
                /// The constructor does not preset this ID byte, so it reads 0 until a caller
                /// assigns it. The setter keeps only the low 8 bits.
                /// </summary>
                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                /// <summary>
                /// Each offset is the previous field's offset plus its length, so changing any
                /// length constant moves every later field and the payload start.
                /// </summary>
                private const int BlockIdx = (TypeIdx + 1);
                private const int BlockLen = (2);
                

                /// <summary>
                /// Returns the four bytes most significant first on any host. For example,
                /// GetBytes(0x01020304) on a little-endian machine is 04 03 02 01, and the reversal
                /// yields 01 02 03 04. This is the opposite order from the property setters below.
                /// </summary>
                byte[] IntToBytes(int Intvalue)
                {
                    byte[] bytes = BitConverter.GetBytes(Intvalue);
                    
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(bytes);

                    return bytes;
               }

                /// <summary>
                /// Write-only. It stores the low 16 bits low byte first in bytes 1 and 2. On a
                /// little-endian host GetBytes(0x0102) is 02 01 00 00 and the first two bytes are
                /// copied; on a big-endian host the reversal produces the same 02 01. Higher bits
                /// are dropped, so 65536 is stored as 00 00.
                /// </summary>
                public int BlockID
                {
                    set
                    {
                        byte[] bytes = BitConverter.GetBytes(value);
                     
                        if (BitConverter.IsLittleEndian == false)
                            Array.Reverse(bytes);
                        
                       Buffer.BlockCopy(bytes, 0, Buf, BlockIdx, BlockLen);

                    }
                   
                   
                }


                private const int TotalBlockIdx = (BlockIdx + BlockLen);
                private const int TotalBlockLen = (2);

		/// <summary>
		/// Uses the same two-byte, low-byte-first encoding as BlockID, at bytes 3 and 4. Only
		/// values 0–65535 survive intact.
		/// </summary>
		public int BlockCount
                {
			set
                        {
				byte[] bytes = BitConverter.GetBytes(value);
                                // Reverse the bytes if required ready for the device
				if (BitConverter.IsLittleEndian == false)
                                {
                                        // BigEndian
					Array.Reverse(bytes);
                                }
				Buffer.BlockCopy(bytes, 0, Buf, TotalBlockIdx, TotalBlockLen);
			}
		}

		/// <summary>
		/// Single byte at index 5 that is both read and written. The setter truncates to 8 bits, so
		/// assigning 300 stores 44.
		/// </summary>
		private const int ByteCount_ResultIdx = (TotalBlockIdx + TotalBlockLen);
		private const int ByteCount_ResultLen = (1);

		public int ByteCount_Result
		{
			get { return Buf[ByteCount_ResultIdx]; }
			set { Buf[ByteCount_ResultIdx] = (byte)value; }
		}

		private const int DataBufIdx = (ByteCount_ResultIdx + ByteCount_ResultLen);                
		private const int DataBufLen = block_size;

		/// <summary>
		/// Copies count bytes from data[offset] into Buf starting at index 6. Buffer.BlockCopy
		/// throws ArgumentException if offset plus count runs past data, or if count exceeds 58,
		/// the room left after index 6. data is only read; the ref is not used to replace the
		/// caller's array.
		/// </summary>
		public void SetData (ref byte[] data, int offset, int count)
		{
			Buffer.BlockCopy (data, offset,
				Buf, DataBufIdx, count);
		}

		/// <summary>
		/// Raw bytes handed to the device. Every property reads or writes this array directly, so
		/// changes appear in Buf immediately.
		/// </summary>
		public byte[] Buf;

		public wp_msg_dev_fw_hexline_wr ()
		{
			// Array.Resize on the still-null field allocates a fresh 64-byte array of zeros, so
			// every field starts at 0.
			Array.Resize (ref Buf, 64);
		} 
	}

	/// <summary>
	/// Command message whose constructor presets the ID byte, so a new instance can be sent without
	/// further setup.
	/// </summary>
	public class wp_msg_gsm_on
	{
                private const int TypeIdx = 0;
                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }
                
                /// <summary>
                /// TypeIdx plus 0 gives index 0, so Result returns the byte at index 0.
                /// </summary>
                private const int ResultIdx = (TypeIdx+0);
		public int Result
		{
			get { return Buf[ResultIdx]; }
		}
                public byte[] Buf;
                public wp_msg_gsm_on()
		{
			Array.Resize(ref Buf, 64); 
                        Buf[TypeIdx] = 0xa0;    //=160
		}
	}

        /// <summary>
        /// Same shape as wp_msg_gsm_on; only the preset ID byte differs.
        /// </summary>
        public class wp_msg_gsm_off
        {
                private const int TypeIdx = 0;
                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int ResultIdx = (TypeIdx+0);
                public int Result
                {
                        get { return Buf[ResultIdx]; }
                }
                public byte[] Buf;
                public wp_msg_gsm_off()
                {
                        Array.Resize(ref Buf, 64); 
                        Buf[TypeIdx] = 0xa1;    //=161
                }
        }

        /// <summary>
        /// Layout is Type at 0, Len at 1, and a 62-byte text field at 2–63, which fills the 64
        /// bytes exactly. The constructor presets the ID byte.
        /// </summary>
        public class wp_msg_cli
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int LenIdx = (TypeIdx+1);
		/// <summary>
		/// Stored separately from the text. The CliStr setter does not update it, so the two are
		/// kept in step only by whoever sets them.
		/// </summary>
		public int Len
		{
			get { return Buf[LenIdx]; }
			set { Buf[LenIdx] = (byte)value; }
		}                

                private const int CliStrIdx = (LenIdx + 1);
                private const int CliStrLen = (62);

                /// <summary>
                /// The getter decodes all 62 bytes with the default encoding, so unused zero bytes
                /// come back as trailing '\0' characters. The setter encodes as ASCII (non-ASCII
                /// characters become '?') and copies value.Length bytes without clearing the rest.
                /// A shorter string therefore leaves the tail of an earlier longer one in place,
                /// and more than 62 characters throws.
                /// </summary>
                public string CliStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, CliStrIdx, CliStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, CliStrIdx, value.Length); }
                }
 
                public byte[] Buf;
                public wp_msg_cli()
                {
                        Array.Resize(ref Buf, 64); 
                        Buf[TypeIdx] = 0x2c;    //=44
                }
        }

        /// <summary>
        /// Layout is Type 0, PinEnabled 1, PinStr 2–7, PukStr 8–16 and MsisdnStr 17–37; bytes 38–63
        /// stay zero. The constructor leaves Type at 0, so the caller supplies the ID.
        /// </summary>
        public class wp_msg_sim_cfg
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int PinEnabledIdx = (TypeIdx+1);
                private const int PinEnabledLen = (1);

                /// <summary>
                /// Written as 1 or 0; read as true for any nonzero byte.
                /// </summary>
                public bool PinEnabled
                {
                    get { return Convert.ToBoolean(Buf[PinEnabledIdx]); }
                    set { Buf[PinEnabledIdx] = Convert.ToByte(value); }
                }

                // SIM PIN code for the Melraro SIM on the MFD
                private const int PinStrIdx = (PinEnabledIdx+1);
                private const int PinStrLen = (6);

                /// <summary>
                /// The setter copies at most 6 ASCII bytes, silently cutting off longer input, and
                /// does not zero-fill. Writing "99" over "123456" leaves "993456". The getter
                /// returns all 6 bytes, trailing zeros included.
                /// </summary>
                public string PinStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, PinStrIdx, PinStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, PinStrIdx, Math.Min(value.Length, PinStrLen)); }
                }

                // SIM PUK code for the Melraro SIM on the MFD
                private const int PukStrIdx = (PinStrIdx+PinStrLen);
                private const int PukStrLen = (9);

                /// <summary>
                /// Nine bytes at 8–16, with the same truncate-on-write and no-padding behaviour as
                /// PinStr.
                /// </summary>
                public string PukStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, PukStrIdx, PukStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, PukStrIdx, Math.Min(value.Length, PukStrLen)); }
                }

                // MSISDN for the Melraro SIM on the MFD
                private const int MsisdnStrIdx = (PukStrIdx+PukStrLen);
                private const int MsisdnStrLen = (21);

                /// <summary>
                /// 21 bytes at 17–37, the last filled field of this message.
                /// </summary>
                public string MsisdnStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, MsisdnStrIdx, MsisdnStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, MsisdnStrIdx, Math.Min(value.Length, MsisdnStrLen)); }
                }


                public byte[] Buf;
                public wp_msg_sim_cfg()
                {
                        Array.Resize(ref Buf, 64); 
                }
        }
        
        /// <summary>
        /// Three fixed-width text fields: access point at 1–25, user name at 26–42 and password at
        /// 43–59, leaving bytes 60–63 zero. Type must be set by the caller.
        /// </summary>
        public class wp_msg_gprs_cfg
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int AccessPointStrIdx = (TypeIdx+1);
                private const int AccessPointStrLen = (25);

                public string AccessPointStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, AccessPointStrIdx, AccessPointStrLen); }
                    // Truncates to 25 bytes on write. Because the write is not padded, a shorter
                    // value keeps any old characters beyond its end.
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, AccessPointStrIdx, Math.Min(value.Length, AccessPointStrLen)); }
                }

                /// <summary>
                /// 26 = 1 + 25: the user name starts right after the access point field.
                /// </summary>
                private const int UsernameStrIdx = (AccessPointStrIdx+AccessPointStrLen);
                private const int UsernameStrLen = (17);

                public string UsernameStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, UsernameStrIdx, UsernameStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, UsernameStrIdx, Math.Min(value.Length, UsernameStrLen)); }
                }

                /// <summary>
                /// 43 = 26 + 17; the password field therefore ends at byte 59.
                /// </summary>
                private const int PasswordStrIdx = (UsernameStrIdx+UsernameStrLen);
                private const int PasswordStrLen = (17);

                public string PasswordStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, PasswordStrIdx, PasswordStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, PasswordStrIdx, Math.Min(value.Length, PasswordStrLen)); }
                }
 
 
                public byte[] Buf;
                public wp_msg_gprs_cfg()
                {
                        Array.Resize(ref Buf, 64); 
                }
        }
        
        /// <summary>
        /// Two 29-byte text fields, primary at 1–29 and secondary at 30–58; Type is left to the
        /// caller.
        /// </summary>
        public class wp_msg_dns_cfg
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int PrimaryDnsStrIdx = (TypeIdx+1);
                private const int PrimaryDnsStrLen = (29);

                public string PrimaryDnsStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, PrimaryDnsStrIdx, PrimaryDnsStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, PrimaryDnsStrIdx, Math.Min(value.Length, PrimaryDnsStrLen)); }
                }

                private const int SecondaryDnsStrIdx = (PrimaryDnsStrIdx+PrimaryDnsStrLen);
                private const int SecondaryDnsStrLen = (29);

                public string SecondaryDnsStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, SecondaryDnsStrIdx, SecondaryDnsStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, SecondaryDnsStrIdx, Math.Min(value.Length, SecondaryDnsStrLen)); }
                }


                public byte[] Buf;
                public wp_msg_dns_cfg()
                {
                        Array.Resize(ref Buf, 64); 
                }
        }
        
        /// <summary>
        /// A flag byte at 1 and a 49-byte text field at 2–50; Type is left to the caller.
        /// </summary>
        public class wp_msg_server_cfg
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int bCommsProtocolIdx = (TypeIdx+1);
                private const int bCommsProtocolLen = (1);

                public bool bCommsProtocol
                {
                    get { return Convert.ToBoolean(Buf[bCommsProtocolIdx]); }
                    set { Buf[bCommsProtocolIdx] = Convert.ToByte(value); }
                }

                /// <summary>
                /// 2 = 1 + 1: the text starts right after the single flag byte.
                /// </summary>
                private const int ServerAddressStrIdx = (bCommsProtocolIdx+bCommsProtocolLen);
                private const int ServerAddressStrLen = (49);

                public string ServerAddressStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, ServerAddressStrIdx, ServerAddressStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, ServerAddressStrIdx, Math.Min(value.Length, ServerAddressStrLen)); }
                }
 
                public byte[] Buf;
                public wp_msg_server_cfg()
                {
                        Array.Resize(ref Buf, 64); 
                }
        }
        
        /// <summary>
        /// Three text fields: service centre at 1–33, trusted number at 34–50 and keyword at 51–59.
        /// </summary>
        public class wp_msg_sms_cfg
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int ServiceCentreStrIdx = (TypeIdx+1);
                private const int ServiceCentreStrLen = (33);

                public string ServiceCentreStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, ServiceCentreStrIdx, ServiceCentreStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, ServiceCentreStrIdx, Math.Min(value.Length, ServiceCentreStrLen)); }
                }

                private const int TrustedNumberStrIdx = (ServiceCentreStrIdx+ServiceCentreStrLen);
                private const int TrustedNumberStrLen = (17);

                public string TrustedNumberStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, TrustedNumberStrIdx, TrustedNumberStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, TrustedNumberStrIdx, Math.Min(value.Length, TrustedNumberStrLen)); }
                }
 
                /// <summary>
                /// 51 = 34 + 17; with 9 bytes this field ends at 59.
                /// </summary>
                private const int KeywordStrIdx = (TrustedNumberStrIdx+TrustedNumberStrLen);
                private const int KeywordStrLen = (9);

                public string KeywordStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, KeywordStrIdx, KeywordStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, KeywordStrIdx, Math.Min(value.Length, KeywordStrLen)); }
                }


                public byte[] Buf;
                public wp_msg_sms_cfg()
                {
                        Array.Resize(ref Buf, 64); 
                }
        }
        
        /// <summary>
        /// Command text at 1–33, then two single-byte numbers at 34 and 35.
        /// </summary>
        public class wp_msg_ussd_cfg
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int CommandStrIdx = (TypeIdx+1);
                private const int CommandStrLen = (33);

                public string CommandStr
                {
                    get { return System.Text.Encoding.Default.GetString(Buf, CommandStrIdx, CommandStrLen); }
                    set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, CommandStrIdx, Math.Min(value.Length, CommandStrLen)); }
                }

                private const int ReplyStartPosIdx = (CommandStrIdx+CommandStrLen);
                private const int ReplyStartPosLen = (1);

                /// <summary>
                /// Byte 34. The setter keeps only the low 8 bits, so only 0–255 round-trip.
                /// </summary>
                public int ReplyStart
                {
                    get { return Buf[ReplyStartPosIdx]; }
                    set { Buf[ReplyStartPosIdx] = (byte)value; }
                }

                private const int ReplyLenIdx = (ReplyStartPosIdx+ReplyStartPosLen);
                private const int ReplyLenLen = (1);

                /// <summary>
                /// Byte 35, with the same 8-bit truncation as ReplyStart.
                /// </summary>
                public int ReplyLen
                {
                    get { return Buf[ReplyLenIdx]; }
                    set { Buf[ReplyLenIdx] = (byte)value; }
                }
                 
                public byte[] Buf;
                public wp_msg_ussd_cfg()
                {
                        Array.Resize(ref Buf, 64);
                }
        }

        /// <summary>
        /// Carries no fields beyond the ID byte, which the constructor presets.
        /// </summary>
        public class wp_msg_log_med_erase
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }
                 
                public byte[] Buf;
                public wp_msg_log_med_erase()
                {
                        Array.Resize(ref Buf, 64);
                        Buf[TypeIdx] = 0x70 ; //Melraro message ID
                }
        }

        /// <summary>
        /// ID byte preset, plus one size byte at index 1.
        /// </summary>
        public class wp_msg_log_med_size
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }
                
                private const int SizeIdx = (TypeIdx+1);
                private const int SizeLen = (1);

                /// <summary>
                /// One byte, so values wrap: 256 is stored as 0 and 257 as 1.
                /// </summary>
                public int Size
                {
                    get { return Buf[SizeIdx]; }
                    set { Buf[SizeIdx] = (byte)value; }
                }

                 
                public byte[] Buf;
                public wp_msg_log_med_size()
                {
                        Array.Resize(ref Buf, 64);
                        Buf[TypeIdx] = 0x71 ; //Melraro message ID
                }
        }


        /// <summary>
        /// ID byte preset, followed by a signed 32-bit count stored low byte first in bytes 1–4.
        /// </summary>
        public class wp_msg_log_med_event
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }
                
                private const int SecondsSinceEpochIdx = (TypeIdx+1);
                private const int SecondsSinceEpochLen = (4);

                public int SecondsSinceEpoch
                {
                    // Copies the four bytes into a scratch array and reverses them on a big-endian
                    // host, so ToInt32 always sees low-byte-first data. For example, bytes 10 00
                    // 00 00 yield 16, and a value with the top bit of byte 4 set reads back
                    // negative.
                    get { 
                        byte[] b = new byte[4]; 
                        System.Buffer.BlockCopy(Buf, SecondsSinceEpochIdx, b, 0, SecondsSinceEpochLen);

                        if (BitConverter.IsLittleEndian == false)
                            Array.Reverse(b);

                        return BitConverter.ToInt32(b, 0); 

                    }

                    set
                    {
                        // Mirrors the getter: GetBytes gives host order, which is reversed on
                        // big-endian hosts so the low byte lands at index 1.
                        byte[] bytes = BitConverter.GetBytes(value);
                        
                        if (BitConverter.IsLittleEndian == false)
                            Array.Reverse(bytes);

                        Buffer.BlockCopy(bytes, 0, Buf, SecondsSinceEpochIdx, SecondsSinceEpochLen);
                    }
                }

                 
                public byte[] Buf;
                public wp_msg_log_med_event()
                {
                        Array.Resize(ref Buf, 64);
                        Buf[TypeIdx] = 0x72 ; //Melraro message ID
                }
        }

         /// <summary>
         /// Carries only the preset ID byte.
         /// </summary>
         public class wp_msg_log_med_add
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }
                 
                public byte[] Buf;
                public wp_msg_log_med_add()
                {
                        Array.Resize(ref Buf, 64);
                        Buf[TypeIdx] = 0x73 ; //Melraro message ID
                }
        }

        /// <summary>
        /// Status message whose constructor leaves Type at 0. Its only field is read-only, so its
        /// bytes are expected to be written into the public Buf from outside.
        /// </summary>
        public class wp_msg_pillbox_stat
        {
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

              
                private const int DoorIsOpenIdx = (TypeIdx+1);
                private const int DoorIsOpenLen = (1);

                /// <summary>
                /// Returns byte 1 as a raw number (0–255), not as a bool.
                /// </summary>
                public int DoorIsOpen
                {
                    get { return Buf[DoorIsOpenIdx]; }
                }
 
                public byte[] Buf;
                public wp_msg_pillbox_stat()
                {
                        Array.Resize(ref Buf, 64); 
                }
        }

	/// <summary>
	/// ID byte at 0 followed by ASCII text from index 1; Type is left to the caller.
	/// </summary>
	public class wp_msg_wr
	{
                private const int TypeIdx = 0;

                public int Type
                {
                    get { return Buf[TypeIdx]; }
                    set { Buf[TypeIdx] = (byte)value; }
                }

                private const int DataIdx = (TypeIdx+1);
                private const int SerialLen = (8);

                public string Data 
                {
                        // Write-only. It copies value.Length ASCII bytes from index 1 with no
                        // width check, so up to 63 characters fit and longer strings throw.
                        // Earlier bytes beyond the new text are left as they were.
                        set { Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(value), 0, Buf, DataIdx, value.Length); }
		}

 
		public byte[] Buf;
		public wp_msg_wr()
		{
                        Array.Resize(ref Buf, 64); 
		}
	}




	/// <summary>
	/// Message buffer of caller-chosen length, with an enum of message IDs.
	/// </summary>
	public class wp_hid_msg2
	{
	
                // The amount of bytes sent to HID device.
                private int BufLen; 
		public byte[] Buf;

		/// <summary>
		/// Byte-sized IDs; FormatMsgTimeRd writes the value of WP_HID_MSG_TIME_RD.
		/// </summary>
		public enum type_enum: byte
		{
			WP_HID_MSG_NONE=0x00,
			WP_HID_MSG_DBG=0x01,
                        WP_HID_MSG_INFO_RD=0x02,
			WP_HID_MSG_TIME_RD=0x03,
			WP_HID_MSG_TIME_WR=0x04
		}

		/// <summary>
		/// Allocates BufLen zero bytes. FormatMsgTimeRd needs a BufLen of at least 2, or it throws
		/// IndexOutOfRangeException.
		/// </summary>
		public wp_hid_msg2(int BufLen)
		{
                        this.BufLen = BufLen;
			Array.Resize (ref Buf, BufLen);
		}

		public void FormatMsgTimeRd ()
		{
			// The ID goes at index 1, not 0, so byte 0 keeps the zero it was allocated with.
			Buf[1] = 3;
       		}

		public void FormatDebug(byte[] DbgData)
		{
		}


		/// <summary>
		/// Same most-significant-first conversion as in wp_msg_dev_fw_hexline_wr.
		/// </summary>
		private byte[] IntToBytes(int Intvalue)
		{
			byte[] bytes = BitConverter.GetBytes(Intvalue);
			
			if (BitConverter.IsLittleEndian)
				Array.Reverse(bytes);

			return bytes;
		}
	}
        /// <summary>
        /// Exception type for device failures. The two factory methods fix its message format.
        /// </summary>
        public class HIDDeviceException : ApplicationException
        {
                public HIDDeviceException(string strMessage)
                        : base(strMessage)
                {
                }

                /// <summary>
                /// Appends the last Win32 error as eight hex digits: with error 5 and message
                /// "open", the text is "Msg:open WinEr:00000005". Call it right after the failing
                /// API call, because later interop calls can overwrite the stored error.
                /// </summary>
                public static HIDDeviceException GenerateWithWinError(string strMessage)
                {
		        return new HIDDeviceException(string.Format("Msg:{0} WinEr:{1:X8}"
                                , strMessage
                                , Marshal.GetLastWin32Error()));
                }
                /// <summary>
                /// Same "Msg:" prefix without an error code, for failures that have no Win32 error.
                /// </summary>
                public static HIDDeviceException GenerateError(string strMessage)
                {
		        return new HIDDeviceException(string.Format("Msg:{0}"
                                , strMessage));
                }
        }

        /// <summary>
        /// Holds a report's byte buffer and its length. The device passed to the constructor is not
        /// stored here; subclasses use it to size or fill the buffer.
        /// </summary>
        public abstract class Report
        {
                
                private byte[] m_arrBuffer; 
                private int m_nLength;

                public Report(HIDDevice oDev)
                {
                }

                /// <summary>
                /// The only place m_nLength changes. Assigning through the Buffer setter replaces
                /// the array but keeps the old BufferLength.
                /// </summary>
                protected void SetBuffer(byte[] arrBytes)
                {
                        m_arrBuffer = arrBytes;
                        m_nLength = m_arrBuffer.Length;
                }

                public byte[] Buffer
                {
                        get
                        {
                                return m_arrBuffer;
                        }
                        set
                        {
                                m_arrBuffer = value;
                        }
                }

                public int BufferLength
                {
                        get
                        {
                                return m_nLength;
                        }
                }
        }

        /// <summary>
        /// Allocates a zero-filled buffer of the device's OutputReportLength, so every output
        /// report has exactly the device's size.
        /// </summary>
        public abstract class OutputReport : Report
        {
                public OutputReport(HIDDevice oDev)
                        : base(oDev)
                {
                        SetBuffer(new byte[oDev.OutputReportLength]);
                }
        }

        public abstract class InputReport : Report
        {
                public InputReport(HIDDevice oDev)
                        : base(oDev)
                {
                }

                /// <summary>
                /// The order matters: the buffer is stored first so that ProcessData can read it
                /// through Buffer.
                /// </summary>
                public void SetData(byte[] arrData)
                {
                        SetBuffer(arrData);
                        ProcessData();
                }
                public abstract void ProcessData();
        }

        /// <summary>
        /// Device type used for sending and receiving, with events for data received and for
        /// completed sends.
        /// </summary>
        public class SpecifiedDevice : HIDDevice
        {
                public event DataRecievedEventHandler DataRecieved;
                public event WpDebugDataRecievedEventHandler WpDebugDataRecieved;
                public event WpMessageDataRecievedEventHandler WpMessageDataRecieved;
                public event DataSendEventHandler DataSend;

                /// <summary>
                /// Supplies SpecifiedInputReport objects, which is the type HandleDataReceived
                /// casts its argument to.
                /// </summary>
                public override InputReport CreateInputReport()
                {
                        return new SpecifiedInputReport(this);
                }

                public static SpecifiedDevice FindSpecifiedDevice(int vendor_id, int product_id)
                {
                        // Asks FindDevice for this type and casts the result to SpecifiedDevice.
                        return (SpecifiedDevice)FindDevice(vendor_id, product_id, typeof(SpecifiedDevice));
                }

                /// <summary>
                /// Does nothing when the event has no subscribers. Otherwise it passes the report's
                /// Data array, the same array as its buffer and not a copy, to DataRecieved.
                /// </summary>
                protected override void HandleDataReceived(InputReport oInRep)
                {
                        if (DataRecieved != null)
                        {
                                SpecifiedInputReport r = (SpecifiedInputReport)oInRep;
                                DataRecieved(this, new DataRecievedEventArgs(r.Data));
                        }
                }


                private byte[] MyReportData = new byte[100];

                public SpecifiedDevice()
                {
                }

                /// <summary>
                /// Builds a report of the device's output length, copies data in behind a zero
                /// byte, then writes it. DataSend fires only after Write returns. A
                /// HIDDeviceException is caught and ignored, and any other exception is printed to
                /// the console, so neither reaches the caller. The copy into the report runs before
                /// the try, so an exception there does reach the caller, and the copy's bool result
                /// is not checked.
                /// </summary>
                public void SendData(byte[] data)
                {
                        SpecifiedOutputReport r = new SpecifiedOutputReport(this);
                        r.SendData(data);
                        try
                        {
                                Write(r);
                                if (DataSend != null) DataSend(this, new DataSendEventArgs(data));
                        }
                        catch (HIDDeviceException)
                        {
                        }
                        catch (Exception ex)
                        {
                                Console.WriteLine(ex.ToString());
                        }
                }

                public void SetTime(DateTime dt)
                {
                }

		/// <summary>
		/// Same most-significant-first conversion as the other IntToBytes methods.
		/// </summary>
		private byte[] IntToBytes(int Intvalue)
		{
			byte[] bytes = BitConverter.GetBytes(Intvalue);
			
			if (BitConverter.IsLittleEndian)
				Array.Reverse(bytes);

			return bytes;
		}

                public bool MsgGetTime()
                {
                return true; 
                }

                public DateTime GetTimeFromMsg(byte[] Msg)
                {
                  return DateTime.Now;
                }

                public void GetTime()
                {
                }


                public void WpDebugSendData(byte[] data)
                {
                }
                /// <summary>
                /// Passes disposal straight to the base class.
                /// </summary>
                protected override void Dispose(bool bDisposing)
                {

                        base.Dispose(bDisposing);
                }

        }

        /// <summary>
        /// Input report that exposes the received bytes as Data.
        /// </summary>
        public class SpecifiedInputReport : InputReport
        {
                private byte[] arrData;
 
                public SpecifiedInputReport(HIDDevice oDev)
                        : base(oDev)
                {
                }
                public override void ProcessData()
                {
                        // Keeps a reference to the received buffer, so Data returns that same
                        // array.
                        arrData = Buffer;
                }

                public byte[] Data
                {
                        get
                        {
                                return arrData;
                        }
                }

        }
        /// <summary>
        /// Output report whose buffer is filled by SendData before the device writes it.
        /// </summary>
        public class SpecifiedOutputReport : OutputReport
        {
                public SpecifiedOutputReport(HIDDevice oDev)
                        : base(oDev)
                {
                }
                
                /// <summary>
                /// Sets byte 0 to 0 and fills bytes 1 onward from data, shifted by one. With a
                /// 65-byte report, data[0]–data[63] land in bytes 1–64. data must hold at least
                /// Length-1 bytes, or the loop throws IndexOutOfRangeException, and bytes beyond
                /// that are not copied. It returns false only when data is longer than the whole
                /// report, after the copy has already happened.
                /// </summary>
                public bool SendData(byte[] data)
                {
                        byte[] arr = Buffer;
                        arr[0] = 0;
                        for (int n=1; n < arr.Length; ++n)
                        {
                                arr[n] = data[n-1];
                        }
                        if (arr.Length < data.Length)
                                return false;
                        return true;
                }

        }
}
