/*
 * Models one calendar attendee as JSON: an email address, an attendee type and a response status.
 * The constructor sets all three, so a new attendee never holds null for them.
 */
using Newtonsoft.Json;
using Zenlavo.Communication.MicrosoftSync.Common;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using System;

namespace Zenlavo.Communication.MicrosoftSync.Calendar
{
    [JsonObject]
    public class Attendee
    {
        private EmailAddress _emailAddress;
        private AttendeeType _type;
        private ResponseStatus _status;

        [JsonConstructor]
        public Attendee()
        {
            _emailAddress = new EmailAddress();
            _status = new ResponseStatus();
            _type = AttendeeType.Optional;
        }

        [JsonProperty]
        public EmailAddress EmailAddress { get => _emailAddress; set => _emailAddress = value; }
        /// <summary>
        /// The converter is handed Optional, the same value the constructor assigns to the type.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), AttendeeType.Optional)]
        public AttendeeType Type { get => _type; set => _type = value; }
        [JsonProperty]
        public ResponseStatus Status { get => _status; set => _status = value; }
    }
}
