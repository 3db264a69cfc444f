/*
 * Maps one row of the dbo TItemName table to an object and reads, inserts, updates and deletes
 * that row with parameterized SQL. Each instance keeps public properties for the current values
 * and private underscore fields holding the values last loaded or initialized. Save compares the
 * two sets to build an update with only the changed columns, and ResetFromCached copies the fields
 * back over the properties. Get and Refresh share BASE_QUERY, whose column order Init reads by
 * position. A zero TItemNameId marks an object with no row, so Save inserts it, takes the new
 * identity and reloads through Refresh. Database failures inside Save, Delete, Refresh and Get are
 * caught, logged, and reported through an OperationResponseList, null, false or an empty list.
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
    /// TItemName Data Model
    /// </summary>
    public class TItemName : AbstractModel
    {
        #region Member Data
        // Logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(TItemName).FullName);

        // Table/Column Definition
        public static readonly string TABLE = "TItemName";
        /// <summary>
        /// Column names as they appear in the SQL text below; BASE_QUERY lists them in the same
        /// order that Init reads by ordinal.
        /// </summary>
        public static readonly string CN_TItemNameId = "TItemNameId";
        public static readonly string CN_Item = "Item";
        public static readonly string CN_UnusedString = "UnusedString";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Size given to the VarChar parameter for Item in both the insert and the update, so the
        /// two statements send the value the same way.
        /// </summary>
        public static readonly int ITEM_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        // Internal Member Data
        private int _tItemNameId;
        /// <summary>
        /// Snapshot of the row as last loaded or initialized. Save compares each property with its
        /// field to decide which columns enter the update, and ResetFromCached copies these values
        /// back.
        /// </summary>
        private string _item;
        private string _unusedString;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion // Member Data

        #region Constructors
        /// <summary>
        /// Sets each property and its snapshot field to the same default, so a new object has no
        /// pending changes and, with id 0, counts as not yet stored; only this constructor passes
        /// true to AddOnInit.
        /// </summary>
        public TItemName()
            : base()
        {
            TItemNameId = _tItemNameId = 0;
            Item = _item = "";
            UnusedString = _unusedString = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true the copy keeps id 0, so its Save inserts a new row
        /// carrying the copied Item and UnusedString; passing false keeps the source id, so Save
        /// targets that row instead. The snapshot fields get the same values, so the copy starts
        /// with no pending changes. A null source leaves the defaults from the chained constructor.
        /// </summary>
        public TItemName(TItemName titemname, bool clearPrimaryKey = true)
            : this()
        { 
            if( titemname != null )
            {
                if (!clearPrimaryKey) TItemNameId = _tItemNameId = titemname.TItemNameId;
                Item = _item = titemname.Item;
                UnusedString = _unusedString = titemname.UnusedString;
                InsertedBy = _insertedBy = titemname.InsertedBy;
                InsertedDateTime = _insertedDateTime = titemname.InsertedDateTime;
                LastChangedBy = _lastChangedBy = titemname.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = titemname.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads for each row read; the reader must already be positioned on a
        /// row.
        /// </summary>
        internal TItemName(SqlDataReader rs)
            : this()
        { 
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so positions 0 to 6 must keep the column order of BASE_QUERY. Setting
        /// properties and snapshot fields together makes the loaded values the new baseline for
        /// change detection. The text columns are read with GetString, so they are expected to be
        /// non-NULL, while GetNullableDate reads the two date columns.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            TItemNameId = _tItemNameId = rs.GetInt32(0);
            Item = _item = Utilities.EvalStringIgnoreTab(rs.GetString(1));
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
        /// <param name="titemname"></param>
        public void Merge(TItemName titemname)
        { 
            // Only the properties change, not the snapshot fields, so values that differ from the
            // loaded row become pending changes for the next Save. The id is not copied, so the
            // merged object keeps targeting its own row, and the copied LastChangedDateTime
            // becomes the value the update's WHERE clause matches against.
            if( titemname != null )
            {
                Item = titemname.Item;
                UnusedString = titemname.UnusedString;
                InsertedBy = titemname.InsertedBy;
                InsertedDateTime = titemname.InsertedDateTime;
                LastChangedBy = titemname.LastChangedBy;
                LastChangedDateTime = titemname.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Zero means no row yet; it is set from the identity after an insert and set back to zero
        /// after a successful delete.
        /// </summary>
        public int TItemNameId { get; internal set; }

        public string Item { get; set; }

        public string UnusedString { get; set; }

        /// <summary>
        /// The audit properties have internal setters and are not written by Save; their values
        /// arrive when Init reads the row.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Chooses Save's branch: id 0 inserts, while any other id, for example 42, updates row 42.
        /// </summary>
        public override bool ExistsInDatabase { get { return TItemNameId != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }
        #endregion // Properties

        #region Friendly
        /// <summary>
        /// Returns the id as text, so an unsaved object gives "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string identity = string.Empty;
                identity = TItemNameId.ToString();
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
        /// Picks update or insert from ExistsInDatabase, runs PreSave, then validation unless
        /// skipValidation is set, and only when no error has been recorded builds and runs the SQL
        /// followed by PostSave. A validation error returns the response list without touching the
        /// database or calling PostSave.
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
                            // first places commas between assignments and changed records whether
                            // any column differs. Example: loaded Item "A" and UnusedString "N",
                            // then Item set to "B", gives SET [Item]=@Item; if both differ the
                            // text becomes SET [Item]=@Item,[UnusedString]=@UnusedString.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[TItemName] SET ";

                            if (Item != _item) { cmd.CommandText += ((first ? "" : ",") + "[Item]=@Item"); SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item)); changed=true; first = false; }
                            // UnusedString is sent as a one-character Char parameter, in the
                            // update and in the insert alike.
                            if (UnusedString != _unusedString) { cmd.CommandText += ((first ? "" : ",") + "[UnusedString]=@UnusedString"); SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString)); changed=true; first = false; }

                            // Matching on the held LastChangedDateTime as well as the id means the
                            // row is updated only while its stored timestamp still equals the one
                            // this object loaded. SQL equality never matches NULL, hence the
                            // separate IS NULL form when no timestamp is held.
                            cmd.CommandText += " WHERE [TItemNameId]=@TItemNameId ";
                            SqlHelper.AddWithValue(cmd, "@TItemNameId", TItemNameId);
                            if( LastChangedDateTime == null ) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column the statement, whose SET list would be empty,
                            // is not executed and no Save result is added, although PostSave still
                            // runs.
                            if (changed) 
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operations.AddResult("Save", response);

                                if (!response.IsError) 
                                {
						            // Reloads the row so the snapshot fields, audit values and
						            // LastChangedDateTime match what the database now holds, which
						            // the next update's WHERE clause relies on. Its boolean result
						            // is not checked here.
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
                            // Only Item and UnusedString are supplied; the id and audit columns
                            // are filled by the database, and Refresh then reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[TItemName] ([Item],[UnusedString]) VALUES (@Item,@UnusedString)";
                            SqlHelper.AddWithValue(cmd, "@Item", SqlDbType.VarChar, ITEM_SIZE, EvalSqlString(false, true, Item));
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operations.AddResult("Save", response);

                            if (!response.IsError)
                            {
					            // The identity must be assigned before Refresh, which looks the
					            // row up by TItemNameId; it also makes ExistsInDatabase true, so
					            // later saves update.
					            TItemNameId = response.Identity;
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
                // operations is still null when the exception came before either branch created
                // it, for example while obtaining the command; the operation kind is then taken
                // from the current id.
                if (operations == null) operations = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operations.AddResult("Save", ex);
            }

            return operations;
        }
        #endregion // Save

        #region Refresh
        /// <summary>
        /// Re-reads this object's row by id through Init, replacing both properties and snapshot
        /// fields. Returns false when no row matches, as with id 0, or when the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool successful = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TItemNameId]=@TItemNameId";
                    SqlHelper.AddWithValue(cmd, "@TItemNameId", TItemNameId);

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
        /// Ends with a space so callers can append a WHERE clause directly. WITH(NOLOCK) reads
        /// without taking shared locks, so results can include uncommitted changes from other
        /// transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [TItemName].[TItemNameId],[TItemName].[Item],[TItemName].[UnusedString],[TItemName].[InsertedBy],[TItemName].[InsertedDateTime],[TItemName].[LastChangedBy],[TItemName].[LastChangedDateTime] FROM [dbo].[TItemName] WITH(NOLOCK) ";

        /// <summary>
        /// Get returns an initialized TItemName object for the provided TItemNameId
        /// </summary>
        /// <remarks>
        /// Returns null if not found or error
        /// </remarks>
        /// <param name="TItemNameId"></param>
        /// <returns></returns>
        public static TItemName Get(int TItemNameId)
        {
            TItemName titemname = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TItemNameId]=@TItemNameId";
                    SqlHelper.AddWithValue(cmd, "@TItemNameId", TItemNameId);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first returned row is read.
                        if (rs.Read())
                        {
                            titemname = new TItemName(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                titemname = null;
            }

            return titemname;
        }

        /// <summary>
        /// Get returns a List of initialized TItemName objects for the provided list of TItemNameId
        /// </summary>
        /// <remarks>
        /// Returns empty list if not found or error
        /// </remarks>
        /// <param name="TItemNameId"></param>
        /// <returns></returns>
        public static List<TItemName> Get(List<int> TItemNameId)
        {
            List<TItemName> TItemNameList = new List<TItemName>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The text stops at WHERE, so the condition for the id list is completed by
                    // AddSqlInClause. Rows are added in reader order, which need not match the
                    // input list, and ids with no row are simply absent.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[TItemNameId]", TItemNameId, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            TItemNameList.Add(new TItemName(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A failure part way through drops rows already read, so callers get either every
                // matching row or an empty list.
                TItemNameList = new List<TItemName>();
            }

            return TItemNameList;
        }
        #endregion // Get

        #region Save/Reset Cached
        /// <summary>
        /// Discards pending edits by copying every snapshot field, the id included, back over its
        /// property; after a successful Save this restores the values Refresh last loaded.
        /// </summary>
        public void ResetFromCached()
        {
            TItemNameId = _tItemNameId;
            Item = _item;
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
            // Created before the try so the catch always has a list to add the exception to.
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
                        // Deletes by id alone, without the LastChangedDateTime check that Save's
                        // update uses.
                        cmd.CommandText = "DELETE FROM [dbo].[TItemName] WHERE [TItemNameId]=@TItemNameId";
                        SqlHelper.AddWithValue(cmd, "@TItemNameId", TItemNameId);

                        // Execute
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operations.AddResult("Delete", response);

                        // Runs whether or not the delete reported an error, and before the fields
                        // are cleared, so it still sees the old id.
                        PostDelete(operations);

                        if (!response.IsError) 
                        {
                            // Clears the id and audit values but keeps Item and UnusedString; with
                            // ExistsInDatabase now false, a later Save would insert those values
                            // as a new row.
                            TItemNameId = _tItemNameId = 0;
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
        /// Identity rests on the id alone, and GetHashCode uses the same value so both agree in
        /// hash-based collections; two unsaved objects, each with id 0, compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is TItemName && ((TItemName)obj).TItemNameId == TItemNameId);
        }

        public override int GetHashCode()
        {
            return TItemNameId.GetHashCode();
        }
        #endregion // Equality Methods
    }
}
