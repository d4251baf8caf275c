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
        /// File, Process events: the file dialog answered with the downloaded event log.
        /// </summary>
        private static void Process(App app, string log, string title, string button)
        {
            int said = app.Modals.Count;
            app.Answer("Open", "Open", log);
            app.Answer(title, button);
            app.Click("processEventsToolStripMenuItem");
            app.Until(() => app.Modals.Count == said + 1, 20000);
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

            using (App app = new App())
            {
                app.Click("button_EventLogDownload");
                app.Until(() => app.Listed("Event log downloaded OK (? events)"));
                string log = app.LogFile;
                string[] lines = File.ReadAllLines(log);

                // The forwarder is down: the failure is reported and the file keeps its name.
                Process(app, log, "", "OK");
                Assert.StartsWith("The events could not be sent", app.Modals.Last());
                Assert.True(File.Exists(log));

                down.Close();
                SmsForwarderStub forwarder = new SmsForwarderStub(port, received);
                forwarder.Start();
                Process(app, log, "Events Sent", "OK");
                forwarder.Stop();

                Assert.Equal("All device events have been sent to the Server.", app.Modals.Last());
                Assert.Equal(new[] { lines[0].Substring(3), lines[2].Substring(3) }, File.ReadAllLines(received));
                string sent = log.Replace("eventlog_", "eventlog_sent_");
                Assert.Equal(new[] { "(1)" + lines[0].Substring(3), lines[1], "(1)" + lines[2].Substring(3) }, File.ReadAllLines(sent));
                File.Delete(sent);
                File.Delete(log);
                File.Delete(received);
            }
        }
    }
}
