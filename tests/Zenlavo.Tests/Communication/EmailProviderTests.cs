/*
 * Sends mail through EmailProvider to a local SMTP receiver and checks what arrives. Server starts
 * the receiver and points the shared email settings at it, so it must run before Send. The using
 * block stops the receiver after each test.
 */
using System.Linq;
using Xunit;
using Zenlavo.Communication.Email;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;
using Zenlavo.Stubs.Services;

namespace Zenlavo.Tests.Communication
{
    [Collection("Database")]
    public class EmailProviderTests
    {
        private static EmailMessage Message(string to)
        {
            EmailMessage message = new EmailMessage { Subject = "Invoice 1001", Body = "Your invoice is ready.", AsHtml = false };
            message.To.Add(to);
            return message;
        }

        private static SmtpReceiver Server()
        {
            // The receiver accepts mail only for recipients in this domain; the refused-recipient
            // test depends on it.
            SmtpReceiver server = new SmtpReceiver("example.com");
            EmailSettings settings = DbLogon.SystemConfiguration.EmailSettings;
            settings.SingleEmailType = EmailType.SMTP;
            settings.SmtpServer = "127.0.0.1";
            settings.SmtpPort = server.Port;
            settings.EmailAddress = "office@example.com";
            return server;
        }

        [Fact]
        public void AMessageIsSentThroughTheConfiguredSmtpServer()
        {
            using (SmtpReceiver server = Server())
            {
                EmailSendResults results = EmailProvider.Send(false, false, Message("buyer@example.com")).Result;
                Assert.False(results.IsError);

                SmtpReceiver.Mail mail = Assert.Single(server.Received);
                // The sender is the configured EmailAddress, not anything set on the message.
                Assert.Equal("office@example.com", mail.From);
                Assert.Equal(new[] { "buyer@example.com" }, mail.To);
                Assert.Equal("Invoice 1001", mail.Message.Subject);
                // Trimmed, so only the text itself is compared, without any surrounding line
                // breaks.
                Assert.Equal("Your invoice is ready.", mail.Message.TextBody.Trim());
            }
        }

        [Fact]
        public void AMessageThatCannotGoIsReportedAsAnError()
        {
            using (SmtpReceiver server = Server())
            {
                // A bad address is caught before anything is sent.
                EmailSendResults invalid = EmailProvider.Send(false, false, Message("not an address")).Result;
                Assert.True(invalid.IsError);
                // Results are kept per recipient, keyed by the address as given.
                Assert.Contains("Invalid To", invalid.To["not an address"].Message);

                // The server refuses a recipient it does not deliver for.
                EmailSendResults refused = EmailProvider.Send(false, false, Message("buyer@elsewhere.test")).Result;
                Assert.True(refused.IsError);
                // Neither failed send delivered anything.
                Assert.Empty(server.Received);
            }
        }
    }
}
