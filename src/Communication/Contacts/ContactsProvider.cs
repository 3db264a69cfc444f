/*
 * Fetches the current user's contacts from the provider set in system configuration and turns them
 * into provider-neutral ZenlavoContact and PhoneNumber objects. Only the Microsoft provider does
 * any work. It gets an OAuth token with the People.Read scope for the logged-on user, pages
 * through the Graph /me/people endpoint 100 entries per request, and deserializes each page into
 * People entries. Each entry becomes a ZenlavoContact through its constructor. Search and List run
 * the same paging loop and differ only in the request URL and the log text. Exceptions are logged
 * and never rethrown to the caller.
 */
using Zenlavo.Communication.MicrosoftSync;
using Zenlavo.Communication.MicrosoftSync.Common;
using Zenlavo.Database;
using Zenlavo.Http.Rest;
using Zenlavo.Model.Flags;
using NLog;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web;

namespace Zenlavo.Communication.Contacts
{
    public static class ContactsProvider
    {
        private readonly static NLog.Logger LOG = LogManager.GetLogger(typeof(ContactsProvider).FullName);

        /// <summary>
        /// Read from the stored system configuration on every access, so a changed setting takes
        /// effect on the next call; the catch blocks read it again for their log message.
        /// </summary>
        public static ContactType Provider { get { return DbLogon.SystemConfiguration.EmailSettings.ContactProvider; } }

