/*
 * Tests the HID library end to end. SpecifiedDevice finds a device by vendor and product id,
 * HIDDevice.ReportBits gives the report lengths, and UsbHidPort sends requests, returns answers
 * and reports removal. The message classes are checked for the byte offsets of their fields. Each
 * device test opens a Device in a using block and gets a port from Port. Ask then collects the
 * answers, which arrive on another thread, so the list they go into is locked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using wp_device;
using wp_usb_hid;
using Xunit;

namespace wp_tests
{
    public class LibraryTests
    {
        /// <summary>
        /// CheckDevicePresent searches only while WpDevice is null, so a new port looks at once;
        /// WpDevice stays null when no device has these ids.
        /// </summary>
        private static UsbHidPort Port(int vendor = WpDeviceStub.VendorId, int product = WpDeviceStub.ProductId)
        {
            UsbHidPort port = new UsbHidPort { VendorId = vendor, ProductId = product };
            port.CheckDevicePresent();
            return port;
        }

        /// <summary>
        /// Sends a request and collects the device's packets (without the report ID byte) until
        /// done says the answer is complete.
        /// </summary>
        private static List<byte[]> Ask(UsbHidPort port, byte[] request, Func<List<byte[]>, bool> done)
        {
            List<byte[]> got = new List<byte[]>();
            // An AutoResetEvent set twice between waits wakes the loop only once, but done is
            // checked again before each wait, so no packet is missed.
            AutoResetEvent more = new AutoResetEvent(false);
            DataRecievedEventHandler h = (s, a) =>
            {
                byte[] msg = new byte[64];
                // data starts with the report ID byte, so the 64-byte message is copied from
                // offset 1; this needs a report of at least 65 bytes.
                Buffer.BlockCopy(a.data, 1, msg, 0, 64);
                lock (got) got.Add(msg);
                more.Set();
            };
            port.OnDataRecieved += h;
            port.WpDevice.SendData(request);
            while (true)
            {
                // Checking before the first wait lets an answer that is already complete end the
                // loop at once.
                lock (got) if (done(got)) break;
                // Each wait allows 3000 ms for the next packet, not for the whole answer.
                Assert.True(more.WaitOne(3000), "no answer from the device");
            }
            port.OnDataRecieved -= h;
            return got;
        }

        [Fact]
        public void FindDevice_finds_the_stand_in_by_its_ids_and_nothing_for_others()
        {
            using (new Device())
            {
                SpecifiedDevice dev = SpecifiedDevice.FindSpecifiedDevice(WpDeviceStub.VendorId, WpDeviceStub.ProductId);
                Assert.NotNull(dev);
                // 64 bytes each way from the report descriptor, plus the report ID byte.
                Assert.Equal(65, dev.OutputReportLength);
                Assert.Equal(65, dev.InputReportLength);
                dev.Dispose();

                // FindDevice matches the end of the HID_ID line, so changing either id by one
                // finds nothing.
                Assert.Null(SpecifiedDevice.FindSpecifiedDevice(WpDeviceStub.VendorId, WpDeviceStub.ProductId + 1));
                Assert.Null(SpecifiedDevice.FindSpecifiedDevice(WpDeviceStub.VendorId + 1, WpDeviceStub.ProductId));
            }
        }

        [Fact]
        public void Report_lengths_follow_the_largest_report_of_each_kind()
        {
            // Report 1: 8 x 8 bits in, 2 x 16 bits out; report 2: 3 x 8 bits in, then 4 more.
            byte[] descriptor = {
                0x06, 0x00, 0xFF, 0x09, 0x01, 0xA1, 0x01,
                0x85, 0x01, 0x75, 0x08, 0x95, 0x08, 0x81, 0x02, 0x75, 0x10, 0x95, 0x02, 0x91, 0x02,
                0x85, 0x02, 0x75, 0x08, 0x95, 0x03, 0x81, 0x02, 0x95, 0x04, 0x81, 0x02,
                0xFE, 0x02, 0x10, 0xAA, 0xBB,
                0xC0 };
            int inBits, outBits;
            // Report 1 gives 8×8 = 64 bits in and 16×2 = 32 bits out. Report 2 keeps size 8 and
            // gives 3×8 + 4×8 = 56 bits in. The 0xFE long item skips 2 + 3 = 5 bytes, so the
            // largest values are 64 and 32.
            HIDDevice.ReportBits(descriptor, out inBits, out outBits);
            Assert.Equal(64, inBits);
            Assert.Equal(32, outBits);
        }

        [Fact]
        public void A_request_comes_back_through_DataRecieved_as_the_device_answer()
        {
            using (new Device())
            {
                UsbHidPort port = Port();
                byte[] sent = null;
                // Assert.Same below checks that the request array itself is passed to OnDataSend.
                port.OnDataSend += (s, e) => sent = ((DataSendEventArgs)e).data;

                wp_msg_serial req = new wp_msg_serial();
                req.Type = (int)wp_msg_type.TYPE_DEVICE_SERIAL_GET;
                wp_msg_serial reply = new wp_msg_serial();
                reply.Buf = Ask(port, req.Buf, got => got.Count == 1)[0];

                Assert.Same(req.Buf, sent);
                // The reply type matches the request number, 0x10.
                Assert.Equal((int)wp_msg_dev_id.SER_GET, reply.Type);
                Assert.Equal("00004321", reply.Serial);
                port.Dispose();
            }
        }

        [Fact]
        public void The_port_drops_the_device_and_says_so_when_the_stand_in_stops()
        {
            using (Device device = new Device())
            {
                UsbHidPort port = Port();
                Assert.NotNull(port.WpDevice);
                ManualResetEvent removed = new ManualResetEvent(false);
                port.OnSpecifiedDeviceRemoved += (s, e) => removed.Set();

                // Stopping makes the reader's read fail, which raises DeviceRemoved.
                device.Stop();

                // OnSpecifiedDeviceRemoved is raised before WpDevice is cleared, so WpDevice is
                // polled for up to 100 × 10 ms.
                Assert.True(removed.WaitOne(5000));
                for (int i = 0; i < 100 && port.WpDevice != null; i++) Thread.Sleep(10);
                Assert.Null(port.WpDevice);
                // With the device gone, a new search leaves WpDevice null.
                port.CheckDevicePresent();
                Assert.Null(port.WpDevice);
            }
        }

        [Fact]
        public void Log_download_sends_an_entry_in_bursts_and_ends_with_BurstTotal_0()
        {
            using (Device device = new Device())
            {
                UsbHidPort port = Port();
                string entry = device.Stub.SystemLog[1];
                // The test needs the entry to fill more than one burst.
                Assert.True(entry.Length > 58);

                wp_msg_log_download req = new wp_msg_log_download();
                req.Type = (int)wp_msg_type.TYPE_SYSTEM_LOG_DOWNLOAD;
                req.ReadEntry = 1;
                StringBuilder text = new StringBuilder();
                // The answer is complete after two packets, numbered 1 and 2 in BurstCount.
                List<byte[]> bursts = Ask(port, req.Buf, got => got.Count == 2);
                for (int i = 0; i < bursts.Count; i++)
                {
                    wp_msg_log_download msg = new wp_msg_log_download();
                    msg.Buf = bursts[i];
                    Assert.Equal(1, msg.ReadEntry);
                    Assert.Equal(i + 1, msg.BurstCount);
                    Assert.Equal(2, msg.BurstTotal);
                    // Only the first ByteCount bytes of Data are text. Joining them in order must
                    // give back the whole entry.
                    text.Append(Encoding.ASCII.GetString(msg.Data, 0, msg.ByteCount));
                }
                Assert.Equal(entry, text.ToString());

                // Count is one past the last entry, so the answer is a single packet with no
                // bursts and no bytes.
                req.ReadEntry = device.Stub.SystemLog.Count;
                wp_msg_log_download end = new wp_msg_log_download();
                end.Buf = Ask(port, req.Buf, got => got.Count == 1)[0];
                Assert.Equal(0, end.BurstTotal);
                Assert.Equal(0, end.ByteCount);
                port.Dispose();
            }
        }

        [Fact]
        public void Info_and_time_fields_sit_where_the_form_reads_them()
        {
            wp_msg_info info = new wp_msg_info();
            // Little-endian 16-bit fields: battery at 17, event-log total at 50.
            info.Buf[17] = 0x10; info.Buf[18] = 0x0E;
            info.Buf[49] = 1;
            info.Buf[50] = 0x2C; info.Buf[51] = 0x01;
            info.Buf[52] = 37;
            // The trailing NULs are dropped when the field is read back.
            info.GpsLatStr = "-33.92\0\0\0\0\0\0\0";
            info.GpsLongStr = "18.42405500000";
            // 0x0E10 read little-endian is 3600; 0x012C is 300.
            Assert.Equal(3600, info.BatteryVoltage);
            Assert.Equal(1, info.DoorIsOpen);
            Assert.Equal(300, info.EventLogTotal);
            Assert.Equal(37, info.SystemLogUsed);
            Assert.Equal("-33.92", info.GpsLatStr);
            // The longitude field is 14 bytes and stops before the uncertainty at 47.
            Assert.Equal("18.42405500000", info.GpsLongStr);
            Assert.Equal(0, info.Buf[47]);

            wp_msg_time time = new wp_msg_time();
            time.SecondsSinceEpoch = 0x01020304;
            time.Year = 26;
            time.Second = 59;
            // SecondsSinceEpoch is stored little-endian in bytes 1 to 4, and Second follows at
            // byte 5.
            Assert.Equal(new byte[] { 0x04, 0x03, 0x02, 0x01, 59 }, new ArraySegment<byte>(time.Buf, 1, 5));
            Assert.Equal(26, time.Buf[11]);

            wp_msg_log_med_event med = new wp_msg_log_med_event();
            med.SecondsSinceEpoch = 0x01020304;
            // The med event field reads back the value it was given.
            Assert.Equal(0x01020304, med.SecondsSinceEpoch);
        }

        [Fact]
        public void String_fields_are_cut_to_their_length_and_leave_the_next_field_alone()
        {
            wp_msg_gprs_cfg gprs = new wp_msg_gprs_cfg();
            gprs.UsernameStr = "user";
            gprs.AccessPointStr = new string('a', 40);
            // A 40-character access point is cut to 25 characters. The username written first
            // still ends in a NUL, so it was not overwritten.
            Assert.Equal(new string('a', 25), gprs.AccessPointStr);
            Assert.StartsWith("user\0", gprs.UsernameStr);

            wp_msg_sms_cfg sms = new wp_msg_sms_cfg();
            sms.KeywordStr = "KEYWORD-TOO-LONG";
            // The keyword keeps its first 9 characters, and byte 60 after it stays 0.
            Assert.Equal("KEYWORD-T", sms.KeywordStr);
            Assert.Equal(0, sms.Buf[60]);
        }
    }
}
