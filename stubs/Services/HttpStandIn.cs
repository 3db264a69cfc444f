// Base of the HTTP stand-ins (card gateway, help desk, card terminals, store queue, payment
// cloud, and through BearerStandIn Graph and Gmail): an HttpListener on a free port of 127.0.0.1
// that reads each request's Basic credentials and JSON body (gzip-compressed or not), hands them
// to Handle one request at a time, and writes back the status and body Handle returns (with any
// headers Handle put in ReplyHeaders; no body when it returns null).
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public abstract class HttpStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>Held while Handle runs; a derived class holds it too to read what it keeps.</summary>
        protected readonly object gate = new object();

        /// <summary>The base address, such as "http://127.0.0.1:40123/".</summary>
        public string Url { get; }

        /// <summary>The request Handle is answering (its query and headers) and its body as sent.</summary>
        protected HttpListenerRequest Request { get; private set; }
        protected byte[] RawBody { get; private set; }

        protected HttpStandIn()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>Headers to send with the reply of the request that Handle is answering.</summary>
        protected NameValueCollection ReplyHeaders { get; private set; }

        /// <summary>
        /// Answers one request: user and password are null without Basic credentials, body is null
        /// when the request has none or sends a multipart form (see RawBody). A string reply is sent as text, anything else as JSON.
        /// </summary>
        protected abstract (int Status, object Body) Handle(string method, string path, string user, string password, JObject body);

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            (int Status, object Body) reply;
            NameValueCollection replyHeaders = new NameValueCollection();
            try
            {
                string user = null, password = null;
                string auth = context.Request.Headers["Authorization"];
                if (auth != null && auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                {
                    string pair = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim()));
                    int colon = pair.IndexOf(':');
                    user = colon < 0 ? pair : pair.Substring(0, colon);
                    password = colon < 0 ? "" : pair.Substring(colon + 1);
                }
                MemoryStream raw = new MemoryStream();
                Stream input = context.Request.InputStream;
                if (string.Equals(context.Request.Headers["Content-Encoding"], "gzip", StringComparison.OrdinalIgnoreCase))
                {
                    input = new GZipStream(input, CompressionMode.Decompress);
                }
                input.CopyTo(raw);
                string text = Encoding.UTF8.GetString(raw.ToArray());
                bool form = (context.Request.ContentType ?? "").StartsWith("multipart/", StringComparison.OrdinalIgnoreCase);
                JObject body = form || string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
                lock (gate)
                {
                    Request = context.Request;
                    RawBody = raw.ToArray();
                    ReplyHeaders = replyHeaders;
                    reply = Handle(context.Request.HttpMethod, context.Request.Url.AbsolutePath, user, password, body);
                }
            }
            catch (Exception e) when (e is JsonException || e is FormatException || e is InvalidDataException)
            {
                reply = (400, Malformed(e.Message));
            }
            try
            {
                context.Response.StatusCode = reply.Status;
                foreach (string name in replyHeaders)
                {
                    context.Response.AppendHeader(name, replyHeaders[name]);
                }
                if (reply.Body != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(reply.Body as string ?? JsonConvert.SerializeObject(reply.Body));
                    context.Response.ContentType = reply.Body is string ? "text/plain; charset=utf-8" : "application/json; charset=utf-8";
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                context.Response.Close();
            }
            catch (Exception)
            {
                context.Response.Abort();
            }
        }

        /// <summary>The reply to a request whose body or credentials can't be read.</summary>
        protected virtual object Malformed(string message)
        {
            return "Malformed request: " + message;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
