// Stands in for the Azure Service Bus queue that StoreQueue sends to through the queue service's
// REST interface: POST {base}/{queue}/messages with the message as the body, its MessageId and
// Label in the BrokerProperties header, signed with a shared access signature
// ("SharedAccessSignature sr=..&sig=..&se=..&skn=.."). A send is taken (201) only when the
// signature was made with the queue's key over a resource that covers the queue and has not
// expired; otherwise 401. Taken messages wait, oldest first, for a receiver (Take) and are also
// kept in Received.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class MessageQueue : HttpStandIn
    {
        public sealed class Message
        {
            public string MessageId;
            public string Label;
            public JObject Body;
        }

        private readonly string queue;
        private readonly string keyName;
        private readonly string key;
        private readonly List<Message> received = new List<Message>();
        private readonly Queue<Message> waiting = new Queue<Message>();

        public MessageQueue(string queue, string keyName, string key)
        {
            this.queue = queue;
            this.keyName = keyName;
            this.key = key;
        }

        /// <summary>The connection string that reaches this queue, in the form StoreQueueAccess holds.</summary>
        public string ConnectionString => $"Endpoint={Url};SharedAccessKeyName={keyName};SharedAccessKey={key};EntityPath={queue}";

        /// <summary>Every message taken so far, oldest first.</summary>
        public List<Message> Received
        {
            get { lock (received) return new List<Message>(received); }
        }

        /// <summary>Receives and deletes the oldest waiting message; null when none waits.</summary>
        public Message Take()
        {
            lock (received) return waiting.Count > 0 ? waiting.Dequeue() : null;
        }

        protected override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            if (method != "POST" || !path.Equals("/" + queue + "/messages", StringComparison.OrdinalIgnoreCase))
            {
                return (404, "Not Found");
            }
            if (!Authorized(Request.Headers["Authorization"], (Url + queue).ToLowerInvariant()))
            {
                return (401, "Unauthorized: the shared access signature is not valid for this queue");
            }
            if (body == null)
            {
                return (400, "Message body required");
            }
            JObject properties = string.IsNullOrWhiteSpace(Request.Headers["BrokerProperties"]) ? new JObject() : JObject.Parse(Request.Headers["BrokerProperties"]);
            Message message = new Message { MessageId = (string)properties["MessageId"] ?? Guid.NewGuid().ToString("N"), Label = (string)properties["Label"] ?? "", Body = body };
            lock (received)
            {
                received.Add(message);
                waiting.Enqueue(message);
            }
            return (201, "");
        }

        /// <summary>
        /// The signature is the HMAC-SHA256, with the named key, of the encoded resource (sr) and the
        /// expiry (se, Unix seconds) joined by a line feed; sr must be a prefix of the queue's address.
        /// </summary>
        private bool Authorized(string authorization, string resource)
        {
            const string scheme = "SharedAccessSignature ";
            if (authorization == null || !authorization.StartsWith(scheme, StringComparison.Ordinal))
            {
                return false;
            }
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string part in authorization.Substring(scheme.Length).Split('&'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0) fields[part.Substring(0, equals)] = part.Substring(equals + 1);
            }
            if (!fields.TryGetValue("sr", out string sr) || !fields.TryGetValue("sig", out string sig) || !fields.TryGetValue("se", out string se) || !fields.TryGetValue("skn", out string skn)
                || skn != keyName || !long.TryParse(se, NumberStyles.None, CultureInfo.InvariantCulture, out long expiry)
                || DateTimeOffset.FromUnixTimeSeconds(expiry) < DateTimeOffset.UtcNow
                || !resource.StartsWith(Uri.UnescapeDataString(sr).TrimEnd('/').ToLowerInvariant(), StringComparison.Ordinal))
            {
                return false;
            }
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                string expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(sr + "\n" + se)));
                return expected == Uri.UnescapeDataString(sig);
            }
        }
    }
}
