/*
 * Loads one outgoing SMS from a Notification_SMSQueue row and formats it as a form-urlencoded
 * request body. Get reads the sender, recipient, text and both sequence numbers through the reader
 * constructor. The account SID and auth token start empty and have private setters, so IsValid
 * fails until they are set inside this class or through JSON deserialization. FormatMessage
 * encodes the three message fields for sending.
 */
using Zenlavo.Database;
using Zenlavo.Utility;
using Newtonsoft.Json;
using NLog;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace Zenlavo.SMS
{
    [JsonObject]
    public class SmsSendMessage
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SmsSendMessage).FullName);

        [JsonConstructor]
        private SmsSendMessage()
        {
            AccountSID = "";
            AuthToken = "";
            From = "";
            To = "";
            Message = "";
            NotificationSeqNum = 0;
            RecordSeqNum = 0;
        }

        /// <summary>
        /// Reads columns by position, so it depends on the select order in Get: From, To, Message,
        /// notification number, then row number. A NULL text column makes GetString throw.
        /// </summary>
        private SmsSendMessage(SqlDataReader rs) : this()
        {
            AccountSID = "";
            AuthToken = "";
            From = rs.GetString(0);
            To = rs.GetString(1);
            Message = rs.GetString(2);
            NotificationSeqNum = rs.GetInt32(3);
            RecordSeqNum = rs.GetInt32(4);
        }

        /// <summary>
        /// Returns queue row recordSeqNum as a message, or null when no row matches or any error,
        /// such as a NULL column, occurs; errors are logged.
        /// </summary>
        public static SmsSendMessage Get(int recordSeqNum)
        {
            SmsSendMessage result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"Select [From],[To],[Message],[Notification_SmsSeqNum],[SeqNum] From [dbo].[Notification_SMSQueue] With (NoLock) Where SeqNum = @SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", recordSeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new SmsSendMessage(rs);
                        }; // if (rs.Read())
                    } // using (var reader = cmd.ExecuteReader())
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }

            return result;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AccountSID
        {
            get;
            private set;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AuthToken
        {
            get;
            private set;
        }


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string From
        {
            get;
            private set;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string To
        {
            get;
            private set;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Message
        {
            get;
            private set;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int NotificationSeqNum
        {
            get;
            private set;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int RecordSeqNum
        {
            get;
            private set;
        }

        /// <summary>
        /// True only when all five text values, including both credentials, are non-blank.
        /// </summary>
        public bool IsValid()
        {
            if (!string.IsNullOrWhiteSpace(AccountSID) &&
                !string.IsNullOrWhiteSpace(AuthToken) &&
                !string.IsNullOrWhiteSpace(From) &&
                !string.IsNullOrWhiteSpace(To) &&
                !string.IsNullOrWhiteSpace(Message))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the body as From, To and Body pairs, each URL-encoded, so a message 'Hi there'
        /// becomes 'Body=Hi+there' and a recipient '+1' becomes 'To=%2b1'.
        /// </summary>
        public string FormatMessage()
        {
            return "From=" + HttpUtility.UrlEncode(From) + "&To=" + HttpUtility.UrlEncode(To) + "&Body=" + HttpUtility.UrlEncode(Message);
        }

        public override string ToString()
        {
            return To;
        }
    }
}
