/*
 * Maps one row of the dbo.ZENLAVOBarCode table to an object and reads, saves and deletes that row
 * with hand-built SQL. Each column value is kept twice: as a public property that callers edit and
 * as a private cached field holding the last value read from or written to the database. Save
 * compares the BarCode property with its cached copy to decide whether an UPDATE is needed, and
 * after a successful write calls Refresh, which re-reads the row through Init so both copies agree
 * again. A SystemRefNum of 0 marks an object with no row yet, so Save inserts it and assigns a
 * key, and Delete sets the key back to 0.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using Zenlavo.Database;
using NLog; 

using Zenlavo.Utility;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one bar code row, keyed by SystemRefNum, with audit columns that are only read
    /// back from the table and never written by this class.
    /// </summary>
    public class ZENLAVOBarCode : AbstractModel
    {
        // Logging
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(ZENLAVOBarCode).FullName);

        //
        // Table static constants
        //
        public static readonly String TABLE = "ZENLAVOBarCode";
        /// <summary>
        /// Column names of the table; CN_BarCode maps the BarCode property onto the column that
        /// shares the table's name.
        /// </summary>
        public static readonly String CN_SystemRefNum = "SystemRefNum";
        public static readonly String CN_BarCode = "ZENLAVOBarCode";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        //
        // Base Query
        //
        internal static String BASE_QUERY = "SELECT "
            + "[ZENLAVOBarCode].[SystemRefNum],"
            + "[ZENLAVOBarCode].[ZENLAVOBarCode],"
            + "[ZENLAVOBarCode].[InsertedBy],"
            + "[ZENLAVOBarCode].[InsertedDateTime],"
            + "[ZENLAVOBarCode].[LastChangedBy],"
            + "[ZENLAVOBarCode].[LastChangedDateTime] "
            + "FROM [dbo].[ZENLAVOBarCode] WITH(NOLOCK) ";


        //
        // Cached values
        //
        private int _systemRefNum = 0;
        /// <summary>
        /// Cached copies of the properties as last loaded or saved; Save's dirty check and
        /// ResetFromCached both depend on them staying in step with the database.
        /// </summary>
        private int _barCode = 0;
        private String _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;

        #region Constructors

        /// <summary>
        /// Instantiate a new ZENLAVOBarCode and initialize to empty values
        /// </summary>
        public ZENLAVOBarCode()
        {
            // Property and cache both start at their defaults, so a new object has key 0, reports
            // ExistsInDatabase as false, and its first Save inserts.
            SystemRefNum = _systemRefNum = default(int);
            BarCode = _barCode = default(int);
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = default(DateTime?);
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = default(DateTime?);

            // Runs with true here; the copy, reader and Merge paths run it again with false after
            // their own values are set.
            AddOnInit(true);
        }

        /// <summary>
        /// Create a copy of a ZENLAVOBarCode object - does not pull anything from the database
        /// </summary>
        /// <param name="rfmsbarcode">ZENLAVOBarCode object to copy</param>
        public ZENLAVOBarCode(ZENLAVOBarCode rfmsbarcode, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (rfmsbarcode != null)
            {
                // By default the key is not copied, so the copy has key 0 and saving it inserts a
                // new row instead of updating the source's row.
                if (!clearPrimaryKey)
                {
                    SystemRefNum = _systemRefNum = rfmsbarcode.SystemRefNum;
                }

                // The cache is set along with the property, so the copied BarCode does not count
                // as a change until it is edited.
                BarCode = _barCode = rfmsbarcode.BarCode;
                InsertedBy = _insertedBy = rfmsbarcode.InsertedBy;
                InsertedDateTime = _insertedDateTime = rfmsbarcode.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rfmsbarcode.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rfmsbarcode.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Create a ZENLAVOBarCode object from a SqlDataReader - SHOULD ONLY BE CALLED INTERNALLY WITHIN THIS CLASS
        /// </summary>
        /// <param name="rs">SqlDataReader</param>
        internal ZENLAVOBarCode(SqlDataReader rs)
            : this()
        {
            // The reader must already be on a row whose columns are in BASE_QUERY order, which Get
            // and Refresh guarantee by calling Read first.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Init from a SqlDataReader
        /// </summary>
        /// <param name="rs">SqlDataReader to init from</param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals 0 to 5 follow the column order of BASE_QUERY, so a column added to or
            // moved in that query must be reflected here.
            SystemRefNum = _systemRefNum = rs.GetInt32(0);
            BarCode = _barCode = rs.GetInt32(1);
            // Text columns pass through Utilities.EvalStringIgnoreTab before they are stored.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // The date columns are nullable, so SqlHelper.GetNullableDate reads them rather than a
            // plain GetDateTime.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }
        #endregion


        #region Exposed members

        /// <summary>
        /// Merge any list data from another ZENLAVOBarCode object into this object
        /// </summary>
        /// <param name="rfmsbarcode"></param>
        public void Merge(ZENLAVOBarCode rfmsbarcode)
        {
            // Only the properties change, not the cached fields, so a merged BarCode that differs
            // from the loaded one makes the next Save issue an UPDATE.
            if (rfmsbarcode != null)
            {
                // SystemRefNum is not merged, so this object keeps its own row identity.
                BarCode = rfmsbarcode.BarCode;
                InsertedBy = rfmsbarcode.InsertedBy;
                InsertedDateTime = rfmsbarcode.InsertedDateTime;
                LastChangedBy = rfmsbarcode.LastChangedBy;
                LastChangedDateTime = rfmsbarcode.LastChangedDateTime;
            }

            // Runs even when the argument is null.
            AddOnInit(false);
        }

        /// <summary>
        /// Key column; a value of 0 means no row exists, and Equals, GetHashCode and
        /// ExistsInDatabase all depend only on it.
        /// </summary>
        public int SystemRefNum { get; internal set; }
        /// <summary>
        /// The only property with a public setter and the only column Save ever writes.
        /// </summary>
        public int BarCode { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region Abstract Overrides

        public override bool IsInsert
        {
            get
            {
                // Tied to the key: an object with a key is updated, and one without a key is
                // inserted.
                return !ExistsInDatabase;
            }
        }

        public override String DefaultFriendlyIdentity
        {
            get 
            {
                // Returns "0" for an object that has not yet been saved.
                return SystemRefNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get 
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Save changes back to the database
        /// - SPLIT SAVE - Logic is within this worker function
        /// Invokes any pre/post IModelData update methods
        /// </summary>
        /// <returns>The responses of the save operation.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until the update or insert branch creates it, which the catch block
            // checks.
            OperationResponseList orl = null;
            IDataValidator validator = null;

            try
            {
                // One command object serves the whole save; it is disposed when the using block
                // ends, including when an exception is thrown.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen by whether the key is non-zero, not by querying the
                    // table.
                    if (ExistsInDatabase)
                    {
                        //
                        // Start by processing the fields as best we know how.
                        // Might need updates later, may only need inserts, but we'll start with updates.
                        //
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        //
                        // Pre-save stuff
                        //
                        PreSave(orl, skipValidation);

                        //
                        // Validate the model
                        //
                        if (!skipValidation)
                        {
                            // Validation runs after PreSave, so it sees any values PreSave has
                            // changed.
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        else
                        {
                            // No validation.
                        }

                        //
                        // Skip if no validation was performed or if there were no validation errors
                        //
                        if (!orl.IsError)
                        {
                            //
                            // Start building the command object
                            //
                            bool isFirst = true;
                            // Stays false unless a column differs from its cached value; with
                            // nothing changed no SQL runs, but PostSave still runs.
                            bool isDirty = false;
                            // Column assignments are appended one at a time; isFirst keeps a comma
                            // from appearing before the first.
                            cmd.CommandText = "UPDATE [dbo].[ZENLAVOBarCode] SET ";

                            // Example: loaded with BarCode 7 (cache 7) and then set to 9, this
                            // adds the assignment with value 9 and marks the command dirty.
                            if (BarCode != _barCode)
                            {
                                cmd.CommandText += ((isFirst) ? "" : ",") + "[ZENLAVOBarCode]=@ZENLAVOBarCode";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOBarCode", BarCode);
                                isDirty = true;
                                isFirst = false;
                            }

                            // The row is matched by key, and the condition on LastChangedDateTime
                            // below is added after it.
                            cmd.CommandText += " WHERE [SystemRefNum]=@SystemRefNum ";
                            SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);

                            // Add the last changed date time to protect against a race condition to update
                            if (LastChangedDateTime == null)
                            {
                                // A NULL column cannot match through "=", so the null case needs
                                // IS NULL and a separate parameter-free condition.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // If another writer has changed the row since it was loaded, its
                                // LastChangedDateTime differs and this UPDATE matches no row.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            //
                            // Only bother to execute the update if there is data to update
                            //
                            if (isDirty)
                            {
                                // The 1 passed here is an argument to SqlHelper; its effect on the
                                // response is decided inside that helper.
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // Reloads the row so the cached BarCode matches the saved
                                    // value and the audit fields carry what the database now
                                    // holds.
                                    Refresh();
                                }
                            }
                            else
                            {
                                // Nothing to update.
                            }

                            //
                            // Post-save stuff
                            //
                            PostSave(orl, skipValidation);
                        }
                        else
                        {
                            // There is validation error, nothingness.
                        }
                    }
                    else
                    {
                        //
                        // Start by processing the fields as best we know how.
                        //
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        //
                        // Pre-save stuff
                        //
                        PreSave(orl, skipValidation);

                        //
                        // Validate the model
                        //
                        if (!skipValidation)
                        {
                            // Insert validation uses ModelOperation.Insert, so validators can
                            // apply different rules than on update.
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        else
                        {
                            // No validation.
                        }

                        // A validation error skips the insert and PostSave; the object keeps key
                        // 0.
                        if (!orl.IsError)
                        {
                            //
                            // Start building the INSERT statement
                            //
                            cmd.CommandText = "INSERT INTO [dbo].[ZENLAVOBarCode] "
                                + "([SystemRefNum],[ZENLAVOBarCode]) VALUES (@SystemRefNum,@ZENLAVOBarCode)";

                            // The key is taken before the INSERT runs, from MAX+1 of the table;
                            // for example, with 41 as the highest key the new row gets 42. From
                            // here on ExistsInDatabase is true for this object, unless the insert
                            // reports an error and SystemRefNum is put back to 0. The key is read
                            // and inserted in one transaction, so a second insert waits and reads
                            // the next key.
                            DbLogon.BeginTransation(cmd);
                            // Sets the key before ExecuteInsert runs, which also switches
                            // ExistsInDatabase to true for this object.
                            SystemRefNum = (int) GetNextIdentity();
                            SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);
                            // Only the key and BarCode are inserted; the audit columns are left to
                            // the database and are filled in by the Refresh below.
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOBarCode", BarCode);

                            SqlResponse resp = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            // Commit runs whether or not the insert reported an error, and the
                            // response is recorded after it.
                            DbLogon.Commit(cmd);
                            orl.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // Loads the audit columns of the new row and sets the cache from
                                // it.
                                Refresh();
                            }
                            else
                            {
                                // Puts the object back into the unsaved state, so a later Save
                                // tries an insert again.
                                SystemRefNum = 0;
                            }

                            //
                            // Post-save stuff
                            //
                            PostSave(orl, skipValidation);
                        }
                        else
                        {
                            // There is validation error, nothingness.
                        }
                    }
                }
            }
            catch (Exception oops)
            {
                // Any exception, from building the command to PostSave, ends here and is returned
                // inside the response list rather than thrown.
                LOG.Error(oops);
                if (orl == null)
                {
                    // Only reached when the exception came before either branch created the list,
                    // so the operation is chosen from the current key.
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult("Save", oops);
            }

            return orl;
        }

        /// <summary>
        /// Refresh the data in this object back from the database.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // Default to staying the same
            bool refreshed = false;

            // Any database error is logged and reported as false instead of being thrown.
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Uses the same column list as Get, so Init reads the same ordinals for both.
                    cmd.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // With no matching row, such as after key 0 or a deleted row, the object
                        // keeps its current values and false is returned.
                        if (rs.Read())
                        {
                            // Overwrites both the properties and the cached fields, discarding
                            // unsaved edits.
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception oops)
            {
                LOG.Error(oops);
                
                // On error, the object doesn't change
                refreshed = false;
            }

            return refreshed;
        }


        #endregion


        #region Public Static Members


        /// <summary>
        /// Returns null both when no row has that key and when the query fails; the two cases
        /// differ only in the log.
        /// </summary>
        public static ZENLAVOBarCode Get(int SystemRefNum)
        {
            ZENLAVOBarCode rfmsbarcode = null;
            try
            {

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The key is unique in this query, so at most the first row is read.
                            rfmsbarcode = new ZENLAVOBarCode(rs);
                        }
                    }
                }
            } catch (Exception oops) {
                rfmsbarcode = null;
                LOG.Error(oops);
            }
            return rfmsbarcode;
        }

        /// <summary>
        /// Loads every row whose key is in the list, in the order the reader returns them.
        /// </summary>
        public static List<ZENLAVOBarCode> Get(List<int> SystemRefNum)
        {
            List<ZENLAVOBarCode> retval = new List<ZENLAVOBarCode>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper appends the IN condition on SystemRefNum and its parameters to the
                    // WHERE started above.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SystemRefNum]", SystemRefNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retval.Add(new ZENLAVOBarCode(rs));
                        }
                    }
                }
            }
            catch (Exception oops)
            {
                // On failure any rows already read are discarded, so callers get either a complete
                // result or an empty list.
                retval = new List<ZENLAVOBarCode>();
                LOG.Error(oops);
            }
            return retval;
        }

        #endregion



        /// <summary>
        /// Restores every property, the key included, to the last loaded or saved values, undoing
        /// unsaved edits without a database call.
        /// </summary>
        public void ResetFromCached()
        {
            SystemRefNum = _systemRefNum;
            BarCode = _barCode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by key only, with no check on LastChangedDateTime as Save's update has.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //
                    // Validate the model
                    //
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        // A validation error skips the DELETE and returns the response list with
                        // only the validation result.
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    else
                    {
                        // No validation.
                    }

                    if (!orl.IsError)
                    {
                        //
                        // Setup the SQL command
                        //
                        cmd.CommandText = "DELETE FROM [dbo].[ZENLAVOBarCode] WHERE "
                            + "[SystemRefNum]=@SystemRefNum";

                        SqlHelper.AddWithValue(cmd, "@SystemRefNum", SystemRefNum);

                        //
                        // Execute the delete
                        //
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", resp);

                        // Called after the delete result is recorded, whether or not the delete
                        // reported an error.
                        PostDelete(orl);

                        //
                        // Set the object to inserted state on successful delete
                        //
                        if (!resp.IsError)
                        {
                            // Clearing the key puts the object in the unsaved state; BarCode is
                            // kept, so a later Save inserts it again as a new row.
                            SystemRefNum = _systemRefNum = default(int);
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = default(DateTime?);
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
                        }
                    }
                }
            }
            catch (Exception oops)
            {
                LOG.Error(oops);
                // The exception is recorded in the same response list, which is returned instead
                // of throwing.
                orl.AddResult("Delete", oops);
            }

            return orl;
        }

        #region Override Framework Object

        public override String ToString()
        {
            // Returns the class name only, with no key or bar code value.
            return "ZENLAVOBarCode";
        }

        public override bool Equals(object obj)
        {
            // Compares keys only, so two objects that have never been saved both have key 0 and
            // are equal.
            return (obj != null && obj is ZENLAVOBarCode &&
                ((ZENLAVOBarCode)obj).SystemRefNum == SystemRefNum);
        }

        public override int GetHashCode()
        {
            // Uses the key like Equals, so the hash changes when Save assigns a key or Delete
            // clears it.
            return SystemRefNum.GetHashCode();
        }

        #endregion

        public override bool ExistsInDatabase
        {
            get
            {
                // Depends only on the key held in memory; the row is not checked.
                return SystemRefNum != 0;
            }
        }

        /// <summary>
        /// Returns the highest SystemRefNum plus one, read under locks held to the end of Save's
        /// transaction, so no other insert reads the same maximum.
        /// </summary>
        protected override object GetNextIdentity()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Reads the highest key plus one, with the table hints holding the locks for the
                // rest of the transaction.
                cmd.CommandText = "SELECT MAX([SystemRefNum])+1 FROM [dbo].[ZENLAVOBarCode] WITH(UPDLOCK, HOLDLOCK)";
                // The 1 passed here is an argument to SqlHelper.ExecuteScalar; the value it
                // returns becomes the key Save assigns.
                return SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
        }
    }
}
