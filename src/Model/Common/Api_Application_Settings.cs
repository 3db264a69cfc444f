/*
 * Maps one row of the Api_Application_Settings table to an object and reads and writes it through
 * SqlCommand objects taken from DbLogon. Every instance keeps two copies of each column: public
 * properties that callers edit, and private underscore fields holding the values last loaded or
 * set by a constructor. Save compares the two copies to build an UPDATE of only the changed
 * columns, or INSERTs when SeqNum is still zero, and then calls Refresh to reload both copies from
 * the database. Get and Refresh read through BASE_QUERY and Init, which rely on that query's
 * column order. Exceptions are logged and returned as results, null, false or an empty list
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NLog;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Api_Application_Settings
    /// </summary>
    public class Api_Application_Settings : AbstractModel
    {
        #region 数据初始化

        /// <summary>
        /// Shared logger; every catch block in the database methods writes the caught exception
        /// here before turning it into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Api_Application_Settings).FullName);

        /// <summary>
        /// Table name; DefaultFriendlyName and ToString expose the same text.
        /// </summary>
        public static readonly String TABLE = "Api_Application_Settings";

        /// <summary>
        /// Column-name constants matching the bracketed names used in BASE_QUERY and in the SQL
        /// that Save and Delete build.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_ApiApplication = "ApiApplication";
        public static readonly String CN_ApiLogin = "ApiLogin";
        public static readonly String CN_Name = "Name";
        public static readonly String CN_DisplayName = "DisplayName";
        public static readonly String CN_Value = "Value";
        public static readonly String CN_Type = "Type";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column sizes; Save passes the same numbers (64, 64, -1, 16) as parameter sizes. -1 is
        /// the size SqlClient uses for a max-length varchar column.
        /// </summary>
        public static readonly Int32 NAME_SIZE = 64;
        public static readonly Int32 DISPLAYNAME_SIZE = 64;
        public static readonly Int32 VALUE_SIZE = -1;
        public static readonly Int32 TYPE_SIZE = 16;
        public static readonly Int32 INSERTEDBY_SIZE = 100;
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here is fixed: Init reads values by ordinal 0 to 10 in exactly this order.
        /// WITH(NOLOCK) lets the read go ahead without waiting on writers' locks, so it may return
        /// uncommitted data. The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [Api_Application_Settings].[SeqNum],[Api_Application_Settings].[ApiApplication],[Api_Application_Settings].[ApiLogin],[Api_Application_Settings].[Name],[Api_Application_Settings].[DisplayName],[Api_Application_Settings].[Value],[Api_Application_Settings].[Type],[Api_Application_Settings].[InsertedBy],[Api_Application_Settings].[InsertedDateTime],[Api_Application_Settings].[LastChangedBy],[Api_Application_Settings].[LastChangedDateTime] " +
                                            "FROM [dbo].[Api_Application_Settings] WITH(NOLOCK) ";

        #endregion

        //##################################################
        #region Constructor

        /// <summary>
        /// Constructs an empty new instance
        /// </summary>
        public Api_Application_Settings()
            : base()
        {
            // Sets the property and its cached field to the same default, so a fresh instance
            // shows no pending changes and SeqNum 0 marks it as not yet in the database.
            this.SeqNum = _seqNum = default(Int32);
            this.ApiApplication = _apiApplication = default(Int32);
            this.ApiLogin = _apiLogin = default(Int32);
            this.Name = _name = "";
            this.DisplayName = _displayName = "";
            this.Value = _value = "";
            this.Type = _type = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = default(DateTime?);
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
            // This constructor passes true to AddOnInit, while every other path into the class
            // passes false.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Constructs a new instance and copies all fields
        /// this will RESET the primary key and all other fields that cannot be simply reused.
        /// For true copies, use a DataTransferObject instead.
        /// </summary>
        /// <param name="api_application_settings"></param>
        public Api_Application_Settings(Api_Application_Settings api_application_settings, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the instance exactly as the default constructor built it, and
            // the AddOnInit(false) call below is skipped.
            if (api_application_settings != null)
            {
                // With the default clearPrimaryKey=true, SeqNum stays 0, so ExistsInDatabase is
                // false and a Save of the copy inserts a new row. Passing false keeps the key, so
                // Save updates the source's row.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = api_application_settings.SeqNum;
                }
                // Each value goes into both the property and the cached field, so the copy starts
                // with no pending differences. The audit fields are copied too, even though Save
                // never writes them.
                this.ApiApplication = _apiApplication = api_application_settings.ApiApplication;
                this.ApiLogin = _apiLogin = api_application_settings.ApiLogin;
                this.Name = _name = api_application_settings.Name;
                this.DisplayName = _displayName = api_application_settings.DisplayName;
                this.Value = _value = api_application_settings.Value;
                this.Type = _type = api_application_settings.Type;
                this.InsertedBy = _insertedBy = api_application_settings.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = api_application_settings.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = api_application_settings.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = api_application_settings.LastChangedDateTime;
                this.AddOnInit(false);// always set this everywhere...
            }
        }

        /// <summary>
        /// WARNING: uses ValidationLevel.Minimal for high performance!
        /// It is the callers resopnsibility to ensure that all necessary fields has been validated.
        /// </summary>
        /// <param name="rs"></param>
        internal Api_Application_Settings(SqlDataReader rs) : this() // invoke default constructorc to initialize fields
        {
            // Init fills both copies from the current reader row; the caller must already have
            // called Read and must supply columns in BASE_QUERY order.
            this.Init(rs);
            // Must be last in everywhere...
            this.AddOnInit(false);// always set this everywhere...
        }

        /// <summary>
        /// Reads the current reader row by ordinal into both the properties and the cached fields.
        /// Refresh calls it again on an existing instance, which discards any unsaved edits.
        /// GetInt32 and GetString throw on a database NULL, so columns 0 to 7 and 9 must hold
        /// values in every row read here.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.ApiApplication = _apiApplication = rs.GetInt32(1);
            this.ApiLogin = _apiLogin = rs.GetInt32(2);
            this.Name = _name = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.DisplayName = _displayName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.Value = _value = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.Type = _type = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // Columns 8 and 10 go through SqlHelper.GetNullableDate, because these two properties
            // are DateTime? rather than non-null types.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            this.LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }
        /// <summary>
        /// Replaces/Overwrites all fields with given instance's field values.
        /// Notice that this will not reset the primary key.
        /// </summary>
        /// <param name="api_application_settings"></param>
        public void Merge(Api_Application_Settings api_application_settings)
        {
            // Only the public properties are overwritten; the cached fields keep their loaded
            // values. A following Save therefore sees the merged values as changes and writes them
            // to the source row. SeqNum is not copied, so the target row stays the same.
            if (api_application_settings != null)
            {
                this.ApiApplication = api_application_settings.ApiApplication;
                this.ApiLogin = api_application_settings.ApiLogin;
                this.Name = api_application_settings.Name;
                this.DisplayName = api_application_settings.DisplayName;
                this.Value = api_application_settings.Value;
                this.Type = api_application_settings.Type;
                this.InsertedBy = api_application_settings.InsertedBy;
                this.InsertedDateTime = api_application_settings.InsertedDateTime;
                this.LastChangedBy = api_application_settings.LastChangedBy;
                this.LastChangedDateTime = api_application_settings.LastChangedDateTime;
            }
            // Called even when the argument is null.
            this.AddOnInit(false);// always set this everywhere...
        }
        #endregion
        //##################################################
        #region Fields and Properties

        private Int32 _seqNum;
        /// <summary>
        /// These underscore fields, together with _seqNum above, cache the values as last loaded
        /// from the database or set by a constructor. Save compares properties against them to find
        /// changed columns, and ResetFromCached copies them back.
        /// </summary>
        private Int32 _apiApplication;
        private Int32 _apiLogin;
        private String _name;
        private String _displayName;
        private String _value;
        private String _type;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Primary key. Zero means not saved; Save sets it from the inserted identity, and Delete
        /// resets it to zero.
        /// </summary>
        public Int32 SeqNum
        {
            get;
            internal set;
        }

        public Int32 ApiApplication
        {
            get;
            set;
        }

        public Int32 ApiLogin
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String DisplayName
        {
            get;
            set;
        }

        public String Value
        {
            get;
            set;
        }

        public String Type
        {
            get;
            set;
        }

        /// <summary>
        /// The audit properties have internal setters. Outside code sets them only through Init,
        /// the copy constructor or Merge, and Save never sends them to the database.
        /// </summary>
        public String InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public String LastChangedBy
        {
            get;
            internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Determines if current instance has been inserted into database.
        /// </summary>
        /// <value>
        /// True if current object has been loaded from database (already exists),
        /// False if no matching instance exists in database.
        /// </value>
        public override bool ExistsInDatabase
        {
            get
            {
                // SeqNum decides between insert and update. For example, an instance from Get(5)
                // has SeqNum 5, so this returns true; a new instance has 0, so it returns false.
                return this.SeqNum != default(Int32);
            }
        }

        /// <summary>
        /// Determines if current instance has a matching instance in database
        /// </summary>
        /// <returns>
        /// True if save operation in database is an insert,
        /// otherwise (update) False is returned.
        /// </returns>
        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        /// <summary>
        /// Gets a localized String representation for instance.
        /// Identity fields should be emphatised by using user friendly terms.
        /// For instance, instead of returning the ItemID, return the ItemNo)
        /// </summary>
        /// <returns>String</returns>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, e.g. "42" for SeqNum 42, or "0" before the first insert.
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns a localized String representing the model's name.
        /// </summary>
        /// <returns>String</returns>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion
        //##################################################
        #region Public methods

        /// <summary>
        /// Persists current values to database, regardless or update or insert.  
        /// If during an update, Notice that the LastChangedDateTime must be current!!!  
        /// Otherwise, the update will fail as another process already has changed the record since 
        /// data was initially retrieved.
        /// </summary>
        /// <param name="skipValdation">Determines if data should be validated prior persisting in database.</param>
        /// <returns>
        /// OperationResponseList object containing results from database operation.
        /// </returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch picks Update or Insert; the catch block builds the list
            // itself if an exception comes before that.
            OperationResponseList responses = null;
            IDataValidator validator = null;
            try
            {
                // A new command per call, disposed by the using block together with any parameters
                // added below.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator checks the object as
                        // PreSave leaves it.
                        this.PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // If validation (or PreSave) reported an error, no SQL is sent and
                        // PostSave is not called.
                        if (!responses.IsError)
                        {
                            // first decides whether a comma goes before the next assignment. For
                            // example, if only Name and Type changed, the text becomes "UPDATE ...
                            // SET [Name]=@Name,[Type]=@Type"; updated records that at least one
                            // column was added.
                            Boolean first = true;
                            Boolean updated = false;
                            cmd.CommandText = "UPDATE [dbo].[Api_Application_Settings] SET ";
                            // Each column is included only when its property differs from the
                            // cached field loaded from the database, so unchanged columns are
                            // neither written nor parameterized.
                            if (this.ApiApplication != _apiApplication)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ApiApplication]=@ApiApplication";
                                SqlHelper.AddWithValue(cmd, "@ApiApplication", this.ApiApplication);
                                updated = true;
                                first = false;
                            }
                            if (this.ApiLogin != _apiLogin)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ApiLogin]=@ApiLogin";
                                SqlHelper.AddWithValue(cmd, "@ApiLogin", this.ApiLogin);
                                updated = true;
                                first = false;
                            }
                            // String == compares by value, so assigning an equal string does not
                            // count as a change.
                            if (this.Name != _name)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Name]=@Name";
                                SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, 64, AbstractModel.EvalSqlString(false, true, this.Name));
                                updated = true;
                                first = false;
                            }
                            if (this.DisplayName != _displayName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DisplayName]=@DisplayName";
                                SqlHelper.AddWithValue(cmd, "@DisplayName", SqlDbType.VarChar, 64, AbstractModel.EvalSqlString(false, true, this.DisplayName));
                                updated = true;
                                first = false;
                            }
                            if (this.Value != _value)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Value]=@Value";
                                SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, AbstractModel.EvalSqlString(false, true, this.Value));
                                updated = true;
                                first = false;
                            }
                            if (this.Type != _type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, 16, AbstractModel.EvalSqlString(false, true, this.Type));
                                updated = true;
                                first = false;
                            }
                            // The WHERE clause and its parameters are added even when nothing
                            // changed; the command is simply not executed in that case.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                            // The row matches only if its LastChangedDateTime still equals the
                            // loaded value. A NULL needs IS NULL, because "= NULL" never matches
                            // in SQL.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed columns, no database call is made and no "Save"
                            // result is added, but PostSave below still runs.
                            if (updated)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Reloads both copies, so the cached fields match the database
                                    // and LastChangedDateTime is current for the next optimistic
                                    // check. Refresh's boolean result is ignored.
                                    this.Refresh();
                                }
                            }
                            this.PostSave(responses, skipValidation);
                        }
                    }
                    else  // INSERT! /////////////////////////////////////////////
                    {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(responses, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError)
                        {
                            // Only six columns are supplied. SeqNum comes back as the identity
                            // value, and the audit columns are not set by this statement; their
                            // values appear only after Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[Api_Application_Settings] ([ApiApplication],[ApiLogin],[Name],[DisplayName],[Value],[Type]) " +
                                              "VALUES (@ApiApplication,@ApiLogin,@Name,@DisplayName,@Value,@Type)";

                            SqlHelper.AddWithValue(cmd, "@ApiApplication", this.ApiApplication);
                            SqlHelper.AddWithValue(cmd, "@ApiLogin", this.ApiLogin);
                            SqlHelper.AddWithValue(cmd, "@Name", SqlDbType.VarChar, 64, AbstractModel.EvalSqlString(false, true, this.Name));
                            SqlHelper.AddWithValue(cmd, "@DisplayName", SqlDbType.VarChar, 64, AbstractModel.EvalSqlString(false, true, this.DisplayName));
                            SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, AbstractModel.EvalSqlString(false, true, this.Value));
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, 16, AbstractModel.EvalSqlString(false, true, this.Type));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The identity must be stored before Refresh, because Refresh
                                // looks the row up by SeqNum. Without it, Refresh would query for
                                // SeqNum 0.
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }
                            this.PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exSql)
            {
                // Any exception in either branch, including a failure to get a command or a
                // validator, ends up here and is added to the responses instead of being rethrown.
                LOG.Error(exSql);
                // If the exception is thrown before either branch creates the response list,
                // the list is created here.
                if (responses == null)
                {
                    // ExistsInDatabase picks the operation type for the fallback list, in the same
                    // way the branches above do.
                    responses = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                responses.AddResult("Save", exSql);
            }
            return responses;
        }
        
        /// <summary>
        /// Reloads all fields with current values from database.
        /// This is a expensive operation as the record must be
        /// looked up by primary key, how ever no new instance is created.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                                      "WHERE [SeqNum]=@SeqNum";
                    // Uses the instance's current SeqNum. If no row matches (for example SeqNum
                    // 0), Read returns false, the fields stay untouched and the method returns
                    // false.
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Overwrites both properties and cached fields, so any edits made
                            // since the last load are lost.
                            this.Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception exSql)
            {
                LOG.Error(exSql);
                // A database error gives the same false as a missing row, so callers cannot tell
                // the two apart from the result.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gets a reference to the requested Api_Application_Settings.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns>Api_Application_Settings</returns>
        public static Api_Application_Settings Get(Int32 SeqNum)
        {
            // Returns null both when no row has that SeqNum and when the query throws; the
            // exception is only logged.
            Api_Application_Settings retval = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                                      "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor uses minimal validation and marks the
                            // instance as loaded through AddOnInit(false).
                            retval = new Api_Application_Settings(rs);
                        }
                    }
                }
            }
            catch (Exception exSql)
            {
                LOG.Error(exSql);
                retval = null;
            }
            return retval;
        }

        /// <summary>
        /// Gets a list of all requested Api_Application_Settings. 
        /// </summary>
        /// <param name="SeqNum">List<Int32></param>
        /// <returns>List<Api_Application_Settings></returns>
        public static List<Api_Application_Settings> Get(List<Int32> SeqNum)
        {
            List<Api_Application_Settings> retval = new List<Api_Application_Settings>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                                      "WHERE ";
                    // SqlHelper appends a condition on [SeqNum] for the listed values, using
                    // parameter names built from "@Param". The query has no ORDER BY, so rows come
                    // back in whatever order the server returns them.
                    SqlHelper.AddSqlInClause<Int32>(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retval.Add(new Api_Application_Settings(rs));
                        }
                    }
                }
            }
            catch (Exception exSql)
            {
                LOG.Error(exSql);
                // On any error, rows already read are discarded and an empty list is returned, the
                // same result as when no key matches.
                retval = new List<Api_Application_Settings>();
            }
            return retval;
        }

        /// <summary>
        /// Resets all fields to initial values
        /// </summary>
        public void ResetFromCached()
        {
            // Copies the cached fields back into the properties, undoing edits made since the last
            // load, constructor or Save refresh. For example, Name loaded as "a" and then set to
            // "b" returns to "a". Values assigned by Merge are undone the same way.
            this.SeqNum = _seqNum;
            this.ApiApplication = _apiApplication;
            this.ApiLogin = _apiLogin;
            this.Name = _name;
            this.DisplayName = _displayName;
            this.Value = _value;
            this.Type = _type;
            this.InsertedBy = _insertedBy; 
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy; 
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes current instance from database.
        /// </summary>
        /// <param name="skipValdation">Determines if data should be validated prior persisting in database.</param>
        /// <returns>
        /// OperationResponseList object containing results from database operation.
        /// </returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is built before the try block, so the catch can always add to it.
            // Unlike Save, Delete has no PreSave-style hook before validation.
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Api_Application_Settings] " +
                                          "WHERE [SeqNum]=@SeqNum";
                        // Deletes by key only; there is no LastChangedDateTime check as there is
                        // in Save's update.
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", response);
                        // PostDelete runs right after the result is recorded, whether the delete
                        // succeeded or failed.
                        PostDelete(responses);

                        if (!response.IsError)
                        {
                            // After a successful delete, the key and audit values are cleared in
                            // both copies, so ExistsInDatabase becomes false. The other columns
                            // are kept, so a later Save would insert them as a new row.
                            this.SeqNum = _seqNum = default(Int32);
                            this.InsertedBy = _insertedBy = ""; 
                            this.InsertedDateTime = _insertedDateTime = default(DateTime?);
                            this.LastChangedBy = _lastChangedBy = ""; 
                            this.LastChangedDateTime = _lastChangedDateTime = default(DateTime?);
                        }
                    }
                }
            }
            catch (Exception exSql)
            {
                LOG.Error(exSql);
                // Exceptions are recorded under the same "Delete" key that a normal result uses.
                responses.AddResult("Delete", exSql);
            }
            return responses;
        }
        #endregion
        //##################################################
        #region Base Methods

        /// <summary>
        /// Identifies current instance
        /// </summary>
        /// <returns>String</returns>
        public override String ToString()
        {
            // Returns the same constant text for every instance, whatever its key or values.
            return "Api_Application_Settings";
        }

        /// <summary>
        /// Matches current instance with another Object.
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>Bool</returns>
        public override bool Equals(Object obj)
        {
            // Only SeqNum is compared. Two unsaved instances, both with SeqNum 0, are therefore
            // equal whatever their other values.
            return (obj != null) && (obj is Api_Application_Settings) && (((Api_Application_Settings)obj).SeqNum == this.SeqNum); // all primary keys must match!
        }

        /// <summary>
        /// Get a unique ID for current instance, useful when 
        /// adding to hashtables...  There will never be two objects
        /// with the same hashcode
        /// </summary>
        /// <returns>Int32</returns>
        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so the hash is the key and agrees with
            // Equals. It changes when Save assigns an identity or Delete resets SeqNum to zero.
            return this.SeqNum.GetHashCode();
        }
        #endregion
        //##################################################
    }
}
