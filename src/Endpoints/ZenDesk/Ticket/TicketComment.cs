/*
 * Holds a ticket comment for JSON binding: its type string, plain and HTML bodies, public flag,
 * author and attachment list. Type, Body, HtmlBody, AuthorId and Attachments have no setters, so
 * once an object is built only IsPublic can change. The two-argument constructor is the only way a
 * body gets in.
 */
using Newtonsoft.Json;
using Zenlavo.Endpoints.ZenDesk.Core;
using System;
using System.Collections.Generic;

namespace Zenlavo.Endpoints.ZenDesk.Ticket
{
    public class TicketComment : ZObject
    {
        private string _type;
        private string _body;
        private string _htmlBody;
        private bool _isPublic;
        private long _authorId;
        private List<Attachment> _attachments;

        /// <summary>
        /// New comments default to public, with type Comment and an empty attachment list.
        /// </summary>
        public TicketComment()
        {
            this._type = "Comment";
            this._body = "";
            this._htmlBody = "";
            this._isPublic = true;
            this._authorId = 0;
            this._attachments = new List<Attachment>();
        }

        /// <summary>
        /// Example: new TicketComment("Printer offline", false) gives a private comment with that
        /// body and an empty HtmlBody.
        /// </summary>
        public TicketComment(string body, bool isPublic)
            : this()
        {
            this._isPublic = isPublic;
            this._body = body;
        }

        [JsonProperty(PropertyName = "type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type
        {
            get { return this._type; }
        }

        [JsonProperty(PropertyName = "body", NullValueHandling = NullValueHandling.Ignore)]
        public string Body
        {
            get { return this._body; }
        }

        [JsonProperty(PropertyName = "html_body", NullValueHandling = NullValueHandling.Ignore)]
        public string HtmlBody
        {
            get { return this._htmlBody; }
        }

        [JsonProperty(PropertyName = "public", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsPublic
        {
            get { return this._isPublic; }
            set { this._isPublic = value; }
        }

        /// <summary>
        /// JsonIgnore removes author_id from JSON in both directions, and with no setter the author
        /// stays 0.
        /// </summary>
        [JsonProperty(PropertyName = "author_id", NullValueHandling = NullValueHandling.Ignore)]
        [JsonIgnore]
        public long AuthorId
        {
            get { return this._authorId; }
        }

        [JsonProperty(PropertyName = "attachments", NullValueHandling = NullValueHandling.Ignore)]
        public List<Attachment> Attachments
        {
            get { return this._attachments; }
        }
        #region "Standard Overrides"

        /// <summary>
        /// Always returns the fixed text Comment rather than the body.
        /// </summary>
        public override string ToString()
        {
            return "Comment";
        }

        #endregion
    }
}
