/*
 * Wraps one email address for JSON, used as an event's organizer. The constructor supplies an
 * empty address, so EmailAddress is never null on a new object.
 */
using Zenlavo.Communication.MicrosoftSync.Common;
using Newtonsoft.Json;
using Zenlavo.JsonModel;

namespace Zenlavo.Communication.MicrosoftSync.Calendar
{
    [JsonObject]
    public class Recipient
    {
        private EmailAddress _emailAddress;

        [JsonConstructor]
        public Recipient()
        {
            _emailAddress = new EmailAddress();
        }

        [JsonProperty]
        public EmailAddress EmailAddress { get => _emailAddress; set => _emailAddress = value; }
    }
}