        /// <summary>
        /// Returns every person the Graph people search matches for the term, gathered across all
        /// pages. Returns null when the provider is Google or has no case in this switch, when no
        /// token is obtained, or when any page comes back with a non-OK status.
        /// </summary>
        public static async Task<List<ZenlavoContact>> Search(string searchTerm)
        {
            List<ZenlavoContact> ret = null;

            try
            {
                MSOauthToken token = null;
                switch (Provider)
                {
                    case ContactType.Google:
                        break;
                    case ContactType.Microsoft:
                        token = await MSServiceProvider.GetToken(DbLogon.Username, new String[] { "People.Read" });

                        if (token != null)
                        {
                            RestResponse response = null;
                            // The {0} placeholder is filled with the skip count by string.Format
                            // on each request. The term is URL-encoded so spaces and symbols
                            // survive in the query string; HttpUtility turns a space into '+'.
                            string path_next = Zenlavo.Communication.MicrosoftSync.Common.Constants.BASE_URL_GRAPH + "/me/people?$top=100&$skip={0}&$search=" + HttpUtility.UrlEncode(searchTerm);

                            ret = new List<ZenlavoContact>();

                            // Worked paging: page one is requested with $skip=0, and if it carries
                            // a next link, skip becomes 100, then 200 for page three. From page
                            // two on, the URL is the next link from the service, which also goes
                            // through string.Format, so skip only changes it where it contains
                            // {0}.
                            int skip = 0;
                            while (!String.IsNullOrWhiteSpace(path_next))
                            {
                                // Send returns the response directly rather than a task, so each
                                // page is fetched in turn while this method waits.
                                response = new MSEndpointRequest(token, HttpMethod.GET, string.Format(path_next, skip), null, false)
                                {
                                    ContentType = "application/json"
                                }.Send();

                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    var list = JsonConvert.DeserializeObject<MicrosoftResponse<List<People>>>(response.Content);

                                    foreach (var l in list.Value)
                                    {
                                        ret.Add(new ZenlavoContact(l));
                                    }

                                    // A missing or blank next link ends the loop after this page.
                                    path_next = list.OdataNextLink;
                                    skip += 100;
                                }
                                else
                                {
                                    path_next = null;
                                    // A failed page throws away the results gathered so far, so
                                    // the failure reaches the caller as null rather than as a
                                    // partial list.
                                    ret = null;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // ret is returned as it stands: null if the exception came before the list was
                // created, or the pages added so far if it came during paging.
                LOG.Error(e, "Unexpected error trying to query contacts for provider {provider}", Provider);
            }

            return ret;
        }

        /// <summary>
        /// Same flow and null cases as Search, but with no search filter, so it returns all people
        /// for the token's user in pages of 100.
        /// </summary>
        public static async Task<List<ZenlavoContact>> List()
        {
            List<ZenlavoContact> ret = null;

            try
            {
                MSOauthToken token = null;
                switch (Provider)
                {
                    case ContactType.Google:
                        break;
                    case ContactType.Microsoft:
                        token = await MSServiceProvider.GetToken(DbLogon.Username, new String[] { "People.Read" });

                        if (token != null)
                        {
                            RestResponse response = null;
                            string path_next = Zenlavo.Communication.MicrosoftSync.Common.Constants.BASE_URL_GRAPH + "/me/people/?$top=100&$skip={0}";

                            ret = new List<ZenlavoContact>();

                            int skip = 0;
                            while (!String.IsNullOrWhiteSpace(path_next))
                            {
                                response = new MSEndpointRequest(token, HttpMethod.GET, string.Format(path_next, skip), null, false)
                                {
                                    ContentType = "application/json"
                                }.Send();

                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    var list = JsonConvert.DeserializeObject<MicrosoftResponse<List<People>>>(response.Content);

                                    foreach (var l in list.Value)
                                    {
                                        ret.Add(new ZenlavoContact(l));
                                    }

                                    path_next = list.OdataNextLink;
                                    skip += 100;
                                }
                                else
                                {
                                    path_next = null;
                                    ret = null;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LOG.Error(e, "Unexpected error trying to list contacts for provider {provider}", Provider);
            }

            return ret;
        }

    }

    /// <summary>
    /// Provider-neutral contact whose properties have private setters and are filled only by the
    /// constructors; the two lists themselves can still be changed by callers.
    /// </summary>
    public class ZenlavoContact
    {
        /// <summary>
        /// Every string starts empty and both lists start empty, so a contact built from a null
        /// People still has no null members.
        /// </summary>
        public ZenlavoContact()
        {
            Id = "";
            ContactType = ContactType.Unknown;
            Company = "";
            Department = "";
            Title = "";
            DisplayName = "";
            Firstname = "";
            Lastname = "";
            EmailAddresses = new List<string>();
            PhoneNumbers = new List<PhoneNumber>();
        }

        /// <summary>
        /// Copies a Graph People entry and tags it as Microsoft. Each email contributes only its
        /// address string, and each phone is wrapped in a PhoneNumber.
        /// </summary>
        public ZenlavoContact(People people)
            : this()
        {
            if (people != null)
            {
                this.Id = people.Id;
                this.ContactType = ContactType.Microsoft;
                this.Company = people.Company;
                this.Department = people.Department;
                this.Title = people.Title;
                this.DisplayName = people.DisplayName;
                this.Firstname = people.Firstname;
                this.Lastname = people.Lastname;

                foreach (var email in people.EmailAddresses)
                {
                    this.EmailAddresses.Add(email.Address);
                }

                foreach (var phone in people.PhoneNumbers)
                {
                    this.PhoneNumbers.Add(new PhoneNumber(phone));
                }
            }
        }

        public string Id { get; private set; }
        public ContactType ContactType { get; private set; }
        public string Company { get; private set; }
        public string Department { get; private set; }
        public string Title { get; private set; }
        public string DisplayName { get; private set; }
        public string Firstname { get; private set; }
        public string Lastname { get; private set; }
        public List<string> EmailAddresses { get; private set; }
        public List<PhoneNumber> PhoneNumbers { get; private set; }

        /// <summary>
        /// Text output shows only the display name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// Built only inside this assembly from a PeoplePhone; a null phone leaves Type and Number as
    /// empty strings.
    /// </summary>
    public class PhoneNumber
    {
        private PhoneNumber()
        {
            this.Type = "";
            this.Number = "";
        }

        internal PhoneNumber(PeoplePhone phone)
            : this()
        {
            if (phone != null)
            {
                this.Type = phone.Type;
                this.Number = phone.Number;
            }
        }

        public string Type { get; private set; }
        public string Number { get; private set; }

        public override string ToString()
        {
            return Number;
        }
    }
}
