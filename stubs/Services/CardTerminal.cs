// Stands in for the card terminal service (Bolt) that BoltTerminalApi calls: POST
// {base}/api/v2/listTerminals, connect, disconnect, authCard and authManual. Merchants sign in
// with HTTP Basic; each terminal (hsn) belongs to one merchant. connect opens a session on a
// terminal and sends its key back in the X-CardConnect-SessionKey header; the other calls on that
// terminal must send the key, and a terminal held by one session refuses another unless it is
// forced. authCard and authManual take the card the customer presents at the terminal
// (PresentCard) and have the card gateway authorise it under the request's merchant and
// credentials, so a card is approved or declined as the gateway decides. A refused request is
// answered 400 with {"errorCode":n,"errorMessage":"..."}, with this stand-in's own codes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Stubs.Services
{
    public sealed class CardTerminal : HttpStandIn
    {
        private const string Prefix = "/api/v2/";
        private const string SessionKeyHeader = "X-CardConnect-SessionKey";

        private sealed class Device
        {
            public string Hsn, MerchId, Model, SessionKey;
            public string Account, Expiry;
        }

        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly CardGateway gateway;
        private readonly Dictionary<string, (string User, string Password)> merchants = new Dictionary<string, (string, string)>();
        private readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();

        /// <summary>gateway is the card gateway that authorises the cards the terminals read.</summary>
        public CardTerminal(CardGateway gateway)
        {
            this.gateway = gateway;
        }

        public CardTerminal AddMerchant(string merchId, string user, string password)
        {
            lock (merchants) merchants[merchId] = (user, password);
            return this;
        }

        public CardTerminal AddTerminal(string merchId, string hsn, string model)
        {
            lock (devices) devices[hsn] = new Device { Hsn = hsn, MerchId = merchId, Model = model };
            return this;
        }

        /// <summary>The card the customer inserts, taps or keys in for the terminal's next authorisation.</summary>
        public void PresentCard(string hsn, string account, string expiry)
        {
            lock (devices)
            {
                devices[hsn].Account = account;
                devices[hsn].Expiry = expiry;
            }
        }

        protected override (int Status, object Body) Handle(string method, string path, string user, string password, JObject body)
        {
            if (method != "POST" || !path.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
            {
                return (404, "Not Found");
            }
            bool known;
            lock (merchants) known = merchants.Values.Any(m => m.User == user && m.Password == password);
            if (!known)
            {
                return (401, "Unauthorized");
            }
            if (body == null)
            {
                return Error(1, "Request body required");
            }
            string merchantId = (string)body["merchantId"] ?? "";
            string call = path.Substring(Prefix.Length);
            if (call == "listTerminals")
            {
                return OwnedBy(merchantId, user) ? (200, ListTerminals(merchantId)) : Error(2, "Invalid merchant");
            }
            Device device;
            lock (devices) devices.TryGetValue((string)body["hsn"] ?? "", out device);
            if (device == null || device.MerchId != merchantId)
            {
                return Error(3, "Terminal not found for this merchant");
            }
            string sessionKey = Request.Headers[SessionKeyHeader];
            switch (call)
            {
                case "connect":
                    if (!OwnedBy(merchantId, user))
                    {
                        return Error(2, "Invalid merchant");
                    }
                    if (device.SessionKey != null && (bool?)body["force"] != true)
                    {
                        return Error(4, "Terminal in use");
                    }
                    device.SessionKey = Guid.NewGuid().ToString("N");
                    ReplyHeaders[SessionKeyHeader] = device.SessionKey + ";expires=" + DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-ddTHH:mm:ssZ");
                    return (200, new JObject());
                case "disconnect":
                    if (device.SessionKey == null || sessionKey != device.SessionKey)
                    {
                        return Error(5, "Session key not valid for this terminal");
                    }
                    device.SessionKey = null;
                    return (200, "");
                case "authCard":
                case "authManual":
                    if (device.SessionKey == null || sessionKey != device.SessionKey)
                    {
                        return Error(5, "Session key not valid for this terminal");
                    }
                    return Authorize(device, body, user, password, call == "authManual" ? "Keyed" : "EMV");
                default:
                    return (404, "Not Found");
            }
        }

        private bool OwnedBy(string merchId, string user)
        {
            lock (merchants) return merchants.TryGetValue(merchId, out var m) && m.User == user;
        }

        private JObject ListTerminals(string merchantId)
        {
            JArray data = new JArray();
            lock (devices)
            {
                foreach (Device d in devices.Values.Where(d => d.MerchId == merchantId))
                {
                    data.Add(new JObject
                    {
                        ["hsn"] = d.Hsn,
                        ["model"] = d.Model,
                        ["terminals"] = new JArray { new JObject { ["status"] = d.SessionKey == null ? "IDLE" : "CONNECTED", ["merchId"] = d.MerchId } }
                    });
                }
            }
            return new JObject { ["respproc"] = "PPS", ["respstat"] = "A", ["resptext"] = "Success", ["terminalData"] = data };
        }

        /// <summary>
        /// The presented card goes to the gateway under authMerchantId (or merchantId when that is
        /// blank), with the caller's credentials; the gateway's reply is the terminal's reply.
        /// </summary>
        private (int, object) Authorize(Device device, JObject body, string user, string password, string entryMode)
        {
            string account, expiry;
            lock (devices)
            {
                account = device.Account;
                expiry = device.Expiry;
                device.Account = device.Expiry = null;
            }
            if (account == null)
            {
                return Error(6, "No card presented");
            }
            string authMerchantId = (string)body["authMerchantId"];
            JObject auth = new JObject
            {
                ["merchid"] = string.IsNullOrWhiteSpace(authMerchantId) ? device.MerchId : authMerchantId,
                ["account"] = account,
                ["expiry"] = expiry,
                ["amount"] = (string)body["amount"] ?? "",
                ["orderid"] = (string)body["orderId"] ?? "",
                ["capture"] = (bool?)body["capture"] == true ? "Y" : "N"
            };
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, gateway.Url + "cardconnect/rest/auth"))
            {
                request.Headers.TryAddWithoutValidation("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
                request.Content = new StringContent(auth.ToString(), Encoding.UTF8, "application/json");
                try
                {
                    using (HttpResponseMessage response = http.SendAsync(request).Result)
                    {
                        string text = response.Content.ReadAsStringAsync().Result;
                        if (!response.IsSuccessStatusCode)
                        {
                            return Error(7, "Authorisation failed: " + text);
                        }
                        JObject reply = JObject.Parse(text);
                        reply["entrymode"] = entryMode;
                        return (200, reply);
                    }
                }
                catch (AggregateException e)
                {
                    return Error(7, "Authorisation failed: " + e.InnerException?.Message);
                }
            }
        }

        private static (int, object) Error(int code, string message)
        {
            return (400, new JObject { ["errorCode"] = code, ["errorMessage"] = message });
        }
    }
}
