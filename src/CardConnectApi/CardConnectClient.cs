using NLog;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using Zenlavo.Utility;

namespace Zenlavo.CardConnectApi
{
    /// <summary>
    /// Client of the card gateway's REST service (auth, capture, inquire, refund and void under
    /// /cardconnect/rest/). Each call signs in with the store's merchant user name and password
    /// (HTTP Basic) and names the store's merchant ID in its body. The host is the gateway address
    /// handed to the constructor; when that is blank it is picked from the store's merchant ID, as
    /// CloverApi does. A decline is an ordinary reply (RespStat "C", or "B" to retry). A call that
    /// fails in transport or times out, answers with an error status, or sends a body that is not
    /// the expected JSON is logged and returns null (for Inquire an InquiryResponse whose fields
    /// are all null).
    /// </summary>
    public class CardConnectApi : ICreditCardApi
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CardConnectApi).FullName);
        private static HttpClient httpClient;

        private readonly string gatewayUrl;

        /// <summary>
        /// gatewayUrl is the gateway's base address, such as "https://host:port"; blank means the
        /// host that belongs to the store's merchant ID.
        /// </summary>
        public CardConnectApi(string gatewayUrl)
        {
            this.gatewayUrl = gatewayUrl;
            httpClient = HttpFactory.Get();
        }

        public ICreditCardResponse Authorize(string token, string expiry, string billingzip, string amount, string cof, string cofscheduled, string inv_num, Model.Common.Store inStore)
        {
            return Send<AuthorizationResponse>(HttpMethod.Put, inStore, "auth", new AuthorizationRequest(inStore, amount, expiry, token, inv_num, billingzip, cof, cofscheduled));
        }

        public ICreditCardResponse AuthorizeAndCapturePayment(Model.Common.Recur_AR_CC recur_AR_CC, Model.Common.TokenInfo tokenInfo, string cof, string cofscheduled, Model.Common.Store inStore)
        {
            return Send<AuthorizationResponse>(HttpMethod.Put, inStore, "auth", new AuthorizeAndCaptureRequest(recur_AR_CC, tokenInfo, cof, cofscheduled, inStore));
        }

        public ICreditCardResponse AuthorizeAndCapturePayment(string token, string expiry, string billingzip, string amount, string cof, string cofscheduled, string inv_num, Model.Common.Store inStore)
        {
            return Send<AuthorizationResponse>(HttpMethod.Put, inStore, "auth", new AuthorizeAndCaptureRequest(token, expiry, billingzip, amount, inv_num, inStore, cof, cofscheduled));
        }

        /// <summary>
        /// Captures an earlier authorization (retRef) for amount; header is the order's invoice
        /// number, sent as invoiceid.
        /// </summary>
        public ICreditCardResponse CapturePayment(string amount, Model.Common.Store inStore, string retRef, string header)
        {
            return Send<CaptureResponse>(HttpMethod.Put, inStore, "capture", new { merchid = inStore.MerID, retref = retRef, amount = amount, invoiceid = header });
        }

        public InquiryResponse Inquire(Model.Common.Store inStore, string retref)
        {
            return Send<InquiryResponse>(HttpMethod.Get, inStore, "inquire/" + Uri.EscapeDataString(retref) + "/" + Uri.EscapeDataString(inStore.MerID), null);
        }

        public RefundResponse Refund(Model.Common.Store inStore, string retRef, string amount, string inv_num)
        {
            return Send<RefundResponse>(HttpMethod.Put, inStore, "refund", new RefundRequest(inStore, retRef, amount, inv_num));
        }

        public VoidResponse Void(Model.Common.Store inStore, string retRef, string amount)
        {
            return Send<VoidResponse>(HttpMethod.Put, inStore, "void", new VoidRequest(inStore, retRef, amount));
        }

        /// <summary>
        /// Sends body as JSON to {base}/cardconnect/rest/{path} and reads the reply as T; default(T)
        /// on any failure, after logging it.
        /// </summary>
        private T Send<T>(HttpMethod method, Model.Common.Store inStore, string path, object body)
        {
            T result = default(T);
            try
            {
                string baseUrl = string.IsNullOrWhiteSpace(gatewayUrl) ? $"https://{CloverApi.Get_urlSubDomain(inStore)}.cardconnect.com" : gatewayUrl.TrimEnd('/');
                using (HttpRequestMessage request = new HttpRequestMessage(method, baseUrl + "/cardconnect/rest/" + path))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", "Basic " + Utilities.Base64Encode(inStore.MerUserName + ":" + inStore.MerPW));
                    if (body != null)
                    {
                        request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    }
                    using (HttpResponseMessage httpResponse = httpClient.SendAsync(request).Result)
                    {
                        string content = httpResponse.Content.ReadAsStringAsync().Result;
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            result = JsonConvert.DeserializeObject<T>(content);
                        }
                        else
                        {
                            LOG.Error($"The {path} request failed with status code {httpResponse.StatusCode} and reason phrase: {httpResponse.ReasonPhrase}" +
                                $"{Environment.NewLine}{Environment.NewLine}Content: {content}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, $"The {path} request failed");
                result = default(T);
            }
            return result;
        }
    }
}
