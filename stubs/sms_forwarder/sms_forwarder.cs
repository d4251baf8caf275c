// Stand-in of the SMS forwarder server that File, Process events uploads event lines to. It is
// not that server: a small HTTP server on 127.0.0.1 that takes GET /smsforwarder.php?message=...,
// appends each message to a file and answers "MESSAGE FORWARDED". The program reaches it through
// the proxy setting: http_proxy=http://127.0.0.1:<port>, so the request line names the whole URL.
//
//   mono sms_forwarder.exe <port> <file>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace sms_forwarder
{
    public class SmsForwarderStub
    {
        public const string Answer = "MESSAGE FORWARDED";

        private readonly string m_File;
        private readonly TcpListener m_Listener;

        public SmsForwarderStub(int port, string file)
        {
            m_File = file;
            m_Listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>
        /// The port listened on, once started (port 0 takes a free one).
        /// </summary>
        public int Port
        {
            get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: sms_forwarder <port> <file>");
                return 2;
            }
            SmsForwarderStub server = new SmsForwarderStub(int.Parse(args[0]), args[1]);
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            server.Start();
            Console.WriteLine("sms_forwarder: listening on 127.0.0.1:{0}, messages to {1}", server.Port, args[1]);
            quit.WaitOne();
            server.Stop();
            return 0;
        }

        public void Start()
        {
            m_Listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Handle(client.GetStream());
                    }
                    catch (IOException ex)
                    {
                        Console.WriteLine("sms_forwarder: " + ex.Message);
                    }
                }
            }
        }

        private void Handle(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }

            // Through a proxy the target is the whole URL; directly, it is the path.
            string target = request.Length > 1 ? request[1] : "";
            if (target.StartsWith("http://"))
                target = new Uri(target).PathAndQuery;
            int status = 404;
            string body = "not found";
            const string prefix = "/smsforwarder.php?message=";
            if (request[0] == "GET" && target.StartsWith(prefix))
            {
                string message = Uri.UnescapeDataString(target.Substring(prefix.Length).Split('&')[0]);
                lock (this)
                {
                    File.AppendAllText(m_File, message + "\n");
                }
                Console.WriteLine("sms_forwarder: forwarded {0}", message);
                status = 200;
                body = Answer;
            }

            byte[] content = Encoding.ASCII.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes(string.Format(
                "HTTP/1.1 {0} {1}\r\nContent-Type: text/plain\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
                status, status == 200 ? "OK" : "Not Found", content.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }
    }
}
