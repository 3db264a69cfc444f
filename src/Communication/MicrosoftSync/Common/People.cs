/*
 * Models a person record from a Graph people reply, with nested lists of email and phone entries.
 * As in Contact, each type has a private constructor and private setters, so Json.NET fills them
 * through the attributes. Because null handling is set to ignore, a null field keeps the empty
 * string or list from the constructor.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.Communication.MicrosoftSync.Common
{
    [JsonObject]
    public class People : Odata
    {
        

        /// <summary>
        /// Unlike Contact, this record also carries an id and a phone list.
        /// </summary>
        [JsonConstructor]
        private People()
        {
            this.Id = "";
            this.Company = "";
            this.Department = "";
            this.Title = "";

            this.DisplayName = "";
            this.Firstname = "";
            this.Lastname = "";
            this.EmailAddresses = new List<PeopleEmail>();
            this.PhoneNumbers = new List<PeoplePhone>();

        }

        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; private set; }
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

        /// <summary>
        /// Emails come from the scoredEmailAddresses array, not from emailAddresses as in Contact,
        /// and each entry keeps only its address.
        /// </summary>
        [JsonProperty(PropertyName = "scoredEmailAddresses", NullValueHandling = NullValueHandling.Ignore)]
        public List<PeopleEmail> EmailAddresses { get; private set; }
        /// <summary>
        /// Each phone keeps its type and number as plain text from the phones array.
        /// </summary>
        [JsonProperty(PropertyName = "phones", NullValueHandling = NullValueHandling.Ignore)]
        public List<PeoplePhone> PhoneNumbers { get; private set; }

    }

    [JsonObject]
    public class PeopleEmail
    {

        [JsonConstructor]
        private PeopleEmail()
        {
            this.Address = "";
        }

        [JsonProperty(PropertyName = "address", NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; private set; }

    }

    /// <summary>
    /// Number and type stay empty strings when the reply sends them as null.
    /// </summary>
    [JsonObject]
    public class PeoplePhone
    {
        private PeoplePhone()
        {
            this.Type = "";
            this.Number = "";
        }

        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; private set; }
        [JsonProperty(PropertyName = "number", NullValueHandling = NullValueHandling.Ignore)]
        public string Number { get; private set; }

    }
}
