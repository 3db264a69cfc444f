/*
 * Maps rows of the CMSTATUS table to objects and back. The static Get methods and Refresh read
 * rows through BASE_QUERY, and Save and Delete write them. Each column is held twice: as a public
 * property and as a private underscore field with the last loaded values. Constructors, Init and
 * Delete set both, while callers change only the properties. Save compares each property with its
 * field: it inserts when StatusID is 0, and otherwise updates only the changed columns, guarded by
 * LastChangedDateTime. After a successful write Refresh reloads the row, so the cached fields
 * become the new baseline; database errors are logged and reported through return values instead
 * of thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using static Zenlavo.Model.AbstractModel;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// StatusID is the row key, filled from the database identity on insert. A value of 0 marks an
    /// object that was never saved or has been deleted. Equals, GetHashCode and
    /// DefaultFriendlyIdentity use StatusID alone.
    /// </summary>
    public class CMSTATUS : AbstractModel
    {
        #region Static Members

        private static readonly Logger LOG = LogManager.GetLogger(typeof(CMSTATUS).FullName);
        /// <summary>
        /// Table name used in every SQL statement of this class and returned as
        /// DefaultFriendlyName.
        /// </summary>
        public static readonly String TABLE = "CMSTATUS";

        /// <summary>
        /// Column-name constants for callers; the SQL text in this class writes the bracketed
        /// column names out directly instead of building them from these.
        /// </summary>
        public static readonly String CN_StatusID = "StatusID";

        public static readonly String CN_DateCreated = "DateCreated";

        public static readonly String CN_CreatedBy = "CreatedBy";

        public static readonly String CN_DateEdited = "DateEdited";

        public static readonly String CN_EditedBy = "EditedBy";

        public static readonly String CN_Status = "Status";

        public static readonly String CN_StatusDescrip = "StatusDescrip";

        public static readonly String CN_Order = "Order";

        public static readonly String CN_RelatedTable = "RelatedTable";

        public static readonly String CN_InsertedBy = "InsertedBy";

        public static readonly String CN_InsertedDateTime = "InsertedDateTime";

        public static readonly String CN_LastChangedBy = "LastChangedBy";

        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Size constants; CREATEDBY_SIZE, EDITEDBY_SIZE and STATUSDESCRIP_SIZE are passed as
        /// VarChar parameter sizes when Save binds those string columns.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;

        public static readonly int CREATEDBY_SIZE = 100;

        public static readonly int DATEEDITED_SIZE = 8;

        public static readonly int EDITEDBY_SIZE = 100;

        public static readonly int STATUSDESCRIP_SIZE = 50;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        /// <summary>
        /// Shared SELECT that Refresh and both Get overloads extend with a WHERE clause; the
        /// trailing space lets them append directly. Init reads columns by position, so this column
        /// order must stay in step with the ordinals 0 to 12 there. WITH(NOLOCK) is the SQL Server
        /// hint that reads without taking shared locks, so a read can see uncommitted data.
        /// </summary>
        internal static String BASE_QUERY =
            "SELECT [CMSTATUS].[StatusID],[CMSTATUS].[DateCreated],[CMSTATUS].[CreatedBy],[CMSTATUS].[DateEdited],"
            + "[CMSTATUS].[EditedBy],[CMSTATUS].[Status],[CMSTATUS].[StatusDescrip],[CMSTATUS].[Order],[CMSTATUS].[RelatedTable],"
            + "[CMSTATUS].[InsertedBy],[CMSTATUS].[InsertedDateTime],[CMSTATUS].[LastChangedBy],[CMSTATUS].[LastChangedDateTime] "
            + $"FROM [dbo].[{TABLE}] WITH(NOLOCK) ";

        #region Member Variables

        /// <summary>
        /// Cached snapshot of the values last loaded, copied or written. In an update, Save sends
        /// only the columns whose property no longer equals its field here. ResetFromCached copies
        /// these back into the properties.
        /// </summary>
        private int _statusID;

        private Date _dateCreated;

        private String _createdBy;

        private Date _dateEdited;

        private String _editedBy;

        private bool _status;

        private String _statusDescrip;

        private bool _order;

        private bool _relatedTable;

        private String _insertedBy;

        private DateTime? _insertedDateTime;

        private String _lastChangedBy;

        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors

        /// <summary>
        /// Sets every property and its cached field to the same empty value, so a new object starts
        /// with no pending differences. StatusID 0 makes ExistsInDatabase false, so the first Save
        /// inserts.
        /// </summary>
        public CMSTATUS()
            : base()
        {
            StatusID = _statusID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            Status = _status = false;
            StatusDescrip = _statusDescrip = "";
            Order = _order = false;
            RelatedTable = _relatedTable = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Only the default constructor passes true here; the copy constructor, the reader
            // constructor and Merge call AddOnInit(false) again after filling in values.
            AddOnInit(true);
        }

        /// <summary>
        ///  Copy Constructor.
        /// </summary>
        public CMSTATUS(CMSTATUS cmstatus, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the object keeps the defaults from this(), and the second
            // AddOnInit call is skipped.
            if (cmstatus != null)
            {
                // With the default clearPrimaryKey of true, StatusID stays 0, so saving the copy
                // inserts a new row rather than updating the source row.
                if (!clearPrimaryKey)
                {
                    StatusID = _statusID = cmstatus.StatusID;
                }
                // Both the property and the cached field take the source value. The copy's change
                // tracking therefore starts from the source's current property values, not from
                // what the source last loaded.
                DateCreated = _dateCreated = cmstatus.DateCreated;
                CreatedBy = _createdBy = cmstatus.CreatedBy;
                DateEdited = _dateEdited = cmstatus.DateEdited;
                EditedBy = _editedBy = cmstatus.EditedBy;
                Status = _status = cmstatus.Status;
                StatusDescrip = _statusDescrip = cmstatus.StatusDescrip;
                Order = _order = cmstatus.Order;
                RelatedTable = _relatedTable = cmstatus.RelatedTable;
                InsertedBy = _insertedBy = cmstatus.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmstatus.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmstatus.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmstatus.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        ///  Construct from SqlDataReader.
        /// </summary>
        internal CMSTATUS(SqlDataReader rs)
            : this()
        {
            // Init fills the properties and cached fields from the current reader row; the caller
            // must already have called Read on the reader.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize member values from reader.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals follow the column order of BASE_QUERY: 0 StatusID, 1 DateCreated, through
            // to 12 LastChangedDateTime.
            StatusID = _statusID = rs.GetInt32(0);
            // Both Date columns are read with GetString and parsed by Date.DateFromString, so the
            // database must return them as strings.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // Status, Order and RelatedTable are read with GetByte and converted to bool, with
            // false as the fallback passed to ConvertType.
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            StatusDescrip = _statusDescrip = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Order = _order = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            RelatedTable = _relatedTable = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // Only the two DateTime? columns go through SqlHelper.GetNullableDate. The other
            // columns use GetString, GetInt32 or GetByte, which throw on a database NULL, so every
            // other column is read as not-null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
        }
        #endregion

        #region Merge Method

        /// <summary>
        /// Merges in all of the property values from the specified CMSTATUS.  AddOnInit() is called
        /// after the merge is complete.
        /// </summary>
        public void Merge(CMSTATUS cmstatus)
        {
            // Copies property values only: StatusID and the cached fields are untouched. Merged
            // values therefore show up as differences and are written by the next Save of this
            // object's own row. A null argument changes nothing, but AddOnInit still runs.
            if (cmstatus != null)
            {
                DateCreated = cmstatus.DateCreated;
                CreatedBy = cmstatus.CreatedBy;
                DateEdited = cmstatus.DateEdited;
                EditedBy = cmstatus.EditedBy;
                Status = cmstatus.Status;
                StatusDescrip = cmstatus.StatusDescrip;
                Order = cmstatus.Order;
                RelatedTable = cmstatus.RelatedTable;
                InsertedBy = cmstatus.InsertedBy;
                InsertedDateTime = cmstatus.InsertedDateTime;
                LastChangedBy = cmstatus.LastChangedBy;
                LastChangedDateTime = cmstatus.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter is internal, so outside the assembly StatusID changes only through Save,
        /// Delete, Refresh or ResetFromCached.
        /// </summary>
        public int StatusID { get; internal set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public Date DateCreated { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public String CreatedBy { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public Date DateEdited { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public String EditedBy { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public String StatusDescrip { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public bool Order { get; set; }

        /// <summary>
        /// Not Null
        /// </summary>
        public bool RelatedTable { get; set; }

        /// <summary>
        /// Audit columns are never written by Save's INSERT or UPDATE. They change only through
        /// Init, ResetFromCached or the reset after Delete.
        /// </summary>
        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Methods

        /// <summary>
        /// Determines if this object exists in the DB table.
        /// </summary>
        /// <returns>true if it exists in the DB; false otherwise.</returns>
        public override bool ExistsInDatabase
        {
            get
            {
                // StatusID 0 is the only marker for a row not in the table; Save, IsInsert and the
                // catch block in Save all branch on it.
                return StatusID != 0;
            }
        }

        /// <summary>
        /// Determines if this is an insert operation - Save() calls this to determine if this is an insert or an update.
        /// </summary>
        /// <returns>true if it is an insert; false if it is an update.</returns>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Unique Default Friendly Identity string
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return StatusID.ToString();
            }
        }

        /// <summary>
        /// Default Friendly Name
        /// </summary>
        public override string DefaultFriendlyName
        {
            // Returns the table name, so every CMSTATUS instance shares the same friendly name.
            get { return TABLE; }
        }

        /// <summary>
        /// Save the row to the database.  If this is a new row, an insert is performed.  Otherwise,
        /// an update is performed.
        /// </summary>
        /// <param name="skipValidation">true to skip business object validation prior to the save; false to perform business object validation prior to the save.</param>
        /// <returns>OperationResponseList that contains information about any errors that occurred performing the save, if any.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it. The catch block needs that check for
            // exceptions thrown before either branch runs, such as while getting the command.
            OperationResponseList osr = null;
            try
            {
                // One command object serves whichever branch runs and is disposed when the using
                // block ends.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        osr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the stamped EditedBy and DateEdited
                        // values are what the validator sees and what the UPDATE compares.
                        PreSave(osr, skipValidation);

                        IDataValidator dataValidator = null;
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            osr.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // A validation error skips the UPDATE and PostSave, and osr is returned
                        // with the validation result.
                        if (!osr.IsError)
                        {
                            // first controls the comma between SET items. save records whether any
                            // column was appended, since an UPDATE with an empty SET list is never
                            // sent.
                            bool first = true;
                            bool save = false;
                            cmd.CommandText = $"UPDATE [dbo].[{TABLE}] SET ";

                            // Each column is added to the SET list only when its property differs
                            // from the cached field. For example, changing only StatusDescrip from
                            // "Open" to "Closed" (besides PreSave's stamps) adds
                            // [StatusDescrip]=@StatusDescrip after any preceding items.
                            if (DateCreated != _dateCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                                save = true;
                                first = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // String columns are bound as VarChar with the matching size
                                // constant after passing through EvalSqlString; Date and bool
                                // values go through the untyped AddWithValue overload.
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                save = true;
                                first = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                                save = true;
                                first = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                save = true;
                                first = false;
                            }
                            if (Status != _status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", Status);
                                save = true;
                                first = false;
                            }
                            if (StatusDescrip != _statusDescrip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StatusDescrip]=@StatusDescrip";
                                SqlHelper.AddWithValue(cmd, "@StatusDescrip", SqlDbType.VarChar, STATUSDESCRIP_SIZE, EvalSqlString(false, true, StatusDescrip));
                                save = true;
                                first = false;
                            }
                            if (Order != _order)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Order]=@Order";
                                SqlHelper.AddWithValue(cmd, "@Order", Order);
                                save = true;
                                first = false;
                            }
                            if (RelatedTable != _relatedTable)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable";
                                SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
                                save = true;
                                first = false;
                            }

                            // StatusID is bound unconditionally, even when no column changed and
                            // the command is never executed.
                            cmd.CommandText += " WHERE [StatusID]=@StatusID ";
                            SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);

                            // The UPDATE matches only if the stored LastChangedDateTime still
                            // equals the value this object loaded. A null value is tested with IS
                            // NULL because an equality comparison with NULL is never true in SQL.
                            // If the row's stamp has moved on, no row matches.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // The command, including the LastChangedDateTime guard, reaches the
                            // database only when at least one column changed.
                            if (save)
                            {
                                // The second argument, 1, is passed to the helper along with the
                                // command.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                osr.AddResult("Save", sqlResponse);

                                // A successful update reloads the row, which resets the cached
                                // fields so the next Save compares against the stored values.
                                if (!sqlResponse.IsError)
                                    Refresh();
                            }
                            // PostSave runs whenever validation passed, whether the UPDATE was
                            // skipped, succeeded or reported an error.
                            PostSave(osr, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert branch, taken when StatusID is 0; PreSave also copies the edit
                        // stamp into CreatedBy and DateCreated here.
                        osr = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(osr, skipValidation);

                        IDataValidator dataValidator = null;
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            osr.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!osr.IsError)
                        {
                            // Only the eight editable columns are inserted. StatusID comes from
                            // the identity, and the audit columns are read back by Refresh after
                            // the insert.
                            cmd.CommandText = $"INSERT INTO [dbo].[{TABLE}] "
                                + "([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[StatusDescrip],[Order],[RelatedTable]) VALUES ("
                                + "@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@StatusDescrip,@Order,@RelatedTable)";
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@StatusDescrip", SqlDbType.VarChar, STATUSDESCRIP_SIZE, EvalSqlString(false, true, StatusDescrip));
                            SqlHelper.AddWithValue(cmd, "@Order", Order);
                            SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);

                            // StatusID is set from the identity returned in the response only when
                            // the insert succeeded; after a failure it stays 0, so a retry inserts
                            // again.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            osr.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                StatusID = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(osr, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ExistsInDatabase picks Update or Insert for the fallback response, matching the
                // branch that would have been taken.
                if (osr == null)
                    osr = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                osr.AddResult("Save", ex);
            }
            return osr;
        }

        /// <summary>
        /// Refresh this object from the database.
        /// </summary>
        /// <returns>true if able to refresh from the database; false otherwise.</returns>
        public override bool Refresh()
        {
            // Refresh reloads by the current StatusID. When no row matches it returns false and
            // leaves every property and cached field as it was. An exception is logged and also
            // returns false.
            bool result = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [StatusID]=@StatusID";
                    SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites both properties and cached fields, so unsaved edits
                            // are discarded and change tracking restarts from the stored row.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gets CMSTATUS with the specified values.
        /// </summary>
        /// <returns>CMSTATUS with the specified values if it exists; null otherwise.</returns>
        public static CMSTATUS Get(int StatusID)
        {
            // Returns null both when no row has this StatusID and when the query throws; the
            // exception is only logged, so callers cannot tell the two apart.
            CMSTATUS result = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [StatusID]=@StatusID";
                    SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new CMSTATUS(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Gets list of CMSTATUS for the list of specified values.
        /// </summary>
        /// <returns>List of CMSTATUS.</returns>
        public static List<CMSTATUS> Get(List<int> StatusID)
        {
            // Rows come back in whatever order the database returns them. Ids with no matching row
            // are simply missing from the result.
            List<CMSTATUS> result = new List<CMSTATUS>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause appends the condition on [StatusID] for the given list, after
                    // the WHERE written just above.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[StatusID]", StatusID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new CMSTATUS(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception the partly filled list is replaced with an empty one, so
                // callers never get a partial result.
                result = new List<CMSTATUS>();
            }
            return result;
        }

        /// <summary>
        /// Reset the values of this CMSTATUS object from when this object was originally read from the database.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, StatusID and the audit columns included, to the cached
            // snapshot. This drops edits made since the last load, copy, Save or Delete.
            StatusID = _statusID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            StatusDescrip = _statusDescrip;
            Order = _order;
            RelatedTable = _relatedTable;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        ///<summary>
        /// Delete the row from the database.
        /// </summary>
        /// <param name="skipValidation">true to skip business object validation prior to the delete; false to perform business object validation prior to the delete.</param>
        /// <returns>OperationResponseList that contains information about any errors that occurred performing the delete, if any.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created up front, so an exception at any point is added to it and it
            // is still returned.
            OperationResponseList osr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        osr.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // Validation errors skip the DELETE entirely and leave the object unchanged.
                    if (!osr.IsError)
                    {
                        // Deletes by StatusID alone; unlike UPDATE there is no LastChangedDateTime
                        // condition.
                        cmd.CommandText = $"DELETE FROM [dbo].[{TABLE}] WHERE [StatusID]=@StatusID";
                        SqlHelper.AddWithValue(cmd, "@StatusID", StatusID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        osr.AddResult("Delete", sqlResponse);

                        // PostDelete runs after the DELETE whether it succeeded or reported an
                        // error.
                        PostDelete(osr);

                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete StatusID goes back to 0 so
                            // ExistsInDatabase is false and a later Save inserts a new row. The
                            // audit columns are cleared, while the data columns and their cached
                            // values are kept.
                            StatusID = _statusID = 0;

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
                osr.AddResult("Delete", ex);
            }
            return osr;
        }
        #endregion

        #region Standard Method Overrides

        /// <summary>
        /// Returns a String representation of this instance.
        /// </summary>
        /// <returns>A String representation of this instance.</returns>
        public override String ToString()
        {
            // Always returns the type name; it does not include StatusID or any other value.
            return "CMSTATUS";
        }

        /// <summary>
        /// Determines whether two Object instances are equal.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Two objects are equal when their StatusID values match, whatever their other values.
            // So any two unsaved instances (StatusID 0) compare equal, for example in a HashSet.
            return obj != null &&
                (obj is CMSTATUS) &&
                ((CMSTATUS)obj).StatusID == StatusID
                ;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Hashing StatusID alone keeps GetHashCode consistent with Equals; since Save and
            // Delete change StatusID, an object's hash changes across those calls.
            return StatusID.GetHashCode();
        }
        #endregion
        #region Abstract Model Implementations
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // EditedBy and DateEdited are stamped on every save with the logged-on user and the
            // current date. On an insert, CreatedBy and DateCreated take the same values, so a new
            // row starts with matching created and edited stamps.
            EditedBy = Database.DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }
        #endregion
    }
}
