using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Zenlavo.Communication.MicrosoftSync.Common;
using Zenlavo.Http.Rest;
using Zenlavo.JsonModel;
using Zenlavo.JsonModel.Converters;
using SyncCommon = Zenlavo.Communication.MicrosoftSync.Common;

namespace Zenlavo.Communication.MicrosoftSync.Graph.Mail
{
    /***
     *  https://docs.microsoft.com/en-us/graph/api/resources/message?view=graph-rest-1.0
     */
    [JsonObject]
    public class Message
    {
        //<summary>Logger for this class</summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Message).FullName);

        /// <summary>
        /// The permission scope needed to call the send endpoint. It is a public static field that
        /// is not readonly, so any caller can reassign it for the whole process.
        /// </summary>
        public static string SCOPE = "Mail.Send";

        //<summary>The Bcc: recipients for the message.</summary>
        private List<Recipient> _bccRecipients;

        //<summary>The body of the message. It can be in HTML or text format. Find out about safe HTML in a message body.</summary>
        private ItemBody _itemBody;

        //<summary>The first 255 characters of the message body. It is in text format.</summary>
        private string _bodyPreview;

        //<summary>The categories associated with the message.</summary>
        private List<string> _categories;

        //<summary>The Cc: recipients for the message.</summary>
        private List<Recipient> _ccRecipients;

        //<summary>The version of the message.</summary>
        private string _changeKey;

        //<summary>The ID of the conversation the email belongs to.</summary>
        private string _conversationId;

        //<summary>The date and time the message was created.</summary>
        private DateTime? _createdDateTime;

        //<summary>The flag value that indicates the status, start date, due date, or completion date for the message.</summary>
        private FollowupFlag _flag;
        
        //<summary>Identifies the sender of the message.</summary>
        private Recipient _from;

        //<summary>Indicates whether the message has attachments.</summary>
        private bool _hasAttachments;

        //<summary>The message ID.</summary>
        private string _id;

        //<summary>The importance of the message: low, normal, high.</summary>
        private SyncCommon.Importance _importance;

        //<summary>The classification of the message for the user, based on inferred relevance or importance, or on an explicit override</summary>
        private InferenceClassification _inferenceClassification;

        /// <summary>
        /// Deserialized like the other fields but not exposed through any property, so it is never
        /// written back out when the message is serialized.
        /// </summary>
        private List<InternetMessageHeader> _internetMessageHeaders;

        //<summary>The message ID in the format specified by RFC2822.</summary>
        private string _internetMessageId;

        //<summary>Indicates whether a read receipt is requested for the message.</summary>
        private bool _isDeliveryReceiptRequested;

        //<summary>Indicates whether the message has been sent. This property is set to true when the message is sent, or to false when the message is saved. Read-only.</summary>
        private bool _isDraft;

        //<summary>Indicates whether the message has been read.</summary>
        private bool _isRead;

        //<summary>Indicates whether a read receipt is requested for the message.</summary>
        private bool _isReadReceiptRequested;

        //<summary>The date and time the message was changed.</summary>
        private DateTime? _lastModifiedDateTime;

        //<summary>The unique identifier for the parent mailFolder of the message.</summary>
        private string _parentFolderId;

        //<summary>The date and time the message arrived in the mailbox.</summary>
        private DateTime? _receivedDateTime;

        //<summary>Indicates the account that the message should be replied to.</summary>
        private List<Recipient> _replyTo;

        //<summary>The account that is actually used to generate the message. In most cases, this value is the same as the from property.</summary>
        private Recipient _sender;

        //<summary>The date and time the message was sent.</summary>
        private DateTime? _sentDateTime;

        //<summary>The subject of the message.</summary>
        private string _subject;

        //<summary>The To: recipients for the message.</summary>
        private List<Recipient> _toRecipients;

        //<summary>Only returned when calling the Get message API, using the uniqueBody property, or using $select=uniqueBody. The part of the body of the message that is unique to the current message.</summary>
        private ItemBody _uniqueBody;

        //<summary>The URL to open the message in Outlook Web App.You can append an ispopout string to the end of the web link to open the message in a pop-out window.</summary>
        private string _webLink;

        //<summary>The fileAttachment and itemAttachment attachments for the message.</summary>
        private List<FileAttachment> _attachments;


