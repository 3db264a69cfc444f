using System;
using System.Net.Http;

namespace Zenlavo.CardConnectApi {
    /// <summary>
    /// One HttpClient shared by all gateway calls. It is created on first use with a 175-second
    /// timeout.
    /// </summary>
    public static class HttpFactory {
        static HttpClient httpClient;

        public static HttpClient Get() {
            if(null == httpClient) {
                httpClient = new HttpClient();
                httpClient.Timeout =
                    TimeSpan.FromSeconds(175);
            }

            // Headers are wiped on every Get, so callers must add their own after each call.
            httpClient.DefaultRequestHeaders.Clear();
            return httpClient;
        }
    }
}
