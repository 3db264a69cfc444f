/*
 * Loads, edits and saves rows of a per-account check register table whose name is "CK" plus an
 * account code, and answers register-wide questions such as balances, check numbers and void
 * status. Every instance keeps two copies of each column: the public property and a private
 * underscore field caching the value last loaded, copied or saved. Save compares the two copies to
 * build an UPDATE of changed columns, or INSERTs when SeqNum is 0, then calls Refresh so both
 * copies match the stored row again. The static helpers query the same tables directly, and
 * CreateChecksFromAPFlagList groups unpaid remittances into new unsaved checks per payee. Check
 * numbers are stored as text padded by PadCheckNumber, and every lookup by number pads its input
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One register row. Two instances are equal when their SeqNum values match, and SeqNum 0 marks
    /// a row not yet inserted.
    /// </summary>
    public class Check : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        /// <summary>
        /// Save, Refresh, both Get overloads and Delete write caught exceptions here before turning
        /// them into a null, empty or error result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Check).FullName);

        /// <summary>
        /// The column order of this SELECT must match the ordinals Init reads, 0 through 17.
        /// Callers replace the _tableName placeholder with a bracket-quoted table name and append
        /// their own WHERE clause, and the query reads with NOLOCK.
        /// </summary>
        internal static string BASE_QUERY = @"
                SELECT [A].[SeqNum],[A].[_Cycle],[A].[Chk_Num],[A].[Dep_Date],[A].[Date],[A].[Payee],
                [A].[Amount],[A].[Amount_Type],[A].[Supplier],[A].[Status],[A].[Balance],[A].[Trans_Type],
                [A].[OnlineAPSeqNum],[A].[InsertedBy],[A].[InsertedDateTime],[A].[LastChangedBy],[A].[LastChangedDateTime],
                [A].[Reconcile_Date] 
                FROM _tableName A WITH(NOLOCK) ";

        /// <summary>
        /// These underscore fields cache the state as last loaded, copied or saved. Save compares
        /// each property with its field to decide which columns go into the UPDATE, and
        /// ResetFromCached copies them back. __Cycle is the cache for the _Cycle property.
        /// </summary>
        private int _seqNum;
        private string __Cycle;
        private string _chk_Num;
        private Model.Types.Date _dep_Date;
        private Model.Types.Date _date;
        private string _payee;
        private double _amount;
        private string _amount_Type;
        private string _supplier;
        private string _status;
        private double _balance;
        private string _trans_Type;
        private int _onlineAPSeqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private Model.Types.Date _reconcile_Date;

        #region Constructors

        /// <summary>
        /// Builds an unsaved, empty check for the given table. Each property and its cached field
        /// get the same default, so a new instance has no pending changes, and SeqNum 0 makes
        /// IsInsert true.
        /// </summary>
        public Check(string inTableName)
        {
            TableName = inTableName;
            // Every "CK" in the table name is removed, so "CK101" gives account code "101".
            // Refresh and AttachmentParam2 rely on this value.
            AccountCode = inTableName.Replace("CK", "");
            Remittances = new List<Zenlavo.Model.Composite.Remittance>();
            PayMe = false;
            CheckRunType = BankAccountType.Unknown;
            SupplierAccountNumber = "";

            // Setting both sides together keeps the change comparison in Save empty until a caller
            // edits a property.
            SeqNum = _seqNum = 0;
            __Cycle = _Cycle = "";
            _chk_Num = Chk_Num = "";
            Dep_Date = _dep_Date = null;
            Date = _date = null;
            _payee = Payee = "";
            Amount = _amount = 0;
            _amount_Type = Amount_Type = "";
            _supplier = Supplier = "";
            _status = Status = "";
            Balance = _balance = 0;
            _trans_Type = Trans_Type = "";
            OnlineAPSeqNum = _onlineAPSeqNum = 0;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            _reconcile_Date = Reconcile_Date = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies another check's column values into both properties and cached fields. With the
        /// default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a new row. A
        /// null source gives an empty check with an empty table name. The in-memory extras such as
        /// Remittances and PayMe are not copied.
        /// </summary>
        public Check(Check inCheck, bool clearPrimaryKey = true)
            : this(inCheck != null ? inCheck.TableName : "")
        {
            if (inCheck != null)
            {
                // Only when the caller keeps the key does the copy point at the same row. Equals
                // then treats the copy as equal to the source.
                if (!clearPrimaryKey) SeqNum = _seqNum = inCheck.SeqNum;
                _Cycle = __Cycle = inCheck._Cycle;
                Chk_Num = _chk_Num = inCheck.Chk_Num;
                Dep_Date = _dep_Date = inCheck.Dep_Date;
                Date = _date = inCheck.Date;
                Payee = _payee = inCheck.Payee;
                Amount = _amount = inCheck.Amount;
                Amount_Type = _amount_Type = inCheck.Amount_Type;
                Supplier = _supplier = inCheck.Supplier;
                Status = _status = inCheck.Status;
                Balance = _balance = inCheck.Balance;
                Trans_Type = _trans_Type = inCheck.Trans_Type;
                OnlineAPSeqNum = _onlineAPSeqNum = inCheck.OnlineAPSeqNum;
                InsertedBy = _insertedBy = inCheck.InsertedBy;
                InsertedDateTime = _insertedDateTime = inCheck.InsertedDateTime;
                LastChangedBy = _lastChangedBy = inCheck.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = inCheck.LastChangedDateTime;
                Reconcile_Date = _reconcile_Date = inCheck.Reconcile_Date;

                // AddOnInit(false) runs only for a non-null source. The chained constructor has
                // already run AddOnInit(true).
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already sit on a row, after Read returned true, and it must come from
        /// BASE_QUERY so the ordinals line up. The chained constructor derives AccountCode from
        /// inTableName.
        /// </summary>
        internal Check(SqlDataReader rs, string inTableName)
            : this(inTableName)
        {
            TableName = inTableName;
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads the current row by ordinal into both properties and cached fields, so any unsaved
        /// edits are overwritten. Columns 1 to 13, 15 and 17 are read with GetString, which throws
        /// for SQL NULL. Those columns must therefore hold values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            _Cycle = __Cycle = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Chk_Num = _chk_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // The date columns come back as text and are parsed by
            // Model.Types.Date.DateFromString. Dep_Date, Date and Reconcile_Date share this path.
            Dep_Date = _dep_Date = Model.Types.Date.DateFromString(rs.GetString(3));
            Date = _date = Model.Types.Date.DateFromString(rs.GetString(4));
            Payee = _payee = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Amount = _amount = rs.GetDouble(6);
            Amount_Type = _amount_Type = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Balance = _balance = rs.GetDouble(10);
            Trans_Type = _trans_Type = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            OnlineAPSeqNum = _onlineAPSeqNum = rs.GetInt32(12);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            // Only the two audit timestamps may be NULL. SqlHelper.GetNullableDate turns them into
            // nullable DateTime values.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
            Reconcile_Date = _reconcile_Date = Model.Types.Date.DateFromString(rs.GetString(17));
        }

        /// <summary>
        /// Copies another check's values into the properties only, leaving the cached fields and
        /// SeqNum alone. A later Save on this instance therefore writes each copied value that
        /// differs to this instance's own row. AddOnInit(false) runs even when check is null.
        /// </summary>
        public void Merge(Check check)
        {
            if (check != null)
            {
                _Cycle = check._Cycle;
                Chk_Num = check.Chk_Num;
                Dep_Date = check.Dep_Date;
                Date = check.Date;
                Payee = check.Payee;
                Amount = check.Amount;
                Amount_Type = check.Amount_Type;
                Supplier = check.Supplier;
                Status = check.Status;
                Balance = check.Balance;
                Trans_Type = check.Trans_Type;
                OnlineAPSeqNum = check.OnlineAPSeqNum;
                InsertedBy = check.InsertedBy;
                InsertedDateTime = check.InsertedDateTime;
                LastChangedBy = check.LastChangedBy;
                LastChangedDateTime = check.LastChangedDateTime;
                Reconcile_Date = check.Reconcile_Date;
            }

            AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identity of the row. 0 means not inserted. Save sets it from the new identity, and
        /// Delete resets it to 0.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string _Cycle { get; set; }
        /// <summary>
        /// Private setter: outside code changes the number through CheckNumber, which pads the
        /// value.
        /// </summary>
        public string Chk_Num { get; private set; }

        /// <summary>
        /// Numeric view of Chk_Num. int.TryParse accepts the leading spaces from padding, so "
        /// 42" reads as 42, and any non-numeric or empty text reads as 0. Setting 42 stores "
        /// 42".
        /// </summary>
        public int CheckNumber
        {
            get
            {
                int i = 0;
                if (!int.TryParse(Chk_Num, out i)) i = 0;
                return i;
            }
            set
            {
                Chk_Num = PadCheckNumber(value);
            }
        }

        public Model.Types.Date Dep_Date { get; set; }
        public Model.Types.Date Date { get; set; }
        public string Payee { get; set; }
        public double Amount { get; set; }
        public string Amount_Type { get; set; }

        /// <summary>
        /// Maps the one-character Amount_Type code to and from CheckAmountType via
        /// CheckAmountTypeHelper.
        /// </summary>
        public CheckAmountType AmountTypeFlag
        {
            get { return CheckAmountTypeHelper.GetCheckAmountType(Amount_Type); }
            set { Amount_Type = CheckAmountTypeHelper.GetCheckAmountType(value); }
        }

        public string Supplier { get; set; }
        public string Status { get; set; }
        public double Balance { get; set; }

        /// <summary>
        /// Maps the Status code to and from CheckReconcileStatus through its helper.
        /// </summary>
        public CheckReconcileStatus StatusFlag
        {
            get { return CheckReconcileStatusHelper.GetCheckReconcileStatus(Status); }
            set { Status = CheckReconcileStatusHelper.GetCheckReconcileStatus(value); }
        }

        public string Trans_Type { get; set; }

        /// <summary>
        /// The getter passes Payee as well as Trans_Type to the helper, so the resulting flag can
        /// depend on the payee text. The setter writes only Trans_Type.
        /// </summary>
        public CheckTransType Trans_TypeFlag
        {
            get { return CheckTransTypeHelper.GetCheckTransType(Trans_Type,Payee); }
            set { Trans_Type = CheckTransTypeHelper.GetCheckTransType(value); }
        }

        public int OnlineAPSeqNum { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public Model.Types.Date Reconcile_Date { get; set; }
        /// <summary>
        /// A row counts as stored exactly when SeqNum is non-zero. Save picks UPDATE or INSERT from
        /// this.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        /// <summary>
        /// Set only by the constructor from the table name. Setting TableName later does not change
        /// it, and Refresh builds its table name from it.
        /// </summary>
        public string AccountCode { get; private set; }

        public string TableName { get; set; }
        /// <summary>
        /// From here on the properties are not columns: Save never writes them.
        /// CreateChecksFromAPFlagList and GetCheck fill them for check runs.
        /// </summary>
        public List<Composite.Remittance> Remittances { get; set; }
        public bool PayMe { get; set; }

        public BankAccountType CheckRunType { get; set; }

        public string SupplierAccountNumber { get; set; }

        public string RemittanceEmailAddress { get; set; }
        public string PayeeAddress1 { get; set; }
        public string PayeeAddress2 { get; set; }
        public string PayeeCityStateZip { get; set; }

        #endregion

        #region Friendly Names

        public override string DefaultFriendlyName { get { return "Check"; } }

        /// <summary>
        /// The check number text as stored, including padding spaces, or empty when Chk_Num is
        /// null.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string rtn = "";
                if (Chk_Num != null) rtn = Chk_Num;
                return rtn;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs PreSave, then validation unless skipped, then SQL, then PostSave. PostSave is
        /// skipped when validation reports an error. A stored row gets an UPDATE of only its
        /// changed columns, guarded by LastChangedDateTime. A new row gets a full INSERT and takes
        /// its SeqNum from the identity. Any exception is logged and returned as an error result
        /// rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList rtn = null;
            Validation.IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Update
                    if (ExistsInDatabase)
                    {
                        rtn = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(rtn, skipValidation);
                        if (!skipValidation)
                        {
                            // GetDataValidator returns a CheckValidator for this instance, run for
                            // the Update operation.
                            dataValidator = GetDataValidator();
                            rtn.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // Validation errors stop the write. The response then carries only the
                        // validation result, and PostSave is not called.
                        if (!rtn.IsError)
                        {
                            // Update
                            bool first = true;
                            bool hasChanged = false;

                            // first starts true, meaning no comma yet. The first changed
                            // column clears it so later columns are comma-separated.
                            cmd.CommandText = "UPDATE " + QuoteTableName(TableName) + " SET ";

                            // Each block appends one "[column]=@param" pair when the property
                            // differs from its cached field. Several changed columns give "SET
                            // [Payee]=@Payee,[Amount]=@Amount", with the comma added only after
                            // the first.
                            if (_Cycle != __Cycle)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[_Cycle]=@_Cycle";
                                // Parameter sizes give the column widths used here: Char 1 for the
                                // code columns, VarChar 7 for Chk_Num and VarChar 80 for Payee and
                                // Supplier.
                                SqlHelper.AddWithValue(cmd, "@_Cycle", SqlDbType.Char, 1, EvalSqlString(false, true, _Cycle));
                                hasChanged = true;
                                first = false;
                            }
                            if (Chk_Num != _chk_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Chk_Num]=@Chk_Num";
                                SqlHelper.AddWithValue(cmd, "@Chk_Num", SqlDbType.VarChar, 7, EvalSqlString(false, true, Chk_Num));
                                hasChanged = true;
                                first = false;
                            }
                            if (Dep_Date != _dep_Date)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Dep_Date]=@Dep_Date";
                                SqlHelper.AddWithValue(cmd, "@Dep_Date", Dep_Date);
                                hasChanged = true;
                                first = false;
                            }
                            if (Date != _date)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Date]=@Date";
                                SqlHelper.AddWithValue(cmd, "@Date", Date);
                                hasChanged = true;
                                first = false;
                            }
                            if (Payee != _payee)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Payee]=@Payee";
                                SqlHelper.AddWithValue(cmd, "@Payee", SqlDbType.VarChar, 80, EvalSqlString(false, true, Payee));
                                hasChanged = true;
                                first = false;
                            }
                            // Amount and Balance are doubles compared exactly, so any difference,
                            // however small, marks the column as changed.
                            if (Amount != _amount)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Amount]=@Amount";
                                SqlHelper.AddWithValue(cmd, "@Amount", Amount);
                                hasChanged = true;
                                first = false;
                            }
                            if (Amount_Type != _amount_Type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Amount_Type]=@Amount_Type";
                                SqlHelper.AddWithValue(cmd, "@Amount_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Amount_Type));
                                hasChanged = true;
                                first = false;
                            }
                            if (Supplier != _supplier)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, true, Supplier));
                                hasChanged = true;
                                first = false;
                            }
                            if (Status != _status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
                                hasChanged = true;
                                first = false;
                            }
                            if (Balance != _balance)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Balance]=@Balance";
                                SqlHelper.AddWithValue(cmd, "@Balance", Balance);
                                hasChanged = true;
                                first = false;
                            }
                            if (Trans_Type != _trans_Type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Trans_Type]=@Trans_Type";
                                SqlHelper.AddWithValue(cmd, "@Trans_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Trans_Type));
                                hasChanged = true;
                                first = false;
                            }
                            if (OnlineAPSeqNum != _onlineAPSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OnlineAPSeqNum]=@OnlineAPSeqNum";
                                SqlHelper.AddWithValue(cmd, "@OnlineAPSeqNum", OnlineAPSeqNum);
                                hasChanged = true;
                                first = false;
                            }
                            if (Reconcile_Date != _reconcile_Date)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Reconcile_Date]=@Reconcile_Date";
                                SqlHelper.AddWithValue(cmd, "@Reconcile_Date", Reconcile_Date);
                                hasChanged = true;
                                first = false;
                            }

                            // The key clause is appended even when nothing changed. That text is
                            // only executed when hasChanged is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // concurrency check
                            if (!LastChangedDateTime.HasValue) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                // The concurrency condition means that if another writer changed
                                // LastChangedDateTime since this instance loaded, the UPDATE
                                // matches no row, because it only matches the stored timestamp.
                                // Not having the timestamp requires the stored column to be NULL.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (hasChanged)
                            {
                                // The helper gets 1 as its second argument, matching the single
                                // row selected by SeqNum and the timestamp.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                rtn.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // After a successful update, Refresh reloads the row. It
                                    // resets the cached fields to the new values and picks up the
                                    // audit columns, which this class never writes.
                                    Refresh();
                                }
                            }

                            // PostSave runs even when no column changed and no statement was sent.
                            PostSave(rtn, skipValidation);
                        }
                    }

                    // Insert
                    else
                    {
                        rtn = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(rtn, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            rtn.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!rtn.IsError)
                        {
                            // insert
                            cmd.CommandText = @"INSERT INTO " + QuoteTableName(TableName) + " " +
                                         "([_Cycle],[Chk_Num],[Dep_Date],[Date],[Payee],[Amount],[Amount_Type],[Supplier],[Status],[Balance],[Trans_Type],[OnlineAPSeqNum],[Reconcile_Date]) " +
                                         "VALUES (@_Cycle,@Chk_Num,@Dep_Date,@Date,@Payee,@Amount,@Amount_Type,@Supplier,@Status,@Balance,@Trans_Type,@OnlineAPSeqNum,@Reconcile_Date)";

                            SqlHelper.AddWithValue(cmd, "@_Cycle", SqlDbType.Char, 1, EvalSqlString(false, true, _Cycle));
                            SqlHelper.AddWithValue(cmd, "@Chk_Num", SqlDbType.VarChar, 7, EvalSqlString(false, true, Chk_Num));
                            SqlHelper.AddWithValue(cmd, "@Dep_Date", Dep_Date);
                            SqlHelper.AddWithValue(cmd, "@Date", Date);
                            SqlHelper.AddWithValue(cmd, "@Payee", SqlDbType.VarChar, 80, EvalSqlString(false, true, Payee));
                            SqlHelper.AddWithValue(cmd, "@Amount", Amount);
                            SqlHelper.AddWithValue(cmd, "@Amount_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Amount_Type));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, Status));
                            SqlHelper.AddWithValue(cmd, "@Balance", Balance);
                            SqlHelper.AddWithValue(cmd, "@Trans_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Trans_Type));
                            SqlHelper.AddWithValue(cmd, "@OnlineAPSeqNum", OnlineAPSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Reconcile_Date", Reconcile_Date);

                            // The insert helper returns the generated identity in sr.Identity.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            rtn.AddResult("Save", sr);

                            // Post
                            if (!sr.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh does nothing
                                // while SeqNum is 0.
                                SeqNum = sr.Identity;
                                Refresh();
                            }

                            PostSave(rtn, skipValidation);
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                // rtn is still null if the failure happens before the response is created, for
                // example in DbLogon.SqlCommand, so one is created here.
                LOG.Error(exc);
                // ExistsInDatabase is evaluated again here, so the fallback response is labelled
                // with the operation that was attempted.
                if (rtn == null) rtn = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                rtn.AddResult("Check", exc);
            }

            return rtn;
        }

        /// <summary>
        /// Reloads this row by SeqNum, overwriting properties and cached fields. Returns false when
        /// SeqNum is not positive, when no row matches, or when an exception is logged. Unsaved
        /// edits are lost when it succeeds.
        /// </summary>
        public override bool Refresh()
        {
            bool rtn = false;
            if (SeqNum > 0)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The table is rebuilt as "CK" plus AccountCode, not taken from TableName.
                        // For "CK101", AccountCode "101" gives "[CK101]".
                        cmd.CommandText = BASE_QUERY.Replace("_tableName", QuoteTableName("CK" + AccountCode)) + "WHERE A.[SeqNum]=@SeqNum";
                        cmd.CommandText = cmd.CommandText.Replace("_tableName", this.TableName);
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                Init(rs);
                                rtn = true;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc);
                    rtn = false;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Loads one row by SeqNum, returning null when none matches or on any error. A null
        /// ActCode also ends here, because ToUpper throws and the catch returns null.
        /// </summary>
        public static Check Get(string ActCode, int SeqNum)
        {
            Check rtn = null;
            try
            {
                // Set the account code to uppercase
                ActCode = ActCode.ToUpper().Replace("CK", "");

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY.Replace("_tableName", QuoteTableName("CK" + ActCode));
                    cmd.CommandText = cmd.CommandText + "WHERE A.[SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The table name is passed as "CK" plus the stripped code, so the new
                            // instance's AccountCode equals ActCode.
                            rtn = new Check(rs, ("CK" + ActCode));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                rtn = null;
            }

            return rtn;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list, in the order the reader returns them.
        /// SeqNums with no row are simply absent, and any error gives an empty list.
        /// </summary>
        public static List<Check> Get(string ActCode, List<int> SeqNum)
        {
            List<Check> rtn = new List<Check>();
            try
            {
                // Set the account code to uppercase
                ActCode = ActCode.ToUpper().Replace("CK", "");

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY.Replace("_tableName", QuoteTableName("CK" + ActCode)) + "WHERE ";
                    // SqlHelper.AddSqlInClause supplies the condition after WHERE for the SeqNum
                    // list, with parameter names starting at "@Param".
                    SqlHelper.AddSqlInClause(cmd, "@Param", "A.[SeqNum]", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rtn.Add(new Check(rs, "CK" + ActCode));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                rtn = new List<Check>();
            }

            return rtn;
        }

        /// <summary>
        /// Resets this instance so it is like it was when it was just initialized.
        /// </summary>
        public void ResetFromCached()
        {
            // Property setters and Merge never touch the cached fields, so this undoes both. After
            // a Refresh or Save the cache matches the stored row.
            SeqNum = _seqNum;
            _Cycle = __Cycle;
            Chk_Num = _chk_Num;
            Dep_Date = _dep_Date;
            Date = _date;
            Payee = _payee;
            Amount = _amount;
            Amount_Type = _amount_Type;
            Supplier = _supplier;
            Status = _status;
            Balance = _balance;
            Trans_Type = _trans_Type;
            OnlineAPSeqNum = _onlineAPSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            Reconcile_Date = _reconcile_Date;
        }


        /// <summary>
        /// Deletes the row by SeqNum after optional validation, logging any exception into the
        /// response. PostDelete runs whether the DELETE succeeded or not. The table is addressed as
        /// "[dbo]." plus the quoted TableName.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList rtn = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        // Get the validation logic for this data
                        dataValidator = GetDataValidator();

                        // Validate the modification we are preparing to make
                        rtn.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!rtn.IsError)
                    {
                        cmd.CommandText = @"DELETE FROM [dbo]." + QuoteTableName(TableName) + " WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        rtn.AddResult("Delete", sr);

                        // Clean up
                        PostDelete(rtn);

                        // Only on success are SeqNum and the audit values cleared.
                        // ExistsInDatabase becomes false while the other column values stay, so a
                        // later Save inserts them again as a new row.
                        if (!sr.IsError)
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
            catch (Exception exception)
            {
                LOG.Error(exception);
                rtn.AddResult("Delete", exception);
            }

            return rtn;
        }

        public override string ToString()
        {
            return "Check";
        }

        /// <summary>
        /// Equality uses SeqNum alone. Two unsaved checks, both with SeqNum 0, compare equal, and
        /// so do rows from different account tables that share a SeqNum.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null ? (obj is Check ? ((Check)obj).SeqNum == SeqNum : false) : false);
        }

        /// <summary>
        /// Hashes the same SeqNum that Equals compares, so equal checks land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region ICommentRecSeqnumProvider Members

        /// <summary>
        /// Comments attached to a check are keyed by its SeqNum.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get { return SeqNum; }
        }

        #endregion

        #region IAttachmentParameterProvider Members

        public PictureGroups AttachmentPictureGroup
        {
            get { return PictureGroups.BankingPictures; }
        }

        public bool HasValidParams
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Attachments are identified by SeqNum as text plus the account code, in the banking
        /// picture group.
        /// </summary>
        public string AttachmentParam1
        {
            get { return SeqNum.ToString(); }
        }

        public string AttachmentParam2
        {
            get { return AccountCode; }
        }

        public string AttachmentParam3
        {
            get { return null; }
        }

        #endregion

        #region FriendlyNames

        public override string FriendlyNameOverride
        {
            get { return "Banking"; }
        }

        public override string FriendlyIdentityOverride
        {
            // The identity shown for this model is the table name, for example "CK101".
            get { return TableName; }
        }

        #endregion


        #region AbstractModel Overrides

        public override Validation.IDataValidator GetDataValidator()
        {
            return new CheckValidator(this);
        }

        #endregion

        /// <summary>
        /// Wraps a name in square brackets and doubles any "]" inside. "CK1]x" becomes "[CK1]]x]",
        /// the SQL Server rule for delimited identifiers.
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            return "[" + tableName.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Trims and left-pads to six characters with spaces, so 42 becomes "    42". Null or blank
        /// input gives six spaces. Longer text is returned trimmed but not cut, so "1234567" stays
        /// seven characters. Because a space sorts before digits, padded numbers of up to six
        /// digits compare as text in numeric order ("    99" before "   100"). The &lt; and ORDER
        /// BY comparisons on Chk_Num in this class rely on that.
        /// </summary>
        public static string PadCheckNumber(string checkNumber)
        {
            if (!string.IsNullOrWhiteSpace(checkNumber))
            {
                return checkNumber.Trim().PadLeft(6, ' ');
            }
            else
            {
                return "".PadLeft(6, ' ');
            }
        }

        /// <summary>
        /// Formats the integer with ToString first, so -5 becomes "    -5".
        /// </summary>
        public static string PadCheckNumber(int checkNumber)
        {
            return PadCheckNumber(checkNumber.ToString());
        }

        /// <summary>
        /// Builds an unsaved void entry for a check number with no posted row, and does not save
        /// it. The date comes from the nearest lower check number. The Balance comes from
        /// CheckWriting.CheckRunPostDataGetBalanceToUse given that account, number and date, with
        /// an empty list of transactions to move.
        /// </summary>
        public static Check CreateVoidCheck(string checkingAccount, int checkNumber)
        {
            Check chk = new Check("CK" + checkingAccount);
            chk.CheckNumber = checkNumber;
            // The date must be set before the parameters are built, because CheckDate is copied
            // from it.
            chk.Date = GetVoidDateForUnpostedCheck(checkingAccount, checkNumber);
            chk.Payee = "*** NOT PREVIOUSLY POSTED ***";
            chk.Amount = 0;
            chk.AmountTypeFlag = CheckAmountType.Unknown;
            chk.StatusFlag = CheckReconcileStatus.Void;

            var parms = new Zenlavo.BusinessLogic.Accounting.Checking.CheckWritingParameters();
            parms.CheckingAccount = CheckingAccount.GetByActCode(checkingAccount);
            parms.StartingCheckNumber = checkNumber;
            parms.CheckDate = chk.Date;
            chk.Balance = Zenlavo.BusinessLogic.Accounting.Checking.CheckWriting.CheckRunPostDataGetBalanceToUse(parms, new SortedList<int, Check>());

            chk.Trans_TypeFlag = CheckTransType.Void;

            return chk;
        }

        /// <summary>
        /// Turns a list of AP sequence numbers into unsaved checks, one per payee. An online run
        /// gets one check per payee and invoice. The unpaid remittances are loaded once, suppliers
        /// are cached, and invoices are filtered for EFT data and grouped by a sort key. Each group
        /// is then totalled, and negative totals are rejected. Returns the accepted checks together
        /// with a response that collects the messages.
        /// </summary>
        public static Tuple<List<Check>, OperationResponseList> CreateChecksFromAPFlagList(List<int> inAPs, Zenlavo.BusinessLogic.Accounting.Checking.CheckWritingParameters inParameters)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Insert, false, "CreateChecksFromAPFlagList");
            List<Check> rtn = new List<Check>();
            var copyList = Model.Composite.Remittance.List(inAPs, Model.Flags.RemittancePaidSelectorFlag.Unpaid);

            var checkList = new SortedDictionary<string, Check>();

            Model.Common.Supplier singlePayee = null;
            Dictionary<string, Supplier> suppliers = new Dictionary<string, Supplier>();

            // An online run with more than one AP is switched to printed checks. This changes the
            // caller's parameters object, and the new run type drives the grouping and messages
            // below.
            if (inParameters.CheckRunType == BankAccountType.OnLine && inAPs.Count > 1)
            {
                inParameters.CheckRunType = BankAccountType.PrintedChecks;
            }
            if (!string.IsNullOrWhiteSpace(inParameters.SinglePayee))
            {
                singlePayee = Model.Common.Supplier.Get(inParameters.SinglePayee);
            }

            //Preload the Dictionary with the suppliers required for this checkrun.
            foreach (var remit in copyList)
            {
                // With a single payee every invoice shares that supplier's Description as its key.
                // Otherwise each invoice's own supplier name is used.
                var supplierKey = "";
                if (!string.IsNullOrWhiteSpace(inParameters.SinglePayee) && singlePayee != null)
                {
                    supplierKey = singlePayee.Description;
                }
                else
                {
                    supplierKey = remit.Supplier;
                }
                if (!suppliers.ContainsKey(supplierKey))
                {
                    // A supplier that cannot be loaded is not cached. Its invoices then find no
                    // supplier below and are skipped without a message. Entries are stored under
                    // the loaded supplier's Description, so a lookup matches only when it equals
                    // the key used to fetch.
                    var supplier = Model.Common.Supplier.Get(supplierKey);
                    if (supplier != null)
                        suppliers.Add(supplier.Description, supplier);
                }
            }

            foreach (var invoice in copyList)
            {
                Check check = null;
                string sortStr = "";
                var supplierKey = invoice.Supplier;

                if (!string.IsNullOrWhiteSpace(inParameters.SinglePayee) && singlePayee != null)
                {
                    // In single-payee mode the invoice objects themselves are changed, taking the
                    // single payee's Pay_To as Payee.
                    invoice.Payee = singlePayee.Pay_To;
                    invoice.SinglePayeeSupplierName = singlePayee.Description;
                    supplierKey = invoice.SinglePayeeSupplierName;
                }

                // The sort key decides grouping. For payee "Acme" with invoices 1001 and 1002, a
                // printed run gives one key "Acme" and so one check. An online run would give
                // "Acme|1001" and "Acme|1002".
                if (inParameters.CheckRunType != BankAccountType.OnLine)
                {
                    sortStr = invoice.Payee;
                }
                else
                {
                    sortStr = invoice.Payee + "|" + invoice.InvoiceNumber;
                }

                Supplier supplier = null;
                if (suppliers.ContainsKey(supplierKey))
                {
                    supplier = suppliers[supplierKey];
                }

                // Validate for EFT
                if (supplier != null)
                {
                    // If we are not writing an EFT Check Run or we are writing and EFT Check Run
                    // and the supplier has valid EFT information
                    if (inParameters.CheckRunType != BankAccountType.EFT || (inParameters.CheckRunType == BankAccountType.EFT && !string.IsNullOrWhiteSpace(supplier.BankActNumber) && !string.IsNullOrWhiteSpace(supplier.TRNumber)))
                    {
                        // Check to see if the sort key has been seen
                        if (checkList.ContainsKey(sortStr))
                        {
                            check = checkList[sortStr];
                        }
                        else
                        {
                            // We have a new check payee
                            if (!string.IsNullOrWhiteSpace(invoice.SupplierTableSupplier))
                            {
                                // A new check starts with Amount 0 and an open reconcile status.
                                // PayMe is set to true, and its run-type and payee details come
                                // from the invoice or the single payee.
                                check = new Check(inParameters.CheckingAccount.CheckTableName);
                                check.Payee = (!string.IsNullOrWhiteSpace(invoice.Payee) ? invoice.Payee : invoice.Supplier);
                                check.AmountTypeFlag = Flags.CheckAmountType.Check;
                                check.Trans_TypeFlag = inParameters.CheckRunType == BankAccountType.OnLine ? CheckTransType.Online : CheckTransType.Open;
                                check.StatusFlag = Flags.CheckReconcileStatus.Open;
                                check.TableName = inParameters.CheckingAccount.CheckTableName;
                                check.PayMe = true;

                                if (singlePayee == null)
                                {
                                    check.Supplier = invoice.Supplier;
                                    check.SupplierAccountNumber = invoice.SupplierAccountNumber;
                                    check.RemittanceEmailAddress = invoice.RemittanceEMailAddress;
                                    check.PayeeAddress1 = invoice.PayeeAddress1;
                                    check.PayeeAddress2 = invoice.PayeeAddress2;
                                    check.PayeeCityStateZip = invoice.PayeeCityStateZip;
                                }
                                else
                                {
                                    check.Supplier = singlePayee.Description;
                                    check.SupplierAccountNumber = singlePayee.Account_No;
                                    check.RemittanceEmailAddress = singlePayee.RemittanceEMail;
                                    check.PayeeAddress1 = singlePayee.Address1;
                                    check.PayeeAddress2 = singlePayee.Address2;
                                    check.PayeeCityStateZip = singlePayee.City_State;
                                }

                                checkList.Add(sortStr, check);
                            }
                            else
                            {
                                response.AddResult("CreateChecksFromAPFlagList", "Supplier record not found for payee");
                                break;
                            }
                        }

                        // A check date before an invoice date records an error and stops the loop.
                        // A check already created for this key stays in the list without this
                        // invoice.
                        if (inParameters.CheckDate < invoice.InvoiceDate)
                        {
                            response.AddResult("CreateChecksFromAPFlagList", "Check date cannot be earlier that invoice date");
                            break;
                        }

                        if (!response.IsError)
                        {
                            // The invoice joins its group. Its PayAmount is added to the check
                            // total after the loop.
                            check.Remittances.Add(invoice);
                        }
                    }
                }
            }

            // Add up amounts to be paid
            foreach (KeyValuePair<string, Check> kvp in checkList)
            {
                Check chk = kvp.Value;
                foreach (Composite.Remittance rem in chk.Remittances)
                {
                    chk.Amount = chk.Amount + rem.PayAmount;
                }

                if (chk.Amount < 0)
                {
                    if (inParameters.CheckRunType == BankAccountType.PrintedChecks)
                        response.AddResult("CreateChecksFromAPFlagList", "Cannot print a negative " + DbLogon.SystemConfiguration.AccountingSettings.CheckLabel.ToLower() + ".");
                    else
                        response.AddResult("CreateChecksFromAPFlagList", "Cannot pay a negative payable.");
                }
                else
                    rtn.Add(chk);
            }

            // An empty result, whether from filtering, a break or negative totals, adds a "nothing
            // to pay" message.
            if (null != rtn && rtn.Count == 0)
            {
                if(inParameters.CheckRunType == BankAccountType.PrintedChecks)
                    response.AddResult("CreateChecksFromAPFlagList", "There are no " + DbLogon.SystemConfiguration.AccountingSettings.CheckLabel.ToLower() + "s to be printed.");
                else
                    response.AddResult("CreateChecksFromAPFlagList", "There are no Payables to be paid.");
            }

            return new Tuple<List<Check>, OperationResponseList>(rtn, response);
        }

        /// <summary>
        /// Finds one check in three ways. A blank account with an AP number gives an unsaved
        /// "NOCHK" check built from that AP's first unpaid remittance. A check number looks up by
        /// padded Chk_Num. The text "ONLINE", matched case-insensitively, looks up by
        /// OnlineAPSeqNum. inCheckNumber must be non-null unless the first way applies, since
        /// ToUpper is called on it.
        /// </summary>
        public static Check GetCheck(string inCheckingAccount, string inCheckNumber, bool includeRemittances = false, RemittancePaidSelectorFlag selectedRemittances = RemittancePaidSelectorFlag.Unpaid, int inApSeqNum = 0)
        {
            Check chk = null;
            int seqNum = 0;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                if (string.IsNullOrWhiteSpace(inCheckingAccount) && inApSeqNum != 0)
                {
                    // This path leaves seqNum at 0, so the placeholder is returned as built,
                    // without a database load.
                    chk = new Check("NOCHK");
                    List<int> apList = new List<int>();
                    apList.Add(inApSeqNum);
                    chk.Remittances = Composite.Remittance.List(apList, RemittancePaidSelectorFlag.Unpaid);
                    if (chk.Remittances.Count > 0)
                    {
                        chk.Supplier = chk.Remittances[0].Supplier;
                        chk.SupplierAccountNumber = chk.Remittances[0].SupplierAccountNumber;
                        chk.Payee = chk.Remittances[0].Payee;
                        chk.PayeeAddress1 = chk.Remittances[0].PayeeAddress1;
                        chk.PayeeAddress2 = chk.Remittances[0].PayeeAddress2;
                        chk.PayeeCityStateZip = chk.Remittances[0].PayeeCityStateZip;
                    }
                }
                else if (inCheckNumber.ToUpper() != "ONLINE")
                {
                    // Matches the padded number and compares the Amount_Type column with the code
                    // CheckTransTypeHelper gives for CheckTransType.Check. ExecuteScalar returns 0
                    // when nothing matches.
                    cmd.CommandText = "Select Top 1 [SeqNum] From " + QuoteTableName("CK" + inCheckingAccount) + " Where [Chk_Num] = @P1 AND [Amount_Type] = @P2";
                    SqlHelper.AddWithValue(cmd, "@P1", PadCheckNumber(inCheckNumber));
                    SqlHelper.AddWithValue(cmd, "@P2", CheckTransTypeHelper.GetCheckTransType(CheckTransType.Check));
                    seqNum = SqlHelper.ExecuteScalar<int>(cmd, 0);
                }
                else
                {
                    // Online payments have no check number, so the row is found by its AP sequence
                    // number together with the PaidOnline transaction-type code.
                    cmd.CommandText = "Select Top 1 [SeqNum] From " + QuoteTableName("CK" + inCheckingAccount) + " Where [OnlineAPSeqNum] = @P1 AND [Trans_Type] = @P2";
                    SqlHelper.AddWithValue(cmd, "@P1", inApSeqNum);
                    SqlHelper.AddWithValue(cmd, "@P2", CheckTransTypeHelper.GetCheckTransType(CheckTransType.PaidOnline));
                    seqNum = SqlHelper.ExecuteScalar<int>(cmd, 0);
                }
            }

            // A zero seqNum leaves chk null, or the placeholder from the first way. Otherwise the
            // full row is loaded through Get, which strips "CK" from the account code again.
            if (seqNum != 0)
            {
                chk = Get(inCheckingAccount, seqNum);
                if (chk != null && includeRemittances)
                {
                    if (inCheckNumber.ToUpper() != "ONLINE")
                    {
                        // Remittances come by account and check number with the caller's selector.
                        // For online payments they come by AP number with
                        // RemittancePaidSelectorFlag.All.
                        chk.Remittances = Composite.Remittance.List(inCheckingAccount, inCheckNumber, selectedRemittances);
                    }
                    else
                    {
                        List<int> apList = new List<int>();
                        apList.Add(inApSeqNum);
                        chk.Remittances = Composite.Remittance.List(apList, RemittancePaidSelectorFlag.All);
                    }
                }
            }

            return chk;
        }

        /// <summary>
        /// Returns the rows whose padded check number is in the list and whose Trans_Type is 'C'.
        /// Each row is loaded with its own Get call, plus a remittance query when
        /// includeRemittances is set. A null or empty list gives an empty result without querying.
        /// </summary>
        public static List<Check> GetChecks(string inCheckingAccount, List<int> checkNumbers, bool includeRemittances = false, RemittancePaidSelectorFlag selectedRemittances = RemittancePaidSelectorFlag.Unpaid)
        {
            List<Check> rtnList = new List<Check>();
            if (checkNumbers != null && checkNumbers.Count > 0)
            {
                List<string> tmpList = new List<string>();
                // Each number is padded and wrapped in quotes, so 42 and 7 give "'    42','
                // 7'" inside the IN list.
                for (int i = 0; i < checkNumbers.Count; i++) tmpList.Add("'" + PadCheckNumber(checkNumbers[i]) + "'");

                List<int> chkSeqNum = new List<int>();
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [SeqNum] FROM " + QuoteTableName("CK" + inCheckingAccount) + " WHERE [Chk_Num] IN (" + string.Join(",", tmpList) + ")  AND [Trans_Type] = 'C'";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            chkSeqNum.Add(rs.GetInt32(0));
                        }
                    }
                }

                foreach (int seqNum in chkSeqNum)
                {
                    Check chk = Get(inCheckingAccount, seqNum);
                    if (chk != null)
                    {
                        if (includeRemittances)
                            chk.Remittances = Composite.Remittance.List(inCheckingAccount, chk.Chk_Num, selectedRemittances);

                        rtnList.Add(chk);
                    }
                }
            }
            return rtnList;
        }

        /// <summary>
        /// Lists check numbers missing from the register between the lowest number dated on or
        /// after the start and the highest dated on or before the end. Invalid input returns an
        /// empty list without querying: a blank account, a missing bound, or From after To. Any
        /// exception also gives an empty list and is not logged.
        /// </summary>
        public static List<int> ListMissingCheckNumbers(string checkingAccount, Model.Find.ValueRange<Model.Types.Date> dateRange)
        {
            List<int> rtn = new List<int>();
            try
            {
                if (!string.IsNullOrWhiteSpace(checkingAccount) && dateRange != null && dateRange.From != null && dateRange.To != null && dateRange.From <= dateRange.To)
                {
                    checkingAccount = checkingAccount.Replace("CK", "");
                    string tableName = QuoteTableName("CK" + checkingAccount);

                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // @S and @E bound the range, and the recursive CTE yields every integer
                        // from @S to @E. The left join keeps those with no matching Chk_Num.
                        // Checks 100, 101, 103 and 106 give @S 100 and @E 106 and return 102, 104
                        // and 105. MAXRECURSION 0 lifts SQL Server's default limit of 100
                        // recursion levels so longer ranges work.
                        cmd.CommandText = @"Declare @S Int,@E Int;
                                  Set @S = (Select Cast(min(Chk_Num) As Int) From " + tableName + @" Where Date >= @P1);
                                  Set @E = (Select Cast(max(Chk_Num) As Int) From " + tableName + @" Where Date <= @P2);

                                  WITH RecursiveNumbers AS (
                                      SELECT @S AS num
                                      UNION ALL
                                      SELECT num + 1
                                      FROM RecursiveNumbers
                                      WHERE num < @E
                                  )

                                  SELECT num
                                  FROM RecursiveNumbers
                                  Left Outer Join " + tableName + @" On RecursiveNumbers.num  = Cast(" + tableName + @".Chk_Num as Int)
                                  Where " + tableName + @".Chk_Num Is Null
                                  OPTION (MAXRECURSION 0)";
                        SqlHelper.AddWithValue(cmd, "@P1", dateRange.From);
                        SqlHelper.AddWithValue(cmd, "@P2", dateRange.To);
                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                rtn.Add(rs.GetInt32(0));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                rtn = new List<int>();
            }
            return rtn;
        }

        /// <summary>
        /// Returns the balance of the latest row with a lower check number, skipping rows whose
        /// SeqNum belongs to inNonCheckTransToMove. "Latest" means ordered by Chk_Num, then Date,
        /// then SeqNum, all descending. With no such row the result is 0.0.
        /// </summary>
        public static double GetBalanceForNewCheck(string inCheckingAccount, string checkNumber, SortedList<int, Check> inNonCheckTransToMove)
        {
            double rtn = 0.0;
            List<int> seqNumExclusions = new List<int>();
            foreach (KeyValuePair<int, Check> kvp in inNonCheckTransToMove) seqNumExclusions.Add(kvp.Value.SeqNum);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT TOP 1 COALESCE([Balance],0) FROM " + QuoteTableName("CK" + inCheckingAccount) + " WHERE [Chk_Num]<@Chk_Num ";
                SqlHelper.AddWithValue(cmd, "@Chk_Num", PadCheckNumber(checkNumber));
                // The SeqNums of the transactions to move are passed to SqlHelper.AddSqlInClause
                // with both flags set, extending the WHERE clause.
                SqlHelper.AddSqlInClause(cmd, "@P1", "[Seqnum]", seqNumExclusions, true, true);
                cmd.CommandText += " Order By [Chk_Num] Desc,[Date] Desc, [SeqNum] Desc"; 
                rtn = SqlHelper.ExecuteScalar<double>(cmd, 0.0);
            }

            return rtn;
        }

        /// <summary>
        /// Finds the latest row dated on or before inPaidDate, ordered by Chk_Num, Date and SeqNum
        /// descending. Returns its check number as an int and its balance. A NULL Chk_Num reads as
        /// "1".
        /// </summary>
        public static Tuple<int, double> GetCheckNumberForNonCheck(string inCheckingAccount, Model.Types.Date inPaidDate)
		{
			string chknum = "";
			int lastNum = 1;
            double balance = 0;
            inCheckingAccount = inCheckingAccount.Replace("CK", "");
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select Top 1 Coalesce(Chk_Num,'1'),Coalesce(Balance,0) from " + QuoteTableName("CK" + inCheckingAccount) + " Where [Date] <= @PaidDate Order By [Chk_Num] Desc,[Date] Desc, [SeqNum] Desc";
                SqlHelper.AddWithValue(cmd, "@PaidDate", inPaidDate);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    // TOP 1 means the loop reads at most one row. With no row, chknum stays empty.
                    while (rs.Read())
                    {
                        chknum = rs.GetString(0);
                        balance = rs.GetDouble(1);
                    }
                }

                try
                {
                    // TryParse sets lastNum to 0 when parsing fails. So with no row, or a
                    // non-numeric number, the initial 1 is replaced and the result is (0, 0) or
                    // (0, balance).
                    Int32.TryParse(chknum, out lastNum);
                }
                catch (Exception) { }
            }

            return new Tuple<int, double>(lastNum, balance);
        }


        /// <summary>
        /// Dates an unposted check by the row with the highest check number below it, breaking ties
        /// by the highest SeqNum. Model.Types.Date.Now is the default ExecuteScalar gets when no
        /// lower number exists.
        /// </summary>
        public static Model.Types.Date GetVoidDateForUnpostedCheck(string checkingAccount, int checkNumber)
        {
            Model.Types.Date rtn = null;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT TOP 1 [Date] FROM " + QuoteTableName("CK" + checkingAccount) + " WITH(NOLOCK) WHERE [Chk_Num]<@ChkNum ORDER BY [Chk_Num] DESC,[SeqNum] DESC";
                SqlHelper.AddWithValue(cmd, "@ChkNum", PadCheckNumber(checkNumber));
                rtn = SqlHelper.ExecuteScalar<Model.Types.Date>(cmd, Model.Types.Date.Now);
            }

            return rtn;
        }

        /// <summary>
        /// Returns the highest Chk_Num in text order, which padding makes the highest number for
        /// numbers up to six digits. -1 is the default passed to ExecuteScalar for an empty table.
        /// </summary>
        public static int GetLastCheckNumber(string inCheckingAccount)
        {
            int rtn = -1;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT TOP 1 [Chk_Num] from " + QuoteTableName("CK" + inCheckingAccount) + " ORDER BY [Chk_Num] DESC";
                rtn = SqlHelper.ExecuteScalar<int>(cmd, -1);
            }

            return rtn;
        }

        /// <summary>
        /// Takes the balance of the row with the highest SeqNum, the most recently inserted one,
        /// not the highest check number. 0.0 is the default for an empty table.
        /// </summary>
        public static double GetCurrentBalance(string inCheckingAccount)
        {
            double rtn = 0.0;

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT TOP 1 [Balance] from " + QuoteTableName("CK" + inCheckingAccount) + " ORDER BY [SeqNum] DESC";
                rtn = SqlHelper.ExecuteScalar<double>(cmd, 0.0);
            }

            return rtn;
        }

        /// <summary>
        /// True when any row of any type carries the padded check number.
        /// </summary>
        public static bool Exists(string inCheckingAccount, int checkNumber)
        {
            bool rtn = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM " + QuoteTableName("CK" + inCheckingAccount) + " WITH(NOLOCK) WHERE [Chk_Num]=@ChkNum";
                SqlHelper.AddWithValue(cmd,"@ChkNum",PadCheckNumber(checkNumber));
                rtn = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
            return rtn;
        }

        /// <summary>
        /// Like Exists, but counts only rows whose Status is 'V'.
        /// </summary>
        public static bool UnpostedIsVoided(string inCheckingAccount, int checkNumber)
        {
            bool rtn = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM " + QuoteTableName("CK" + inCheckingAccount) + " WITH(NOLOCK) WHERE [Chk_Num]=@ChkNum AND [Status]='V'";
                SqlHelper.AddWithValue(cmd, "@ChkNum", PadCheckNumber(checkNumber));
                rtn = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
            return rtn;
        }

        /// <summary>
        /// Matches voided postings by their payee text: check 42 is searched as "VOIDED CHECK NO.
        /// 42" with Status 'V'.
        /// </summary>
        public static bool PostedIsVoided(string inCheckingAccount, int checkNumber)
        {
            bool rtn = false;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM " + QuoteTableName("CK" + inCheckingAccount) + " WITH(NOLOCK) WHERE [Payee]=@Payee AND [Status]='V'";
                SqlHelper.AddWithValue(cmd, "@Payee", "VOIDED CHECK NO. " + PadCheckNumber(checkNumber));
                rtn = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
            }
            return rtn;
        }

        /// <summary>
        /// Shifts the running Balance of every row after the given one in register order. A later
        /// row has a higher Chk_Num, or the same Chk_Num with a later Date, or the same Chk_Num and
        /// Date with a higher SeqNum. Each result is rounded to two decimals. inChk_Num is used as
        /// given, so it must already be padded for the text comparison to follow numeric order.
        /// Only a failed statement adds anything to the returned response.
        /// </summary>
        public static OperationResponseList UpdateBalances(string inCheckingAccount, string inChk_Num, Model.Types.Date inPayDate, int inSeqNum, double inAmount, CheckAmountType inAmountType)
        {
            string accountingStr = inCheckingAccount;
            // The "CK" prefix is added only when missing, so both "101" and "CK101" address
            // "[CK101]".
            if (!accountingStr.StartsWith("CK")) accountingStr = "CK" + accountingStr;
            accountingStr = QuoteTableName(accountingStr);

            OperationResponseList rtn = new OperationResponseList(ModelOperation.Update, false, "Check");

            using (SqlCommand accountingCmd = DbLogon.SqlCommand)
            {
                accountingCmd.CommandText = "Update " + accountingStr + " Set Balance = Round(Balance - @P1,2) Where Seqnum in " +
                                            "(Select SeqNum From " + accountingStr + " Where ((Chk_Num > @ChkNum) OR (Chk_Num = @ChkNum AND [Date] = @Date AND SeqNum > @SeqNum) OR (Chk_Num = @ChkNum AND [Date] > @Date)))";

                SqlHelper.AddWithValue(accountingCmd, "@ChkNum", inChk_Num);
                SqlHelper.AddWithValue(accountingCmd, "@Date", inPayDate);
                SqlHelper.AddWithValue(accountingCmd, "@SeqNum", inSeqNum);
                // A check amount is subtracted and any other amount type is added. With 25.00 of
                // type Check, each later balance drops by 25.00. Any other type sends -25.00,
                // raising each later balance by 25.00.
                SqlHelper.AddWithValue(accountingCmd, "@P1", inAmountType == CheckAmountType.Check ? inAmount : -1 * inAmount);

                SqlResponse sr = SqlHelper.ExecuteNonQueryWithErrorReporting(accountingCmd);
                if (sr.IsError) rtn.AddResult("Check", sr);
            }

            return rtn;
        }
    }
}
