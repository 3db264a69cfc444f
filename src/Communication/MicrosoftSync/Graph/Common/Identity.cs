using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    /***
     * https://docs.microsoft.com/en-us/graph/api/resources/identity?view=graph-rest-1.0
     */
    [JsonObject]
    public class Identity
    {
        /// <summary>The identity's unique identifier, if available. Not all identities are guaranteed to have an ID populated; for example the application identity on activity performed by the system</summary>
        private string _id;

        /// <summary>The identity's display name. Note that this might not always be available or up to date. For example, if a user changes their display name, the API might show the new value in a future response, but the items associated with the user won't show up as having changed when using delta</summary>
        private string _displayName;

        /// <summary>The identity's email. Optional. Not all identities are guaranteed to have an email; for example the device identity on activity performed by a device</summary>
        private string _email;


        /// <summary>
        /// Only the deserializer can create an Identity.
        /// </summary>
        [JsonConstructor]
        private Identity()
        {
            // An identity may arrive without an id. Because it defaults to "", all such identities
            // compare equal to one another.
            _id = "";
            _displayName = "";
            _email = "";
        }


        #region Properties
        /// <summary>The identity's unique identifier, if available. Not all identities are guaranteed to have an ID populated; for example the application identity on activity performed by the system</summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        /// <summary>The identity's display name. Note that this might not always be available or up to date. For example, if a user changes their display name, the API might show the new value in a future response, but the items associated with the user won't show up as having changed when using delta</summary>
        [JsonProperty(PropertyName = "displayName", NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName
        {
            get { return _displayName; }
            private set { _displayName = value; }
        }

        /// <summary>The identity's email. Optional. Not all identities are guaranteed to have an email; for example the device identity on activity performed by a device</summary>
        [JsonProperty(PropertyName = "email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email
        {
            get { return _email; }
            private set { _email = value; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Returns "" when no display name was supplied.
        /// </summary>
        public override string ToString()
        {
            return _displayName;
        }

        /// <summary>
        /// Equality ignores display name and email and uses only Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Identity && ((Identity)obj).Id == _id;
        }

        public override int GetHashCode()
        {
            // Must hash the same Id that Equals compares, so equal identities share a hash code.
            return _id.GetHashCode();
        }
        #endregion
    }
}
