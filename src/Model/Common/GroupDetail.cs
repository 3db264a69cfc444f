/*
 * Maps one row of the GroupDetail table to an object that keeps two copies of every column: public
 * properties that callers and UI binding edit, and private fields holding the values last loaded,
 * which Save compares against to decide what to write. Objects come from the parameterless and
 * copy constructors, from the static readers built on BASE_QUERY and Init, or from Refresh, which
 * reloads both copies by SeqNum. Save inserts when SeqNum is 0 and otherwise issues an UPDATE
 * naming only changed columns, filtered on the loaded LastChangedDateTime; after either succeeds
 * it calls Refresh so the cached copy matches the stored row again. Delete removes the row by
 * SeqNum and zeroes SeqNum so a later Save inserts. The static IsGroupDetail overloads count
 * detail rows by order header key or invoice number, and the object hands its HeaderSeqNum to the
 * comment and attachment interfaces.
 */
using System;
using System.Collections.Generic;

using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;

using Zenlavo.Utility;
using NLog;

using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;

//
// Have methods for a detail
//
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model class for the GroupDetail table. This class is also used to create objects used in UI binding.
    /// Builds SQL statements on the fly.
    /// </summary>
    public class GroupDetail : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        /// <summary>
        /// Shared logger; Save, Refresh, Delete and both primary-key Get overloads log caught
        /// exceptions here before turning them into a result entry, a null or an empty list.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(GroupDetail).FullName);

        // Table name
        public static readonly string TABLE = "GroupDetail";

        // Field column names
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The SQL text in this class spells column names out literally instead of using these
        /// constants, so renaming a column means changing the constant, BASE_QUERY, Save and the
        /// static queries together.
        /// </summary>
        public static readonly string CN_GroupHeadSeqNum = "GroupHeadSeqNum";
        public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly string CN_BillNo = "BillNo";
        public static readonly string CN_ChangeOrder = "ChangeOrder";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_TimeEdited = "TimeEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_RequestNumber = "RequestNumber";
        public static readonly string CN_ApprovalRequestDate = "ApprovalRequestDate";
        public static readonly string CN_ApprovalRequestedBy = "ApprovalRequestedBy";
        public static readonly string CN_ApprovalReceivedBy = "ApprovalReceivedBy";
        public static readonly string CN_Approved = "Approved";
        public static readonly string CN_ApprovedDate = "ApprovedDate";
        public static readonly string CN_ApprovedBy = "ApprovedBy";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_Contract = "Contract";
        public static readonly string CN_NoRetainage = "NoRetainage";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // Field string sizes
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>
        /// The 8-character sizes belong to the date and time columns, which Init reads as strings.
        /// The other sizes match the VarChar lengths Save passes as literal numbers (100, 50, 20,
        /// 500), so a size change has to be made in both places.
        /// </summary>
        public static readonly int TIMECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int TIMEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int DESCRIPTION_SIZE = 50;
        public static readonly int REQUESTNUMBER_SIZE = 20;
        public static readonly int APPROVALREQUESTDATE_SIZE = 8;
        public static readonly int APPROVALREQUESTEDBY_SIZE = 100;
        public static readonly int APPROVALRECEIVEDBY_SIZE = 100;
        public static readonly int APPROVEDDATE_SIZE = 8;
        public static readonly int APPROVEDBY_SIZE = 100;
        public static readonly int DETAILS_SIZE = 500;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        /// <summary>
        /// Column order here fixes the ordinals Init reads, 0 for SeqNum through 25 for
        /// LastChangedDateTime, so adding or moving a column needs the same change in Init. The
        /// trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) reads without
        /// taking shared locks, so a row that another transaction is changing can be returned
        /// before that change is committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [GroupDetail].[SeqNum],[GroupDetail].[GroupHeadSeqNum],[GroupDetail].[HeaderSeqNum],[GroupDetail].[BillNo],[GroupDetail].[ChangeOrder],[GroupDetail].[DateCreated],[GroupDetail].[TimeCreated],[GroupDetail].[CreatedBy],[GroupDetail].[DateEdited],[GroupDetail].[TimeEdited],[GroupDetail].[EditedBy],[GroupDetail].[Description],[GroupDetail].[RequestNumber],[GroupDetail].[ApprovalRequestDate],[GroupDetail].[ApprovalRequestedBy],[GroupDetail].[ApprovalReceivedBy],[GroupDetail].[Approved],[GroupDetail].[ApprovedDate],[GroupDetail].[ApprovedBy],[GroupDetail].[Details],[GroupDetail].[Contract],[GroupDetail].[NoRetainage],[GroupDetail].[InsertedBy],[GroupDetail].[InsertedDateTime],[GroupDetail].[LastChangedBy],[GroupDetail].[LastChangedDateTime] FROM [dbo].[GroupDetail] WITH(NOLOCK) ";


        #region Private Members

        // Values as last read from the database
        private int _seqNum;
        /// <summary>
        /// Together with _seqNum these form the cached copy: Save compares each property with its
        /// field to find changed columns. Only the constructors, Init and Delete write these
        /// fields; ResetFromCached copies them back into the properties.
        /// </summary>
        private int _groupHeadSeqNum;
        private int _headerSeqNum;
        private int _billNo;
        private bool _changeOrder;
        private Date _dateCreated;
        private Time _timeCreated;
        private string _createdBy;
        private Date _dateEdited;
        private Time _timeEdited;
        private string _editedBy;
        private string _description;
        private string _requestNumber;
        private Date _approvalRequestDate;
        private string _approvalRequestedBy;
        private string _approvalReceivedBy;
        private byte _approved;
        private Date _approvedDate;
        private string _approvedBy;
        private string _details;
        private bool _contract;
        private bool _noRetainage;
        private string _insertedBy;
        /// <summary>
        /// The two audit timestamps are DateTime? so a row without a value can be represented; Init
        /// reads them through SqlHelper.GetNullableDate instead of the plain reader calls used for
        /// the other columns.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion
        #region Public Members

        /// <summary>
        /// Create an empty object with default values.
        /// </summary>
        public GroupDetail()
        {
            // Property and cached field get the same value, so a new object reports no changed
            // columns. SeqNum 0 makes ExistsInDatabase false, so the first Save inserts. Dates and
            // times start null and strings start empty.
            SeqNum = _seqNum = 0;
            GroupHeadSeqNum = _groupHeadSeqNum = 0;
            HeaderSeqNum = _headerSeqNum = 0;
            BillNo = _billNo = 0;
            ChangeOrder = _changeOrder = false;
            DateCreated = _dateCreated = null;
            TimeCreated = _timeCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            TimeEdited = _timeEdited = null;
            EditedBy = _editedBy = "";
            Description = _description = "";
            RequestNumber = _requestNumber = "";
            ApprovalRequestDate = _approvalRequestDate = null;
            ApprovalRequestedBy = _approvalRequestedBy = "";
            ApprovalReceivedBy = _approvalReceivedBy = "";
            Approved = _approved = 0;
            ApprovedDate = _approvedDate = null;
            ApprovedBy = _approvedBy = "";
            Details = _details = "";
            Contract = _contract = false;
            NoRetainage = _noRetainage = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Called with true only here; the copy constructor, the reader constructor and Merge
            // pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Create a copy of another object. The primary key is not copied unless requested.
        /// </summary>
        /// <param name="groupdetail">Object to copy.</param>
        /// <param name="clearPrimaryKey">When false the primary key is copied too.</param>
        public GroupDetail(GroupDetail groupdetail, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults set by this(), giving a blank new object, and
            // skips the second AddOnInit call.
            if (groupdetail != null)
            {
                // With the default clearPrimaryKey of true, SeqNum stays 0 and saving the copy
                // inserts a new row; passing false keeps the key, so Save updates the source's row
                // instead.
                if (clearPrimaryKey == false)
                {
                    SeqNum = _seqNum = groupdetail.SeqNum;
                }

                // Cached fields receive the copied values as well, so when the key is kept an
                // update writes only the properties changed after copying.
                GroupHeadSeqNum = _groupHeadSeqNum = groupdetail.GroupHeadSeqNum;
                HeaderSeqNum = _headerSeqNum = groupdetail.HeaderSeqNum;
                BillNo = _billNo = groupdetail.BillNo;
                ChangeOrder = _changeOrder = groupdetail.ChangeOrder;
                DateCreated = _dateCreated = groupdetail.DateCreated;
                TimeCreated = _timeCreated = groupdetail.TimeCreated;
                CreatedBy = _createdBy = groupdetail.CreatedBy;
                DateEdited = _dateEdited = groupdetail.DateEdited;
                TimeEdited = _timeEdited = groupdetail.TimeEdited;
                EditedBy = _editedBy = groupdetail.EditedBy;
                Description = _description = groupdetail.Description;
                RequestNumber = _requestNumber = groupdetail.RequestNumber;
                ApprovalRequestDate = _approvalRequestDate = groupdetail.ApprovalRequestDate;
                ApprovalRequestedBy = _approvalRequestedBy = groupdetail.ApprovalRequestedBy;
                ApprovalReceivedBy = _approvalReceivedBy = groupdetail.ApprovalReceivedBy;
                Approved = _approved = groupdetail.Approved;
                ApprovedDate = _approvedDate = groupdetail.ApprovedDate;
                ApprovedBy = _approvedBy = groupdetail.ApprovedBy;
                Details = _details = groupdetail.Details;
                Contract = _contract = groupdetail.Contract;
                NoRetainage = _noRetainage = groupdetail.NoRetainage;
                InsertedBy = _insertedBy = groupdetail.InsertedBy;
                // Copying the audit fields means an update through a key-preserving copy is
                // filtered on the LastChangedDateTime the source had loaded.
                InsertedDateTime = _insertedDateTime = groupdetail.InsertedDateTime;
                LastChangedBy = _lastChangedBy = groupdetail.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = groupdetail.LastChangedDateTime;

                // this() has already called AddOnInit(true), so a successful copy runs both
                // variants in that order.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Create an object from the current row of a reader built on BASE_QUERY.
        /// </summary>
        internal GroupDetail(SqlDataReader rs) : this()
        {
            // this() has already set defaults and called AddOnInit(true); Init then overwrites
            // every field from the row and AddOnInit(false) follows. The reader must already sit
            // on a row, which every caller here ensures with rs.Read().
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Load field values and cached values from the current row of a reader built on BASE_QUERY.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals follow BASE_QUERY's column list. Each value goes into both the property and
            // the cached field, so right after loading the object has no pending changes and any
            // earlier unsaved edits are gone.
            SeqNum = _seqNum = rs.GetInt32(0);
            GroupHeadSeqNum = _groupHeadSeqNum = rs.GetInt32(1);
            HeaderSeqNum = _headerSeqNum = rs.GetInt32(2);
            BillNo = _billNo = rs.GetInt32(3);
            // ChangeOrder, Contract and NoRetainage are stored as bytes and converted to bool
            // through Utilities.ConvertType, with false given as the second argument.
            ChangeOrder = _changeOrder = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            // GetString and GetByte throw on a SQL NULL, so a NULL in any of these columns makes
            // Init throw. Dates and times arrive as strings and are parsed by the Date and Time
            // helpers.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(5));
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(6), false);
            // Every string column passes through Utilities.EvalStringIgnoreTab before it is
            // stored.
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(8));
            TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(9), false);
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            RequestNumber = _requestNumber = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            ApprovalRequestDate = _approvalRequestDate = Date.DateFromString(rs.GetString(13));
            ApprovalRequestedBy = _approvalRequestedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            ApprovalReceivedBy = _approvalReceivedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            // Approved is kept as the raw byte; ApprovedFlag translates it to and from the
            // BillingGroupApproved enum.
            Approved = _approved = rs.GetByte(16);
            ApprovedDate = _approvedDate = Date.DateFromString(rs.GetString(17));
            ApprovedBy = _approvedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            Contract = _contract = Utilities.ConvertType<bool>(rs.GetByte(20), false);
            NoRetainage = _noRetainage = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            // Only these two columns go through SqlHelper.GetNullableDate into DateTime?
            // properties.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 23);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 25);
        }

        /// <summary>
        /// Copy the field values of another object into this one without changing the primary key or cached values.
        /// </summary>
        /// <param name="groupdetail">Object to merge from.</param>
        public void Merge(GroupDetail groupdetail)
        {
            // Only properties change; SeqNum and the cached fields stay as loaded, so a following
            // Save on a stored object compares the merged values with the old row and updates just
            // the columns that differ. The audit fields are copied too, which includes the
            // LastChangedDateTime that Save's WHERE clause uses.
            if (groupdetail != null)
            {
                GroupHeadSeqNum = groupdetail.GroupHeadSeqNum;
                HeaderSeqNum = groupdetail.HeaderSeqNum;
                BillNo = groupdetail.BillNo;
                ChangeOrder = groupdetail.ChangeOrder;
                DateCreated = groupdetail.DateCreated;
                TimeCreated = groupdetail.TimeCreated;
                CreatedBy = groupdetail.CreatedBy;
                DateEdited = groupdetail.DateEdited;
                TimeEdited = groupdetail.TimeEdited;
                EditedBy = groupdetail.EditedBy;
                Description = groupdetail.Description;
                RequestNumber = groupdetail.RequestNumber;
                ApprovalRequestDate = groupdetail.ApprovalRequestDate;
                ApprovalRequestedBy = groupdetail.ApprovalRequestedBy;
                ApprovalReceivedBy = groupdetail.ApprovalReceivedBy;
                Approved = groupdetail.Approved;
                ApprovedDate = groupdetail.ApprovedDate;
                ApprovedBy = groupdetail.ApprovedBy;
                Details = groupdetail.Details;
                Contract = groupdetail.Contract;
                NoRetainage = groupdetail.NoRetainage;
                InsertedBy = groupdetail.InsertedBy;
                InsertedDateTime = groupdetail.InsertedDateTime;
                LastChangedBy = groupdetail.LastChangedBy;
                LastChangedDateTime = groupdetail.LastChangedDateTime;
            }

            // Sits outside the null check, so it runs even when groupdetail is null.
            AddOnInit(false);
        }
        
        /// <summary>
        /// Unique Id.
        /// Readonly.
        /// </summary>
        public int SeqNum
        { 
            // Set within the assembly by Init, by Save from the new identity, by Delete when
            // resetting to 0, by ResetFromCached and by the key-preserving copy constructor.
            get; 
            internal set; 
        }

        /// <summary>
        /// GetTopDetail and GetDetails select rows by this column.
        /// </summary>
        public int GroupHeadSeqNum
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Also exposed as CommentRecordSeqNum and AttachmentParam1, and matched by the
        /// IsGroupDetail counts and by the invoice lookup in Get(string).
        /// </summary>
        public int HeaderSeqNum
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Sent on insert and, when it differs from _billNo, on update.
        /// </summary>
        public int BillNo
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Stored as a byte column; Init converts it to bool, while Save passes the bool straight
        /// to SqlHelper.AddWithValue.
        /// </summary>
        public bool ChangeOrder
        { 
            get; 
            set; 
        }

        /// <summary>
        /// A Date object parsed from the stored string; Save detects a change with != against
        /// _dateCreated and passes the object itself to SqlHelper.AddWithValue.
        /// </summary>
        public Date DateCreated
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Parsed by Time.TimeOrNullFromDatabase, so it can be null after loading.
        /// </summary>
        public Time TimeCreated
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 100 characters.
        /// </summary>
        public string CreatedBy
        { 
            // Sent as VarChar(100) after AbstractBaseModel.EvalSqlString.
            get; 
            set; 
        }

        public Date DateEdited
        { 
            get; 
            set; 
        }

        public Time TimeEdited
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 100 characters.
        /// </summary>
        public string EditedBy
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 50 characters.
        /// </summary>
        public string Description
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 20 characters.
        /// </summary>
        public string RequestNumber
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Handled like the other Date fields: parsed from a string on load and passed as the
        /// object on save.
        /// </summary>
        public Date ApprovalRequestDate
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 100 characters.
        /// </summary>
        public string ApprovalRequestedBy
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 100 characters.
        /// </summary>
        public string ApprovalReceivedBy
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Raw stored byte; ApprovedFlag gives the enum view of the same value.
        /// </summary>
        public byte Approved
        { 
            get; 
            set; 
        }

        public Date ApprovedDate
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 100 characters.
        /// </summary>
        public string ApprovedBy
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Max Size is 500 characters.
        /// </summary>
        public string Details
        { 
            // Longest column, sent as VarChar(500).
            get; 
            set; 
        }

        public bool Contract
        { 
            // Read from a byte column like ChangeOrder and NoRetainage.
            get; 
            set; 
        }

        public bool NoRetainage
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Used the first time a DB insert is performed to set the identity.
        /// Max size is 100 characters. Is reset to blank if record is deleted.
        /// </summary>
        public string InsertedBy
        { 
            // Neither the INSERT nor the UPDATE in Save writes this column; its value comes only
            // from Init, so after a save it reflects whatever the stored row holds once Refresh
            // reloads it.
            get; 
            internal set; 
        }

        /// <summary>
        /// Used the first time a DB insert is performed to set the identity.
        /// Is reset to null if record is deleted.
        /// </summary>
        public DateTime? InsertedDateTime
        { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Used every time a DB update is performed to set the identity.
        /// Max size is 100 characters. Is reset to blank if record is deleted.
        /// </summary>
        public string LastChangedBy
        { 
            get; 
            internal set; 
        }

        /// <summary>
        /// Used every time a DB update is performed to set the identity.
        /// Is reset to null if record is deleted.
        /// </summary>
        public DateTime? LastChangedDateTime
        { 
            // Save's UPDATE filters on this value, so it must be the one loaded with the row; the
            // internal setter keeps code outside the assembly from changing it.
            get; 
            internal set; 
        }

        /// <summary>
        /// Used internally to set proper save operation.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get 
            {
                // There should never be 0 here. Only rely on Seqnum (assumes IdentityProvider is working OK)
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            // Always the opposite of ExistsInDatabase, so it is true exactly when SeqNum is 0.
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Virtual method used to assign a default user string value in defining friendly identity and friendly name.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get 
            {
                // The key as text, so every unsaved object yields "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Virtual method used to assign a default user string value in defining friendly identity and friendly name.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // The table name, the same for every instance.
                return TABLE;
            }
        }

        /// <summary>
        /// Save to database by performing an Update or Insert (depending on value of SeqNum).
        /// </summary>
        /// <returns>An OperationResponseList. IsErrors() will be true if operation was not a success.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the two branches creates it; the catch block checks for that
            // case.
            OperationResponseList orl = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when the block ends; every value reaches it as a
                // parameter through SqlHelper, never spliced into the SQL text.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //
                    // Determine save operation
                    //
                    if (ExistsInDatabase == true)
                    {
                        // Update order: PreSave gets orl first, then validation results are stored
                        // in it, then the SQL runs only if orl holds no error, then PostSave. Any
                        // error in orl at the IsError check skips both the SQL and PostSave.
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(orl, skipValidation);

                        //
                        // Validate contents using standard validation.
                        //
                        if (skipValidation == false)
                        {
                            // With skipValidation true, GetDataValidator is never called, so
                            // GroupDetailValidator does not run.
                            validator = GetDataValidator();

                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }

                        //
                        // Do not make db changes if validation of business rules failed
                        //
                        if (orl.IsError == false)
                        {
                            // Stays empty until the first changed column is appended and then
                            // becomes a comma, so the SET list never starts with one.
                            string ls_delimiter = "";

                            // Guards execution: with no changed column the text would read SET
                            // followed directly by WHERE, which is not valid SQL, so the command
                            // runs only when at least one column was appended.
                            bool haveChanges = false;

                            //
                            // Assemble SQL statement. Does not include a primary key change to be updated.
                            //
                            cmd.CommandText = "UPDATE [dbo].[GroupDetail] SET ";

                            // Each block compares a property with its cached field and appends a
                            // column only when they differ. Example: with only BillNo and
                            // Description changed, the text becomes UPDATE [dbo].[GroupDetail] SET
                            // [BillNo]=@BillNo,[Description]=@Description WHERE [SeqNum]=@SeqNum
                            // AND [LastChangedDateTime]=@LastChangedDateTime.
                            if (this.GroupHeadSeqNum != this._groupHeadSeqNum)
                            {
                                cmd.CommandText += ls_delimiter + "[GroupHeadSeqNum]=@GroupHeadSeqNum";
                                SqlHelper.AddWithValue(cmd, "@GroupHeadSeqNum", this.GroupHeadSeqNum);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.HeaderSeqNum != this._headerSeqNum)
                            {
                                cmd.CommandText += ls_delimiter + "[HeaderSeqNum]=@HeaderSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", this.HeaderSeqNum);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.BillNo != this._billNo)
                            {
                                cmd.CommandText += ls_delimiter + "[BillNo]=@BillNo";
                                SqlHelper.AddWithValue(cmd, "@BillNo", this.BillNo);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.ChangeOrder != this._changeOrder)
                            {
                                cmd.CommandText += ls_delimiter + "[ChangeOrder]=@ChangeOrder";
                                SqlHelper.AddWithValue(cmd, "@ChangeOrder", this.ChangeOrder);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            // Date and Time values are passed to AddWithValue without a type or
                            // size, unlike the string columns.
                            if (this.DateCreated != this._dateCreated)
                            {
                                cmd.CommandText += ls_delimiter + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.TimeCreated != this._timeCreated)
                            {
                                cmd.CommandText += ls_delimiter + "[TimeCreated]=@TimeCreated";
                                SqlHelper.AddWithValue(cmd, "@TimeCreated", this.TimeCreated);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            // String columns are sent as VarChar with the size of the matching
                            // *_SIZE constant, after AbstractBaseModel.EvalSqlString; the other
                            // columns use the untyped AddWithValue overload.
                            if (this.CreatedBy != this._createdBy)
                            {
                                cmd.CommandText += ls_delimiter + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.DateEdited != this._dateEdited)
                            {
                                cmd.CommandText += ls_delimiter + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.TimeEdited != this._timeEdited)
                            {
                                cmd.CommandText += ls_delimiter + "[TimeEdited]=@TimeEdited";
                                SqlHelper.AddWithValue(cmd, "@TimeEdited", this.TimeEdited);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.EditedBy != this._editedBy)
                            {
                                cmd.CommandText += ls_delimiter + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.Description != this._description)
                            {
                                cmd.CommandText += ls_delimiter + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, 50, AbstractBaseModel.EvalSqlString(false, true, this.Description));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.RequestNumber != this._requestNumber)
                            {
                                cmd.CommandText += ls_delimiter + "[RequestNumber]=@RequestNumber";
                                SqlHelper.AddWithValue(cmd, "@RequestNumber", System.Data.SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(false, true, this.RequestNumber));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.ApprovalRequestDate != this._approvalRequestDate)
                            {
                                cmd.CommandText += ls_delimiter + "[ApprovalRequestDate]=@ApprovalRequestDate";
                                SqlHelper.AddWithValue(cmd, "@ApprovalRequestDate", this.ApprovalRequestDate);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.ApprovalRequestedBy != this._approvalRequestedBy)
                            {
                                cmd.CommandText += ls_delimiter + "[ApprovalRequestedBy]=@ApprovalRequestedBy";
                                SqlHelper.AddWithValue(cmd, "@ApprovalRequestedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ApprovalRequestedBy));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.ApprovalReceivedBy != this._approvalReceivedBy)
                            {
                                cmd.CommandText += ls_delimiter + "[ApprovalReceivedBy]=@ApprovalReceivedBy";
                                SqlHelper.AddWithValue(cmd, "@ApprovalReceivedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ApprovalReceivedBy));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            // Compared as the raw byte, so a value set through ApprovedFlag
                            // appears here as a change of Approved.
                            if (this.Approved != this._approved)
                            {
                                cmd.CommandText += ls_delimiter + "[Approved]=@Approved";
                                SqlHelper.AddWithValue(cmd, "@Approved", this.Approved);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.ApprovedDate != this._approvedDate)
                            {
                                cmd.CommandText += ls_delimiter + "[ApprovedDate]=@ApprovedDate";
                                SqlHelper.AddWithValue(cmd, "@ApprovedDate", this.ApprovedDate);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.ApprovedBy != this._approvedBy)
                            {
                                cmd.CommandText += ls_delimiter + "[ApprovedBy]=@ApprovedBy";
                                SqlHelper.AddWithValue(cmd, "@ApprovedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ApprovedBy));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.Details != this._details)
                            {
                                cmd.CommandText += ls_delimiter + "[Details]=@Details";
                                SqlHelper.AddWithValue(cmd, "@Details", System.Data.SqlDbType.VarChar, 500, AbstractBaseModel.EvalSqlString(false, true, this.Details));
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.Contract != this._contract)
                            {
                                cmd.CommandText += ls_delimiter + "[Contract]=@Contract";
                                SqlHelper.AddWithValue(cmd, "@Contract", this.Contract);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }
                            if (this.NoRetainage != this._noRetainage)
                            {
                                cmd.CommandText += ls_delimiter + "[NoRetainage]=@NoRetainage";
                                SqlHelper.AddWithValue(cmd, "@NoRetainage", this.NoRetainage);
                                haveChanges = true;
                                ls_delimiter = ",";
                            }

                            // The leading space separates WHERE from the last column; the trailing
                            // space separates it from the AND clause added next.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // Optimistic Concurrency requirement: WHERE clause must include a value 
                            // for this field using the original value EXCEPT IF  it is NULL. 
                            // This means the record does not exist in the DB 
                            // and therfore there is no expectation that optimistic concurrency
                            // can be checked.
                            if (this.LastChangedDateTime == null)
                            {
                                // When the loaded row had no stamp, the update only matches a row
                                // that still has none.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // If the stored stamp no longer equals the loaded one, the WHERE
                                // matches no row and nothing is updated; how that is reported
                                // comes from SqlHelper.ExecuteUpdateWithErrorReporting.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            if (haveChanges == true)
                            {
                                // Runs only when a column changed; with no changes orl gets no
                                // Save result, but PostSave below still runs.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);

                                // Refresh reloads by SeqNum and resets the cached fields, so an
                                // immediate second Save writes nothing. Its boolean result is not
                                // checked, and the update stays in place if the reload fails.
                                if (sr.IsError == false)
                                {
                                    //
                                    // Refresh caching after update is made
                                    //
                                    Refresh();
                                }
                            }

                            // General post save operation after all others like Update, Insert and ad hoc
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // Same order as the update branch: PreSave, validation with
                        // ModelOperation.Insert, SQL only when orl has no error, then PostSave.
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(orl, skipValidation);

                        //
                        // Validate contents using standard validation.
                        //
                        if (skipValidation == false)
                        {
                            validator = GetDataValidator();

                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (orl.IsError == false)
                        {
                            //
                            // Assemble SQL statement. Does not include a primary key change to be updated.
                            //
                            cmd.CommandText = "INSERT INTO [dbo].[GroupDetail] ([GroupHeadSeqNum],[HeaderSeqNum],[BillNo],[ChangeOrder],[DateCreated],[TimeCreated],[CreatedBy],[DateEdited],[TimeEdited],[EditedBy],[Description],[RequestNumber],[ApprovalRequestDate],[ApprovalRequestedBy],[ApprovalReceivedBy],[Approved],[ApprovedDate],[ApprovedBy],[Details],[Contract],[NoRetainage]) VALUES (@GroupHeadSeqNum,@HeaderSeqNum,@BillNo,@ChangeOrder,@DateCreated,@TimeCreated,@CreatedBy,@DateEdited,@TimeEdited,@EditedBy,@Description,@RequestNumber,@ApprovalRequestDate,@ApprovalRequestedBy,@ApprovalReceivedBy,@Approved,@ApprovedDate,@ApprovedBy,@Details,@Contract,@NoRetainage)";
                            // All 21 non-key, non-audit columns are sent whatever their cached
                            // values; SeqNum and the four audit columns are left out of the
                            // INSERT.
                            SqlHelper.AddWithValue(cmd, "@GroupHeadSeqNum", this.GroupHeadSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", this.HeaderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@BillNo", this.BillNo);
                            SqlHelper.AddWithValue(cmd, "@ChangeOrder", this.ChangeOrder);
                            SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                            SqlHelper.AddWithValue(cmd, "@TimeCreated", this.TimeCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                            SqlHelper.AddWithValue(cmd, "@TimeEdited", this.TimeEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, 50, AbstractBaseModel.EvalSqlString(false, true, this.Description));
                            SqlHelper.AddWithValue(cmd, "@RequestNumber", System.Data.SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(false, true, this.RequestNumber));
                            SqlHelper.AddWithValue(cmd, "@ApprovalRequestDate", this.ApprovalRequestDate);
                            SqlHelper.AddWithValue(cmd, "@ApprovalRequestedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ApprovalRequestedBy));
                            SqlHelper.AddWithValue(cmd, "@ApprovalReceivedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ApprovalReceivedBy));
                            SqlHelper.AddWithValue(cmd, "@Approved", this.Approved);
                            SqlHelper.AddWithValue(cmd, "@ApprovedDate", this.ApprovedDate);
                            SqlHelper.AddWithValue(cmd, "@ApprovedBy", System.Data.SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.ApprovedBy));
                            SqlHelper.AddWithValue(cmd, "@Details", System.Data.SqlDbType.VarChar, 500, AbstractBaseModel.EvalSqlString(false, true, this.Details));
                            SqlHelper.AddWithValue(cmd, "@Contract", this.Contract);
                            SqlHelper.AddWithValue(cmd, "@NoRetainage", this.NoRetainage);

                            // On success sr.Identity carries the key of the new row.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);

                            if (sr.IsError == false)
                            {
                                // Setting SeqNum first is what lets Refresh find the new row, and
                                // it makes ExistsInDatabase true so the next Save updates. If
                                // Refresh then fails, the cached fields keep their pre-insert
                                // values, so the next Save treats every differing property as
                                // changed.
                                SeqNum = sr.Identity;

                                //
                                // Since insert was successful refresh to set this object. Refresh can still fail since there
                                // could be a delay (other OS processes taking up processor time) after insert to refresh 
                                // before insert 
                                //
                                this.Refresh();
                            }

                            // General post save operation after all others like Update, Insert and ad hoc
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from PreSave, the validator, the SQL or PostSave all end up here; an
                // orl that already exists keeps whatever was added before the failure.
                LOG.Error(ex);

                // orl is null only when the exception came before either branch created it, for
                // example from DbLogon.SqlCommand; the operation is then chosen from
                // ExistsInDatabase.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }

            // Never null: either a branch or the catch block has created orl by now.
            return orl;
        }

        
        /// <summary>
        /// Refresh an inserted/update with new values from the database using the existing primary key.
        /// </summary>
        /// <returns>True if successful refresh, otherwise false.</returns>
        public override bool Refresh()
        {
            // Stays false unless a row was found and loaded.
            bool rv = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Uses the current SeqNum property, so right after Save's insert it targets
                    // the new identity.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, for instance with SeqNum 0 or after the row was
                        // deleted, Init is skipped, the object keeps its values and false is
                        // returned.
                        if (rs.Read() == true)
                        {
                            // Init overwrites both the properties and the cached fields,
                            // discarding any unsaved edits.
                            Init(rs);
            
                            rv = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rv = false;
            }

            return rv;
        }

        /// <summary>
        /// Static method to retrieve a record from the database by using only its primary key.
        /// </summary>
        /// <param name="SeqNum">Primary key to use in retrieving the record.</param>
        /// <returns>Loaded object or null if record was not found on the database.</returns>
        static public GroupDetail Get(int SeqNum)
        {
            // Stays null when no row matches or the query fails.
            GroupDetail rv = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read() == true)
                        {
                            // Only the first row is read.
                            rv = new GroupDetail(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Errors are logged and reported as null, the same as a missing row, so callers
                // cannot tell the two apart.
                rv = null;
            }

            return rv;
        }

        /// <summary>
        /// Get multiple records based on a list of primary keys specified.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        static public List<GroupDetail> Get(List<int> SeqNum)
        {
            List<GroupDetail> rv = new List<GroupDetail>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause completes the WHERE clause for the [SeqNum] column
                    // from the list, with parameter names built on @Param.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read() == true)
                        {
                            // One object per returned row, in the order the server delivers them,
                            // since the query has no ORDER BY.
                            rv.Add(new GroupDetail(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);

                // Any exception replaces partial results with an empty list, so a failure looks
                // the same as no matches.
                rv = new List<GroupDetail>();
            }

            return rv;
        }


        /// <summary>
        /// Reset current field values to the same values previously from the database AND no changes performed by the user.
        /// If called just after refresh then values will be unchanged. If called just after changes have been made 
        /// then values will be restored to their existing values.
        /// </summary>
        public void ResetFromCached()
        {
            // Also restores SeqNum and the audit fields, and leaves the cached fields alone, so
            // calling it twice has the same effect as once. Example: load BillNo 5, set it to 9,
            // reset: BillNo is 5 again and Save finds no change for that column.
            SeqNum = this._seqNum;
            GroupHeadSeqNum = this._groupHeadSeqNum;
            HeaderSeqNum = this._headerSeqNum;
            BillNo = this._billNo;
            ChangeOrder = this._changeOrder;
            DateCreated = this._dateCreated;
            TimeCreated = this._timeCreated;
            CreatedBy = this._createdBy;
            DateEdited = this._dateEdited;
            TimeEdited = this._timeEdited;
            EditedBy = this._editedBy;
            Description = this._description;
            RequestNumber = this._requestNumber;
            ApprovalRequestDate = this._approvalRequestDate;
            ApprovalRequestedBy = this._approvalRequestedBy;
            ApprovalReceivedBy = this._approvalReceivedBy;
            Approved = this._approved;
            ApprovedDate = this._approvedDate;
            ApprovedBy = this._approvedBy;
            Details = this._details;
            Contract = this._contract;
            NoRetainage = this._noRetainage;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Delete currently loaded record.
        /// </summary>
        /// <returns>An OperationResponseList. IsErrors() will be true if operation was not a success.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            IDataValidator validator = null;
            // Unlike Save, orl exists before the try, so the catch block can always add to it;
            // there is no PreSave step in this path.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //
                    // Validate contents using standard validation.
                    //
                    if (skipValidation == false)
                    {
                        validator = GetDataValidator();

                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (orl.IsError == false)
                    {
                        // The row is matched by key alone; unlike Save's UPDATE,
                        // LastChangedDateTime is not part of the condition.
                        cmd.CommandText = "DELETE FROM [dbo].[GroupDetail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);


                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        // PostDelete receives orl after the delete result is added and runs
                        // whether or not the delete succeeded.
                        orl.AddResult("Delete", sr);
  
                        // General post delete operation after the delete itself
                        PostDelete(orl);

                        // On success SeqNum becomes 0, so ExistsInDatabase turns false and a later
                        // Save inserts the object as a new row. The audit fields are cleared,
                        // while the other properties and their cached fields keep their values,
                        // which that INSERT sends anyway.
                        if (sr.IsError == false)
                        {
                            //
                            // No error so we can reset the object
                            //
                            SeqNum = this._seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);

                // On failure SeqNum and the audit fields are left unchanged.
                orl.AddResult("Delete", ex);
            }

            return orl;
        }


        public override string ToString()
        {
            // The same text for every instance; DefaultFriendlyIdentity gives the key.
            return "GroupDetail";
        }


        /// <summary>
        /// Return true if both objects have the same primary key and class.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum alone, so two different unsaved objects (both SeqNum 0)
            // count as equal, and a loaded object equals its key-preserving copy even when their
            // other values differ. An instance of a derived class also passes the is test.
            return ((obj != null) && (obj is GroupDetail) && (((GroupDetail)obj).SeqNum == this.SeqNum));
        }

        /// <summary>
        /// Return hash code of primary key as integer.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. The hash changes when Save assigns the
            // identity or Delete resets it to 0, so an object placed in a hash set or used as a
            // dictionary key before that can no longer be found there.
            return SeqNum.GetHashCode();
        }


        #endregion
        #region Custom public methods & properties for this class data


        #region Constructors

        /// <summary>
        /// Create a group detail with the order SQN
        /// </summary>
        public GroupDetail(int inOrderSeqNum) : this()
        {
            // Sets only the property, not _headerSeqNum; with SeqNum still 0 the object saves as
            // an insert, which sends every column anyway.
            HeaderSeqNum = inOrderSeqNum;
        }

        /// <summary>
        /// GroupDetail that includes the group detail level and the order header
        /// </summary>
        /// <param name="groupHeadSeqNum"></param>
        /// <param name="inOrderSeqNum"></param>
        public GroupDetail(int groupHeadSeqNum, int inOrderSeqNum) : this(inOrderSeqNum)
        {
            // Chains to the one-argument constructor, then sets GroupHeadSeqNum the same way,
            // leaving _groupHeadSeqNum at 0.
            GroupHeadSeqNum = groupHeadSeqNum;
        }

        #endregion

        #region ICommentRecSeqnumProvider

        public int CommentRecordSeqNum
        {
            get
            {
                // Comments are keyed by the order header, not by this row's own SeqNum.
                return HeaderSeqNum;
            }
        }

        #endregion


        #region IAttachmentParameterProvider

        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                // Attachments are filed with the header pictures and addressed by HeaderSeqNum
                // through AttachmentParam1.
                return PictureGroups.HeaderPictures;
            }
        }

        public bool HasValidParams
        {
            get
            {
                // True for every instance, including a new one whose HeaderSeqNum is still 0.
                return true;
            }
        }

        public string AttachmentParam1
        {
            get
            {
                // The header key as decimal text; an object built without an order key gives "0".
                return this.HeaderSeqNum.ToString();
            }
        }

        public string AttachmentParam2
        {
            get
            {
                // The second and third attachment parameters are always empty strings.
                return "";
            }
        }

        public string AttachmentParam3
        {
            get
            {
                return "";
            }
        }

        #endregion

        #region Special fields

        #region Approved

        // Use value from Enum.
        public BillingGroupApproved ApprovedFlag
        {
            get
            {
                // Both directions go through BillingGroupApprovedHelper, so Approved stays the
                // only stored value and ApprovedFlag holds no state of its own.
                return BillingGroupApprovedHelper.Get(Approved);
            }
            set
            {
                Approved = BillingGroupApprovedHelper.Get(value);
            }
        }

        #endregion

        #endregion

        #endregion
        #region Validation override

        /// <summary>
        /// Virtual method used to return the validator used to define valid data when saving any changes
        /// to this object.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            // A new validator bound to this instance on every call; Save and Delete request it
            // only when skipValidation is false.
            return new GroupDetailValidator(this);
        }

        #endregion
        #region Extension Methods

        /// <summary>
        /// Get the top most detail for the specified invoice
        ///  (Aka the summary record)
        /// </summary>
        /// <param name="invoiceNumber"></param>
        /// <returns></returns>
        public static GroupDetail Get(string invoiceNumber)
        {
            // Unlike the primary-key Get overloads, this method has no try/catch, so database
            // exceptions reach the caller. An invoice number with no Header row gives a NULL
            // subquery result, which matches nothing, so null is returned.
            GroupDetail groupDetail = null;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // The subquery is compared with =, so it must return at most one Header row; SQL
                // Server raises an error if it returns more. With no ORDER BY, which of several
                // matching detail rows is read first is not fixed by the query.
                cmd.CommandText = BASE_QUERY + "WHERE [HeaderSeqNum]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num)";
                SqlHelper.AddWithValue(cmd, "@Inv_Num", invoiceNumber);

                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read() == true)
                    {
                        groupDetail = new GroupDetail(rs);
                    }
                }
            }

            return groupDetail;
        }


        /// <summary>
        /// Get the top most detail for the specified header seq num
        ///  (Aka the summary record)
        /// </summary>
        /// <param name="groupHeadSeqNum"></param>
        /// <returns></returns>
        public static GroupDetail GetTopDetail(int groupHeadSeqNum)
        {
            // Null when the group head has no detail rows; exceptions are not caught here.
            GroupDetail groupDetail = null;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // ORDER BY [SeqNum] DESC puts the highest key first. Example: details 12, 15 and
                // 20 under group head 7 make GetTopDetail(7) return the row with SeqNum 20.
                cmd.CommandText = BASE_QUERY + " WHERE [GroupHeadSeqNum]=@SeqNum ORDER BY [SeqNum] DESC";
                SqlHelper.AddWithValue(cmd, "@SeqNum", groupHeadSeqNum);

                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    if (rs.Read() == true)
                    {
                        groupDetail = new GroupDetail(rs);
                    }
                }
            }

            return groupDetail;
        }


        /// <summary>
        /// Every detail row for the group head, in the order the server returns them since there is
        /// no ORDER BY; an empty list when none match. Exceptions are not caught and reach the
        /// caller.
        /// </summary>
        public static List<GroupDetail> GetDetails(int groupHeadSeqnum)
        {
            List<GroupDetail> groupDetails = new List<GroupDetail>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + "WHERE [GroupHeadSeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", groupHeadSeqnum);

                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while(rs.Read() == true)
                    {
                        groupDetails.Add(new GroupDetail(rs));
                    }
                }
            }

            return groupDetails;
        }

        /// <summary>
        /// Is the specified order part of a group
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool IsGroupDetail(Composite.Order order)
        {
            bool isGroup = false;

            // A null order, or one whose IsOrder is false, returns false without any query.
            if ((order != null) && (order.IsOrder == true))
            {
                // Delegates to the int overload with the order's own SeqNum as the header key.
                isGroup = IsGroupDetail(order.SeqNum);
            }

            return isGroup;
        }

        /// <summary>
        /// Does the specified order have a billing group item?
        /// </summary>
        /// <param name="headerSeqNum"></param>
        /// <returns></returns>
        public static bool IsGroupDetail(int headerSeqNum)
        {
            bool isGroup = false;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // COUNT(*) always yields one row, so the result only tells whether any detail
                // references the header. TABLE is a fixed string, so the concatenation puts no
                // caller input into the SQL text.
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + TABLE + "] WITH(NOLOCK) WHERE [HeaderSeqNum]=@P1";
                SqlHelper.AddWithValue(cmd, "@P1", headerSeqNum);

                // Any nonzero count, including several detail rows for the same header, gives
                // true.
                if (SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
                {
                    isGroup = true;
                }
            }

            return isGroup;
        }

        /// <summary>
        /// Counts detail rows whose HeaderSeqNum is the key of the Header row carrying this invoice
        /// number; exceptions are not caught here.
        /// </summary>
        public static bool IsGroupDetail(string invoiceNumber)
        {
            bool isGroup = false;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // An invoice with no Header row makes the comparison against NULL, which matches
                // nothing and yields false. As in Get(string), more than one Header row for the
                // invoice makes SQL Server raise an error; this subquery has no NOLOCK hint.
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[" + TABLE + "] WITH(NOLOCK) WHERE [HeaderSeqNum]=(SELECT [SeqNum] FROM [dbo].[Header] WHERE [Inv_Num]=@P1)";
                SqlHelper.AddWithValue(cmd, "@P1", invoiceNumber);

                if (SqlHelper.ExecuteScalar<int>(cmd, 0) != 0)
                {
                    isGroup = true;
                }
            }

            return isGroup;
        }


        #endregion
    }

}
