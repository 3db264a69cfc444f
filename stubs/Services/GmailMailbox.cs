// Stands in for the Gmail API's send call that GmailService's Users.Messages.Send makes, for the
// one signed-in user whose access token it is given: POST {base}gmail/v1/users/{userId}/messages/send
// with {"raw": the RFC 2822 message, base64url-encoded}, userId "me" or the user's address. The
// message is parsed by MimeKit and kept; the reply is its new id and threadId with the label SENT.
// A request without the token is refused (401), another user's mailbox too (403), a raw that is
// not a message or names no recipient gives 400, each as Google's {"error":{"code","message","status"}}.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MimeKit;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class GmailMailbox : BearerStandIn
    {
        private static readonly Regex SendPath = new Regex(@"^/gmail/v1/users/([^/]+)/messages/send$");

        private readonly string owner;
        private readonly string token;
        private readonly List<MimeMessage> sent = new List<MimeMessage>();
        private int nextId = 1;

        /// <summary>owner is the signed-in user's address; token the access token that opens the mailbox.</summary>
        public GmailMailbox(string owner, string token)
        {
            this.owner = owner;
            this.token = token;
        }

        /// <summary>The messages sent so far, oldest first.</summary>
        public List<MimeMessage> Sent
        {
            get { lock (gate) return new List<MimeMessage>(sent); }
        }

        protected override (int Status, JObject Body) Handle(string method, string path, NameValueCollection query, string token, JObject body)
        {
            if (token == null || token != this.token)
            {
                return (401, Error(401, "Request had invalid authentication credentials.", "UNAUTHENTICATED"));
            }
            Match m = SendPath.Match(path);
            if (method != "POST" || !m.Success)
            {
                return (404, Error(404, "Not Found", "NOT_FOUND"));
            }
            if (m.Groups[1].Value != "me" && !string.Equals(m.Groups[1].Value, owner, StringComparison.OrdinalIgnoreCase))
            {
                return (403, Error(403, "Delegation denied for " + owner, "PERMISSION_DENIED"));
            }
            MimeMessage message;
            try
            {
                string raw = ((string)body?["raw"] ?? "").Replace('-', '+').Replace('_', '/');
                message = MimeMessage.Load(new MemoryStream(Convert.FromBase64String(raw.PadRight(raw.Length + (4 - raw.Length % 4) % 4, '='))));
            }
            catch (Exception e) when (e is FormatException || e is ParseException)
            {
                return (400, Error(400, "Invalid raw message: " + e.Message, "INVALID_ARGUMENT"));
            }
            if (!message.To.Concat(message.Cc).Concat(message.Bcc).Any())
            {
                return (400, Error(400, "Recipient address required", "INVALID_ARGUMENT"));
            }
            sent.Add(message);
            string id = (nextId++).ToString("x16");
            return (200, new JObject { ["id"] = id, ["threadId"] = id, ["labelIds"] = new JArray("SENT") });
        }

        private static JObject Error(int code, string message, string status)
        {
            return new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message, ["status"] = status } };
        }
    }
}
