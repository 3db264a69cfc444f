/*
 * Read-only model of a Microsoft Graph user, filled by Json.NET through the private constructor
 * and private property setters. Each property wraps a field that the constructor sets to an empty
 * string or list. Every property ignores null values, so a null in the JSON leaves that empty
 * default in place: a user whose jobTitle is null reads back with JobTitle "". Identity rests on
 * Id alone, which both equality and hashing use.
 */
using System.Net.Http;
using System.Collections.Generic;
using Zenlavo.Communication.MicrosoftSync.Graph.Common;

using NLog;
using Newtonsoft.Json;

using Zenlavo.Http.Rest;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;

namespace Zenlavo.Communication.MicrosoftSync.Graph.User
{
    [JsonObject]
    public class User : OData
    {
        #region JsonProperties

        private string _id;
        private List<string> _businessPhones;
        private string _displayName;
        private string _givenName;
        private string _jobTitle;
        private string _emailAddress;
        private string _mobilePhone;
        private string _officeLocation;
        private string _preferredLanguage;
        private string _surname;
        private string _userPrincipalName;

        #endregion JsonProperties

        [JsonConstructor]
        private User()
        {
            _id = "";
            _businessPhones = new List<string>();
            _displayName = "";
            _givenName = "";
            _jobTitle = "";
            _emailAddress = "";
            _mobilePhone = "";
            _officeLocation = "";
            _preferredLanguage = "";
            _surname = "";
            _userPrincipalName = "";
        }

        [JsonProperty( PropertyName = "id", NullValueHandling = NullValueHandling.Ignore )]
        public string Id { get { return _id; } private set { _id = value; } }

        [JsonProperty( PropertyName = "businessPhones", NullValueHandling = NullValueHandling.Ignore )]
        public List<string> BusinessPhones { get { return _businessPhones; } private set { _businessPhones = value; } }

        [JsonProperty( PropertyName = "displayName", NullValueHandling = NullValueHandling.Ignore )]
        public string DisplayName { get { return _displayName; } private set { _displayName = value; } }

        [JsonProperty( PropertyName = "givenName", NullValueHandling = NullValueHandling.Ignore )]
        public string GivenName { get { return _givenName; } private set { _givenName = value; } }

        [JsonProperty( PropertyName = "jobTitle", NullValueHandling = NullValueHandling.Ignore )]
        public string JobTitle { get { return _jobTitle; } private set { _jobTitle = value; } }

        /// <summary>
        /// Graph names this field mail, unlike the C# name, so the JSON must use mail for it to
        /// bind.
        /// </summary>
        [JsonProperty( PropertyName = "mail", NullValueHandling = NullValueHandling.Ignore )]
        public string EmailAddress { get { return _emailAddress; } private set { _emailAddress = value; } }

        [JsonProperty( PropertyName = "mobilePhone", NullValueHandling = NullValueHandling.Ignore )]
        public string MobilePhone { get { return _mobilePhone; } private set { _mobilePhone = value; } }

        [JsonProperty( PropertyName = "officeLocation", NullValueHandling = NullValueHandling.Ignore )]
        public string OfficeLocation { get { return _officeLocation; } private set { _officeLocation = value; } }

        [JsonProperty( PropertyName = "preferredLanguage", NullValueHandling = NullValueHandling.Ignore )]
        public string PreferredLanguage { get { return _preferredLanguage; } private set { _preferredLanguage = value; } }

        [JsonProperty( PropertyName = "surname", NullValueHandling = NullValueHandling.Ignore )]
        public string Surname { get { return _surname; } private set { _surname = value; } }

        [JsonProperty( PropertyName = "userPrincipalName", NullValueHandling = NullValueHandling.Ignore )]
        public string UserPrincipalName { get { return _userPrincipalName; } private set { _userPrincipalName = value; } }

        /// <summary>
        /// Returns the user principal name, which is empty for a user deserialized without one.
        /// </summary>
        public override string ToString()
        {
            return _userPrincipalName;
        }

        /// <summary>
        /// Compares only Id, so two instances with different names but the same Id are equal; a
        /// subclass instance also passes the is User test.
        /// </summary>
        public override bool Equals( object obj )
        {
            return obj != null && obj is User && ( (User)obj ).Id == _id;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, so equal users land in one bucket when used as
        /// dictionary keys or in sets.
        /// </summary>
        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }
    }

}
