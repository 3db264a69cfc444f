/*
 * Represents a support ticket for JSON exchange through Json.NET, with enum fields written by
 * StringEnumConverter. The parameterless constructor builds an all-default ticket. The other
 * builds a new ticket from a User, an optional submitter id, a subject and a first TicketComment,
 * taking requester, submitter and organization from the user. Comment starts null on a plain
 * ticket, so NullValueHandling.Ignore omits it. Priority, ProblemId and BrandId are excluded from
 * JSON by JsonIgnore, and equality and hashing both use the inherited Id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.Endpoints.ZenDesk.Core;
using Zenlavo.Website;
using System;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Ticket
{
    public class Ticket : ZObject
    {
        private string _url;
        private string _externalId;
        private TicketType _type;
        private string _subject;
        private string _rawSubject;
        private TicketPriority _priority;
        private TicketStatus _status;
        private string _recipient;
        private long _requesterId;
        private long _submitterId;
        private long _assigneeId;
        private long _organizationId;
        private long _groupId;
        private List<long> _collaboratorIds;
        private long _problemId;
        private bool _hasIncidents;
        /// <summary>
        /// DueAt is nullable, so an absent due date stays null and is dropped from JSON instead of
        /// being written as a default DateTime.
        /// </summary>
        private DateTime? _dueAt;
        private List<string> _tags;
        private List<TicketCustomField> _customField;
        private List<long> _sharingAgreementIds;
        private List<long> _followupIds;
        private long _ticketFormId;
        private long _brandId;

        private TicketComment _comment;

        /// <summary>
        /// Every id starts at 0, every string empty and every list empty, with type problem,
        /// priority normal and status New; Comment is the one reference left null.
        /// </summary>
        public Ticket()
        {
            this._url = "";
            this._externalId = "";
            this._type = TicketType.problem;
            this._subject = "";
            this._rawSubject = "";
            this._priority = TicketPriority.normal;
            this._status = TicketStatus.New;
            this._recipient = "";
            this._requesterId = 0;
            this._submitterId = 0;
            this._assigneeId = 0;
            this._organizationId = 0;
            this._groupId = 0;
            this._collaboratorIds = new List<long>();
            this._problemId = 0;
            this._hasIncidents = false;
            this._dueAt = null;
            this._tags = new List<string>();
            this._customField = new List<TicketCustomField>();
            this._sharingAgreementIds = new List<long>();
            this._followupIds = new List<long>();
            this._ticketFormId = 0;
            this._brandId = 0;

            this._comment = null;
        }

        /// <summary>
        /// Trace: a user with Id 42 and OrganizationId 9 plus submitterId 0 gives requester 42,
        /// submitter 42 and organization 9; passing submitterId 5 instead makes the submitter 5.
        /// With a null user and submitterId 0, all three stay 0. The int submitterId widens to the
        /// long field without loss.
        /// </summary>
        public Ticket(WebsiteUser siteUser, User user, int submitterId, string subject, TicketComment comment)
            : this()
        {
            // The organization comes from the user when there is one, otherwise it is 0.
            this._organizationId = user != null ? user.OrganizationId : 0;
            if (user != null)
            {
                this._requesterId = user.Id;
            }
            else
            {
                this._requesterId = 0;
            }
            // A non-zero submitterId replaces the default, in which the requester is also the
            // submitter.
            if (submitterId != 0)
            {
                this._submitterId = submitterId;
            }
            else
            {
                this._submitterId = user != null ? user.Id : 0;
            }
            
            // The subject and comment are stored as given, including null; a null comment is then
            // omitted from JSON.
            this._subject = subject;
            this._comment = comment;

            // hard coded definable
            this._type = TicketType.question;
            // These assignments fix the values for every ticket built this way: type question
            // replaces the problem default from this(), and the tags list is replaced by a fresh
            // empty one.
            this._priority = TicketPriority.normal;
            this._status = TicketStatus.New;
            this._groupId = 0;
            this._tags = new List<string>();
        }

        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }

        [JsonProperty(PropertyName = "external_id", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId
        {
            get { return this._externalId; }
            set { this._externalId = value; }
        }

        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number.
        /// </summary>
        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TicketType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        [JsonProperty(PropertyName = "subject", NullValueHandling = NullValueHandling.Ignore)]
        public string Subject
        {
            get { return this._subject; }
            set { this._subject = value; }
        }

        [JsonProperty(PropertyName = "raw_subject", NullValueHandling = NullValueHandling.Ignore)]
        public string RawSubject
        {
            get { return this._rawSubject; }
            set { this._rawSubject = value; }
        }

        /// <summary>
        /// In Json.NET, JsonIgnore takes precedence over the JsonProperty and converter attributes,
        /// so priority is neither written nor read and keeps whatever value the code sets.
        /// </summary>
        [JsonProperty(PropertyName = "priority", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonIgnore()]
        public TicketPriority Priority
        {
            get { return this._priority; }
            set { this._priority = value; }
        }

        [JsonProperty(PropertyName = "status", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TicketStatus Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        [JsonProperty(PropertyName = "recipient", NullValueHandling = NullValueHandling.Ignore)]
        public string Recipient
        {
            get { return this._recipient; }
            set { this._recipient = value; }
        }

        [JsonProperty(PropertyName = "requester_id", NullValueHandling = NullValueHandling.Ignore)]
        public long RequesterId
        {
            get { return this._requesterId; }
            set { this._requesterId = value; }
        }

        [JsonProperty(PropertyName = "submitter_id", NullValueHandling = NullValueHandling.Ignore)]
        public long SubmitterId
        {
            get { return this._submitterId; }
            set { this._submitterId = value; }
        }

        [JsonProperty(PropertyName = "assignee_id", NullValueHandling = NullValueHandling.Ignore)]
        public long AssigneeId
        {
            get { return this._assigneeId; }
            set { this._assigneeId = value; }
        }

        [JsonProperty(PropertyName = "organization_id", NullValueHandling = NullValueHandling.Ignore)]
        public long OrganizationId
        {
            get { return this._organizationId; }
            set { this._organizationId = value; }
        }

        [JsonProperty(PropertyName = "group_id", NullValueHandling = NullValueHandling.Ignore)]
        public long GroupId
        {
            get { return this._groupId; }
            set { this._groupId = value; }
        }

        [JsonProperty(PropertyName = "collaborator_ids", NullValueHandling = NullValueHandling.Ignore)]
        public List<long> CollaboratorIds
        {
            get { return this._collaboratorIds; }
            set { this._collaboratorIds = value; }
        }

        /// <summary>
        /// As with Priority, JsonIgnore keeps problem_id out of JSON in both directions.
        /// </summary>
        [JsonProperty(PropertyName = "problem_id", NullValueHandling = NullValueHandling.Ignore)]
        [JsonIgnore]
        public long ProblemId
        {
            get { return this._problemId; }
            set { this._problemId = value; }
        }

        /// <summary>
        /// There is no setter, so Json.NET cannot fill this from incoming JSON; it reports the
        /// field, which the shown code only ever sets to false.
        /// </summary>
        [JsonProperty(PropertyName = "has_incidents", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasIncidents
        {
            get { return this._hasIncidents; }
        }

        /// <summary>
        /// A null due date is left out of the JSON entirely because of NullValueHandling.Ignore.
        /// </summary>
        [JsonProperty(PropertyName = "due_at", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? DueAt
        {
            get { return this._dueAt; }
            set { this._dueAt = value; }
        }

        [JsonProperty(PropertyName = "tags", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Tags
        {
            get { return this._tags; }
            set { this._tags = value; }
        }

        [JsonProperty(PropertyName = "custom_fields", NullValueHandling = NullValueHandling.Ignore)]
        public List<TicketCustomField> CustomFields
        {
            get { return this._customField; }
            set { this._customField = value; }
        }

        [JsonProperty(PropertyName = "sharing_agreement_ids", NullValueHandling = NullValueHandling.Ignore)]
        public List<long> SharingAgreementIds
        {
            get { return this._sharingAgreementIds; }
            set { this._sharingAgreementIds = value; }
        }

        [JsonProperty(PropertyName = "followup_ids", NullValueHandling = NullValueHandling.Ignore)]
        public List<long> FollowupIds
        {
            get { return this._followupIds; }
            set { this._followupIds = value; }
        }

        [JsonProperty(PropertyName = "ticket_form_id", NullValueHandling = NullValueHandling.Ignore)]
        public long TicketFormId
        {
            get { return this._ticketFormId; }
            set { this._ticketFormId = value; }
        }

        /// <summary>
        /// BrandId carries only JsonIgnore, so it is held locally and never appears in ticket JSON.
        /// </summary>
        [JsonIgnore]
        public long BrandId
        {
            get { return this._brandId; }
            set { this._brandId = value; }
        }


        /// <summary>
        /// Comment is null by default, so a ticket built or deserialized without a comment writes
        /// no comment key.
        /// </summary>
        [JsonProperty(PropertyName = "comment", NullValueHandling = NullValueHandling.Ignore)]
        public TicketComment Comment
        {
            get { return this._comment; }
            set { this._comment = value; }
        }

        // Standard Overrides
        #region "Standard Overrides"

        public override bool Equals(object obj)
        {
            // Equality and GetHashCode below both use only the inherited Id, so tickets behave
            // consistently as keys in dictionaries and hash sets.
            return obj != null
                && obj is Ticket
                && ((Ticket)obj).Id == this.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Returns the subject, which may be null if the second constructor received null.
        /// </summary>
        public override string ToString()
        {
            return this._subject;
        }

        #endregion
    }
}
