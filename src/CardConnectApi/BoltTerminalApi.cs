using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Zenlavo.Utility;

namespace Zenlavo.CardConnectApi
{
    /// <summary>
    /// Client of the card terminal service's REST API (POST under /api/v2/). Each call signs in
    /// with the store's merchant user name and password (HTTP Basic); the calls on one terminal
    /// also send the session key that ConnectToServer obtained, in the X-CardConnect-SessionKey
    /// header. The host is the terminal service address handed to the constructor; when that is
    /// blank it is the test service for the gateway's test merchants and the live one otherwise.
    /// An error reply ({"errorCode":n,"errorMessage":"..."}) comes back inside the response
    /// (IsError); a call that fails in transport or times out, or whose reply is not the expected
    /// JSON, is logged and returns null.
    /// </summary>
    public class BoltTerminalApi : ICreditCardTerminalApi
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(BoltTerminalApi).FullName);
        private const string SESSION_KEY_HEADER = "X-CardConnect-SessionKey";
        private static HttpClient httpClient;

        private readonly string terminalUrl;

        /// <summary>
        /// terminalUrl is the terminal service's base address, such as "https://host:port"; blank
        /// means the service that belongs to the store's merchant ID.
        /// </summary>
        public BoltTerminalApi(string terminalUrl)
        {
            this.terminalUrl = terminalUrl;
            httpClient = HttpFactory.Get();
        }

        /// <summary>
        /// The reply's respproc, respstat and resptext fill baseTerminalResponse, and its
        /// terminalData list the devices; both stay null when the call fails.
        /// </summary>
        public ListTerminalResponse ListTerminals(Model.Common.Store inStore)
        {
            ListTerminalResponse result = new ListTerminalResponse();
            Tuple<HttpResponseMessage, string> reply = Send(inStore, "listTerminals", null, new { merchantId = inStore.MerID });
            try
            {
                if (reply != null && reply.Item1.IsSuccessStatusCode)
                {
                    JObject json = JObject.Parse(reply.Item2);
                    result.baseTerminalResponse = json.ToObject<BaseTerminalResponse>();
                    result.terminalData = json["terminalData"]?.ToObject<List<TerminalData>>();
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Unreadable listTerminals reply");
            }
            return result;
        }

        public TerminalDetailsResponse TerminalDetails(Model.Common.Store inStore)
        {
            Tuple<HttpResponseMessage, string> reply = Send(inStore, "terminalDetails", null, new { merchantId = inStore.MerID });
            return reply != null && reply.Item1.IsSuccessStatusCode ? Read<TerminalDetailsResponse>(reply.Item2) : null;
        }

        /// <summary>
        /// The session key is the reply's X-CardConnect-SessionKey header up to its first ';' (the
        /// rest gives its expiry).
        /// </summary>
        public ConnectBoltServerResponse ConnectToServer(string hsn, Model.Common.Store inStore, string token, bool force = false)
        {
            ConnectBoltServerResponse result = null;
            Tuple<HttpResponseMessage, string> reply = Send(inStore, "connect", null, new ConnectBoltServerRequest(hsn, inStore, token, force));
            if (reply != null)
            {
                IEnumerable<string> keys;
                if (!reply.Item1.IsSuccessStatusCode)
                {
                    ErrorResponse error = Read<ErrorResponse>(reply.Item2);
                    result = error != null ? new ConnectBoltServerResponse("", error) : null;
                }
                else if (reply.Item1.Headers.TryGetValues(SESSION_KEY_HEADER, out keys))
                {
                    result = new ConnectBoltServerResponse(keys.First().Split(';')[0].Trim(), null);
                }
                else
                {
                    LOG.Error("The connect reply carries no session key");
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the reply's body ("" when it has none), or null when the call failed.
        /// </summary>
        public string DisconnectFromBoltServer(Model.Common.Store inStore, string hsn, string xCardConnectSessionKey)
        {
            Tuple<HttpResponseMessage, string> reply = Send(inStore, "disconnect", xCardConnectSessionKey, new DisconnectFromBoltServerRequest(inStore, hsn));
            return reply != null && reply.Item1.IsSuccessStatusCode ? reply.Item2 : null;
        }

        /// <summary>
        /// Asks the terminal to read the card and authorize amount; header is the order's invoice
        /// number. termStore, when it has a merchant ID, is the terminal's merchant (see
        /// AuthCardRequest).
        /// </summary>
        public AuthCardResponse AuthCard(string hsn, string xCardConnectSessionKey, Model.Common.Store inStore, string amount, string header, Model.Common.Store termStore)
        {
            Tuple<HttpResponseMessage, string> reply = Send(inStore, "authCard", xCardConnectSessionKey, new AuthCardRequest(inStore.MerID, hsn, amount, header, termStore?.MerID));
            if (reply == null)
            {
                return null;
            }
            if (reply.Item1.IsSuccessStatusCode)
            {
                return Read<AuthCardResponse>(reply.Item2);
            }
            ErrorResponse error = Read<ErrorResponse>(reply.Item2);
            return error != null ? new AuthCardResponse(error) : null;
        }

        /// <summary>
        /// As AuthCard, with the card number keyed in on the terminal.
        /// </summary>
        public AuthManualResponse AuthManual(Model.Common.Store authStore, string hsn, string amount, string header, string xCardConnectSessionKey, Model.Common.Store termStore)
        {
            Tuple<HttpResponseMessage, string> reply = Send(authStore, "authManual", xCardConnectSessionKey, new AuthManualRequest(authStore, hsn, amount, header, termStore));
            if (reply == null)
            {
                return null;
            }
            if (reply.Item1.IsSuccessStatusCode)
            {
                return Read<AuthManualResponse>(reply.Item2);
            }
            ErrorResponse error = Read<ErrorResponse>(reply.Item2);
            return error != null ? new AuthManualResponse(error) : null;
        }

        /// <summary>
        /// POSTs body as JSON to {base}/api/v2/{path}; returns the reply and its text, or null when
        /// the call could not be made. An error status is logged here and left to the caller.
        /// </summary>
        private Tuple<HttpResponseMessage, string> Send(Model.Common.Store inStore, string path, string sessionKey, object body)
        {
            Tuple<HttpResponseMessage, string> result = null;
            try
            {
                string baseUrl = terminalUrl;
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    baseUrl = CloverApi.Get_urlSubDomain(inStore).Contains("-uat") ? "https://bolt-uat.cardpointe.com" : "https://bolt.cardpointe.com";
                }
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, baseUrl.TrimEnd('/') + "/api/v2/" + path))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", "Basic " + Utilities.Base64Encode(inStore.MerUserName + ":" + inStore.MerPW));
                    if (!string.IsNullOrWhiteSpace(sessionKey))
                    {
                        request.Headers.TryAddWithoutValidation(SESSION_KEY_HEADER, sessionKey);
                    }
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    HttpResponseMessage httpResponse = httpClient.SendAsync(request).Result;
                    result = Tuple.Create(httpResponse, httpResponse.Content.ReadAsStringAsync().Result);
                    if (!httpResponse.IsSuccessStatusCode)
                    {
                        LOG.Error($"The {path} request failed with status code {httpResponse.StatusCode}: {result.Item2}");
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, $"The {path} request failed");
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The reply read as T, or null (logged) when it is not such JSON.
        /// </summary>
        private static T Read<T>(string json) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Unreadable reply: " + json);
                return null;
            }
        }
    }
}
