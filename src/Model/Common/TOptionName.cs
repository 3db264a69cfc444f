/*
 * Maps one row of the dbo TOptionName table to an object and reads, inserts, updates and deletes
 * that row with parameterized SQL. Each instance pairs public properties holding current values
 * with private underscore fields holding the values last loaded or initialized. Save diffs the two
 * to update only changed columns, and ResetFromCached restores the properties from the fields.
 * BASE_QUERY feeds both Get overloads and Refresh, and Init reads its columns by position. An id
 * of zero means no stored row, so Save inserts, takes the new identity and reloads; a non-zero id
 * updates in place. Database failures inside Save, Delete, Refresh and Get are caught, logged, and
 * surfaced as an OperationResponseList, null, false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Common
{

    /// <summary>
    /// TOptionName Data Model
    /// </summary>
    public class TOptionName : AbstractModel
    {
        #region Member Data
        // Logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(TOptionName).FullName);

        // Table/Column Definition
        public static readonly string TABLE = "TOptionName";
        /// <summary>
        /// Column names used in the SQL text below; BASE_QUERY selects them in the same order that
        /// Init reads by ordinal.
        /// </summary>
        public static readonly string CN_TOptionNameId = "TOptionNameId";
        public static readonly string CN_Option = "Option";
        public static readonly string CN_UnusedString = "UnusedString";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Size of the VarChar parameter for Option, used by both the insert and the update so they
        /// send the value alike.
        /// </summary>
        public static readonly int OPTION_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        // Internal Member Data
        private int _tOptionNameId;
        /// <summary>
        /// Baseline values from the last load or initialization. Save compares each property with
        /// its field to find changed columns, and ResetFromCached copies these values back over the
        /// properties.
        /// </summary>
        private string _option;
        private string _unusedString;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion // Member Data

        #region Constructors
        /// <summary>
        /// Gives each property and its baseline field the same default, so a fresh object has no
        /// pending changes and, with id 0, counts as not stored; only this constructor passes true
        /// to AddOnInit.
        /// </summary>
        public TOptionName()
            : base()
        {
            TOptionNameId = _tOptionNameId = 0;
            Option = _option = "";
            UnusedString = _unusedString = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// By default the copy keeps id 0, so its Save inserts a new row holding the copied Option
        /// and UnusedString; clearPrimaryKey set to false keeps the source id, so Save updates that
        /// row instead. The baseline fields take the same values, so no changes are pending. A null
        /// source leaves the defaults from the chained constructor.
        /// </summary>
        public TOptionName(TOptionName toptionname, bool clearPrimaryKey = true)
            : this()
        { 
            if( toptionname != null )
            {
                if (!clearPrimaryKey) TOptionNameId = _tOptionNameId = toptionname.TOptionNameId;
                Option = _option = toptionname.Option;
                UnusedString = _unusedString = toptionname.UnusedString;
                InsertedBy = _insertedBy = toptionname.InsertedBy;
                InsertedDateTime = _insertedDateTime = toptionname.InsertedDateTime;
                LastChangedBy = _lastChangedBy = toptionname.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = toptionname.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads per row read; the reader must already sit on a row.
        /// </summary>
        internal TOptionName(SqlDataReader rs)
            : this()
        { 
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 6 must follow the column order of BASE_QUERY. Setting properties and
        /// baseline fields together makes the loaded values the reference for later change
        /// detection. Text columns go through GetString, so they are expected to be non-NULL, while
        /// the two date columns go through GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            TOptionNameId = _tOptionNameId = rs.GetInt32(0);
            Option = _option = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Merge
        /// </summary>
        /// <remarks>
        /// Used for edit operations
        /// </remarks>
        /// <param name="toptionname"></param>
        public void Merge(TOptionName toptionname)
        { 
            // Only the properties are assigned, so any value that differs from the loaded row is a
            // pending change for the next Save. The id stays as it is, so this object still
            // targets its own row, and the copied LastChangedDateTime becomes the value the
            // update's WHERE clause compares.
            if( toptionname != null )
            {
                Option = toptionname.Option;
                UnusedString = toptionname.UnusedString;
                InsertedBy = toptionname.InsertedBy;
                InsertedDateTime = toptionname.InsertedDateTime;
                LastChangedBy = toptionname.LastChangedBy;
                LastChangedDateTime = toptionname.LastChangedDateTime;
            }
            // Called even when the argument is null.
            AddOnInit(false);
        }
        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Zero means no stored row; it takes the identity after an insert and returns to zero
        /// after a successful delete.
        /// </summary>
        public int TOptionNameId { get; internal set; }

        public string Option { get; set; }

        public string UnusedString { get; set; }

        /// <summary>
        /// The audit properties have internal setters and are not written by Save; they are filled
        /// when Init reads the row.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Decides Save's branch: id 0 inserts, while a non-zero id such as 7 updates row 7.
        /// </summary>
        public override bool ExistsInDatabase { get { return TOptionNameId != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }
        #endregion // Properties

        #region Friendly
        /// <summary>
        /// Returns the id as text, so an unsaved object yields "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string identity = string.Empty;
                identity = TOptionNameId.ToString();
                return identity;
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        #endregion // Friendly

        #region Save
        /// <summary>
        /// Selects update or insert from ExistsInDatabase, calls PreSave, validates unless
        /// skipValidation is set, and only if no error is recorded builds and executes the SQL and
        /// then calls PostSave. When validation fails the list is returned with no database access
        /// and no PostSave call.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operations = null;
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operations  = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        
                        PreSave(operations, skipValidation);
                                    
                        if( !skipValidation )
                        {
                            validator = GetDataValidator();
                            operations.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if( !operations.IsError ) 
                        {
                            // first decides whether a comma precedes the next assignment and
                            // changed notes whether anything differs. Example: loaded Option "X"
                            // and UnusedString "Y", with only UnusedString set to "Z", gives SET
                            // [UnusedString]=@UnusedString; with both changed it gives SET
                            // [Option]=@Option,[UnusedString]=@UnusedString.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[TOptionName] SET ";

                            if (Option != _option) { cmd.CommandText += ((first ? "" : ",") + "[Option]=@Option"); SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option)); changed=true; first = false; }
                            // UnusedString travels as a one-character Char parameter here and in
                            // the insert.
                            if (UnusedString != _unusedString) { cmd.CommandText += ((first ? "" : ",") + "[UnusedString]=@UnusedString"); SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString)); changed=true; first = false; }

                            // Including the held LastChangedDateTime in the match means the update
                            // applies only while the stored timestamp still equals what this
                            // object loaded. Because equality with NULL is never true in SQL, a
                            // missing timestamp needs the IS NULL form.
                            cmd.CommandText += " WHERE [TOptionNameId]=@TOptionNameId ";
                            SqlHelper.AddWithValue(cmd, "@TOptionNameId", TOptionNameId);
                            if( LastChangedDateTime == null ) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed the statement, whose SET list would be empty,
                            // is skipped and no Save result is recorded, yet PostSave still runs.
                            if (changed) 
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operations.AddResult("Save", response);

                                if (!response.IsError) 
                                {
						            // Reloads the row so the baseline fields, audit values and
						            // LastChangedDateTime reflect the database, which the next
						            // update's timestamp match depends on. The boolean result is
						            // ignored here.
						            Refresh();
                                }
                            }

                            PostSave(operations, skipValidation);
                        }
                    }
                    else
                    {
                        operations  = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        
                        PreSave(operations, skipValidation);

                        if( !skipValidation ) 
                        {
                            validator = GetDataValidator();
                            operations.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if( !operations.IsError ) 
                        {
                            // Option is a reserved word in T-SQL, so the column is bracketed. Only
                            // Option and UnusedString are supplied; the id and audit columns come
                            // from the database and are read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[TOptionName] ([Option],[UnusedString]) VALUES (@Option,@UnusedString)";
                            SqlHelper.AddWithValue(cmd, "@Option", SqlDbType.VarChar, OPTION_SIZE, EvalSqlString(false, true, Option));
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operations.AddResult("Save", response);

                            if (!response.IsError)
                            {
					            // The identity has to be set before Refresh, which finds the row
					            // by TOptionNameId; it also turns ExistsInDatabase true so later
					            // saves update.
					            TOptionNameId = response.Identity;
						        Refresh();
                            }

                            PostSave(operations, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // operations is still null if the exception occurred before either branch built
                // it, for example while obtaining the command; the operation kind then follows the
                // current id.
                if (operations == null) operations = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operations.AddResult("Save", ex);
            }

            return operations;
        }
        #endregion // Save

        #region Refresh
        /// <summary>
        /// Re-reads the row for the current id through Init, replacing properties and baseline
        /// fields. Returns false if no row matches, as with id 0, or if the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool successful = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TOptionNameId]=@TOptionNameId";
                    SqlHelper.AddWithValue(cmd, "@TOptionNameId", TOptionNameId);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            successful = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                successful = false;
            }

            return successful;
        }
        #endregion // Refresh

        #region Get
        /// <summary>
        /// The trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) reads
        /// without shared locks, so the result can contain uncommitted changes from other
        /// transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [TOptionName].[TOptionNameId],[TOptionName].[Option],[TOptionName].[UnusedString],[TOptionName].[InsertedBy],[TOptionName].[InsertedDateTime],[TOptionName].[LastChangedBy],[TOptionName].[LastChangedDateTime] FROM [dbo].[TOptionName] WITH(NOLOCK) ";

        /// <summary>
        /// Get returns an initialized TOptionName object for the provided TOptionNameId
        /// </summary>
        /// <remarks>
        /// Returns null if not found or error
        /// </remarks>
        /// <param name="TOptionNameId"></param>
        /// <returns></returns>
        public static TOptionName Get(int TOptionNameId)
        {
            TOptionName toptionname = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TOptionNameId]=@TOptionNameId";
                    SqlHelper.AddWithValue(cmd, "@TOptionNameId", TOptionNameId);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first returned row is used.
                        if (rs.Read())
                        {
                            toptionname = new TOptionName(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                toptionname = null;
            }

            return toptionname;
        }

        /// <summary>
        /// Get returns a List of initialized TOptionName objects for the provided list of TOptionNameId
        /// </summary>
        /// <remarks>
        /// Returns empty list if not found or error
        /// </remarks>
        /// <param name="TOptionNameId"></param>
        /// <returns></returns>
        public static List<TOptionName> Get(List<int> TOptionNameId)
        {
            List<TOptionName> TOptionNameList = new List<TOptionName>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The text ends at WHERE, and AddSqlInClause supplies the condition for the id
                    // list. Results follow reader order, not the order of the input list, and ids
                    // with no row are missing from the result.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[TOptionNameId]", TOptionNameId, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            TOptionNameList.Add(new TOptionName(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any rows read before a failure are dropped, so callers receive either every
                // matching row or an empty list.
                TOptionNameList = new List<TOptionName>();
            }

            return TOptionNameList;
        }
        #endregion // Get

        #region Save/Reset Cached
        /// <summary>
        /// Throws away pending edits by copying each baseline field, including the id, back to its
        /// property; after a successful Save this returns to the values Refresh last loaded.
        /// </summary>
        public void ResetFromCached()
        {
            TOptionNameId = _tOptionNameId;
            Option = _option;
            UnusedString = _unusedString;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion // Save/Reset Cached

        #region Delete
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Built before the try so the catch can always record the exception on it.
            OperationResponseList operations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation) 
                    {
                        validator = GetDataValidator();
                        operations.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operations.IsError) 
                    {
                        // Matches on the id only, without the LastChangedDateTime condition that
                        // Save's update applies.
                        cmd.CommandText = "DELETE FROM [dbo].[TOptionName] WHERE [TOptionNameId]=@TOptionNameId";
                        SqlHelper.AddWithValue(cmd, "@TOptionNameId", TOptionNameId);

                        // Execute
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operations.AddResult("Delete", response);

                        // Called regardless of the delete's outcome and before the fields are
                        // cleared, so it still observes the old id.
                        PostDelete(operations);

                        if (!response.IsError) 
                        {
                            // Clears the id and audit values while keeping Option and
                            // UnusedString; since ExistsInDatabase is then false, a later Save
                            // would insert them as a new row.
                            TOptionNameId = _tOptionNameId = 0;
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
                operations.AddResult("Delete", ex);
            }

            return operations;
        }
        #endregion // Delete

        #region Misc
        public override string ToString()
        {
            return TABLE;
        }
        #endregion // Misc
        
        #region Equality Methods
        /// <summary>
        /// Equality depends only on the id, and GetHashCode hashes the same value so the two agree
        /// in dictionaries and sets; two unsaved objects, both with id 0, are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is TOptionName && ((TOptionName)obj).TOptionNameId == TOptionNameId);
        }

        public override int GetHashCode()
        {
            return TOptionNameId.GetHashCode();
        }
        #endregion // Equality Methods
    }
}