        /// <summary>
        /// Public so callers can build an empty message, and also marked as the deserializer's
        /// constructor. Every collection starts non-null, so a constructed message serializes as
        /// empty arrays rather than omitting those fields.
        /// </summary>
        [JsonConstructor]
        public Message()
        {
            _bccRecipients = new List<Recipient>();
            // Body, flag, sender and the dates stay null here; NullValueHandling.Ignore then drops
            // them from the request body when they are not set.
            _itemBody = null;
            _bodyPreview = "";
            _categories = new List<string>();
            _ccRecipients = new List<Recipient>();
            _changeKey = "";
            _conversationId = "";
            _createdDateTime = null;
            _flag = null;
            _from = null;
            _hasAttachments = false;
            _id = "";
            // Importance and InferenceClassification defaults match the fallbacks given to their
            // ZenlavoEnumConverter attributes.
            _importance = SyncCommon.Importance.Normal;
            _inferenceClassification = InferenceClassification.other;
            _internetMessageHeaders = new List<InternetMessageHeader>();
            _internetMessageId = "";
            _isDeliveryReceiptRequested = false;
            _isDraft = false;
            _isRead = false;
            _isReadReceiptRequested = false;
            _lastModifiedDateTime = null;
            _parentFolderId = "";
            _receivedDateTime = null;
            _replyTo = new List<Recipient>();
            _sender = null;
            _sentDateTime = null;
            _subject = "";
            _toRecipients = new List<Recipient>();
            _uniqueBody = null;
            _webLink = "";
            _attachments = new List<FileAttachment>();
        }

        //<summary>Initializes a simple message for sending</summary>
        public Message(string fromAddress, List<string> toList, List<string> ccList, List<string> bccList, string subject, string message, List<string> attachmentList, bool asHtml) : this()
        {
            // The from address is wrapped even when it is null or empty; whatever Recipient does
            // with that value is sent unchanged.
            _from = new Recipient(fromAddress);
            
            // A null list leaves that recipient list empty rather than throwing. Duplicate
            // addresses are kept as separate recipients, in list order.
            if(toList != null)
            {
                foreach(string to in toList)
                {
                    _toRecipients.Add(new Recipient(to));
                }
            }

            if(ccList != null)
            {
                foreach(string cc in ccList)
                {
                    _ccRecipients.Add(new Recipient(cc));
                }
            }

            if(bccList != null)
            {
                foreach(string bcc in bccList)
                {
                    _bccRecipients.Add(new Recipient(bcc));
                }
            }

            // Each entry is handed to FileAttachment as a string. One that cannot be handled there
            // will throw out of this constructor, because the loop has no catch.
            if(attachmentList != null)
            {
                foreach(string att in attachmentList)
                {
                    _attachments.Add(new FileAttachment(att));
                }
            }

            // Subject and body are set last. A null subject is then dropped from the JSON, so the
            // message is sent without a subject field.
            _subject = subject;
            // asHtml only picks the body type. Whether unsafe HTML survives sending is controlled
            // separately, by the allowUnsafeHtml argument of Send.
            _itemBody = new ItemBody(asHtml ? BodyType.HTML : BodyType.Text, message);
        }


        #region Properties
        /// <summary>The Bcc: recipients for the message.</summary>
        [JsonProperty(PropertyName = "bccRecipients", NullValueHandling = NullValueHandling.Ignore)]
        public List<Recipient> BBCRecipients
        {
            get { return _bccRecipients; }
            private set { _bccRecipients = value; }
        }

        /// <summary>The body of the message. It can be in HTML or text format. Find out about safe HTML in a message body.</summary>
        [JsonProperty(PropertyName = "body", NullValueHandling = NullValueHandling.Ignore)]
        public ItemBody ItemBody
        {
            get { return _itemBody; }
            set { _itemBody = value; }
        }

        /// <summary>The first 255 characters of the message body. It is in text format.</summary>
        [JsonProperty(PropertyName = "bodyPreview", NullValueHandling = NullValueHandling.Ignore)]
        public string BodyPreview
        {
            get { return _bodyPreview; }
            private set { _bodyPreview = value; }
        }

