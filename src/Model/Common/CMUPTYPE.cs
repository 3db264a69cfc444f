/*
 * Maps rows of the CMUPTYPE table to objects and back, with SQL Server reads, inserts, updates and
 * deletes. Each property has a private twin field holding the values last loaded or saved. Save
 * compares the two sets to write only the changed columns, then calls Refresh, which reads the row
 * back through Init and resets both sets. Every read builds on BASE_QUERY, whose column order must
 * match the ordinals Init reads. Database errors are logged and come back as empty, null, false or
 * error results rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One row of CMUPTYPE. A TypeID of 0 marks an object not yet stored, and the database assigns
    /// the identity on insert.
    /// </summary>
    public class CMUPTYPE : AbstractModel
    {
        /// <summary>
        /// Receives every exception caught by the data-access methods below before they return a
        /// fallback value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CMUPTYPE).FullName);

        /// <summary>
        /// Used as the friendly name returned by DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "CMUPTYPE";
        public static readonly string CN_TypeID = "TypeID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_UpType = "UpType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Only CREATEDBY_SIZE, EDITEDBY_SIZE and UPTYPE_SIZE are passed as VarChar parameter sizes
        /// in Save; the others are not read in this class.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int UPTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads columns by position, so the column order here must stay in step with its
        /// ordinals 0 to 10. The trailing space lets callers append WHERE or ORDER BY text
        /// directly.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [CMUPTYPE].[TypeID],[CMUPTYPE].[DateCreated],[CMUPTYPE].[CreatedBy],[CMUPTYPE].[DateEdited],[CMUPTYPE].[EditedBy],[CMUPTYPE].[Status],[CMUPTYPE].[UpType],[CMUPTYPE].[InsertedBy],[CMUPTYPE].[InsertedDateTime],[CMUPTYPE].[LastChangedBy],[CMUPTYPE].[LastChangedDateTime] FROM [dbo].[CMUPTYPE] WITH(NOLOCK) ";

        /// <summary>
        /// Snapshot of the values last read from or written to the database. Save diffs the public
        /// properties against these fields, and ResetFromCached restores the properties from them.
        /// </summary>
        private int _typeID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private bool _status;
        private string _upType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;


        /// <summary>
        /// Sets both the properties and the snapshot to empty values, so a new object has no
        /// pending changes and TypeID 0 makes Save insert it.
        /// </summary>
        public CMUPTYPE()
        {
            TypeID = _typeID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            Status = _status = false;
            UpType = _upType = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// By default the copy keeps TypeID 0, so saving it inserts a new row. For example, copying
        /// a loaded row whose TypeID is 7 gives an object that gets a fresh identity on Save,
        /// unless clearPrimaryKey is false. The snapshot is set from the source's current
        /// properties, not from its snapshot.
        /// </summary>
        public CMUPTYPE(CMUPTYPE cmuptype, bool clearPrimaryKey = true)
            : this()
        {
            if (cmuptype != null)
            {
                if (!clearPrimaryKey)
                {
                    TypeID = _typeID = cmuptype.TypeID;          // Primary key
                }
                DateCreated         = _dateCreated         = cmuptype.DateCreated;
                CreatedBy           = _createdBy           = cmuptype.CreatedBy;
                DateEdited          = _dateEdited          = cmuptype.DateEdited;
                EditedBy            = _editedBy            = cmuptype.EditedBy;
                Status              = _status              = cmuptype.Status;
                UpType              = _upType              = cmuptype.UpType;
                InsertedBy          = _insertedBy          = cmuptype.InsertedBy;
                InsertedDateTime    = _insertedDateTime    = cmuptype.InsertedDateTime;
                LastChangedBy       = _lastChangedBy       = cmuptype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmuptype.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row, which must come from a BASE_QUERY
        /// select.
        /// </summary>
        internal CMUPTYPE(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        // sets all properties from the sql results. Assumes a
        // BASE_QUERY select
        private void Init(SqlDataReader rs)
        {
            // Dates are stored as strings and parsed by Date.DateFromString. Status is read as a
            // byte and converted to bool, defaulting to false. GetString throws on a database
            // NULL, so null text columns fail here and are caught by the calling method.
            TypeID = _typeID = rs.GetInt32(0);
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            UpType = _upType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Copies every property except TypeID and the audit fields without touching the snapshot.
        /// The merged values therefore count as changes on the next Save. AddOnInit(false) runs
        /// even when the argument is null.
        /// </summary>
        public void Merge(CMUPTYPE cmuptype)
        {
            if (cmuptype != null)
            {
                DateCreated         = cmuptype.DateCreated;
                CreatedBy           = cmuptype.CreatedBy;
                DateEdited          = cmuptype.DateEdited;
                EditedBy            = cmuptype.EditedBy;
                Status              = cmuptype.Status;
                UpType              = cmuptype.UpType;
                InsertedBy          = cmuptype.InsertedBy;
                InsertedDateTime    = cmuptype.InsertedDateTime;
                LastChangedBy       = cmuptype.LastChangedBy;
                LastChangedDateTime = cmuptype.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// The audit fields from InsertedBy onward have internal setters and are never written by
        /// Save; their values arrive only through Init after a read.
        /// </summary>
        public int TypeID { get; internal set; }
        public Date DateCreated { get; set; }
        public string CreatedBy { get; set; }
        public Date DateEdited { get; set; }
        public string EditedBy { get; set; }
        public bool Status { get; set; }
        public string UpType { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        /// <summary>
        /// True once TypeID is non-zero, which happens after a read or after an insert returns the
        /// identity.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return TypeID != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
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
            get { return TABLE; }
        }

        // Saves the model to the database.
        // Returns an OperationResponseList.
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList result = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(result, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            result.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!result.IsError)
                        {
                            // firstUpdate controls comma placement between SET items, and doUpdate
                            // records whether any column differs from the snapshot. When nothing
                            // changed, the statement is built but never executed.
                            bool firstUpdate = true;
                            bool doUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[CMUPTYPE] SET ";
                            // PreSave has already set DateEdited and EditedBy, so those
                            // comparisons see the new stamp against the loaded values.
                            if (DateCreated != _dateCreated)
                            {
                                cmd.CommandText = cmd.CommandText + (firstUpdate ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                                doUpdate = true;
                                firstUpdate = false;
                            }

                            if (CreatedBy != _createdBy)
                            {
                                cmd.CommandText = cmd.CommandText + (firstUpdate ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
                                doUpdate = true;
                                firstUpdate = false;
                            }

                            if (DateEdited != _dateEdited)
                            {
                                cmd.CommandText = cmd.CommandText + (firstUpdate ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                                doUpdate = true;
                                firstUpdate = false;
                            }

                            if (EditedBy != _editedBy)
                            {
                                cmd.CommandText = cmd.CommandText + (firstUpdate ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
                                doUpdate = true;
                                firstUpdate = false;
                            }

                            if (Status != _status)
                            {
                                cmd.CommandText = cmd.CommandText + (firstUpdate ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", Status);
                                doUpdate = true;
                                firstUpdate = false;
                            }

                            if (UpType != _upType)
                            {
                                cmd.CommandText = cmd.CommandText + (firstUpdate ? "" : ",") + "[UpType]=@UpType";
                                SqlHelper.AddWithValue(cmd, "@UpType", SqlDbType.VarChar, UPTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, UpType));
                                doUpdate = true;
                                firstUpdate = false;
                            }
                            // The key condition is followed by a match on LastChangedDateTime as
                            // last loaded. If the row's stored value has changed since the read,
                            // the UPDATE matches no row.
                            cmd.CommandText = cmd.CommandText + " WHERE [TypeID]=@TypeID ";
                            SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);

                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText = cmd.CommandText + "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText = cmd.CommandText + "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (doUpdate)
                            {
                                // On success Refresh reloads the row, taking in values set by the
                                // database and resetting the snapshot so the next Save sees no
                                // pending changes.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                result.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // synchronize changes made by db and validator func
                                    Refresh();
                                }
                            }

                            PostSave(result, skipValidation);
                        }
                    }
                    else
                    {
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(result, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            result.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!result.IsError)
                        {
                            // Only the six editable columns are written. TypeID comes from the
                            // identity and the audit columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[CMUPTYPE] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[UpType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@UpType)";

                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@UpType", SqlDbType.VarChar, UPTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, UpType));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            result.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Setting TypeID turns ExistsInDatabase true, so Refresh can load
                                // the new row by key and later Saves take the update path.
                                TypeID = response.Identity;
                                // synchronize changes made by db and validator func
                                Refresh();
                            }

                            PostSave(result, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                if (result == null)
                {
                    // When the exception came before result was built, a response is created here
                    // so the caller still receives the exception in the list.
                    result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                result.AddResult("Save", e);
            }
            return result;
        }

        // Attempts to refresh the model from the database.
        // Returns true on success, false on failure.
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                result = false;
            }
            return result;
        }

        // Get a single model from the DB using the provided parameters
        public static CMUPTYPE Get(int TypeID)
        {
            CMUPTYPE result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new CMUPTYPE(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                result = null;
            }
            return result;
        }

        // Get a list of certain models that match provided parameters.
        public static List<CMUPTYPE> Get(List<int> TypeID)
        {
            List<CMUPTYPE> result = new List<CMUPTYPE>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[TypeID]", TypeID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new CMUPTYPE(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                result = new List<CMUPTYPE>();
            }
            return result;
        }

        // Reset any changes to this model to the state last read from the database.
        public void ResetFromCached()
        {
            TypeID = _typeID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            UpType = _upType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }


        // Attempts to perform a database delete of the model based on primary key.
        // Returns an OperationResponseList containing an error, if any.
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        result.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!result.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CMUPTYPE] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        result.AddResult("Delete", response);
                        PostDelete(result);
                        if (!response.IsError)
                        {
                            // On success only the key and audit fields are cleared. The other data
                            // stays, so a later Save takes the insert path and writes it as a new
                            // row with a new identity.
                            TypeID = _typeID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                result.AddResult("Delete", e);
            }
            return result;
        }

        // String representation of the model.
        public override string ToString()
        {
            return "CMUPTYPE";
        }

        // Equality based on primary key.
        public override bool Equals(object obj)
        {
            CMUPTYPE cmuptype = obj as CMUPTYPE;
            return cmuptype != null && cmuptype.TypeID == TypeID;
        }

        // Hash function of primary key.
        public override int GetHashCode()
        {
            return TypeID.GetHashCode();
        }


        /// <summary>
        /// Stamps the current DbLogon user and Date.Now as editor on every save. On insert it
        /// copies them into the created fields, so CreatedBy and DateCreated match EditedBy and
        /// DateEdited for a new row.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Update the edited fields
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;

            // Set the created fields if this is an insert
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }


        // Generate a List of all models matching provided criteria (if any provided)
        public static List<CMUPTYPE> List(bool activeOnly = true)
        {
            List<CMUPTYPE> result = new List<CMUPTYPE>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;

                    if (activeOnly)
                    {
                        cmd.CommandText = cmd.CommandText + " WHERE [Status]=0 ";
                    }

                    cmd.CommandText = cmd.CommandText + " ORDER BY [UpType] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new CMUPTYPE(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error<Exception>(e);
                result = new List<CMUPTYPE>();
            }
            return result;
        }
    }
}
