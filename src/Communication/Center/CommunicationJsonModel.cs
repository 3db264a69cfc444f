/*
 * Converts communication records, comments and attachments into one flat JSON shape, and turns
 * edited comment JSON back into a Comments model. The Communication constructor rewrites fields by
 * type: RTF notes become HTML, interoffice mail becomes escaped preformatted text, file
 * attachments get a full path and thumbnail, and PDF history and order tracking codes become
 * display strings. PDF history also reads the stored PDF from the database to build a thumbnail.
 * GetModel reverses only the comment path, and the static ToJsonModel overloads convert whole
 * lists or type-grouped dictionaries.
 */
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace Zenlavo.Communication.Center
{
    [JsonObject]
    public class CommunicationJsonModel
    {
        /// <summary>
        /// Empty strings and null dates mean that deserialized instances, and those built from a
        /// comment or attachment, start with no null strings. The Communication constructor does
        /// not chain here, so with a null argument its strings stay null and its enums take their
        /// zero value.
        /// </summary>
        [JsonConstructor]
        public CommunicationJsonModel()
        {
            CommunicationType = CommunicationType.Unknown;
            SeqNum = "";
            RelatedTable = SourceDestinationTable.Unknown;
            RelatedTableID = 0;
            Type = "";
            Detail1 = "";
            Detail2 = "";
            Detail3 = "";
            Detail4 = "";
            Detail5 = "";
            AdditionalInfo = "";
            Thumbnail = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        public CommunicationJsonModel(Communication communication)
        {
            if (communication != null)
            {
                CommunicationType = communication.CommunicationType;
                SeqNum = communication.SeqNum;
                RelatedTable = communication.RelatedTable;
                RelatedTableID = communication.RelatedTableID;
                Type = communication.Type;
                Detail1 = communication.Detail1;
                Detail2 = communication.Detail2;
                Detail3 = communication.Detail3;
                Detail4 = communication.Detail4;
                Detail5 = communication.Detail5;
                AdditionalInfo = communication.AdditionalInfo;
                Thumbnail = communication.Thumbnail;
                InsertedBy = communication.InsertedBy;
                InsertedDateTime = communication.InsertedDateTime;
                LastChangedBy = communication.LastChangedBy;
                LastChangedDateTime = communication.LastChangedDateTime;

                if (communication.CommunicationType == CommunicationType.Comment)                   //converting rtf to html text as needed
                {
                    Detail2 = RtfHelper.RtfToHtml(Detail2);
                }

                if (communication.CommunicationType == CommunicationType.InterofficeMail)
                {
                    // HTML-encoding makes the mail body show as literal text instead of markup,
                    // and the pre element keeps its line breaks and spacing; for example, "a<b"
                    // becomes "<pre>a&lt;b</pre>".
                    Detail2 = "<pre>" + System.Net.WebUtility.HtmlEncode(Detail2) + "</pre>";
                }

                // A Detail2 that starts with "http" or "www", in any letter case, is treated as a
                // link and left alone. Anything else is a file name resolved under the configured
                // attachment directory, and the thumbnail is built from that full path.
                // Path.Combine returns Detail2 unchanged when it is already rooted.
                if (communication.CommunicationType == CommunicationType.Attachment &&
                   !(Detail2.ToLower().StartsWith("http") || Detail2.ToLower().StartsWith("www")))
                {
                    Detail2 = Path.Combine(DbLogon.SystemConfiguration.CommonSettings.AttachmentDirectory, Detail2);
                    Thumbnail = ThumbnailHelper.Get(Detail2, 152, 152);
                }

                if (communication.CommunicationType == CommunicationType.PDFHistory)
                {
                    // Detail3 holds a numeric source code; text that fails to convert falls back
                    // to 0 before it is turned into its display string.
                    Detail3 = SourceDestinationHelper.SourceToString(Utilities.ConvertType<byte>(Detail3, 0));

                    string pdf = null;
                    // Looks up the stored PDF text by this row's SeqNum. The NOLOCK hint reads
                    // without waiting on writers' locks, so it may see uncommitted data, and a
                    // null or blank result skips the thumbnail.
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = @"SELECT [PDF] FROM [dbo].[PDFHistory] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);

                        pdf = cmd.ExecuteScalar<string>();
                    }

                    if (!string.IsNullOrWhiteSpace(pdf))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The text is written into memory and flushed so the buffered
                            // characters reach the stream; without the Flush the stream would
                            // still be empty. It is then rewound to position 0 so that reading
                            // starts at the first byte.
                            using (StreamWriter sw = new StreamWriter(ms))
                            {
                                sw.Write(pdf);
                                sw.Flush();

                                ms.Position = 0;

                                Thumbnail = ThumbnailHelper.Get(ms, "pdf", 152, 152);
                            }
                        }
                    }
                }

                if (communication.CommunicationType == CommunicationType.OrderTracking)
                {
                    // Detail2 and Detail4 hold order-tracking codes, and Detail3 and Detail5 hold
                    // source codes. Each is converted with ConvertType<byte>, falling back to 0,
                    // and replaced by its display string.
                    Detail2 = OrderTrackingSourceDestinationHelpter.OrderTrackingToString(Utilities.ConvertType<byte>(Detail2, 0));
                    Detail3 = SourceDestinationHelper.SourceToString(Utilities.ConvertType<byte>(Detail3, 0));
                    Detail4 = OrderTrackingSourceDestinationHelpter.OrderTrackingToString(Utilities.ConvertType<byte>(Detail4, 0));
                    Detail5 = SourceDestinationHelper.SourceToString(Utilities.ConvertType<byte>(Detail5, 0));
                }
            }
        }
        /// <summary>
        /// Builds a note view from a stored comment. Only Detail2 is filled, with the RTF buffer
        /// converted to HTML, and the caller supplies the related table, record ID and type; a null
        /// comment leaves the defaults.
        /// </summary>
        public CommunicationJsonModel(SourceDestinationTable relatedTable, int relatedTableId, string type, Comments comment) : this()
        {
            if (comment != null)
            {
                CommunicationType = CommunicationType.Comment;
                SeqNum = comment.SeqNum.ToString();
                RelatedTable = relatedTable;
                RelatedTableID = relatedTableId;
                Type = type;
                Detail2 = RtfHelper.RtfToHtml(comment.CommentBuffer);
                AdditionalInfo = comment.AddlInfo;
                InsertedBy = comment.InsertedBy;
                InsertedDateTime = comment.InsertedDateTime;
                LastChangedBy = comment.LastChangedBy;
                LastChangedDateTime = comment.LastChangedDateTime;
            }
        }
        /// <summary>
        /// The related table comes from the attachment provider's picture group, not from a
        /// parameter. A non-blank Path wins over Url, and only a path gets a thumbnail, so URL
        /// attachments keep an empty Thumbnail.
        /// </summary>
        public CommunicationJsonModel(int relatedTableId, Attachment attachment) : this()
        {
            if (attachment != null)
            {
                SeqNum = attachment.SeqNum.ToString();
                CommunicationType = CommunicationType.Attachment;
                RelatedTable = SourceDestinationHelper.Get(attachment.Provider.AttachmentPictureGroup);
                RelatedTableID = relatedTableId;
                Detail1 = attachment.Description;
                if (!string.IsNullOrWhiteSpace(attachment.Path))
                {
                    Detail2 = attachment.Path;
                    Thumbnail = ThumbnailHelper.Get(attachment.Path, 152, 152);
                }
                else
                {
                    Detail2 = attachment.Url;
                }

                // Audit fields come from the first matching ZENLAVOPict row; when no row exists
                // they keep their empty-string and null defaults.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"SELECT [InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],[CodedString]
                                  FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", attachment.SeqNum);
                    using (SqlDataReader sqlDataReader = cmd.ExecuteReader())
                    {
                        if (sqlDataReader.Read())
                        {
                            InsertedBy = sqlDataReader.GetString(0);
                            InsertedDateTime = sqlDataReader.GetNullableDate(1);
                            LastChangedBy = sqlDataReader.GetString(2);
                            LastChangedDateTime = sqlDataReader.GetNullableDate(3);
                        }
                    }
                }
            }
        }

        [JsonProperty]
        public string SeqNum { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CommunicationType.Unknown)]
        public CommunicationType CommunicationType { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), SourceDestinationTable.Unknown)]
        public SourceDestinationTable RelatedTable { get; private set; }
        [JsonProperty]
        public int RelatedTableID { get; private set; }
        [JsonProperty]
        public string Type { get; private set; }
        [JsonProperty]
        public string Detail1 { get; private set; }
        [JsonProperty]
        public string Detail2 { get; private set; }
        [JsonProperty]
        public string Detail3 { get; private set; }
        [JsonProperty]
        public string Detail4 { get; private set; }
        [JsonProperty]
        public string Detail5 { get; private set; }
        [JsonProperty]
        public string AdditionalInfo { get; private set; }
        [JsonProperty]
        public string Thumbnail { get; private set; }
        [JsonProperty]
        public string InsertedBy { get; private set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; private set; }
        [JsonProperty]
        public string LastChangedBy { get; private set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; private set; }


        /// <summary>
        /// Reuses the stored comment when SeqNum parses to a non-zero number and Comments.Get finds
        /// it; otherwise it starts a new one, then copies the editable fields back. For example,
        /// SeqNum "42" loads comment 42, or a new comment that still gets SeqNum 42 if none exists.
        /// SeqNum "" or "abc" converts to 0 and yields a new comment with SeqNum 0.
        /// </summary>
        public Comments GetModel()
        {
            Comments comment = null;

            int seqnum = Utilities.ConvertType<int>(SeqNum, 0);
            if (string.IsNullOrWhiteSpace(SeqNum) || seqnum == 0)
            {
                comment = new Comments();
            }
            else
            {
                comment = Comments.Get(seqnum);
                if (comment == null)
                {
                    comment = new Comments();
                }
            }

            // Detail2 holds HTML in this model, so it is converted back to RTF for storage; blank
            // HTML stores an empty buffer.
            if (string.IsNullOrWhiteSpace(Detail2))
                comment.CommentBuffer = "";
            else
                comment.CommentBuffer = RtfHelper.HtmlToRtf(Detail2);
            // FileCode is recomputed from RelatedTable, so it replaces whatever FileCode the
            // loaded comment had.
            comment.FileCode = FileCodeHelper.ToFileCodeString(SourceDestinationHelper.GetFileCode(RelatedTable));
            comment.SeqNum = Utilities.ConvertType<int>(SeqNum, 0);
            comment.RecSeqNum = RelatedTableID;
            comment.AddlInfo = AdditionalInfo;

            return comment;
        }

        public override string ToString()
        {
            return Utilities.EnumToString(CommunicationType);
        }

        /// <summary>
        /// Puts each list under a fixed JSON key, one per supported type, and drops types without a
        /// key, such as Unknown. A null list stays a null entry, distinct from an empty list.
        /// Because each supported type maps to a distinct key, Add never meets a duplicate; mapping
        /// two types to one key would make it throw.
        /// </summary>
        public static Dictionary<string, List<CommunicationJsonModel>> ToJsonModel(Dictionary<CommunicationType, List<Communication>> comms)
        {
            Dictionary<string, List<CommunicationJsonModel>> jsonComms = new Dictionary<string, List<CommunicationJsonModel>>();
            string key;
            foreach (KeyValuePair<CommunicationType, List<Communication>> keyValue in comms)
            {
                key = null;
                switch (keyValue.Key)
                {
                    case CommunicationType.Contact:
                        key = "Contacts";
                        break;
                    case CommunicationType.Comment:
                        key = "Notes";
                        break;
                    case CommunicationType.Remark:
                        key = "Remarks";
                        break;
                    case CommunicationType.Attachment:
                        key = "Attachments";
                        break;
                    case CommunicationType.PDFHistory:
                        key = "PdfHistory";
                        break;
                    case CommunicationType.OrderTracking:
                        key = "OrderTracking";
                        break;
                    case CommunicationType.InterofficeMail:
                        key = "InterofficeMail";
                        break;
                }

                if (key != null)
                {
                    if (keyValue.Value != null)
                    {
                        jsonComms.Add(key, new List<CommunicationJsonModel>());
                        foreach (Communication comm in keyValue.Value)
                        {
                            jsonComms[key].Add(new CommunicationJsonModel(comm));
                        }
                    }
                    else
                    {
                        jsonComms.Add(key, null);
                    }
                }
            }

            return jsonComms;
        }

        /// <summary>
        /// A null input gives an empty list, never null, and each element goes through the
        /// type-specific conversion in the Communication constructor.
        /// </summary>
        public static List<CommunicationJsonModel> ToJsonModel(List<Communication> comms)
        {
            List<CommunicationJsonModel> jsonComms = new List<CommunicationJsonModel>();
            if (comms != null)
            {
                foreach (Communication comm in comms)
                {
                    jsonComms.Add(new CommunicationJsonModel(comm));
                }
            }

            return jsonComms;
        }
    }
}
