// Base of the HTTP stand-ins of services that a signed-in user's OAuth access token opens
// (Microsoft Graph, Gmail): an HttpStandIn that hands Handle each request's Bearer token, unescaped
// path, query and JSON body, and writes back the status and the JSON body Handle returns (no body
// when it returns null).
using System;
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public abstract class BearerStandIn : HttpStandIn
    {
        /// <summary>
        /// Answers one request: path is unescaped, token is null without a Bearer authorization,
        /// body is null when the request has none.
        /// </summary>
        protected abstract (int Status, JObject Body) Handle(string method, string path, NameValueCollection query, string token, JObject body);

        protected sealed override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            string auth = Request.Headers["Authorization"];
            string token = auth != null && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : null;
            (int Status, JObject Body) reply = Handle(method, Uri.UnescapeDataString(path), Request.QueryString, token, body);
            return (reply.Status, reply.Body);
        }

        protected override object Malformed(string message)
        {
            return new JObject { ["error"] = new JObject { ["code"] = "BadRequest", ["message"] = "Malformed request: " + message } };
        }
    }
}