        /// <summary>The categories associated with the message.</summary>
        [JsonProperty(PropertyName = "categories", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Categories
        {
            get { return _categories; }
            private set { _categories = value; }
        }

        /// <summary>The Cc: recipients for the message.</summary>
        [JsonProperty(PropertyName = "ccRecipients", NullValueHandling = NullValueHandling.Ignore)]
        public List<Recipient> CCRecipients
        {
            get { return _ccRecipients; }
            private set { _ccRecipients = value; }
        }

        /// <summary>The version of the message.</summary>
        [JsonProperty(PropertyName = "changeKey", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeKey
        {
            get { return _changeKey; }
            private set { _changeKey = value; }
        }

        /// <summary>The ID of the conversation the email belongs to.</summary>
        [JsonProperty(PropertyName = "conversationId", NullValueHandling = NullValueHandling.Ignore)]
        public string ConversationId
        {
            get { return _conversationId; }
            private set { _conversationId = value; }
        }

        /// <summary>The date and time the message was created.</summary>
        [JsonProperty(PropertyName = "createdDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CreatedDateTime
        {
            get { return _createdDateTime; }
            private set { _createdDateTime = value; }
        }
        
        /// <summary>The flag value that indicates the status, start date, due date, or completion date for the message.</summary>
        [JsonProperty(PropertyName = "flag", NullValueHandling = NullValueHandling.Ignore)]
        public FollowupFlag Flag
        {
            get { return _flag; }
            private set { _flag = value; }
        }

        /// <summary>Identifies the sender of the message.</summary>
        [JsonProperty(PropertyName = "from", NullValueHandling = NullValueHandling.Ignore)]
        public Recipient From
        {
            get { return _from; }
            private set { _from = value; }
        }

        /// <summary>Indicates whether the message has attachments.</summary>
        [JsonProperty(PropertyName = "hasAttachments", NullValueHandling = NullValueHandling.Ignore)]
        public bool HasAttachments
        {
            get { return _hasAttachments; }
            set { _hasAttachments = value; }
        }

        /// <summary>The message ID.</summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        /// <summary>The importance of the message: low, normal, high.</summary>
        [JsonProperty(PropertyName = "importance", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoEnumConverter), SyncCommon.Importance.Normal)]
        public SyncCommon.Importance Importance
        {
            get { return _importance; }
            private set { _importance = value; }
        }

        /// <summary>The classification of the message for the user, based on inferred relevance or importance, or on an explicit override</summary>
        [JsonProperty(PropertyName = "inferenceClassification", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(ZenlavoEnumConverter), InferenceClassification.other)]
        public InferenceClassification InferenceClassification
        {
            get { return _inferenceClassification; }
            private set { _inferenceClassification = value; }
        }

        /// <summary>The message ID in the format specified by RFC2822.</summary>
        [JsonProperty(PropertyName = "internetMessageId", NullValueHandling = NullValueHandling.Ignore)]
        public string InternetMessageId
        {
            get { return _internetMessageId; }
            private set { _internetMessageId = value; }
        }

        /// <summary>Indicates whether a read receipt is requested for the message.</summary>
        [JsonProperty(PropertyName = "isDeliveryReceiptRequested", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsDeliveryReceiptRequested
        {
            get { return _isDeliveryReceiptRequested; }
            private set { _isDeliveryReceiptRequested = value; }
        }

        /// <summary>Indicates whether the message has been sent. This property is set to true when the message is sent, or to false when the message is saved. Read-only.</summary>
        [JsonProperty(PropertyName = "isDraft", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsDraft
        {
            get { return _isDraft; }
            private set { _isDraft = value; }
        }

        /// <summary>Indicates whether the message has been read.</summary>
        [JsonProperty(PropertyName = "isRead", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRead
        {
            get { return _isRead; }
            private set { _isRead = value; }
        }

        /// <summary>Indicates whether a read receipt is requested for the message.</summary>
        [JsonProperty(PropertyName = "isReadReceiptRequested", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsReadReceiptRequested
        {
            get { return _isReadReceiptRequested; }
            private set { _isReadReceiptRequested = value; }
        }

        /// <summary>The date and time the message was changed.</summary>
        [JsonProperty(PropertyName = "lastModifiedDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModifiedDateTime
        {
            get { return _lastModifiedDateTime; }
            private set { _lastModifiedDateTime = value; }
        }

        /// <summary>The unique identifier for the parent mailFolder of the message.</summary>
        [JsonProperty(PropertyName = "parentFolderId", NullValueHandling = NullValueHandling.Ignore)]
        public string ParentFolderId
        {
            get { return _parentFolderId; }
            private set { _parentFolderId = value; }
        }

        /// <summary>The date and time the message arrived in the mailbox.</summary>
        [JsonProperty(PropertyName = "receivedDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ReceivedDateTime
        {
            get { return _receivedDateTime; }
            private set { _receivedDateTime = value;  }
        }

        /// <summary>Indicates the account that the message should be replied to.</summary>
        [JsonProperty(PropertyName = "replyTo", NullValueHandling = NullValueHandling.Ignore)]
        public List<Recipient> ReplyTo
        {
            get { return _replyTo; }
            private set { _replyTo = value; }
        }

        /// <summary>The account that is actually used to generate the message. In most cases, this value is the same as the from property.</summary>
        [JsonProperty(PropertyName = "sender", NullValueHandling = NullValueHandling.Ignore)]
        public Recipient Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>The date and time the message was sent.</summary>
        [JsonProperty(PropertyName = "sentDateTime", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? SentDateTime
        {
            get { return _sentDateTime; }
            private set { _sentDateTime = value; }
        }

        /// <summary>The subject of the message.</summary>
        [JsonProperty(PropertyName = "subject", NullValueHandling = NullValueHandling.Ignore)]
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>The To: recipients for the message.</summary>
        [JsonProperty(PropertyName = "toRecipients", NullValueHandling = NullValueHandling.Ignore)]
        public List<Recipient> ToRecipients
        {
            get { return _toRecipients; }
            private set { _toRecipients = value; }
        }

        /// <summary>Only returned when calling the Get message API, using the uniqueBody property, or using $select=uniqueBody. The part of the body of the message that is unique to the current message.</summary>
        [JsonProperty(PropertyName = "uniqueBody", NullValueHandling = NullValueHandling.Ignore)]
        public ItemBody UniqueBody
        {
            get { return _uniqueBody; }
            private set { _uniqueBody = value; }
        }

        /// <summary>The URL to open the message in Outlook Web App.You can append an ispopout string to the end of the web link to open the message in a pop-out window.</summary>
        [JsonProperty(PropertyName = "webLink", NullValueHandling = NullValueHandling.Ignore)]
        public string WebLink
        {
            get { return _webLink; }
            private set { _webLink = value; }
        }

        /// <summary>The fileAttachment and itemAttachment attachments for the message.</summary>
        [JsonProperty(PropertyName = "attachments", NullValueHandling = NullValueHandling.Ignore)]
        public List<FileAttachment> Attachments
        {
            get { return _attachments; }
            private set { _attachments = value; }
        }
        #endregion

        #region Functions
        /// <summary>Performs an action to send the message</summary>
        public bool Send(MSOauthToken token, bool saveToSentItems, bool allowUnsafeHtml)
        {
            // Returns true only when the service answers 202 Accepted. Any other status, or any
            // exception, yields false, and this overload discards the exception without logging
            // it.
            bool success = false;

            try
            {
                // saveToSentItems is added beside the "Message" wrapper as a sibling property,
                // giving a body like {"Message": {...}, "saveToSentItems": true}.
                Dictionary<string, Object> extraSerializableProps = new Dictionary<string, Object>();
                extraSerializableProps.Add("saveToSentItems", saveToSentItems);

                MSEndpointRequest request = new MSEndpointRequest(token,
                                                                 HttpMethod.POST,
                                                                 SyncCommon.Constants.BASE_URL_GRAPH + "/me/sendMail",
                                                                 JsonHelper.SerializeWithProperty("Message", this, extraSerializableProps),
                                                                 true);
                request.ContentType = "application/json";    

                if (allowUnsafeHtml)
                {
                    // Without this Prefer header the service may alter HTML in the body before
                    // sending; the header asks it to keep the markup as given.
                    request.ExtraHeaders.Add("Prefer", "outlook.allow-unsafe-html");
                }

                // The send endpoint answers with 202, not 200, so success is tested against
                // Accepted alone.
                if (request.Send().StatusCode == HttpStatusCode.Accepted)
                {
                    success = true;
                }
            }
            catch(Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns an empty string for a message that was built locally and never received from the
        /// service.
        /// </summary>
        public override string ToString()
        {
            return _id;
        }

        /// <summary>
        /// Identity rests on the service Id alone. Any two locally built messages both have Id "",
        /// so they compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Message && ((Message)obj).Id == _id;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares. It throws if deserialization set the Id to an
        /// explicit null.
        /// </summary>
        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }
        #endregion

        #region Static Functions
        /// <summary>Builds a simple message and sends it using the microsoft graph API</summary>
        public static bool Send(MSOauthToken token, string fromEmail, List<string> toList, List<string> ccList, List<string> bccList, string subject, string message, List<string> attachmentList, bool asHtml, bool allowUnsafeHtml)
        {
            // Builds the message with the constructor's null handling, then uses the static
            // overload. That overload sends no saveToSentItems and logs failures.
            Message msg = new Message(fromEmail, toList, ccList, bccList, subject, message, attachmentList, asHtml);
            return Send(token, msg, allowUnsafeHtml);
        }

        public static bool Send(MSOauthToken token, Message mailMessage, bool allowUnsafeHtml)
        {
            bool success = false;

            try
            {
                // The extra properties are null here, so only the "Message" wrapper is serialized
                // and saveToSentItems is left to the service default.
                MSEndpointRequest request = new MSEndpointRequest(token,
                                                                  HttpMethod.POST,
                                                                  SyncCommon.Constants.BASE_URL_GRAPH + "/me/sendMail",
                                                                  JsonHelper.SerializeWithProperty("Message", mailMessage, null),
                                                                  true);
                request.ContentType = "application/json";

                if (allowUnsafeHtml)
                {
                    request.ExtraHeaders.Add("Prefer", "outlook.allow-unsafe-html");
                }

                if (request.Send().StatusCode == HttpStatusCode.Accepted)
                {
                    success = true;
                }
            }
            catch (Exception ex)
            {
                // Unlike the instance Send, this overload logs the exception before returning
                // false.
                success = false;
                LOG.Error(ex, "Microsoft.Graph.Mail.Message.Send Error");
            }

            return success;
        }
        #endregion
    }
}
