/*
 * Wraps one EmailAddress as a recipient entry; Message's sending constructor builds these from
 * plain address strings, while Json.NET uses the private constructor and private setter when
 * reading.
 */
using Newtonsoft.Json;
using Zenlavo.Communication.MicrosoftSync.Common;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Mail
{
    /***
     *  https://docs.microsoft.com/en-us/graph/api/resources/recipient?view=graph-rest-1.0
     */
    [JsonObject]
    public class Recipient
    {
        //<summary>The email address of the recipient.</summary>
        private EmailAddress _emailAddress;

        [JsonConstructor]
        private Recipient()
        {
            _emailAddress = null;
        }

        /// <summary>
        /// Chains to the parameterless constructor, then replaces its null with an EmailAddress
        /// built from the given string.
        /// </summary>
        public Recipient(string emailAddress) : this()
        {
            _emailAddress = new EmailAddress(emailAddress);
        }


        #region Properties
        /// <summary>The email address of the recipient.</summary>
        [JsonProperty(PropertyName = "emailAddress", NullValueHandling = NullValueHandling.Ignore)]
        public EmailAddress EmailAddress
        {
            get { return _emailAddress; }
            private set { _emailAddress = value; }
        }
        #endregion
    }
}
