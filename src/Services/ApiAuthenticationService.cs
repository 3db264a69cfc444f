using System;
using System.Linq;
using System.Text;
using Zenlavo.Crypto;
using System.Net.Http;
using System.Security.Cryptography;

namespace Zenlavo.Services
{
    /// <summary>
    /// Authentication service logic
    /// </summary>
    public class ApiAuthenticationService
    {
        /// <summary>
        /// API Key
        /// </summary>
        private const string key1 = "YOUR_API_KEY";

        /// <summary>
        /// Constructor
        /// </summary>
        public ApiAuthenticationService()
        {

        }
        public string CreateValidationToken(string requestUri, int val1, int val2, string val3)
        {
            // Concatenate values and compute the hash 
            string phrase = string.Join("|", key1, val2, val3, requestUri);
            // val1 appears in clear text but is not in the hashed phrase. key1 is both the first
            // phrase element and the HMAC key. Example phrase: key1|5|x|/a.
            return string.Format("hmac {0}:{1}", val1.ToString(), ComputeHash(phrase));
        }

        /// <summary>
        /// Create a HMAC SHA256 hash of a phrase using key1
        /// </summary>
        /// <param name="phrase">Phrase to hash</param>
        /// <returns>HMAC SHA256 hash</returns>        
        private string ComputeHash(string phrase)
        {
            string hash;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key1)))
            {
                // This is Base64, not the lowercase hex produced by Hmac.CreateHash, so the two
                // outputs do not compare equal.
                hash = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(phrase)));
            }
            return hash;
        }
    }
}
