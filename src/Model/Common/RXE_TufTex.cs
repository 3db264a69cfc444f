/*
 * Maps one row of the RXE_TufTex table to an object and reads, inserts, updates and deletes it
 * through parameterised SQL. Each column has a public property holding the current value and a
 * private underscore field holding the value last read from the database or copied in. Save
 * compares the two so that an update only sets the columns that changed, and Refresh rewrites both
 * after a successful write. SeqNum is the identity key: zero means the row is not stored yet, so
 * Save inserts, and any other value makes Save update with a check on LastChangedDateTime.
 * Database failures are logged and come back as a response, false, null or an empty list instead
 * of being thrown.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model class for the RXE_TufTex table
    /// </summary>
    public class RXE_TufTex : AbstractModel
    {
        #region Static Variables

        /// <summary>
        /// Logger named after the full type name; every catch block in this class writes the
        /// exception here before turning it into a return value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_TufTex).FullName);

        #endregion

        #region Table Add Ons

        /// <summary>
        /// Table name used in every statement and returned by DefaultFriendlyName. It must stay
        /// declared above BASE_QUERY, because static initializers run in textual order and
        /// BASE_QUERY reads it; declared below, it would still be null there and the FROM clause
        /// would become [dbo].[].
        /// </summary>
        public static readonly string TABLE = nameof(RXE_TufTex);
        /// <summary>
        /// Column names as stored in the table; the SQL in this class writes them as literals, so
        /// renaming a column means changing both these constants and the statements.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_LoadAmt = "LoadAmt";
        public static readonly string CN_LoadType = "LoadType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Widths of the two char(100) audit columns that Init reads.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Cached Values

        /// <summary>
        /// Snapshot of the row as last loaded or copied. Save diffs the public properties against
        /// these fields to choose its SET columns, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        private double _loadAmt;
        private int _loadType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds an unsaved instance. SeqNum 0 makes ExistsInDatabase false, strings start empty
        /// and dates null, and each property equals its cached field, so a fresh object has no
        /// pending changes.
        /// </summary>
        public RXE_TufTex()
        {
            // ID Read/write
            this.SeqNum = _seqNum = 0;

            // Read/write
            this.LoadAmt = _loadAmt = 0;
            this.LoadType = _loadType = 0;

            // Read only
            this.InsertedBy = _insertedBy = this.InsertedBy = "";
            this.InsertedDateTime = _insertedDateTime = this.InsertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = this.LastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = this.LastChangedDateTime = null;

            // The other constructors chain here, so they reach AddOnInit with true first and then,
            // once they have loaded values, again with false.
            AddOnInit(true);
        }

        /// <summary> 
        /// Create a copy of the supplied model instance.
        /// </summary>
        public RXE_TufTex(RXE_TufTex rxe_tuftex, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from the chained constructor in place.
            if (rxe_tuftex != null)
            {
                // By default SeqNum stays 0, so the copy counts as new and its first Save inserts
                // a separate row. With clearPrimaryKey false, a copy of row 42 keeps SeqNum 42 and
                // Save updates row 42.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = rxe_tuftex.SeqNum;
                }
                // Cached fields receive the source's current property values too, so the copy
                // starts with nothing pending and a later update sends only columns edited after
                // the copy.
                LoadAmt = _loadAmt = rxe_tuftex.LoadAmt;
                LoadType = _loadType = rxe_tuftex.LoadType;
                InsertedBy = _insertedBy = rxe_tuftex.InsertedBy;
                InsertedDateTime = _insertedDateTime = rxe_tuftex.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rxe_tuftex.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rxe_tuftex.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row; the caller must already have had Read
        /// return true, as both Get overloads do.
        /// </summary>
        internal RXE_TufTex(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so positions 0 to 6 must match the select list in BASE_QUERY. Each
        /// value goes into both the property and its cached field, which discards unsaved edits and
        /// resets change tracking. GetString throws on a database NULL, so InsertedBy and
        /// LastChangedBy must be non-null in the row, while the two dates go through
        /// GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // ID Read/write
            SeqNum = _seqNum = rs.GetInt32(0);

            // Read/write
            LoadAmt = _loadAmt = rs.GetDouble(1);
            LoadType = _loadType = rs.GetInt32(2);

            // Read only
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3)); // char(100)
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5)); // char(100)
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);

        }

        #endregion

        #region Merging

        /// <summary>
        /// Merge the non-ID non-read-only properties with passed instance
        /// </summary>
        public void Merge(RXE_TufTex rxe_tuftex)
        {
            // Only properties change here, not cached fields, so a later Save sees a differing
            // LoadAmt or LoadType and writes it.
            if (rxe_tuftex != null)
            {
				// ID is immutable

                LoadAmt = rxe_tuftex.LoadAmt;
                LoadType = rxe_tuftex.LoadType;

                // Read only
                InsertedBy = rxe_tuftex.InsertedBy;
                // The copied LastChangedDateTime becomes the value that the update's concurrency
                // check in Save compares against.
                InsertedDateTime = rxe_tuftex.InsertedDateTime;
                LastChangedBy = rxe_tuftex.LastChangedBy;
                LastChangedDateTime = rxe_tuftex.LastChangedDateTime;

            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        #endregion

        #region Instance Data Members

        /// <summary>
        /// Identity key. Only this assembly can set it, and Save sets it from the identity the
        /// insert returns.
        /// </summary>
        public int SeqNum { get; internal set; }

        public double LoadAmt { get; set; }

        public int LoadType { get; set; }

        /// <summary>
        /// The audit properties are never written by Save; their values arrive only through Init,
        /// the copy constructor or Merge.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region Property Indicator/Status Methods

        public override bool ExistsInDatabase
        {
            get
            {
                // Zero marks a row not yet stored. Delete sets SeqNum back to zero, so a deleted
                // instance saves as a new row.
                return this.SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        #endregion

        #region Default Identifiers

        /// <summary>
        /// Something short that the User can use to identify a specific record in the table (which may be used in association with the default Friendly Name, if any).
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string result = "";
                // Gives "0" for an unsaved instance.
                result = SeqNum.ToString();
                return result;
            }
        }

        /// <summary>
        /// Something short like "User", "Order", "Invoice", "Item"
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Same text as TABLE.
                return TABLE;
            }
        }

        #endregion

        #region CRUD Methods

        /// <summary>
        /// Picks update or insert from ExistsInDatabase, runs PreSave, then validation unless
        /// skipped, and issues SQL only if the response shows no error by then. PostSave runs on
        /// every path that gets past that check, including an update with nothing to change.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator v = null;
            try
            {
                // The command comes from DbLogon and is disposed when the block ends, after the
                // statement has run.
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);

                        // VALIDATION
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            response.Validation = v.Validate(ModelOperation.Update);
                        }
                        // If the response already reports an error here, from validation or from
                        // PreSave, no SQL runs and PostSave is skipped.
                        if (!response.IsError)
                        {
                            // first decides whether a comma precedes the next SET item; anyUpdates
                            // stays false when no property differs from its cached value.
                            bool first = true;
                            bool anyUpdates = false;
                            cmd.CommandText = "UPDATE [dbo].["+TABLE+"] SET ";

                            // LoadAmt
                            if (this.LoadAmt != _loadAmt)
                            {
                                // The double comparison is exact, so any difference from the
                                // loaded value, however small, puts the column in the SET list.
                                cmd.CommandText += (first ? "" : ",") + "[LoadAmt]=@LoadAmt";
                                cmd.AddWithValue("@LoadAmt", this.LoadAmt);
                                anyUpdates = true;
                                first = false;
                            }

                            // LoadType
                            if (this.LoadType != _loadType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LoadType]=@LoadType";
                                cmd.AddWithValue("@LoadType", this.LoadType);
                                anyUpdates = true;
                                first = false;
                            }

                            // Where
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key parameter is added even when nothing changed, because the
                            // WHERE text is always built before anyUpdates is checked.
                            cmd.AddWithValue("@SeqNum", this.SeqNum);

                            // Check LastChangedDateTime in where clause to determine whether it changed from underneath us...
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                // Matching the LastChangedDateTime read with the row makes the
                                // WHERE find nothing if another writer has changed it since. NULL
                                // never equals anything in SQL, hence the separate IS NULL form.
                                // With only LoadAmt changed and no timestamp, the text becomes
                                // UPDATE [dbo].[RXE_TufTex] SET [LoadAmt]=@LoadAmt WHERE
                                // [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed columns the SET list would be empty, so the
                            // statement is never executed and no Save result is added.
                            if (anyUpdates)
                            {
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", res);
                                if (!res.IsError)
                                {
                                    // Reloads properties and cache, so the next Save sees no
                                    // pending change; the boolean result is not checked.
                                    Refresh();
                                }   
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);

                        // VALIDATION
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            response.Validation = v.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Only LoadAmt and LoadType are inserted. SeqNum comes from the
                            // identity, and the columns not listed are left to the database and
                            // read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] (" +
                                                "[LoadAmt]" +
                                                ",[LoadType]" +
                                            ") VALUES (" +
                                                "@LoadAmt" +
                                                ",@LoadType" +
                                            ")";
                            cmd.AddWithValue("@LoadAmt", this.LoadAmt);
                            cmd.AddWithValue("@LoadType", this.LoadType);
                            SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Update this instance with the auto created values
                                this.SeqNum = res.Identity;

                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); response.AddResult("Save", e); }
            // response is created inside the try, so an exception before that point left it null,
            // and the catch built one, choosing Update or Insert from ExistsInDatabase.
            return response;
        }
        /// <summary>
        /// Refresh this instance from the database (by full primary key)
        /// </summary>
        public override bool Refresh()
        {
            // Returns false when no row has this SeqNum, including SeqNum 0, and when the query
            // throws; either way the instance keeps its current values.
            bool result = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); result = false; }
            return result;
        }
        /// <summary>
        /// Get an instance from the DB by full primary key
        /// </summary>
        public static RXE_TufTex Get(int SeqNum)
        {
            // Null means either that no row matched or that an exception was logged; callers
            // cannot tell which.
            RXE_TufTex result = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new RXE_TufTex(rs);
                        }
                        else
                        {
                            result = null;
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); result = null; }
            return result;
        }
        public static List<RXE_TufTex> Get(List<int> SeqNum)
        {
            // The list is filled in whatever order the database returns the rows, since BASE_QUERY
            // has no ORDER BY, and ids with no row are simply absent.
            List<RXE_TufTex> result = new List<RXE_TufTex>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Appends the condition on [SeqNum] for the given ids after the WHERE already
                    // in the text.
                    cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new RXE_TufTex(rs));
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); result = new List<RXE_TufTex>(); }
            // Any exception replaces the list with an empty one, so rows read before the failure
            // are dropped.
            return result;
        }

        /// <summary>
        /// Redo this model instance with cached values from the database 
        /// </summary>
        public void ResetFromCached ()
        {
            // Discards edits made since the last load or copy, including those from Merge. After a
            // Delete it restores the zeroed key and cleared audit values, but LoadAmt and LoadType
            // as last loaded.
            SeqNum = _seqNum;
            LoadAmt = _loadAmt;
            LoadType = _loadType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum. PostDelete runs whenever the SQL ran, even if it reported an error,
        /// and before the instance is cleared.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator v = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // VALIDATION
                    if (!skipValidation)
                    {
                        v = GetDataValidator();
                        response.Validation = v.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", this.SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", res);
                        PostDelete(response);
                        if (!res.IsError)
                        {
                            // On success the key and audit values are reset, so ExistsInDatabase
                            // turns false. LoadAmt and LoadType and their cached values are kept,
                            // so saving again inserts a new row with them.
                            SeqNum = _seqNum = 0;
                            _insertedBy = this.InsertedBy = "";
                            _insertedDateTime = this.InsertedDateTime = null;
                            _lastChangedBy = this.LastChangedBy = "";
                            _lastChangedDateTime = this.LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e) { LOG.Error(e); response.AddResult("Delete", e); }
            return response;
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// The select list order is the ordinal contract with Init, and the trailing space lets
        /// callers append WHERE directly. WITH(NOLOCK) reads without shared locks, so results can
        /// include uncommitted changes from other transactions.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
                "[RXE_TufTex].[SeqNum]" +
                ",[RXE_TufTex].[LoadAmt]" +
                ",[RXE_TufTex].[LoadType]" +
                ",[RXE_TufTex].[InsertedBy]" +
                ",[RXE_TufTex].[InsertedDateTime]" +
                ",[RXE_TufTex].[LastChangedBy]" +
                ",[RXE_TufTex].[LastChangedDateTime] " +
            "FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";

        public override string ToString()
        {
            // Returns only the type name, not row data.
            return nameof(RXE_TufTex);
        }

        public override bool Equals(object obj)
        {
            // Equality uses SeqNum alone, so two unsaved instances, both 0, are equal.
            return (obj != null && obj is RXE_TufTex && ((RXE_TufTex)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals. The hash changes when Save assigns the identity or Delete resets it,
            // so an instance held in a hashed collection across those calls sits under its old
            // hash.
            return this.SeqNum.GetHashCode();
        }

        #endregion

    }
}
