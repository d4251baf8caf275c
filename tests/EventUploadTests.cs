using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using sms_forwarder;
using Xunit;

namespace wp_tests
{
    public class EventUploadTests
    {
        /// <summary>
        /// Downloads the event log, then File, Process events with the file dialog answered with
        /// it. Gives the file and what the message box at the end said.
        /// </summary>
        private static string Process(App app, out string log)
        {
            app.Click("button_EventLogDownload");
            app.Until(() => app.Listed("Event log downloaded OK (? events)"));
            log = app.LogFile;

            int said = app.Modals.Count;
            app.Answer("Open", "Open", log);
            app.Answer(null, "OK");
            app.Click("processEventsToolStripMenuItem");
            app.Until(() => app.Modals.Count == said + 1, 30000);
            return app.Modals.Last();
        }

        [Fact]
        public void Process_events_forwards_each_unsent_line_once_and_marks_the_file_sent()
        {
            string received = Path.Combine(Path.GetTempPath(), "wp_forwarded.txt");
            File.Delete(received);
            // A bound socket that does not listen keeps the port to this test and refuses every
            // connection: the forwarder is down.
            Socket down = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            down.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            int port = ((IPEndPoint)down.LocalEndPoint).Port;
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);

            string failed;
            using (App app = new App())
            {
                Assert.StartsWith("The events could not be sent", Process(app, out failed));
                Assert.True(File.Exists(failed));
                Assert.False(File.Exists(failed.Replace("eventlog_", "eventlog_sent_")));
                // The failed run has closed its files: both open again at once.
                File.Open(failed, FileMode.Open).Close();
                File.Open(failed + ".bak", FileMode.Open).Close();
            }

            down.Close();
            SmsForwarderStub forwarder = new SmsForwarderStub(port, received);
            forwarder.Start();
            using (App app = new App())
            {
                string log;
                string said = Process(app, out log);
                forwarder.Stop();

                Assert.Equal("All device events have been sent to the Server.", said);
                string[] lines = File.ReadAllLines(log);
                Assert.Equal(new[] { lines[0].Substring(3), lines[2].Substring(3) }, File.ReadAllLines(received));
                string sent = log.Replace("eventlog_", "eventlog_sent_");
                Assert.Equal(new[] { "(1)" + lines[0].Substring(3), lines[1], "(1)" + lines[2].Substring(3) }, File.ReadAllLines(sent));

                foreach (string file in new[] { failed, failed + ".bak", log, sent, received })
                    File.Delete(file);
            }
        }
    }
}
