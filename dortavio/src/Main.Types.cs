/*
 * Declares the Main form's nested data types and shared fields: a poll state machine with
 * per-section update flags and a tick-counted timeout, state holders for log download and firmware
 * upload with their address ranges, plain records for device status and configuration sections,
 * and static volatile message and debug flags. Apart from the poll's flag and timeout helpers, the
 * byte-sequence search and one constructor default, the types only hold data, so how their states
 * advance is decided by the code that uses them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Windows;

namespace dortavio
{
    public partial class Main : Form
    {
        /// <summary>
        /// The poll timer's tick in ms.
        /// </summary>
        private const int TIMER_POLL_INTERVAL_NORMAL = 100;
        /// <summary>
        /// The tick while a log download or a firmware upload runs.
        /// </summary>
        private const int TIMER_POLL_INTERVAL_BURST = 10;

        /// <summary>
        /// One instance each of the poll, log download and firmware upload holders is created with
        /// the form, so their state lasts as long as the form does.
        /// </summary>
        private Poll_t Poll = new Poll_t();
        private WpLogDownload_t WpLogDownload = new WpLogDownload_t();
        private WpFwUpload_t WpFwUpload = new WpFwUpload_t();
        private wp_debug WpDebug;
        private wp_Advanced WpAdvanced;
        private string m_DataDirName;
        private int g_LastBatteryVoltage;
        private bool g_ConfigChanged;
        private string[] g_FileList;

        public class global
        {
            /// <summary>
            /// The SMS keyword that the poll shows in its box, starting as "0".
            /// </summary>
            public static string SmsKeyword = "0";
            public static int logeventcnt = 0;
            public static int logsyscnt = 0;
            
            public static double fPowerCalibrationVal = 1;
        }

        public class WpPowerStruct
        {
            public bool ChargeEnable;
            public bool PowerGood;
            public bool ChargeMode;
            public bool ChargeIset;
            public int ChargeStat;
            public int BatteryVoltage;
        }

        public class WpGpsFixStruct
        {
            public enum Solution_t
            {
                NONE = 0,
                CELLLOCATE = 1,
                GNSS = 2
            }
            public enum Status_t
            {
                NOT_AVAILABLE = 0,
                ACQUIRING = 1,
                VALID = 2
            }

            /// <summary>
            /// Solution is set to NONE, and Status is left at its zero value, NOT_AVAILABLE, so a
            /// new fix reads as having no solution and no status.
            /// </summary>
            public WpGpsFixStruct()
            {
                Solution = Solution_t.NONE;
            }

            public Solution_t Solution;
            
            public Status_t Status;
            public String LatStr;
            public String LongStr;
        }


        private class Poll_t
        {
            /// <summary>
            /// Limit for Timeout, counted in TimeoutTick calls rather than in time; at one call per
            /// tick that is 900 × 100 ms = 90 s at the normal interval, or 900 × 10 ms = 9 s at the
            /// burst interval.
            /// </summary>
            public const int TIMER_POLL_TIMEOUT = 900;

            /// <summary>
            /// States are grouped as read-back of device sections, section writes ending in
            /// DEVICE_CONFIG_WR_DONE, log erase and download, test events, firmware line writes,
            /// power calibration and test mode, then CMD_DONE. Members take implicit values in
            /// declaration order, so inserting one shifts the value of every later member.
            /// </summary>
            public enum State_t
            {
                TIMER_POLL_STATE_INIT,
                TIMER_POLL_STATE_SERIAL,
                TIMER_POLL_STATE_GSM,
                TIMER_POLL_STATE_SIM,
                TIMER_POLL_STATE_VERSION,
                TIMER_POLL_STATE_REPORTING_CFG,
                TIMER_POLL_STATE_SIM_CONFIG,
                TIMER_POLL_STATE_GPRS_CONFIG,
                TIMER_POLL_STATE_DNS_CONFIG,
                TIMER_POLL_STATE_SERVER_CONFIG,
                TIMER_POLL_STATE_SMS_CONFIG,
                TIMER_POLL_STATE_USSD_CONFIG,
                TIMER_POLL_STATE_INFO,

                // Write device configuration
                TIMER_POLL_STATE_SERIAL_WR,
                TIMER_POLL_STATE_DEVICE_CONFIG_WR,
                TIMER_POLL_STATE_REPORTING_CONFIG_WR, 
                TIMER_POLL_STATE_SIM_CONFIG_WR,
                TIMER_POLL_STATE_GPRS_CONFIG_WR,
                TIMER_POLL_STATE_DNS_CONFIG_WR,
                TIMER_POLL_STATE_SERVER_CONFIG_WR,
                TIMER_POLL_STATE_SMS_CONFIG_WR,
                TIMER_POLL_STATE_USSD_CONFIG_WR,
                TIMER_POLL_STATE_DEVICE_CONFIG_WR_DONE,

                // Erase/download event and system logs
                TIMER_POLL_STATE_EVENT_LOG_ERASE,
                TIMER_POLL_STATE_EVENT_LOG_DOWNLOAD,
                TIMER_POLL_STATE_SYSTEM_LOG_ERASE,
                TIMER_POLL_STATE_SYSTEM_LOG_DOWNLOAD,

                // Send test events
                TIMER_POLL_STATE_SEND_TEST_DATA_EVENT,
                TIMER_POLL_STATE_SEND_TEST_TIMESYNC_EVENT,
                TIMER_POLL_STATE_SEND_TEST_HEARTBEAT_EVENT,
                TIMER_POLL_STATE_SEND_TEST_SMS_EVENT,

                // Update f/w
                TIMER_POLL_STATE_FW_HEXLINE_WR,

                // Calibration
                TIMER_POLL_STATE_POWER_WR,
                TIMER_POLL_STATE_POWER_RD,
                TIMER_POLL_STATE_ENTER_TESTMODE,
                TIMER_POLL_STATE_EXIT_TESTMODE,

                // Done
                TIMER_POLL_STATE_CMD_DONE
            }
            public State_t State;

            // Flags
            public bool UpdateSerial;
            /// <summary>
            /// ClearFlags resets these twelve section flags together with CmdFlag in one call.
            /// </summary>
            public bool UpdateGsm;
            public bool UpdateSim;
            public bool UpdateVersion;
            public bool UpdateReportingCfg;
            public bool UpdateSimCfg;
            public bool UpdateGprsCfg;
            public bool UpdateDnsCfg;
            public bool UpdateServerCfg;
            public bool UpdateSmsCfg;
            public bool UpdateUssdCfg;
            public bool UpdateInfo;

            public bool CmdFlag;

            public int Timeout;

            /// <summary>
            /// Resets the twelve Update flags and CmdFlag but leaves State and Timeout untouched,
            /// so a caller that restarts the poll must set those separately.
            /// </summary>
            public void ClearFlags()
            {
                UpdateSerial = false;
                UpdateGsm = false;
                UpdateSim = false;
                UpdateVersion = false;
                UpdateReportingCfg = false;
                UpdateSimCfg = false;
                UpdateGprsCfg = false;
                UpdateDnsCfg = false;
                UpdateServerCfg = false;
                UpdateSmsCfg = false;
                UpdateUssdCfg = false;
                UpdateInfo = false;

                CmdFlag = false;
            }

            /// <summary>
            /// Timeout only counts up, so call this before the first TimeoutTick of a wait, or
            /// IsTimeoutExpired may judge a count left over from an earlier wait.
            /// </summary>
            public void StartTimeout()
            {
                Timeout = 0;
            }

            public void TimeoutTick()
            {
                Timeout++;
            }

            public bool IsTimeoutExpired()
            {
                // Uses >= so the wait expires on the 900th tick after StartTimeout and stays
                // expired on any later tick.
                return (Timeout >= TIMER_POLL_TIMEOUT);
            }

            public Poll_t()
            {
                ClearFlags();
            }
        }

        private class WpLogDownload_t
        {
            /// <summary>
            /// The system log region spans 262144 through 917503 inclusive, 655360 addresses, and
            /// ends one below the firmware buffer start of 917504, so the two ranges meet without
            /// overlapping.
            /// </summary>
            public const int WP_LOG_SYSTEM_START_ADDR = 262144;
            public const int WP_LOG_SYSTEM_STOP_ADDR = 917503;

            public bool ReadFromStart = true;

            public enum State_t
            {
                STATE_SEND_CMD,
                STATE_WAIT_RESP,
                STATE_DONE,
                /// <summary>
                /// INIT, RX and DONE are aliases that share the values 0, 1 and 2 of the three
                /// STATE_ members, so either name compares equal.
                /// </summary>
                INIT = STATE_SEND_CMD, RX = STATE_WAIT_RESP, DONE = STATE_DONE
            }
            public static class states
            {
                /// <summary>
                /// Int copies of State_t values 0 and 2, so they compare directly with the int
                /// State field without casts.
                /// </summary>
                public const int WP_LOG_DOWNLOAD_NEW_READ = (int)State_t.INIT, WP_LOG_DOWNLOAD_COMPLETE = (int)State_t.DONE;
            }
            public int ReadEntry; // ptr to next entry to read

            public int State;
            public string Filename;
            public StreamWriter Stream;
        }

        private class WpFwUpload_t
        {
            public const int WP_FW_TICK_TIMEOUT = 5000;
            /// <summary>
            /// The firmware buffer runs from 917504 through 1048575 inclusive, 131072 addresses,
            /// directly after the system log region.
            /// </summary>
            public const int WP_FW_BUF_START_ADDR = 917504;
            public const int WP_FW_BUF_STOP_ADDR = 1048575;

            public bool ReadFromStart = true;
            public const string WP_FW_STR = "TALVIRIA_MK2";

            public enum State_t
            {
                STATE_SEND_CMD,
                STATE_WAIT_RESP,
                STATE_DONE,
                INIT = STATE_SEND_CMD, RX = STATE_WAIT_RESP, DONE = STATE_DONE
            }
            public static class states
            {
                /// <summary>
                /// WP_UPLOAD_NEW_SEND is 0, and WP_UPLOAD_FAILED shares the value 2 with DONE.
                /// </summary>
                public const int WP_UPLOAD_NEW_SEND = (int)State_t.INIT, WP_UPLOAD_FAILED = (int)State_t.DONE;
            }

            /// <summary>
            /// Tries every start position from 0 to toSearch.Length - toFind.Length, and the inner
            /// loop stops at the first mismatching byte; for example, a 5-byte array searched for 2
            /// bytes tries starts 0 to 3. An empty toFind matches at once and returns true, a
            /// toFind longer than toSearch skips the loop and returns false, and a null array
            /// throws when its Length is read.
            /// </summary>
            public static bool ContainsSequence(byte[] toSearch, byte[] toFind)
            {
                // Note: this doesn't work for sequences that overlap a line. It will only find
                // sequences contained within one line of text. it should be fine to do it this way
                // since the search sequnce will always be within a line (since the string is short). 
                for (int outer_i = 0; outer_i + toFind.Length <= toSearch.Length; outer_i++)
                {
                    bool found = true;
                    for (int inner_i = 0; inner_i < toFind.Length; inner_i++)
                    {
                        if (toSearch[outer_i + inner_i] != toFind[inner_i])
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found) return true;
                }
                return false;
            }

            public byte[] data;

            public int State;
            public int timer;
            public uint crc32;
            public uint Length;
            public uint TotalBlocks;
            public uint CurBlock;
            public uint Version;
        }

        public class WpVersion
        {
            public String FwVer;
            public String HwVer;
        }

        public class WpSerialNumber
        {
            public String SerialNumber;
        }

        public class WpGsmStatus
        {
            public String ModemType;
            public String ModemFwVer;
            public String Imei;
        }

        public class WpSimStatus
        {
            public String SimId;
        }

        public class WpSimCfg
        {
            public bool PinEnabled;
            public string Pin;
            public string Puk;
            public string Msisdn;
        }

        public class WpGprsCfg
        {
            public string AccessPointStr;
            public string UsernameStr;
            public string PasswordStr;
        }

        public class WpDnsCfg
        {
            public string PrimaryDnsStr;
            public string SecondaryDnsStr;
        }

        public class WpServerCfg
        {
            public bool bCommsProtocol;
            public string ServerAddressStr;
        }

        public class WpSmsCfg
        {
            public string ServiceCentreStr;
            public string TrustedNumberStr;
            public string KeywordStr;
        }

        public class WpUssdCfg
        {
            public string CommandStr;
            public int ReplyStart;
            public int ReplyLen;
        }

        public class WpReportingCfg
        {
            public int MaxDataEventsPerDay;
            public bool bEnableDataComms;
            public bool bEnableSmsFallback;
            public bool bPackMultipleEventsSms;
            public int MaxSmsEventsPerDay;
            public int HeartbeatInterval;
            public bool bEnableSystemLogFile;
            public bool bEnablePositioning;
            public int LidOpenCycles;
        }

        public class WpInfo
        {
            public int MaxDataEventsPerDay;
            public bool bEnableDataComms;
            public bool bEnableSmsFallback;
            public bool bPackMultipleEventsSms;
            public int MaxSmsEventsPerDay;
            public int HeartbeatInterval;
            public bool bEnableSystemLogFile;
            public bool bEnablePositioning;
        }

        private static class wp_msg
        {
            /// <summary>
            /// These members are static, so all code in Main shares one buffer and one pair of
            /// flags; volatile covers the Buffer reference and the two flags, not the 64 array
            /// elements.
            /// </summary>
            public static volatile byte[] Buffer = new byte[64];
            public static volatile bool NewFlag;                     // new message received flag
            public static volatile bool DeviceConnected;             // device connected indicator
        }

        public static class wp_dbg
        {
            public static volatile bool Enabled;
        }
    }

}
