/*
 * Maps rows of the dbo.CMCOLTYP table to objects and back, reading through one shared SELECT and
 * writing with parameterised INSERT, UPDATE and DELETE commands. Each read goes through Init,
 * which sets every public property together with a private cached copy. Save later compares the
 * properties with those copies, so an update only sends the columns that changed. A TypeID of 0
 * marks an object with no stored row and makes Save insert instead of update. After a successful
 * write, Refresh reloads the row so the key, the cache and the audit columns match the database
 * again.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;
using System;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Instances are compared and hashed by TypeID alone, so any two objects that both still have
    /// TypeID 0 count as equal.
    /// </summary>
    public class CMCOLTYP : AbstractModel
    {
        //LOG
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMCOLTYP).FullName);

        //Constants
        public static readonly string TABLE = "CMCOLTYP";
        /// <summary>
        /// Column names as stored in the table; the SQL strings below spell the names out
        /// literally, so renaming a constant here does not change any query.
        /// </summary>
        public static readonly string CN_TypeID = "TypeID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_ProjectType = "ProjectType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        //Field Lengths
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>
        /// Lengths bound to the VarChar parameters of the three text columns that Save writes.
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int PROJECTTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        // Base query used by populate methods
        internal static string BASE_QUERY = "SELECT [CMCOLTYP].[TypeID],[CMCOLTYP].[DateCreated],[CMCOLTYP].[CreatedBy],[CMCOLTYP].[DateEdited],[CMCOLTYP].[EditedBy],[CMCOLTYP].[Status],[CMCOLTYP].[ProjectType],[CMCOLTYP].[InsertedBy],[CMCOLTYP].[InsertedDateTime],[CMCOLTYP].[LastChangedBy],[CMCOLTYP].[LastChangedDateTime] FROM [dbo].[CMCOLTYP] WITH(NOLOCK) ";

        //Cached Property (Stored Db values)
        private int _typeID = default;
        /// <summary>
        /// Values as last read from the database or copied in by a constructor; Save compares each
        /// writable property against its copy to build the UPDATE, and ResetFromCached copies them
        /// back to drop edits.
        /// </summary>
        private Date _dateCreated = default;
        private string _createdBy = default;
        private Date _dateEdited = default;
        private string _editedBy = default;
        private bool _status = default;
        private string _projectType = default;
        private string _insertedBy = default;
        private DateTime? _insertedDateTime = default;
        private string _lastChangedBy = default;
        private DateTime? _lastChangedDateTime = default;


        //Database Properties
        public int TypeID { get; internal set; }
        /// <summary>
        /// These six are the columns Save writes; TypeID and the four audit properties have
        /// internal setters and are never sent by Save.
        /// </summary>
        public Date DateCreated { get; set; }
        public string CreatedBy { get; set; }
        public Date DateEdited { get; set; }
        public string EditedBy { get; set; }
        public bool Status { get; set; }
        public string ProjectType { get; set; }
        /// <summary>
        /// The audit values only change through Init on a read, the copy constructor, Merge, or the
        /// reset after a successful Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }



        //Computed Properties
        public override bool ExistsInDatabase
        {
            // TypeID is set from a read, from an insert's identity or from a copied object, and 0
            // is treated as meaning no row yet.
            get { return TypeID != 0; }
        }
        public override bool IsInsert => !ExistsInDatabase;
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // For example TypeID 42 gives "42", and an unsaved object gives "0".
                return TypeID.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        //Constructors
        public CMCOLTYP()
        {
            // Text fields start as empty strings rather than null, and each property equals its
            // cached copy, so a new object has no pending changes.
            TypeID = _typeID = default;           
            DateCreated = _dateCreated = default;
            CreatedBy = _createdBy = "";
            DateEdited = _dateEdited = default;
            EditedBy = _editedBy = "";
            Status = _status = default;
            ProjectType = _projectType = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = default;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = default;
            AddOnInit(true);
        }
        /// <summary>
        /// With the default clearPrimaryKey of true the copy keeps TypeID 0 and becomes a new row
        /// on Save; passing false makes it address the same row as the source.
        /// </summary>
        public CMCOLTYP(CMCOLTYP cmcoltyp, bool clearPrimaryKey = true) : this()
        {
            if (cmcoltyp != null)
            {
                if (!clearPrimaryKey)
                {
                    TypeID = _typeID = cmcoltyp.TypeID;
                }
                // The cached copies take the source's current property values, not its cached
                // ones, so edits still pending on the source look unchanged in the copy and would
                // not be sent by an update of the copy.
                DateCreated = _dateCreated = cmcoltyp.DateCreated;
                CreatedBy = _createdBy = cmcoltyp.CreatedBy;
                DateEdited = _dateEdited = cmcoltyp.DateEdited;
                EditedBy = _editedBy = cmcoltyp.EditedBy;
                Status = _status = cmcoltyp.Status;
                ProjectType = _projectType = cmcoltyp.ProjectType;
                InsertedBy = _insertedBy = cmcoltyp.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmcoltyp.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmcoltyp.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmcoltyp.LastChangedDateTime;
                // Only reached for a non-null source; with null the object stays as the default
                // constructor left it.
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Expects a reader already positioned on a row by Read, and reads only that current row.
        /// </summary>
        internal CMCOLTYP(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        //Initialisation
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 10 follow the column order of BASE_QUERY, so the SELECT list and these
            // reads must change together. GetString and GetByte throw on a NULL value, and the
            // callers' catch blocks turn that into a null or empty result.
            TypeID = _typeID = rs.GetInt32(0);
            // The two Date columns are read as strings and parsed by Date.DateFromString.
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            ProjectType = _projectType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // The DateTime audit columns go through GetNullableDate instead, so they may be null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8); ;
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10); ;
        }

        //Cached Property Accessors
        public void Merge(CMCOLTYP cmcoltyp)
        {
            // Copies the source's values into the properties only, leaving TypeID and the cached
            // copies untouched, so for a stored row the merged values differ from the cache and
            // are written by the next Save.
            if (cmcoltyp != null)
            {
                DateCreated = cmcoltyp.DateCreated;
                CreatedBy = cmcoltyp.CreatedBy;
                DateEdited = cmcoltyp.DateEdited;
                EditedBy = cmcoltyp.EditedBy;
                Status = cmcoltyp.Status;
                ProjectType = cmcoltyp.ProjectType;
                InsertedBy = cmcoltyp.InsertedBy;
                InsertedDateTime = cmcoltyp.InsertedDateTime;
                LastChangedBy = cmcoltyp.LastChangedBy;
                LastChangedDateTime = cmcoltyp.LastChangedDateTime;
            }
            // Runs even when the source is null.
            AddOnInit(false);
        }

        //Database Methods
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Chooses insert or update from ExistsInDatabase. Runs PreSave before validation so
            // the validator sees the stamped editor and dates, and writes nothing when the
            // response list reports an error. Exceptions are logged and added to the list rather
            // than thrown.
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // firstSet decides whether a comma goes before the next assignment;
                            // changed records whether any column was added at all.
                            bool firstSet = true;
                            bool changed = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[CMCOLTYP] SET ";
                            // Each writable column is added only if it differs from its cached
                            // value, and since PreSave has just stamped EditedBy and DateEdited,
                            // those join whenever the stamp differs from the stored one. Example:
                            // with only ProjectType edited and a new date stamp, the text becomes
                            // "UPDATE [dbo].[CMCOLTYP] SET
                            // [DateEdited]=@DateEdited,[ProjectType]=@ProjectType WHERE
                            // [TypeID]=@TypeID AND [LastChangedDateTime]=@LastChangedDateTime".
                            if (DateCreated != _dateCreated)
                            {
                                sqlCommand.CommandText += (firstSet ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                                changed = true;firstSet = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                sqlCommand.CommandText += (firstSet ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // Text values pass through EvalSqlString and are bound as VarChar
                                // with the length constants declared above.
                                SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                changed = true;firstSet = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                sqlCommand.CommandText += (firstSet ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(sqlCommand, "@DateEdited", DateEdited);
                                changed = true;firstSet = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                sqlCommand.CommandText += (firstSet ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(sqlCommand, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                changed = true;firstSet = false;
                            }
                            if (Status != _status)
                            {
                                sqlCommand.CommandText += (firstSet ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                                changed = true;firstSet = false;
                            }
                            if (ProjectType != _projectType)
                            {
                                sqlCommand.CommandText += (firstSet ? "" : ",") + "[ProjectType]=@ProjectType";
                                SqlHelper.AddWithValue(sqlCommand, "@ProjectType", System.Data.SqlDbType.VarChar, PROJECTTYPE_SIZE, EvalSqlString(false, true, ProjectType));
                                changed = true;firstSet = false;
                            }

                            // The WHERE clause is appended even when no column was added; in that
                            // case the command is never executed.
                            sqlCommand.CommandText += " WHERE [TypeID]=@TypeID ";
                            SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                            // The row is only updated if its LastChangedDateTime still equals the
                            // value this object holds. A null value needs IS NULL, because a
                            // comparison with NULL never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", ((DateTime)LastChangedDateTime));
                            }
                            // With nothing changed, no query runs and Refresh is skipped, but
                            // PostSave is still called.
                            if (changed)
                            {
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                operationResponseList.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Reloading resets the cached copies and picks up the stored
                                    // LastChangedDateTime, so the next update's change detection
                                    // and concurrency check start from the row as stored.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // Only the six writable columns are inserted; TypeID comes back as the
                            // identity, and the audit columns are read afterwards by Refresh.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[CMCOLTYP] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[ProjectType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@ProjectType)";
                            SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(sqlCommand, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                            SqlHelper.AddWithValue(sqlCommand, "@ProjectType", System.Data.SqlDbType.VarChar, PROJECTTYPE_SIZE, EvalSqlString(false, true, ProjectType));


                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            operationResponseList.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // TypeID must be set before Refresh, which looks the row up by it.
                                TypeID = result.Identity;
                                Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (operationResponseList == null)
                {
                    // ExistsInDatabase is evaluated when the failure is handled, so it reflects
                    // TypeID as it stands at that point.
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", ex);
            }
            return operationResponseList;
        }
        public override bool Refresh()
        {
            // Reloads this object's row by TypeID through Init, replacing both properties and
            // cached copies and so discarding unsaved edits. Returns false when no row matches,
            // leaving the object as it was, or when the read throws.
            bool result = false;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        if (sqlDataReader.Read())
                        {
                            Init(sqlDataReader);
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
        public static CMCOLTYP Get(int TypeID)
        {
            // Returns null both when no row has the given TypeID and when the query fails, so the
            // result alone cannot tell the two apart.
            CMCOLTYP CMCOLTYP = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        if (sqlDataReader.Read())
                        {
                            CMCOLTYP = new CMCOLTYP(sqlDataReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                CMCOLTYP = null;
            }
            return CMCOLTYP;
        }
        public static List<CMCOLTYP> Get(List<int> TypeID)
        {
            // The IN condition is built by AddSqlInClause after the WHERE. Ids with no row are
            // simply absent, the order follows the database since there is no ORDER BY, and a
            // failure yields an empty list rather than a partial one.
            List<CMCOLTYP> CMCOLTYPList = new List<CMCOLTYP>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[TypeID]", TypeID);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlDataReader.Read())
                        {
                            CMCOLTYPList.Add(new CMCOLTYP(sqlDataReader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                CMCOLTYPList = new List<CMCOLTYP>();
            }
            return CMCOLTYPList;
        }
        public void ResetFromCached()
        {
            // Copies every cached value back, including TypeID and the audit fields, discarding
            // all edits since the last read.
            TypeID = _typeID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            ProjectType = _projectType;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        public override OperationResponseList Delete(bool skipValidation=false)
        {
            // Validates unless skipped, then deletes by TypeID. PostDelete runs whether or not the
            // delete succeeded. On success the key and audit fields are cleared in both property
            // and cache, so ExistsInDatabase turns false and a later Save inserts the remaining
            // values as a new row.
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
                        sqlCommand.CommandText = "DELETE FROM [dbo].[CMCOLTYP] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue(sqlCommand, "@TypeID", TypeID);
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        operationResponseList.AddResult("Delete", result);
                        PostDelete(operationResponseList);
                        if (!result.IsError)
                        {
                            TypeID = _typeID = default;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = default;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }
        public override string ToString()
        {
            // Returns the table name only, not the key; DefaultFriendlyIdentity gives the key.
            return "CMCOLTYP";
        }
        public override bool Equals(object obj)
        {
            // Null or an object of another type is never equal; the is check also accepts
            // subclasses.
            return (((obj != null) && (obj is CMCOLTYP)) && (((CMCOLTYP)obj).TypeID == TypeID));
        }
        public override int GetHashCode()
        {
            return TypeID.GetHashCode();
        }
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Stamps the current user and date as editor on every save, and for a new row copies
            // them into the creator fields as well, overwriting whatever the caller set there.
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        //Static Methods
        public static List<CMCOLTYP> List(bool activeOnly = true)
        {
            // activeOnly keeps only rows whose Status column is 0, and results are sorted by
            // ProjectType. A failure is logged and yields an empty list.
            List<CMCOLTYP> CMCOLTYPList = new List<CMCOLTYP>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY;
                    if (activeOnly)
                    {
                        sqlCommand.CommandText += " WHERE [Status]=0 ";
                    }
                    sqlCommand.CommandText += " ORDER BY [ProjectType] ASC";
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlDataReader.Read())
                        {
                            CMCOLTYPList.Add(new CMCOLTYP(sqlDataReader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                CMCOLTYPList = new List<CMCOLTYP>();
            }
            return CMCOLTYPList;
        }
    }
}
