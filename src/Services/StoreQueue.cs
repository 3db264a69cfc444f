using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Zenlavo.Database;

namespace Zenlavo.Services
{
    /// <summary>
    /// Hands a request to the cloud side through the store's message queue, reached with the
    /// StoreQueueAccess connection string of the mobile settings
    /// ("Endpoint=sb://host/;SharedAccessKeyName=..;SharedAccessKey=..[;EntityPath=queue]"; without
    /// EntityPath the StoreQueue setting names the queue). Messages go through the queue service's
    /// REST interface, signed with a shared access signature.
    /// </summary>
    public static class StoreQueue
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(StoreQueue).FullName);
        private static readonly HttpClient httpClient = new HttpClient();

        /// <summary>
        /// Posts message as JSON under the given label (the cloud operation, such as
        /// "sendcynclypaylink") and returns the new message id, which keys the cloud side's reply.
        /// Returns "" when the queue is not set up or the send fails.
        /// </summary>
        public static string SendMessage(string label, object message)
        {
            string messageId = "";
            try
            {
                Dictionary<string, string> access = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string part in (DbLogon.SystemConfiguration.MobileSettings.StoreQueueAccess ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int equals = part.IndexOf('=');
                    if (equals > 0)
                    {
                        access[part.Substring(0, equals).Trim()] = part.Substring(equals + 1).Trim();
                    }
                }

                string queue;
                if (!access.TryGetValue("EntityPath", out queue))
                {
                    queue = DbLogon.SystemConfiguration.MobileSettings.StoreQueue;
                }
                string endpoint;
                if (!access.TryGetValue("Endpoint", out endpoint) || string.IsNullOrWhiteSpace(queue))
                {
                    LOG.Error("The store queue is not set up");
                    return "";
                }
                // sb:// names the queue service's host; its REST interface answers over https.
                if (endpoint.StartsWith("sb://", StringComparison.OrdinalIgnoreCase))
                {
                    endpoint = "https://" + endpoint.Substring(5);
                }
                string resource = endpoint.TrimEnd('/') + "/" + queue.Trim('/');
                string id = Guid.NewGuid().ToString();

                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, resource + "/messages"))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", SharedAccessSignature(resource, access["SharedAccessKeyName"], access["SharedAccessKey"]));
                    request.Headers.TryAddWithoutValidation("BrokerProperties", JsonConvert.SerializeObject(new { MessageId = id, Label = label }));
                    request.Content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
                    using (HttpResponseMessage response = httpClient.SendAsync(request).Result)
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            messageId = id;
                        }
                        else
                        {
                            LOG.Error($"Store queue send of '{label}' failed with status code {response.StatusCode}: {response.Content.ReadAsStringAsync().Result}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Store queue send of '" + label + "' failed");
            }
            return messageId;
        }

        /// <summary>
        /// Token valid for one hour: the HMAC-SHA256 of the encoded resource and the expiry time,
        /// made with the named key.
        /// </summary>
        private static string SharedAccessSignature(string resource, string keyName, string key)
        {
            string encodedResource = Uri.EscapeDataString(resource.ToLowerInvariant());
            string expiry = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds().ToString();
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(encodedResource + "\n" + expiry)));
                return $"SharedAccessSignature sr={encodedResource}&sig={Uri.EscapeDataString(signature)}&se={expiry}&skn={keyName}";
            }
        }
    }
}
