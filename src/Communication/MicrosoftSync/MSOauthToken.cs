/*
 * Holds an MSAL AuthenticationResult with a sequence number and derives the bearer Authorization
 * header from it. Only the result is serialized, so SeqNum reads 0 after a JSON round trip.
 */
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync
{
    [JsonObject]
    public class MSOauthToken
    {
        [JsonConstructor]
        private MSOauthToken()
        {
            this.AuthenticationResult = null;
            this.SeqNum = 0;
        }

        internal MSOauthToken( int seqnum, AuthenticationResult authenticationResult )
        {
            this.AuthenticationResult = authenticationResult;

            if ( this.AuthenticationResult != null )
            {
                // Zero or negative sequence numbers clamp to 0, and a null result leaves SeqNum at
                // 0 as well.
                this.SeqNum = ( seqnum <= 0 ? 0 : seqnum );
            }
        }

        [JsonProperty]
        public AuthenticationResult AuthenticationResult { get; private set; }

        [JsonIgnore]
        private int SeqNum { get; set; }

        [JsonIgnore]
        public string Authorization
        {
            get
            {
                return "Bearer " + ( this.AuthenticationResult != null ? this.AuthenticationResult.AccessToken : "" );
            }
        }
    }
}
