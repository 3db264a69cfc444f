/*
 * Maps one row of the TDesignConsultants table to an object, reads rows through the shared
 * BASE_QUERY select, and writes them back by insert, update or delete. Each column has a public
 * property and a private cached copy. The constructors, Init and Delete set both together, so the
 * cache holds the values last loaded, copied or cleared. Save compares properties with the cache
 * to build an UPDATE of only the changed columns, and the row must still carry the
 * LastChangedDateTime this object holds; after a successful write Refresh re-reads the row through
 * Init and resets the cache. Equality and hashing use only DesignConsultantID, where 0 marks a
 * record not yet stored.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Newtonsoft.Json;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary> 
    /// Generated 1/13/2024 9:29:36 PM
    /// </summary>
    public class TDesignConsultants : AbstractModel
    {
        //////////////////////////////////////////////////////////////
        #region Class Variables
        private static readonly Logger LOG = LogManager.GetLogger(typeof(TDesignConsultants).FullName);

        /// <summary>The database table name.</summary> 
        public static readonly string TABLE = "TDesignConsultants";

        /// <summary>TDesignConsultants.DesignConsultantID database name.</summary> 
        public static readonly string CN_DesignConsultantID = "DesignConsultantID";
        /// <summary>TDesignConsultants.DesignConsultant database name.</summary> 
        public static readonly string CN_DesignConsultant = "DesignConsultant";
        /// <summary>TDesignConsultants.Unused database name.</summary> 
        public static readonly string CN_Unused = "Unused";
        /// <summary>TDesignConsultants.InsertedBy database name.</summary> 
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>TDesignConsultants.InsertedDateTime database name.</summary> 
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>TDesignConsultants.LastChangedBy database name.</summary> 
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>TDesignConsultants.LastChangedDateTime database name.</summary> 
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>Character size of TDesignConsultants.DesignConsultant for database field.</summary> 
        public static readonly int DESIGNCONSULTANT_SIZE = 40;
        /// <summary>Character size of TDesignConsultants.InsertedBy for database field.</summary> 
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>Character size of TDesignConsultants.LastChangedBy for database field.</summary> 
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>The database select statement and table definition.</summary> 
        internal static string BASE_QUERY =
            "SELECT [TDesignConsultants].[DesignConsultantID],"
                + "[TDesignConsultants].[DesignConsultant],"
                + "[TDesignConsultants].[Unused],"
                + "[TDesignConsultants].[InsertedBy],"
                + "[TDesignConsultants].[InsertedDateTime],"
                + "[TDesignConsultants].[LastChangedBy],"
                + "[TDesignConsultants].[LastChangedDateTime] FROM [dbo].[TDesignConsultants] WITH(NOLOCK) ";

        #endregion

        //////////////////////////////////////////////////////////////
        #region Instance Variables
        private int _designConsultantID = 0;
        /// <summary>
        /// The underscored fields cache the values as last loaded, copied or cleared; Save compares
        /// the public properties against them to choose the SET columns, and ResetFromCached copies
        /// them back over the properties.
        /// </summary>
        private string _designConsultant = "";
        private string _unused = "";
        private string _insertedBy = "";
        /// <summary>
        /// Null means no date is held; Init fills the dates through SqlHelper.GetNullableDate
        /// rather than a plain typed getter.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion


        //////////////////////////////////////////////////////////////
        #region Interface methods
        /// <summary>
        /// Generated 1/13/2024 9:29:36 PM
        /// </summary>
        public TDesignConsultants()
        {
            // Property and cache are set together so a fresh object shows no pending change, and
            // an ID of 0 makes ExistsInDatabase false, so a first Save inserts.
            DesignConsultantID = _designConsultantID = 0;
            DesignConsultant = _designConsultant = "";
            Unused = _unused = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Only this constructor passes true; the copy and reader constructors run this one
            // first through this(), then call AddOnInit(false) after their own assignments, so
            // AddOnInit runs twice for them.
            AddOnInit(true);
        }

        /// <summary>
        /// Generated 1/13/2024 9:29:36 PM
        /// </summary>
        public TDesignConsultants(TDesignConsultants tdesignconsultants, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place, and the second
            // AddOnInit(false) call is skipped.
            if (tdesignconsultants != null)
            {
                // With clearPrimaryKey true (the default) the ID stays 0, so Save inserts a new
                // row; passing false keeps the source ID, so Save updates the source's row
                // instead.
                if (!clearPrimaryKey)
                    DesignConsultantID = _designConsultantID = tdesignconsultants.DesignConsultantID;
                // Both property and cache take the source's current property values, not the
                // source's cache, so unsaved edits on the source become the copy's baseline and
                // Save does not see them as changes.
                DesignConsultant = _designConsultant = tdesignconsultants.DesignConsultant;
                Unused = _unused = tdesignconsultants.Unused;
                InsertedBy = _insertedBy = tdesignconsultants.InsertedBy;
                InsertedDateTime = _insertedDateTime = tdesignconsultants.InsertedDateTime;
                LastChangedBy = _lastChangedBy = tdesignconsultants.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = tdesignconsultants.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Generated 1/13/2024 9:29:36 PM
        /// </summary>
        internal TDesignConsultants(SqlDataReader rs)
           : this()
        {
            // Init expects the reader already positioned on a row by the caller's Read().
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Generated 1/13/2024 9:29:36 PM
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 6 follow the column order of BASE_QUERY; a column added or reordered
            // there must be matched here.
            DesignConsultantID = _designConsultantID = rs.GetInt32(0);
            DesignConsultant = _designConsultant = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Generated 1/13/2024 9:29:36 PM
        /// </summary>
        public void Merge(TDesignConsultants tdesignconsultants)
        {
            // Copies the editable and audit values but not the ID or the cache, so Save treats
            // every merged value that differs from this object's cache as a change to this
            // object's own row.
            if (tdesignconsultants != null)
            {
                DesignConsultant = tdesignconsultants.DesignConsultant;
                Unused = tdesignconsultants.Unused;
                InsertedBy = tdesignconsultants.InsertedBy;
                // The merged LastChangedDateTime becomes the value the UPDATE's WHERE clause must
                // match, so merging from a newer copy moves the concurrency check to that copy's
                // timestamp.
                InsertedDateTime = tdesignconsultants.InsertedDateTime;
                LastChangedBy = tdesignconsultants.LastChangedBy;
                LastChangedDateTime = tdesignconsultants.LastChangedDateTime;
            }
            // This call sits outside the null check and runs even when nothing was merged.
            AddOnInit(false);
        }
        #endregion

        //////////////////////////////////////////////////////////////
        #region Getters/Setters
        /// <summary>
        /// Get the value of the DesignConsultantID field
        /// <para>Data field name: TDesignConsultants.DesignConsultantID</para>
        /// </summary>
        public int DesignConsultantID { get; internal set; }

        /// <summary>
        /// Get/Set the value of the DesignConsultant field
        /// <para>Data field name: TDesignConsultants.DesignConsultant</para>
        /// </summary>
        public string DesignConsultant { get; set; }

        /// <summary>
        /// Get/Set the value of the Unused field
        /// <para>Data field name: TDesignConsultants.Unused</para>
        /// </summary>
        public string Unused { get; set; }

        /// <summary>
        /// Get the value of the InsertedBy field
        /// <para>Data field name: TDesignConsultants.InsertedBy</para>
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Get the value of the InsertedDateTime field
        /// <para>Data field name: TDesignConsultants.InsertedDateTime</para>
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Get the value of the LastChangedBy field
        /// <para>Data field name: TDesignConsultants.LastChangedBy</para>
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Get the value of the LastChangedDateTime field
        /// <para>Data field name: TDesignConsultants.LastChangedDateTime</para>
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        //////////////////////////////////////////////////////////////
        #region Model methods

        /// <summary>
        /// True if the record exists in the database.
        /// </summary>
        [JsonProperty]
        public override bool ExistsInDatabase
        {
            // The insert path sets the ID from the identity value the database returns, and a
            // successful Delete sets it back to 0.
            get { return (DesignConsultantID != 0); }
        }

        /// <summary>
        /// True if the record is not present in the database.
        /// </summary>
        [JsonProperty]
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Identify the specific instance. 
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Unsaved records report "0" here, because the ID is the only identity used.
                return DesignConsultantID.ToString();
            }
        }

        /// <summary>
        /// Identifies the data being represented (like "users").
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Saves the record. The save may be an insert or an update depending on the current state.
        /// May be overridden in derived classes to apply business specific rules.
        /// Logs and records any known errors, but still throws the exception to the caller.
        /// </summary>
        /// <param name="skipValidation">If true, bypass the Validator.</param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ret stays null until a branch is chosen, which is how the catch block knows whether
            // it must build its own list.
            OperationResponseList ret = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // ---------------------
                        // Update an existing record
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the change comparison, so
                        // property values it sets are both validated and written.
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // An error recorded by PreSave or by validation skips both the write and
                        // PostSave.
                        if (!ret.IsError)
                        {
                            #region Do Save/Insert
                            // first decides whether a comma goes before the next SET item.
                            bool first = true;  // use to track null case for first field
                            bool changed = false;

                            cmd.CommandText = "UPDATE [dbo].[TDesignConsultants] SET ";
                            // Example: if only Unused differs from the cache, the text becomes
                            // "UPDATE [dbo].[TDesignConsultants] SET [Unused]=@Unused WHERE
                            // [DesignConsultantID]=@DesignConsultantID AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            if (DesignConsultant != _designConsultant)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DesignConsultant]=@DesignConsultant";
                                // The parameter is typed VarChar with the 40-character column size
                                // from DESIGNCONSULTANT_SIZE.
                                SqlHelper.AddWithValue(cmd, "@DesignConsultant", SqlDbType.VarChar, DESIGNCONSULTANT_SIZE, EvalSqlString(false, true, DesignConsultant));
                                changed = true;
                                first = false;
                            }
                            // Only DesignConsultant and Unused can appear in SET; the Inserted and
                            // LastChanged audit columns are never written by this class and only
                            // come back through Refresh.
                            if (Unused != _unused)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
                                // Unused is sent as a one-character Char parameter.
                                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.Char, 1, EvalSqlString(false, true, Unused));
                                changed = true;
                                first = false;
                            }
                            // The key comes from the property, not from the cache.
                            cmd.CommandText += " WHERE [DesignConsultantID]=@DesignConsultantID ";
                            SqlHelper.AddWithValue(cmd, "@DesignConsultantID", DesignConsultantID);

                            // In SQL a comparison with NULL never matches, so a null timestamp
                            // needs IS NULL to select the row.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With nothing changed no statement runs, no "Save" result is added
                            // and Refresh is skipped, but PostSave still runs.
                            if (changed)
                            {
                                // 1 is passed as the expected affected-row count; a row whose ID
                                // or LastChangedDateTime no longer matches leaves zero rows
                                // updated.
                                SqlResponse sret = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", sret);
                                // Refresh reloads all columns, including the audit values, and
                                // resets the cache, so a second Save without edits finds nothing
                                // changed; its boolean result is not checked here.
                                if (!sret.IsError)
                                    Refresh();
                            }
                            #endregion
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        // ---------------------
                        // Insert a new record
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ret.IsError)
                        {
                            #region Do Save/Insert
                            // The insert supplies only DesignConsultant and Unused; the key and
                            // the audit columns are read back afterwards through Refresh.
                            cmd.CommandText =
                                "INSERT INTO [dbo].[TDesignConsultants] ([DesignConsultant],[Unused]) VALUES (@DesignConsultant,@Unused)";
                            SqlHelper.AddWithValue(cmd, "@DesignConsultant", SqlDbType.VarChar, DESIGNCONSULTANT_SIZE, EvalSqlString(false, true, DesignConsultant));
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.Char, 1, EvalSqlString(false, true, Unused));
                            SqlResponse sret = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", sret);
                            if (!sret.IsError)
                            {
                                // The ID must be set before Refresh, which selects by the property
                                // value; only the property is set here, and the cache gets the new
                                // key when Refresh runs Init.
                                DesignConsultantID = sret.Identity;
                                Refresh();
                            }
                            #endregion
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and stored in the returned list instead of being
                // rethrown, so callers learn of failures only by inspecting the result.
                LOG.Error(ex);
                // If the exception is thrown before ret is assigned, for example while opening the
                // command, a list is created here to carry it.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }
            return ret;
        }

        /// <summary>
        /// Load the values from the database.
        /// May be overridden in derived classes to apply business specific rules.
        /// </summary>
        /// <returns>True if the refresh occurred</returns>
        public override bool Refresh()
        {
            // Returns true only when a row was found and loaded.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The row is selected by the current property ID, not by the cached one.
                    cmd.CommandText = BASE_QUERY + "WHERE [DesignConsultantID]=@DesignConsultantID";
                    SqlHelper.AddWithValue(cmd, "@DesignConsultantID", DesignConsultantID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, every property and cached value is left as it was
                        // and false is returned.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure returns the same false as a missing row, so callers cannot tell the
                // two apart from the result.
                LOG.Error(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Gets the specified instance.
        /// May return a null if the record does not exist.
        /// </summary>
        public static TDesignConsultants Get(int DesignConsultantID)
        {
            TDesignConsultants ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The same select as Refresh, but the row goes into a new object through the
                    // reader constructor.
                    cmd.CommandText = BASE_QUERY + "WHERE [DesignConsultantID]=@DesignConsultantID";
                    SqlHelper.AddWithValue(cmd, "@DesignConsultantID", DesignConsultantID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new TDesignConsultants(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Null is returned both when no row matches and when the query fails.
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Get the list of model objects with the given ID.
        /// Will always return a list of model objects, but it will be empty if the object are not found.
        /// </summary>
        public static List<TDesignConsultants> Get(List<int> DesignConsultantID)
        {
            // Each row found gives one object; IDs with no row are left out, and the query has no
            // ORDER BY, so the list follows the database's row order.
            List<TDesignConsultants> ret = new List<TDesignConsultants>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The condition after WHERE is built by AddSqlInClause from the ID list.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[DesignConsultantID]", DesignConsultantID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new TDesignConsultants(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On failure, objects already read are discarded and an empty list is returned,
                // the same result as no match.
                ret = new List<TDesignConsultants>();
            }
            return ret;
        }

        /// <summary>
        /// Discards unsaved property edits, including the key, and returns to the last loaded,
        /// copied or cleared values.
        /// </summary>
        public void ResetFromCached()
        {
            DesignConsultantID = _designConsultantID;
            DesignConsultant = _designConsultant;
            Unused = _unused;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the record from the database.
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // ret is created before the try, so the catch block always has a list to add the
            // exception to.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Unlike Save, no pre-step runs here; validation is the only check before the
                    // DELETE.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[TDesignConsultants] WHERE [DesignConsultantID]=@DesignConsultantID";
                        SqlHelper.AddWithValue(cmd, "@DesignConsultantID", DesignConsultantID);
                        SqlResponse sret = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", sret);
                        // PostDelete runs whether or not the delete reported an error, but not
                        // after a validation error or an exception.
                        PostDelete(ret);
                        if (!sret.IsError)
                        {
                            // On success the key and audit values are cleared in both property and
                            // cache, while DesignConsultant and Unused are kept, so a later Save
                            // inserts a new row with those values.
                            DesignConsultantID = _designConsultantID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }
            return ret;
        }
        #endregion

        //////////////////////////////////////////////////////////////
        #region Overrides

        public override string ToString()
        {
            // Returns only the table name, never the key, so all instances print the same.
            return "TDesignConsultants";
        }

        /// <summary>
        /// Two objects are equal when their IDs match, so any two unsaved objects (both ID 0)
        /// compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null
                     && (obj is TDesignConsultants)
                     && (((TDesignConsultants)obj).DesignConsultantID == DesignConsultantID);
        }

        /// <summary>
        /// The hash follows the key, so it changes when an insert assigns an ID or a delete resets
        /// it to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return DesignConsultantID.GetHashCode();
        }
        #endregion
    }
}
