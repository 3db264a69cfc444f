/*
 * Maps one row of the CMALRTYP table to an object and handles loading, inserting, updating and
 * deleting it through SqlCommand objects taken from DbLogon. Each column is held twice: in a
 * private field that holds the values last read from or written to the database, and in a public
 * property that callers edit. The reader constructor, Init and Refresh fill both copies together.
 * Save compares each property with its private field and writes only the changed columns in an
 * UPDATE, or inserts a new row when TypeID is 0. After any successful write, Refresh reloads the
 * row so the two copies match again.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Entity for one CMALRTYP row; TypeID is the identity key and a value of 0 means the object
    /// has no row yet.
    /// </summary>
    public class CMALRTYP : AbstractModel
    {
        /// <summary>
        /// Logger used by every catch block in this class; errors are logged and then returned in
        /// the response or turned into a null, false or empty result, never rethrown.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMALRTYP).FullName);

        /// <summary>
        /// Table name, also returned as the friendly name and by ToString.
        /// </summary>
        public static readonly string TABLE = "CMALRTYP";
        /// <summary>
        /// Column names as they appear in the SQL built below, for callers that need to refer to
        /// columns by name.
        /// </summary>
        public static readonly string CN_TypeID = "TypeID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_AlertType = "AlertType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column sizes; the CreatedBy, EditedBy and AlertType sizes are passed as the VarChar
        /// parameter lengths in Save.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int ALERTTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Selects all eleven columns in a fixed order that Init reads by ordinal, so reordering or
        /// inserting a column here shifts every index in Init. The trailing space lets callers
        /// append WHERE or ORDER BY directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CMALRTYP].[TypeID],[CMALRTYP].[DateCreated],[CMALRTYP].[CreatedBy],[CMALRTYP].[DateEdited],[CMALRTYP].[EditedBy],[CMALRTYP].[Status],[CMALRTYP].[AlertType],[CMALRTYP].[InsertedBy],[CMALRTYP].[InsertedDateTime],[CMALRTYP].[LastChangedBy],[CMALRTYP].[LastChangedDateTime] FROM [dbo].[CMALRTYP] WITH(NOLOCK) ";

        /// <summary>
        /// Cached copies of the column values as last loaded or saved; Save's change detection and
        /// ResetFromCached both depend on them staying untouched by normal property edits.
        /// </summary>
        private int _typeID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private bool _status;
        private string _alertType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructor
        /// <summary>
        /// Sets every cached field and its property to the same default so a new object reports no
        /// changes and, with TypeID 0, counts as not yet in the database.
        /// </summary>
        public CMALRTYP()
        {
            _typeID = 0;
            TypeID = _typeID;
            _dateCreated = null;
            DateCreated = _dateCreated;
            _createdBy = "";
            CreatedBy = _createdBy;
            _dateEdited = null;
            DateEdited = _dateEdited;
            _editedBy = "";
            EditedBy = _editedBy;
            _status = false;
            Status = _status;
            _alertType = "";
            AlertType = _alertType;
            _insertedBy = "";
            InsertedBy = _insertedBy;
            _insertedDateTime = null;
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = "";
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = null;
            LastChangedDateTime = _lastChangedDateTime;

            // The true argument marks this as a fresh instance; the other constructors and Merge
            // call it again with false after filling in real values.
            AddOnInit(true);
        }

        /**
        * Copy Constructor
        */
        public CMALRTYP(CMALRTYP cmalrtyp, bool clearPrimaryKey = true)
            :
            this()
        {
            // The copy constructor first runs the default constructor through this(), so when the
            // source is null the result is just a new empty object and AddOnInit is not called a
            // second time.
            if (cmalrtyp != null)
            {
                // By default the key stays 0, so saving the copy inserts a new row instead of
                // updating the source's row; passing false keeps the source's TypeID and makes the
                // copy update that row.
                if (!clearPrimaryKey)
                {
                    _typeID = cmalrtyp.TypeID;
                    TypeID = _typeID;
                }
                _dateCreated = cmalrtyp.DateCreated;
                DateCreated = _dateCreated;
                _createdBy = cmalrtyp.CreatedBy;
                CreatedBy = _createdBy;
                _dateEdited = cmalrtyp.DateEdited;
                DateEdited = _dateEdited;
                _editedBy = cmalrtyp.EditedBy;
                EditedBy = _editedBy;
                _status = cmalrtyp.Status;
                Status = _status;
                _alertType = cmalrtyp.AlertType;
                AlertType = _alertType;
                _insertedBy = cmalrtyp.InsertedBy;
                InsertedBy = _insertedBy;
                _insertedDateTime = cmalrtyp.InsertedDateTime;
                InsertedDateTime = _insertedDateTime;
                _lastChangedBy = cmalrtyp.LastChangedBy;
                LastChangedBy = _lastChangedBy;
                _lastChangedDateTime = cmalrtyp.LastChangedDateTime;
                LastChangedDateTime = _lastChangedDateTime;

                // Both the cached fields and the properties now hold the source's values, so the
                // copy starts with no pending changes relative to the source.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the current row of a reader positioned by a BASE_QUERY select;
        /// used by Get and List.
        /// </summary>
        internal CMALRTYP(SqlDataReader rs)
            :
            this()
        {
            Init(rs);
            AddOnInit(false);
        }
        #endregion

        /// <summary>
        /// Reads columns 0 to 10 in BASE_QUERY order into both the cached fields and the
        /// properties, so after this call the object reports no unsaved changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetString and GetInt32 are called without null checks on these columns; only columns
            // 8 and 10 are read through SqlHelper.GetNullableDate.
            _typeID = rs.GetInt32(0);
            TypeID = _typeID;
            // Both date columns are read as strings and parsed with Date.DateFromString instead of
            // being read as native date values.
            _dateCreated = Date.DateFromString(rs.GetString(1));
            DateCreated = _dateCreated;
            _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            CreatedBy = _createdBy;
            _dateEdited = Date.DateFromString(rs.GetString(3));
            DateEdited = _dateEdited;
            _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            EditedBy = _editedBy;
            // Status comes from a byte column and is converted to bool, with false passed as the
            // fallback value.
            _status = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            Status = _status;
            _alertType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            AlertType = _alertType;
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedBy = _insertedBy;
            _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            InsertedDateTime = _insertedDateTime;
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedBy = _lastChangedBy;
            _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedDateTime = _lastChangedDateTime;
        }

        #region Cloners
        /// <summary>
        /// Copies every editable and audit property from another instance but leaves TypeID and the
        /// cached fields alone, so the copied values count as changes on the next Save. Copying
        /// LastChangedDateTime also changes the value Save uses in its WHERE clause.
        /// </summary>
        public void Merge(CMALRTYP cmalrtyp)
        {
            if (cmalrtyp != null)
            {
                /**
                 * Primary Key must always remain the same
                */
                DateCreated = cmalrtyp.DateCreated;
                CreatedBy = cmalrtyp.CreatedBy;
                DateEdited = cmalrtyp.DateEdited;
                EditedBy = cmalrtyp.EditedBy;
                Status = cmalrtyp.Status;
                AlertType = cmalrtyp.AlertType;
                InsertedBy = cmalrtyp.InsertedBy;
                InsertedDateTime = cmalrtyp.InsertedDateTime;
                LastChangedBy = cmalrtyp.LastChangedBy;
                LastChangedDateTime = cmalrtyp.LastChangedDateTime;
            }

            // Runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion
        #region Accessors Mutators
        /// <summary>
        /// TypeID, InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have
        /// internal setters; Save never writes these columns, so they only change through loading,
        /// Merge or Delete.
        /// </summary>
        public int TypeID { get; internal set; }
        public Date DateCreated { get; set; }
        public string CreatedBy { get; set; }
        public Date DateEdited { get; set; }
        public string EditedBy { get; set; }
        public bool Status { get; set; }
        public string AlertType { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion
        #region Abstract
        /// <summary>
        /// The row is treated as existing purely because the key is non-zero; nothing is checked
        /// against the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (TypeID != 0);
            }
        }
        public override bool IsInsert
        {
            get
            {
                return (!ExistsInDatabase);
            }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return TypeID.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        /// <summary>
        /// Runs PreSave, then validation unless skipValidation is true, and writes only when no
        /// error has been recorded; the update or insert path is chosen by ExistsInDatabase.
        /// Exceptions are logged and added to the returned list instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList res = null;
            IDataValidator dataValidator = null;

            try
            {
                // The command is disposed when the using block ends, on both the update and the
                // insert path.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        res = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the new EditedBy
                        // and DateEdited stamps.
                        PreSave(res, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            res.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // PostSave runs only inside this block, so a validation error skips both
                        // the SQL and PostSave.
                        if (!res.IsError)
                        {
                            // first controls the comma before each SET item; IsResultsFound
                            // records whether any column changed so that an UPDATE with an empty
                            // SET clause is never executed.
                            bool first = true;
                            bool IsResultsFound = false;

                            command.CommandText = "UPDATE [dbo].[CMALRTYP] SET ";
                            // Each check compares a property with its cached field. For example,
                            // if only Status and AlertType differ, the text becomes UPDATE
                            // [dbo].[CMALRTYP] SET [Status]=@Status,[AlertType]=@AlertType
                            // followed by the WHERE clause.
                            if (DateCreated != _dateCreated)
                            {
                                command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(command, "@DateCreated", DateCreated);
                                IsResultsFound = true;
                                first = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                command.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                IsResultsFound = true;
                                first = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                command.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(command, "@DateEdited", DateEdited);
                                IsResultsFound = true;
                                first = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                command.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                IsResultsFound = true;
                                first = false;
                            }
                            if (Status != _status)
                            {
                                command.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(command, "@Status", Status);
                                IsResultsFound = true;
                                first = false;
                            }
                            if (AlertType != _alertType)
                            {
                                command.CommandText += (first ? "" : ",") + "[AlertType]=@AlertType";
                                SqlHelper.AddWithValue(command, "@AlertType", SqlDbType.VarChar, ALERTTYPE_SIZE, EvalSqlString(false, true, AlertType));
                                IsResultsFound = true;
                                first = false;
                            }
                            // The key always goes into the WHERE clause, so an update can only
                            // touch the row this object was loaded from.
                            command.CommandText += " WHERE [TypeID]=@TypeID "; // No comma separator here
                            SqlHelper.AddWithValue(command, "@TypeID", TypeID);

                            // The WHERE clause also requires the stored LastChangedDateTime to
                            // equal the value this object holds, or to be NULL when it holds none.
                            // If the row has changed since it was loaded, no row matches and the
                            // update does not apply.
                            if (!LastChangedDateTime.HasValue)
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no tracked column changed, no SQL runs, but PostSave is still
                            // called below.
                            if (IsResultsFound)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                res.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloads the row so the cached fields match the saved values
                                    // and picks up the columns this update did not write, such as
                                    // LastChangedDateTime.
                                    Refresh();
                                }
                            }

                            // Called after the update attempt whether it succeeded or failed, as
                            // long as validation passed.
                            PostSave(res, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path takes the same steps as the update path, but here
                        // PreSave also stamps CreatedBy and DateCreated.
                        res = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(res, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            res.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!res.IsError)
                        {
                            // Only the six editable columns are inserted; TypeID and the Inserted
                            // and LastChanged columns are not supplied by this statement.
                            command.CommandText = "INSERT INTO [dbo].[CMALRTYP] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[AlertType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@AlertType)";

                            SqlHelper.AddWithValue(command, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(command, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(command, "@Status", Status);
                            SqlHelper.AddWithValue(command, "@AlertType", SqlDbType.VarChar, ALERTTYPE_SIZE, EvalSqlString(false, true, AlertType));

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            res.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The new identity becomes the key, which turns ExistsInDatabase
                                // true; the Refresh that follows loads the full stored row into
                                // both copies.
                                TypeID = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(res, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // res is assigned only once the SqlCommand is obtained and the branch has started,
                // so it is created here when that has not happened.
                if (res == null)
                    res = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                res.AddResult("Save", ex);
            }

            return res;
        }
        /// <summary>
        /// Reloads this object's row by TypeID into both the cached fields and the properties,
        /// which discards any unsaved edits. Returns false when no row matches or an exception is
        /// logged.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(command, "@TypeID", TypeID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // When no row is found, the object keeps its current values unchanged.
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                refreshed = false;
            }

            return refreshed;
        }
        /// <summary>
        /// Loads a single row by key; returns null both when no row exists and when the query
        /// throws, so callers cannot tell the two cases apart.
        /// </summary>
        public static CMALRTYP Get(int TypeID)
        {
            CMALRTYP ret = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(command, "@TypeID", TypeID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new CMALRTYP(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Loads every row whose key is in the list; IDs that match no row are simply absent, and
        /// because there is no ORDER BY the result follows the database's row order.
        /// </summary>
        public static List<CMALRTYP> Get(List<int> TypeID)
        {
            List<CMALRTYP> ret = new List<CMALRTYP>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper builds the IN condition on [TypeID] from the list, naming its
                    // parameters with the @Param prefix.
                    SqlHelper.AddSqlInClause(command, "@Param", "[TypeID]", TypeID, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new CMALRTYP(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the partly filled list is replaced with an empty one, so a failure
                // looks the same as finding no matches.
                LOG.Error(ex);
                ret = new List<CMALRTYP>();
            }

            return ret;
        }
        /// <summary>
        /// Discards unsaved edits by copying every cached field back into its property, including
        /// TypeID and the audit fields; nothing is read from the database.
        /// </summary>
        public void ResetFromCached()
        {
            TypeID = _typeID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            AlertType = _alertType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Deletes the row by TypeID after validation unless skipValidation is true; PostDelete
        /// runs whether or not the delete succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList res = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        res.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!res.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[CMALRTYP] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue(command, "@TypeID", TypeID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        res.AddResult("Delete", sqlResponse);
                        PostDelete(res);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit fields are cleared in both copies, so
                            // ExistsInDatabase becomes false and a later Save would insert a new
                            // row with the remaining values.
                            _typeID = 0;
                            TypeID = _typeID;
                            _insertedBy = "";
                            InsertedBy = _insertedBy;
                            _insertedDateTime = null;
                            InsertedDateTime = _insertedDateTime;
                            _lastChangedBy = "";
                            LastChangedBy = _lastChangedBy;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = _lastChangedDateTime;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                res.AddResult("Delete", ex);
            }

            return res;
        }
        /// <summary>
        /// Returns the table name, not the row's key; DefaultFriendlyIdentity gives the key as
        /// text.
        /// </summary>
        public override string ToString()
        {
            return "CMALRTYP";
        }
        /// <summary>
        /// Equality depends only on TypeID, so all unsaved instances (TypeID 0) equal each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is CMALRTYP) && (((CMALRTYP)obj).TypeID == TypeID));
        }
        /// <summary>
        /// The hash follows TypeID, so it changes when an insert assigns the key; an instance kept
        /// in a hash set or dictionary before Save will not be found there afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return TypeID.GetHashCode();
        }
        #endregion
        #region Operations
        /// <summary>
        /// Stamps EditedBy with the logged-on user and DateEdited with the current date; for a new
        /// row the same values also become CreatedBy and DateCreated, so on insert the created and
        /// edited stamps are equal.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }
        #endregion
        #region List
        /// <summary>
        /// Returns rows sorted by AlertType, optionally filtered; on any error the result is an
        /// empty list.
        /// </summary>
        public static List<CMALRTYP> List(bool activeOnly = true)
        {
            List<CMALRTYP> res = new List<CMALRTYP>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY;
                    if (activeOnly)
                    {
                        // activeOnly keeps only rows whose Status column is 0.
                        command.CommandText += " WHERE [Status]=0 ";
                    }
                    // The leading space keeps ORDER BY separate from the WHERE clause, or from the
                    // end of BASE_QUERY when there is no filter.
                    command.CommandText += " ORDER BY [AlertType] ASC";
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            res.Add(new CMALRTYP(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                res = new List<CMALRTYP>();
            }

            return res;
        }
        #endregion
    }
}
