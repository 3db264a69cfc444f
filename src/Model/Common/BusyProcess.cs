namespace Zenlavo.Model.Common
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using NLog;
    using Zenlavo.Database;
    using Zenlavo.Model;
    using Zenlavo.Model.Validation;
    using Zenlavo.Utility;

    /*
        BusyProcess LastChangedDateTime: [NO INSERT], [NO UPDATE]
        BusyProcess LastChangedBy: [NO INSERT], [NO UPDATE]
        BusyProcess InsertedDateTime: [NO INSERT], [NO UPDATE]
        BusyProcess InsertedBy: [NO INSERT], [NO UPDATE]
        BusyProcess IsRunning: [NOT NULL]
        BusyProcess NetAddress(128)
        BusyProcess ProcessName(256)
        BusyProcess AppName(256)
        BusyProcess Hostname(256)
        BusyProcess primary key is SeqNum, identity
    */


    /// <summary>
    /// Model of a BusyProcess record: a process on a host, whether it is running and when it last ran.
    /// This file inherits from AbstractModel.
    /// </summary>
    public class BusyProcess : AbstractModel
    {
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(BusyProcess).FullName);

        #region constants
        // Table Name
        public static readonly string TABLE = "BusyProcess";
        
        // Column Names
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// These names must match the bracketed column names used in the SQL text of this class.
        /// </summary>
        public static readonly string CN_Hostname = "Hostname";
        public static readonly string CN_AppName = "AppName";
        public static readonly string CN_ProcessName = "ProcessName";
        public static readonly string CN_NetAddress = "NetAddress";
        public static readonly string CN_IsRunning = "IsRunning";
        public static readonly string CN_LastRun = "LastRun";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // String Column Sizes 
        public static readonly int NETADDRESS_SIZE = 128;
        /// <summary>
        /// These sizes match the varchar(100) audit columns listed in BASE_QUERY.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion constants

        // cached values, as last read from or written to the database
        private int _seqNum;
        private string _hostname;
        private string _appName;
        private string _processName;
        private string _netAddress;
        private bool _isRunning;
        private DateTime? _lastRun;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Base query for selecting BusyProcess records.  Columns and the WITH(NOLOCK) option are defined here;
        /// callers only append the WHERE clause and call the model's Init method.
        /// </summary>
        static internal string BASE_QUERY =
            "SELECT " +
              "[BusyProcess].[SeqNum]," +     //  0 int
              "[BusyProcess].[Hostname]," +     //  1 nvarchar(256)
              "[BusyProcess].[AppName]," +     //  2 nvarchar(256)
              "[BusyProcess].[ProcessName]," +     //  3 nvarchar(256)
              "[BusyProcess].[NetAddress]," +     //  4 varchar(128)
              "[BusyProcess].[IsRunning]," +     //  5 tinyint
              "[BusyProcess].[LastRun]," +     //  6 datetime
              "[BusyProcess].[InsertedBy]," +     //  7 varchar(100)
              "[BusyProcess].[InsertedDateTime]," +     //  8 datetime
              "[BusyProcess].[LastChangedBy]," +     //  9 varchar(100)
              "[BusyProcess].[LastChangedDateTime] " +     // 10 datetime
            "FROM [dbo].[BusyProcess] WITH(NOLOCK) ";

        #region constructors
        /// <summary>
        /// This is the default BusyProcess constructor.
        /// </summary>
        public BusyProcess()
        {
            // primary key & identity
            SeqNum =
            _seqNum = 0;

            // NOT NULL - (does NOT allowin null)
            Hostname =
            _hostname = "";

            // NOT NULL - (does NOT allowin null)
            AppName =
            _appName = "";

            // NOT NULL - (does NOT allowin null)
            ProcessName =
            _processName = "";

            // NOT NULL - (does NOT allowin null)
            NetAddress =
            _netAddress = "";

            // NOT NULL - (does NOT allowin null)
            IsRunning =
            _isRunning = false;

            // allowin null - full
            LastRun =
            _lastRun = null;

            // NOT NULL - (does NOT allowin null)
            InsertedBy =
            _insertedBy = "";

            // allowin null - full
            InsertedDateTime =
            _insertedDateTime = null;

            // NOT NULL - (does NOT allowin null)
            LastChangedBy =
            _lastChangedBy = "";

            // allowin null - full
            LastChangedDateTime =
            _lastChangedDateTime = null;

            // The parameterless constructor sets the property and the cache to the same defaults,
            // so a new object has no field marked as changed. Strings start as "" rather than
            // null.
            AddOnInit(true);
        }

        /// <summary>
        /// This constructor copies an existing BusyProcess, new ahead of primary key unless clearPrimaryKey  = false.
        /// </summary>
        public BusyProcess(BusyProcess busyprocess, bool clearPrimaryKey = true) : this()
        {
            // With a null source, only the defaults from the parameterless constructor remain.
            if (busyprocess != null)
            {
                // primary key & identity
                if (!clearPrimaryKey)
                    SeqNum =
                    _seqNum = busyprocess.SeqNum;

                // NOT NULL - (does NOT allowin null)
                Hostname =
                _hostname = busyprocess.Hostname;

                // NOT NULL - (does NOT allowin null)
                AppName =
                _appName = busyprocess.AppName;

                // NOT NULL - (does NOT allowin null)
                ProcessName =
                _processName = busyprocess.ProcessName;

                // NOT NULL - (does NOT allowin null)
                NetAddress =
                _netAddress = busyprocess.NetAddress;

                // NOT NULL - (does NOT allowin null)
                IsRunning =
                _isRunning = busyprocess.IsRunning;

                // allowin null - full
                LastRun =
                _lastRun = busyprocess.LastRun;

                // NOT NULL - (does NOT allowin null)
                InsertedBy =
                _insertedBy = busyprocess.InsertedBy;

                // allowin null - full
                InsertedDateTime =
                _insertedDateTime = busyprocess.InsertedDateTime;

                // NOT NULL - (does NOT allowin null)
                LastChangedBy =
                _lastChangedBy = busyprocess.LastChangedBy;

                // allowin null - full
                LastChangedDateTime =
                _lastChangedDateTime = busyprocess.LastChangedDateTime;

                // Every copied value is written to both the property and its cache, so the copy
                // starts with no pending changes.
                AddOnInit(false);
            }
        }
        #endregion constructors

        #region instance methods
        /// <summary>
        /// This is the constructor is used when reading a Model from the Database.
        /// </summary>
        internal BusyProcess(SqlDataReader rs) : this()
        {
            // Init fills in the fields before AddOnInit(false) runs.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// This method is used by the Refresh method and internal methods which fill in BusyProcess data from the database.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // primary key & identity
            SeqNum = 
            _seqNum = rs.GetInt32(0);

            // NOT NULL
            Hostname = 
            _hostname = Utilities.EvalStringIgnoreTab(rs.GetString(1));

            // NOT NULL
            AppName = 
            _appName = Utilities.EvalStringIgnoreTab(rs.GetString(2));

            // NOT NULL
            ProcessName = 
            _processName = Utilities.EvalStringIgnoreTab(rs.GetString(3));

            // NOT NULL
            NetAddress = 
            _netAddress = Utilities.EvalStringIgnoreTab(rs.GetString(4));

            // NOT NULL
            IsRunning =
            _isRunning = Utilities.ConvertType<bool>(rs.GetByte(5), false);

            // allows null
            LastRun =
            _lastRun = SqlHelper.GetNullableDate(rs, 6);

            // NOT NULL
            InsertedBy = 
            _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));

            // allows null
            InsertedDateTime =
            _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);

            // NOT NULL
            LastChangedBy = 
            _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));

            // allows null
            LastChangedDateTime =
            _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// This method merges a BusyProcess object into another BusyProcess (all fields except the primary key).
        /// </summary>
        public void Merge(BusyProcess busyprocess)
        {
            // Only the properties are set here, not the cached fields. Merged values that differ
            // from the cache are therefore written on the next Save. SeqNum is never merged.
            if (busyprocess != null)
            {
                // NOT NULL - (does NOT allowin null)
                Hostname = busyprocess.Hostname;

                // NOT NULL - (does NOT allowin null)
                AppName = busyprocess.AppName;

                // NOT NULL - (does NOT allowin null)
                ProcessName = busyprocess.ProcessName;

                // NOT NULL - (does NOT allowin null)
                NetAddress = busyprocess.NetAddress;

                // NOT NULL - (does NOT allowin null)
                IsRunning = busyprocess.IsRunning;

                // allowin null - full
                LastRun = busyprocess.LastRun;

                // NOT NULL - (does NOT allowin null)
                InsertedBy = busyprocess.InsertedBy;

                // allowin null - full
                InsertedDateTime = busyprocess.InsertedDateTime;

                // NOT NULL - (does NOT allowin null)
                LastChangedBy = busyprocess.LastChangedBy;

                // allowin null - full
                LastChangedDateTime = busyprocess.LastChangedDateTime;
            }
            // This runs even when the argument is null.
            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum 0 is the "not yet stored" marker that ExistsInDatabase, IsInsert and Delete rely
        /// on.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string Hostname { get; set; }
        public string AppName { get; set; }
        public string ProcessName { get; set; }
        public string NetAddress { get; set; }
        public bool IsRunning { get; set; }
        public DateTime? LastRun { get; set; }
        /// <summary>
        /// The audit properties can be set only within this assembly. Save never writes them. They
        /// change only through Init, Refresh or Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// This is a method that returns an indication of whether or not this object already exists in the database.
        /// </summary>
        public override bool ExistsInDatabase { get { return (this.SeqNum != 0); } }

        /// <summary>
        /// This returns a true value if this object would be saved to the database as a new entity.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// This is a method that returns a string used to identify this BusyProcess instance in the debugger.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // This yields the key as text, e.g. "42", or "0" for an unsaved object.
                // primary key field(s)
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// This is a method that returns a string used to identify this BusyProcess as a class in the debugger.
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// This method saves this BusyProcess to the database.  If the BusyProcess record already exists (determined by 
        /// presence of a primary key) then an UPDATE of the changed fields of that record ocurrs.  Otherwise an INSERT is done.
        /// 
        /// After a successful INSERT the object's primary key is set to the new identity value and the object is refreshed.
        /// 
        /// The OperationResponseList returned is a new OperationResponseList for this operation.  If validation 
        /// produces errors (IsError = true) the save operation is skipped and no SQL is generated.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responses = null;         // response list
            IDataValidator dataValidator = null;            // data validator

            try
            {
                // The command is disposed when this block ends, on both the UPDATE and the INSERT
                // path.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The choice between UPDATE and INSERT rests only on SeqNum being non-zero.
                    if (this.ExistsInDatabase)
                    {
                        // Perform this type of operation
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Operations to be performed by override before save and validation
                        this.PreSave(responses, skipValidation);

                        // Validate data
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // Any validation error skips the SQL and PostSave. The response list is
                        // returned with only the validation results.
                        if (!responses.IsError)
                        {
                            // Using the default save logic...
                            bool first = true;
                            bool mustUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[BusyProcess] SET ";

                            // (1) 
                            if (this.Hostname != this._hostname)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Hostname]=@Hostname";
                                SqlHelper.AddWithValue(cmd, "@Hostname", System.Data.SqlDbType.NVarChar, 256, AbstractBaseModel.EvalSqlString(false, true, this.Hostname));
                                mustUpdate = true;
                                first = false;
                            }
                            // (2) 
                            if (this.AppName != this._appName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AppName]=@AppName";
                                SqlHelper.AddWithValue(cmd, "@AppName", System.Data.SqlDbType.NVarChar, 256, AbstractBaseModel.EvalSqlString(false, true, this.AppName));
                                mustUpdate = true;
                                first = false;
                            }
                            // (3) 
                            if (this.ProcessName != this._processName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProcessName]=@ProcessName";
                                SqlHelper.AddWithValue(cmd, "@ProcessName", System.Data.SqlDbType.NVarChar, 256, AbstractBaseModel.EvalSqlString(false, true, this.ProcessName));
                                mustUpdate = true;
                                first = false;
                            }
                            // (4) 
                            if (this.NetAddress != this._netAddress)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NetAddress]=@NetAddress";
                                SqlHelper.AddWithValue(cmd, "@NetAddress", System.Data.SqlDbType.VarChar, NETADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NetAddress));
                                mustUpdate = true;
                                first = false;
                            }
                            // (5) 
                            if (this.IsRunning != this._isRunning)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[IsRunning]=@IsRunning";
                                SqlHelper.AddWithValue(cmd, "@IsRunning", this.IsRunning);
                                mustUpdate = true;
                                first = false;
                            }
                            // (6) 
                            if (this.LastRun != this._lastRun)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastRun]=@LastRun";
                                SqlHelper.AddWithValue(cmd, "@LastRun", this.LastRun);
                                mustUpdate = true;
                                first = false;
                            }

                            // where clause
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key is bound after the SET parameters. Its name @SeqNum never
                            // clashes with the field parameters.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // prevent auditing conflicts
                            if (this.LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // update check..
                            if (mustUpdate)
                            {
                                // Passing 1 as the expected row count means an UPDATE that matches
                                // no row is reported as an error. That happens when the SeqNum is
                                // gone or another writer has changed LastChangedDateTime since
                                // this object was read.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);        // expectedRowCount

                                responses.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads the cached fields from the row, including
                                    // the new LastChangedDateTime. The next Save then compares
                                    // against the stored state, and its concurrency check uses the
                                    // current value.
                                    Refresh();
                                }
                            }

                            // operations to be performed by override after save has taken place
                            this.PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        // Perform this type of operation
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // Operations to be performed by override before save and validation
                        this.PreSave(responses, skipValidation);

                        // Validate data
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            responses.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // The audit columns are not part of the INSERT, matching the [NO
                            // INSERT] rules in the header. Their values come back only through the
                            // Refresh that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[BusyProcess] " +
                                "([Hostname],[AppName],[ProcessName],[NetAddress],[IsRunning],[LastRun]" + 
                                ") VALUES (" +
                                "@Hostname,@AppName,@ProcessName,@NetAddress,@IsRunning,@LastRun" + 
                                ")";

                            SqlHelper.AddWithValue(cmd, "@Hostname", System.Data.SqlDbType.NVarChar, 256, AbstractBaseModel.EvalSqlString(false, true, this.Hostname));
                            SqlHelper.AddWithValue(cmd, "@AppName", System.Data.SqlDbType.NVarChar, 256, AbstractBaseModel.EvalSqlString(false, true, this.AppName));
                            SqlHelper.AddWithValue(cmd, "@ProcessName", System.Data.SqlDbType.NVarChar, 256, AbstractBaseModel.EvalSqlString(false, true, this.ProcessName));
                            SqlHelper.AddWithValue(cmd, "@NetAddress", System.Data.SqlDbType.VarChar, NETADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NetAddress));
                            SqlHelper.AddWithValue(cmd, "@IsRunning", this.IsRunning);
                            SqlHelper.AddWithValue(cmd, "@LastRun", this.LastRun);

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            responses.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // Setting SeqNum to the new identity must come before Refresh.
                                // Refresh selects by SeqNum and would otherwise look for key 0.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            // operations to be performed by override after save has taken place
                            this.PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The response list can still be null here if the exception was raised before it
                // was created, e.g. while getting the command. The operation type is then
                // re-derived from SeqNum.
                if (responses == null)
                    responses = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", ex);
            }
            return responses;
        }

        /// <summary>
        /// This method refreshes this BusyProcess's values from the database.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // If no row matches, the reader returns nothing and the current values stay as
                    // they are. The method then returns false.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported only as false, so "not found" and "failed"
                // look the same to the caller.
                LOG.Error(ex);
                found = false;
            }

            return found;
        }

        /// <summary>
        /// This method is used to find a BusyProcess based upon its primary key data.  If found the BusyProcess object will
        /// returned.  Otherwise a value of null will be returned.
        /// </summary>
        public static BusyProcess Get(int SeqNum)
        {
            BusyProcess bp = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BusyProcess.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            bp = new BusyProcess(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and surface as null, the same as a missing record.
                LOG.Error(ex);
                bp = null;
            }

            return bp;
        }

        /// <summary>
        /// This method retrieves a list of BusyProcess objects based upon a list of int.  An empty list is returned in
        /// the event of an error or no matches.
        /// </summary>
        public static List<BusyProcess> Get(List<int> SeqNum)
        {
            List<BusyProcess> bpList = new List<BusyProcess>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText =  BusyProcess.BASE_QUERY + "WHERE ";
                    // The IN list over [SeqNum] is appended to the "WHERE " text above, with
                    // parameters named from "@Param".
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Rows come back in whatever order the server returns them, not in the
                        // order of the requested keys. Keys with no row are simply absent.
                        while (rs.Read())
                        {
                            bpList.Add(new BusyProcess(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, rows already read are discarded and an empty list is returned.
                LOG.Error(ex);
                bpList = new List<BusyProcess>();
            }

            return bpList;
        }


        /// <summary>
        /// Resets all BusyProcess fields to cached (pre-set) values.
        /// </summary>
        public void ResetFromCached()
        {
            // primary key & identity
            SeqNum = _seqNum;

            // NOT NULL - (does NOT allowin null)
            Hostname = _hostname;

            // NOT NULL - (does NOT allowin null)
            AppName = _appName;

            // NOT NULL - (does NOT allowin null)
            ProcessName = _processName;

            // NOT NULL - (does NOT allowin null)
            NetAddress = _netAddress;

            // NOT NULL - (does NOT allowin null)
            IsRunning = _isRunning;

            // allowin null - full
            LastRun = _lastRun;

            // NOT NULL - (does NOT allowin null)
            InsertedBy = _insertedBy;

            // allowin null - full
            InsertedDateTime = _insertedDateTime;

            // NOT NULL - (does NOT allowin null)
            LastChangedBy = _lastChangedBy;

            // allowin null - full
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// This method deletes a BusyProcess from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);       // response list
            IDataValidator dataValidator = null;            // data validator

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validate data
                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        responses.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // A validation error skips the DELETE and PostDelete entirely.
                    if (!responses.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[BusyProcess] WHERE [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    
                        responses.AddResult("Delete", sqlResponse);

                        // operations to be performed by override after delete has taken place
                        this.PostDelete(responses);

                        // After a successful delete, the key and audit fields are cleared in both
                        // the property and the cached copy. ExistsInDatabase then becomes false,
                        // and a later Save inserts a new row. The data fields are kept.
                        if (!sqlResponse.IsError)
                        {
                            // primary key & identity
                            SeqNum = _seqNum = 0;

                            // Reset audit fields
                            _insertedBy = ""; InsertedBy = "";
                            _insertedDateTime = null; InsertedDateTime = null;
                            _lastChangedBy = ""; LastChangedBy = "";
                            _lastChangedDateTime = null; LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responses.AddResult("Delete", ex);
            }
            return responses;
        }

        /// <summary>
        /// This returns the name of the class (BusyProcess).
        /// </summary>
        public override String ToString() { return "BusyProcess"; }

        /// <summary>
        /// This is a BusyProcess Equals method.  It is implemented based upon primary key(s).
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality uses only SeqNum, so two instances loaded separately for the same row are
            // equal.
            return ((obj != null) && (obj is BusyProcess) && ((BusyProcess)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// This method gets the hashcode which is produced from the primary key field(s).
        /// </summary>
        public override int GetHashCode() { return SeqNum.GetHashCode(); }


        #endregion instance methods
    }
}
