// Stands in for the SMTP mail server that EmailProvider's SmtpClient delivers to: a TcpListener on a
// free port of 127.0.0.1 speaking the SMTP dialogue (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET,
// NOOP, QUIT) in order. Like a server that does not relay, it takes mail only for mailboxes of its
// own domains and refuses other recipients with 550. Each message taken is kept with its envelope,
// parsed by MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MimeKit;

namespace Zenlavo.Stubs.Services
{
    public sealed class SmtpReceiver : IDisposable
    {
        public sealed class Mail
        {
            public string From;
            public List<string> To;
            public MimeMessage Message;
        }

        private static readonly Regex Path = new Regex(@"^(?:MAIL FROM|RCPT TO):\s*<([^>]*)>", RegexOptions.IgnoreCase);

        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string[] domains;
        private readonly List<Mail> received = new List<Mail>();

        /// <summary>domains are the mail domains this server delivers for.</summary>
        public SmtpReceiver(params string[] domains)
        {
            this.domains = domains;
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public int Port { get; }

        /// <summary>The messages taken so far, oldest first.</summary>
        public List<Mail> Received
        {
            get { lock (received) return new List<Mail>(received); }
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Converse(client));
            }
        }

        private void Converse(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 127.0.0.1 ESMTP ready");
                bool greeted = false;
                string from = null;
                List<string> to = new List<string>();
                try
                {
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                        Match path = Path.Match(line);
                        if (verb == "HELO" || verb == "EHLO")
                        {
                            greeted = true;
                            from = null;
                            to.Clear();
                            writer.WriteLine("250 127.0.0.1");
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 Bye");
                            return;
                        }
                        else if (verb == "NOOP")
                        {
                            writer.WriteLine("250 OK");
                        }
                        else if (verb == "RSET")
                        {
                            from = null;
                            to.Clear();
                            writer.WriteLine("250 OK");
                        }
                        else if (verb == "MAIL")
                        {
                            if (!greeted || from != null || !path.Success) { writer.WriteLine("503 Bad sequence of commands"); continue; }
                            from = path.Groups[1].Value;
                            writer.WriteLine("250 OK");
                        }
                        else if (verb == "RCPT")
                        {
                            if (from == null || !path.Success) { writer.WriteLine("503 Bad sequence of commands"); continue; }
                            string mailbox = path.Groups[1].Value;
                            int at = mailbox.LastIndexOf('@');
                            if (at < 1 || Array.FindIndex(domains, d => d.Equals(mailbox.Substring(at + 1), StringComparison.OrdinalIgnoreCase)) < 0)
                            {
                                writer.WriteLine("550 5.7.1 Relaying denied for <" + mailbox + ">");
                                continue;
                            }
                            to.Add(mailbox);
                            writer.WriteLine("250 OK");
                        }
                        else if (verb == "DATA")
                        {
                            if (to.Count == 0) { writer.WriteLine("503 No valid recipients"); continue; }
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            StringBuilder data = new StringBuilder();
                            for (string d = reader.ReadLine(); d != "."; d = reader.ReadLine())
                            {
                                if (d == null) return;
                                data.Append(d.StartsWith(".") ? d.Substring(1) : d).Append("\r\n");
                            }
                            MimeMessage message = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(data.ToString())));
                            lock (received) received.Add(new Mail { From = from, To = new List<string>(to), Message = message });
                            from = null;
                            to.Clear();
                            writer.WriteLine("250 OK queued");
                        }
                        else
                        {
                            writer.WriteLine("502 Command not implemented");
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
