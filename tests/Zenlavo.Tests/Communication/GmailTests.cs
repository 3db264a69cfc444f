/*
 * Sends mail through the Gmail path of EmailProvider to a local stub mailbox and checks the Google
 * service base addresses. The constructor points the shared email settings at the stub. It also
 * writes the client secrets file and a stored user token as an earlier sign-in would, so no
 * interactive sign-in is needed. Dispose removes both, and xUnit repeats this around each test.
 */
using System;
using System.IO;
using System.Linq;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using MimeKit;
using Xunit;
using Zenlavo.Communication;
using Zenlavo.Communication.Email;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;
using Zenlavo.Stubs.Services;

namespace Zenlavo.Tests.Communication
{
    [Collection("Database")]
    public class GmailTests : IDisposable
    {
        private const string Office = "office@example.com";
        private const string AccessToken = "gmail-access-token";
        /// <summary>
        /// The stored token below carries the same access token the stub is built with.
        /// </summary>
        private readonly GmailMailbox mailbox = new GmailMailbox(Office, AccessToken);
        // Where GoogleServiceProvider keeps the client's secrets and the user's tokens.
        private readonly string secretsPath = Path.Combine(DbLogon.ZenlavoDir, "credentials.json");
        private readonly string tokenFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GoogleToken");

        public GmailTests()
        {
            EmailSettings settings = DbLogon.SystemConfiguration.EmailSettings;
            settings.GoogleApiUrl = mailbox.Url;
            settings.SingleEmailType = EmailType.Google;
            settings.EmailAddress = Office;

            // As after an earlier sign-in: the client's secrets and the user's stored token.
            File.WriteAllText(secretsPath, "{\"installed\":{\"client_id\":\"123-test.apps.googleusercontent.com\",\"client_secret\":\"test-secret\",\"redirect_uris\":[\"http://localhost\"]}}");
            // Stored under the key user; passing true makes FileDataStore use the folder path as
            // given. The token is issued now for an hour, so it is still valid when the mail is
            // sent.
            new FileDataStore(tokenFolder, true).StoreAsync("user", new TokenResponse { AccessToken = AccessToken, RefreshToken = "refresh", TokenType = "Bearer", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow }).Wait();
        }

        public void Dispose()
        {
            File.Delete(secretsPath);
            new FileDataStore(tokenFolder, true).ClearAsync().Wait();
            mailbox.Dispose();
        }

        [Fact]
        public void AGmailMessageIsSent()
        {
            EmailMessage message = new EmailMessage { Subject = "Invoice 7001", Body = "Your invoice is ready.", AsHtml = false };
            message.To.Add("buyer@example.com");
            EmailSendResults results = EmailProvider.Send(false, false, message).Result;
            Assert.False(results.IsError);

            // The stub records each sent message as a MIME message.
            MimeMessage sent = Assert.Single(mailbox.Sent);
            Assert.Equal("Invoice 7001", sent.Subject);
            Assert.Equal(new[] { "buyer@example.com" }, sent.To.Mailboxes.Select(m => m.Address));
            Assert.Equal(Office, sent.From.Mailboxes.Single().Address);

            // Calendar requests go to the calendar/v3/ path under the stub URL, while tasks
            // requests go to the stub URL itself.
            Assert.Equal(mailbox.Url + "calendar/v3/", GoogleServiceProvider.GetCalendarService().BaseUri);
            Assert.Equal(mailbox.Url, GoogleServiceProvider.GetTasksService().BaseUri);
        }
    }
}
