/*
 * Maps rows of the CMPRTYPE table to objects and writes them back. Each instance keeps two copies
 * of its values: public properties that callers edit and private underscore fields that hold the
 * values last loaded or saved. Save compares the two copies so that an update writes only the
 * columns that changed. Refresh and Init reload both copies from the database after a successful
 * write. The static Get and List methods build instances through the SqlDataReader constructor,
 * which depends on the column order in BASE_QUERY.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace Zenlavo.Model.Common
{
    /// <summary>
    ///     Data model for the CMPRTYPE table.
    /// </summary>
    public class CMPRTYPE : AbstractModel
    {
        /// <summary>
        /// Receives every exception caught by Save, Refresh, both Get overloads, Delete and List,
        /// because those methods return a result or null instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMPRTYPE).FullName);

        #region Data Constants
        /// <summary>
        /// The table name and the exact column names of the table.
        /// </summary>
        public static readonly String TABLE = "CMPRTYPE";
        public static readonly String CN_TypeID = "TypeID";
        public static readonly String CN_DateCreated = "DateCreated";
        public static readonly String CN_CreatedBy = "CreatedBy";
        public static readonly String CN_DateEdited = "DateEdited";
        public static readonly String CN_EditedBy = "EditedBy";
        public static readonly String CN_Status = "Status";
        public static readonly String CN_ProspectType = "ProspectType";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        
        /// <summary>
        /// Column sizes. Save passes CREATEDBY_SIZE, EDITEDBY_SIZE and PROSPECTTYPE_SIZE as the
        /// VarChar lengths of the matching parameters.
        /// </summary>
        public static readonly Int32 DATECREATED_SIZE = 8;
        public static readonly Int32 CREATEDBY_SIZE = 100;
        public static readonly Int32 DATEEDITED_SIZE = 8;
        public static readonly Int32 EDITEDBY_SIZE = 100;
        public static readonly Int32 PROSPECTTYPE_SIZE = 50;
        public static readonly Int32 INSERTEDBY_SIZE = 100;
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region Member Variables
        /// <summary>
        /// Cached copy of the values as last read from or written to the database. Save compares
        /// each property with its field here to decide whether the column goes into the UPDATE, and
        /// ResetFromCached copies these values back into the properties.
        /// </summary>
        private Int32 _typeID;
        private Date _dateCreated;
        private String _createdBy;
        private Date _dateEdited;
        private String _editedBy;
        private Boolean _status;
        private String _prospectType;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Sets every property and its cached field to the same default, so a fresh instance has no
        /// pending changes. TypeID 0 marks the instance as not yet in the database, so its first
        /// Save inserts.
        /// </summary>
        public CMPRTYPE()
        {
            TypeID = _typeID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = "";
            Status = _status = false;
            ProspectType = _prospectType = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, TypeID stays 0 and the copy saves as a new
        /// row. With false, the copy points at the same row. When the source is null, the result is
        /// the same as the default constructor.
        /// </summary>
        public CMPRTYPE(CMPRTYPE cmprtype, bool clearPrimaryKey = true) : this()
        {
            if (cmprtype != null)
            {
                if (!clearPrimaryKey)
                {
                    TypeID = _typeID = cmprtype.TypeID;
                }
                DateCreated = _dateCreated = cmprtype.DateCreated;
                CreatedBy = _createdBy = cmprtype.CreatedBy;
                DateEdited = _dateEdited = cmprtype.DateEdited;
                EditedBy = _editedBy = cmprtype.EditedBy;
                Status = _status = cmprtype.Status;
                ProspectType = _prospectType = cmprtype.ProspectType;
                InsertedBy = _insertedBy = cmprtype.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmprtype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmprtype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmprtype.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        #region DataReaderCtor
        /// <summary>
        /// The column order here fixes the ordinals that Init reads, 0 through 10, so the two must
        /// change together. The trailing space lets callers append WHERE or ORDER BY directly.
        /// WITH(NOLOCK) reads without taking shared locks.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [CMPRTYPE].[TypeID],[CMPRTYPE].[DateCreated],[CMPRTYPE].[CreatedBy],[CMPRTYPE].[DateEdited],[CMPRTYPE].[EditedBy],[CMPRTYPE].[Status],[CMPRTYPE].[ProspectType],[CMPRTYPE].[InsertedBy],[CMPRTYPE].[InsertedDateTime],[CMPRTYPE].[LastChangedBy],[CMPRTYPE].[LastChangedDateTime] FROM [dbo].[CMPRTYPE] WITH(NOLOCK) ";

        /// <summary>
        /// Expects a reader already advanced to a row produced by BASE_QUERY. Init then overwrites
        /// the defaults set by the chained constructor.
        /// </summary>
        internal CMPRTYPE(/*DO NOT RENAME*/SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Loads each property and its cached field together from the current row. Afterwards the
        /// instance counts as unchanged, so Refresh uses this method to resync after a save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            TypeID = _typeID = rs.GetInt32(0);
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // The Status column is read as a byte and converted to Boolean, with false as the
            // fallback value passed to ConvertType.
            Status = _status = Utilities.ConvertType<Boolean>(rs.GetByte(5), false);
            ProspectType = _prospectType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // Ordinals 8 and 10 go through GetNullableDate, which fills the nullable DateTime
            // properties.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }
        #endregion

        /// <summary>
        /// Copies the editable and audit values from another instance into the properties only.
        /// TypeID and the cached fields stay as they are, so a later Save on an existing row sees
        /// the merged values as changes and writes them to the current row.
        /// </summary>
        public void Merge(CMPRTYPE cmprtype)
        {
            if (cmprtype != null)
            {
                DateCreated = cmprtype.DateCreated;
                CreatedBy = cmprtype.CreatedBy;
                DateEdited = cmprtype.DateEdited;
                EditedBy = cmprtype.EditedBy;
                Status = cmprtype.Status;
                ProspectType = cmprtype.ProspectType;
                InsertedBy = cmprtype.InsertedBy;
                InsertedDateTime = cmprtype.InsertedDateTime;
                LastChangedBy = cmprtype.LastChangedBy;
                LastChangedDateTime = cmprtype.LastChangedDateTime;
            }
            // Runs whether or not the argument was null.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter is internal, so code outside this assembly cannot change which row the
        /// instance points to. Save sets it from the identity after an insert, and Delete resets it
        /// to 0.
        /// </summary>
        [DataMember]
        public Int32 TypeID { get; internal set; }

        [DataMember]
        public Date DateCreated { get; set; }

        [DataMember]
        public String CreatedBy { get; set; }

        [DataMember]
        public Date DateEdited { get; set; }

        [DataMember]
        public String EditedBy { get; set; }

        [DataMember]
        public Boolean Status { get; set; }

        [DataMember]
        public String ProspectType { get; set; }

        /// <summary>
        /// The four audit properties have internal setters and Save never writes them. They are
        /// filled only from the database through Init, or reset by Delete.
        /// </summary>
        [DataMember]
        public String InsertedBy { get; internal set; }

        [DataMember]
        public DateTime? InsertedDateTime { get; internal set; }

        [DataMember]
        public String LastChangedBy { get; internal set; }

        [DataMember]
        public DateTime? LastChangedDateTime { get; internal set; }
       
        /// <summary>
        /// Indication of whether instance exists in database or not
        /// </summary>
        public override Boolean ExistsInDatabase => TypeID != 0;

        /// <summary>
        /// Indication of whether instance is insert or update to database
        /// </summary>
        public override Boolean IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Returns friendly identity of instance
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                // Uses the key as the identity text, so an unsaved instance reports "0".
                return TypeID.ToString();
            }
        }

        /// <summary>
        /// Returns friendly name of instance
        /// </summary>
        public override String DefaultFriendlyName => CMPRTYPE.TABLE;
        #endregion

        #region Database Methods
        /// <summary>
        /// Chooses update or insert from ExistsInDatabase, stamps the audit fields through PreSave,
        /// and validates unless skipValidation is set. The SQL runs only if the response list has
        /// no errors. Database errors and exceptions are recorded in the returned list instead of
        /// being thrown.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        { 
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // TypeID is not 0, so the row is assumed to exist.
                    if (ExistsInDatabase) // if updating...
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the new EditedBy
                        // and DateEdited values.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // Build the SQL
                            Boolean firstColumn = true;
                            // Tracks whether any SET column was added. With no changes the command
                            // text ends as "SET  WHERE ...", and it is then never executed.
                            Boolean updateNecessary = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[CMPRTYPE] SET ";
                            // Each editable property is compared with its cached field. For
                            // example, if only EditedBy and ProspectType differ, the text becomes
                            // "UPDATE [dbo].[CMPRTYPE] SET
                            // [EditedBy]=@EditedBy,[ProspectType]=@ProspectType WHERE ...".
                            if (DateCreated != _dateCreated)
                            {
                                sqlCommand.CommandText += (firstColumn ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                                updateNecessary = true;
                                firstColumn = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                sqlCommand.CommandText += (firstColumn ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // The string is passed through EvalSqlString and typed as VarChar
                                // with the column length from the size constants.
                                SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                updateNecessary = true;
                                firstColumn = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                sqlCommand.CommandText += (firstColumn ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(sqlCommand, "@DateEdited", DateEdited);
                                updateNecessary = true;
                                firstColumn = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                sqlCommand.CommandText += (firstColumn ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(sqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                updateNecessary = true;
                                firstColumn = false;
                            }
                            if (Status != _status)
                            {
                                sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                                updateNecessary = true;
                                firstColumn = false;
                            }
                            if (ProspectType != _prospectType)
                            {
                                sqlCommand.CommandText += (firstColumn ? "" : ",") + "[ProspectType]=@ProspectType";
                                SqlHelper.AddWithValue(sqlCommand, "@ProspectType", SqlDbType.VarChar, PROSPECTTYPE_SIZE, EvalSqlString(false, true, ProspectType));
                                updateNecessary = true;
                                firstColumn = false;
                            }
                            // The key condition is always added, even when no column changed,
                            // because the command text is built before the updateNecessary check.
                            sqlCommand.CommandText += " WHERE [TypeID]=@TypeID ";
                            SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                            // Matches the LastChangedDateTime this instance last read, using IS
                            // NULL when it has none. If another writer changed the row since then,
                            // the WHERE matches nothing.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (updateNecessary)
                            {
                                // The 1 is passed to the helper with the command. Its result is
                                // added to the response list under "Save".
                                SqlResponse updateResult = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                operationResponseList.AddResult("Save", updateResult);
                                if (!updateResult.IsError)
                                {
                                    // On success, reloads the row so that both the properties and
                                    // the cached fields hold the stored values, including audit
                                    // columns set by the database.
                                    Refresh();
                                }
                            }
                            // Runs after the update attempt, and also when no column changed and
                            // nothing was executed.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else // else insert...
                    {
                        // TypeID is 0, so the values are inserted as a new row.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // Build the SQL
                            sqlCommand.CommandText = "INSERT INTO [dbo].[CMPRTYPE] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[ProspectType]) " +
                                                      "VALUES " +
                                                      "(@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@ProspectType)";
                            // Every editable column is sent, unlike the update path. The audit and
                            // key columns are left for the database to fill.
                            SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(sqlCommand, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                            SqlHelper.AddWithValue(sqlCommand, "@ProspectType", SqlDbType.VarChar, PROSPECTTYPE_SIZE, EvalSqlString(false, true, ProspectType));

                            // The helper returns the new identity value in the SqlResponse.
                            SqlResponse insertResult = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            operationResponseList.AddResult("Save", insertResult);
                            if (!insertResult.IsError)
                            {
                                // Setting the key before Refresh lets Refresh find the new row and
                                // load the values the database generated.
                                TypeID = insertResult.Identity;
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The list is null only if the exception came before one was created, for example
                // when obtaining the command failed. The operation is then chosen again from
                // ExistsInDatabase.
                if (operationResponseList == null)
                {
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", e);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Re-reads the row for the current TypeID into both the properties and the cached fields.
        /// Returns false if no row matches or an exception was logged, and in both cases leaves the
        /// instance unchanged.
        /// </summary>
        public override Boolean Refresh()
        {
            Boolean success = false;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            Init(reader);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws. Callers cannot
        /// tell these two cases apart from the result.
        /// </summary>
        public static CMPRTYPE Get(Int32 TypeID)
        {
            CMPRTYPE cmprtype = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                    using(SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            cmprtype = new CMPRTYPE(reader);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                cmprtype = null;
            }
            return cmprtype;
        }

        /// <summary>
        /// Returns one instance per matching row, in no guaranteed order, because the query has no
        /// ORDER BY. Returns an empty list if the query fails.
        /// </summary>
        public static List<CMPRTYPE> Get(List<Int32> TypeID)
        {
             List<CMPRTYPE> list = new List<CMPRTYPE>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    // Appends an IN condition on [TypeID] after "WHERE ", with one parameter per
                    // id named from the "@Param" prefix.
                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[TypeID]", TypeID, false, false);
                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new CMPRTYPE(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A failure partway through reading discards any rows already read.
                list = new List<CMPRTYPE>();
            }
            return list;
        }

        /// <summary>
        /// Restores every property, including TypeID and the audit fields, from the cached copy,
        /// which discards edits made since the last load or save.
        /// </summary>
        public void ResetFromCached()
        {
            TypeID = _typeID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            ProspectType = _prospectType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row for the current TypeID after optional validation. The outcome is
        /// recorded in the returned list rather than thrown. Unlike Save, it does not call PreSave.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        // Build delete SQL
                        sqlCommand.CommandText = "DELETE FROM [dbo].[CMPRTYPE] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                        SqlResponse deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        operationResponseList.AddResult("Delete", deleteResult);
                        // PostDelete is called with the list before the delete result is checked,
                        // so it also runs when the delete failed.
                        PostDelete(operationResponseList);
                        if (!deleteResult.IsError)
                        {
                            // Clears only the key and the audit fields. The editable values stay,
                            // so a later Save on this instance inserts a new row with them.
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
                LOG.Error(e);
                operationResponseList.AddResult("Delete", e);
            }
            return operationResponseList;
        }

        public override String ToString()
        {
            return "CMPRTYPE";
        }
        #endregion

        #region Equals / GetHashCode
        /// <summary>
        /// Equality uses only TypeID, so two unsaved instances, both with TypeID 0, compare equal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            return obj != null && obj is CMPRTYPE && ((CMPRTYPE)obj).TypeID == TypeID;
        }

        public override Int32 GetHashCode()
        {
            // Matches Equals by hashing the same key.
            return TypeID.GetHashCode();
        }
        #endregion
        
        /// <summary>
        /// Stamps the current user and date on every save. For an insert, it also copies them into
        /// CreatedBy and DateCreated, so all four columns share the same values.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, Boolean skipValidation)
        {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            // On an update the creation fields are left as they are, so they enter the SET list
            // only if the caller changed them.
            if(!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        /// <summary>
        /// Returns list of CMPRType.
        /// </summary>
        /// <param name="activeOnly">Flag indicating whether to return active only, or all</param>
        /// <returns></returns>
        public static List<CMPRTYPE> List(Boolean activeOnly = true)
        {
            // On a query failure the partial list is replaced with an empty one, so the result is
            // never null.
            List<CMPRTYPE> list = new List<CMPRTYPE>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY;
                    if (activeOnly)
                    {
                        // Treats a stored Status of 0 as active, so with activeOnly true only rows
                        // whose Status is false are returned.
                        sqlCommand.CommandText += " WHERE [Status]=0 ";
                    }
                    // Results are sorted by ProspectType whether or not the filter is applied.
                    sqlCommand.CommandText += " ORDER BY [ProspectType] ASC";
                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new CMPRTYPE(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                list = new List<CMPRTYPE>();
            }
            return list;
        }
    }
}
