/*
 * Represents an organization record exchanged as JSON, with mostly public setters so callers can
 * fill one in and serialize it back. The constructor gives every string, list and dictionary a
 * non-null default, so a normal deserialize leaves no nulls to meet on reading. ZenlavoCustNum
 * pulls a customer number out of the free-form organization_fields dictionary, and equality rests
 * on Id alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Zenlavo.Endpoints.ZenDesk.Core
{
    public class Organization : ZObject
    {
        /// <summary>
        /// Public, static and not readonly, so any caller can change its value at run time; it
        /// starts as the same "support" text that User and UpdateTagsBody write as a tag.
        /// </summary>
        public static string ACTIVE_SUPPORT = "support";

        public Organization()
        {
            _url = "";
            _externalId = "";
            _name = "";
            _domainNames = new List<string>();
            _details = "";
            _notes = "";
            _groupId = 0;
            _sharedTickets = false;
            _sharedComments = false;
            _tags = new List<string>();
            _organizationFields = new Dictionary<string, object>();
        }

        private string _url;
        private string _externalId;
        private string _name;
        private List<string> _domainNames;
        private string _details;
        private string _notes;
        private long _groupId;
        private bool _sharedTickets;
        private bool _sharedComments;
        private List<string> _tags;
        private Dictionary<string, object> _organizationFields;

        #region JSON

        /// <summary>
        /// Url has a private setter, so outside code cannot assign it, but Newtonsoft still fills
        /// it on reading because the property carries JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get { return _url; } private set { _url = value; } }

        [JsonProperty(PropertyName = "external_id", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get { return _externalId; } set { _externalId = value; } }

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get { return _name; } set { _name = value; } }

        [JsonProperty(PropertyName = "domain_names", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> DomainNames { get { return _domainNames; } set { _domainNames = value; } }

        [JsonProperty(PropertyName = "details", NullValueHandling = NullValueHandling.Ignore)]
        public string Details { get { return _details; } set { _details = value; } }

        [JsonProperty(PropertyName = "notes", NullValueHandling = NullValueHandling.Ignore)]
        public string Notes { get { return _notes; } set { _notes = value; } }

        /// <summary>
        /// GroupId is a long, so the Ignore setting only matters on reading: a JSON null leaves the
        /// default 0, and on writing 0 is still sent.
        /// </summary>
        [JsonProperty(PropertyName = "group_id", NullValueHandling = NullValueHandling.Ignore)]
        public long GroupId { get { return _groupId; } set { _groupId = value; } }

        [JsonProperty(PropertyName = "shared_tickets", NullValueHandling = NullValueHandling.Ignore)]
        public bool SharedTickets { get { return _sharedTickets; } set { _sharedTickets = value; } }

        [JsonProperty(PropertyName = "shared_comments", NullValueHandling = NullValueHandling.Ignore)]
        public bool SharedComments { get { return _sharedComments; } set { _sharedComments = value; } }

        [JsonProperty(PropertyName = "tags", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Tags { get { return _tags; } set { _tags = value; } }

        /// <summary>
        /// Values are whatever Newtonsoft builds for each JSON value, such as strings, longs or
        /// nested tokens, which is why ZenlavoCustNum goes through ToString before parsing.
        /// </summary>
        [JsonProperty(PropertyName = "organization_fields", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, object> OrganizationFields { get { return _organizationFields; } set { _organizationFields = value; } }

        #endregion

        /// <summary>
        /// Returns the number stored under the "seqnum" key, or 0 when the key is absent, its value
        /// is null, or parsing fails. A value of 4821 or "4821" gives 4821. "ABC" or 12.5 makes
        /// long.Parse throw, and the catch returns 0. A null dictionary also ends in the catch,
        /// through the ContainsKey call.
        /// </summary>
        public long ZenlavoCustNum
        {
            get
            {
                long rtrn = 0;
                try
                {
                    if (_organizationFields.ContainsKey("seqnum") && _organizationFields["seqnum"] != null)
                    {
                        return long.Parse(_organizationFields["seqnum"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    rtrn = 0;
                }
                return rtrn;
            }
        }

        public override string ToString()
        {
            return _name;
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is Organization && ((Organization)obj).Id == this.Id)
                return true;
            else
                return false;
        }
    }
}
