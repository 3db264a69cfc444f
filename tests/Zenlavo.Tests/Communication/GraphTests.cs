/*
 * Tests mail, calendar events, tasks and contact search through Microsoft Graph against a local
 * stub mailbox. The constructor points the Graph URLs at the stub and makes Microsoft the email
 * type. It also writes a token cache as though the office address and the logged-on user had
 * already signed in, so MSServiceProvider.GetToken can answer from the cache without a sign-in
 * window. xUnit builds a new instance for each test, so settings changed by one test are set again
 * before the next. Dispose deletes the cache file and stops the stub.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using Zenlavo.Communication;
using Zenlavo.Communication.Contacts;
using Zenlavo.Communication.Email;
using Zenlavo.Communication.MicrosoftSync;
using Zenlavo.Communication.MicrosoftSync.Calendar;
using Zenlavo.Communication.MicrosoftSync.Common;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;
using Zenlavo.Stubs.Services;
using GraphMessage = Zenlavo.Communication.MicrosoftSync.Graph.Mail.Message;
using OutlookTask = Zenlavo.Communication.MicrosoftSync.Tasks.Task;

namespace Zenlavo.Tests.Communication
{
    [Collection("Database")]
    public class GraphTests : IDisposable
    {
        private const string Office = "office@example.com";
        private const string AccessToken = "graph-access-token";
        /// <summary>
        /// The stub is built with the same access token that StoreSignIn writes into the cache.
        /// </summary>
        private readonly GraphMailbox mailbox = new GraphMailbox(Office, AccessToken);

        public GraphTests()
        {
            EmailSettings settings = DbLogon.SystemConfiguration.EmailSettings;
            // The version paths are appended to the stub's URL for the stable and beta endpoints.
            settings.GraphUrl = mailbox.Url + "v1.0";
            settings.GraphBetaUrl = mailbox.Url + "beta";
            settings.SingleEmailType = EmailType.Microsoft;
            settings.EmailAddress = Office;
            // The contact provider follows the email type only when read after a reset.
            settings.Reset();
            // Both the office address and the logged-on user get a cached sign-in.
            StoreSignIn(Office, DbLogon.Username);
        }

        public void Dispose()
        {
            File.Delete(MSTokenCacheHelper.CacheFilePath);
            mailbox.Dispose();
        }

        /// <summary>
        /// Leaves the sign-in library's token cache as an earlier interactive sign-in of each user
        /// would: the account and an access token for the scopes the library asks for, encrypted for
        /// this user as MSTokenCacheHelper keeps it.
        /// </summary>
        private static void StoreSignIn(params string[] usernames)
        {
            const string clientId = "00000000-0000-0000-0000-000000000000"; // MSServiceProvider's application
            // Cached entries use the host of the sign-in authority as their environment, so they
            // match the authority the library signs in with.
            string environment = new Uri(DbLogon.SystemConfiguration.EmailSettings.SignInAuthority).Host;
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            JObject accounts = new JObject(), accessTokens = new JObject(), refreshTokens = new JObject();
            for (int i = 0; i < usernames.Length; i++)
            {
                // Each user gets its own home account id and its own refresh token secret,
                // numbered by position.
                string home = "user" + i + ".tenant";
                accounts[home] = new JObject { ["home_account_id"] = home, ["environment"] = environment, ["realm"] = "tenant", ["local_account_id"] = "user" + i, ["username"] = usernames[i], ["authority_type"] = "MSSTS" };
                // The token's target covers the mail, event and task scopes and People.Read
                // together, so a request for any one of them finds it; it expires an hour from
                // now.
                accessTokens[home] = new JObject
                {
                    ["home_account_id"] = home, ["environment"] = environment, ["realm"] = "tenant", ["client_id"] = clientId, ["credential_type"] = "AccessToken",
                    ["target"] = string.Join(" ", GraphMessage.SCOPE, Event.SCOPE, OutlookTask.SCOPE, "People.Read"), ["secret"] = AccessToken,
                    ["cached_at"] = now.ToString(), ["expires_on"] = (now + 3600).ToString(), ["extended_expires_on"] = (now + 3600).ToString(),
                };
                refreshTokens[home] = new JObject { ["home_account_id"] = home, ["environment"] = environment, ["client_id"] = clientId, ["credential_type"] = "RefreshToken", ["secret"] = "refresh-" + i };
            }
            JObject cache = new JObject { ["Account"] = accounts, ["AccessToken"] = accessTokens, ["RefreshToken"] = refreshTokens, ["IdToken"] = new JObject(), ["AppMetadata"] = new JObject() };
            // Encrypted with DPAPI for the current user with no extra entropy, the form in which
            // MSTokenCacheHelper keeps the cache.
            File.WriteAllBytes(MSTokenCacheHelper.CacheFilePath, ProtectedData.Protect(Encoding.UTF8.GetBytes(cache.ToString()), null, DataProtectionScope.CurrentUser));
        }

        private static MSOauthToken Token(string scope)
        {
            // Asserted here, so a missing cached token fails at this point rather than inside a
            // later call.
            MSOauthToken token = MSServiceProvider.GetToken(Office, new[] { scope }).Result;
            Assert.NotNull(token);
            return token;
        }

        private static EmailMessage Message(string subject, params string[] to)
        {
            EmailMessage message = new EmailMessage { Subject = subject, Body = "Your invoice is ready.", AsHtml = false };
            // All recipients go on the To line of a single message.
            message.To.AddRange(to);
            return message;
        }

        [Fact]
        public void AMailIsSentThroughGraph()
        {
            EmailMessage message = Message("Invoice 6001", "buyer@example.com");
            message.CC.Add("rep@example.com");
            EmailSendResults results = EmailProvider.Send(false, false, message).Result;
            Assert.False(results.IsError);

            // The stub keeps each sent mail as the JSON body it received.
            JObject sent = Assert.Single(mailbox.Sent);
            Assert.Equal("Invoice 6001", (string)sent["subject"]);
            Assert.Equal("buyer@example.com", (string)sent["toRecipients"][0]["emailAddress"]["address"]);
            Assert.Equal("rep@example.com", (string)sent["ccRecipients"][0]["emailAddress"]["address"]);
            Assert.Equal("Your invoice is ready.", (string)sent["body"]["content"]);
        }

        [Fact]
        public void AnEventIsCreatedAndReadBack()
        {
            MSOauthToken token = Token(Event.SCOPE);
            Event measure = new Event { Subject = "Measure at 12 Oak St", Start = new DateTimeTimeZone(new DateTime(2030, 5, 6, 14, 0, 0, DateTimeKind.Utc)), End = new DateTimeTimeZone(new DateTime(2030, 5, 6, 15, 0, 0, DateTimeKind.Utc)) };

            MicrosoftResponse<Event> created = Event.Create(token, measure);
            Assert.False(created.IsError);
            // Creation answers 201 Created, not 200.
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);

            MicrosoftResponse<Event> read = Event.Get(token, created.Value.Id);
            Assert.False(read.IsError);
            Assert.Equal("Measure at 12 Oak St", read.Value.Subject);
            // DateTime equality compares ticks only, so the UTC time sent equals the value read
            // back whatever its kind.
            Assert.Equal(new DateTime(2030, 5, 6, 14, 0, 0), read.Value.Start.DateTime);
        }

        [Fact]
        public void AnEventIsChangedCancelledAndDeleted()
        {
            MSOauthToken token = Token(Event.SCOPE);
            string id = Event.Create(token, new Event { Subject = "Install" }).Value.Id;

            // Update sends the given JSON as it stands, changing only the subject.
            MicrosoftResponse<Event> changed = Event.Update(token, id, "{\"subject\":\"Install moved\"}");
            Assert.False(changed.IsError);
            Assert.Equal("Install moved", changed.Value.Subject);

            Assert.False(Event.Cancel(token, id).IsError);
            // A cancelled event still exists, flagged as cancelled, until it is deleted.
            Assert.True(Event.Get(token, id).Value.IsCancelled);

            Assert.False(Event.Delete(token, id).IsError);
            MicrosoftResponse<Event> gone = Event.Get(token, id);
            Assert.True(gone.IsError);
            Assert.Equal(HttpStatusCode.NotFound, gone.StatusCode);
            // After deletion, the read is an error carrying a 404 status and the Graph error code.
            Assert.Equal("ErrorItemNotFound", gone.Error.Code);
        }

        [Fact]
        public void ATaskIsCreated()
        {
            MSOauthToken token = Token(OutlookTask.SCOPE);
            MicrosoftResponse<OutlookTask> created = OutlookTask.Create(token, new OutlookTask("Call back customer", "re quote 7001"));
            Assert.False(created.IsError);

            Assert.Equal("Call back customer", OutlookTask.Get(token, created.Value.Id).Value.Subject);
            // The body passed to the task constructor reaches the stub as the body content.
            Assert.Equal("re quote 7001", (string)Assert.Single(mailbox.Tasks)["body"]["content"]);
        }

        [Fact]
        public void AContactIsFoundAmongThePeopleMailed()
        {
            // Mailing two people gives the stub two people to search, and only one of the
            // addresses contains smith.
            Assert.False(EmailProvider.Send(false, false, Message("Quote 5002", "ann.smith@example.com", "bob.jones@example.com")).Result.IsError);

            List<ZenlavoContact> found = ContactsProvider.Search("smith").Result;

            ZenlavoContact ann = Assert.Single(found);
            // Microsoft contacts come back because the constructor reset the settings after
            // choosing the Microsoft email type.
            Assert.Equal(ContactType.Microsoft, ann.ContactType);
            Assert.Equal(new[] { "ann.smith@example.com" }, ann.EmailAddresses);
        }

        [Fact]
        public void ContactsAreReadPageByPage()
        {
            // One page holds 100 people; 150 recipients need a second page.
            string[] customers = Enumerable.Range(1, 150).Select(n => "customer" + n + "@example.com").ToArray();
            Assert.False(EmailProvider.Send(false, false, Message("Spring sale", customers)).Result.IsError);

            // List must read both pages to return all 150 people.
            List<ZenlavoContact> all = ContactsProvider.List().Result;

            // Both sides are sorted, since the order of the contacts is not part of the check.
            Assert.Equal(customers.OrderBy(c => c), all.SelectMany(c => c.EmailAddresses).OrderBy(c => c));
        }

        [Fact]
        public void ARefusedTokenGivesErrorsNotResults()
        {
            using (GraphMailbox other = new GraphMailbox(Office, "another-token"))
            {
                // Only the stable URL moves to the second stub, which expects another token, so
                // the cached token is refused there; the next test's constructor sets the URL
                // back.
                DbLogon.SystemConfiguration.EmailSettings.GraphUrl = other.Url + "v1.0";
                MSOauthToken token = Token(GraphMessage.SCOPE);

                // A refused send comes back as false, event creation as an error response, and
                // contact search as a null result.
                Assert.False(GraphMessage.Send(token, Office, new List<string> { "buyer@example.com" }, null, null, "Invoice", "Ready", null, false, false));
                MicrosoftResponse<Event> created = Event.Create(token, new Event { Subject = "Install" });
                Assert.True(created.IsError);
                Assert.Equal("InvalidAuthenticationToken", created.Error.Code);
                Assert.Null(ContactsProvider.Search("smith").Result);
                // Nothing reaches the second stub's sent mail.
                Assert.Empty(other.Sent);
            }
        }
    }
}
