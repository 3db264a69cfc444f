/*
 * Maps one row of the Journal table onto an object and moves it between SQL Server and the rest of
 * the model. Each column has a public property plus a private field holding the value last loaded
 * or saved; constructors and Init set both, while callers normally change only the property. Save
 * compares the two to build an UPDATE of the changed columns, guarded by the row's
 * LastChangedDateTime, or it issues a full INSERT. Either way it then calls Refresh, which rereads
 * the row through BASE_QUERY and Init so both sets match again. Static Get overloads,
 * DeleteByBatch and SumTransactionAmount query the table directly.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// ORM class that represents the implementation of the Journal table in the database
    /// </summary>
    [JsonObject]
    public class Journal : AbstractModel, Attachments.IAttachmentParameterProvider
    {
        #region Constructors

        /// <summary>
        /// Static logger object
        /// </summary>
        static readonly Logger LOG = LogManager.GetLogger(typeof(Journal).FullName);
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName as the display name for this entity
        /// type.
        /// </summary>
        public static readonly string TABLE = "Journal";
        /// <summary>
        /// Column names of the Journal table, one constant per column. The SQL text in this class
        /// writes the names out literally instead of using these constants, so a renamed column has
        /// to be changed in both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Act_Code = "Act_Code";
        public static readonly string CN_Sub_Act = "Sub_Act";
        public static readonly string CN_Trans_Amt = "Trans_Amt";
        public static readonly string CN_Trans_Type = "Trans_Type";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Chk_Num = "Chk_Num";
        public static readonly string CN__Cycle = "_Cycle";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Trans_Date = "Trans_Date";
        public static readonly string CN_Comment = "Comment";
        public static readonly string CN_Store_Loc = "Store_Loc";
        public static readonly string CN_PONumber = "PONumber";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_RollItem_Num = "RollItem_Num";
        public static readonly string CN_ItemSeqNum = "ItemSeqNum";
        public static readonly string CN_BOL = "BOL";
        public static readonly string CN_OEInv_Num = "OEInv_Num";
        public static readonly string CN_OELine_Num = "OELine_Num";
        public static readonly string CN_Provider = "Provider";
        public static readonly string CN_JobNumber = "JobNumber";
        public static readonly string CN_BatchNum = "BatchNum";
        public static readonly string CN_APDetailComment = "APDetailComment";
        public static readonly string CN_BatchNote = "BatchNote";
        public static readonly string CN_TransferSeqNum = "TransferSeqNum";
        public static readonly string CN_BC_Dep_SeqNum = "BC_Dep_SeqNum";
        public static readonly string CN_GSTCodeSeqNum = "GSTCodeSeqNum";
        public static readonly string CN_BC_Dep_XFerChkAct = "BC_Dep_XFerChkAct";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_Imported = "Imported";
        /// <summary>
        /// Lengths handed to SqlHelper.AddWithValue for the VarChar parameters in Save, so they
        /// need to agree with the column widths in the table; Trans_Type and _Cycle use a literal 1
        /// instead of a constant.
        /// </summary>
        public static readonly int ACT_CODE_SIZE = 6;
        public static readonly int DESCRIPTION_SIZE = 20;
        public static readonly int CHK_NUM_SIZE = 6;
        public static readonly int INV_NUM_SIZE = 22;
        public static readonly int TRANS_DATE_SIZE = 9;
        public static readonly int COMMENT_SIZE = 75;
        public static readonly int PONUMBER_SIZE = 12;
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int ROLLITEM_NUM_SIZE = 48;
        public static readonly int BOL_SIZE = 12;
        public static readonly int OEINV_NUM_SIZE = 8;
        public static readonly int PROVIDER_SIZE = 52;
        public static readonly int JOBNUMBER_SIZE = 30;
        public static readonly int APDETAILCOMMENT_SIZE = 75;
        public static readonly int BATCHNOTE_SIZE = 912;
        public static readonly int BC_DEP_XFERCHKACT_SIZE = 6;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // Declare a member variable for each column in the Journal table
        private int _seqNum;
        /// <summary>
        /// These private fields hold the values as last loaded from or written to the database,
        /// while the public properties hold the current, possibly edited values. Save's UPDATE
        /// branch includes a column only when its property differs from its field, and
        /// ResetFromCached copies the fields back. Setting a property never touches its field, so
        /// only the constructors, Init and Delete change them.
        /// </summary>
        private string _act_Code;
        private short _sub_Act;
        private double _trans_Amt;
        private string _trans_Type;
        private string _description;
        private string _chk_Num;
        private string __Cycle;
        private string _inv_Num;
        private Date _trans_Date;
        private string _comment;
        private int _store_Loc;
        private string _pONumber;
        private string _supplier;
        private string _rollItem_Num;
        private int _itemSeqNum;
        private string _bOL;
        private string _oEInv_Num;
        private int _oELine_Num;
        private string _provider;
        private string _jobNumber;
        private int _batchNum;
        private string _aPDetailComment;
        private string _batchNote;
        private int _transferSeqNum;
        private int _bC_Dep_SeqNum;
        private int _gSTCodeSeqNum;
        private string _bC_Dep_XFerChkAct;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private bool _imported;

        /// <summary>
        /// Default empty Constructor
        /// </summary>
        public Journal()
        {
            // Set member variables to default values
            this.SeqNum = this._seqNum = 0;
            // Each line sets the property and its cached field to the same value, so a new object
            // starts with nothing that Save would count as changed; strings start empty rather
            // than null.
            this.Act_Code = this._act_Code = string.Empty;
            this.Sub_Act = this._sub_Act = 0;
            this.Trans_Amt = this._trans_Amt = 0;
            this.Trans_Type = this._trans_Type = string.Empty;
            this.Description = this._description = string.Empty;
            this.Chk_Num = this._chk_Num = string.Empty;
            this._Cycle = this.__Cycle = string.Empty;
            this.Inv_Num = this._inv_Num = string.Empty;
            // Trans_Date starts as null rather than an empty or zero value, like the two nullable
            // audit timestamps below.
            this.Trans_Date = this._trans_Date = null;
            this.Comment = this._comment = string.Empty;
            this.Store_Loc = this._store_Loc = 0;
            this.PONumber = this._pONumber = string.Empty;
            this.Supplier = this._supplier = string.Empty;
            this.RollItem_Num = this._rollItem_Num = string.Empty;
            this.ItemSeqNum = this._itemSeqNum = 0;
            this.BOL = this._bOL = string.Empty;
            this.OEInv_Num = this._oEInv_Num = string.Empty;
            this.OELine_Num = this._oELine_Num = 0;
            this.Provider = this._provider = string.Empty;
            this.JobNumber = this._jobNumber = string.Empty;
            this.BatchNum = this._batchNum = 0;
            this.APDetailComment = this._aPDetailComment = string.Empty;
            this.BatchNote = this._batchNote = string.Empty;
            this.TransferSeqNum = this._transferSeqNum = 0;
            this.BC_Dep_SeqNum = this._bC_Dep_SeqNum = 0;
            this.GSTCodeSeqNum = this._gSTCodeSeqNum = 0;
            this.BC_Dep_XFerChkAct = this._bC_Dep_XFerChkAct = string.Empty;
            this.InsertedBy = this._insertedBy = string.Empty;
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = string.Empty;
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.Imported = this._imported = false;

            // AddOnInit receives true only here, for a freshly built object; the copying
            // constructors and Merge pass false after they have copied their values.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Constructor - Parameterize on all values
        /// </summary>
        /// <param name="journal"></param>
        /// <param name="clearPrimaryKey"></param>
        public Journal(Journal journal, bool clearPrimaryKey = true) : this()
        {
            // Dont copy if null
            if (journal != null)
            {
                // With clearPrimaryKey left at its default of true, SeqNum stays 0 from the
                // default constructor, so ExistsInDatabase is false and saving the copy inserts a
                // new row. Passing false copies the key, and Save then updates the source's row.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = this._seqNum = journal.SeqNum;
                }
                // Cached fields are set from the source's current property values, so any edits
                // the source had not yet saved count as unchanged in the copy, and an UPDATE from
                // the copy would leave those columns out.
                this.Act_Code = this._act_Code = journal.Act_Code;
                this.Sub_Act = this._sub_Act = journal.Sub_Act;
                this.Trans_Amt = this._trans_Amt = journal.Trans_Amt;
                this.Trans_Type = this._trans_Type = journal.Trans_Type;
                this.Description = this._description = journal.Description;
                this.Chk_Num = this._chk_Num = journal.Chk_Num;
                this._Cycle = this.__Cycle = journal._Cycle;
                this.Inv_Num = this._inv_Num = journal.Inv_Num;
                this.Trans_Date = this._trans_Date = journal.Trans_Date;
                this.Comment = this._comment = journal.Comment;
                this.Store_Loc = this._store_Loc = journal.Store_Loc;
                this.PONumber = this._pONumber = journal.PONumber;
                this.Supplier = this._supplier = journal.Supplier;
                this.RollItem_Num = this._rollItem_Num = journal.RollItem_Num;
                this.ItemSeqNum = this._itemSeqNum = journal.ItemSeqNum;
                this.BOL = this._bOL = journal.BOL;
                this.OEInv_Num = this._oEInv_Num = journal.OEInv_Num;
                this.OELine_Num = this._oELine_Num = journal.OELine_Num;
                this.Provider = this._provider = journal.Provider;
                this.JobNumber = this._jobNumber = journal.JobNumber;
                this.BatchNum = this._batchNum = journal.BatchNum;
                this.APDetailComment = this._aPDetailComment = journal.APDetailComment;
                this.BatchNote = this._batchNote = journal.BatchNote;
                this.TransferSeqNum = this._transferSeqNum = journal.TransferSeqNum;
                this.BC_Dep_SeqNum = this._bC_Dep_SeqNum = journal.BC_Dep_SeqNum;
                this.GSTCodeSeqNum = this._gSTCodeSeqNum = journal.GSTCodeSeqNum;
                this.BC_Dep_XFerChkAct = this._bC_Dep_XFerChkAct = journal.BC_Dep_XFerChkAct;
                this.InsertedBy = this._insertedBy = journal.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = journal.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = journal.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = journal.LastChangedDateTime;
                this.Imported = this._imported = journal.Imported;

                // Only reached for a non-null source; with null the object stays exactly as the
                // default constructor built it, including its AddOnInit(true) call.
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor - Parameterize on all values as read from the database
        /// </summary>
        /// <param name="rs"></param>
        internal Journal(SqlDataReader rs) : this()
        {
            // Init
            this.Init(rs);

            // Init has already filled every property and cached field from the reader's current
            // row, so the new object starts with no pending changes.
            this.AddOnInit(false);
        }

        /// <summary>
        /// Init method for class
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // Init member variables
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            // Columns are read by ordinal, 0 to 32, in the order BASE_QUERY lists them. Adding,
            // removing or reordering a column in that query without changing these indexes puts
            // values into the wrong members or fails on a type mismatch, so every query fed to
            // this method must start with BASE_QUERY. GetString throws on a database NULL, so the
            // string columns are expected to hold non-null values.
            this.Act_Code = this._act_Code = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.Sub_Act = this._sub_Act = rs.GetInt16(2);
            this.Trans_Amt = this._trans_Amt = rs.GetDouble(3);
            this.Trans_Type = this._trans_Type = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.Description = this._description = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.Chk_Num = this._chk_Num = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this._Cycle = this.__Cycle = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.Inv_Num = this._inv_Num = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // Trans_Date is read as text and parsed by Date.DateFromString, while the audit
            // timestamps at ordinals 29 and 31 go through SqlHelper.GetNullableDate into nullable
            // DateTime values.
            this.Trans_Date = this._trans_Date = Date.DateFromString(rs.GetString(9));
            this.Comment = this._comment = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.Store_Loc = this._store_Loc = rs.GetInt32(11);
            this.PONumber = this._pONumber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.Supplier = this._supplier = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
            this.RollItem_Num = this._rollItem_Num = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.ItemSeqNum = this._itemSeqNum = rs.GetInt32(15);
            this.BOL = this._bOL = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.OEInv_Num = this._oEInv_Num = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(17));
            this.OELine_Num = this._oELine_Num = rs.GetInt32(18);
            this.Provider = this._provider = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(19));
            this.JobNumber = this._jobNumber = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(20));
            this.BatchNum = this._batchNum = rs.GetInt32(21);
            this.APDetailComment = this._aPDetailComment = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(22));
            this.BatchNote = this._batchNote = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(23));
            this.TransferSeqNum = this._transferSeqNum = rs.GetInt32(24);
            this.BC_Dep_SeqNum = this._bC_Dep_SeqNum = rs.GetInt32(25);
            this.GSTCodeSeqNum = this._gSTCodeSeqNum = rs.GetInt32(26);
            this.BC_Dep_XFerChkAct = this._bC_Dep_XFerChkAct = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.InsertedBy = this._insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 29);
            this.LastChangedBy = this._lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(30));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 31);
            // Imported is read as a byte and turned into a bool by ConvertType, with false as the
            // fallback; Save writes the bool property straight into its parameter.
            this.Imported = this._imported = Utility.Utilities.ConvertType<bool>(rs.GetByte(32), false);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Merge data from another record into this entity - overwriting the values in this record with the values from the other record
        /// </summary>
        /// <param name="journal"></param>
        public void Merge(Journal journal)
        {
            // Dont copy if null
            if (journal != null)
            {
                // Only properties are overwritten, never the cached fields, so every merged value
                // that differs from what was last loaded is sent by the next Save. SeqNum is not
                // merged, so this object keeps pointing at the same row. The audit properties are
                // copied through their internal setters, but Save never writes them.
                this.Act_Code = journal.Act_Code;
                this.Sub_Act = journal.Sub_Act;
                this.Trans_Amt = journal.Trans_Amt;
                this.Trans_Type = journal.Trans_Type;
                this.Description = journal.Description;
                this.Chk_Num = journal.Chk_Num;
                this._Cycle = journal._Cycle;
                this.Inv_Num = journal.Inv_Num;
                this.Trans_Date = journal.Trans_Date;
                this.Comment = journal.Comment;
                this.Store_Loc = journal.Store_Loc;
                this.PONumber = journal.PONumber;
                this.Supplier = journal.Supplier;
                this.RollItem_Num = journal.RollItem_Num;
                this.ItemSeqNum = journal.ItemSeqNum;
                this.BOL = journal.BOL;
                this.OEInv_Num = journal.OEInv_Num;
                this.OELine_Num = journal.OELine_Num;
                this.Provider = journal.Provider;
                this.JobNumber = journal.JobNumber;
                this.BatchNum = journal.BatchNum;
                this.APDetailComment = journal.APDetailComment;
                this.BatchNote = journal.BatchNote;
                this.TransferSeqNum = journal.TransferSeqNum;
                this.BC_Dep_SeqNum = journal.BC_Dep_SeqNum;
                this.GSTCodeSeqNum = journal.GSTCodeSeqNum;
                this.BC_Dep_XFerChkAct = journal.BC_Dep_XFerChkAct;
                this.InsertedBy = journal.InsertedBy;
                this.InsertedDateTime = journal.InsertedDateTime;
                this.LastChangedBy = journal.LastChangedBy;
                this.LastChangedDateTime = journal.LastChangedDateTime;
                this.Imported = journal.Imported;

            }
            // AddOnInit(false) runs even when journal is null and nothing was merged.
            AddOnInit(false);
        }

        #endregion
        #region Getters / Setters

        /// <summary>
        /// Getter/Setter for SeqNum
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Getter/Setter for Act_Code
        /// </summary>
        public string Act_Code { get; set; }

        /// <summary>
        /// Getter/Setter for Sub_Act
        /// </summary>
        public short Sub_Act { get; set; }

        /// <summary>
        /// Getter/Setter for Trans_Amt
        /// </summary>
        public double Trans_Amt { get; set; }

        /// <summary>
        /// Getter/Setter for Trans_Type
        /// </summary>
        public string Trans_Type { get; set; }

        /// <summary>
        /// Getter/Setter for Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Getter/Setter for Chk_Num
        /// </summary>
        public string Chk_Num { get; set; }

        /// <summary>
        /// Getter/Setter for _Cycle
        /// </summary>
        public string _Cycle { get; set; }

        /// <summary>
        /// Getter/Setter for Inv_Num
        /// </summary>
        public string Inv_Num { get; set; }

        /// <summary>
        /// Getter/Setter for Trans_Date
        /// </summary>
        public Date Trans_Date { get; set; }

        /// <summary>
        /// Getter/Setter for Comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Getter/Setter for Store_Loc
        /// </summary>
        public int Store_Loc { get; set; }

        /// <summary>
        /// Getter/Setter for PONumber
        /// </summary>
        public string PONumber { get; set; }

        /// <summary>
        /// Getter/Setter for Supplier
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// Getter/Setter for RollItem_Num
        /// </summary>
        public string RollItem_Num { get; set; }

        /// <summary>
        /// Getter/Setter for ItemSeqNum
        /// </summary>
        public int ItemSeqNum { get; set; }

        /// <summary>
        /// Getter/Setter for BOL
        /// </summary>
        public string BOL { get; set; }

        /// <summary>
        /// Getter/Setter for OEInv_Num
        /// </summary>
        public string OEInv_Num { get; set; }

        /// <summary>
        /// Getter/Setter for OELine_Num
        /// </summary>
        public int OELine_Num { get; set; }

        /// <summary>
        /// Getter/Setter for Provider
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// Getter/Setter for JobNumber
        /// </summary>
        public string JobNumber { get; set; }

        /// <summary>
        /// Getter/Setter for BatchNum
        /// </summary>
        public int BatchNum { get; set; }

        /// <summary>
        /// Getter/Setter for APDetailComment
        /// </summary>
        public string APDetailComment { get; set; }

        /// <summary>
        /// Getter/Setter for BatchNote
        /// </summary>
        public string BatchNote { get; set; }

        /// <summary>
        /// Getter/Setter for TransferSeqNum
        /// </summary>
        public int TransferSeqNum { get; set; }

        /// <summary>
        /// Getter/Setter for BC_Dep_SeqNum
        /// </summary>
        public int BC_Dep_SeqNum { get; set; }

        /// <summary>
        /// Getter/Setter for GSTCodeSeqNum
        /// </summary>
        public int GSTCodeSeqNum { get; set; }

        /// <summary>
        /// Getter/Setter for BC_Dep_XFerChkAct
        /// </summary>
        public string BC_Dep_XFerChkAct { get; set; }

        /// <summary>
        /// Getter/Setter for InsertedBy
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Getter/Setter for InsertedDateTime
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Getter/Setter for LastChangedBy
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Getter/Setter for LastChangedDateTime
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Getter/Setter for Imported
        /// </summary>
        public bool Imported { get; set; }



        /// <summary>
        /// Getter to determine if this entity exists in the database - identified by the existence of a primary key value
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A SeqNum of 0 is the only marker of an unsaved row. A successful insert sets it from
            // the identity value, and a successful Delete sets it back to 0.
            get { return this.SeqNum != 0; }
        }

        /// <summary>
        /// Getter to determine if the object is to be inserted based on ExistsInDatabase
        /// </summary>
        public override bool IsInsert
        {
            // The same test as ExistsInDatabase, negated; Save itself branches on ExistsInDatabase
            // directly.
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// Getter that returns the friendly identity for this object based on the primary key
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives "0" for an object that has not been saved yet.
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Getter that returns the default human friendly name for this type of object  - override to display a friendlier name for the given entity
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return Journal.TABLE; }
        }

        #endregion
        #region CRUD methods

        /// <summary>
        /// Method to save this object to the persistence layer and return any errors
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the branches builds it; the catch block relies on this to
            // tell whether it must create a response itself.
            OperationResponseList response = null;
            Validation.IDataValidator dataValidator = null;

            try
            {
                // Get Db connection
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The branch is chosen from SeqNum alone: nonzero means an UPDATE of that row,
                    // zero means an INSERT. Whether the row actually exists is not checked first.
                    if (this.ExistsInDatabase)
                    {
                        // Build list of return responses
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Invoke pre save function
                        this.PreSave(response, skipValidation);

                        // Check to perform validation
                        if (!skipValidation)
                        {
                            // Validation runs after PreSave, so it sees any changes PreSave made.
                            // A result that makes response.IsError true skips the whole block
                            // below, including PostSave.
                            dataValidator = this.GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // Dont even save if there was a validation error and we're doing validation
                        if (!response.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // isDirty records whether any column was added. For example, if only
                            // Comment and Store_Loc changed, the text becomes UPDATE
                            // [dbo].[Journal] SET [Comment]=@Comment,[Store_Loc]=@Store_Loc
                            // followed by the WHERE clause.
                            bool first = true;
                            bool isDirty = false;
                            cmd.CommandText = @"UPDATE [dbo].[Journal] SET ";
                            // A column enters the SET list only when its property differs from its
                            // cached field, so a string edited and then set back to its loaded
                            // value is left out.
                            if (this.Act_Code != this._act_Code)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Act_Code]=@Act_Code");
                                // Strings are sent with an explicit type and a length taken from
                                // the column size constants, rather than letting the provider infer
                                // them.
                                SqlHelper.AddWithValue(cmd, "@Act_Code", System.Data.SqlDbType.VarChar, ACT_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Act_Code));
                                isDirty = true;
                                first = false;
                            }
                            // Numeric columns are passed through the plain overload, without an
                            // explicit type or length.
                            if (this.Sub_Act != this._sub_Act)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Sub_Act]=@Sub_Act");
                                SqlHelper.AddWithValue(cmd, "@Sub_Act", this.Sub_Act);
                                isDirty = true;
                                first = false;
                            }
                            // Trans_Amt is a double compared exactly, so any change to it, however
                            // small, marks it dirty.
                            if (this.Trans_Amt != this._trans_Amt)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Trans_Amt]=@Trans_Amt");
                                SqlHelper.AddWithValue(cmd, "@Trans_Amt", this.Trans_Amt);
                                isDirty = true;
                                first = false;
                            }
                            // Trans_Type and _Cycle are sent as single-character Char parameters
                            // with a literal length of 1 rather than a size constant.
                            if (this.Trans_Type != this._trans_Type)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Trans_Type]=@Trans_Type");
                                SqlHelper.AddWithValue(cmd, "@Trans_Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, false, this.Trans_Type));
                                isDirty = true;
                                first = false;
                            }
                            if (this.Description != this._description)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Description]=@Description");
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Description));
                                isDirty = true;
                                first = false;
                            }
                            if (this.Chk_Num != this._chk_Num)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Chk_Num]=@Chk_Num");
                                SqlHelper.AddWithValue(cmd, "@Chk_Num", System.Data.SqlDbType.VarChar, CHK_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Chk_Num));
                                isDirty = true;
                                first = false;
                            }
                            if (this._Cycle != this.__Cycle)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[_Cycle]=@_Cycle");
                                SqlHelper.AddWithValue(cmd, "@_Cycle", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, false, this._Cycle));
                                isDirty = true;
                                first = false;
                            }
                            if (this.Inv_Num != this._inv_Num)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Inv_Num]=@Inv_Num");
                                SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Inv_Num));
                                isDirty = true;
                                first = false;
                            }
                            // Trans_Date is passed as the Date object itself through the plain
                            // overload, not as a typed string parameter like the other text
                            // columns.
                            if (this.Trans_Date != this._trans_Date)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Trans_Date]=@Trans_Date");
                                SqlHelper.AddWithValue(cmd, "@Trans_Date", this.Trans_Date);
                                isDirty = true;
                                first = false;
                            }
                            if (this.Comment != this._comment)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Comment]=@Comment");
                                SqlHelper.AddWithValue(cmd, "@Comment", System.Data.SqlDbType.VarChar, COMMENT_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Comment));
                                isDirty = true;
                                first = false;
                            }
                            if (this.Store_Loc != this._store_Loc)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Store_Loc]=@Store_Loc");
                                SqlHelper.AddWithValue(cmd, "@Store_Loc", this.Store_Loc);
                                isDirty = true;
                                first = false;
                            }
                            if (this.PONumber != this._pONumber)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[PONumber]=@PONumber");
                                SqlHelper.AddWithValue(cmd, "@PONumber", System.Data.SqlDbType.VarChar, PONUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.PONumber));
                                isDirty = true;
                                first = false;
                            }
                            if (this.Supplier != this._supplier)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Supplier]=@Supplier");
                                SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Supplier));
                                isDirty = true;
                                first = false;
                            }
                            if (this.RollItem_Num != this._rollItem_Num)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[RollItem_Num]=@RollItem_Num");
                                SqlHelper.AddWithValue(cmd, "@RollItem_Num", System.Data.SqlDbType.VarChar, ROLLITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.RollItem_Num));
                                isDirty = true;
                                first = false;
                            }
                            if (this.ItemSeqNum != this._itemSeqNum)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[ItemSeqNum]=@ItemSeqNum");
                                SqlHelper.AddWithValue(cmd, "@ItemSeqNum", this.ItemSeqNum);
                                isDirty = true;
                                first = false;
                            }
                            if (this.BOL != this._bOL)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[BOL]=@BOL");
                                SqlHelper.AddWithValue(cmd, "@BOL", System.Data.SqlDbType.VarChar, BOL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.BOL));
                                isDirty = true;
                                first = false;
                            }
                            if (this.OEInv_Num != this._oEInv_Num)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[OEInv_Num]=@OEInv_Num");
                                SqlHelper.AddWithValue(cmd, "@OEInv_Num", System.Data.SqlDbType.VarChar, OEINV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.OEInv_Num));
                                isDirty = true;
                                first = false;
                            }
                            if (this.OELine_Num != this._oELine_Num)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[OELine_Num]=@OELine_Num");
                                SqlHelper.AddWithValue(cmd, "@OELine_Num", this.OELine_Num);
                                isDirty = true;
                                first = false;
                            }
                            if (this.Provider != this._provider)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Provider]=@Provider");
                                SqlHelper.AddWithValue(cmd, "@Provider", System.Data.SqlDbType.VarChar, PROVIDER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Provider));
                                isDirty = true;
                                first = false;
                            }
                            if (this.JobNumber != this._jobNumber)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[JobNumber]=@JobNumber");
                                SqlHelper.AddWithValue(cmd, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.JobNumber));
                                isDirty = true;
                                first = false;
                            }
                            if (this.BatchNum != this._batchNum)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[BatchNum]=@BatchNum");
                                SqlHelper.AddWithValue(cmd, "@BatchNum", this.BatchNum);
                                isDirty = true;
                                first = false;
                            }
                            if (this.APDetailComment != this._aPDetailComment)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[APDetailComment]=@APDetailComment");
                                SqlHelper.AddWithValue(cmd, "@APDetailComment", System.Data.SqlDbType.VarChar, APDETAILCOMMENT_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.APDetailComment));
                                isDirty = true;
                                first = false;
                            }
                            if (this.BatchNote != this._batchNote)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[BatchNote]=@BatchNote");
                                SqlHelper.AddWithValue(cmd, "@BatchNote", System.Data.SqlDbType.VarChar, BATCHNOTE_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.BatchNote));
                                isDirty = true;
                                first = false;
                            }
                            if (this.TransferSeqNum != this._transferSeqNum)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[TransferSeqNum]=@TransferSeqNum");
                                SqlHelper.AddWithValue(cmd, "@TransferSeqNum", this.TransferSeqNum);
                                isDirty = true;
                                first = false;
                            }
                            if (this.BC_Dep_SeqNum != this._bC_Dep_SeqNum)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[BC_Dep_SeqNum]=@BC_Dep_SeqNum");
                                SqlHelper.AddWithValue(cmd, "@BC_Dep_SeqNum", this.BC_Dep_SeqNum);
                                isDirty = true;
                                first = false;
                            }
                            if (this.GSTCodeSeqNum != this._gSTCodeSeqNum)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[GSTCodeSeqNum]=@GSTCodeSeqNum");
                                SqlHelper.AddWithValue(cmd, "@GSTCodeSeqNum", this.GSTCodeSeqNum);
                                isDirty = true;
                                first = false;
                            }
                            if (this.BC_Dep_XFerChkAct != this._bC_Dep_XFerChkAct)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[BC_Dep_XFerChkAct]=@BC_Dep_XFerChkAct");
                                SqlHelper.AddWithValue(cmd, "@BC_Dep_XFerChkAct", System.Data.SqlDbType.VarChar, BC_DEP_XFERCHKACT_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.BC_Dep_XFerChkAct));
                                isDirty = true;
                                first = false;
                            }
                            // The audit columns InsertedBy, InsertedDateTime, LastChangedBy and
                            // LastChangedDateTime have no branch here and are not in the INSERT
                            // either, so changes made to them in memory never reach the table;
                            // their values come back only through Refresh.
                            if (this.Imported != this._imported)
                            {
                                cmd.CommandText += ((first ? "" : ",") + @"[Imported]=@Imported");
                                SqlHelper.AddWithValue(cmd, "@Imported", this.Imported);
                                isDirty = true;
                                first = false;
                            }
                            // The SeqNum parameter and the WHERE clause are added every time, even
                            // when no column changed and the command will not be run.
                            cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Concurrency check: the row matches only if LastChangedDateTime still
                            // equals the value loaded into this object. A missing value is matched
                            // with IS NULL because = never matches NULL in SQL. If the stored
                            // timestamp has changed since this object was loaded, no row matches.
                            if (!this.LastChangedDateTime.HasValue) cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // Execute the command
                            if (isDirty)
                            {
                                // Runs only when at least one column changed; with nothing dirty
                                // no SQL is executed, Refresh is skipped and only PostSave
                                // follows. The helper's result is recorded in the response under
                                // the Save key.
                                var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                // After a successful update, Refresh rereads the row so the cached
                                // fields match the properties again and the audit columns hold
                                // what is stored. Without it, the next Save would resend the same
                                // columns and compare against an outdated LastChangedDateTime.
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh our record to the latest from the database
                                    this.Refresh();
                                }
                            }
                            // Invoke post save function
                            this.PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // Build list of return responses
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Invoke pre save function
                        this.PreSave(response, skipValidation);

                        // Check to perform validation
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        // Dont even save if there was a validation error and we're doing validation
                        if (!response.IsError)
                        {
                            // The INSERT lists every column except SeqNum, which comes back as the
                            // identity value, and the four audit columns, which are left to the
                            // table.
                            cmd.CommandText = @"INSERT INTO [dbo].[Journal] ([Act_Code],[Sub_Act],[Trans_Amt],[Trans_Type],[Description],[Chk_Num],[_Cycle],[Inv_Num],[Trans_Date],[Comment],[Store_Loc],[PONumber],[Supplier],[RollItem_Num],[ItemSeqNum],[BOL],[OEInv_Num],[OELine_Num],[Provider],[JobNumber],[BatchNum],[APDetailComment],[BatchNote],[TransferSeqNum],[BC_Dep_SeqNum],[GSTCodeSeqNum],[BC_Dep_XFerChkAct],[Imported]) VALUES (@Act_Code,@Sub_Act,@Trans_Amt,@Trans_Type,@Description,@Chk_Num,@_Cycle,@Inv_Num,@Trans_Date,@Comment,@Store_Loc,@PONumber,@Supplier,@RollItem_Num,@ItemSeqNum,@BOL,@OEInv_Num,@OELine_Num,@Provider,@JobNumber,@BatchNum,@APDetailComment,@BatchNote,@TransferSeqNum,@BC_Dep_SeqNum,@GSTCodeSeqNum,@BC_Dep_XFerChkAct,@Imported)";
                            SqlHelper.AddWithValue(cmd, "@Act_Code", System.Data.SqlDbType.VarChar, ACT_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Act_Code));
                            SqlHelper.AddWithValue(cmd, "@Sub_Act", this.Sub_Act);
                            SqlHelper.AddWithValue(cmd, "@Trans_Amt", this.Trans_Amt);
                            SqlHelper.AddWithValue(cmd, "@Trans_Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, false, this.Trans_Type));
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Description));
                            SqlHelper.AddWithValue(cmd, "@Chk_Num", System.Data.SqlDbType.VarChar, CHK_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Chk_Num));
                            SqlHelper.AddWithValue(cmd, "@_Cycle", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, false, this._Cycle));
                            SqlHelper.AddWithValue(cmd, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Inv_Num));
                            SqlHelper.AddWithValue(cmd, "@Trans_Date", this.Trans_Date);
                            SqlHelper.AddWithValue(cmd, "@Comment", System.Data.SqlDbType.VarChar, COMMENT_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Comment));
                            SqlHelper.AddWithValue(cmd, "@Store_Loc", this.Store_Loc);
                            SqlHelper.AddWithValue(cmd, "@PONumber", System.Data.SqlDbType.VarChar, PONUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.PONumber));
                            SqlHelper.AddWithValue(cmd, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Supplier));
                            SqlHelper.AddWithValue(cmd, "@RollItem_Num", System.Data.SqlDbType.VarChar, ROLLITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.RollItem_Num));
                            SqlHelper.AddWithValue(cmd, "@ItemSeqNum", this.ItemSeqNum);
                            SqlHelper.AddWithValue(cmd, "@BOL", System.Data.SqlDbType.VarChar, BOL_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.BOL));
                            SqlHelper.AddWithValue(cmd, "@OEInv_Num", System.Data.SqlDbType.VarChar, OEINV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.OEInv_Num));
                            SqlHelper.AddWithValue(cmd, "@OELine_Num", this.OELine_Num);
                            SqlHelper.AddWithValue(cmd, "@Provider", System.Data.SqlDbType.VarChar, PROVIDER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.Provider));
                            SqlHelper.AddWithValue(cmd, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.JobNumber));
                            SqlHelper.AddWithValue(cmd, "@BatchNum", this.BatchNum);
                            SqlHelper.AddWithValue(cmd, "@APDetailComment", System.Data.SqlDbType.VarChar, APDETAILCOMMENT_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.APDetailComment));
                            SqlHelper.AddWithValue(cmd, "@BatchNote", System.Data.SqlDbType.VarChar, BATCHNOTE_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.BatchNote));
                            SqlHelper.AddWithValue(cmd, "@TransferSeqNum", this.TransferSeqNum);
                            SqlHelper.AddWithValue(cmd, "@BC_Dep_SeqNum", this.BC_Dep_SeqNum);
                            SqlHelper.AddWithValue(cmd, "@GSTCodeSeqNum", this.GSTCodeSeqNum);
                            SqlHelper.AddWithValue(cmd, "@BC_Dep_XFerChkAct", System.Data.SqlDbType.VarChar, BC_DEP_XFERCHKACT_SIZE, AbstractBaseModel.EvalSqlString(false, false, this.BC_Dep_XFerChkAct));
                            SqlHelper.AddWithValue(cmd, "@Imported", this.Imported);

                            // Execute the command and retrieve the identity value for the primary key
                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            // The insert result is recorded under the same Save key that the
                            // update branch uses.
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh finds the row
                                // by SeqNum. From here on ExistsInDatabase is true, so the next
                                // Save updates this row.
                                this.SeqNum = sqlResponse.Identity;
                                // Refresh our record to the latest from the database
                                this.Refresh();
                            }
                            // Invoke post save function
                            this.PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while getting the command or from PreSave,
                // validation or PostSave, is logged and added to the response instead of being
                // thrown, so callers must check the response.
                LOG.Error(ex);
                // If the connection or command fails before a response list is created, one
                // is created here to carry it.
                if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            // Never null: every path builds the response either in a branch or in the catch block.
            return response;
        }

        /// <summary>
        /// Refresh the values of this entity from the database
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // True only when the row was found and read; false covers both a missing row and a
            // logged exception.
            bool result = false;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after its table hint, so the WHERE text can be
                    // appended directly. For an unsaved object SeqNum is 0, no row is expected,
                    // and the values stay as they were.
                    cmd.CommandText = Journal.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Init overwrites every property and cached field, so any unsaved edits
                        // are discarded and the object again has no pending changes.
                        if (rs.Read())
                        {
                            // Init member variables
                            this.Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        #endregion
        #region Static Class Methods

        // SELECT queries
        internal static string BASE_QUERY = "SELECT "
                + "[Journal].[SeqNum],"
                + "[Journal].[Act_Code],"
                + "[Journal].[Sub_Act],"
                + "[Journal].[Trans_Amt],"
                + "[Journal].[Trans_Type],"
                + "[Journal].[Description],"
                + "[Journal].[Chk_Num],"
                + "[Journal].[_Cycle],"
                + "[Journal].[Inv_Num],"
                + "[Journal].[Trans_Date],"
                + "[Journal].[Comment],"
                + "[Journal].[Store_Loc],"
                + "[Journal].[PONumber],"
                + "[Journal].[Supplier],"
                + "[Journal].[RollItem_Num],"
                + "[Journal].[ItemSeqNum],"
                + "[Journal].[BOL],"
                + "[Journal].[OEInv_Num],"
                + "[Journal].[OELine_Num],"
                + "[Journal].[Provider],"
                + "[Journal].[JobNumber],"
                + "[Journal].[BatchNum],"
                + "[Journal].[APDetailComment],"
                + "[Journal].[BatchNote],"
                + "[Journal].[TransferSeqNum],"
                + "[Journal].[BC_Dep_SeqNum],"
                + "[Journal].[GSTCodeSeqNum],"
                + "[Journal].[BC_Dep_XFerChkAct],"
                + "[Journal].[InsertedBy],"
                + "[Journal].[InsertedDateTime],"
                + "[Journal].[LastChangedBy],"
                + "[Journal].[LastChangedDateTime],"
                + "[Journal].[Imported] "
                + "FROM [dbo].[Journal] WITH(NOLOCK) ";

        /// <summary>
        /// Get the Journal that has the given primary key
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static Journal Get(int SeqNum)
        {
            // Null both when no row has the key and when the query fails; the two cases can be
            // told apart only from the log.
            Journal result = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Journal.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // SeqNum is the primary key, so at most one row is read.
                        if (rs.Read())
                        {
                            result = new Journal(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Get a list of Journal that have the given primary key
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public static List<Journal> Get(List<int> SeqNum)
        {
            // Rows come back in whatever order the server returns them, since the query has no
            // ORDER BY, not in the order of the keys given; keys with no row are simply absent.
            List<Journal> result = new List<Journal>();
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Journal.BASE_QUERY + "WHERE ";
                    // AddSqlInClause adds the key condition and its parameters, named from the
                    // @Param prefix; prependAnd is false because the text already ends with WHERE.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, notIn: false, prependAnd: false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new Journal(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception, the partly filled list is replaced by an empty one, so a
                // failure looks the same as no matches apart from the log.
                result = new List<Journal>();
            }
            return result;
        }

        #endregion
        /// <summary>
        /// Discards unsaved edits by copying every cached field back into its property, leaving the
        /// object as it was when last loaded, saved or constructed; after this, an update Save
        /// finds nothing changed. Values brought in by Merge are discarded too, because Merge
        /// leaves the cached fields alone.
        /// </summary>
        public void ResetFromCached()
        {
            // Re-Init member variables
            this.SeqNum = this._seqNum;
            this.Act_Code = this._act_Code;
            this.Sub_Act = this._sub_Act;
            this.Trans_Amt = this._trans_Amt;
            this.Trans_Type = this._trans_Type;
            this.Description = this._description;
            this.Chk_Num = this._chk_Num;
            this._Cycle = this.__Cycle;
            this.Inv_Num = this._inv_Num;
            this.Trans_Date = this._trans_Date;
            this.Comment = this._comment;
            this.Store_Loc = this._store_Loc;
            this.PONumber = this._pONumber;
            this.Supplier = this._supplier;
            this.RollItem_Num = this._rollItem_Num;
            this.ItemSeqNum = this._itemSeqNum;
            this.BOL = this._bOL;
            this.OEInv_Num = this._oEInv_Num;
            this.OELine_Num = this._oELine_Num;
            this.Provider = this._provider;
            this.JobNumber = this._jobNumber;
            this.BatchNum = this._batchNum;
            this.APDetailComment = this._aPDetailComment;
            this.BatchNote = this._batchNote;
            this.TransferSeqNum = this._transferSeqNum;
            this.BC_Dep_SeqNum = this._bC_Dep_SeqNum;
            this.GSTCodeSeqNum = this._gSTCodeSeqNum;
            this.BC_Dep_XFerChkAct = this._bC_Dep_XFerChkAct;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this.Imported = this._imported;
        }

        /// <summary>
        /// Delete this entity from the database
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is built before the try block, so the catch can always record a failure
            // on it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Check to perform validation
                    if (!skipValidation)
                    {
                        // There is no pre-delete call matching Save's PreSave; only validation can
                        // stop the delete here.
                        dataValidator = this.GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    // Dont even save if there was a validation error and we're doing validation
                    if (!response.IsError)
                    {
                        // The row is found by SeqNum alone, without the LastChangedDateTime check
                        // that Save uses; for an unsaved object SeqNum is 0.
                        cmd.CommandText = "DELETE FROM [dbo].[Journal] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        // Execute the command
                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        // PostDelete, on the next lines, is called whether or not the delete
                        // succeeded, as long as validation passed.
                        response.AddResult("Delete", sqlResponse);
                        // Invoke post save function
                        this.PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit values, both property and cached field,
                            // are cleared so ExistsInDatabase turns false. The other columns keep
                            // their values, so a later Save inserts them as a new row with a new
                            // SeqNum.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = String.Empty;
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = String.Empty;
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }
            return response;
        }

        ///
        ///<inheritdoc/>
        ///
        public override string ToString()
        {
            // Returns the fixed type name, not any value from the row; DefaultFriendlyIdentity
            // gives the key.
            return "Journal";
        }
        ///
        ///<inheritdoc/>
        ///
        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone: two objects loaded from the same row are equal even
            // if their edits differ, and any two unsaved objects, both with SeqNum 0, are equal as
            // well.
            if (obj == null || !(obj is Journal)) return false;
            return ((Journal)obj).SeqNum == this.SeqNum;
        }
        ///
        ///<inheritdoc/>
        ///
        public override int GetHashCode()
        {
            // Hashes the same key Equals compares, so equal objects hash alike. Save and Delete
            // change SeqNum, so an object used as a hash set member or dictionary key across those
            // calls is no longer found under its old hash.
            return this.SeqNum.GetHashCode();
        }
        // Constructor
        public Journal(GridDataSources.JournalDataRow dataRow) : this()
        {
            // Dont copy if null
            if (dataRow != null)
            {
                // Unlike the copy constructor, this one always takes the key from the data row, so
                // a row with a nonzero SeqNum gives an object that Save updates. Property and
                // cached field are set together, so the object starts with no pending changes.
                this.SeqNum = this._seqNum = dataRow.SeqNum;
                this.Act_Code = this._act_Code = dataRow.Act_Code;
                this.Sub_Act = this._sub_Act = dataRow.Sub_Act;
                this.Trans_Amt = this._trans_Amt = dataRow.Trans_Amt;
                // The grid row holds the transaction type as a flag, and FromFlag turns it into
                // the string form that Trans_Type stores.
                this.Trans_Type = this._trans_Type = Zenlavo.Model.Flags.JournalTranactionTypeExtension.FromFlag(dataRow.Trans_Type);
                this.Description = this._description = dataRow.Description;
                this.Chk_Num = this._chk_Num = dataRow.Chk_Num;
                this._Cycle = this.__Cycle = dataRow._Cycle;
                this.Inv_Num = this._inv_Num = dataRow.Inv_Num;
                this.Trans_Date = this._trans_Date = dataRow.Trans_Date;
                this.Comment = this._comment = dataRow.Comment;
                this.Store_Loc = this._store_Loc = dataRow.Store_Loc;
                this.PONumber = this._pONumber = dataRow.PONumber;
                this.Supplier = this._supplier = dataRow.Supplier;
                this.RollItem_Num = this._rollItem_Num = dataRow.RollItem_Num;
                this.ItemSeqNum = this._itemSeqNum = dataRow.ItemSeqNum;
                this.BOL = this._bOL = dataRow.BOL;
                this.OEInv_Num = this._oEInv_Num = dataRow.OEInv_Num;
                this.OELine_Num = this._oELine_Num = dataRow.OELine_Num;
                this.Provider = this._provider = dataRow.Provider;
                this.JobNumber = this._jobNumber = dataRow.JobNumber;
                this.BatchNum = this._batchNum = dataRow.BatchNum;
                this.APDetailComment = this._aPDetailComment = dataRow.APDetailComment;
                this.BatchNote = this._batchNote = dataRow.BatchNote;
                this.TransferSeqNum = this._transferSeqNum = dataRow.TransferSeqNum;
                this.BC_Dep_SeqNum = this._bC_Dep_SeqNum = dataRow.BC_Dep_SeqNum;
                this.GSTCodeSeqNum = this._gSTCodeSeqNum = dataRow.GSTCodeSeqNum;
                this.BC_Dep_XFerChkAct = this._bC_Dep_XFerChkAct = dataRow.BC_Dep_XFerChkAct;
                this.InsertedBy = this._insertedBy = dataRow.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = dataRow.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = dataRow.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = dataRow.LastChangedDateTime;
                this.Imported = this._imported = dataRow.Imported;

                this.AddOnInit(false);
            }
        }
        /// <summary>
        /// JsonIgnore keeps this and the other computed properties below out of JSON, so they are
        /// neither written out nor set when an object is deserialized.
        /// </summary>
        [JsonIgnore]
        public Zenlavo.Model.Common.Attachments.PictureGroups AttachmentPictureGroup { get { return Zenlavo.Model.Common.Attachments.PictureGroups.Journal; } }
        [JsonIgnore]
        public bool HasValidParams
        {
            get
            {
                // Attachment parameters count as valid only for a positive BatchNum, the value
                // AttachmentParam1 returns; a line with BatchNum 0 has none.
                return BatchNum > 0;
            }
        }
        [JsonIgnore]
        public string AttachmentParam1
        {
            get
            {
                // Returns the batch number as text even when HasValidParams is false, for example
                // "0".
                return BatchNum.ToString();
            }
        }
        [JsonIgnore]
        public string AttachmentParam2
        {
            get
            {
                // Only the first attachment parameter is used for this entity; this one and the
                // third are always null.
                return null;
            }
        }
        [JsonIgnore]
        public string AttachmentParam3
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Reports Trans_Amt as a debit only when Trans_TypeFlag is Debit, and 0 otherwise, so
        /// Debit and Credit split one stored amount between two columns. For example, Trans_Amt
        /// 125.50 with a Credit type gives Debit 0 and Credit 125.50.
        /// </summary>
        [JsonIgnore]
        public double Debit
        {
            get
            {
                double debit = 0;
                if (this.Trans_TypeFlag == Flags.JournalTranactionType.Debit)
                {
                    debit = this.Trans_Amt;
                }
                return debit;
            }
            set
            {
                // Setting a debit overwrites the amount and switches the type, so assigning Debit
                // = 40 to the line in the example above leaves Credit at 0. Assigning 0 still
                // changes the type to Debit.
                Trans_Amt = value;
                Trans_TypeFlag = Flags.JournalTranactionType.Debit;
            }
        }
        [JsonIgnore]
        public double Credit
        {
            get
            {
                double credit = 0;
                // Mirror of Debit: the amount shows here only when the type flag is Credit.
                if (this.Trans_TypeFlag == Flags.JournalTranactionType.Credit)
                {
                    credit = this.Trans_Amt;
                }
                return credit;
            }
            set
            {
                // Like the Debit setter, this replaces both Trans_Amt and Trans_Type, so setting
                // Debit and then Credit on one object keeps only the Credit value.
                Trans_Amt = value;
                Trans_TypeFlag = Flags.JournalTranactionType.Credit;
            }
        }

        /// <summary>
        /// This property is a switch to indicate if the transaction has been allowed to be posted to 
        /// a closed AP, AR, or maybe an Inventory company's function 
        /// </summary>
        public bool AllowPostingToClosedPeriod { get; set; }
        /// <summary>
        /// Typed view over the Trans_Type string: reading converts with FromDatabaseValue and
        /// writing stores FromFlag's string, so Trans_Type, not this flag, is what Save compares
        /// and persists.
        /// </summary>
        [JsonIgnore]
        public Zenlavo.Model.Flags.JournalTranactionType Trans_TypeFlag { get { return Zenlavo.Model.Flags.JournalTranactionTypeExtension.FromDatabaseValue(this.Trans_Type); } set { this.Trans_Type = Zenlavo.Model.Flags.JournalTranactionTypeExtension.FromFlag(value); } }


        /// <summary>
        /// Neither this dictionary nor StoreListForValation below is read or written by any SQL in
        /// this class, copied by the constructors or Merge, or restored by ResetFromCached, so
        /// every new object, copies included, starts with both null.
        /// </summary>
        public Dictionary<string, string> ChtActsListForValidation { get; set; }

        public Dictionary<int, int> StoreListForValation { get; set; }

        /// <summary>
        /// This method will return a instance of a IDataValidator for this entity type - it must be overriden by each entity
        /// </summary>
        /// <returns></returns>
        public override Validation.IDataValidator GetDataValidator()
        {
            // A new validator is built on every call and given this object; Save and Delete call
            // this only when skipValidation is false.
            return new Model.Validation.Common.JournalValidator(this);
        }

        /// <summary>
        /// This method will delete all the Journal that have the matched property withe the given criteria
        /// </summary>
        public static bool DeleteByBatch(int batchNumber)
        {
            // Returns SqlHelper.ExecuteDelete's result. Unlike the instance methods there is no
            // try block, so a database error reaches the caller, and no validation, PreSave or
            // PostDelete runs for the deleted rows.
            bool result = false;
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // The [BatchNum]<>0 condition means a batchNumber of 0 deletes nothing, so lines
                // without a batch are never removed in bulk by this method.
                cmd.CommandText = "DELETE [dbo].[Journal] WHERE [BatchNum]<>0 AND [BatchNum]=@BatchNum";
                SqlHelper.AddWithValue(cmd, "@BatchNum", batchNumber);
                result = SqlHelper.ExecuteDelete(cmd);
            }
            return result;
        }

        /// <summary>
        /// This static Method is to get the Journal with the matched PONumber and Act_Code
        /// </summary>
        public static Journal Get(string PONumber, string ActCode)
        {
            // Returns the first matching row, or null. With no ORDER BY, the server decides which
            // row comes first when several share the account code and PO number.
            Journal result = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Parameters go through the plain AddWithValue overload without a type or
                    // size, unlike the string parameters in Save.
                    cmd.CommandText = Journal.BASE_QUERY + "WHERE [Act_Code] = @Act_Code AND [PONumber] = @PONumber";
                    SqlHelper.AddWithValue(cmd, "@Act_Code", ActCode);
                    SqlHelper.AddWithValue(cmd, "@PONumber", PONumber);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new Journal(rs);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // This overload drops the exception without logging it, unlike the other lookups.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// This static Method is to get the Journal with the matched ActCode , Inv_Num and Comment
        /// </summary>
        public static Journal Get(string ActCode, string Inv_Num, string Comment, string PONumber)
        {
            // Matches on account code, invoice number and comment together and returns the first
            // row found, or null when none matches or the query fails.
            Journal result = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Journal.BASE_QUERY + "WHERE [Act_Code] = @Act_Code AND [Inv_Num] = @Inv_Num AND [Comment] = @Comment";
                    SqlHelper.AddWithValue(cmd, "@Act_Code", ActCode);
                    SqlHelper.AddWithValue(cmd, "@Inv_Num", Inv_Num);
                    SqlHelper.AddWithValue(cmd, "@Comment", Comment);
                    SqlHelper.AddWithValue(cmd, "@PONumber", PONumber);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new Journal(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Pass in the appropriate parameters to get a sum transcation amount.
        /// </summary>
        public static double SumTransactionAmount(string poNumber, string actCode)
        {
            // Adds up Trans_Amt over every row with the given account code and PO number, reading
            // the full BASE_QUERY rows and totalling them on the client.
            double result = 0D;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = Journal.BASE_QUERY + "WHERE [Act_Code] = @Act_Code AND [PONumber] = @PONumber";
                    SqlHelper.AddWithValue(cmd, "@Act_Code", actCode);
                    SqlHelper.AddWithValue(cmd, "@PONumber", poNumber);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Ordinal 3 is Trans_Amt in BASE_QUERY. The type column is not
                            // consulted, so debits and credits add alike: rows of 100 and 40 give
                            // 140 whatever their types.
                            result += rs.GetDouble(3);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure returns 0, the same value as when no rows match, and nothing is
                // logged.
                result = 0D;
            }
            return result;
        }



    }
}
