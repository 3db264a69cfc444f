/*
 * Maps one row of the dbo.ReceiptConfig table to an object and saves it through SqlClient
 * commands. Each column has a public property plus a private snapshot field holding the value last
 * read or saved. Save compares the two so that it writes only the changed columns, and
 * ResetFromCached copies the snapshots back. Rows are loaded through Init, whose column ordinals
 * follow BASE_QUERY. Instances are shared through a lock-guarded static cache keyed by
 * SystemRefNum, which List and Get fill on demand and Delete or ClearCachedData drop. A separate
 * lazily built dictionary keyed by SeqNum backs ReceiptConfigIsValid, and a store-filtered List
 * overload reads rows directly and adds deposit receipt number ranges taken from the Receipt
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;


namespace Zenlavo.Model.Common
{
    #region Class DB Mapping Definition

    /// <summary>
    /// This class represents an individual instance of a ReceiptConfig as defined in the [ReceiptConfig] table
    /// </summary>
    public class ReceiptConfig : AbstractModel
    {
        #region Private Property Accessor Fields
        /// <summary>
        /// Each snapshot field holds the column value as last read from or written to the row; Save
        /// compares the matching property against it to decide which columns go into the UPDATE,
        /// and ResetFromCached copies it back.
        /// </summary>
        private int _seqNum;
        private string _rec_Type;
        private string _defaultReg;
        private int _lastRecp;
        private string _description;
        private int? _defaultStore;
        private int _systemRefNum;
        private bool _inActive;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private byte _paymentType;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ReceiptConfig()
        {
            // A key of 0 marks an object with no row yet, so ExistsInDatabase is false and Save
            // takes the INSERT path.
            SystemRefNum = _systemRefNum = 0;
            this.AddOnInit(true);
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="receiptconfig"></param>
        public ReceiptConfig(ReceiptConfig receiptconfig, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the object as the default constructor built it, and
            // AddOnInit(false) is not called in that case.
            if (receiptconfig != null)
            {
                // Properties and snapshot fields are both set, so the copy starts with no pending
                // changes relative to its source.
                SeqNum = _seqNum = receiptconfig.SeqNum;
                Rec_Type = _rec_Type = receiptconfig.Rec_Type;
                DefaultReg = _defaultReg = receiptconfig.DefaultReg;
                LastRecp = _lastRecp = receiptconfig.LastRecp;
                Description = _description = receiptconfig.Description;
                DefaultStore = _defaultStore = receiptconfig.DefaultStore;
                // With clearPrimaryKey left true the key stays 0 and Save on the copy inserts a
                // new row; passing false makes the copy address the same row as the source.
                if (!clearPrimaryKey) { SystemRefNum = _systemRefNum = receiptconfig.SystemRefNum; }
                InActive = _inActive = receiptconfig.InActive;
                InsertedBy = _insertedBy = receiptconfig.InsertedBy;
                InsertedDateTime = _insertedDateTime = receiptconfig.InsertedDateTime;
                LastChangedBy = _lastChangedBy = receiptconfig.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = receiptconfig.LastChangedDateTime;
                PaymentType = _paymentType = receiptconfig.PaymentType;
                this.AddOnInit(false);
            }
        }
        /// <summary>
        /// Constructor used internally to load objects from the database
        /// </summary>
        /// <param name="rs"></param>
        internal ReceiptConfig(SqlDataReader rs) : this()
        {
            // Init fills both properties and snapshots, so a freshly loaded object reports no
            // changed columns until a property is set.
            Init(rs);
            this.AddOnInit(false);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Method used internally to load objects from the database
        /// </summary>
        /// <param name="rs"></param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 12 follow the column order of BASE_QUERY; adding or moving a column
            // there means renumbering every read here.
            SeqNum = _seqNum = rs.GetInt32(0);
            Rec_Type = _rec_Type = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            DefaultReg = _defaultReg = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            LastRecp = _lastRecp = rs.GetInt32(3);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // DefaultStore and the two dates go through the SqlHelper nullable readers, so a NULL
            // column becomes a null property.
            DefaultStore = _defaultStore = SqlHelper.GetNullableInt(rs, 5);
            SystemRefNum = _systemRefNum = rs.GetInt32(6);
            // InActive is stored as a byte column and converted to bool through
            // Utilities.ConvertType.
            InActive = _inActive = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
            PaymentType = _paymentType = rs.GetByte(12);

        }
        #endregion

        #region Merge
        /// <summary>
        /// Merge
        /// </summary>
        /// <param name="receiptconfig"></param>
        public void Merge(ReceiptConfig receiptconfig)
        {
            // Only properties are copied; the snapshot fields and SystemRefNum keep this object's
            // values, so a following Save updates this object's own row with whichever merged
            // values differ from its snapshot.
            if (receiptconfig != null)
            {
                SeqNum = receiptconfig.SeqNum;
                Rec_Type = receiptconfig.Rec_Type;
                DefaultReg = receiptconfig.DefaultReg;
                LastRecp = receiptconfig.LastRecp;
                Description = receiptconfig.Description;
                DefaultStore = receiptconfig.DefaultStore;
                InActive = receiptconfig.InActive;
                InsertedBy = receiptconfig.InsertedBy;
                InsertedDateTime = receiptconfig.InsertedDateTime;
                LastChangedBy = receiptconfig.LastChangedBy;
                LastChangedDateTime = receiptconfig.LastChangedDateTime;
                PaymentType = receiptconfig.PaymentType;
            }
            // AddOnInit(false) runs even when the argument is null.
            this.AddOnInit(false);
        }
        #endregion

        #region Public Properties
        public int SeqNum { get; set; }
        public string Rec_Type { get; set; }
        public string DefaultReg { get; set; }
        public int LastRecp { get; set; }
        public string Description { get; set; }
        public Int32? DefaultStore { get; set; }
        /// <summary>
        /// The key and audit properties have internal setters, and Save never sends the audit
        /// columns to the database, so setting them in code affects only this object.
        /// </summary>
        public int SystemRefNum { get; internal set; }
        public bool InActive { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public byte PaymentType { get; set; }

        /// <summary>
        /// Read Only Properties
        /// </summary>
        public override bool ExistsInDatabase { get { return (SystemRefNum != 0); } }
        /// <summary>
        /// IsInsert is the negation of ExistsInDatabase, so both depend only on SystemRefNum being
        /// nonzero.
        /// </summary>
        public override bool IsInsert { get { return (!ExistsInDatabase); } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SystemRefNum.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion

        #region Save Method

        /// <summary>
        /// Save
        /// </summary>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orl stays null until a branch creates it; the catch block relies on this to build
            // one if the exception came first.
            OperationResponseList orl = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the default Rec_Type it assigns is
                        // what the validator sees.
                        this.PreSave(orl, skipValidation);
                        // Validate
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A validation error skips both the statement and PostSave.
                        if (!orl.IsError)
                        {
                            // firstUpdateField decides whether a comma precedes the next
                            // assignment. Example: if only Description and InActive differ from
                            // their snapshots, the text becomes UPDATE [dbo].[ReceiptConfig] SET
                            // [Description]=@Description,[InActive]=@InActive followed by the
                            // WHERE clause.
                            bool firstUpdateField = true;
                            bool atLeastOneFieldChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[ReceiptConfig] SET ";
                            if (SeqNum != _seqNum) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[SeqNum]=@SeqNum"; SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            // Rec_Type has no size constant, so its Char parameter passes the column
                            // size 1 directly.
                            if (Rec_Type != _rec_Type) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[Rec_Type]=@Rec_Type"; SqlHelper.AddWithValue(cmd, "@Rec_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Rec_Type)); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            // String columns are bound with explicit VarChar types and the size
                            // constants, with EvalSqlString applied to the value first.
                            if (DefaultReg != _defaultReg) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[DefaultReg]=@DefaultReg"; SqlHelper.AddWithValue(cmd, "@DefaultReg", SqlDbType.VarChar, DEFAULTREG_SIZE, EvalSqlString(false, true, DefaultReg)); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            if (LastRecp != _lastRecp) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[LastRecp]=@LastRecp"; SqlHelper.AddWithValue(cmd, "@LastRecp", LastRecp); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            if (Description != _description) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[Description]=@Description"; SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            if (DefaultStore != _defaultStore) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[DefaultStore]=@DefaultStore"; SqlHelper.AddWithValue(cmd, "@DefaultStore", DefaultStore); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            if (InActive != _inActive) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[InActive]=@InActive"; SqlHelper.AddWithValue(cmd, "@InActive", InActive); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            if (PaymentType != _paymentType) { cmd.CommandText += (firstUpdateField ? "" : ",") + "[PaymentType]=@PaymentType"; SqlHelper.AddWithValue(cmd, "@PaymentType", PaymentType); atLeastOneFieldChanged = true; firstUpdateField = false; }
                            // The WHERE clause is appended even when no field changed, but the
                            // statement runs only when atLeastOneFieldChanged is true.
                            cmd.CommandText += " WHERE [SystemRefNum]=@SystemRefNum ";
                            SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
                            // Matching LastChangedDateTime as well as the key means the update
                            // touches no row unless the stored value still equals the one this
                            // object holds; the IS NULL branch is needed because = never matches
                            // NULL in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // When nothing changed, no SQL runs and no Save result is added, yet
                            // PostSave still runs.
                            if (atLeastOneFieldChanged)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh reloads the row through Init, which resets every
                                    // snapshot field to the stored values, so the next Save
                                    // compares against what was just written.
                                    this.Refresh();
                                }
                            }
                            this.PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(orl, skipValidation);
                        // Validate
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // The insert lists only the editable columns; SystemRefNum and the
                            // audit columns are not supplied here.
                            cmd.CommandText = "INSERT INTO [dbo].[ReceiptConfig] ([SeqNum],[Rec_Type],[DefaultReg],[LastRecp],[Description],[DefaultStore],[InActive],[PaymentType]) VALUES (@SeqNum,@Rec_Type,@DefaultReg,@LastRecp,@Description,@DefaultStore,@InActive,@PaymentType)";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(cmd, "@Rec_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Rec_Type));
                            SqlHelper.AddWithValue(cmd, "@DefaultReg", SqlDbType.VarChar, DEFAULTREG_SIZE, EvalSqlString(false, true, DefaultReg));
                            SqlHelper.AddWithValue(cmd, "@LastRecp", LastRecp);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@DefaultStore", DefaultStore);
                            SqlHelper.AddWithValue(cmd, "@InActive", InActive);
                            SqlHelper.AddWithValue(cmd, "@PaymentType", PaymentType);
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // The identity returned for the new row becomes the key, which
                                // makes ExistsInDatabase true and lets Refresh find the row.
                                SystemRefNum = sr.Identity;
                                this.Refresh();
                            }
                            this.PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception came before orl existed, the operation type is chosen from
                // ExistsInDatabase at that moment.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }
            return orl;
        }
        #endregion

        #region Refresh Method
        /// <summary>
        /// Refreshes the current object from the database.  The current property values of the object are replaced
        /// with the values from the database.  If the load fails, the object is not changed.
        /// </summary>
        /// <returns>bool</returns>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so WHERE can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // A missing row returns false and leaves the values as they were; a found
                        // row replaces every property and snapshot.
                        if (rs.Read()) { this.Init(rs); success = true; }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }
        #endregion
        #region Static List() Method
        /// <summary>
        /// Lists all current objects.  A cache is used and is reloaded from the database when it is empty or
        /// out of date.  If the reload fails, cached objects are used from prior loads or refreshes.
        /// </summary>
        /// <returns></returns>
        public static List<ReceiptConfig> List(bool activeOnly = true)
        {
            // LOCK guards CACHE_TABLE; Get calls List while already holding it, which works
            // because a C# lock is reentrant on the same thread.
            lock (LOCK)
            {
                List<DateTime?> lastChangedIndicator = new List<DateTime?>();
                // The LastChangedDateTime of every cached row is collected and passed to
                // NeedToRefreshStaticList, which decides whether the cache must be reloaded.
                if (CACHE_TABLE != null) { foreach (KeyValuePair<int, ReceiptConfig> kvp in CACHE_TABLE) { lastChangedIndicator.Add(kvp.Value.LastChangedDateTime); } }
                if ((CACHE_TABLE == null) || (NeedToRefreshStaticList(TABLE, lastChangedIndicator)))
                {
                    // Rows are read into a fresh dictionary, which replaces the cache only after
                    // the whole read succeeds.
                    Dictionary<int, ReceiptConfig> loaded = new Dictionary<int, ReceiptConfig>();
                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            cmd.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";
                            using (SqlDataReader rs = cmd.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    ReceiptConfig rc = new ReceiptConfig(rs);
                                    loaded.Add(rc.SystemRefNum, rc);
                                }
                            }
                        }
                        CACHE_TABLE = loaded;
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                        // The rows of the last load are kept; with none yet, what was read is used.
                        if (CACHE_TABLE == null) { CACHE_TABLE = loaded; }
                    }
                }

                // Load the List<> from the Dictionary
                List<ReceiptConfig> ret = new List<ReceiptConfig>();
                // The returned list holds the cached instances themselves, so changing a returned
                // object changes what every other caller of List or Get sees.
                foreach (KeyValuePair<int, ReceiptConfig> kvp in CACHE_TABLE)
                {
                    // activeOnly true drops rows with InActive set; false returns every cached
                    // row.
                    if (activeOnly) { if (!kvp.Value.InActive) { ret.Add(kvp.Value); } }
                    else { ret.Add(kvp.Value); }
                }
                return ret;
            }
        }
        #endregion
        #region Static Get() Method
        /// <summary>
        /// Returns null when no cached row has the requested SystemRefNum.
        /// </summary>
        public static ReceiptConfig Get(int systemRefNum)
        {
            ReceiptConfig ret = null;
            // Make sure the Cache is Loaded/Refreshed
            lock (LOCK)
            {
                // List(false) is called only to load or refresh the cache; its result is
                // discarded, and the lookup below covers inactive rows as well.
                List(false);

                // Get the object requested
                if (CACHE_TABLE.ContainsKey(systemRefNum)) { ret = CACHE_TABLE[systemRefNum]; }

                // Return the requested object
            }
            return ret;
        }
        public static List<ReceiptConfig> Get(List<int> systemRefNums)
        {
            List<ReceiptConfig> ret = new List<ReceiptConfig>();

            // Make sure the Cache is Loaded/Refreshed
            lock (LOCK)
            {
                List(false);

                // Output follows the order of systemRefNums; missing keys are skipped, and a
                // repeated key yields the same instance twice.
                foreach (int i in systemRefNums)
                {
                    if (CACHE_TABLE.ContainsKey(i)) { ret.Add(CACHE_TABLE[i]); }
                }
            }
            return ret;
        }
        #endregion

        #region ResetFromCached method
        /// <summary>
        /// Discards pending edits by copying every snapshot back into its property, including
        /// SystemRefNum; after a Merge this also undoes the merged values.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Rec_Type = _rec_Type;
            DefaultReg = _defaultReg;
            LastRecp = _lastRecp;
            Description = _description;
            DefaultStore = _defaultStore;
            SystemRefNum = _systemRefNum;
            InActive = _inActive;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            PaymentType = _paymentType;
        }
        #endregion

        #region ClearCachedData method
        /// <summary>
        /// Drops the SystemRefNum cache so that the next List or Get rereads the table; the SeqNum
        /// dictionary behind ReceiptConfigDct is separate and stays as it is.
        /// </summary>
        public static void ClearCachedData()
        {
            lock (LOCK)
            {
                CACHE_TABLE = null;
            }
        }
        #endregion

        #region Delete Methods

        /// <summary>
        /// Attempts to delete the current object from the database.  
        /// If the delete process fails, the object remains unchanged.
        /// </summary>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, orl is created up front, so the catch block always has one to report
            // into.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validate
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ReceiptConfig] WHERE [SystemRefNum]=@SystemRefNum";
                        SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);
                        // PostDelete is called whether or not the delete reported an error.
                        this.PostDelete(orl);
                        if (!sr.IsError)
                        {
                            // Clearing the key makes ExistsInDatabase false, so a later Save on
                            // this object inserts a new row with the remaining values; the audit
                            // fields are blanked along with it.
                            SystemRefNum = _systemRefNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                            // The whole cache is dropped rather than just this entry, so the next
                            // List or Get reloads from the database.
                            lock (LOCK)
                            {
                                CACHE_TABLE = null;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }


        #endregion

        #region ToString Method
        public override string ToString()
        {
            return TABLE;
        }
        #endregion

        #region Equals Method
        public override bool Equals(object obj)
        {
            // Identity depends on SystemRefNum alone, so any two unsaved objects with key 0
            // compare equal; GetHashCode agrees by hashing the same key.
            return (((obj != null) && (obj is ReceiptConfig) && ((ReceiptConfig)obj).SystemRefNum == SystemRefNum));
        }
        #endregion

        #region GetHashCode Method
        public override int GetHashCode()
        {
            return SystemRefNum.GetHashCode();
        }
        #endregion

        #region Private Static Vars
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ReceiptConfig).FullName);
        /// <summary>
        /// TABLE is also the name passed to NeedToRefreshStaticList and returned by ToString and
        /// DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "ReceiptConfig";
        /// <summary>
        /// The CN_ constants hold the column names as strings for code that refers to columns by
        /// name.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Rec_Type = "Rec_Type";
        public static readonly string CN_DefaultReg = "DefaultReg";
        public static readonly string CN_LastRecp = "LastRecp";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_DefaultStore = "DefaultStore";
        public static readonly string CN_SystemRefNum = "SystemRefNum";
        public static readonly string CN_InActive = "InActive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_PaymentType = "PaymentType";
        private static object LOCK = new object();
        /// <summary>
        /// null means not loaded; List fills it, and ClearCachedData and a successful Delete reset
        /// it to null.
        /// </summary>
        private static Dictionary<int, ReceiptConfig> CACHE_TABLE = null;
        #endregion
        #region Public Static Vars
        /// <summary>
        /// DEFAULTREG_SIZE and DESCRIPTION_SIZE are the lengths Save declares for the DefaultReg
        /// and Description VarChar parameters.
        /// </summary>
        public static readonly int DEFAULTREG_SIZE = 3;
        public static readonly int DESCRIPTION_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region Base Query
        /// <summary>
        /// NOLOCK reads without taking shared locks, so results may include uncommitted changes;
        /// the trailing space lets callers append WHERE or ORDER BY.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ReceiptConfig].[SeqNum],[ReceiptConfig].[Rec_Type],[ReceiptConfig].[DefaultReg],[ReceiptConfig].[LastRecp],[ReceiptConfig].[Description],[ReceiptConfig].[DefaultStore],[ReceiptConfig].[SystemRefNum],[ReceiptConfig].[InActive],[ReceiptConfig].[InsertedBy],[ReceiptConfig].[InsertedDateTime],[ReceiptConfig].[LastChangedBy],[ReceiptConfig].[LastChangedDateTime],[ReceiptConfig].[PaymentType] FROM [dbo].[ReceiptConfig] WITH(NOLOCK) ";
        #endregion

        #region Specific Numbers
        /// <summary>
        /// These two are not columns. Only the List(bool, int) overload fills them, and they are
        /// zero on objects from the other loaders.
        /// </summary>
        public int BeginningDepositReceiptNumber { get; set; }
        public int EndingDepositReceiptNumber { get; set; }
        #endregion

        #region Receipt Configs
        /// <summary>
        /// Built once on first access and never rebuilt in this class; it is keyed by SeqNum rather
        /// than SystemRefNum.
        /// </summary>
        private static Dictionary<int, ReceiptConfig> _receiptConfigDct = null;
        public static Dictionary<int, ReceiptConfig> ReceiptConfigDct
        {
            get 
            {
                if (_receiptConfigDct == null)
                {
                    var receiptConfigDct = new Dictionary<int, ReceiptConfig>();
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = BASE_QUERY;
                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                ReceiptConfig rc = new ReceiptConfig(rs);
                                // If several rows share a SeqNum, only the first one read is kept,
                                // and BASE_QUERY has no ORDER BY, so which row wins depends on the
                                // database.
                                if (!receiptConfigDct.ContainsKey(rc.SeqNum)) {receiptConfigDct.Add(rc.SeqNum, rc);}
                            }
                        }
                    }
                    _receiptConfigDct = receiptConfigDct;
                }
                return _receiptConfigDct;
            }
        }
        /// <summary>
        /// Example: a row with SeqNum 3 and InActive false makes ReceiptConfigIsValid(3) true; if
        /// that row is inactive, or no row has SeqNum 3, the result is false. Because the
        /// dictionary is not rebuilt, rows changed after its first build are judged by their old
        /// state.
        /// </summary>
        public static bool ReceiptConfigIsValid(int inReceiptConfigSeqNum)
        {
            bool isValid = false;

            ReceiptConfig  receiptConfig = null;

            if(ReceiptConfigDct.ContainsKey(inReceiptConfigSeqNum))
            {
                if( ReceiptConfigDct.TryGetValue(inReceiptConfigSeqNum, out receiptConfig) )
                {
                    if( receiptConfig.InActive == false)
                    {
                        isValid = true;
                    }
                }
                else
                {
                    isValid = false;
                }
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// A call with a single bool resolves to the cached List above, because C# prefers the
        /// overload that needs no default argument. The Store argument must be given to reach this
        /// one, which reads straight from the database and bypasses the cache.
        /// </summary>
        public static List<ReceiptConfig> List(bool ActiveOnly, int Store = 0)
        {
            List<ReceiptConfig> ret = new List<ReceiptConfig>();
            Dictionary<int, int> endingReceiptNumbers = new Dictionary<int, int>();
            // This query runs outside the try block, so its exceptions reach the caller, while
            // failures in the main query below are only logged.
            endingReceiptNumbers = GetEndingDepositReceiptNumbers();

            string qry = (ReceiptConfig.BASE_QUERY + " WHERE 1=1");
            if (ActiveOnly)
            {
                qry += " AND [InActive] = 0";
            }
            // Store 0 means no store filter; otherwise the number is appended as its integer text.
            if (Store != 0)
            {
                qry += " AND [DefaultStore] = " + Store.ToString();
            }
            qry += " ORDER BY [SeqNum] ASC";
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = qry;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ReceiptConfig rc = new ReceiptConfig(rs);
                            // Beginning is the receipt after LastRecp, and Ending is the highest
                            // Recp_Num recorded for this SeqNum. Example: LastRecp 100 with a
                            // highest receipt of 105 gives the range 101 to 105.
                            rc.BeginningDepositReceiptNumber = (rc.LastRecp + 1);
                            int endingRec;
                            if (endingReceiptNumbers.ContainsKey(rc.SeqNum))
                            {
                                if (endingReceiptNumbers.TryGetValue(rc.SeqNum, out endingRec)) 
                                {
                                    rc.EndingDepositReceiptNumber = endingRec;
                                }
                            }
                            // When no receipt exceeds LastRecp, the range collapses to LastRecp.
                            // Example: LastRecp 100 with a highest receipt of 100 gives Beginning
                            // 101 > 100, so both become 100. With no receipts at all, Ending is 0
                            // and both also become LastRecp.
                            if (rc.BeginningDepositReceiptNumber > rc.EndingDepositReceiptNumber)
                            {
                                rc.BeginningDepositReceiptNumber = rc.LastRecp;
                                rc.EndingDepositReceiptNumber = rc.LastRecp;
                            }
                            ret.Add(rc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before the failure are still returned.
                LOG.Error(ex);
            }
            return ret;
        }
        #endregion

        protected override void PreSave(OperationResponseList orl, bool skipValidation)
        {
            // A null, empty or whitespace Rec_Type is replaced with R before every insert or
            // update.
            if (string.IsNullOrWhiteSpace(Rec_Type))
            {
                Rec_Type = "R";
            }
        }
        /// <summary>
        /// Gets ending deposit numbers all ReceiptConfigs from Receipt data
        /// </summary>
        public static Dictionary<int, int> GetEndingDepositReceiptNumbers ()
        {
            Dictionary<int, int> endingReceiptNumbers = new Dictionary<int, int>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // GROUP BY SeqNum yields one row per SeqNum, so Add never meets a duplicate key.
                cmd.CommandText = "Select SeqNum, MAX(Recp_Num) from dbo.Receipt Group By SeqNum";
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        Int32 seqNum = rs.GetInt32(0);
                        Int32 usedRcpNum = rs.GetInt32(1);
                        endingReceiptNumbers.Add(seqNum, usedRcpNum);
                    }
                }
            }
            return endingReceiptNumbers;
        }
    }
    #endregion
}
