/*
 * Maps one row of the BackXRef table to an object that loads, inserts, updates and deletes itself
 * through SqlCommand objects from DbLogon. The row pairs a PriceListSeqNum with a BackingSeqNum
 * and carries a Using flag. Every load goes through Init, which fills both the public properties
 * and a parallel set of private cached fields. Save compares the two sets to build an UPDATE of
 * only the changed columns, then calls Refresh so both sets match the stored row again. A SeqNum
 * of 0 marks an unsaved instance; it decides whether Save inserts or updates, and Delete sets it
 * back to 0. The custom section adds a per-price-list listing, an in-memory delete flag, and
 * existence and duplicate checks that run their own COUNT queries.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Row model for BackXRef whose identity, equality and hash code all rest on SeqNum.
    /// </summary>
    public class BackXRef : AbstractModel
    {
        /// <summary>
        /// Shared logger; every catch block in this class writes its exception here before turning
        /// it into a null, false, empty or error result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BackXRef).FullName);

        #region STATICS

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "BackXRef";

        /// <summary>
        /// Column names of the BackXRef table, matching the bracketed names spelled out in
        /// BASE_QUERY and the UPDATE and INSERT text.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
        public static readonly string CN_BackingSeqNum = "BackingSeqNum";
        public static readonly string CN_Using = "Using";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths of the audit user-name columns; the SQL in this class only reads those columns
        /// and never writes them.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals Init reads, from SeqNum at 0 to
        /// LastChangedDateTime at 7, so any added or moved column must be matched in Init.
        /// WITH(NOLOCK) reads without taking shared locks, so a read can see uncommitted changes.
        /// The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [BackXRef].[SeqNum],[BackXRef].[PriceListSeqNum],[BackXRef].[BackingSeqNum],[BackXRef].[Using],[BackXRef].[InsertedBy],[BackXRef].[InsertedDateTime],[BackXRef].[LastChangedBy],[BackXRef].[LastChangedDateTime] FROM [dbo].[BackXRef] WITH(NOLOCK) ";

        #endregion STATICS

        #region CACHED FIELDS

        /// <summary>
        /// Values as last loaded or constructed. Save compares each editable property with its
        /// cached twin to pick the columns for the UPDATE, and ResetFromCached copies these values
        /// back over the properties. Only the constructors, Init and Delete write them.
        /// </summary>
        private int _seqNum;
        private int _priceListSeqNum;
        private int _backingSeqNum;
        private bool _using;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion CACHED FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// Default Constructor
        /// </summary>
        public BackXRef()
        {
            // Each line sets the property and its cached field together, so a fresh instance has
            // nothing pending to update. Its SeqNum of 0 makes ExistsInDatabase false.
            SeqNum = this._seqNum = 0;
            PriceListSeqNum = this._priceListSeqNum = 0;
            BackingSeqNum = this._backingSeqNum = 0;
            Using = this._using = false;
            InsertedBy = this._insertedBy = "";
            InsertedDateTime = this._insertedDateTime = null;
            LastChangedBy = this._lastChangedBy = "";
            LastChangedDateTime = this._lastChangedDateTime = null;

            // This call passes true; the copy and reader constructors run this constructor first
            // and then call AddOnInit a second time with false.
            AddOnInit(isDefaultConstructor: true);
        }

        /// <summary>
        /// Construct from a BackXRef
        /// </summary>
        /// <param name="backxref">The BackXRef to base the new instance on</param>
        /// <param name="clearPrimaryKey">True - new instance will not have valid primary key, False - new instance WILL have identical primary to BackXRef passed in</param>
        public BackXRef(BackXRef backxref, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (null != backxref)
            {
                // With the default clearPrimaryKey true, SeqNum stays 0, so Save on the copy
                // inserts a new row. With false, the copy targets the same row, and because its
                // cached fields equal the copied values it has no pending changes. It also keeps
                // the source's LastChangedDateTime for the concurrency check.
                if (clearPrimaryKey == false) { SeqNum = this._seqNum = backxref.SeqNum; }
                PriceListSeqNum = this._priceListSeqNum = backxref.PriceListSeqNum;
                BackingSeqNum = this._backingSeqNum = backxref.BackingSeqNum;
                Using = this._using = backxref.Using;
                InsertedBy = this._insertedBy = backxref.InsertedBy;
                InsertedDateTime = this._insertedDateTime = backxref.InsertedDateTime;
                LastChangedBy = this._lastChangedBy = backxref.LastChangedBy;
                LastChangedDateTime = this._lastChangedDateTime = backxref.LastChangedDateTime;
                AddOnInit(isDefaultConstructor: false);
            }
        }

        /// <summary>
        /// Construct from datareader row
        /// </summary>
        /// <param name="rs">Datareader row to base new instance on</param>
        internal BackXRef(SqlDataReader rs)
            : this()
        {
            // Init reads the reader's current row, so the caller must already have called Read and
            // got true.
            Init(rs);
            AddOnInit(isDefaultConstructor: false);
        }

        /// <summary>
        /// Assigns local varaiables from a datareader row
        /// </summary>
        /// <remarks>
        /// DOES NOT CHECK EOF!!!!!!!
        /// </remarks>
        /// <param name="rs">Database Row to pull data from</param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals follow BASE_QUERY, so any reader passed here must come from a query with
            // that same column list in that order.
            SeqNum = this._seqNum = rs.GetInt32(0);
            PriceListSeqNum = this._priceListSeqNum = rs.GetInt32(1);
            BackingSeqNum = this._backingSeqNum = rs.GetInt32(2);
            // The Using column is read as a byte and turned into a bool by Utilities.ConvertType,
            // with false passed as its second argument.
            Using = this._using = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            // Audit strings pass through Utilities.EvalStringIgnoreTab, and the two dates come
            // through SqlHelper.GetNullableDate into DateTime? fields.
            InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Copy non-default fields from specified instance to this instance
        /// </summary>
        /// <param name="backxref">The Model to copy fields from</param>
        public void Merge(BackXRef backxref)
        {
            // Only the properties change, not the cached fields, so after a merge Save treats
            // every differing editable column as dirty and writes it. SeqNum is never copied, so
            // the merge keeps this instance's row. AddOnInit(false) runs even when the source is
            // null, which clears FlagForDelete.
            if (null != backxref)
            {
                PriceListSeqNum = backxref.PriceListSeqNum;
                BackingSeqNum = backxref.BackingSeqNum;
                Using = backxref.Using;
                // Audit values are copied as well, but Save never writes audit columns. The
                // LastChangedDateTime taken from the source becomes the value that the UPDATE's
                // concurrency condition compares against.
                InsertedBy = backxref.InsertedBy;
                InsertedDateTime = backxref.InsertedDateTime;
                LastChangedBy = backxref.LastChangedBy;
                LastChangedDateTime = backxref.LastChangedDateTime;
            }
            AddOnInit(isDefaultConstructor: false);
        }

        #endregion CONSTRUCTORS

        #region MODEL PROPERTIES

        /// <summary>
        /// SeqNum is the identity key; its setter is internal, and Save assigns it from the
        /// inserted row's identity.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int PriceListSeqNum { get; set; }
        public int BackingSeqNum { get; set; }
        public bool Using { get; set; }
        /// <summary>
        /// The audit properties have internal setters and get their values from Init, the copy
        /// constructor or Merge, never from a caller outside the assembly.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A SeqNum of 0 means not yet stored. For example, new BackXRef() has SeqNum 0, so
        /// ExistsInDatabase is false and IsInsert is true. After an insert returns identity 57,
        /// SeqNum is 57 and both flags flip.
        /// </summary>
        public override bool ExistsInDatabase { get { return (0 != SeqNum); } }

        public override bool IsInsert { get { return !(this.ExistsInDatabase); } }

        /// <summary>
        /// Identifies the row by its key, so an unsaved instance reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return BackXRef.TABLE; } }

        #endregion MODEL PROPERTIES

        #region INSTANCE FUNCTIONS

        /// <summary>
        /// Uses the update branch when SeqNum is nonzero and the insert branch otherwise. Each
        /// branch creates the result list, calls PreSave, validates unless skipValidation is true,
        /// and only when the list holds no error writes to the database and calls PostSave.
        /// PostSave runs whenever that check passes, even if the statement itself reported an
        /// error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList list = null; ;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        list = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!list.IsError)
                        {
                            // first decides whether a comma goes before each SET item, and
                            // dirtyFlag records whether any column changed. For example, if only
                            // BackingSeqNum and Using differ from their cached values, the text
                            // becomes UPDATE [dbo].[BackXRef] SET
                            // [BackingSeqNum]=@BackingSeqNum,[Using]=@Using followed by the WHERE
                            // clause.
                            bool first = true;
                            bool dirtyFlag = false;
                            cmd.CommandText = "UPDATE [dbo].[BackXRef] SET ";

                            // Only PriceListSeqNum, BackingSeqNum and Using can be updated here;
                            // SeqNum and the audit columns never enter the SET list.
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                cmd.CommandText += ((first == false) ? "," : "") + "[PriceListSeqNum]=@PriceListSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                                dirtyFlag = true;
                                first = false;
                            }
                            if (BackingSeqNum != _backingSeqNum)
                            {
                                cmd.CommandText += ((first == false) ? "," : "") + "[BackingSeqNum]=@BackingSeqNum";
                                SqlHelper.AddWithValue(cmd, "@BackingSeqNum", BackingSeqNum);
                                dirtyFlag = true;
                                first = false;
                            }
                            if (Using != _using)
                            {
                                cmd.CommandText += ((first == false) ? "," : "") + "[Using]=@Using";
                                SqlHelper.AddWithValue(cmd, "@Using", Using);
                                dirtyFlag = true;
                                first = false;
                            }

                            // The row must match both the key and the LastChangedDateTime this
                            // instance loaded, so a row whose timestamp has changed since it was
                            // read is not updated. The leading space keeps the clause apart from
                            // the last SET item.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL equality never matches NULL, so a null timestamp is tested with
                            // IS NULL instead of a parameter.
                            if (null == LastChangedDateTime)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // When no column changed, the statement and its empty SET list are
                            // never executed, no Save result is added and no refresh happens, but
                            // PostSave still runs.
                            if (dirtyFlag)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                list.AddResult("Save", sqlResponse);
                                // On success Refresh reloads the row, resetting the cached fields
                                // and picking up the stored audit values, so an immediate second
                                // Save has nothing to write.
                                if (!sqlResponse.IsError)
                                {
                                    //----------------
                                    // REFRESH
                                    //----------------
                                    Refresh();
                                }
                            }
                            PostSave(list, skipValidation);
                        }
                    }
                    else
                    {
                        list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!list.IsError)
                        {
                            // The insert supplies only the three editable columns; SeqNum is the
                            // identity, and this statement does not supply the audit columns.
                            cmd.CommandText = "INSERT INTO [dbo].[BackXRef] ([PriceListSeqNum],[BackingSeqNum],[Using]) VALUES (@PriceListSeqNum,@BackingSeqNum,@Using)";

                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@BackingSeqNum", BackingSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Using", Using);
                            // The response carries any error for the result list and, on success,
                            // the new identity in sqlResponse.Identity.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            list.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must be set before Refresh, which selects by SeqNum. This
                                // also makes ExistsInDatabase true, so a later Save updates. If
                                // Refresh then fails, the cached fields still hold the constructor
                                // values, so a later Save would list the editable columns as
                                // changed.
                                SeqNum = sqlResponse.Identity;
                                //----------------
                                // REFRESH
                                //----------------
                                Refresh();
                            }
                            PostSave(list, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the connection, PreSave, validation or the SQL call,
                // is logged and recorded in the result list instead of being thrown.
                LOG.Error(ex);
                // If the exception is thrown before a branch creates the list, list is still null
                // here, so one is created for the intended operation.
                if (null == list)
                {
                    list = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                list.AddResult("Save", ex);
            }
            return list;
        }

        /// <summary>
        /// Reloads this instance through Init from the row with the current SeqNum, so the
        /// properties and the cached fields both take the stored values. It returns false without
        /// calling Init when no row matches, as with SeqNum 0 or a deleted row, and it returns
        /// false when an exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BackXRef.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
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
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }

        #endregion INSTANCE FUNCTIONS

        #region STATIC FUNCTIONS

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query throws; the exception
        /// is only logged, so a caller cannot tell the two cases apart.
        /// </summary>
        public static BackXRef Get(int SeqNum)
        {
            BackXRef backxref = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BackXRef.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            backxref = new BackXRef(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                backxref = null;
            }
            return backxref;
        }

        /// <summary>
        /// SqlHelper.AddSqlInClause completes the literal WHERE with an IN test on SeqNum. With no
        /// ORDER BY, rows come back in the server's order rather than the order of the ids, and ids
        /// with no row are simply absent. Any exception yields an empty list.
        /// </summary>
        public static List<BackXRef> Get(List<int> SeqNum)
        {
            List<BackXRef> backxrefs = new List<BackXRef>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BackXRef.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            backxrefs.Add(new BackXRef(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                backxrefs = new List<BackXRef>();
            }
            return backxrefs;
        }

        #endregion STATIC FUNCTIONS

        #region MISC

        /// <summary>
        /// Discards unsaved edits by copying every cached value, including SeqNum and the audit
        /// values, back over the properties; afterwards Save finds nothing to update.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = this._seqNum;
            PriceListSeqNum = this._priceListSeqNum;
            BackingSeqNum = this._backingSeqNum;
            Using = this._using;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
        }
        /// <summary>
        /// Validates unless skipValidation is true, and on a validation error runs no SQL.
        /// Otherwise it deletes by SeqNum, and PostDelete runs after the statement whether or not
        /// that statement reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        list.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!list.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[BackXRef] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        list.AddResult("Delete", sqlResponse);
                        PostDelete(list);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit values are reset in both properties and
                            // cache, so the instance counts as unsaved. PriceListSeqNum,
                            // BackingSeqNum and Using are kept, so a later Save would insert them
                            // as a new row.
                            SeqNum = this._seqNum = 0;
                            InsertedBy = this._insertedBy = "";
                            InsertedDateTime = this._insertedDateTime = null;
                            LastChangedBy = this._lastChangedBy = "";
                            LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list.AddResult("Delete", ex);
            }
            return list;
        }

        public override string ToString() { return "BackXRef"; }

        /// <summary>
        /// Two instances loaded from the same row are equal, and all unsaved instances, each with
        /// SeqNum 0, are equal to one another.
        /// </summary>
        public override bool Equals(object obj) { return ((null != obj) && (obj is BackXRef) && (((BackXRef)obj).SeqNum == this.SeqNum)); }

        /// <summary>
        /// Matches Equals by hashing only SeqNum, so every unsaved instance shares a hash code.
        /// </summary>
        public override int GetHashCode() { return SeqNum.GetHashCode(); }

        #endregion MISC

        #region CUSTOM CODE

        /// <summary>
        /// In-memory flag with no column behind it; no SQL in this class reads or writes it.
        /// </summary>
        public bool FlagForDelete { get; set; }

        /// <summary>
        /// Clears FlagForDelete on every non-default construction and on each Merge; the default
        /// constructor leaves it at its initial false.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            if (isDefaultConstructor == false)
            {
                FlagForDelete = false;
            }
        }

        /// <summary>
        /// Save and Delete validate through the BackXRefValidator built here around this instance.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new BackXRefValidator(this);
        }

        /// <summary>
        /// Loads every row for one price list, or an empty list when there are none. Unlike the Get
        /// overloads it has no catch block, so a database exception reaches the caller.
        /// </summary>
        public static List<BackXRef> List(int priceListSeqNum)
        {
            List<BackXRef> result = new List<BackXRef>();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BackXRef.BASE_QUERY + "WHERE [PriceListSeqNum]=@PSN";
                SqlHelper.AddWithValue(cmd, "@PSN", priceListSeqNum);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        result.Add(new BackXRef(rs));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks whether the named table holds a row with the given SeqNum, and returns false when
        /// it does not.
        /// </summary>
        internal bool ExistsInTable(string tableName, int seqNum)
        {
            bool result = false;
            // A table name cannot be sent as a SQL parameter, so it is concatenated into the
            // query. It is therefore first matched against a pattern that allows only word
            // characters, dots and square brackets. For example, "[dbo].[Backing]" passes, while
            // "Backing x" fails on the space and returns false without a query.
            if (string.IsNullOrEmpty(tableName) || !Regex.IsMatch(tableName, @"^[\w\.\[\]]+$"))
            {
                return result;
            }
            string query = "Select Count(*) From " + tableName + " with (NoLock)  WHERE [SeqNum]=@SN";
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = query;
                SqlHelper.AddWithValue(cmd, "@SN", seqNum);
                // Any count above zero means the row exists: a count of 1 gives true and 0 gives
                // false.
                int scalar = SqlHelper.ExecuteScalar<int>(cmd, 0);
                if (scalar > 0)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Applies only to unsaved instances. It counts stored rows with the same PriceListSeqNum
        /// and BackingSeqNum pair and returns true if there are any. For an instance that already
        /// exists it returns false without querying.
        /// </summary>
        internal bool IsDuplicate()
        {
            bool result = false;
            if (IsInsert)
            {
                string query = "Select Count(*) From BackXRef with (NoLock) WHERE [PriceListSeqNum]=@SN and [BackingSeqNum]=@BSN";
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = query;
                    SqlHelper.AddWithValue(cmd, "@SN", PriceListSeqNum);
                    SqlHelper.AddWithValue(cmd, "@BSN", BackingSeqNum);
                    int scalar = SqlHelper.ExecuteScalar<int>(cmd, 0);
                    if (scalar > 0)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        #endregion CUSTOM CODE
    }
}
