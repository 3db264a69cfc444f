/*
 * Maps one row of the SQL Server table CMTSKTYP to an object and handles reading, saving and
 * deleting it. Rows are loaded through BASE_QUERY, and Init copies each column into both a public
 * property and a private backing field. The backing fields act as a baseline, so Save can find
 * which properties changed and write only those in an UPDATE. Records whose TypeID is 0 are
 * inserted instead, and the key is taken from the identity value the database returns. After a
 * successful write, Refresh rereads the row so the audit columns and baselines match the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Task types (model)
    /// </summary>
    public class CMTSKTYP : AbstractModel
    {

        #region Member Properties

        /// <summary>
        /// These backing fields keep the values last loaded from the database, or set by a
        /// constructor, Init or Delete. Save compares each property with its field to decide which
        /// columns to update, and ResetFromCached copies the fields back into the properties. Code
        /// that assigns only the property leaves the field as it was, so the value counts as a
        /// pending change.
        /// </summary>
        private int _typeID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private bool _status;
        private string _taskType;
        private int _backColor;
        private int _textColor;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Primary Keys


        /// <summary>
        /// Typeid
        /// SQL Data Type: int
        /// DB Default: 
        /// </summary>
        public int TypeID
        {
            get;
            // The key can only be set inside this assembly: by Init when reading a row, by Save
            // from the new identity, or by the constructors and Delete.
            internal set;
        }


        #endregion

        /// <summary>
        /// Datecreated
        /// SQL Data Type: char(8)
        /// DB Default: '        '
        /// </summary>
        public Date DateCreated
        {
            get;
            set;
        }
        /// <summary>
        /// User who created the task type
        /// SQL Data Type: varchar(100)
        /// DB Default: ''
        /// </summary>
        public string CreatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// Datemodified
        /// SQL Data Type: char(8)
        /// DB Default: '        '
        /// </summary>
        public Date DateEdited
        {
            get;
            set;
        }
        /// <summary>
        /// User who modified the task type
        /// SQL Data Type: varchar(100)
        /// DB Default: ''
        /// </summary>
        public string EditedBy
        {
            get;
            set;
        }
        /// <summary>
        /// Status
        /// SQL Data Type: bit
        /// DB Default: ((0))
        /// </summary>
        public bool Status
        {
            get;
            set;
        }
        /// <summary>
        /// Tasktype
        /// SQL Data Type: varchar(50)
        /// DB Default: ''
        /// </summary>
        public string TaskType
        {
            get;
            set;
        }
        /// <summary>
        /// Backcolor
        /// SQL Data Type: int
        /// DB Default: ((0))
        /// </summary>
        public int BackColor
        {
            get;
            set;
        }
        /// <summary>
        /// Textcolor
        /// SQL Data Type: int
        /// DB Default: ((0))
        /// </summary>
        public int TextColor
        {
            get;
            set;
        }
        /// <summary>
        /// User who created this record (audit trail)
        /// SQL Data Type: varchar(100)
        /// DB Default: ''
        /// </summary>
        public string InsertedBy
        {
            get;
            // Save never sends this or the other three audit properties to the database; they get
            // their values only from rows that Init reads.
            internal set;
        }
        /// <summary>
        /// Date and time this record was created (audit trail)
        /// SQL Data Type: datetime
        /// DB Default: 
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        /// <summary>
        /// User who last changed this record (audit trail)
        /// SQL Data Type: varchar(100)
        /// DB Default: ''
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }
        /// <summary>
        /// Date and time this record was last changed (audit trail)
        /// SQL Data Type: datetime
        /// DB Default: 
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        #endregion

        #region Logger
        /// <summary>
        /// Save, Refresh, both Get overloads, Delete and List log exceptions here and do not
        /// rethrow them. Callers learn of a failure only from a null or false return value, an
        /// empty list, or an error entry in the response list.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMTSKTYP).FullName);
        #endregion

        #region Constants (Table and Column Names)

        /// <summary>Table name</summary>
        public static readonly string TABLE = "CMTSKTYP";
        /// <summary>Column name [TypeID]. Typeid. int</summary>
        public static readonly string CN_TypeID = "TypeID";
        /// <summary>Column name [DateCreated]. Datecreated. char(8)</summary>
        public static readonly string CN_DateCreated = "DateCreated";
        /// <summary>Column name [CreatedBy]. User who created the task type. varchar(100)</summary>
        public static readonly string CN_CreatedBy = "CreatedBy";
        /// <summary>Column name [DateEdited]. Datemodified. char(8)</summary>
        public static readonly string CN_DateEdited = "DateEdited";
        /// <summary>Column name [EditedBy]. User who modified the task type. varchar(100)</summary>
        public static readonly string CN_EditedBy = "EditedBy";
        /// <summary>Column name [Status]. Status. bit</summary>
        public static readonly string CN_Status = "Status";
        /// <summary>Column name [TaskType]. Tasktype. varchar(50)</summary>
        public static readonly string CN_TaskType = "TaskType";
        /// <summary>Column name [BackColor]. Backcolor. int</summary>
        public static readonly string CN_BackColor = "BackColor";
        /// <summary>Column name [TextColor]. Textcolor. int</summary>
        public static readonly string CN_TextColor = "TextColor";
        /// <summary>Column name [InsertedBy]. User who created this record (audit trail). varchar(100)</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>Column name [InsertedDateTime]. Date and time this record was created (audit trail). datetime</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>Column name [LastChangedBy]. User who last changed this record (audit trail). varchar(100)</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>Column name [LastChangedDateTime]. Date and time this record was last changed (audit trail). datetime</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region Constants (Compare Data)
        #region String Length Constants

        /// <summary>
        /// SQL Data Type: char(8)
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>
        /// SQL Data Type: varchar(100)
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        /// <summary>
        /// SQL Data Type: char(8)
        /// </summary>
        public static readonly int DATEEDITED_SIZE = 8;
        /// <summary>
        /// SQL Data Type: varchar(100)
        /// </summary>
        public static readonly int EDITEDBY_SIZE = 100;
        /// <summary>
        /// SQL Data Type: varchar(50)
        /// </summary>
        public static readonly int TASKTYPE_SIZE = 50;
        /// <summary>
        /// SQL Data Type: varchar(100)
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// SQL Data Type: varchar(100)
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        #endregion




        /// <summary>
        /// The column order here must match the ordinals that Init reads (0 for TypeID through 12
        /// for LastChangedDateTime). Adding or moving a column without changing Init makes the
        /// wrong values land in the wrong properties. WITH(NOLOCK) reads without taking shared
        /// locks, so a result may include changes that are not yet committed. The trailing space
        /// lets callers append a WHERE or ORDER BY directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
                                                "[CMTSKTYP].[TypeID]," +
                                                "[CMTSKTYP].[DateCreated]," +
                                                "[CMTSKTYP].[CreatedBy]," +
                                                "[CMTSKTYP].[DateEdited]," +
                                                "[CMTSKTYP].[EditedBy]," +
                                                "[CMTSKTYP].[Status]," +
                                                "[CMTSKTYP].[TaskType]," +
                                                "[CMTSKTYP].[BackColor]," +
                                                "[CMTSKTYP].[TextColor]," +
                                                "[CMTSKTYP].[InsertedBy]," +
                                                "[CMTSKTYP].[InsertedDateTime]," +
                                                "[CMTSKTYP].[LastChangedBy]," +
                                                "[CMTSKTYP].[LastChangedDateTime] " +
                                                "FROM [dbo].[CMTSKTYP] WITH(NOLOCK) ";


        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CMTSKTYP()
        {

            // Each line sets the property and its baseline field together, so a fresh object has
            // no pending changes and its TypeID of 0 marks it as not yet in the database.
            TypeID = _typeID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = string.Empty;
            DateEdited = _dateEdited = null;
            EditedBy = _editedBy = string.Empty;
            Status = _status = false;
            TaskType = _taskType = string.Empty;
            BackColor = _backColor = 0;
            TextColor = _textColor = 0;
            InsertedBy = _insertedBy = string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Clone Constructor
        /// </summary>
        public CMTSKTYP(CMTSKTYP cmtsktyp, bool clearPrimaryKey = true): this()
        {
            // When the source is null, the object keeps the defaults from this(), and only the
            // AddOnInit(true) call from the default constructor has run.
            if (cmtsktyp != null)
            {
                // With the default clearPrimaryKey of true, TypeID stays 0, so saving the copy
                // inserts a new row rather than updating the source's row.
                if (!clearPrimaryKey)
                {
                    TypeID = _typeID = cmtsktyp.TypeID;
                }
                // The baselines take the source's current property values. Any unsaved edits on
                // the source therefore count as the clone's starting state, not as its pending
                // changes.
                DateCreated = _dateCreated = cmtsktyp.DateCreated;
                CreatedBy = _createdBy = cmtsktyp.CreatedBy;
                DateEdited = _dateEdited = cmtsktyp.DateEdited;
                EditedBy = _editedBy = cmtsktyp.EditedBy;
                Status = _status = cmtsktyp.Status;
                TaskType = _taskType = cmtsktyp.TaskType;
                BackColor = _backColor = cmtsktyp.BackColor;
                TextColor = _textColor = cmtsktyp.TextColor;
                InsertedBy = _insertedBy = cmtsktyp.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmtsktyp.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmtsktyp.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmtsktyp.LastChangedDateTime;

                AddOnInit(false);
            }
        }
        /// <summary>
        /// SqlDataReader Constructor
        /// This is the most efficient way to create the class, but it is less desirable for unit testing, use caution
        /// </summary>
        internal CMTSKTYP(SqlDataReader rs)
            : this()
        {

            // Init reads from the current row, so the caller must already have called Read on the
            // reader and got true.
            Init(rs);

            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Ordinals follow the column order of BASE_QUERY. The char(8) date columns are turned
            // into Date values by Date.DateFromString, and the two datetime audit columns are read
            // through SqlHelper.GetNullableDate so they can be null. Because both properties and
            // baselines are overwritten, any in-memory edits are lost.
            TypeID = _typeID = rs.GetInt32(0);
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = rs.GetString(2).EvalStringIgnoreTab();
            DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = _editedBy = rs.GetString(4).EvalStringIgnoreTab();
            Status = _status = rs.GetBoolean(5);
            TaskType = _taskType = rs.GetString(6).EvalStringIgnoreTab();
            BackColor = _backColor = rs.GetInt32(7);
            TextColor = _textColor = rs.GetInt32(8);
            InsertedBy = _insertedBy = rs.GetString(9).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = _lastChangedBy = rs.GetString(11).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);

        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Merge copies every column except TypeID into the properties only, not into the backing
        /// fields. The copied values are therefore treated as changes by the next Save on this
        /// object. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(CMTSKTYP cmtsktyp)
        {
            if (cmtsktyp != null)
            {
                DateCreated = cmtsktyp.DateCreated;
                CreatedBy = cmtsktyp.CreatedBy;
                DateEdited = cmtsktyp.DateEdited;
                EditedBy = cmtsktyp.EditedBy;
                Status = cmtsktyp.Status;
                TaskType = cmtsktyp.TaskType;
                BackColor = cmtsktyp.BackColor;
                TextColor = cmtsktyp.TextColor;
                InsertedBy = cmtsktyp.InsertedBy;
                InsertedDateTime = cmtsktyp.InsertedDateTime;
                LastChangedBy = cmtsktyp.LastChangedBy;
                LastChangedDateTime = cmtsktyp.LastChangedDateTime;

            }

            AddOnInit(false);
        }

        public override bool ExistsInDatabase
        {
            // Identity keys start above zero in practice, so a TypeID of 0 means this row has not
            // been inserted. This decides whether Save runs an UPDATE or an INSERT.
            get { return TypeID != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // Returns TypeID as text; for example, 42 gives "42", and an unsaved object gives "0".
            get
            {
                string friendlyId = string.Empty;
                if (!object.ReferenceEquals(null, TypeID)) { friendlyId += TypeID; }
                return friendlyId;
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
        /// Insert or Update
        /// If Insert, automatically retrieves the key for the new record
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orl stays null until the insert or update branch creates it. The catch block checks
            // for that case, because an exception can occur before either branch runs.
            OperationResponseList orl = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    if (ExistsInDatabase)
                    {
                        // PreSave runs before validation, so the validator sees the EditedBy and
                        // DateEdited values stamped by PreSave.
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(orl, skipValidation);

                        if (!skipValidation)
                        {

                            dataValidator = GetDataValidator();
                            orl.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // When validation reports an error, nothing is sent to the database and
                        // PostSave is not called; orl is returned with the validation result.
                        if (!orl.IsError)
                        {
                            // firstColumn controls the comma placement, and updateColumns records
                            // whether any column differs. For example, if only TaskType changed
                            // from "Bug" to "Defect" and PreSave left the other fields equal to
                            // their baselines, the text becomes "UPDATE [dbo].[CMTSKTYP] SET
                            // [TaskType]=@TaskType WHERE ...". The change checks run after
                            // PreSave, so EditedBy and DateEdited are included whenever the values
                            // PreSave wrote differ from their baselines.
                            bool firstColumn = true;
                            bool updateColumns = false;
                            cmd.CommandText = "UPDATE [dbo].[CMTSKTYP] SET ";
                            if (DateCreated != _dateCreated)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                                updateColumns = true;
                                firstColumn = false;
                            }
                            // String columns are sent as varchar with the size constant for the
                            // column, after passing through EvalSqlString.
                            if (CreatedBy != _createdBy)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                updateColumns = true;
                                firstColumn = false;
                            }
                            if (DateEdited != _dateEdited)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                                updateColumns = true;
                                firstColumn = false;
                            }
                            if (EditedBy != _editedBy)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                updateColumns = true;
                                firstColumn = false;
                            }
                            if (Status != _status)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", Status);
                                updateColumns = true;
                                firstColumn = false;
                            }
                            if (TaskType != _taskType)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[TaskType]=@TaskType";
                                SqlHelper.AddWithValue(cmd, "@TaskType", SqlDbType.VarChar, TASKTYPE_SIZE, EvalSqlString(false, true, TaskType));
                                updateColumns = true;
                                firstColumn = false;
                            }
                            if (BackColor != _backColor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[BackColor]=@BackColor";
                                SqlHelper.AddWithValue(cmd, "@BackColor", BackColor);
                                updateColumns = true;
                                firstColumn = false;
                            }
                            if (TextColor != _textColor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[TextColor]=@TextColor";
                                SqlHelper.AddWithValue(cmd, "@TextColor", TextColor);
                                updateColumns = true;
                                firstColumn = false;
                            }

                            // Matching on LastChangedDateTime as well as the key means the UPDATE
                            // only hits a row that has not changed since this object last read it.
                            // The IS NULL branch covers rows whose audit time was never set,
                            // because an equality test against a null parameter would match
                            // nothing.
                            cmd.CommandText += " WHERE [TypeID]=@TypeID ";
                            SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no property differs from its baseline, no statement runs and no
                            // "Save" result is added. PostSave still runs.
                            if (updateColumns)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh reloads the row, which brings in the new audit
                                    // values and resets the baselines. A second Save right away
                                    // then finds no changes.
                                    Refresh(); // Update Audit Columns
                                }
                            }

                            PostSave(orl, skipValidation);
                        }

                    }
                    else
                    {

                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(orl, skipValidation);


                        if (!skipValidation)
                        {

                            dataValidator = GetDataValidator();
                            orl.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError)
                        {
                            // Only the eight editable columns are inserted. TypeID comes from the
                            // identity value, and the audit columns are left to the database and
                            // read back afterwards.
                            cmd.CommandText = "INSERT INTO [dbo].[CMTSKTYP] " +
                                "([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[TaskType],[BackColor],[TextColor]) " +
                                "VALUES " +
                                "(@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@TaskType,@BackColor,@TextColor)";

                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@TaskType", SqlDbType.VarChar, TASKTYPE_SIZE, EvalSqlString(false, true, TaskType));
                            SqlHelper.AddWithValue(cmd, "@BackColor", BackColor);
                            SqlHelper.AddWithValue(cmd, "@TextColor", TextColor);

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // The identity value is placed in TypeID first so that Refresh can
                                // find the new row. Refresh's call to Init then also copies it
                                // into _typeID.
                                TypeID = sr.Identity;
                                Refresh(); // Update Audit Columns
                            }

                            PostSave(orl, skipValidation);
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (orl == null)
                {
                    // This handles an exception thrown before orl was created. ExistsInDatabase is
                    // checked again so the response records the operation that was attempted.
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult("Save", ex);
            }
            return orl;
        }
        /// <summary>
        /// Refresh the properties from the database
        /// </summary>
        /// <returns>Returns a boolean that indicates if the model was refreshed with current data from the database.  If 
        /// the primary key has changed or no data is found then the return value will be false.
        /// </returns>
        public override bool Refresh()
        {
            // The result is false both when no row has this TypeID and when an exception occurs,
            // so callers cannot tell the two cases apart.
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";

                    SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // TypeID is the key, so at most one row is expected and only the first is
                        // read. If no row is found, the object keeps its current values.
                        if (rs.Read())
                        {

                            Init(rs);

                            retVal = true;

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Retrieve a specific CMTSKTYP from the database
        /// </summary>
        public static CMTSKTYP Get(int TypeID)
        {
            // Returns null when no row matches and also when the query throws; the exception is
            // only logged.
            CMTSKTYP cmtsktyp = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            cmtsktyp = new CMTSKTYP(rs);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                cmtsktyp = null;
            }
            return cmtsktyp;
        }
        /// <summary>
        /// Retrieve CMTSKTYP for all supplied keys from the database
        /// </summary>
        public static List<CMTSKTYP> Get(List<int> TypeID)
        {
            List<CMTSKTYP> cmtsktypList = new List<CMTSKTYP>();

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    // AddSqlInClause appends the condition on [TypeID] for the supplied keys to
                    // the WHERE text and uses "@Param" to name the parameters. No ORDER BY is
                    // added, so rows come back in whatever order the server returns them, not in
                    // the order of the list.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[TypeID]", TypeID, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            cmtsktypList.Add(new CMTSKTYP(rs));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error the method returns a new empty list. Rows read before the failure
                // are discarded rather than returned in part.
                cmtsktypList = new List<CMTSKTYP>();
            }
            return cmtsktypList;
        }
        /// <summary>
        /// Reset any in-memory changes with the current values from the database
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, including the key and audit fields, to the baseline taken
            // at the last construction, load, Refresh or Delete, which throws away unsaved edits.
            TypeID = _typeID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            DateEdited = _dateEdited;
            EditedBy = _editedBy;
            Status = _status;
            TaskType = _taskType;
            BackColor = _backColor;
            TextColor = _textColor;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;

        }
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, Delete creates its response list first, so the catch block always has
            // one to add the exception to.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    if (!skipValidation)
                    {

                        dataValidator = GetDataValidator();
                        orl.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError)
                    {
                        // The delete is not matched against LastChangedDateTime, so it removes the
                        // row even if another user changed it after it was loaded.
                        cmd.CommandText = "DELETE FROM [dbo].[CMTSKTYP] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);
                        // PostDelete runs after the delete is tried and before the key is cleared,
                        // whether or not the delete succeeded.
                        PostDelete(orl);

                        if (!sr.IsError)
                        {
                            // After a successful delete, the key and audit fields are cleared and
                            // the other properties are kept. ExistsInDatabase then becomes false,
                            // and a later Save would insert these values as a new row with a new
                            // TypeID.
                            TypeID = _typeID = 0;

                            InsertedBy = _insertedBy = string.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = string.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }
        #endregion

        public override string ToString()
        {
            return TABLE;
        }

        public override bool Equals(Object obj)
        {
            // Equality depends only on TypeID, so two unsaved objects (both with TypeID 0) are
            // equal even if every other property differs.
            return obj != null
                && obj is CMTSKTYP
                && ((CMTSKTYP)obj).TypeID == TypeID;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so equal objects always give the
            // same hash code.
            return TypeID.GetHashCode();
        }

        /// <summary>
        /// Set the audit columns during a save operation.  Override the method to set custom logic.
        /// </summary>
        /// <param name="operationResponseList"></param>
        /// <param name="skipValidation"></param>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // The edit stamp is applied on every save, before validation and before the change
            // comparison. For a new record, the creation fields get the same user and date.
            EditedBy = Database.DbLogon.Username;
            DateEdited = Date.Now;
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }

        }

        #region Static Methods

        /// <summary>
        /// Retrieve the list of items, filter (activeOnly) optional.
        /// </summary>
        /// <param name="activeOnly">true: return active items only; false return all items</param>
        /// <returns>List of CMTSKTYP</returns>
        public static List<CMTSKTYP> List(bool activeOnly = true)
        {
            List<CMTSKTYP> CMTSKTYPList = new List<CMTSKTYP>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY;
                    // activeOnly keeps only rows whose Status bit is 0. When activeOnly is false,
                    // no filter is added and every row is returned.
                    if (activeOnly) { cmd.CommandText += " WHERE [Status]=0 "; }
                    // The ORDER BY is added in both cases, so the list is always sorted by
                    // TaskType in ascending order.
                    cmd.CommandText += " ORDER BY [TaskType] ASC";

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            CMTSKTYPList.Add(new CMTSKTYP(rs));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error the method returns an empty list. Rows read before the failure are
                // discarded, so a partial result is never returned.
                CMTSKTYPList = new List<CMTSKTYP>();
            }
            return CMTSKTYPList;
        }


        #endregion

    }
}
