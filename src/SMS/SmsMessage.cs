/*
 * Turns an incoming form-urlencoded SMS callback into a set of string fields and records it in the
 * notification tables. Fields are filled in one of two ways: the public constructor reads them
 * from a query string, or JSON deserialization goes through the private parameterless constructor
 * and the private setters, which URL-decode each value. The instance methods write to
 * Notification_SMSQueue and NotificationSent, using the parsed sender, recipient, body and message
 * SID where needed. The static methods read a queue row's notification number and move a
 * NotificationSent row's status. Each database method builds its command from DbLogon.SqlCommand,
 * runs it through SqlHelper, and logs and reports failures instead of throwing.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using Zenlavo.Utility;

namespace Zenlavo.SMS
{
    [JsonObject]
    public class SmsMessage
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SmsMessage).FullName);

        /// <summary>
        /// Each field keeps its callback value as a string, including counts such as the media and
        /// segment numbers; nothing is parsed into numbers here.
        /// </summary>
        private string _company;
        private string _toCountry;
        private string _toState;
        private string _smsMessageSid;
        private string _numMedia;
        private string _toCity;
        private string _fromZip;
        private string _smsSid;
        private string _fromState;
        private string _smsStatus;
        private string _fromCity;
        private string _body;
        private string _fromCountry;
        private string _to;
        private string _toZip;
        private string _numSegments;
        private string _messageSid;
        private string _accountSid;
        private string _from;
        private string _apiVersion;

        /// <summary>
        /// Json.NET uses this constructor when deserializing: it seeds every field with an empty
        /// string, and the private setters then overwrite the fields present in the JSON.
        /// </summary>
        [JsonConstructor]
        private SmsMessage()
        {
            _company = "";
            _toCountry = "";
            _toState = "";
            _smsMessageSid = "";
            _numMedia = "";
            _toCity = "";
            _fromZip = "";
            _smsSid = "";
            _fromState = "";
            _smsStatus = "";
            _fromCity = "";
            _body = "";
            _fromCountry = "";
            _to = "";
            _toZip = "";
            _numSegments = "";
            _messageSid = "";
            _accountSid = "";
            _from = "";
            _apiVersion = "";
        }

        /// <summary>
        /// Copies each named form parameter straight into its field, so the setters' decoding is
        /// not applied. The query-string parser has already percent-decoded the values and turned
        /// '+' into spaces, so 'Body=Hi%21+there' stores 'Hi! there'.
        /// </summary>
        public SmsMessage(string company, string formUrlencoded)
            : this()
        {
            _company = company;
            // A null or empty string leaves every field except the company at its empty default.
            if (formUrlencoded != null && formUrlencoded.Length > 0)
            {
                System.Collections.Specialized.NameValueCollection parameters = HttpUtility.ParseQueryString(formUrlencoded);
                // The collection returns null for an absent key, so a missing parameter replaces
                // the empty default with null.
                _toCountry = parameters["ToCountry"];
                _toState = parameters["ToState"];
                _smsMessageSid = parameters["SmsMessageSid"];
                _numMedia = parameters["NumMedia"];
                _toCity = parameters["ToCity"];
                _fromZip = parameters["FromZip"];
                _smsSid = parameters["SmsSid"];
                _fromState = parameters["FromState"];
                _smsStatus = parameters["SmsStatus"];
                _fromCity = parameters["FromCity"];
                _body = parameters["Body"];
                _fromCountry = parameters["FromCountry"];
                _to = parameters["To"];
                _toZip = parameters["ToZip"];
                _numSegments = parameters["NumSegments"];
                _messageSid = parameters["MessageSid"];
                _accountSid = parameters["AccountSid"];
                _from = parameters["From"];
                _apiVersion = parameters["ApiVersion"];
            }
        }

        /// <summary>
        /// Decodes a percent-encoded value for the private setters, so 'New%20York' becomes 'New
        /// York'. Null, empty or whitespace-only input gives an empty string, as does any exception
        /// from the decoder, so the result is never null.
        /// </summary>
        private string UrlDecode(string s)
        {
            string result = "";
            try
            {
                if (string.IsNullOrWhiteSpace(s))
                    result = "";
                else
                    result = HttpUtility.UrlDecode(s);
            }
            catch (Exception)
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Json.NET sets these properties through their private setters, and the property name is
        /// the JSON key. NullValueHandling.Ignore skips a null JSON value, so the field keeps its
        /// empty default instead of passing through UrlDecode. When serializing, a field left null
        /// by the form constructor is omitted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Company
        {
            get { return _company; }
            private set { _company = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ToCountry
        {
            get { return _toCountry; }
            private set { _toCountry = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ToState
        {
            get { return _toState; }
            private set { _toState = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SMSMessageSID
        {
            get { return _smsMessageSid; }
            private set { _smsMessageSid = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NumberMedia
        {
            get { return _numMedia; }
            private set { _numMedia = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ToCity
        {
            get { return _toCity; }
            private set { _toCity = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FromZip
        {
            get { return _fromZip; }
            private set { _fromZip = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SMSSid
        {
            get { return _smsSid; }
            private set { _smsSid = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FromState
        {
            get { return _fromState; }
            private set { _fromState = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SMSStatus
        {
            get { return _smsStatus; }
            private set { _smsStatus = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FromCity
        {
            get { return _fromCity; }
            private set { _fromCity = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Body
        {
            get { return _body; }
            private set { _body = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FromCountry
        {
            get { return _fromCountry; }
            private set { _fromCountry = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string To
        {
            get { return _to; }
            private set { _to = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ToZip
        {
            get { return _toZip; }
            private set { _toZip = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NumberSegments
        {
            get { return _numSegments; }
            // Unlike the other setters, this one stores the JSON value as given, without
            // URL-decoding it.
            private set { _numSegments = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string MessageSID
        {
            get { return _messageSid; }
            private set { _messageSid = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AccountSID
        {
            get { return _accountSid; }
            private set { _accountSid = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string From
        {
            get { return _from; }
            private set { _from = UrlDecode(value); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ApiVersion
        {
            get { return _apiVersion; }
            private set { _apiVersion = UrlDecode(value); }
        }

        /// <summary>
        /// Adds one row to Notification_SMSQueue for this inbound message, linked to the given
        /// notification number. The row gets the database's current time, the message SID in the
        /// Return column, a send state of Undetermined and no error flag. It returns true only when
        /// the helper reports a non-zero result; an exception is logged and leaves that result at
        /// zero, so it also yields false.
        /// </summary>
        public bool InsertReply(int notificationSentSeqNum)
        {
            bool result;
            int rowsAffected = 0;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // GetDate() stamps the row with the database server's clock, not the
                    // application's.
                    cmd.CommandText = @"Insert Into [dbo].[Notification_SMSQueue] ([Notification_SMSSeqNum], [From], [To], [DateTime], [Message],[Return], [IsSend], [IsError]) Values (@Notification_SMSSeqNum, @From, @To,GetDate(), @Message, @Return, @IsSend, @IsError)";
                    cmd.Parameters.AddWithValue("@Notification_SMSSeqNum", notificationSentSeqNum);
                    cmd.Parameters.AddWithValue("@From", _from);
                    cmd.Parameters.AddWithValue("@To", _to);
                    cmd.Parameters.AddWithValue("@Message", _body);
                    cmd.Parameters.AddWithValue("@Return", _smsMessageSid);
                    cmd.Parameters.AddWithValue("@IsSend", (int)IsSendTypes.Undetermined);
                    cmd.Parameters.AddWithValue("@IsError", 0);
                    rowsAffected = SqlHelper.ExecuteInsertWithIdentity(cmd);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Insert Failed");
            }

            // Zero covers both an insert that reported nothing and one that threw, so a thrown
            // insert is logged twice.
            if (rowsAffected == 0)
            {
                LOG.Error("Insert Failed");
                result = false;
            } // if (rowsAffected == 0)
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Updates queue row recordSeqNum according to which callback arrived. For 'Response', the
        /// sender is blanked and the row is marked Received without error. For 'Outcome', the
        /// sender is this message's From, the row is marked Sent, and the error flag depends on the
        /// reported status. Both the type and the status are compared case-sensitively.
        /// </summary>
        public bool UpdateNotification_SMSQueueByResponseType(int recordSeqNum, string inSmsType, string inSmsStatus)
        {
            bool result = true;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"Update [dbo].[Notification_SMSQueue] Set [From]=@From, [IsSend]=@IsSend,  [IsError]=@IsError Where [SeqNum]=@SeqNum";
                    if (inSmsType == "Response")
                    {
                        cmd.Parameters.AddWithValue("@From", "");
                        cmd.Parameters.AddWithValue("@IsSend", (int)IsSendTypes.Received);
                        cmd.Parameters.AddWithValue("@IsError", 0);
                    }
                    else if (inSmsType == "Outcome")
                    {
                        cmd.Parameters.AddWithValue("@From", _from);
                        cmd.Parameters.AddWithValue("@IsSend", (int)IsSendTypes.Sent);
                        // Any status outside the five listed counts as an error. 'delivered' gives
                        // IsError 0, while 'failed' gives 1, as would 'Delivered' with a capital
                        // letter.
                        if (inSmsStatus != "accepted" && inSmsStatus != "queued" && inSmsStatus != "sending" && inSmsStatus != "sent" && inSmsStatus != "delivered")
                        {
                            cmd.Parameters.AddWithValue("@IsError", 1);
                        } // if(inSmsStatus != "accepted" && inSmsStatus != "queued" && inSmsStatus != "sending" && inSmsStatus != "sent" && inSmsStatus != "delivered" )
                        else
                        {
                            cmd.Parameters.AddWithValue("@IsError", 0);
                        }
                    } // else if (inSmsType=="Outcome")
                    // The row key is bound after the branch, so both callback types use it.
                    cmd.Parameters.AddWithValue("@SeqNum", recordSeqNum);

                    // The result is whatever SqlHelper.ExecuteUpdate reports; only an exception
                    // forces false.
                    result = SqlHelper.ExecuteUpdate(cmd);
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Update Error");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Looks up the notification number stored on queue row recordSeqNum. It returns 0 when no
        /// row matches, when the column holds NULL (GetInt32 throws and the error is logged) or on
        /// any other failure, so a 0 result covers all of these and a stored 0 alike.
        /// </summary>
        public static int GetNotificationSentSeqNum(int recordSeqNum)
        {
            int response = 0;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // NoLock reads without taking shared locks, so the value may come from an
                    // uncommitted change.
                    cmd.CommandText = @"Select [Notification_SMSSeqNum] From [dbo].[Notification_SMSQueue] With (NoLock) Where [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", recordSeqNum);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read.
                        if (reader.Read())
                        {
                            response = reader.GetInt32(0);
                        };
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Error");
            }

            return response;
        }

        /// <summary>
        /// Records this message as the reply on NotificationSent row recordSeqNum. It writes the
        /// string forms of Date.Now and Time.Now as the reply date and time, the body as reply
        /// text, and the Responded status, which is set whatever the row's current status is.
        /// </summary>
        public bool UpdateNotificationSentForReply(int recordSeqNum)
        {
            bool result = true;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"Update [dbo].[NotificationSent] Set [ReplyDate]=@ReplyDate, [ReplyTime]=@ReplyTime, [ReplyText]=@ReplyText, [Status]=@Status  Where [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@ReplyDate", Date.Now.ToString());
                    cmd.Parameters.AddWithValue("@ReplyTime", Time.Now.ToString());
                    cmd.Parameters.AddWithValue("@ReplyText", _body);
                    cmd.Parameters.AddWithValue("@Status", (int)NotificationSent.Statuses.Responded);
                    cmd.Parameters.AddWithValue("@SeqNum", recordSeqNum);

                    result = SqlHelper.ExecuteUpdate(cmd);
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Update Error");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Stamps SendDate and SendTime on NotificationSent row recordSeqNum from the string forms
        /// of Date.Now and Time.Now, leaving the status alone; it uses no field of this message.
        /// </summary>
        public bool UpdateNotificationSentDateTime(int recordSeqNum)
        {
            bool result = true;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"Update [dbo].[NotificationSent] Set [SendDate]=@SendDate, [SendTime]=@SendTime Where [SeqNum]=@SeqNum";
                    cmd.Parameters.AddWithValue("@SendDate", Date.Now.ToString());
                    cmd.Parameters.AddWithValue("@SendTime", Time.Now.ToString());
                    cmd.Parameters.AddWithValue("@SeqNum", recordSeqNum);

                    result = SqlHelper.ExecuteUpdate(cmd);
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex, "Update Error");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Moves NotificationSent row recordSeqNum to inStatus if inStatus is one of the twelve
        /// allowed values. Any other value is logged and returns false without touching the
        /// database.
        /// </summary>
        public static bool UpdateNotificationSentStatus(int recordSeqNum, byte inStatus)
        {
            bool result = true;
            // Contains compares the raw byte, so a value cast from outside these enum members is
            // rejected.
            List<Byte> validNewStatusList = new List<byte>() { (byte)NotificationSent.Statuses.Started, (byte)NotificationSent.Statuses.Sending, (byte)NotificationSent.Statuses.SendingDelegate, (byte)NotificationSent.Statuses.SendingOwner, (byte)NotificationSent.Statuses.SendingLessor, (byte)NotificationSent.Statuses.SendingProvider, (byte)NotificationSent.Statuses.SendingRentalAgreementCustomer, (byte)NotificationSent.Statuses.SendingReservationCustomer, (byte)NotificationSent.Statuses.SendingDelegateCarrier, (byte)NotificationSent.Statuses.SendingOwnerCarrier, (byte)NotificationSent.Statuses.Sent, (byte)NotificationSent.Statuses.Responded };
            if (validNewStatusList.Contains(inStatus))
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Sent and Responded are written unconditionally, overwriting whatever
                        // status the row holds.
                        if (inStatus == (byte)NotificationSent.Statuses.Sent || inStatus == (byte)NotificationSent.Statuses.Responded)
                        {
                            cmd.CommandText = @"Update [dbo].[NotificationSent] Set [Status]=@Status Where [SeqNum]=@SeqNum";
                            cmd.Parameters.AddWithValue("@Status", inStatus);
                            cmd.Parameters.AddWithValue("@SeqNum", recordSeqNum);

                            result = SqlHelper.ExecuteUpdate(cmd);
                        } // if(inStatus == (byte)NotificationSent.Statuses.Sent || inStatus == (byte)NotificationSent.Statuses.Responded)
                        else
                        {
                            // Every other allowed status can only move the status upward and never
                            // replaces a current status of 5, 6, 17 or 18. With an allowed
                            // inStatus of value n, a row currently below n moves to n unless it
                            // holds one of those four values. A row at n or above stays as it is.
                            cmd.CommandText = @"Update [dbo].[NotificationSent] Set [Status]=@Status Where [SeqNum]=@SeqNum And [Status] < @Status  And [Status] Not In (5,6,17,18) ";
                            cmd.Parameters.AddWithValue("@Status", inStatus);
                            cmd.Parameters.AddWithValue("@SeqNum", recordSeqNum);

                            result = SqlHelper.ExecuteUpdate(cmd);
                        } // // if(inStatus == (byte)NotificationSent.Statuses.Sent || inStatus == (byte)NotificationSent.Statuses.Responded)
                    }
                } // try
                catch (Exception ex)
                {
                    LOG.Error(ex, "Update Error");
                    result = false;
                }
            } // if(validNewStatusList.Contains(inStatus))
            else
            {
                LOG.Error("Parameter inStatus was not valid. inStatus = {0}", inStatus);
                result = false;
            } // if(validNewStatusList.Contains(inStatus))

            return result;
        }

        public override string ToString()
        {
            return _messageSid;
        }

        /// <summary>
        /// Two messages are equal when their message SIDs match by ordinal string comparison,
        /// ignoring every other field; GetHashCode hashes the same SID, so the two stay consistent
        /// in hash-based collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && (obj is SmsMessage)
                && ((SmsMessage)obj).MessageSID == _messageSid;
        }

        public override int GetHashCode()
        {
            return _messageSid.GetHashCode();
        }
    }
}
