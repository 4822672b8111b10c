// Stand-in for the mail server (SMTP) that the TORSATRA parts send through: it listens on the
// configured SmtpHost, port 25, accepts every message and saves each one, as received, to a file
// of its mail folder. It delivers nothing.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServicesHost
{
    public static class SmtpSink
    {
        private static int count;

        /// <summary>Listens on host:port and saves the messages to the folder, until the process ends.</summary>
        public static void Start(string host, int port, string folder)
        {
            Directory.CreateDirectory(folder);
            var listener = new TcpListener(IPAddress.Parse(host), port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client, folder)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(TcpClient client, string folder)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 SMTP sink ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                    if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    if (command != "DATA")
                    {
                        writer.WriteLine("250 OK");
                        continue;
                    }
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var message = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    var name = string.Format("{0:yyyyMMddHHmmssfff}-{1}.eml", DateTime.UtcNow, Interlocked.Increment(ref count));
                    File.WriteAllText(Path.Combine(folder, name), message.ToString());
                    writer.WriteLine("250 OK");
                }
            }
        }
    }
}
