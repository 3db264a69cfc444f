/*
 * Models a Graph contact read from JSON, along with a type for each of its email entries. Both
 * types have only private constructors and private setters, so Json.NET builds and fills them
 * through the JsonConstructor and JsonProperty attributes. The JSON names are mapped explicitly.
 * Because null handling is set to ignore, a null in the reply leaves the constructor's empty
 * string or empty list in place.
 */
using Newtonsoft.Json;
using NLog;
using System.Collections.Generic;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class Contact : Odata
    {

        [JsonConstructor]
        private Contact()
        {
            this.Company = "";
            this.Department = "";
            this.Title = "";

            this.DisplayName = "";
            this.Firstname = "";
            this.Lastname = "";
            this.EmailAddresses = new List<ContactEmail>();
        }

        /// <summary>
        /// Example: a reply with companyName set to null skips this setter, so Company stays an
        /// empty string.
        /// </summary>
        [JsonProperty(PropertyName = "companyName", NullValueHandling = NullValueHandling.Ignore)]
        public string Company { get; private set; }
        [JsonProperty(PropertyName = "department", NullValueHandling = NullValueHandling.Ignore)]
        public string Department { get; private set; }
        [JsonProperty(PropertyName = "jobTitle", NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; private set; }
        [JsonProperty(PropertyName = "displayName", NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName { get; private set; }
        [JsonProperty(PropertyName = "givenName", NullValueHandling = NullValueHandling.Ignore)]
        public string Firstname { get; private set; }
        [JsonProperty(PropertyName = "surname", NullValueHandling = NullValueHandling.Ignore)]
        public string Lastname { get; private set; }

        [JsonProperty(PropertyName = "emailAddresses", NullValueHandling = NullValueHandling.Ignore)]
        public List<ContactEmail> EmailAddresses { get; private set; }
    }

    /// <summary>
    /// One email entry of a contact; name and address start empty and stay empty when the reply
    /// sends nulls.
    /// </summary>
    [JsonObject]
    public class ContactEmail
    {

        [JsonConstructor]
        private ContactEmail()
        {
            this.Name = "";
            this.Address = "";
        }

        [JsonProperty(PropertyName = "name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; private set; }
        [JsonProperty(PropertyName = "address", NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; private set; }

    }
}
