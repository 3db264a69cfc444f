/*
 * Maps rows of the GW_ManagedAccounts table to objects that can be loaded, edited, saved and
 * deleted. Each instance keeps two copies of its column values: the public properties that callers
 * edit, and private cached fields holding what was last loaded from or written to the database.
 * Save compares the two copies to build an UPDATE that writes only the changed columns, or runs an
 * INSERT when no SeqNum has been assigned yet. After a successful write, Refresh reloads the row
 * so that both copies match again. The static Get methods and Refresh read rows through
 * BASE_QUERY.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using System.Data;
using System.Text;
using System.Data.Common;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    public class GW_ManagedAccounts : AbstractModel
    {
        #region Constants

        /// <summary>
        /// Shared logger; every catch block in this class writes the exception here before
        /// returning its fallback result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GW_ManagedAccounts).FullName);

        public static readonly string TABLE = "GW_ManagedAccounts";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_fcB2BSenderId = "fcB2BSenderId";
        public static readonly string CN_fcB2BAccountNumber = "fcB2BAccountNumber";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These sizes are passed as the VarChar parameter lengths in Save.
        /// </summary>
        public static readonly int FCB2BSENDERID_SIZE = 100;
        public static readonly int FCB2BACCOUNTNUMBER_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads the result by ordinal, so the column order here must stay SeqNum,
        /// fcB2BSenderId, fcB2BAccountNumber, InsertedBy, InsertedDateTime, LastChangedBy,
        /// LastChangedDateTime. WITH(NOLOCK) makes reads skip shared locks, so they can see
        /// uncommitted rows. The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = 
            "SELECT "
            +"[GW_ManagedAccounts].[SeqNum],[GW_ManagedAccounts].[fcB2BSenderId],[GW_ManagedAccounts].[fcB2BAccountNumber],[GW_ManagedAccounts].[InsertedBy],[GW_ManagedAccounts].[InsertedDateTime],[GW_ManagedAccounts].[LastChangedBy],[GW_ManagedAccounts].[LastChangedDateTime] "
            +"FROM [dbo].[GW_ManagedAccounts] WITH(NOLOCK) ";
        #endregion

        #region Cached Values
        /// <summary>
        /// Snapshot of the values last loaded or written. Save diffs the properties against these
        /// fields, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        private string _fcB2BSenderId;
        private string _fcB2BAccountNumber;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors

        // Initialize
        public GW_ManagedAccounts() : base()
        {
            // Each assignment sets both the property and its cached copy, so a fresh object starts
            // with nothing marked as changed. A SeqNum of 0 marks the object as not yet stored.
            SeqNum = _seqNum = 0;
            fcB2BSenderId = _fcB2BSenderId = "";
            fcB2BAccountNumber = _fcB2BAccountNumber = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        // Clone
        public GW_ManagedAccounts(GW_ManagedAccounts gw_managedaccounts, bool clearPrimaryKey=true) : this()
        {
            // A null source leaves the defaults from this() in place.
            if(gw_managedaccounts != null)
            {
                // By default the copy keeps SeqNum at 0. Saving it then inserts a new row instead
                // of updating the source's row. Pass false only when the copy should stand for the
                // same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = gw_managedaccounts.SeqNum;
                }
                fcB2BSenderId = _fcB2BSenderId = gw_managedaccounts.fcB2BSenderId;
                fcB2BAccountNumber = _fcB2BAccountNumber = gw_managedaccounts.fcB2BAccountNumber;
                InsertedBy = _insertedBy = gw_managedaccounts.InsertedBy;
                InsertedDateTime = _insertedDateTime = gw_managedaccounts.InsertedDateTime;
                LastChangedBy = _lastChangedBy = gw_managedaccounts.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = gw_managedaccounts.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // Attribute Fetch
        internal GW_ManagedAccounts(SqlDataReader rs) : this()
        {
            // Fills the properties and cached fields from the reader's current row. The reader
            // must already be positioned by Read.
            Init(rs);
            AddOnInit(false);
        }
        
        #endregion

        #region GET/SET
        /// <summary>
        /// Columns 1, 2, 3 and 5 are read with GetString, which throws on a database NULL, so those
        /// columns must hold values. The two date columns go through SqlHelper.GetNullableDate and
        /// may be null. Ordinals follow BASE_QUERY.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            fcB2BSenderId = _fcB2BSenderId = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            fcB2BAccountNumber = _fcB2BAccountNumber = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);

        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only, leaving the cached fields
        /// untouched. Any merged value that differs from the cached one is therefore written by the
        /// next Save on this object's own row.
        /// </summary>
        public void Merge(GW_ManagedAccounts gw_managedaccounts)
        {
            if(gw_managedaccounts != null)
            {
                fcB2BSenderId = gw_managedaccounts.fcB2BSenderId;
                fcB2BAccountNumber = gw_managedaccounts.fcB2BAccountNumber;
                InsertedBy = gw_managedaccounts.InsertedBy;
                InsertedDateTime = gw_managedaccounts.InsertedDateTime;
                LastChangedBy = gw_managedaccounts.LastChangedBy;
                LastChangedDateTime = gw_managedaccounts.LastChangedDateTime;
            }
            // This call runs even when the argument is null.
            AddOnInit(false);
        }

        /// <summary>
        /// Only the two fcB2B properties are publicly settable, and only those two are written by
        /// Save. The audit columns are only read back from the database.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string fcB2BSenderId { get; set; }
        public string fcB2BAccountNumber { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Insert or update is decided solely by whether SeqNum is nonzero. For example, an object
        /// from Get(5) has SeqNum 5 and updates, while a new or cloned object has 0 and inserts.
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity
        {
            get {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return GW_ManagedAccounts.TABLE; } }
        #endregion

        #region Save

        /// <summary>
        /// Returns the response list rather than throwing. Validation is skipped when
        /// skipValidation is true. If orl reports an error after PreSave or validation, no SQL runs
        /// and PostSave is not called.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;
            try {
                using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if(ExistsInDatabase)
                    {
                        #region Update
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if(!skipValidation) {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if(!orl.IsError)
                        {
                            // first controls the comma between SET items. For example, if both
                            // fields changed, the text becomes
                            // "[fcB2BSenderId]=@fcB2BSenderId,[fcB2BAccountNumber]=@fcB2BAccountNumber".
                            bool first = true;
                            bool contentChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[GW_ManagedAccounts] SET ";
                        
                            // A column is included only when its property differs from the value
                            // last loaded. Unchanged columns are neither sent nor overwritten.
                            if(fcB2BSenderId != _fcB2BSenderId) {
                                cmd.CommandText += (first ? "" : ",")
                                    + "[fcB2BSenderId]=@fcB2BSenderId";
                                SqlHelper.AddWithValue(
                                    cmd,
                                    "@fcB2BSenderId",
                                    SqlDbType.VarChar,
                                    FCB2BSENDERID_SIZE,
                                    EvalSqlString(false, true, fcB2BSenderId)
                                );
                                contentChanged=true;
                                first = false;
                            }
                            if(fcB2BAccountNumber != _fcB2BAccountNumber) {
                                cmd.CommandText += (first ? "" : ",")
                                    + "[fcB2BAccountNumber]=@fcB2BAccountNumber";
                                SqlHelper.AddWithValue(
                                    cmd,
                                    "@fcB2BAccountNumber",
                                    SqlDbType.VarChar,
                                    FCB2BACCOUNTNUMBER_SIZE,
                                    EvalSqlString(false, true, fcB2BAccountNumber)
                                );
                                contentChanged=true;
                                first = false;
                            }
                            // The WHERE clause is appended even when nothing changed. In that case
                            // the command is built but never executed, because of the
                            // contentChanged test below.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Concurrency Check
                            if(LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed columns, no statement runs and no "Save" result is
                            // added, but PostSave is still called.
                            if(contentChanged)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if(!sr.IsError)
                                {
                                    // Reloads the row so the cached fields and audit columns
                                    // reflect what is now stored. A later Save then sees no
                                    // pending changes.
                                    Refresh();
                                }
                            }

                            PostSave(orl, skipValidation);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Insert
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if(!skipValidation) {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if(!orl.IsError)
                        {
                            // Only the two fcB2B columns are supplied. SeqNum and the audit
                            // columns are left to the database and read back by the Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[GW_ManagedAccounts] ([fcB2BSenderId],[fcB2BAccountNumber]) VALUES (@fcB2BSenderId,@fcB2BAccountNumber)";
                            SqlHelper.AddWithValue(
                                cmd,
                                "@fcB2BSenderId",
                                SqlDbType.VarChar,
                                FCB2BSENDERID_SIZE,
                                EvalSqlString(false, true, fcB2BSenderId)
                            );
                            SqlHelper.AddWithValue(
                                cmd,
                                "@fcB2BAccountNumber",
                                SqlDbType.VarChar,
                                FCB2BACCOUNTNUMBER_SIZE,
                                EvalSqlString(false, true, fcB2BAccountNumber)
                            );

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            if(!sr.IsError)
                            {
                                // The identity returned by the insert becomes SeqNum. Without it,
                                // Refresh would query SeqNum 0, and the object would keep counting
                                // as not yet stored.
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                        
                            PostSave(orl, skipValidation);
                        }
                        #endregion
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                // orl is still null if the exception came before the response list was built, for
                // example while obtaining the command. One is created here so callers always get a
                // non-null result.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save",e);
            }

            return orl;
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Reloads this object's row by SeqNum, overwriting both the properties and the cached
        /// fields. Returns false when no row matches, including SeqNum 0, or when an exception is
        /// logged. In that case the object's values are left unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool ok = false;
            try {
                using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = GW_ManagedAccounts.BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if(rs.Read())
                        {
                            Init(rs);
                            ok = true;
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                ok = false;
            }

            return ok;
        }
        #endregion

        #region Static Get
        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query throws, so callers
        /// cannot tell the two apart from the result.
        /// </summary>
        public static GW_ManagedAccounts Get(int SeqNum)
        {
            GW_ManagedAccounts gw_managedaccounts = null;
            try {
                using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = GW_ManagedAccounts.BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if(rs.Read())
                        {
                            gw_managedaccounts = new GW_ManagedAccounts(rs);
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                gw_managedaccounts = null;
            }

            return gw_managedaccounts;
        }

        /// <summary>
        /// The list's SeqNum values are handed to SqlHelper.AddSqlInClause, which completes the
        /// WHERE clause begun on the line before it. Rows are added in the order the reader returns
        /// them. On any exception the partial list is discarded and an empty list is returned,
        /// never null.
        /// </summary>
        public static List<GW_ManagedAccounts> Get(List<int> SeqNum)
        {
            List<GW_ManagedAccounts> listGW_ManagedAccounts = new List<GW_ManagedAccounts>();
            try {
                using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = GW_ManagedAccounts.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while(rs.Read())
                        {
                            listGW_ManagedAccounts.Add(new GW_ManagedAccounts(rs));
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                listGW_ManagedAccounts = new List<GW_ManagedAccounts>();
            }

            return listGW_ManagedAccounts;
        }
        #endregion

        #region Cached Value Refresh
        /// <summary>
        /// Discards unsaved edits by copying the cached snapshot back into the properties,
        /// including SeqNum.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            fcB2BSenderId = _fcB2BSenderId;
            fcB2BAccountNumber = _fcB2BAccountNumber;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Unlike Save, the response list is created before the try, so the catch block can always
        /// add to it. PostDelete runs whether or not the delete itself reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using(SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if(!skipValidation) {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if(!orl.IsError)
                    {
                    
                        cmd.CommandText = "DELETE FROM [dbo].[GW_ManagedAccounts] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete",sr);

                        PostDelete(orl);
                        if(!sr.IsError)
                        {
                            // After a successful delete, SeqNum returns to 0 and the audit values
                            // are cleared, but the fcB2B values stay. A later Save would insert
                            // them as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                orl.AddResult("Delete",e);
            }
            return orl;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return "GW_ManagedAccounts";
        }
        /// <summary>
        /// Identity is SeqNum alone. Any two instances with the same SeqNum are equal whatever
        /// their other values, and that includes two unsaved objects, which both have SeqNum 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is GW_ManagedAccounts && ((GW_ManagedAccounts)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Based on the same SeqNum as Equals, so equal objects always hash alike. The hash changes
        /// when Save assigns an identity or Delete resets SeqNum, so an object should not sit in a
        /// hashed collection across those calls.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion

    }
}
