/*
 * Checks that an inbound SMS reply, parsed from a form-encoded webhook body, is queued against the
 * notification it answers. It also checks that the queued message formats back into a form body.
 */
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.SMS;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Communication
{
    [Collection("Database")]
    public class SmsReplyTests
    {
        [Fact]
        public void AnInboundReplyIsQueuedAgainstItsNotification()
        {
            NotificationSent sent = new NotificationSent { Owner = "zentest", SendMethod = "SMS", SendAddress = "+15559870002", SendTitle = "Appointment", SendMessage = "Reply YES", ReplyAllowed = true };
            Saved.Check(sent.Save(false));
            SmsMessage reply = new SmsMessage("ACME", "SmsMessageSid=SM101&Body=YES+confirm&To=%2B15559870002&MessageSid=SM101&AccountSid=AC9&From=%2B15551230001");

            Assert.True(reply.InsertReply(sent.SeqNum));
            Assert.True(SmsMessage.UpdateNotificationSentStatus(sent.SeqNum, (byte)NotificationSent.Statuses.Responded));

            // The queue row is found by the sent notification's SeqNum, the link that InsertReply
            // writes.
            int queuedSeqNum;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Notification_SMSQueue] WHERE [Notification_SMSSeqNum]=@Sent";
                cmd.AddWithValue("@Sent", sent.SeqNum);
                queuedSeqNum = cmd.ExecuteScalar<int>(0);
            }
            Notification_SMSQueue queued = Notification_SMSQueue.Get(queuedSeqNum);
            // Form decoding turns %2B into + and + into a space; IsSend is false for a reply.
            Assert.Equal(("+15551230001", "YES confirm", false), (queued.From, queued.Message, queued.IsSend));
            // Formatting re-encodes + as lowercase %2b and a space as +, in From, To, Body order.
            Assert.Equal("From=%2b15551230001&To=%2b15559870002&Body=YES+confirm", SmsSendMessage.Get(queuedSeqNum).FormatMessage());
        }
    }
}
