/*
 * Represents one row of a journal information grid, serialized to JSON for display. Four
 * constructors fill it: from a preliminary journal, from a posted journal row, or from a database
 * DataRow with or without lookup dictionaries. The constructors given dictionaries also resolve
 * the store, account and sub-account captions. In every case debits and credits are rounded to two
 * places and NetChange is debits minus credits. Print and PrintHeader lay out the same columns as
 * fixed-width text, and GetGroup turns a one-character cycle code into its numeric code.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.Model.GridDataSources
{
    [JsonObject]
    public class JournalInformationDataRow : ICommunicationsCounts
    {
        /// <summary>
        /// Sets the defaults the other constructors build on through this(). The Has flags start at
        /// -1, and AccountCodeCaption and SubAccountCodeCaption are left null.
        /// </summary>
        [JsonConstructor]
        public JournalInformationDataRow()
            : base() 
        {
            StoreCaptionLong = "";
            Store = 0;
            RowType = JournalInformationRowType.Unknown;
            AccountCode = "";
            AccountName = "";
            SubAccountCode = 0;
            InvoiceNumber = "";
            CheckNumber = "";
            TransactionDate = null;
            Description = "";
            Debits = 0.0;
            Credits = 0.0;
            BeginningBalance = 0.0;
            EndingBalance = 0.0;
            NetChange = 0.0;
            Comments = "";
            BatchNumber = 0;
            User = "";
            Group = "";
            HasNotes = -1;
            HasRemarks = -1;
            HasAttachments = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
        }
        
        /// <summary>
        /// Unlike the posted-journal constructor, this one takes AccountName from the source
        /// instead of the resolved caption, and it looks up the sub-account caption with Sub_Act's
        /// own text.
        /// </summary>
        public JournalInformationDataRow( PreliminaryJournal inPreliminaryJournal, Dictionary<int, StoreDisplay> storeDCT, Dictionary<string, string> actDct, Dictionary<string, string> subDCT )
            : this()
        {
            RowType = JournalInformationRowType.Journal;
            StoreCaptionLong = StoreResolver.ResolveDisplayStore( inPreliminaryJournal.Store_Loc, storeDCT, false ).StoreCaptionLong;
            Store = inPreliminaryJournal.Store_Loc;
            AccountCode = inPreliminaryJournal.Act_Code;
            AccountName = inPreliminaryJournal.AccountName;
            SubAccountCode = Convert.ToInt32( inPreliminaryJournal.Sub_Act );
            AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode( inPreliminaryJournal.Act_Code, actDct, false );
            SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode( inPreliminaryJournal.Act_Code, inPreliminaryJournal.Sub_Act.ToString(), subDCT );
            TransactionDate = inPreliminaryJournal.Trans_Date;
            CheckNumber = inPreliminaryJournal.Chk_Num;
            Description = inPreliminaryJournal.Description;
            InvoiceNumber = inPreliminaryJournal.Inv_Num;
            Debits = MathHelper.Round(inPreliminaryJournal.Debit,2);
            Credits = MathHelper.Round(inPreliminaryJournal.Credit,2);
            // Debit 150.25 with Credit 0 gives NetChange 150.25, and a credit-only row of 40 gives
            // -40.
            NetChange = MathHelper.Round( Debits - Credits, 2);
            Comments = inPreliminaryJournal.Comment;
            BatchNumber = inPreliminaryJournal.BatchNum;
            User = inPreliminaryJournal.InsertedBy;
            // GetGroup reduces the cycle to a numeric string, for example 65 for A.
            Group = GetGroup( inPreliminaryJournal._Cycle );         
        }

        public JournalInformationDataRow( JournalDataRow inJournal, Dictionary<int, StoreDisplay> storeDCT, Dictionary<string, string> actDct, Dictionary<string, string> subDCT )
            : this()
        {
            RowType = JournalInformationRowType.Journal;
            StoreCaptionLong = StoreResolver.ResolveDisplayStore( inJournal.Store_Loc, storeDCT, false ).StoreCaptionLong;
            Store = inJournal.Store_Loc;
            AccountCode = inJournal.Act_Code;
            AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode( inJournal.Act_Code, actDct, false );
            AccountName = AccountCodeCaption;
            SubAccountCode = Convert.ToInt32( inJournal.Sub_Act );
            SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode( inJournal.Act_Code, SubAccountCode.ToString(), subDCT ); 
            TransactionDate = inJournal.Trans_Date;
            CheckNumber = inJournal.Chk_Num;
            Description = inJournal.Description;
            InvoiceNumber = inJournal.Inv_Num;
            // The debit/credit split is read from a Model.Common.Journal built from the row, not
            // from the row directly.
            Model.Common.Journal journal = new Model.Common.Journal(inJournal);
            // Each side is assigned only when nonzero, so the other side keeps its default 0.0 and
            // NetChange still comes out right.
            if(journal.Debit != 0.0)
            {
                Debits = MathHelper.Round(journal.Debit,2);
            }
            if(journal.Credit != 0.0)
            {
                Credits = MathHelper.Round(journal.Credit,2);
            }
            NetChange = MathHelper.Round( Debits - Credits, 2);
            Comments = inJournal.Comment;
            BatchNumber = inJournal.BatchNum;
            User = inJournal.InsertedBy;
            Group = GetGroup( inJournal._Cycle );
            // Only this constructor copies an attachment flag; the others leave HasAttachments at
            // -1.
            HasAttachments = inJournal.HasAttachments;
        }

        public JournalInformationDataRow( DataRow inDataRow, Dictionary<int, StoreDisplay> storeDCT, Dictionary<string, string> actDct, Dictionary<string, string> subDCT )
            : this()
        {
            // DataType arrives as an integer and is mapped to the row type. Each column read
            // passes a default of 0, an empty string or null to ConvertType.
            RowType = JournalInformationRowTypeHelper.Get( (inDataRow[ "DataType" ]).ConvertType<int>(0) );
            Store = (inDataRow[ "Store" ]).ConvertType<int>(0);
            StoreCaptionLong = StoreResolver.ResolveDisplayStore( Store, storeDCT, false ).StoreCaptionLong;
            AccountCode = (inDataRow[ "AccountCode" ]).ConvertType<string>("");
            AccountCodeCaption = AccountCodeResolver.ResolveDisplayAccountCode( AccountCode, actDct, false );
            AccountName = AccountCodeCaption;
            SubAccountCode = (inDataRow[ "SubAccountCode" ]).ConvertType<int>(0);
            SubAccountCodeCaption = AccountCodeResolver.ResolveSubAccountCode( AccountCode, SubAccountCode.ToString(), subDCT ); 
            TransactionDate = (inDataRow[ "TransactionDate" ]).ConvertType<Date>(null);
            Description = (inDataRow[ "Description" ]).ConvertType<string>("");

            // TransactionType chooses the side that receives the amount: D fills Debits and C
            // fills Credits. Any other value leaves both at zero, so NetChange is 0.
            if((inDataRow[ "TransactionType" ]).ConvertType<string>("") == "D")
            {
                Debits = MathHelper.Round( (inDataRow[ "TransactionAmount" ]).ConvertType<Double>(0.0), 2);
            }
            if((inDataRow[ "TransactionType" ]).ConvertType<string>("") == "C")
            {
                Credits = MathHelper.Round( (inDataRow[ "TransactionAmount" ]).ConvertType<Double>(0.0), 2);
            }
            InvoiceNumber = (inDataRow[ "InvoiceNumber" ]).ConvertType<string>("");
            NetChange = MathHelper.Round( Debits - Credits, 2 );
            Comments = (inDataRow[ "Comment" ]).ConvertType<string>("");
        }
                
        /// <summary>
        /// Builds the row without lookup dictionaries. Only the store caption is resolved, through
        /// Store.GetStoreDisplay, so AccountCodeCaption and SubAccountCodeCaption stay null and
        /// AccountName stays empty.
        /// </summary>
        public JournalInformationDataRow( DataRow inDataRow )
            : this()
        {
            RowType = JournalInformationRowTypeHelper.Get( (inDataRow[ "DataType" ]).ConvertType<int>(0) );
            Store = (inDataRow[ "Store" ]).ConvertType<int>(0);
            StoreCaptionLong = Model.Common.Store.GetStoreDisplay( Store );
            AccountCode = (inDataRow[ "AccountCode" ]).ConvertType<string>("");
            SubAccountCode = (inDataRow[ "SubAccountCode" ]).ConvertType<int>(0);
            TransactionDate = (inDataRow[ "TransactionDate" ]).ConvertType<Date>(null);
            Description = (inDataRow[ "Description" ]).ConvertType<string>("");

            if((inDataRow[ "TransactionType" ]).ConvertType<string>("") == "D")
            {
                Debits = MathHelper.Round( (inDataRow[ "TransactionAmount" ]).ConvertType<Double>(0.0), 2);
            }
            if((inDataRow[ "TransactionType" ]).ConvertType<string>("") == "C")
            {
                Credits = MathHelper.Round( (inDataRow[ "TransactionAmount" ]).ConvertType<Double>(0.0), 2);
            }
            InvoiceNumber = (inDataRow[ "InvoiceNumber" ]).ConvertType<string>("");
            NetChange = MathHelper.Round( Debits - Credits, 2 );
            Comments = (inDataRow[ "Comment" ]).ConvertType<string>("");
        }

        /// <summary>
        /// Marks the row as a total across stores by replacing the caption and setting the store to
        /// -1.
        /// </summary>
        public void CombineStore()
        {
            StoreCaptionLong = "[Combined]";
            Store = -1;
        }

        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        /// <summary>
        /// Not serialized; the JSON carries StoreCaptionLong instead.
        /// </summary>
        [JsonIgnore]
        public int Store { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter),JournalInformationRowType.Unknown)]
        public JournalInformationRowType RowType { get; set; }

        [JsonProperty]
        public string AccountCode { get; set; }
        [JsonProperty]
        public string AccountName { get; set; }
        [JsonProperty]
        public string AccountCodeCaption { get; set; }

        [JsonProperty]
        public int SubAccountCode { get; set; }
        [JsonProperty]
        public string SubAccountCodeCaption { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string CheckNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date TransactionDate { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public double Debits { get; set; }

        [JsonProperty]
        public double Credits { get; set; }

        [JsonProperty]
        public double BeginningBalance { get; set; }

        [JsonProperty]
        public double EndingBalance { get; set; }

        [JsonProperty]
        public double NetChange { get; set; }

        [JsonProperty]
        public string Comments { get; set; }

        [JsonProperty]
        public int BatchNumber { get; set; }

        [JsonProperty]
        public string User { get; set; }

        [JsonProperty]
        public string Group { get; set; }

        /// <summary>
        /// The Has flags are left out of JSON and default to -1. Within this class only
        /// HasAttachments is ever given another value.
        /// </summary>
        [JsonIgnore]
        public int HasNotes { get; set; }

        [JsonIgnore]
        public int HasRemarks { get; set; }

        [JsonIgnore]
        public int HasAttachments { get; set; }

        [JsonIgnore]
        public int HasContacts { get; set; }

        [JsonIgnore]
        public int HasPDFHistory { get; set; }

        [JsonIgnore]
        public int HasOrderTracking { get; set; }

        [JsonIgnore]
        public int HasInterofficeMail { get; }

        /// <summary>
        /// These column widths must match Print's format string, or the header and the rows
        /// misalign. The widths are 10, 10, 30, 10, 10, 10, 12, 30 and 5 characters, each
        /// left-aligned.
        /// </summary>
        public static string PrintHeader()
        {
            return String.Format( "{0,-10}{1,-10}{2,-30}{3,-10}{4,-10}{5,-10}{6,-12}{7,-30}{8,-5}", 
                "Date",
                "Chk#",
                "Description",
                "Invoice#",
                "Debits",
                "Credits",
                "Net Change",
                "Comments",
                "Batch Num" );
        }

        /// <summary>
        /// Alignment in String.Format pads but never truncates, so a value longer than its column
        /// pushes the following columns to the right. A null date prints as an empty column.
        /// </summary>
        public string Print()
        {

            return String.Format( "{0,-10}{1,-10}{2,-30}{3,-10}{4,-10}{5,-10}{6,-12}{7,-30}{8,-5}", 
                TransactionDate?.ToShortDateString() ?? "",
                CheckNumber,
                Description,
                InvoiceNumber,
                Debits.ToString(),
                Credits.ToString(),
                NetChange.ToString(),
                Comments,
                BatchNumber.ToString() );
        }

        /// <summary>
        /// char.TryParse succeeds only for a string of exactly one character, and that character's
        /// code is returned as a decimal string. A gives 65, while AB, blank or null give an empty
        /// string.
        /// </summary>
        public static string GetGroup( string inCycle )
        {
            string result = "";

            if ( !string.IsNullOrWhiteSpace(inCycle) )
            {
                if ( char.TryParse( inCycle, out char cChar ) )
                {
                    // A code of 255 or above gives an empty string, because the check is strictly
                    // below byte.MaxValue.
                    if ( cChar < byte.MaxValue )
                    {
                        result = ((byte)cChar).ToString();
                    }
                }
            }

            return result;
        }
    }
}
