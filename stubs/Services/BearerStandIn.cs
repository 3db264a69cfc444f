// Base of the HTTP stand-ins of services that a signed-in user's OAuth access token opens
// (Microsoft Graph, Gmail): an HttpListener on a free port of 127.0.0.1 that reads each request's
// Bearer token, query and JSON body (gzip-compressed or not), hands them to Handle one request at a
// time, and writes back the status and the JSON body Handle returns (no body when it returns null).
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
    public abstract class BearerStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>Held while Handle runs; a derived class holds it too to read what it keeps.</summary>
        protected readonly object gate = new object();

        /// <summary>The base address, such as "http://127.0.0.1:40123/".</summary>
        public string Url { get; }

        protected BearerStandIn()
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

        /// <summary>
        /// Answers one request: path is unescaped, token is null without a Bearer authorization,
        /// body is null when the request has none.
        /// </summary>
        protected abstract (int Status, JObject Body) Handle(string method, string path, NameValueCollection query, string token, JObject body);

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
            (int Status, JObject Body) reply;
            HttpListenerRequest request = context.Request;
            try
            {
                string auth = request.Headers["Authorization"];
                string token = auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : null;
                Stream input = request.InputStream;
                if (string.Equals(request.Headers["Content-Encoding"], "gzip", StringComparison.OrdinalIgnoreCase))
                {
                    input = new GZipStream(input, CompressionMode.Decompress);
                }
                string text = new StreamReader(input, Encoding.UTF8).ReadToEnd();
                JObject body = string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
                lock (gate)
                {
                    reply = Handle(request.HttpMethod, Uri.UnescapeDataString(request.Url.AbsolutePath), request.QueryString, token, body);
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidDataException)
            {
                reply = (400, new JObject { ["error"] = new JObject { ["code"] = "BadRequest", ["message"] = "Malformed request: " + e.Message } });
            }
            try
            {
                context.Response.StatusCode = reply.Status;
                if (reply.Body != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(reply.Body.ToString(Formatting.None));
                    context.Response.ContentType = "application/json; charset=utf-8";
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

        public void Dispose()
        {
            listener.Close();
        }
    }
}
