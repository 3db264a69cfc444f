/*
 * Models a user record exchanged as JSON. Some fields are writable by callers, while others, such
 * as url, active and last_login_at, are filled only from deserialized data through private
 * setters. AccessCode, AllowAccessCode and Support read and edit the shared _tags list in place,
 * so changing one of them changes what Tags serializes next. These tag-backed properties are kept
 * out of Newtonsoft and JavaScriptSerializer output, and equality rests on Id alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Core
{
    [JsonObject]
    public class User : ZObject
    {
        /// <summary>
        /// Private and marked JsonConstructor, so outside the class an instance comes from
        /// deserialization rather than new. Every field starts non-null except the login time and
        /// the photo. Those two stay null, so they are dropped from written JSON until they are
        /// set.
        /// </summary>
        [JsonConstructor]
        private User()
        {
            _url = "";
            _name = "";
            _externalId = "";
            _alias = "";
            _active = false;
            _verified = false;
            _shared = false;
            _sharedAgent = false;
            _locale = "";
            _localeId = 0;
            _timeZone = "";
            _lastLoginAt = null;
            _twoFactorAuthorizationEnabled = false;
            _email = "";
            _phone = "";
            _signature = "";
            _detail = "";
            _notes = "";
            _organizationId = 0;
            _role = "";
            _customRoleId = 0;
            _moderator = false;
            _ticketRestriction = "";
            _onlyPrivateComments = false;
            _tags = new List<string>();
            _suspended = false;
            _restrictedAgent = false;
            _photo = null;
            _userFields = new Dictionary<string, object>();
        }

        private string _url;
        private string _name;
        private string _externalId;
        private string _alias;
        private bool _active;
        private bool _verified;
        private bool _shared;
        private bool _sharedAgent;
        private string _locale;
        private long _localeId;
        private string _timeZone;
        private DateTime? _lastLoginAt;
        private bool _twoFactorAuthorizationEnabled;
        private string _email;
        private string _phone;
        private string _signature;
        private string _detail;
        private string _notes;
        private long _organizationId;
        private string _role;
        private long _customRoleId;
        private bool _moderator;
        private string _ticketRestriction;
        private bool _onlyPrivateComments;
        private List<string> _tags;
        private bool _suspended;
        private bool _restrictedAgent;
        private Attachment _photo;
        private Dictionary<string, object> _userFields;

        #region JSON
        
        /// <summary>
        /// Url defaults to "" rather than null, and a JSON null is ignored, so it is written back
        /// as an empty string unless the payload supplied a value.
        /// </summary>
        [JsonProperty( PropertyName = "url", NullValueHandling = NullValueHandling.Ignore)]
        public string Url { get { return _url; } private set { _url = value; } }
        
        [JsonProperty( PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get { return _name; } set { _name = value; } }
        
        [JsonProperty( PropertyName = "external_id", NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get { return _externalId; } set { _externalId = value; } }
        
        [JsonProperty( PropertyName = "alias", NullValueHandling = NullValueHandling.Ignore)]
        public string Alias { get { return _alias; } set { _alias = value; } }
        
        /// <summary>
        /// Active, like the other bool and long properties, cannot be null, so
        /// NullValueHandling.Ignore has no effect on writing: false or 0 is always sent, and a JSON
        /// null on reading leaves the default.
        /// </summary>
        [JsonProperty( PropertyName = "active", NullValueHandling = NullValueHandling.Ignore)]
        public bool Active { get { return _active; } private set { _active = value; } }
        
        [JsonProperty( PropertyName = "verified", NullValueHandling = NullValueHandling.Ignore)]
        public bool Verified { get { return _verified; } set { _verified = value; } }
        
        [JsonProperty( PropertyName = "shared", NullValueHandling = NullValueHandling.Ignore)]
        public bool Shared { get { return _shared; } private set { _shared = value; } }
        
        [JsonProperty( PropertyName = "shared_agent", NullValueHandling = NullValueHandling.Ignore)]
        public bool SharedAgent { get { return _sharedAgent; } private set { _sharedAgent = value; } }
        
        [JsonProperty( PropertyName = "locale", NullValueHandling = NullValueHandling.Ignore)]
        public string Locale { get { return _locale; } private set { _locale = value; } }
        
        [JsonProperty( PropertyName = "locale_id", NullValueHandling = NullValueHandling.Ignore)]
        public long LocaleId { get { return _localeId; } set { _localeId = value; } }
        
        [JsonProperty( PropertyName = "time_zone", NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone { get { return _timeZone; } set { _timeZone = value; } }
        
        /// <summary>
        /// Nullable, so a user with no login time keeps null and the key is left out of written
        /// JSON.
        /// </summary>
        [JsonProperty( PropertyName = "last_login_at", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastLoginAt { get { return _lastLoginAt; } private set { _lastLoginAt = value; } }
        
        [JsonProperty( PropertyName = "two_factor_auth_enabled", NullValueHandling = NullValueHandling.Ignore)]
        public bool TwoFactorAuthorizationEnabled { get { return _twoFactorAuthorizationEnabled; } private set { _twoFactorAuthorizationEnabled = value;} }
        
        [JsonProperty( PropertyName = "email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get { return _email; } set { _email = value; } }

        [JsonProperty(PropertyName = "phone", NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get { return _phone; } set { _phone = value; } }

        [JsonProperty(PropertyName = "signature", NullValueHandling = NullValueHandling.Ignore)]
        public string Signature { get { return _signature; } set { _signature = value; } }

        [JsonProperty(PropertyName = "details", NullValueHandling = NullValueHandling.Ignore)]
        public string Detail { get { return _detail; } set { _detail = value; } }

        [JsonProperty(PropertyName = "notes", NullValueHandling = NullValueHandling.Ignore)]
        public string Notes { get { return _notes; } set { _notes = value; } }

        [JsonProperty(PropertyName = "organization_id", NullValueHandling = NullValueHandling.Ignore)]
        public long OrganizationId { get { return _organizationId; } set { _organizationId = value; } }

        [JsonProperty(PropertyName = "role", NullValueHandling = NullValueHandling.Ignore)]
        public string Role { get { return _role; } set { _role = value; } }

        [JsonProperty(PropertyName = "custom_role_id", NullValueHandling = NullValueHandling.Ignore)]
        public long CustomeRoleId { get { return _customRoleId; } set { _customRoleId = value; } }

        [JsonProperty(PropertyName = "moderator", NullValueHandling = NullValueHandling.Ignore)]
        public bool Moderator { get { return _moderator; } set { _moderator = value; } }

        [JsonProperty(PropertyName = "ticket_restriction", NullValueHandling = NullValueHandling.Ignore)]
        public string TicketRestriction { get { return _ticketRestriction; } private set { _ticketRestriction = value; } }

        [JsonProperty(PropertyName = "only_private_comments", NullValueHandling = NullValueHandling.Ignore)]
        public bool OnlyPrivateComments { get { return _onlyPrivateComments; } set { _onlyPrivateComments = value; } }

        [JsonProperty(PropertyName = "tags", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Tags { get { return _tags; } set { _tags = value; } }

        [JsonProperty(PropertyName = "suspended", NullValueHandling = NullValueHandling.Ignore)]
        public bool Suspended { get { return _suspended; } set { _suspended = value; } }

        [JsonProperty(PropertyName = "restricted_agent", NullValueHandling = NullValueHandling.Ignore)]
        public bool RestrictedAgent { get { return _restrictedAgent; } set { _restrictedAgent = value; } }

        /// <summary>
        /// Holds a nested Attachment, which brings its own thumbnails and Id-based equality; while
        /// null it is left out of written JSON.
        /// </summary>
        [JsonProperty(PropertyName = "photo", NullValueHandling = NullValueHandling.Ignore)]
        public Attachment Photo { get { return _photo; } set { _photo = value; } }

        /// <summary>
        /// Keys are whatever the payload sends under user_fields; a JSON null leaves the empty
        /// dictionary from the constructor.
        /// </summary>
        [JsonProperty(PropertyName = "user_fields", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string,object> UserFields { get { return _userFields; } set { _userFields = value; } }

        /// <summary>
        /// Read-only view that is true only when Tags holds the exact, case-sensitive string
        /// "accesscode"; a null Tags list gives false. It reads through the Tags property while
        /// AllowAccessCode reads the field, but both see the same list.
        /// </summary>
        [JsonIgnore]
        public bool AccessCode
        {
            get
            {
                if (Tags != null && Tags.Contains("accesscode"))
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region Property Bag

        /// <summary>
        /// ScriptIgnore hides it from System.Web's JavaScriptSerializer and JsonIgnore hides it
        /// from Newtonsoft, so the flag reaches either serializer only as the "accesscode" entry
        /// inside tags.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        [JsonIgnore]
        public bool AllowAccessCode
        {
            get
            {
                return (_tags != null && _tags.Contains("accesscode"));
            }
            // Creates the list if it is null and adds "accesscode" only when it is missing, so
            // repeated true sets do not duplicate it. A false set removes the first match.
            set
            {
                if (_tags == null) { _tags = new List<string>(); }
                if (value == true && _tags.Contains("accesscode") == false)
                    _tags.Add("accesscode");
                else if (value == false && _tags.Contains("accesscode") == true)
                    _tags.Remove("accesscode");
            }
        }

        /// <summary>
        /// Hidden from both serializers like AllowAccessCode, so support status travels only as a
        /// tag.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        [JsonIgnore]
        public bool Support
        {
            // True only when "support" is present; false covers both an explicit "nonsupport" tag
            // and a list with neither tag.
            get
            {
                return (_tags != null && _tags.Contains("support"));
            }
            // Keeps the two tags exclusive on each set: it removes the opposite tag first, then
            // adds the wanted one only if it is absent. Tags ["nonsupport","vip"] set to true
            // become ["vip","support"], and setting false on that list gives ["vip","nonsupport"].
            set
            {
                if (_tags == null) { _tags = new List<string>(); }
                if (value == true)
                {
                    _tags.Remove("nonsupport");
                    if (_tags.Contains("support") == false)
                        _tags.Add("support");
                }
                else if (value == false)
                {
                    _tags.Remove("support");
                    if (_tags.Contains("nonsupport") == false)
                        _tags.Add("nonsupport");
                }
            }
        }

        /// <summary>
        /// Returns the display name, which defaults to "" and is null only if Name was set to null.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Equality ignores every field but Id, so two fetches of the same user with different tags
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is User && ((User)obj).Id == this.Id)
                return true;
            else
                return false;
        }
        #endregion
    }
}
