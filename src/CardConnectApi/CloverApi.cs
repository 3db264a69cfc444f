/*
 * Implements ICreditCardApi over HTTP for the Clover processor choice. It picks a host from the
 * store's merchant settings, builds a request with a JSON content type and a bearer Authorization
 * header, and sends it through one static HttpClient that all instances share. Every operation
 * except Authorize throws NotSupportedException.
 */
using NLog;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Zenlavo.Utility;
using System.Net;

namespace Zenlavo.CardConnectApi
{
    public class CloverApi : ICreditCardApi
    {
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(CloverApi).FullName);
        /// <summary>
        /// Stays null until the first constructor runs; each later construction replaces it for
        /// every existing instance as well.
        /// </summary>
        private static HttpClient httpClient;

        /// <summary>
        /// Picks the gateway host from the store's merchant ID and user name. The URL builder
        /// appends ".cardconnect.com" to the returned subdomain.
        /// </summary>
        internal static string Get_urlSubDomain(Zenlavo.Model.Common.Store inStore)
        {
            string urlSubDomain = "";
            // The switch compares MerID as an exact string, so an ID with stray spaces, or a null
            // MerID, reaches the default branch. Three listed IDs get fixed subdomains. Any other
            // MerID is split by MerUserName alone: an exact, case-sensitive match on the one
            // listed user name picks the first host, and every other value, including null, picks
            // the second.
            switch (inStore.MerID)
            {
                case "800000000622":
                    urlSubDomain = "zenlavo-uat";
                    break;
                case "800000000546":
                case "800000000547":
                    urlSubDomain = "boltgw-uat";
                    break;
                default:
                    if (inStore.MerUserName == "rfmssite")
                    {
                        urlSubDomain = "zenlavo";
                    }
                    else
                    {
                        urlSubDomain = "boltgw";
                    }
                    break;
            }

            return urlSubDomain;
        }

        private string GetapiKey(Zenlavo.Model.Common.Store inStore)
        {
            return "";
        }
        /// <summary>
        /// Assigns the shared static client that every instance uses.
        /// </summary>
        public CloverApi()
        {
            //This needs to be called first before you can properly access the httpclient.
            httpClient = HttpFactory.Get();
        }

        public ICreditCardResponse Authorize(string token, string expiry, string billingzip, string amount, string cof, string cofscheduled, string inv_num, Model.Common.Store inStore)
        {
            CloverAuthorizationRequest authRequest = new CloverAuthorizationRequest();
            StringContent httpContent;
            httpContent = new StringContent("");
            // The URL is rebuilt on each call from the store passed in, so one instance can serve
            // stores on different hosts.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, $"https://{Get_urlSubDomain(inStore)}.cardconnect.com/cardconnect/rest/auth") { Content = httpContent };
            SetHeaders(GetapiKey(inStore), request);

            // Blocking on .Result makes the calling thread wait for the whole round trip, and
            // exceptions from the send come out wrapped in an AggregateException.
            HttpResponseMessage httpResponse = (httpClient.SendAsync(request)).Result;
            if (httpResponse == null)
            {
                LOG.Error($"The authorization request failed and returned null ");
                return null;
            }
            // A non-success status is logged together with the response body, which is read
            // synchronously to build the message text.
            if (httpResponse.IsSuccessStatusCode == false)
            {
                LOG.Error($"The authorization request failed with status code {httpResponse.StatusCode} and reason phrase: {httpResponse.ReasonPhrase}" +
                    $"{Environment.NewLine}" +
                    $"{Environment.NewLine}" +
                    $"Content: {httpResponse.Content.ReadAsStringAsync().Result}");
            }
            return null;
        }

        public ICreditCardResponse AuthorizeAndCapturePayment(Model.Common.Recur_AR_CC recur_AR_CC, Model.Common.TokenInfo tokenInfo, string cof, string cofscheduled, Model.Common.Store inStore)
        {
            throw new NotSupportedException();
        }

        public ICreditCardResponse AuthorizeAndCapturePayment(string token, string expiry, string billingzip, string amount, string cof, string cofscheduled, string inv_num, Model.Common.Store inStore)
        {
            throw new NotSupportedException();
        }

        public ICreditCardResponse CapturePayment(string amount, Model.Common.Store inStore, string retRef, string header)
        {
            throw new NotSupportedException();
        }

        public InquiryResponse Inquire(Model.Common.Store inStore, string retref)
        {
            throw new NotSupportedException();
        }

        public RefundResponse Refund(Model.Common.Store inStore, string retRef, string amount, string inv_num)
        {
            throw new NotSupportedException();
        }

        public VoidResponse Void(Model.Common.Store inStore, string retRef, string amount)
        {
            throw new NotSupportedException();
        }
        private static void SetHeaders(string token, HttpRequestMessage request)
        {
            // Content-Type belongs on the content headers because HttpClient rejects it on request
            // headers; a request without content gets only the Authorization header.
            if (request.Content != null)
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            // Sets the Authorization header on this request only, not on the shared client's
            // defaults.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Utilities.Base64Encode(token));
        }
    }

}
