using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model class for the CMPROMO table in the database.
    /// </summary>
    public class CMPROMO : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMPROMO).FullName);

        /// <summary>
        /// Table name
        /// </summary>
        public static readonly string TABLE = "CMPROMO";

        /// <summary>
        /// The column name for the PromoID column/member.
        /// </summary>
        public static readonly string CN_PromoID = "PromoID";

        /// <summary>
        /// The column name for the DateCreated column/member.
        /// </summary>
        public static readonly string CN_DateCreated = "DateCreated";

        /// <summary>
        /// The column name for the CreatedBy column/member.
        /// </summary>
        public static readonly string CN_CreatedBy = "CreatedBy";

        /// <summary>
        /// The column name for the DateEdited column/member.
        /// </summary>
        public static readonly string CN_DateEdited = "DateEdited";

        /// <summary>
        /// The column name for the EditedBy column/member.
        /// </summary>
        public static readonly string CN_EditedBy = "EditedBy";

        /// <summary>
        /// The column name for the Status column/member.
        /// </summary>
        public static readonly string CN_Status = "Status";

        /// <summary>
        /// The column name for the Description column/member.
        /// </summary>
        public static readonly string CN_Description = "Description";

        /// <summary>
        /// The column name for the Details column/member.
        /// </summary>
        public static readonly string CN_Details = "Details";

        /// <summary>
        /// The column name for the StartDate column/member.
        /// </summary>
        public static readonly string CN_StartDate = "StartDate";

        /// <summary>
        /// The column name for the EndDate column/member.
        /// </summary>
        public static readonly string CN_EndDate = "EndDate";

        /// <summary>
        /// The column name for the InsertedBy column/member.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The column name for the InsertedDateTime column/member.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The column name for the LastChangedBy column/member.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The column name for the LastChangedDateTime column/member.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// MAXLENGTH of the DateCreated database column.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>
        /// MAXLENGTH of the CreatedBy database column.
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        /// <summary>
        /// MAXLENGTH of the DateEdited database column.
        /// </summary>
        public static readonly int DATEEDITED_SIZE = 8;
        /// <summary>
        /// MAXLENGTH of the EditedBy database column.
        /// </summary>
        public static readonly int EDITEDBY_SIZE = 100;
        /// <summary>
        /// MAXLENGTH of the Description database column.
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 30;
        /// <summary>
        /// MAXLENGTH of the Details database column.
        /// </summary>
        public static readonly int DETAILS_SIZE = 500;
        /// <summary>
        /// MAXLENGTH of the StartDate database column.
        /// </summary>
        public static readonly int STARTDATE_SIZE = 8;
        /// <summary>
        /// MAXLENGTH of the EndDate database column.
        /// </summary>
        public static readonly int ENDDATE_SIZE = 8;
        /// <summary>
        /// MAXLENGTH of the InsertedBy database column.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// MAXLENGTH of the LastChangedBy database column.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The base SELECT statement for the CMPROMO table.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CMPROMO].[PromoID],[CMPROMO].[DateCreated],[CMPROMO].[CreatedBy],[CMPROMO].[DateEdited],[CMPROMO].[EditedBy],[CMPROMO].[Status],[CMPROMO].[Description],[CMPROMO].[Details],[CMPROMO].[StartDate],[CMPROMO].[EndDate],[CMPROMO].[InsertedBy],[CMPROMO].[InsertedDateTime],[CMPROMO].[LastChangedBy],[CMPROMO].[LastChangedDateTime] FROM [dbo].[CMPROMO] WITH(NOLOCK) ";

        /// <summary>
        /// PromoID
        /// </summary>
        private int _promoID;

        /// <summary>
        /// DateCreated
        /// </summary>
        private Date _dateCreated;

        /// <summary>
        /// CreatedBy
        /// </summary>
        private string _createdBy;

        /// <summary>
        /// DateEdited
        /// </summary>
        private Date _dateEdited;

        /// <summary>
        /// EditedBy
        /// </summary>
        private string _editedBy;

        /// <summary>
        /// Status
        /// </summary>
        private bool _status;

        /// <summary>
        /// Description
        /// </summary>
        private string _description;

        /// <summary>
        /// Details
        /// </summary>
        private string _details;

        /// <summary>
        /// StartDate
        /// </summary>
        private Date _startDate;

        /// <summary>
        /// EndDate
        /// </summary>
        private Date _endDate;

        /// <summary>
        /// InsertedBy
        /// </summary>
        private string _insertedBy; // is readonly

        /// <summary>
        /// InsertedDateTime
        /// </summary>
        private DateTime? _insertedDateTime; // is readonly

        /// <summary>
        /// LastChangedBy
        /// </summary>
        private string _lastChangedBy; // is readonly

        /// <summary>
        /// LastChangedDateTime
        /// </summary>
        private DateTime? _lastChangedDateTime; // is readonly

        /// <summary>
        /// Constructor
        /// </summary>
        public CMPROMO() : base()
        {
            // Each property and its cached field are set together. The cached fields are the
            // baseline that Save compares against to decide which columns to update.
            PromoID = this._promoID = 0;
            DateCreated = this._dateCreated = null;
            CreatedBy = this._createdBy = "";
            DateEdited = this._dateEdited = null;
            EditedBy = this._editedBy = "";
            Status = this._status = false;
            Description = this._description = "";
            Details = this._details = "";
            StartDate = this._startDate = null;
            EndDate = this._endDate = null;
            InsertedBy = this._insertedBy = "";
            InsertedDateTime = this._insertedDateTime = null;
            LastChangedBy = this._lastChangedBy = "";
            LastChangedDateTime = this._lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="cmpromo">An instance of CMPROMO to copy members from.</param>
        /// <param name="clearPrimaryKey">Indicates that the primary key should not be copied</param>
        public CMPROMO(CMPROMO cmpromo, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the instance at the defaults set by the parameterless
            // constructor.
            if (cmpromo != null)
            {
                // primary key
                if (!clearPrimaryKey)
                {
                    // By default the key is not copied, so the copy has PromoID 0 and saves as a
                    // new row. Pass false to get a second in-memory handle on the same row.
                    PromoID = this._promoID = cmpromo.PromoID;
                }

                // members
                DateCreated = this._dateCreated = cmpromo.DateCreated;
                CreatedBy = this._createdBy = cmpromo.CreatedBy;
                DateEdited = this._dateEdited = cmpromo.DateEdited;
                EditedBy = this._editedBy = cmpromo.EditedBy;
                Status = this._status = cmpromo.Status;
                Description = this._description = cmpromo.Description;
                Details = this._details = cmpromo.Details;
                StartDate = this._startDate = cmpromo.StartDate;
                EndDate = this._endDate = cmpromo.EndDate;

                // readonly members
                InsertedBy = this._insertedBy = cmpromo.InsertedBy;
                InsertedDateTime = this._insertedDateTime = cmpromo.InsertedDateTime;
                LastChangedBy = this._lastChangedBy = cmpromo.LastChangedBy;
                LastChangedDateTime = this._lastChangedDateTime = cmpromo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Internal constructor. Loads its data from the SQL data reader. Also used to initialize inherited members.
        /// </summary>
        /// <param name="rs">The SQL data reader to load from.</param>
        internal CMPROMO(SqlDataReader rs) : this()
        {
            // Init fills both the properties and the cached fields, so a freshly loaded instance
            // reports no changes.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes the CMPROMO instance from the supplied SQL data reader.
        /// </summary>
        /// <param name="rs">The SQL data reader used to initialize the CMPROMO instance.</param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals follow the column order in BASE_QUERY, and the two must be changed
            // together. GetString and GetByte throw on a database NULL, so only ordinals 11 and 13
            // accept nulls.
            PromoID = this._promoID = rs.GetInt32(0);
            DateCreated = this._dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = this._createdBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = this._dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = this._editedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // Status is stored as a byte and converted to bool. The default false is passed to the
            // conversion helper.
            Status = this._status = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(5), false);
            Description = this._description = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Details = this._details = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            StartDate = this._startDate = Date.DateFromString(rs.GetString(8));
            EndDate = this._endDate = Date.DateFromString(rs.GetString(9));
            InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
            LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
        }

        /// <summary>
        /// Merges the supplied CMPROMO instance values into this CMPROMO instance.
        /// </summary>
        /// <param name="cmpromo">The CMPROMO instance to merge values from.</param>
        public void Merge(CMPROMO cmpromo)
        {
            if (cmpromo != null)
            {
                // Only the properties are set here, not the cached fields. A later Save therefore
                // sees the merged values as changes against what was last loaded. PromoID is never
                // merged, so the target keeps its own identity.
                DateCreated = cmpromo.DateCreated;
                CreatedBy = cmpromo.CreatedBy;
                DateEdited = cmpromo.DateEdited;
                EditedBy = cmpromo.EditedBy;
                Status = cmpromo.Status;
                Description = cmpromo.Description;
                Details = cmpromo.Details;
                StartDate = cmpromo.StartDate;
                EndDate = cmpromo.EndDate;
                InsertedBy = cmpromo.InsertedBy;
                InsertedDateTime = cmpromo.InsertedDateTime;
                LastChangedBy = cmpromo.LastChangedBy;
                LastChangedDateTime = cmpromo.LastChangedDateTime;
            }
            // This runs even when the source is null.
            AddOnInit(false);
        }

        /// <summary>
        /// The PromoID property/column value.
        /// </summary>
        public int PromoID { get; internal set; } // PRIMARY KEY IF NOT UNIQUE

        /// <summary>
        /// The DateCreated property/column value.
        /// </summary>
        public Date DateCreated { get; set; } // MAXLENGTH = 8

        /// <summary>
        /// The CreatedBy property/column value.
        /// </summary>
        public string CreatedBy { get; set; } // VARCHAR(100) MAXLENGTH = 100

        /// <summary>
        /// The DateEdited property/column value.
        /// </summary>
        public Date DateEdited { get; set; } // MAXLENGTH = 8

        /// <summary>
        /// The EditedBy property/column value.
        /// </summary>
        public string EditedBy { get; set; } // VARCHAR(100) MAXLENGTH = 100

        /// <summary>
        /// The Status property/column value.
        /// </summary>
        public bool Status { get; set; } 

        /// <summary>
        /// The Description property/column value.
        /// </summary>
        public string Description { get; set; } // VARCHAR(30) MAXLENGTH = 30

        /// <summary>
        /// The Details property/column value.
        /// </summary>
        public string Details { get; set; } // VARCHAR(500) MAXLENGTH = 500

        /// <summary>
        /// The StartDate property/column value.
        /// </summary>
        public Date StartDate { get; set; } // MAXLENGTH = 8

        /// <summary>
        /// The EndDate property/column value.
        /// </summary>
        public Date EndDate { get; set; } // MAXLENGTH = 8

        /// <summary>
        /// The InsertedBy property/column value.
        /// </summary>
        public string InsertedBy { get; internal set; } // VARCHAR(100) MAXLENGTH = 100 // IS READONLY

        /// <summary>
        /// The InsertedDateTime property/column value.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; } // DATETIME // IS READONLY

        /// <summary>
        /// The LastChangedBy property/column value.
        /// </summary>
        public string LastChangedBy { get; internal set; } // VARCHAR(100) MAXLENGTH = 100 // IS READONLY

        /// <summary>
        /// The LastChangedDateTime property/column value.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; } // DATETIME // IS READONLY

        /// <summary>
        /// Exists in database indicator. When true, this instance represents a database table row. 
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // PromoID 0 means the instance has no row yet. Insert, Delete and the constructors
                // all rely on this, using 0 as the "not saved" value.
                return this.PromoID != 0;
            }
        }

        /// <summary>
        /// Indicates that the current instance is a NEW instance and when saved, will perform a database INSERT operation. 
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        /// <summary>
        /// The default friendly identity
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.PromoID.ToString();
            }
        }

        /// <summary>
        /// The default friendly name(s)
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Saves (upserts) this instance into the database.
        /// </summary>
        /// <param name="skipValidation">Indicates that database validations should be skipped.</param>
        /// <returns>The OperationResponseList instance which contains the operation results and validation errors.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validation = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // UPDATE
                    if (ExistsInDatabase)
                    {
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave stamps EditedBy and DateEdited before validation runs, so
                        // validators see the values that will be written.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            operationResponseList.Validation = validation.Validate(ModelOperation.Update);
                        }

                        if (!operationResponseList.IsError)
                        {
                            bool firstcolumn = true;
                            bool changes = false;
                            cmd.CommandText = "UPDATE [dbo].[CMPROMO] SET ";
                            // DateCreated
                            if (DateCreated != this._dateCreated)
                            {
                                // The first column written gets no leading comma. Every later one
                                // adds one, so two changed columns give "SET
                                // [DateCreated]=@DateCreated,[CreatedBy]=@CreatedBy".
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                                changes = true;
                                firstcolumn = false;
                            }

                            // CreatedBy
                            if (CreatedBy != this._createdBy)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy)); // APPLIES TRIMS
                                changes = true;
                                firstcolumn = false;
                            }

                            // DateEdited
                            if (DateEdited != this._dateEdited)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                                changes = true;
                                firstcolumn = false;
                            }

                            // EditedBy
                            if (EditedBy != this._editedBy)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy)); // APPLIES TRIMS
                                changes = true;
                                firstcolumn = false;
                            }

                            // Status
                            if (Status != this._status)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", Status); 
                                changes = true;
                                firstcolumn = false;
                            }

                            // Description
                            if (Description != this._description)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); // APPLIES TRIMS
                                changes = true;
                                firstcolumn = false;
                            }

                            // Details
                            if (Details != this._details)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[Details]=@Details";
                                SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details)); // APPLIES TRIMS
                                changes = true;
                                firstcolumn = false;
                            }

                            // StartDate
                            if (StartDate != this._startDate)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[StartDate]=@StartDate";
                                SqlHelper.AddWithValue(cmd, "@StartDate", StartDate);
                                changes = true;
                                firstcolumn = false;
                            }

                            // EndDate
                            if (EndDate != this._endDate)
                            {
                                cmd.CommandText = cmd.CommandText + (firstcolumn ? "" : ",") + "[EndDate]=@EndDate";
                                SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
                                changes = true;
                                firstcolumn = false;
                            }
                            // The key and concurrency conditions are appended after the SET list,
                            // so the update can only touch this one row.
                            cmd.CommandText += " WHERE [PromoID]=@PromoID ";
                            SqlHelper.AddWithValue(cmd, "@PromoID", PromoID);
                            // This is an optimistic concurrency check. The row is updated only if
                            // LastChangedDateTime still matches the value this instance loaded. A
                            // NULL needs "IS NULL", because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The cast is valid only here, because the null case is handled in
                                // the branch above.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
            
                            // do the update if anything has changed
                            if (changes)
                            {
                                // Exactly one row must be affected. Zero rows means the row was
                                // deleted, or LastChangedDateTime moved because someone else saved
                                // first. Either way the save is reported as an error rather than
                                // overwriting their change.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1); // expect 1 row updated
                                operationResponseList.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloading resets the cached fields, so the next Save
                                    // compares against what is now stored. It also picks up the
                                    // new LastChangedDateTime, so the next concurrency check uses
                                    // the current value.
                                    Refresh(); // Success, refresh the RDF to ensure data consistency
                                }
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    // INSERT
                    else
                    {
                        // On insert, PreSave also copies the editing user and date into CreatedBy
                        // and DateCreated. A new row therefore starts with identical created and
                        // edited stamps.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            operationResponseList.Validation = validation.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponseList.IsError)
                        {

                            // PromoID and the four audit columns are not in the column list. Their
                            // stored values come back through Refresh once the row exists.
                            cmd.CommandText = "INSERT INTO [dbo].[CMPROMO] (" +
                                    "[DateCreated]," +
                                    "[CreatedBy]," +
                                    "[DateEdited]," +
                                    "[EditedBy]," +
                                    "[Status]," +
                                    "[Description]," +
                                    "[Details]," +
                                    "[StartDate]," +
                                    "[EndDate]" +
                                ") VALUES (" +
                                    "@DateCreated," + // DateCreated
                                    "@CreatedBy," + // CreatedBy
                                    "@DateEdited," + // DateEdited
                                    "@EditedBy," + // EditedBy
                                    "@Status," + // Status
                                    "@Description," + // Description
                                    "@Details," + // Details
                                    "@StartDate," + // StartDate
                                    "@EndDate" + // EndDate
                                ")"; 
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                            SqlHelper.AddWithValue(cmd, "@StartDate", StartDate);
                            SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponseList.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The new identity must be assigned before Refresh, because
                                // Refresh looks the row up by PromoID.
                                PromoID = response.Identity;
                                Refresh(); // Success, refresh the RDF to ensure data consistency
                            }

                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The exception is logged and added to the response list instead of being
                // rethrown, so callers must check the returned list for errors.
                if (operationResponseList == null)
                {
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponseList.AddResult("Save", e);
            }
            return operationResponseList;
        }

        /// <summary>
        /// Refreshes the data from the database.
        /// </summary>
        /// <returns>Indicates the operation succeeded.</returns>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // If the row is gone, Read returns false. The method then returns false and
                    // leaves all members as they were.
                    cmd.CommandText = BASE_QUERY + "WHERE [PromoID]=@PromoID";
                    SqlHelper.AddWithValue(cmd, "@PromoID", PromoID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs); // initialize members
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            
            return refreshed;
        }

        /// <summary>
        /// Gets an instance of CMPROMO from the database given the supplied parameters.
        /// </summary>
        /// <param name="PromoID">The PromoID (db datatype int) to search for.</param>
        /// <returns>A CMPROMO instance of the database row if successfully found, otherwise null.</returns>
        public static CMPROMO Get(int PromoID)
        {
            CMPROMO cmpromo = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Null is returned both when no row matches and when the query fails. A
                    // failure can only be told apart by checking the log.
                    cmd.CommandText = BASE_QUERY + "WHERE [PromoID]=@PromoID";
                    SqlHelper.AddWithValue(cmd, "@PromoID", PromoID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            cmpromo = new CMPROMO(rs); // load
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                cmpromo = null;
            }
            return cmpromo;
        }

        /// <summary>
        /// Gets a List of CMPROMO from the database given the supplied parameters.
        /// </summary>
        /// <param name="PromoID">The List of PromoIDs (db datatype int) to search for.</param>
        /// <returns>A List of CMPROMO instances of the database rows that matched the supplied parameters.</returns>
        public static List<CMPROMO> Get(List<int> PromoID)
        {
            List<CMPROMO> objs = new List<CMPROMO>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The IN clause is built from the supplied ids. Ids with no matching row are
                    // simply absent from the result, and no ORDER BY is applied.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[PromoID]", PromoID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new CMPROMO(rs)); // load
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any error an empty list is returned, the same as when nothing matched.
                objs = new List<CMPROMO>();
            }
            return objs;
        }

        /// <summary>
        /// Loads properties from the same instance. This is helpful for rolling back changes.
        /// </summary>
        public void ResetFromCached()
        {
            // This rolls back every property, including the key and audit fields, to the values
            // last loaded or saved.
            PromoID = this._promoID;
            DateCreated = this._dateCreated;
            CreatedBy = this._createdBy;
            DateEdited = this._dateEdited;
            EditedBy = this._editedBy;
            Status = this._status;
            Description = this._description;
            Details = this._details;
            StartDate = this._startDate;
            EndDate = this._endDate;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the current instance from the database.
        /// </summary>
        /// <param name="skipValidation">Indicates that database validations should be skipped.</param>
        /// <returns>The OperationResponseList instance which contains the operation results and validation errors.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validation = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // Validation runs before the DELETE and can stop it. Passing skipValidation
                    // deletes without these checks.
                    if (!skipValidation)
                    {
                        validation = GetDataValidator();
                        operationResponseList.Validation = validation.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CMPROMO] WHERE [PromoID]=@PromoID";
                        SqlHelper.AddWithValue(cmd, "@PromoID", PromoID);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponseList.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete succeeded, so it must check
                        // the response itself.
                        PostDelete(operationResponseList);
                        if (!response.IsError)
                        {
                            // Resetting the key makes ExistsInDatabase false. The editable members
                            // are kept, so a later Save inserts them again as a new row with a new
                            // PromoID.
                            PromoID = this._promoID = 0; // Success, reset PK member
                            InsertedBy = this._insertedBy = "";
                            InsertedDateTime = this._insertedDateTime = null;
                            LastChangedBy = this._lastChangedBy = "";
                            LastChangedDateTime = this._lastChangedDateTime = null;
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

        /// <summary>
        /// The friendly name(s) to represent this object.
        /// </summary>
        /// <returns>The friendly name(s) to represent this object.</returns>
        public override string ToString()
        {
            return "CMPROMO";
        }

        /// <summary>
        /// Object "Equals" override
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Equality rests on PromoID alone. Two unsaved instances, both with PromoID 0, compare
            // equal.
            return obj != null && obj is CMPROMO && ((CMPROMO)obj).PromoID == this.PromoID;
        }

        /// <summary>
        /// Object "GetHashCode" override
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash changes when an insert assigns PromoID or a delete clears it. An instance
            // held in a hashed collection across a Save or Delete will no longer be found.
            return this.PromoID.GetHashCode();
        }

        /// <summary>
        /// Stamps the editing user and date before saving; on insert also the creating user and date.
        /// </summary>
        /// <param name="operationResponseList">The OperationResponseList instance for the operation.</param>
        /// <param name="skipValidation">Indicates that database validations were skipped.</param>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // The stamp is taken from the logged-on user and the current date on every save,
            // overwriting whatever the caller set.
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;

            // This runs before the insert, while PromoID is still 0, so the creation stamp is set
            // only once.
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        /// <summary>
        /// Gets a list of all CMPROMO instances.
        /// </summary>
        /// <param name="activeOnly">If true, only rows with a Status of 0 will be returned, defaults to true.</param>
        /// <returns>A list of all CMPROMO instances ordered by description.</returns>
        public static List<CMPROMO> List(bool activeOnly = true)
        {
            List<CMPROMO> objs = new List<CMPROMO>(); 
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    // The filter keeps only rows whose Status is stored as 0.
                    if (activeOnly)
                    {
                        cmd.CommandText += " WHERE [Status]=0 ";
                    }
                    // Results are sorted by Description whether or not the filter applies.
                    cmd.CommandText += " ORDER BY [Description] ASC";
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objs.Add(new CMPROMO(rs)); // load
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any error an empty list is returned, the same as when no rows match.
                objs = new List<CMPROMO>();
            }
            return objs;
        }
    }
}
