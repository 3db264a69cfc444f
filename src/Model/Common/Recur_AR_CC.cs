/*
 * Maps one row of the Recur_AR_CC table to an object and back, and adds batch queries and a token
 * repair over the same table. Each column has a public property and a private underscore copy. The
 * copy holds the value as last loaded or saved, and it is the baseline Save compares against.
 * Constructors, Init and Refresh set both together. Merge and ordinary property writes change only
 * the property, so those changes count as pending. Save turns pending changes into an UPDATE that
 * touches only the changed columns, or into an INSERT when SeqNum is 0, and then reloads the row
 * through Refresh so the baseline matches the database again.
 */
using NLog;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Reading a row needs a reader positioned on a BASE_QUERY result, because Init reads columns
    /// by position. Most state lives twice: the auto-property callers edit, and the cached field
    /// Save and ResetFromCached treat as the stored value.
    /// </summary>
    public class Recur_AR_CC : AbstractModel
    {
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(Recur_AR_CC).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "Recur_AR_CC";
        /// <summary>
        /// Column names exactly as they appear in the table, including the ResponseSatus spelling
        /// that every SQL string in this class also uses.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_RecurSeqNum = "RecurSeqNum";
        public static readonly string CN_HeadSeqNum = "HeadSeqNum";
        public static readonly string CN_TokenSeqNum = "TokenSeqNum";
        public static readonly string CN_Trans_Date = "Trans_Date";
        public static readonly string CN_DateToProcess = "DateToProcess";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Inv_Total = "Inv_Total";
        public static readonly string CN_ProcessedFlag = "ProcessedFlag";
        public static readonly string CN_ResponseSatus = "ResponseSatus";
        public static readonly string CN_RetrievalReferenceNumber = "RetrievalReferenceNumber";
        public static readonly string CN_ResponseMessage = "ResponseMessage";
        public static readonly string CN_AVSResponseCode = "AVSResponseCode";
        public static readonly string CN_Receipt = "Receipt";
        public static readonly string CN_ProcessedZenlavoPayment = "ProcessedZenlavoPayment";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_InHouseFinance = "InHouseFinance";
        /// <summary>
        /// Lengths given for the VarChar parameters in Save. A size of -1, used for ResponseMessage
        /// and Receipt, is the SqlClient convention for a varchar(max) parameter. The two date
        /// sizes are not passed anywhere in this class, and the date columns are read as strings
        /// and parsed by Date.DateFromString.
        /// </summary>
        public static readonly int TRANS_DATE_SIZE = 8;
        public static readonly int DATETOPROCESS_SIZE = 8;
        public static readonly int INV_NUM_SIZE = 9;
        public static readonly int RESPONSESATUS_SIZE = 8;
        public static readonly int RETRIEVALREFERENCENUMBER_SIZE = 12;
        public static readonly int RESPONSEMESSAGE_SIZE = -1;
        public static readonly int AVSRESPONSECODE_SIZE = 2;
        public static readonly int RECEIPT_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here is a contract with Init, which reads ordinals 0 to 19 in this
        /// sequence, so adding or reordering a column means changing both. The trailing space lets
        /// callers append a WHERE clause directly. WITH(NOLOCK) lets these reads see rows other
        /// transactions have not committed yet.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Recur_AR_CC].[SeqNum],[Recur_AR_CC].[RecurSeqNum],[Recur_AR_CC].[HeadSeqNum],[Recur_AR_CC].[TokenSeqNum],[Recur_AR_CC].[Trans_Date],[Recur_AR_CC].[DateToProcess],[Recur_AR_CC].[Inv_Num],[Recur_AR_CC].[Inv_Total],[Recur_AR_CC].[ProcessedFlag],[Recur_AR_CC].[ResponseSatus],[Recur_AR_CC].[RetrievalReferenceNumber],[Recur_AR_CC].[ResponseMessage],[Recur_AR_CC].[AVSResponseCode],[Recur_AR_CC].[Receipt],[Recur_AR_CC].[ProcessedZenlavoPayment],[Recur_AR_CC].[InsertedBy],[Recur_AR_CC].[InsertedDateTime],[Recur_AR_CC].[LastChangedBy],[Recur_AR_CC].[LastChangedDateTime],[Recur_AR_CC].[InHouseFinance] FROM [dbo].[Recur_AR_CC] WITH(NOLOCK) ";

        /// <summary>
        /// Cached baseline values. Save compares each property against its field here to decide
        /// which columns go into the UPDATE.
        /// </summary>
        private int _seqNum;
        private int _recurSeqNum;
        private int _headSeqNum;
        private int _tokenSeqNum;
        private Zenlavo.Model.Types.Date _trans_Date;
        private Zenlavo.Model.Types.Date _dateToProcess;
        private string _inv_Num;
        private double _inv_Total;
        private bool _processedFlag;
        private string _responseSatus;
        private string _retrievalReferenceNumber;
        private string _responseMessage;
        private string _aVSResponseCode;
        private string _receipt;
        private bool _processedZenlavoPayment;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private bool _inHouseFinance;

        /// <summary>
        /// Property and cache get the same default, so a fresh object has no pending changes and,
        /// with SeqNum 0, is treated as not yet stored. Receipt starts as null while the other
        /// strings start empty, matching the nullable read of that column in Init.
        /// </summary>
        public Recur_AR_CC()
        {
            SeqNum = _seqNum = 0;
            RecurSeqNum = _recurSeqNum = 0;
            HeadSeqNum = _headSeqNum = 0;
            TokenSeqNum = _tokenSeqNum = 0;
            Trans_Date = _trans_Date = null;
            DateToProcess = _dateToProcess = null;
            Inv_Num = _inv_Num = "";
            Inv_Total = _inv_Total = 0;
            ProcessedFlag = _processedFlag = false;
            ResponseSatus = _responseSatus = "";
            RetrievalReferenceNumber = _retrievalReferenceNumber = "";
            ResponseMessage = _responseMessage = "";
            AVSResponseCode = _aVSResponseCode = "";
            Receipt = _receipt = null;
            ProcessedZenlavoPayment = _processedZenlavoPayment = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            InHouseFinance = _inHouseFinance = false;

            // This is the only constructor path that passes true. The copy and reader constructors
            // run this one first and then call AddOnInit(false) again.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies the source's current property values into both property and cache, so any unsaved
        /// edits on the source become the copy's baseline. With the default clearPrimaryKey=true,
        /// SeqNum stays 0 and Save on the copy inserts a new row. With false, Save updates the
        /// source's row but sends only edits made after the copy.
        /// </summary>
        public Recur_AR_CC(Recur_AR_CC recur_ar_cc, bool clearPrimaryKey = true)
            : this()
        {
            // For a null source the object stays exactly as the parameterless constructor left it,
            // and AddOnInit(false) is not called.
            if (recur_ar_cc != null)
            {
                if (!clearPrimaryKey) SeqNum = _seqNum = recur_ar_cc.SeqNum;
                RecurSeqNum = _recurSeqNum = recur_ar_cc.RecurSeqNum;
                HeadSeqNum = _headSeqNum = recur_ar_cc.HeadSeqNum;
                TokenSeqNum = _tokenSeqNum = recur_ar_cc.TokenSeqNum;
                Trans_Date = _trans_Date = recur_ar_cc.Trans_Date;
                DateToProcess = _dateToProcess = recur_ar_cc.DateToProcess;
                Inv_Num = _inv_Num = recur_ar_cc.Inv_Num;
                Inv_Total = _inv_Total = recur_ar_cc.Inv_Total;
                ProcessedFlag = _processedFlag = recur_ar_cc.ProcessedFlag;
                ResponseSatus = _responseSatus = recur_ar_cc.ResponseSatus;
                RetrievalReferenceNumber = _retrievalReferenceNumber = recur_ar_cc.RetrievalReferenceNumber;
                ResponseMessage = _responseMessage = recur_ar_cc.ResponseMessage;
                AVSResponseCode = _aVSResponseCode = recur_ar_cc.AVSResponseCode;
                Receipt = _receipt = recur_ar_cc.Receipt;
                ProcessedZenlavoPayment = _processedZenlavoPayment = recur_ar_cc.ProcessedZenlavoPayment;
                InsertedBy = _insertedBy = recur_ar_cc.InsertedBy;
                InsertedDateTime = _insertedDateTime = recur_ar_cc.InsertedDateTime;
                LastChangedBy = _lastChangedBy = recur_ar_cc.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = recur_ar_cc.LastChangedDateTime;
                InHouseFinance = _inHouseFinance = recur_ar_cc.InHouseFinance;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by Get, the list queries and Refresh's loader; rs must already have had Read()
        /// return true on a BASE_QUERY row.
        /// </summary>
        internal Recur_AR_CC(SqlDataReader rs)
            : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Overwrites every property and its cache from the current row, so afterwards the object
        /// has no pending changes. GetString throws on a database NULL, so only Receipt and the two
        /// audit timestamps, read through SqlHelper's nullable helpers, may be NULL in the table.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            RecurSeqNum = _recurSeqNum = rs.GetInt32(1);
            HeadSeqNum = _headSeqNum = rs.GetInt32(2);
            TokenSeqNum = _tokenSeqNum = rs.GetInt32(3);
            Trans_Date = _trans_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(4));
            DateToProcess = _dateToProcess = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Inv_Total = _inv_Total = rs.GetDouble(7);
            // The three flag columns are read as bytes and turned into bools by ConvertType with
            // false as the fallback. Save writes them back as bool parameters.
            ProcessedFlag = _processedFlag = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            ResponseSatus = _responseSatus = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            RetrievalReferenceNumber = _retrievalReferenceNumber = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            ResponseMessage = _responseMessage = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            AVSResponseCode = _aVSResponseCode = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Receipt = _receipt = SqlHelper.GetNullableString(rs, 13);
            ProcessedZenlavoPayment = _processedZenlavoPayment = Utilities.ConvertType<bool>(rs.GetByte(14), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 16);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 18);
            InHouseFinance = _inHouseFinance = Utilities.ConvertType<bool>(rs.GetByte(19), false);
        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only, leaving the cached fields
        /// untouched, so each merged value that differs from the baseline becomes a pending change
        /// for the next Save. The audit properties are copied too, but Save never writes those
        /// columns.
        /// </summary>
        public void Merge(Recur_AR_CC recur_ar_cc)
        {
            if (recur_ar_cc != null)
            {
                RecurSeqNum = recur_ar_cc.RecurSeqNum;
                HeadSeqNum = recur_ar_cc.HeadSeqNum;
                TokenSeqNum = recur_ar_cc.TokenSeqNum;
                Trans_Date = recur_ar_cc.Trans_Date;
                DateToProcess = recur_ar_cc.DateToProcess;
                Inv_Num = recur_ar_cc.Inv_Num;
                Inv_Total = recur_ar_cc.Inv_Total;
                ProcessedFlag = recur_ar_cc.ProcessedFlag;
                ResponseSatus = recur_ar_cc.ResponseSatus;
                RetrievalReferenceNumber = recur_ar_cc.RetrievalReferenceNumber;
                ResponseMessage = recur_ar_cc.ResponseMessage;
                AVSResponseCode = recur_ar_cc.AVSResponseCode;
                Receipt = recur_ar_cc.Receipt;
                ProcessedZenlavoPayment = recur_ar_cc.ProcessedZenlavoPayment;
                InsertedBy = recur_ar_cc.InsertedBy;
                InsertedDateTime = recur_ar_cc.InsertedDateTime;
                LastChangedBy = recur_ar_cc.LastChangedBy;
                LastChangedDateTime = recur_ar_cc.LastChangedDateTime;
                InHouseFinance = recur_ar_cc.InHouseFinance;
            }

            // Runs even when the argument is null.
            AddOnInit(false);
        }

        #region Business Properties and Methods

        /// <summary>
        /// Identity of the row. 0 means not stored. It is set from the reader, from the insert
        /// identity in Save, or cleared by Delete.
        /// </summary>
        public int SeqNum
        {
            get; internal set;
        }

        public int RecurSeqNum
        {
            get;
            set;
        }

        public int HeadSeqNum
        {
            get;
            set;
        }

        public int TokenSeqNum
        {
            get;
            set;
        }

        public Zenlavo.Model.Types.Date Trans_Date
        {
            get;
            set;
        }

        public Zenlavo.Model.Types.Date DateToProcess
        {
            get;
            set;
        }

        public string Inv_Num
        {
            get;
            set;
        }

        public double Inv_Total
        {
            get;
            set;
        }

        public bool ProcessedFlag
        {
            get;
            set;
        }

        public string ResponseSatus
        {
            get;
            set;
        }

        public string RetrievalReferenceNumber
        {
            get;
            set;
        }

        public string ResponseMessage
        {
            get;
            set;
        }

        public string AVSResponseCode
        {
            get;
            set;
        }

        public string Receipt
        {
            get;
            set;
        }

        public bool ProcessedZenlavoPayment
        {
            get;
            set;
        }

        /// <summary>
        /// The four audit properties are only ever filled from the database by Init, or cleared by
        /// Delete. Neither the INSERT nor the UPDATE in Save sends them.
        /// </summary>
        public string InsertedBy
        {
            get; internal set;
        }

        public DateTime? InsertedDateTime
        {
            get; internal set;
        }

        public string LastChangedBy
        {
            get; internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get; internal set;
        }

        public bool InHouseFinance
        { 
        get; 
        set; 
        }

        /// <summary>
        /// Any non-zero SeqNum counts as stored, while Refresh only reloads when SeqNum is greater
        /// than zero.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (SeqNum != 0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Validation errors, SQL errors and exceptions are all reported in the returned list
        /// rather than thrown. The command is disposed when the using block ends on every path.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Update path: PreSave, then optional validation, then a SET list of only the
                    // changed columns, then PostSave, which is skipped if validation reported an
                    // error.
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // A validation error skips the SQL and PostSave, so the caller gets back
                        // only the validation result.
                        if (!operationResponseList.IsError)
                        {
                            bool first = true;
                            bool significantChanges = false;

                            // Each changed column appends its assignment, with a comma before
                            // every one except the first. For example, if only Inv_Num and
                            // Inv_Total differ from the cache, the text becomes UPDATE
                            // [dbo].[Recur_AR_CC] SET [Inv_Num]=@Inv_Num,[Inv_Total]=@Inv_Total
                            // followed by the WHERE clause.
                            cmd.CommandText = "UPDATE [dbo].[Recur_AR_CC] SET ";
                            if (RecurSeqNum != _recurSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RecurSeqNum]=@RecurSeqNum";
                                SqlHelper.AddWithValue(cmd, "@RecurSeqNum", RecurSeqNum);
                                significantChanges = true;
                                first = false;
                            }

                            if (HeadSeqNum != _headSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HeadSeqNum]=@HeadSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeadSeqNum", HeadSeqNum);
                                significantChanges = true;
                                first = false;
                            }

                            if (TokenSeqNum != _tokenSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TokenSeqNum]=@TokenSeqNum";
                                SqlHelper.AddWithValue(cmd, "@TokenSeqNum", TokenSeqNum);
                                significantChanges = true;
                                first = false;
                            }

                            if (Trans_Date != _trans_Date)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Trans_Date]=@Trans_Date";
                                SqlHelper.AddWithValue(cmd, "@Trans_Date", Trans_Date);
                                significantChanges = true;
                                first = false;
                            }

                            if (DateToProcess != _dateToProcess)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateToProcess]=@DateToProcess";
                                SqlHelper.AddWithValue(cmd, "@DateToProcess", DateToProcess);
                                significantChanges = true;
                                first = false;
                            }

                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                // String columns are sent as sized VarChar parameters after
                                // passing through EvalSqlString. Receipt is the one call that
                                // passes true as the first argument, and it is also the one string
                                // column Init reads as nullable.
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                                significantChanges = true;
                                first = false;
                            }

                            // Doubles are compared exactly, so any difference at all in Inv_Total
                            // marks the column as changed.
                            if (Inv_Total != _inv_Total)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Inv_Total]=@Inv_Total";
                                SqlHelper.AddWithValue(cmd, "@Inv_Total", Inv_Total);
                                significantChanges = true;
                                first = false;
                            }

                            if (ProcessedFlag != _processedFlag)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProcessedFlag]=@ProcessedFlag";
                                SqlHelper.AddWithValue(cmd, "@ProcessedFlag", ProcessedFlag);
                                significantChanges = true;
                                first = false;
                            }

                            if (ResponseSatus != _responseSatus)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ResponseSatus]=@ResponseSatus";
                                SqlHelper.AddWithValue(cmd, "@ResponseSatus", SqlDbType.VarChar, RESPONSESATUS_SIZE, EvalSqlString(false, true, ResponseSatus));
                                significantChanges = true;
                                first = false;
                            }

                            if (RetrievalReferenceNumber != _retrievalReferenceNumber)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RetrievalReferenceNumber]=@RetrievalReferenceNumber";
                                SqlHelper.AddWithValue(cmd, "@RetrievalReferenceNumber", SqlDbType.VarChar, RETRIEVALREFERENCENUMBER_SIZE, EvalSqlString(false, true, RetrievalReferenceNumber));
                                significantChanges = true;
                                first = false;
                            }

                            if (ResponseMessage != _responseMessage)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ResponseMessage]=@ResponseMessage";
                                SqlHelper.AddWithValue(cmd, "@ResponseMessage", SqlDbType.VarChar, RESPONSEMESSAGE_SIZE, EvalSqlString(false, true, ResponseMessage));
                                significantChanges = true;
                                first = false;
                            }

                            if (AVSResponseCode != _aVSResponseCode)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AVSResponseCode]=@AVSResponseCode";
                                SqlHelper.AddWithValue(cmd, "@AVSResponseCode", SqlDbType.VarChar, AVSRESPONSECODE_SIZE, EvalSqlString(false, true, AVSResponseCode));
                                significantChanges = true;
                                first = false;
                            }

                            if (Receipt != _receipt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Receipt]=@Receipt";
                                SqlHelper.AddWithValue(cmd, "@Receipt", SqlDbType.VarChar, RECEIPT_SIZE, EvalSqlString(true, true, Receipt));
                                significantChanges = true;
                                first = false;
                            }

                            if (ProcessedZenlavoPayment != _processedZenlavoPayment)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProcessedZenlavoPayment]=@ProcessedZenlavoPayment";
                                SqlHelper.AddWithValue(cmd, "@ProcessedZenlavoPayment", ProcessedZenlavoPayment);
                                significantChanges = true;
                                first = false;
                            }

                            // SeqNum and the four audit columns never appear in the SET list.
                            if (InHouseFinance != _inHouseFinance)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[InHouseFinance]=@InHouseFinance";
                                SqlHelper.AddWithValue(cmd, "@InHouseFinance", InHouseFinance);
                                significantChanges = true;
                                first = false;
                            }

                            // The row is matched by SeqNum and also by the LastChangedDateTime
                            // loaded earlier. If the row's LastChangedDateTime has changed in the
                            // database since the load, the UPDATE matches no row.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // A loaded NULL needs IS NULL, because = NULL never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column the text would read SET  WHERE, which is not
                            // valid SQL. So the statement runs only when something changed, and
                            // otherwise no SQL runs, no result is added and Refresh is skipped,
                            // but PostSave still runs.
                            if (significantChanges)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, null);
                                operationResponseList.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Reloading resets every cached field to what the database now
                                    // holds, so the just-saved values stop counting as changes. It
                                    // also picks up any columns the database filled in, such as
                                    // the audit columns.
                                    Refresh();
                                }
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert path. Every writable column is sent whether or not it changed;
                        // SeqNum and the audit columns are left for the database to fill.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {
                            cmd.CommandText = "INSERT INTO [dbo].[Recur_AR_CC] ([RecurSeqNum],[HeadSeqNum],[TokenSeqNum],[Trans_Date],[DateToProcess],[Inv_Num],[Inv_Total],[ProcessedFlag],[ResponseSatus],[RetrievalReferenceNumber],[ResponseMessage],[AVSResponseCode],[Receipt],[ProcessedZenlavoPayment],[InHouseFinance]) VALUES (@RecurSeqNum,@HeadSeqNum,@TokenSeqNum,@Trans_Date,@DateToProcess,@Inv_Num,@Inv_Total,@ProcessedFlag,@ResponseSatus,@RetrievalReferenceNumber,@ResponseMessage,@AVSResponseCode,@Receipt,@ProcessedZenlavoPayment,@InHouseFinance)";

                            SqlHelper.AddWithValue(cmd, "@RecurSeqNum", RecurSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HeadSeqNum", HeadSeqNum);
                            SqlHelper.AddWithValue(cmd, "@TokenSeqNum", TokenSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Trans_Date", Trans_Date);
                            SqlHelper.AddWithValue(cmd, "@DateToProcess", DateToProcess);
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Inv_Total", Inv_Total);
                            SqlHelper.AddWithValue(cmd, "@ProcessedFlag", ProcessedFlag);
                            SqlHelper.AddWithValue(cmd, "@ResponseSatus", SqlDbType.VarChar, RESPONSESATUS_SIZE, EvalSqlString(false, true, ResponseSatus));
                            SqlHelper.AddWithValue(cmd, "@RetrievalReferenceNumber", SqlDbType.VarChar, RETRIEVALREFERENCENUMBER_SIZE, EvalSqlString(false, true, RetrievalReferenceNumber));
                            SqlHelper.AddWithValue(cmd, "@ResponseMessage", SqlDbType.VarChar, RESPONSEMESSAGE_SIZE, EvalSqlString(false, true, ResponseMessage));
                            SqlHelper.AddWithValue(cmd, "@AVSResponseCode", SqlDbType.VarChar, AVSRESPONSECODE_SIZE, EvalSqlString(false, true, AVSResponseCode));
                            SqlHelper.AddWithValue(cmd, "@Receipt", SqlDbType.VarChar, RECEIPT_SIZE, EvalSqlString(true, true, Receipt));
                            SqlHelper.AddWithValue(cmd, "@ProcessedZenlavoPayment", ProcessedZenlavoPayment);
                            SqlHelper.AddWithValue(cmd, "@InHouseFinance", InHouseFinance);

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // The identity has to be assigned before Refresh, because Refresh
                                // does nothing while SeqNum is 0.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from PreSave, the validator or SQL, lands here. If it
                // came before the response list existed, a list is created with the operation
                // chosen from ExistsInDatabase at this moment, and the exception is added to it.
                LOG.Error(ex);
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex);
            }

            return operationResponseList;
        }

        /// <summary>
        /// Refreshs the Recur_AR_CC from the database. Updates this instance with what is in the database. Returns true if the record is successfully refreshed.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // Returns false without querying when SeqNum is 0 or negative. It also returns false
            // when no row matches, leaving the object unchanged, and when the query throws, in
            // which case the error is logged.
            bool success = false;

            if (SeqNum > 0)
            {
                try
                {
                    using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                Init(rs);
                                success = true;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    LOG.Error(err);
                    success = false;
                }
            }

            return success;
        }
    
        /// <summary>
        /// Factory method. Loads a Recur_AR_CC object, based on the given SeqNum. Returns a null reference if not found.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static Recur_AR_CC Get(int SeqNum)
        {
            // A missing row and a failed query both produce null, so callers cannot tell them
            // apart.
            Recur_AR_CC recur_ar_cc = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            recur_ar_cc = new Recur_AR_CC(rs);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                recur_ar_cc = null;
            }

            return recur_ar_cc;
        }

        /// <summary>
        /// Factory method. Loads a list of Recur_AR_CC objects, based on the given SeqNum. Empty list is returned if none are found.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static List<Recur_AR_CC> Get(List<int> SeqNum)
        {
            // Loads every row whose SeqNum is in the list, with the IN clause built by
            // SqlHelper.AddSqlInClause. The result order is whatever the database returns, not the
            // input order.
            List<Recur_AR_CC> recur_ar_ccList = new List<Recur_AR_CC>();

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            recur_ar_ccList.Add(new Recur_AR_CC(rs));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                // On error the partly filled list is replaced with an empty one, so callers never
                // receive a partial result.
                recur_ar_ccList = new List<Recur_AR_CC>();
            }

            return recur_ar_ccList;
        }

        /// <summary>
        /// Discards pending edits by copying every cached field back into its property, SeqNum
        /// included.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            RecurSeqNum = _recurSeqNum;
            HeadSeqNum = _headSeqNum;
            TokenSeqNum = _tokenSeqNum;
            Trans_Date = _trans_Date;
            DateToProcess = _dateToProcess;
            Inv_Num = _inv_Num;
            Inv_Total = _inv_Total;
            ProcessedFlag = _processedFlag;
            ResponseSatus = _responseSatus;
            RetrievalReferenceNumber = _retrievalReferenceNumber;
            ResponseMessage = _responseMessage;
            AVSResponseCode = _aVSResponseCode;
            Receipt = _receipt;
            ProcessedZenlavoPayment = _processedZenlavoPayment;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            InHouseFinance = _inHouseFinance;
        }

        /// <summary>
        /// Without a stored SeqNum nothing runs and the returned list holds no result. The DELETE
        /// has no LastChangedDateTime check, unlike the UPDATE in Save.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            if (SeqNum != 0)
            {
                try
                {
                    using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                        }

                        if (!operationResponseList.IsError)
                        {
                            cmd.CommandText = "DELETE FROM [dbo].[Recur_AR_CC] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            operationResponseList.AddResult("Delete", sqlResponse);
                            // PostDelete runs once the DELETE has executed, whether it succeeded
                            // or not, and before the identity fields are cleared.
                            PostDelete(operationResponseList);

                            // On success only SeqNum and the audit fields are cleared, in both
                            // property and cache. The object then reads as not stored, and a later
                            // Save would insert its remaining values as a new row.
                            if (!sqlResponse.IsError)
                            {
                                SeqNum = _seqNum = 0;
                                InsertedBy = _insertedBy = "";
                                InsertedDateTime = _insertedDateTime = null;
                                LastChangedBy = _lastChangedBy = "";
                                LastChangedDateTime = _lastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    LOG.Error(err);
                    operationResponseList.AddResult("Delete", err);
                }
            }

            return operationResponseList;
        }

        public override string ToString()
        {
            return "Recur_AR_CC";
        }

        /// <summary>
        /// Equality and hash code depend only on SeqNum, so any two unsaved instances are equal.
        /// The hash code changes when Save assigns the identity, so an unsaved instance added to a
        /// hash-based collection will not be found there after the insert.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool equals = false;

            if (obj != null && obj is Recur_AR_CC)
            {
                equals = (((Recur_AR_CC)obj).SeqNum == SeqNum);
            }

            return equals;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion Business Properties and Methods

        #region Additional Functionality

        public OperationResponseList Update(bool isProcessed, bool processedZenlavoPayment, CardConnectApi.CaptureResponse captureResponse, bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {

            }

            return operationResponseList;
        }

        public OperationResponseList Update(bool isProcessed, bool processedZenlavoPayment, CardConnectApi.CaptureResponse captureResponse, Tuple<OperationResponseList, PaymentReturnInfo> zenlavoPaymentResponse, bool skipValidation = false)
        {
            ProcessedFlag = isProcessed;
            ProcessedZenlavoPayment = processedZenlavoPayment;
            ResponseMessage = captureResponse.RespText + Environment.NewLine;
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

            return operationResponseList;
        }

        public OperationResponseList Update(bool isProcessed, bool processedZenlavoPayment, string responseMessage, bool skipValidation = false)
        {
            return new OperationResponseList(ModelOperation.Update, skipValidation, this);
        }

        /// <summary>
        /// Loads charges for one DateToProcess and processed state, with the given statuses passed
        /// to AddSqlInClause for the ResponseSatus column. The date is sent as a string and
        /// compared with the stored value as is. Unlike Get, this returns null rather than an empty
        /// list when the query fails.
        /// </summary>
        public static List<Recur_AR_CC> List(string date, bool isProcessed, params string[] statuses)
        {
            List<Recur_AR_CC> ret = new List<Recur_AR_CC>();

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ProcessedFlag]=@ProcessedFlag AND [DateToProcess]=@DateToProcess";
                    List<string> statusesList = new List<string>();
                    statusesList.AddRange(statuses);
                    SqlHelper.AddSqlInClause(cmd, "@ResponseSatus", "ResponseSatus", statusesList, true);

                    SqlHelper.AddWithValue(cmd, "@ProcessedFlag", isProcessed);
                    SqlHelper.AddWithValue(cmd, "@DateToProcess", date);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Recur_AR_CC(rs));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Builds the same query and returns the same rows as List, with the same null-on-error
        /// result.
        /// </summary>
        public static List<Recur_AR_CC> ListForPostReceittFix(string date, bool isProcessed, params string[] statuses)
        {
            List<Recur_AR_CC> ret = new List<Recur_AR_CC>();

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ProcessedFlag]=@ProcessedFlag AND [DateToProcess]=@DateToProcess";
                    List<string> statusesList = new List<string>();
                    statusesList.AddRange(statuses);
                    SqlHelper.AddSqlInClause(cmd, "@ResponseSatus", "ResponseSatus", statusesList, true);

                    SqlHelper.AddWithValue(cmd, "@ProcessedFlag", isProcessed);
                    SqlHelper.AddWithValue(cmd, "@DateToProcess", date);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Recur_AR_CC(rs));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Selects rows for the date and processed state whose status is 'C' or whose
        /// ResponseMessage is non-empty; the status filter is written directly into the SQL text.
        /// Returns null on error.
        /// </summary>
        public static List<Recur_AR_CC> ListDeclined(string date, bool isProcessed, params string[] statuses)
        {
            List<Recur_AR_CC> ret = new List<Recur_AR_CC>();

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ProcessedFlag]=@ProcessedFlag AND [DateToProcess]=@DateToProcess AND (ResponseSatus = 'C' OR ResponseMessage != '')";
                    SqlHelper.AddWithValue(cmd, "@ProcessedFlag", isProcessed);
                    SqlHelper.AddWithValue(cmd, "@DateToProcess", date);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Recur_AR_CC(rs));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LOG.Error(err);
                ret = null;
            }

            return ret;
        }
        
        /// <summary>
        /// Runs four statements on one command inside one transaction. Each statement relies on the
        /// effects of the one before, so their order matters. Any exception rolls all of them back
        /// and is logged, not rethrown, so the caller cannot tell whether the work was done.
        /// </summary>
        public static void ReplaceInvalidTokens()
        {
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                Zenlavo.Database.DbLogon.BeginTransation(cmd);
                try
                {
                    // Step 1 adds a TokenInfo row for each distinct customer and token pair taken
                    // from receipts of invoices whose recurring charge is 'C' or 'P' and still
                    // unprocessed. Only invoice types '', 'L', 'O' and 'W' are included, blank and
                    // 'Manual Receipt' tokens are skipped, and so are pairs already stored. Pairs
                    // are compared as token + '|' + customer number, so token abc for customer 42
                    // is checked as abc|42.
                    cmd.CommandText = " Insert TokenInfo ([CustSeqNum],[Token],[BillingZip],[Expiry],[Note],[InternalUse],[InActive]) (Select Distinct B.[CustSeqnum], A.[Token], A.[BillingZip], A.[Expiry], '', 0, 0 From [Receipt] A Join [Header] B On A.[Inv_Num] = B.[Inv_Num] AND [Inv_Type] in ('', 'L', 'O', 'W') Join [Recur_AR_CC] C On A.[Inv_Num] = C.[Inv_Num] Where C.[ResponseSatus] in ('C', 'P') AND [ProcessedFlag] = 0 and A.[Token] != '' AND A.[Token] != 'Manual Receipt' AND A.[Token] + '|' + Cast(B.[CustSeqnum] as Varchar(20)) Not in (Select [Token] + '|' + Cast([CustSeqnum] as Varchar(20)) From [TokenInfo]))";
                    SqlHelper.ExecuteNonQuery(cmd);

                    // Step 2 points each affected Recur_AR_Head at the TokenInfo row whose token
                    // matches the receipt and whose customer matches the invoice header. It has to
                    // follow step 1, so that the rows inserted there can be found by this join.
                    cmd.CommandText = "Update Recur_AR_Head Set TokenSeqNum = C.SeqNum From Recur_AR_CC A Join Receipt B On A.Inv_Num = B.Inv_Num Join Header E On A.HeadSeqNum = E.SeqNum Join TokenInfo C On B.Token = C.Token AND C.CustSeqNum = E.CustSeqNum Join Recur_AR_Head D On A.RecurSeqNum = D.SeqNum Where ResponseSatus in ('C','P') AND ProcessedFlag = 0 and B.Token != '' AND B.[Token] != 'Manual Receipt' AND (D.TokenSeqNum != 0 OR (D.TokenSeqNum = 0 AND D.SeqNum = A.RecurSeqNum))";
                    SqlHelper.ExecuteNonQuery(cmd);

                    // Step 3 closes the same 'C'/'P' charges: status 'Z', ProcessedFlag 1 and
                    // ProcessedZenlavoPayment 1. It uses step 2's filter without the customer match, so it has to
                    // run after step 2; once a charge is flagged as processed, the step 2 join no
                    // longer finds it. The logged count comes from this statement.
                    cmd.CommandText = "Update Recur_AR_CC Set ResponseSatus = 'Z', ProcessedFlag = 1, ProcessedZenlavoPayment = 1 From Recur_AR_CC A Join Receipt B On A.Inv_Num = B.Inv_Num Join TokenInfo C On B.Token = C.Token Where ResponseSatus in ('C','P') AND ProcessedFlag = 0 and B.Token != '' AND B.[Token] != 'Manual Receipt' ";
                    int n = cmd.ExecuteNonQuery();
                    LOG.Info("ReplaceInvalidTokens effected {0} rows.", n);

                    // Step 4 copies the head's TokenSeqNum onto each unprocessed charge with a
                    // blank status whose token differs and whose invoice balance, rounded to two
                    // places, is not zero. A balance of 0.004 rounds to 0.00 and is skipped. It
                    // follows step 2 so that heads already carry the replaced token, and the rows
                    // closed in step 3 are excluded by the blank-status filter.
                    cmd.CommandText = "Update Recur_AR_CC Set TokenSeqNum = B.TokenSeqNum From Recur_AR_CC A Join Recur_AR_Head B On A.RecurSeqNum = B.SeqNum Join Header C On A.HeadSeqNum = C.SeqNum Where ResponseSatus in ('') AND ProcessedFlag = 0 and B.TokenSeqNum != A.[TokenSeqNum]  and Round(C.Balance,2) != 0 ";
                    SqlHelper.ExecuteNonQuery(cmd);

                    Zenlavo.Database.DbLogon.Commit(cmd);
                }
                catch (Exception err)
                {
                    // Rolls back all four steps together, so a failure in a later step also undoes
                    // the TokenInfo inserts made in step 1.
                    Zenlavo.Database.DbLogon.RollBack(cmd);
                    LOG.Error(err, "The ReplaceInvalidTokens query failed.", cmd);
                }
            }
        }

        /// <summary>
        /// Returns up to three distinct DateToProcess values, highest first by the column's own
        /// ordering. Any exception is swallowed, so a failure yields whatever was read before it,
        /// possibly an empty list.
        /// </summary>
        public static List<Zenlavo.Model.Types.Date> GetMostRecentRecordDates()
        {
            List<Zenlavo.Model.Types.Date> ret = new List<Zenlavo.Model.Types.Date>();

            try
            {
                var sql = "select distinct top 3 DateToProcess from Recur_AR_CC order by DateToProcess desc";

                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new Types.Date(rs.GetString(0)));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }
        #endregion Additional Functionality
    }
}
