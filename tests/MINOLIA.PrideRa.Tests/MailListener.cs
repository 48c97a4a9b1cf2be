/*
 * Acts as a minimal SMTP server on loopback port 25 for tests. The constructor starts the listener
 * and a background loop that hands each accepted connection to Serve on its own task. Serve
 * answers each command with a success code and adds one (recipients, subject) pair to the shared
 * Messages bag for each DATA block. Dispose stops the listener, which makes the pending accept
 * throw and ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace MINOLIA.PrideRa.Tests
{
    /// <summary>
    /// Listens on 127.0.0.1 port 25, where the web site's SmtpServer setting points, and keeps the
    /// recipients and subject of each message it is handed.
    /// </summary>
    public sealed class MailListener : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);

        public ConcurrentBag<(string To, string Subject)> Messages { get; } = new ConcurrentBag<(string, string)>();

        public MailListener()
        {
            listener.Start();
            // The accept loop runs until the listener is stopped; Stop surfaces through
            // AcceptTcpClientAsync as one of the two caught exceptions.
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = await listener.AcceptTcpClientAsync(); }
                    catch (ObjectDisposedException) { return; }
                    catch (SocketException) { return; }
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                writer.WriteLine("220 localhost");
                string line, to = "";
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("RCPT TO:", StringComparison.OrdinalIgnoreCase))
                        to += line.Substring(8).Trim(' ', '<', '>');
                    if (line.Equals("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("354 go ahead");
                        string subject = "";
                        // The body is read up to the lone "." line. The last "Subject: " header
                        // wins, and the prefix match is case-sensitive.
                        while ((line = reader.ReadLine()) != null && line != ".")
                            if (line.StartsWith("Subject: "))
                                subject = line.Substring(9);
                        Messages.Add((to, subject));
                        // Clearing the recipients lets a second message on the same connection
                        // record only its own.
                        to = "";
                        writer.WriteLine("250 queued");
                    }
                    else if (line.Equals("QUIT", StringComparison.OrdinalIgnoreCase))
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else
                        writer.WriteLine("250 OK");
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
