/*
 * Maps rows of the MICR table to CheckingAccount objects and ties each one to a register table
 * whose name is CK followed by the account code. Each instance holds two copies of its columns:
 * public properties that callers edit, and private fields that keep the values last read from or
 * written to the database. Save compares the two copies so that an update touches only changed
 * columns, and it uses LastChangedDateTime as a concurrency check. Every read goes through
 * BASE_QUERY and Init, which read columns by ordinal. PostSave creates the register table after an
 * insert, PostDelete drops it after a delete, and the static lookups can filter rows by ChtActs
 * activity and the configured visible list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

using Utilities = Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Provides an object representation of the SQL table:
    /// MICR
    /// </summary>
    public class CheckingAccount : AbstractModel, ILockable {

        #region Static Members

        #region Constants

        /// <summary>
        /// Also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "MICR";

        /// <summary>
        /// Column-name constants for the MICR table; the SQL below writes the same names literally,
        /// so renaming one here changes nothing in those statements.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        public static readonly string CN_ActCode = "ActCode";

        public static readonly string CN_Micr = "Micr";

        public static readonly string CN_ActType = "ActType";

        public static readonly string CN_BankName = "BankName";

        public static readonly string CN_Frac_Routing = "Frac_Routing";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths passed as the VarChar parameter sizes in Save; they should match the column
        /// widths in the table.
        /// </summary>
        public static readonly int ACTCODE_SIZE = 6;

        public static readonly int MICR_SIZE = 60;

        public static readonly int BANKNAME_SIZE = 30;

        public static readonly int FRAC_ROUTING_SIZE = 12;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Private Members

        /// <summary>
        /// Represents the resource used to log messages with the specified
        /// logging framework.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CheckingAccount).FullName);

        /// <summary>
        /// Lists the ten columns in the exact order that Init reads by ordinal 0 to 9, so adding or
        /// moving a column means changing both. It ends with a space because callers append WHERE
        /// clauses directly. The NOLOCK hint lets these reads see uncommitted rows.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [MICR].[SeqNum],[MICR].[ActCode],[MICR].[Micr],[MICR].[ActType],[MICR].[BankName],[MICR].[Frac_Routing],[MICR].[InsertedBy],[MICR].[InsertedDateTime],[MICR].[LastChangedBy],[MICR].[LastChangedDateTime] FROM [dbo].[MICR] WITH(NOLOCK) ";

        /// <summary>
        /// Taken only by GetList, so concurrent calls to it from different threads run one at a
        /// time.
        /// </summary>
        private static object _lock = new object();

        #endregion

        #endregion

        #region Private Members

        /// <summary>
        /// These fields cache the values as last loaded or saved. Save compares each property
        /// against its field to decide which columns go into the UPDATE, and ResetFromCached copies
        /// them back.
        /// </summary>
        private int _seqNum;

        private string _actCode;

        private string _micr;

        private byte _actType;

        private string _bankName;

        private string _frac_Routing;

        private string _insertedBy;

        private DateTime? _insertedDateTime;

        private string _lastChangedBy;

        private DateTime? _lastChangedDateTime;

        #endregion

        #region Properties

        /// <summary>
        /// Unique sequence number
        /// </summary>
        public int SeqNum { get; set; }

        /// <summary>
        /// Bank Cutomer Account
        /// </summary>
        public string ActCode { get; set; }

        public string Micr { get; set; }

        public byte ActType { get; set; }

        public string BankName { get; set; }

        public string Frac_Routing { get; set; }

        /// <summary>
        /// The audit values are never written by Save; they only change when Init reloads the row
        /// or code in this assembly sets them.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A SeqNum of 0 means the row has not been inserted yet, and this choice sends Save down
        /// the INSERT branch; Delete sets SeqNum back to 0.
        /// </summary>
        public override bool ExistsInDatabase => SeqNum != 0;

        public override bool IsInsert => !ExistsInDatabase;

        public override string DefaultFriendlyIdentity {
            get {
                // Use primary key and each alternate key as described in the data path here.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName => TABLE;

        #endregion

        #region Hooks

        #endregion

        #region Constructors

        /// <summary>
        /// Sets each property and its cached field to the same default, so a fresh instance has no
        /// changed columns until a caller edits it.
        /// </summary>
        public CheckingAccount() : base() {
            this.SeqNum = this._seqNum = 0;

            this.ActCode = this._actCode = "";
            this.Micr = this._micr = "";
            this.ActType = this._actType = 0;
            this.BankName = this._bankName = "";
            this.Frac_Routing = this._frac_Routing = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true, the copy keeps SeqNum 0 and saves as a new row. Both
        /// copies of each value are set, so the copy starts with no pending changes. When micr is
        /// null, the result is the same as the default constructor.
        /// </summary>
        public CheckingAccount(CheckingAccount micr, bool clearPrimaryKey = true) : this() {
            if (micr != null) {
                if (!clearPrimaryKey) {
                    this.SeqNum = this._seqNum = micr.SeqNum;
                }

                this.ActCode = this._actCode = micr.ActCode;
                this.Micr = this._micr = micr.Micr;
                this.ActType = this._actType = micr.ActType;
                this.BankName = this._bankName = micr.BankName;
                this.Frac_Routing = this._frac_Routing = micr.Frac_Routing;
                this.InsertedBy = this._insertedBy = micr.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = micr.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = micr.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = micr.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row produced by BASE_QUERY, because Init
        /// reads the columns by position.
        /// </summary>
        internal CheckingAccount(SqlDataReader rs) : this() {
            this.Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Overwrites both the properties and the cached fields, which discards any unsaved edits.
        /// SqlDataReader.GetString throws on a database NULL, so the string columns at ordinals 1,
        /// 2, 4, 5, 6 and 8 must hold values. The two datetime columns go through GetNullableDate
        /// instead.
        /// </summary>
        private void Init(SqlDataReader rs) {
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.ActCode = this._actCode = (Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1)));
            this.Micr = this._micr = (Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2)));
            this.ActType = this._actType = rs.GetByte(3);
            this.BankName = this._bankName = (Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4)));
            this.Frac_Routing = this._frac_Routing = (Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5)));
            this.InsertedBy = this._insertedBy = (Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6)));
            this.InsertedDateTime = this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 7);
            this.LastChangedBy = this._lastChangedBy = (Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8)));
            this.LastChangedDateTime = this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only, leaving the cached fields
        /// alone. A later Save therefore sees every differing editable column as changed. Because
        /// LastChangedDateTime is copied too, the concurrency check in Save uses the source
        /// object's timestamp.
        /// </summary>
        public void Merge(CheckingAccount micr) {
            if (micr != null) {
                this.ActCode = micr.ActCode;
                this.Micr = micr.Micr;
                this.ActType = micr.ActType;
                this.BankName = micr.BankName;
                this.Frac_Routing = micr.Frac_Routing;
                this.InsertedBy = micr.InsertedBy;
                this.InsertedDateTime = micr.InsertedDateTime;
                this.LastChangedBy = micr.LastChangedBy;
                this.LastChangedDateTime = micr.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Database Operations

        /// <summary>
        /// Catches every exception, logs it, and returns it inside the response list instead of
        /// throwing. If validation reports an error, nothing is written and PostSave is not called.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {

                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any changes it makes to the
                        // properties are validated and saved.
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation) {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!operationResponseList.IsError) {

                            bool first = true;
                            bool dirty = false;

                            // Example: when only BankName differs from its cached value, the text
                            // becomes UPDATE [dbo].[MICR] SET [BankName]=@BankName WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime. The
                            // first and dirty flags control the commas and whether the statement
                            // runs.
                            cmd.CommandText = "UPDATE [dbo].[MICR] SET ";

                            if (this.ActCode != this._actCode) {
                                cmd.CommandText += $"{(first ? "" : ",")}[ActCode]=@ActCode";
                                SqlHelper.AddWithValue(cmd, "@ActCode", System.Data.SqlDbType.VarChar, ACTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCode));
                                dirty = true;
                                first = false;
                            }
                            if (this.Micr != this._micr) {
                                cmd.CommandText += $"{(first ? "" : ",")}[Micr]=@Micr";
                                SqlHelper.AddWithValue(cmd, "@Micr", System.Data.SqlDbType.VarChar, MICR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Micr));
                                dirty = true;
                                first = false;
                            }
                            if (this.ActType != this._actType) {
                                cmd.CommandText += $"{(first ? "" : ",")}[ActType]=@ActType";
                                SqlHelper.AddWithValue(cmd, "@ActType", ActType);
                                dirty = true;
                                first = false;
                            }
                            if (this.BankName != this._bankName) {
                                cmd.CommandText += $"{(first ? "" : ",")}[BankName]=@BankName";
                                SqlHelper.AddWithValue(cmd, "@BankName", System.Data.SqlDbType.VarChar, BANKNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, BankName));
                                dirty = true;
                                first = false;
                            }
                            if (this.Frac_Routing != this._frac_Routing) {
                                cmd.CommandText += $"{(first ? "" : ",")}[Frac_Routing]=@Frac_Routing";
                                SqlHelper.AddWithValue(cmd, "@Frac_Routing", System.Data.SqlDbType.VarChar, FRAC_ROUTING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Frac_Routing));
                                dirty = true;
                                first = false;
                            }

                            // The match on LastChangedDateTime makes the UPDATE hit no row if
                            // another writer has changed the timestamp since this instance loaded
                            // it.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // A NULL timestamp is matched with IS NULL, because = NULL never
                            // matches in SQL.
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // If no editable column changed, no SQL runs and no Save result is
                            // added, but PostSave still runs below.
                            if (dirty) {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", response);
                                if (!response.IsError) {
                                    // Reloads the row so the cached fields and audit columns match
                                    // what the database now holds.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else {

                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);

                        if (!skipValidation) {
                            validator = GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError) {
                            // Only the five editable columns are sent. SeqNum comes back as the
                            // identity value, and the audit columns are left to the table.
                            cmd.CommandText = "INSERT INTO [dbo].[MICR] ([ActCode],[Micr],[ActType],[BankName],[Frac_Routing]) VALUES (@ActCode,@Micr,@ActType,@BankName,@Frac_Routing)";
                            SqlHelper.AddWithValue(cmd, "@ActCode", System.Data.SqlDbType.VarChar, ACTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCode));
                            SqlHelper.AddWithValue(cmd, "@Micr", System.Data.SqlDbType.VarChar, MICR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Micr));
                            SqlHelper.AddWithValue(cmd, "@ActType", ActType);
                            SqlHelper.AddWithValue(cmd, "@BankName", System.Data.SqlDbType.VarChar, BANKNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, BankName));
                            SqlHelper.AddWithValue(cmd, "@Frac_Routing", System.Data.SqlDbType.VarChar, FRAC_ROUTING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Frac_Routing));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", response);
                            if (!response.IsError) {
                                // Assigning the new identity makes ExistsInDatabase true, so
                                // Refresh can find the row, and later saves take the UPDATE
                                // branch. PostSave reads the operation from the response list, not
                                // from this flag.
                                this.SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                // If the exception is thrown before the response list is created, one is created
                // here.
                if (operationResponseList == null) {
                    // Falls back to a list built from the current key when the failure happened
                    // before either branch had created one.
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", e);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Returns false when no row has this SeqNum or the query fails. On success, every property
        /// and cached field is replaced with the stored values.
        /// </summary>
        public override bool Refresh() {
            bool refreshed = false;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            this.Init(rs);
                            refreshed = true;
                        }
                    }

                }
            }
            catch (Exception e) {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query throws. The error is only
        /// logged.
        /// </summary>
        public static CheckingAccount Get(int SeqNum) {
            CheckingAccount micr = null;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            micr = new CheckingAccount(rs);
                        }
                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                micr = null;
            }

            return micr;
        }

        /// <summary>
        /// AddSqlInClause finishes the WHERE clause with one IN test over the given keys. Any
        /// exception is logged and an empty list is returned, so an empty result does not
        /// distinguish failure from no matches.
        /// </summary>
        public static List<CheckingAccount> Get(List<int> SeqNum) {
            List<CheckingAccount> micrs = new List<CheckingAccount>();

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", $"[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            micrs.Add(new CheckingAccount(rs));
                        }
                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                micrs = new List<CheckingAccount>();
            }

            return micrs;
        }

        /// <summary>
        /// Throws away unsaved edits, including any change to SeqNum, by restoring the values
        /// cached at the last load or save.
        /// </summary>
        public void ResetFromCached() {
            this.SeqNum = this._seqNum;

            this.ActCode = this._actCode;
            this.Micr = this._micr;
            this.ActType = this._actType;
            this.BankName = this._bankName;
            this.Frac_Routing = this._frac_Routing;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        #endregion

        #region AbstractBaseModel Implementations

        /// <summary>
        /// Validation runs first, and an error there skips the DELETE. PostDelete runs whatever the
        /// DELETE result is and checks the list itself.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {

                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    if (!skipValidation) {
                        validator = this.GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponseList.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[MICR] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", response);
                        PostDelete(operationResponseList);

                        if (!response.IsError) {
                            // Only the key and the audit columns are cleared. The editable values
                            // stay, so saving this instance again inserts it as a new row.
                            this.SeqNum = this._seqNum = 0;

                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                operationResponseList.AddResult("Delete", e);
            }
            return operationResponseList;
        }

        #endregion

        #region AbstractClass

        public override string ToString() => "CheckingAccount";

        /// <summary>
        /// Equality depends on SeqNum alone, so any two unsaved instances (SeqNum 0) compare equal.
        /// GetHashCode uses the same key to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj) =>
            obj != null && obj is CheckingAccount && ((CheckingAccount)obj).SeqNum == this.SeqNum;

        public override int GetHashCode() => SeqNum.GetHashCode();

        #endregion

        #region ILockable Implementation

        /// <summary>
        /// Locks are keyed by CheckRegisterName, which runs a ChtActs lookup on each access and is
        /// empty when the code has no ChtActs entry.
        /// </summary>
        public LockType LockType => LockType.CheckReg;

        public object LockValue1 => CheckRegisterName;

        public object LockValue2 => null;

        public object LockValue3 => null;

        #endregion

        #region Friendly Naming

        public override string FriendlyNameOverride => "Checking Account";

        /// <summary>
        /// Example: ActCode 1010 gives the identity CK1010.
        /// </summary>
        public override string FriendlyIdentityOverride => this.CheckRegister;

        #endregion

        /// <summary>
        /// The same CK-prefixed string as CheckTableName. It names the register table that this
        /// class creates and drops.
        /// </summary>
        public string CheckRegister => $"CK{ActCode}";

        public string CheckRegisterName {
            get {
                ChtActs cht = ChtActs.Get(this.ActCode);
                if (cht == null) { 
                    return ""; 
                }

                return  cht.ActName;

            }
        }

        public string CheckTableName => $"CK{ActCode}";

        /// <summary>
        /// ActType is stored as a byte. The helper converts in both directions, so setting this
        /// property changes ActType and therefore marks that column as changed for Save.
        /// </summary>
        public BankAccountType BankAccountType {
            get => BankAccountTypeHelper.GetBankAccountType(ActType);
            set => ActType = BankAccountTypeHelper.GetBankAccountType(value);
        }

        /// <summary>
        /// Each read runs a query. The command asks for the highest Chk_Num among rows whose
        /// Dep_Date is empty. Chk_Num is text, so the ordering is by string. If the query returns
        /// nothing, its default "0" is used; if the value cannot be parsed, num stays 0.
        /// int.TryParse accepts surrounding blanks, so a value such as " 1042" gives 1042.
        /// </summary>
        public int LastCheckNumber {
            get {

                int num = 0;
                
                using (var sqlCommand = DbLogon.SqlCommand) {
                    sqlCommand.CommandText = $"Select Top 1 [Chk_Num] From {QuoteIdentifier(CheckTableName)} Where Dep_Date = '' Order By Chk_Num Desc";
                    string s = SqlHelper.ExecuteScalar(sqlCommand,"0");
                    try {
                        int.TryParse(s, out num);
                    }
                    catch (Exception ex) { }
                }
                return num;
            }
        }

        /// <summary>
        /// Save and Delete use this validator for the checks done before any SQL runs.
        /// </summary>
        public override IDataValidator GetDataValidator() {
            return new MICRValidator(this);
        }

        /// <summary>
        /// Has no try/catch, so database errors reach the caller. With includeInactive true, every
        /// MICR row is returned. Otherwise, a row is kept only when its ActCode has a ChtActs entry
        /// marked Active.
        /// </summary>
        public static List<CheckingAccount> GetCheckingAccountCodes(bool includeInactive) {
            List<CheckingAccount> micrs = new List<CheckingAccount>();

            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText = BASE_QUERY;
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    Dictionary<string, ChtActs> activeOnlyCommisionAccounts = new Dictionary<string, ChtActs>();
                    foreach (var item in ChtActs.List())
                    {
                        // Dictionary.Add throws on a repeated key, so two ChtActs entries with the
                        // same ActCode make this method throw.
                        activeOnlyCommisionAccounts.Add(item.ActCode, item);
                    }
                    
                    while (rs.Read()) {
                        CheckingAccount micr = new CheckingAccount(rs);

                        if (includeInactive || (!includeInactive && activeOnlyCommisionAccounts.ContainsKey(micr.ActCode) && activeOnlyCommisionAccounts[micr.ActCode].Active))
                        micrs.Add(micr);
                    }
                }
            }

            return micrs;
        }

        /// <summary>
        /// Returns an empty list when the visible-accounts setting is null or empty, and null when
        /// the query fails. Otherwise it returns only the rows that are both listed as visible and
        /// have an active ChtActs entry.
        /// </summary>
        public static List<CheckingAccount> GetList() {

            List<CheckingAccount> micrs = new List<CheckingAccount>();

            List<string> visableChecks = DbLogon.SystemConfiguration.AccountingSettings.CheckingAccountsVisable;
            
            lock (_lock) {
                if (visableChecks != null && visableChecks.Count > 0)
                {
                    try
                    {
                        Dictionary<string, ChtActs> activeOnlyCommisionAccounts = new Dictionary<string, ChtActs>();
                        foreach (var item in ChtActs.List())
                        {
                            activeOnlyCommisionAccounts.Add(item.ActCode, item);
                        }
                        using (var sqlCommand = DbLogon.SqlCommand)
                        {
                            sqlCommand.CommandText = BASE_QUERY + " WHERE ";
                            // The visible codes become an IN list on ActCode, so codes with no
                            // MICR row simply produce nothing.
                            SqlHelper.AddSqlInClause(sqlCommand, "@Param", $"[ActCode]", visableChecks);
                            Zenlavo.Utility.SqlHelper.DumpSqlCommand(sqlCommand);
                            using (SqlDataReader rs = sqlCommand.ExecuteReader())
                            {

                                while (rs.Read())
                                {
                                    var r = new CheckingAccount(rs);
                                    if (activeOnlyCommisionAccounts.ContainsKey(r.ActCode) && (activeOnlyCommisionAccounts[r.ActCode].Active))
                                        micrs.Add(new CheckingAccount(rs));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LOG.Error(e);
                        micrs = null;
                    }
                }
            }
            return micrs;
        }

        /// <summary>
        /// Searches only what GetList returns, so an account that is hidden or inactive is not
        /// found and the result is null. When several rows share the code, the first one wins.
        /// </summary>
        public static CheckingAccount GetByActCode(string inActCode) {
            CheckingAccount retVal = null;

            List<CheckingAccount> accounts = CheckingAccount.GetList();
            foreach (CheckingAccount account in accounts)
            { 
                if (account.ActCode == inActCode)
                { 
                    retVal = account; 
                    break; 
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the supplied SQL identifier enclosed in brackets, with embedded closing brackets escaped.
        /// </summary>
        /// <param name="name">The identifier to quote.</param>
        /// <returns>The bracket-quoted identifier.</returns>
        private static string QuoteIdentifier(string name) => "[" + (name ?? "").Replace("]", "]]") + "]";

        /// <summary>
        /// The table-existence check uses the upper-cased, trimmed name. The table is then created,
        /// given a primary key and two unique indexes, and seeded with one blank row. Any failure
        /// in those steps is swallowed, which can leave the table partly set up.
        /// </summary>
        private void CreateCheckRegisterTable() {
            string tableName = CheckRegister;
            // see if we need to create the check Table.
            if (!SqlHelper.TableExists(tableName.ToUpper().Trim())) {
                using (var sqlCommand = DbLogon.SqlCommand) {
                    sqlCommand.CommandText =
                        $"CREATE TABLE {QuoteIdentifier(tableName)} (  [SeqNum] [int] IDENTITY(1,1) NOT NULL, "
                        + "[_Cycle]  char(1) NOT NULL, "
                        + " [Chk_Num]  varchar(7) NOT NULL DEFAULT (''), "
                        + " [Dep_Date] varchar(9) NOT NULL DEFAULT(''''), "
                        + " [Date] varchar(9) NOT NULL DEFAULT(''), "
                        + " [Payee] varchar(80) NOT NULL DEFAULT(''''), "
                        + " [Amount] [float] NOT NULL DEFAULT(0), "
                        + "[Amount_Type] char(1) NOT NULL DEFAULT(''''), "
                        + "[Supplier] varchar(80)  NOT NULL DEFAULT(''''), "
                        + " [Status] char(1) NOT NULL DEFAULT(''''), "
                        + "    [Balance] [float] NOT NULL DEFAULT(0), "
                        + " [Trans_Type] char(1) NOT NULL DEFAULT(''''), "
                        + "[OnlineAPSeqNum] [int] NOT NULL DEFAULT(0), "
                        + " [Reconcile_Date] varchar(8) NOT NULL DEFAULT(''''), "
                        // the audit columns that Check reads, as every table has them
                        + " [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(), [InsertedDateTime] datetime NULL DEFAULT GETDATE(), "
                        + " [LastChangedBy] varchar(100) NOT NULL DEFAULT '', [LastChangedDateTime] datetime NULL) ";
                    try {
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.CommandText =
                            $"Alter Table {QuoteIdentifier(tableName)} Add Primary Key (SeqNum)";
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.CommandText =
                            $"Create UNIQUE Index {QuoteIdentifier("IX_" + tableName)} on {QuoteIdentifier(tableName)} ([Chk_Num], [SeqNum]) ";
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.CommandText =
                            $"Create UNIQUE Index {QuoteIdentifier("IX_" + tableName + "_CkNumDate")} on {QuoteIdentifier(tableName)} ([Chk_Num], [Date], [SeqNum])";
                        sqlCommand.ExecuteNonQuery();
                        sqlCommand.CommandText =
                            $@"Insert Into {QuoteIdentifier(tableName)} ([_Cycle],[Chk_Num],[Dep_Date],[Date],[Payee],[Amount],[Amount_Type],[Supplier],[Status], [Balance],[Trans_Type],[OnlineAPSeqNum], [Reconcile_Date]) Values ('','', '','','', 0, '','', '', 0, '', 0, '')";
                        sqlCommand.ExecuteNonQuery();

                    } catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs the base hook first. The register table is created, and the new ActCode added to
        /// the visible list, only after an insert that succeeded. Updates do nothing here. The code
        /// is appended without a check for duplicates.
        /// </summary>
        protected override void PostSave(OperationResponseList OperationResponseList, bool skipValidation) {
            base.PostSave(OperationResponseList, skipValidation);
            // create the checkRegister table for this file
            if (!OperationResponseList.IsError && OperationResponseList.Operation == ModelOperation.Insert)
            {
                CreateCheckRegisterTable();    
                List<string> activeChecks = DbLogon.SystemConfiguration.AccountingSettings.CheckingAccountsVisable;
                activeChecks.Add(this.ActCode); 
                DbLogon.SystemConfiguration.AccountingSettings.CheckingAccountsVisable = activeChecks;
            }
        }

        /// <summary>
        /// The register table is dropped only when the row delete succeeded.
        /// </summary>
        protected override void PostDelete(OperationResponseList OperationResponseList) {
            base.PostDelete(OperationResponseList);
            //Drop the check Register
            if (!OperationResponseList.IsError) {
                DeleteCheckRegisterTable();
            }
        }

        /// <summary>
        /// Drops the table named by CheckRegister under the dbo schema; the result of ExecuteDelete
        /// is not examined.
        /// </summary>
        private void DeleteCheckRegisterTable() {
            using (var sqlCommand = DbLogon.SqlCommand) {
                sqlCommand.CommandText = $"Drop table [dbo].{QuoteIdentifier(CheckRegister)}";
                SqlHelper.ExecuteDelete(sqlCommand);
            }
        }

        /// <summary>
        /// Returns the start date (in yyyymm01 format) for the prior check number based
        /// on the supplied starting check number (startingCheckNumber).  Typically used
        /// for filtering when processing checks.  This fuctions returns the first day of 
        /// the month where the prior unpaid check is found.  
        /// This function also returns the closing date (in yyyymmdd format) based the current
        /// check number (startingCheckNumber) and the date of the next unposted entry, otherwise 
        /// the last day of the current month is returned if there are no unposted entries greater 
        /// than the current check number (startingCheckNumber).
        /// </summary>
        /// <param name="startingCheckNumber">Starting Check number to look for a date range.</param>
        /// <returns>
        /// Zenlavo.Model.Find.ValueRange of Zenlavo.Model.Types.Date indicating start and end date range
        /// in yyyymm01 (From) and yyyymmdd (To).
        /// </returns>
        public ValueRange<Zenlavo.Model.Types.Date> GetCheckDateRangeForCheckRun(int startingCheckNumber) {
            // Example for the From query: a starting number of 1050 becomes "  1050" after
            // PadLeft(6, ' '), so the text comparison works against Chk_Num values padded the same
            // way. The newest non-transfer check below that number supplies the year and month of
            // its Date, and the day is set to 01. Numbers longer than six digits are not padded.
            ValueRange<Zenlavo.Model.Types.Date> ranges = new ValueRange<Zenlavo.Model.Types.Date>();
            using (var sqlCommand = DbLogon.SqlCommand)
            {

                sqlCommand.CommandText =
                      "Select IsNull((Select Top 1 Substring([Date],1,6) + '01' From " + QuoteIdentifier(CheckTableName)
                    + " Where Trans_Type = 'C' AND CHK_Num < @CheckNumber "
                    + " AND Payee Not like 'TRANSFER [1-9]% TO [1-9]%'"
                    + "Order By Chk_Num Desc, Date Desc),'19800101')";
                SqlHelper.AddWithValue(sqlCommand, "@CheckNumber", startingCheckNumber.ToString().PadLeft(6, ' '));
                ranges.From = new Date(SqlHelper.ExecuteScalar(sqlCommand, "19800101"));

                // The To query takes the earliest Date among undeposited rows above the starting
                // number. When there are none, the server returns the end of the current month.
                // The client default is used only if the scalar call itself yields nothing.
                sqlCommand.CommandText =
                      "Select IsNull((Select Top 1 Date From " + QuoteIdentifier(CheckTableName)
                    + " Where Chk_Num > @CheckNumber and Dep_Date = '' Order By Date Asc, Chk_Num Asc),"
                    + "dbo.DateTimeToZENLAVODate(EOMonth(GetDate())))";
                // The command is reused, so the earlier parameters are cleared; otherwise
                // @CheckNumber would be added a second time.
                sqlCommand.Parameters.Clear();
                SqlHelper.AddWithValue(sqlCommand, "@CheckNumber", startingCheckNumber.ToString().PadLeft(6, ' '));
                ranges.To = new Date(SqlHelper.ExecuteScalar(sqlCommand, Date.LastDayOfMonth(Date.Now).ToString()));
            }
            return ranges;
        }
    }
}
