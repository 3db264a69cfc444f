namespace Zenlavo.Model.Common
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using NLog;
    using Zenlavo.Database;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;
    using Zenlavo.Model.Validation;
    using Zenlavo.Model.Validation.Common;
    using Zenlavo.Utility;

    /// <summary>
    /// Model for one remark type row. Each column is held twice: the public property holds the
    /// current value and the private field holds the value last loaded or saved, and Save compares
    /// the two to decide which columns to update.
    /// </summary>
    public class CMRMTYPE : AbstractModel
    {

        // ------ Meta-Data ------

        // Logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CMRMTYPE).FullName);

        // Table Name
        public static readonly string TABLE = "CMRMTYPE";

        // Column Names
        public static readonly string CN_TypeID = "TypeID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_RemarkType = "RemarkType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // Column sizes
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int REMARKTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // CMRMTYPE base query (all columns, no WHERE clause)
        internal static string BASE_QUERY = @"SELECT [CMRMTYPE].[TypeID],[CMRMTYPE].[DateCreated],[CMRMTYPE].[CreatedBy],[CMRMTYPE].[DateEdited],[CMRMTYPE].[EditedBy],[CMRMTYPE].[Status],[CMRMTYPE].[RemarkType],[CMRMTYPE].[InsertedBy],[CMRMTYPE].[InsertedDateTime],[CMRMTYPE].[LastChangedBy],[CMRMTYPE].[LastChangedDateTime] FROM [dbo].[CMRMTYPE] WITH(NOLOCK) ";

        // ------ Instance Fields ------

        /// <summary>The unique identifier of the record.</summary>
        private int _typeID;

        /// <summary>The date the record was created in CMS.</summary>
        private Date _dateCreated;

        /// <summary>The user the record was created by in CMS.</summary>
        private string _createdBy;

        /// <summary>The date of the most recent change in CMS.</summary>
        private Date _dateEdited;

        /// <summary>The user who made the most recent change in CMS.</summary>
        private string _editedBy;

        /// <summary>Record status.</summary>
        private byte _status;

        /// <summary>Remark Type</summary>
        private string _remarkType;

        /// <summary>The Windows login of the user that inserted the record.</summary>
        private string _insertedBy;

        /// <summary>The date and time the record was inserted.</summary>
        private DateTime? _insertedDateTime;

        /// <summary>The Windows login of the user that made the most recent change.</summary>
        private string _lastChangedBy;

        /// <summary>The date and time of the most recent change.</summary>
        private DateTime? _lastChangedDateTime;

        // ------ Constructors ------

        /// <summary>
        /// Blank constructor.
        /// </summary>
        public CMRMTYPE()
        {

            // Database columns.
            this.TypeID = this._typeID = default(int);
            this.DateCreated = this._dateCreated = null;
            this.CreatedBy = this._createdBy = "";
            this.DateEdited = this._dateEdited = null;
            this.EditedBy = this._editedBy = "";
            this.Status = this._status = 0;
            this.RemarkType = this._remarkType = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            // The blank object keeps TypeID at zero, so it counts as not yet in the database and
            // Save inserts it.
            this.AddOnInit(true);

        } // public CMRMTYPE()

        /// <summary>
        /// Full constructor.
        /// </summary>
        /// <param name="cmrmtype">An existing CMRMTYPE to be cloned.</param>
        /// <param name="clearPrimaryKey">If true, the unique identifier of the existing object is not copied.</param>
        public CMRMTYPE(CMRMTYPE cmrmtype, bool clearPrimaryKey = true)
            : this()
        {
            // With a null source the copy stays a blank object; with the default clearPrimaryKey
            // of true the copy has TypeID zero and saves as a new row.
            if (cmrmtype != null)
            {
                // Database columns.
                if (!clearPrimaryKey)
                    this.TypeID = this._typeID = cmrmtype.TypeID;
                // The cached fields are set as well as the properties, so the copied values count
                // as unchanged and a later update sends only what is edited after this point.
                this.DateCreated = this._dateCreated = cmrmtype.DateCreated;
                this.CreatedBy = this._createdBy = cmrmtype.CreatedBy;
                this.DateEdited = this._dateEdited = cmrmtype.DateEdited;
                this.EditedBy = this._editedBy = cmrmtype.EditedBy;
                this.Status = this._status = cmrmtype.Status;
                this.RemarkType = this._remarkType = cmrmtype.RemarkType;
                this.InsertedBy = this._insertedBy = cmrmtype.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = cmrmtype.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = cmrmtype.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = cmrmtype.LastChangedDateTime;
                this.AddOnInit(false);
            } // if (cmrmtype != null)
        }

        /// <summary>
        /// Constructor for query result.
        /// </summary>
        /// <param name="rs">An active data reader.</param>
        internal CMRMTYPE(SqlDataReader rs)
            : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }

        /// <summary>
        /// Init data from a data reader.
        /// </summary>
        /// <param name="rs">An open data reader.</param>
        private void Init(SqlDataReader rs)
        {
            // Column positions match the column order in BASE_QUERY; changing that query's column
            // order requires changing these indexes.
            this.TypeID = this._typeID = rs.GetInt32(0);
            // Dates are stored as strings in DateCreated and DateEdited and parsed here; the two
            // audit times at columns 8 and 10 may be null.
            this.DateCreated = this._dateCreated = Date.DateFromString(rs.GetString(1));
            this.CreatedBy = this._createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.DateEdited = this._dateEdited = Date.DateFromString(rs.GetString(3));
            this.EditedBy = this._editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.Status = this._status = rs.GetByte(5);
            this.RemarkType = this._remarkType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        // ------ Public Methods ------

        /// <summary>
        /// Merge the properties of this object with another CMRMTYPE.
        /// </summary>
        /// <param name="cmrmtype">The object to be merged.</param>
        public void Merge(CMRMTYPE cmrmtype)
        {
            if (cmrmtype != null)
            {
                // Database columns.
                this.DateCreated = cmrmtype.DateCreated;
                this.CreatedBy = cmrmtype.CreatedBy;
                this.DateEdited = cmrmtype.DateEdited;
                this.EditedBy = cmrmtype.EditedBy;
                this.Status = cmrmtype.Status;
                this.RemarkType = cmrmtype.RemarkType;
                this.InsertedBy = cmrmtype.InsertedBy;
                this.InsertedDateTime = cmrmtype.InsertedDateTime;
                this.LastChangedBy = cmrmtype.LastChangedBy;
                this.LastChangedDateTime = cmrmtype.LastChangedDateTime;
            } // if (cmrmtype != null)
            this.AddOnInit(false);
        }

        /// <summary>The unique identifier of the record.</summary>
        public int TypeID { get; internal set; }
        /// <summary>The date the record was created in CMS.</summary>
        public Date DateCreated { get; set; }
        /// <summary>The user the record was created by in CMS.</summary>
        public string CreatedBy { get; set; }
        /// <summary>The date of the most recent change in CMS.</summary>
        public Date DateEdited { get; set; }
        /// <summary>The user who made the most recent change in CMS.</summary>
        public string EditedBy { get; set; }
        /// <summary>Record status.</summary>
        public byte Status { get; set; }
        /// <summary>Remark Type</summary>
        public string RemarkType { get; set; }
        /// <summary>The Windows login of the user that inserted the record.</summary>
        public string InsertedBy { get; internal set; }
        /// <summary>The date and time the record was inserted.</summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>The Windows login of the user that made the most recent change.</summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>The date and time of the most recent change.</summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>Persisted in database.</summary>
        public override bool ExistsInDatabase
        {
            // A TypeID of zero means the row has not been saved; the identity column is assumed
            // never to hand out zero.
            get { return this.TypeID != 0; }
        }

        /// <summary>Not persisted in database.</summary>
        public override bool IsInsert
        {
            get { return !this.ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.TypeID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Save the object.
        /// </summary>
        /// <param name="skipValidation">If true, the data validator is not run.</param>
        /// <returns>Operation response list.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation so the defaulted editor, creator and
                        // dates are what the validator checks.
                        this.PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // first starts true and is set false after the first column, so
                            // the first SET item gets no leading comma and every later one does;
                            // for example, changing Status and RemarkType gives
                            // "[Status]=@Status,[RemarkType]=@RemarkType".
                            bool first = true;
                            bool needsSave = false;
                            cmd.CommandText = "UPDATE [dbo].[CMRMTYPE] SET ";
                            // Each column is written only when its property differs from the
                            // cached value taken at load, so untouched columns are never sent.
                            if (this.DateCreated != this._dateCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                                needsSave = true;
                                first = false;
                            } // if (this.DateCreated != this._dateCreated)
                            if (this.CreatedBy != this._createdBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
                                needsSave = true;
                                first = false;
                            } // if (this.CreatedBy != this._createdBy)
                            if (this.DateEdited != this._dateEdited)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                                needsSave = true;
                                first = false;
                            } // if (this.DateEdited != this._dateEdited)
                            if (this.EditedBy != this._editedBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
                                needsSave = true;
                                first = false;
                            } // if (this.EditedBy != this._editedBy)
                            if (this.Status != this._status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                                needsSave = true;
                                first = false;
                            } // if (this.Status != this._status)
                            if (this.RemarkType != this._remarkType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RemarkType]=@RemarkType";
                                SqlHelper.AddWithValue(cmd, "@RemarkType", System.Data.SqlDbType.VarChar, REMARKTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.RemarkType));
                                needsSave = true;
                                first = false;
                            } // if (this.RemarkType != this._remarkType)
                            // The WHERE clause is added even when no column changed, but the
                            // command only runs when needsSave is true, so an unchanged object
                            // never touches the database.
                            cmd.CommandText += " WHERE [TypeID]=@TypeID ";
                            SqlHelper.AddWithValue(cmd, "@TypeID", this.TypeID);
                            // Optimistic concurrency check: the update matches only if
                            // LastChangedDateTime still equals the value last read, so a row
                            // changed by someone else since then is left alone and the expected
                            // count of one is not met.
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            if (needsSave)
                            {
                                // The 1 is the expected number of affected rows; zero rows here
                                // means the TypeID is gone or the concurrency check on
                                // LastChangedDateTime failed.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponseList.AddResult("Save", sqlResponse);
                                // Refresh reloads every column and resets the cached values, so
                                // later saves compare against what the database now holds,
                                // including LastChangedDateTime as the database now has it.
                                if (!sqlResponse.IsError)
                                    this.Refresh();
                            } // if (needsSave)
                            this.PostSave(operationResponseList, skipValidation);
                        } // if (!operationResponseList.IsError)
                    } // if (this.ExistsInDatabase)
                    else
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponseList.IsError)
                        {
                            // InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime and
                            // TypeID are not in the column list; their values come back from the
                            // database through Refresh after the insert.
                            cmd.CommandText = "INSERT INTO [dbo].[CMRMTYPE] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[RemarkType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@RemarkType)";
                            SqlHelper.AddWithValue(cmd, "@DateCreated", this.DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", this.DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", System.Data.SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Status", this.Status);
                            SqlHelper.AddWithValue(cmd, "@RemarkType", System.Data.SqlDbType.VarChar, REMARKTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.RemarkType));
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // TypeID must be set from the returned identity before Refresh,
                                // because Refresh looks the row up by TypeID; it also makes
                                // ExistsInDatabase true, so later saves take the update path.
                                this.TypeID = sqlResponse.Identity;
                                this.Refresh();
                            } // if (!sqlResponse.IsError)
                            this.PostSave(operationResponseList, skipValidation);
                        } // if (!operationResponseList.IsError)
                    } // if (this.ExistsInDatabase)
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                // The exception may come before the response list was created, so one is built
                // here so a list is always returned.
                if (operationResponseList == null)
                    operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", e);
            } // catch (Exception e)
            return operationResponseList;
        }

        /// <summary>
        /// Refresh object from database.
        /// </summary>
        /// <returns>True if query successfully executed.</returns>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // When no row matches, Init is not called, the object keeps its current values
                    // and false is returned.
                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(cmd, "@TypeID", this.TypeID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
                            success = true;
                        } // if (rs.Read())
                    } // using (SqlDataReader rs = cmd.ExecuteReader())
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            } // catch (Exception e)
            return success;
        }

        /// <summary>
        /// Gets a single CMRMTYPE.
        /// </summary>
        /// <param name="TypeID">The unique identifier of the record.</param>
        /// <returns>A single CMRMTYPE from the database.</returns>
        public static CMRMTYPE Get(int TypeID)
        {
            CMRMTYPE cmrmtype = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Returns null both when no row has this TypeID and when the query throws; the
                    // error is only logged.
                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            cmrmtype = new CMRMTYPE(rs);
                        } // if (rs.Read())
                    } // using (SqlDataReader rs = cmd.ExecuteReader())
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                cmrmtype = null;
            } // catch (Exception e)
            return cmrmtype;
        }

        /// <summary>
        /// Gets a List of CMRMTYPE.
        /// </summary>
        /// <param name="TypeID">List of unique identifiers.</param>
        /// <returns>A List of CMRMTYPE from the database.</returns>
        public static List<CMRMTYPE> Get(List<int> TypeID)
        {
            List<CMRMTYPE> list = new List<CMRMTYPE>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Builds the IN list of parameters after "WHERE ". Any failure, including an
                    // empty or unusable id list, is logged and ends in an empty list.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[TypeID]", TypeID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new CMRMTYPE(rs));
                        } // while (rs.Read())
                    } // using (SqlDataReader rs = cmd.ExecuteReader())
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                list = new List<CMRMTYPE>();
            } // catch (Exception e)
            return list;
        }

        /// <summary>
        /// Forget any changes, reset to last values obtained from database.
        /// </summary>
        public void ResetFromCached()
        {
            // TypeID is also restored, which undoes the identity set by a failed insert as well as
            // property edits.
            this.TypeID = this._typeID;
            this.DateCreated = this._dateCreated;
            this.CreatedBy = this._createdBy;
            this.DateEdited = this._dateEdited;
            this.EditedBy = this._editedBy;
            this.Status = this._status;
            this.RemarkType = this._remarkType;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this object from the database.
        /// </summary>
        /// <returns>Operation response list.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Unlike the static Delete, this instance delete does not check for system
                    // generated status; any such rule must come from the validator, and passing
                    // skipValidation removes it.
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CMRMTYPE] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue(cmd, "@TypeID", this.TypeID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sqlResponse);

                        // PostDelete runs even when the delete failed, so it must look at the
                        // response list for errors.
                        this.PostDelete(operationResponseList);

                        // Only on success is the object reset to the unsaved state, so a later
                        // Save would insert it again as a new row with the remaining column
                        // values.
                        if (!sqlResponse.IsError)
                        {
                            this.TypeID = this._typeID = default(int);
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        } // if (!sqlResponse.IsError)
                    } // if (!operationResponseList.IsError)
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                operationResponseList.AddResult("Delete", e);
            } // catch (Exception e)
            return operationResponseList;

        } // public override OperationResponseList Delete(bool skipValidation = false)


        /// <summary>
        /// Gets a string representation of this CMRMTYPE.
        /// </summary>
        /// <returns>String representation of this CMRMTYPE.</returns>
        public override string ToString()
        {
            return "CMRMTYPE";
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>Equals.</returns>
        public override bool Equals(object obj)
        {
            // Equality and hash use only TypeID, so all unsaved objects, each with TypeID zero,
            // are equal to one another and share a hash code.
            return obj != null && obj is CMRMTYPE && ((CMRMTYPE)obj).TypeID == this.TypeID;
        }

        /// <summary>
        /// Gets a hash code for this CMRMTYPE.
        /// </summary>
        /// <returns>Hash code of the unique identifier of CMRMTYPE.</returns>
        public override int GetHashCode()
        {
            return this.TypeID.GetHashCode();
        }


        // ------ Implementations for Pre-Save and Data Validator ------

        /// <summary>
        /// Apply rules before saving to database.
        /// </summary>
        /// <param name="operationResponseList">OperationResponseList.</param>
        /// <param name="skipValidation">Skip any additional code outside of this function.</param>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {

            // Missing editor and edit date default to the logged on user and the current date on
            // every save.
            if (string.IsNullOrWhiteSpace(this.EditedBy))
                this.EditedBy = DbLogon.Username;
            if (this.DateEdited == null)
                this.DateEdited = Date.Now;

            // Creator and creation date are filled only for a new row, and copy the editor values
            // just set, so both pairs match on insert.
            if (!this.ExistsInDatabase)
            {
                if (string.IsNullOrWhiteSpace(this.CreatedBy))
                    this.CreatedBy = this.EditedBy;
                if (this.DateCreated == null)
                    this.DateCreated = this.DateEdited;
            } // if (!this.ExistsInDatabase)
        }

        /// <summary>
        /// Gets the data validator.
        /// </summary>
        /// <returns>Validator.</returns>
        public override IDataValidator GetDataValidator()
        {
            return new CMRMTYPEValidator(this);
        }

        // ------ (BEGIN) Records.Status ------

        /// <summary>
        /// Gets the value of Status in its CMStatusFlag representation.
        /// </summary>
        public CMStatusFlag StatusFlag
        {
            get { return CMStatusFlagHelper.FromDatabase(this.Status); } // get
            set { this.Status = CMStatusFlagHelper.ToDatabase(value); } // set
        }

        /// <summary>
        /// Gets the value indicating whether this record is System generated.
        /// </summary>
        public bool IsSystemGenerated
        {
            // A record is system generated only when Status maps to CMStatusFlag.SystemGenerated;
            // the SQL in this class uses status 9 for the same test.
            get { return this.StatusFlag == CMStatusFlag.SystemGenerated; } // get
        }

        /// <summary>
        /// Check if record is system generated. 
        /// </summary>
        /// <param name="seqnum">The seqnum of the record.</param>
        /// <returns>True if the record is system generated.</returns>
        private static bool CheckIsSystemGenerated(int seqnum)
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Counts rows with this TypeID and Status 9; a missing row gives a count of
                    // zero and so false.
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[CMRMTYPE] WHERE [TypeID]=@TypeId AND [Status]=9";
                    SqlHelper.AddWithValue(cmd, "@TypeId", seqnum);
                    result = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception)
            {
                // Any query failure reads as not system generated; the delete below still repeats
                // the Status test itself, so such a row is not removed.
                result = false;
            } // catch (Exception e)
            return result;
        } // private static bool CheckIsSystemGenerated(int seqnum)

        /// <summary>
        /// Deletes a record from the database.
        /// </summary>
        /// <param name="seqnum">The seqnum of the record.</param>
        /// <returns>OperationResponseList</returns>
        public static OperationResponseList Delete(int seqnum)
        {
            // The response is built with the table name instead of an object, as no instance
            // exists here.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, false, TABLE);

            try
            {
                // A system generated row is refused with an error result and no delete is
                // attempted.
                if (CheckIsSystemGenerated(seqnum))
                {
                    operationResponseList.AddResult("Delete", "Cannot delete system generated remark type");
                } // if (CheckIsSystemGenerated())
                else
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The Status!=9 condition repeats the check inside the delete, so a row
                        // that turns system generated between the check and this statement is left
                        // alone.
                        cmd.CommandText = "DELETE FROM [dbo].[CMRMTYPE] WHERE [TypeID]=@TypeId AND [Status]!=9";
                        SqlHelper.AddWithValue(cmd, "@TypeId", seqnum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", sqlResponse);
                    } // using (SqlCommand cmd = DbLogon.SqlCommand)
                } // else if (!CheckIsSystemGenerated())
            } // try
            catch (Exception e)
            {
                // Unlike the other methods, this failure is not logged; it is only added to the
                // response.
                operationResponseList.AddResult("Delete", e);
            } // catch (Exception e)
            return operationResponseList;
        } // public static OperationResponseList Delete(int seqnum)
        // ------ (END) Records.Status ------


        /// <summary>
        /// Gets CMRMTYPEList for SelectObjectDataSource.
        /// </summary>
        /// <param name="activeOnly">Only show active ones.</param>
        /// <returns>List of remark types.</returns>
        public static List<CMRMTYPE> List(bool activeOnly = true)
        {
            List<CMRMTYPE> result = new List<CMRMTYPE>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    // Active means status 0 or 9, so system generated rows appear with the normal
                    // active ones; without the filter every status is listed.
                    if (activeOnly)
                        cmd.CommandText += " WHERE [Status] IN (0, 9) ";
                    // The ORDER BY is added in both cases, so the list is always sorted by remark
                    // type name.
                    cmd.CommandText += " ORDER BY [RemarkType] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new CMRMTYPE(rs));
                        } // while (rs.Read())
                    } // using (SqlDataReader rs = cmd.ExecuteReader())
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                result = new List<CMRMTYPE>();
            } // catch (Exception e)
            return result;
        } // public static List<CMRMTYPE> List(bool activeOnly = true)


        /// <summary>
        /// Gets CMRMTYPEList for SelectObjectDataSource, does not filter by status.
        /// </summary>
        /// <param name="activeOnly">Param is ignored</param>
        /// <returns>List of remark types.</returns>
        public static List<CMRMTYPE> ListAll(bool activeOnly = true)
        {
            List<CMRMTYPE> result = new List<CMRMTYPE>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new CMRMTYPE(rs));
                        } // while (rs.Read())
                    } // using (SqlDataReader rs = cmd.ExecuteReader())
                } // using (SqlCommand cmd = DbLogon.SqlCommand)
            } // try
            catch (Exception e)
            {
                LOG.Error(e);
                result = new List<CMRMTYPE>();
            } // catch (Exception e)
            return result;
        } // public static List<CMRMTYPE> ListAll(bool activeOnly = true)

    } // public class CMRMTYPE : AbstractModel
} // namespace Zenlavo.Model.Common
