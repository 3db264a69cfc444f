using System;
using System.Net.Http;

namespace Zenlavo.CardConnectApi {
    /// <summary>
    /// One HttpClient shared by all gateway calls, created once with a 175-second timeout.
    /// Callers put their headers on each request, not on the shared defaults.
    /// </summary>
    public static class HttpFactory {
        static readonly HttpClient httpClient = new HttpClient() {
            Timeout =
                TimeSpan.FromSeconds(175)
        };

        public static HttpClient Get() {
            return httpClient;
        }
    }
}
