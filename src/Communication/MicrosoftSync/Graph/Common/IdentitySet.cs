using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Common
{
    /***
     *  https://docs.microsoft.com/en-us/graph/api/resources/identityset?view=graph-rest-1.0
     */
    [JsonObject]
    public class IdentitySet
    {
        // <summary>Optional. The application associated with this action.</summary>
        private Identity _application;

        // <summary>Optional. The device associated with this action.</summary>
        private Identity _device;

        // <summary>Optional. The user associated with this action.</summary>
        private Identity _user;

        
        /// <summary>
        /// Any of the three identities may be missing in the JSON. Each then stays null and is
        /// omitted if the object is serialized again.
        /// </summary>
        [JsonConstructor]
        private IdentitySet()
        {
            _application = null;
            _device = null;
            _user = null;
        }


        #region Properties
        /// <summary>Optional. The application associated with this action.</summary>
        [JsonProperty(PropertyName = "application", NullValueHandling = NullValueHandling.Ignore)]
        public Identity Application
        {
            get { return _application; }
            private set { _application = value; }
        }

        /// <summary>Optional. The device associated with this action.</summary>
        [JsonProperty(PropertyName = "device", NullValueHandling = NullValueHandling.Ignore)]
        public Identity Device
        {
            get { return _device; }
            private set { _device = value; }
        }

        /// <summary>Optional. The user associated with this action.</summary>
        [JsonProperty(PropertyName = "user", NullValueHandling = NullValueHandling.Ignore)]
        public Identity User
        {
            get { return _user; }
            private set { _user = value; }
        }
        #endregion
    }
}
