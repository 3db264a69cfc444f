using Newtonsoft.Json;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Mail
{
    /***
     *  https://docs.microsoft.com/en-us/graph/api/resources/internetmessageheader?view=graph-rest-1.0
     */
    [JsonObject]
    public class InternetMessageHeader
    {
        //<summary>Internet message header name, for example "x-mailer".</summary>
        private string _name;

        //<summary>Internet message header value, for example "Microsoft Outlook 10".</summary>
        private string _value;

        /// <summary>
        /// Only reachable by the deserializer, since the constructor is private and no other
        /// constructor exists.
        /// </summary>
        [JsonConstructor]
        private InternetMessageHeader()
        {
            // Empty strings rather than null keep Name and Value non-null when a header arrives
            // without one of its fields.
            _name = "";
            _value = "";
        }


        #region Properties
        /// <summary>Internet message header name, for example "x-mailer".</summary>
        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        /// <summary>Internet message header value, for example "Microsoft Outlook 10".</summary>
        [JsonProperty(PropertyName = "value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value
        {
            get { return _value; }
            private set { _value = value; }
        }
        #endregion
    }
}
