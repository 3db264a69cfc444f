/*
 * Holds one communication record, such as a comment, remark, attachment, contact, PDF history
 * entry, order tracking entry or interoffice mail, tied to a row of a related table. The
 * parameterless constructor sets every string to empty, the enums to Unknown and the dates to
 * null. The other two constructors chain to it and then fill fields. One builds a new comment from
 * a file code and its additional info. The other reads a query row, where column 0 picks the kind
 * and the hint arguments fill in a missing related table or ID. ToString gives the kind name, plus
 * readable text for comments and remarks.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Communication.Center
{
    public class Communication
    {
        public Communication()
        {
            SeqNum = "";
            CommunicationType = CommunicationType.Unknown;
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

        /// <summary>
        /// Calls ToUpper on additionalInfo, so it must not be null. The uppercased value both
        /// becomes AdditionalInfo and is passed to Comments.GetCommentType to derive Type.
        /// </summary>
        internal Communication(FileCode fileCode, SourceDestinationTable relatedTable, string additionalInfo, int recordSeqNum)
            : this()
        {
            SeqNum = "";
            CommunicationType = CommunicationType.Comment;
            RelatedTable = relatedTable;
            RelatedTableID = recordSeqNum;
            Type = Comments.GetCommentType(fileCode, additionalInfo.ToUpper());
            Detail1 = "";
            Detail2 = "";
            Detail3 = "";
            Detail4 = "";
            Detail5 = "";
            AdditionalInfo = additionalInfo.ToUpper();
            Thumbnail = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Expects columns in this order: 0 source kind, 1 SeqNum, 2 table code byte, 3 related ID,
        /// 4 additional info, 5 to 9 details, 10 to 13 audit fields, 14 thumbnail. String columns
        /// are read with GetString, which throws on a database null, so only columns 11 and 13 may
        /// be null.
        /// </summary>
        internal Communication(SqlDataReader rs, FileCode fileCode,
            SourceDestinationTable relatedTableHint, int relatedTableIdHint)
            : this()
        {
            SeqNum = rs.GetString(1);

            // A table code that maps to Unknown falls back to the caller's hint.
            RelatedTable = SourceDestinationHelper.Get(rs.GetByte(2));
            if (RelatedTable == SourceDestinationTable.Unknown)
            {
                RelatedTable = relatedTableHint;
            }

            RelatedTableID = rs.GetInt32(3);
            // For example, a row ID of 0 with a hint of 42 gives RelatedTableID 42.
            if (RelatedTableID == 0)
            {
                RelatedTableID = relatedTableIdHint;
            }

            Detail1 = rs.GetString(5).Trim();
            Detail2 = rs.GetString(6).Trim();
            Detail3 = rs.GetString(7).Trim();
            Detail4 = rs.GetString(8).Trim();
            Detail5 = rs.GetString(9).Trim();
            InsertedBy = rs.GetString(10);
            InsertedDateTime = SqlHelper.GetNullableDate(rs, 11);
            LastChangedBy = rs.GetString(12);
            LastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);

            // Only the attachment case uses this value, and only by copying it into Detail2. The
            // Thumbnail property stays empty.
            var thumbnail = rs.GetString(14).Trim();

            var additionalInfo = rs.GetString(4);

            // A kind not listed here keeps CommunicationType Unknown and Type and AdditionalInfo
            // empty, while the details and audit fields are still filled.
            switch (rs.GetString(0))
            {
                case "comments":
                    CommunicationType = CommunicationType.Comment;
                    // AdditionalInfo is stored only for comments. The other kinds copy the raw
                    // column into Type instead.
                    AdditionalInfo = additionalInfo.ToUpper();
                    Type = Comments.GetCommentType(fileCode, AdditionalInfo);
                    // These checks run after the hint fallback, so the matching comments end with
                    // RelatedTableID 0 even when a hint was given.
                    if (fileCode == FileCode._029 && AdditionalInfo.StartsWith("POSTANDARD"))
                    {
                        RelatedTableID = 0;
                    }
                    else if (fileCode == FileCode._074 && AdditionalInfo == "BS")
                    {
                        // bill of sale
                        RelatedTableID = 0;
                    }

                    break;

                case "cmnotes":
                    CommunicationType = CommunicationType.Remark;
                    Type = additionalInfo;
                    break;

                case "rfmspict":
                    CommunicationType = CommunicationType.Attachment;
                    // A blank thumbnail leaves the Detail2 value read from column 6 unchanged.
                    if (!string.IsNullOrWhiteSpace(thumbnail)) Detail2 = thumbnail;
                    Type = additionalInfo;
                    break;

                case "cmcntcts":
                    CommunicationType = CommunicationType.Contact;
                    Type = additionalInfo;
                    break;

                case "pdfhistory":
                    CommunicationType = CommunicationType.PDFHistory;
                    Type = additionalInfo;
                    break;

                case "ordertracking":
                    CommunicationType = CommunicationType.OrderTracking;
                    Type = additionalInfo;
                    break;

                case "rfmsmail":
                    CommunicationType = CommunicationType.InterofficeMail;
                    // The column text is converted to an int, with 1 passed to ConvertType, then
                    // mapped to a priority flag whose text becomes Type.
                    var priority = ZenlavoMailPriorityHelper.ToFlag(additionalInfo.ConvertType<int>(1));
                    Type = priority.EnumToString();
                    // A blank subject in Detail1 is replaced so that mail always shows a subject.
                    if (string.IsNullOrWhiteSpace(Detail1)) Detail1 = "No Subject";
                    break;
            } // switch
        }

        /// <summary>communication number</summary>
        public string SeqNum { get; private set; }

        public CommunicationType CommunicationType { get; private set; }

        /// <summary>related record type</summary>
        public SourceDestinationTable RelatedTable { get; private set; }

        /// <summary>related filecode record id</summary>
        public int RelatedTableID { get; private set; }

        /// <summary>
        /// Type, Detail4 and Detail5 have internal setters, so other code in the assembly can
        /// change them after construction. The other properties are fixed once a constructor
        /// finishes.
        /// </summary>
        public string Type { get; internal set; }
        public string Detail1 { get; private set; }
        public string Detail2 { get; private set; }
        public string Detail3 { get; private set; }
        public string Detail4 { get; internal set; }
        public string Detail5 { get; internal set; }

        public string AdditionalInfo { get; private set; }

        public string Thumbnail { get; private set; }
        public string InsertedBy { get; private set; }
        public System.DateTime? InsertedDateTime { get; private set; }
        public string LastChangedBy { get; private set; }
        public System.DateTime? LastChangedDateTime { get; private set; }

        /// <summary>
        /// For a Remark whose Detail2 is "Call back", the result is the enum text followed by ":
        /// Call back". A Comment's Detail2 is first converted from RTF to plain text.
        /// </summary>
        public override string ToString()
        {
            var result = CommunicationType.EnumToString();

            if (CommunicationType == CommunicationType.Comment)
            {
                result += ": " + RtfHelper.RtfToText(Detail2);
            }

            if (CommunicationType == CommunicationType.Remark)
            {
                result += ": " + Detail2;
            }

            return result;
        }
    }
}
