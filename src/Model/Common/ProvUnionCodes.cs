namespace Zenlavo.Model.Common {

    using Zenlavo.Database;
    using Zenlavo.Model.Validation;
    using Zenlavo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    ///  Refreshable Fixed Data ProvUnionCodes Class
    /// </summary>
    public class ProvUnionCodes : AbstractModel {

        //-- BEGIN table constants ---

        //-- Class

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProvUnionCodes).FullName);

        //-- Table

        public static readonly string TABLE = "ProvUnionCodes";

        //-- Columns

        public static readonly string CN_SeqNum = "SeqNum";

        public static readonly string CN_Inactive = "Inactive";

        public static readonly string CN_Code = "Code";

        public static readonly string CN_Local = "Local";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int CODE_SIZE = 50;

        public static readonly int LOCAL_SIZE = 50;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;


        //-- END table constants ---

        //-- BEGIN table variables ---

        //-- The columns from the db

        private int _seqNum;

        private bool _inactive;

        private string _code;

        private string _local;

        private string _insertedBy;

        private DateTime? _insertedDateTime;

        private string _lastChangedBy;

        private DateTime? _lastChangedDateTime;

        //-- END table variables ---

        //-- BEGIN table properties ---


        /// <summary>
        ///  int (Primary Key) SeqNum property 
        /// </summary>
        public int SeqNum {
            get; internal set;
        }

        /// <summary>
        /// bool Inactive property 
        /// Database Nullable:False.
        /// </summary>
        public bool Inactive {
            get; set;
        }

        /// <summary>
        /// string Code property 
        /// Database Nullable:True.
        /// </summary>
        public string Code {
            get; set;
        }

        /// <summary>
        /// string Local property 
        /// Database Nullable:True.
        /// </summary>
        public string Local {
            get; set;
        }

        /// <summary>
        /// string InsertedBy property 
        /// Database Nullable:True.
        /// </summary>
        public string InsertedBy {
            get; internal set;
        }

        /// <summary>
        /// DateTime InsertedDateTime property 
        /// Database Nullable:True.
        /// </summary>
        public DateTime? InsertedDateTime {
            get; internal set;
        }

        /// <summary>
        /// string LastChangedBy property 
        /// Database Nullable:True.
        /// </summary>
        public string LastChangedBy {
            get; internal set;
        }

        /// <summary>
        /// DateTime LastChangedDateTime property 
        /// Database Nullable:True.
        /// </summary>
        public DateTime? LastChangedDateTime {
            get; internal set;
        }

        /// <summary>
        /// Property will return true if this data exists in the database
        /// </summary>
        public override bool ExistsInDatabase {
            get {
                // A SeqNum of 0 is taken to mean the row is not yet stored, so an identity value
                // of 0 would be treated as new.
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Property will return true if this data will be, or was last, inserted into the database
        /// </summary>
        public override bool IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                return SeqNum.ToString(); // Assume for now, since this will not be overloaded
            }
        }

        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        //-- END table properties ---

        /// <summary>
        /// Method to initialize a new instance of the ProvUnionCodes class. 
        /// </summary>
        public ProvUnionCodes() : base() {


            //-- BEGIN default init

            //-- Defensive initialization

            //-- Integers

            SeqNum = _seqNum = 0;


            //-- Booleans

            Inactive = _inactive = false;


            //-- END default init

            Code = _code = "";

            Local = _local = "";

            InsertedBy = _insertedBy = "";

            InsertedDateTime = _insertedDateTime = null;

            LastChangedBy = _lastChangedBy = "";

            LastChangedDateTime = _lastChangedDateTime = null;


            // Passes true only from this constructor so overrides can tell a fresh default
            // instance from one built from data.
            AddOnInit(true);

        }

        /// <summary>
        /// Method to initialize a new instance of the ProvUnionCodes class from the provided ProvUnionCodes class instance.
        /// </summary>
        /// <param name="provunioncodes">The ProvUnionCodes class instance to initialize from.</param>
        /// <param name="clearPrimaryKey">Flag that determines if the primary key should be cleared, defaults to true.</param>
        public ProvUnionCodes(ProvUnionCodes provunioncodes, bool clearPrimaryKey = true) : this() {

            // A null source leaves the instance with the defaults from the parameterless
            // constructor, and AddOnInit(false) is not called a second time.
            if (provunioncodes != null) {

                //-- BEGIN cache

                if (!clearPrimaryKey) {
                    // By default the key is left at 0 so the copy counts as new and Save inserts
                    // it; passing false keeps the key so Save updates the source's row.
                    SeqNum = _seqNum = provunioncodes.SeqNum;
                }

                // Both the property and the cached field are set, so the copy starts with no
                // pending changes relative to the source.
                Inactive = _inactive = provunioncodes.Inactive;

                Code = _code = provunioncodes.Code;

                Local = _local = provunioncodes.Local;

                InsertedBy = _insertedBy = provunioncodes.InsertedBy;

                InsertedDateTime = _insertedDateTime = provunioncodes.InsertedDateTime;

                LastChangedBy = _lastChangedBy = provunioncodes.LastChangedBy;

                LastChangedDateTime = _lastChangedDateTime = provunioncodes.LastChangedDateTime;

                //-- END cache

                AddOnInit(false);

            }
        }

        /// <summary>
        /// Constructor for POCO object instantiation from a SqlDataReader
        /// </summary>
        internal ProvUnionCodes(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize private variables from SQL result set
        /// </summary>
        /// <param name="rs">SQL result set</param>
        private void Init(SqlDataReader rs) {

            // Assume that fields from the DB are in the order which they were defined and are NOT NULL

            SeqNum = _seqNum = rs.GetInt32(0);

            // Inactive is read as a byte and converted to bool, so the column is expected to come
            // back as a one-byte value; GetByte throws if the provider returns another type.
            Inactive = _inactive = Utilities.ConvertType<bool>(rs.GetByte(1));

            // Code and Local are documented as nullable, so a database NULL in either is read
            // back as an empty string (Save itself writes an empty string, not NULL).
            Code = _code = Utilities.EvalStringIgnoreTab(rs.GetString(2, ""));

            Local = _local = Utilities.EvalStringIgnoreTab(rs.GetString(3, ""));

            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));

            // The dates are read through GetNullableDate, so NULL dates are tolerated here unlike
            // the string columns.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);

            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));

            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);

        }

        /// <summary>
        /// Merge an external instance of ProvUnionCodes into this one, properties are only
        /// merged if the incoming property has a value. Properties that match this excluded
        /// </summary>
        /// <param name="provunioncodes">ProvUnionCodes to merge from</param>
        public void Merge(ProvUnionCodes provunioncodes) {
            // Every property is overwritten, including with null or empty values, and only the
            // properties change, not the cached fields, so a later Save writes whatever differs
            // from this instance's last load.
            if (provunioncodes != null) {

                //-- BEGIN merge

                Inactive = provunioncodes.Inactive;

                Code = provunioncodes.Code;

                Local = provunioncodes.Local;

                InsertedBy = provunioncodes.InsertedBy;

                InsertedDateTime = provunioncodes.InsertedDateTime;

                LastChangedBy = provunioncodes.LastChangedBy;

                LastChangedDateTime = provunioncodes.LastChangedDateTime;

                //-- END merge

            }

            // AddOnInit runs even when the source is null.
            AddOnInit(false);

        }

        /// <summary>
        /// Add custom properties here for initialization.
        /// This method is internal since additional properties should be added before hand
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor) {

        }

        /// <summary>
        /// Save this instance. Will perform either an INSERT or UPDATE on the provunioncodes table
        /// depending on the value of ExistsInDatabase.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {

            OperationResponseList operationResponseList = null;

            IDataValidator validator = null;

            try {

                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    if (ExistsInDatabase) {

                        //-- Perform an UPDATE

                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(operationResponseList, skipValidation);

                        //-- Validate UPDATE

                        if (!skipValidation) {

                            validator = GetDataValidator();

                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);

                        }

                        //-- UPDATE if validation succeeded

                        if (!operationResponseList.IsError) {

                            bool isFirst = true;

                            bool isMatched = false;

                            // Only fields whose current value differs from the value cached at
                            // load time are added to the SET list, so the audit columns
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // are never written by this statement.
                            cmd.CommandText = "UPDATE [dbo].[ProvUnionCodes] SET ";

                            //-- BEGIN changes check

                            if (Inactive != _inactive) {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Inactive]=@Inactive";
                                SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
                                isMatched = true;
                                isFirst = false;
                            }

                            if (Code != _code) {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Code]=@Code";
                                // EvalSqlString(isNVarChar, isEmptyIsNull, value)
                                SqlHelper.AddWithValue(cmd, "@Code", System.Data.SqlDbType.VarChar, CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Code));
                                isMatched = true;
                                isFirst = false;
                            }

                            if (Local != _local) {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Local]=@Local";
                                // EvalSqlString(isNVarChar, isEmptyIsNull, value)
                                SqlHelper.AddWithValue(cmd, "@Local", System.Data.SqlDbType.VarChar, LOCAL_SIZE, AbstractBaseModel.EvalSqlString(false, true, Local));
                                isMatched = true;
                                isFirst = false;
                            }


                            //-- END changes check

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";

                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            //-- Ensure that the data has not changed since it was last read by checking the concurrency fields if they are available
                            //-- If a record does have a concurrency field and all of the concurrency fields are NULL, then concurrency checking can not 
                            //-- be accomplished on the record, so instead the entire record is validated for changes when the record is updated.
                            if (LastChangedDateTime == null) {
                                // A null LastChangedDateTime must be matched with IS NULL, because
                                // "=@LastChangedDateTime" with a null parameter would never match
                                // any row in SQL Server.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }


                            // When no tracked field changed, the built command is never executed
                            // and no Refresh happens, yet PostSave still runs and the response
                            // carries no "Save" result.
                            if (isMatched) {

                                // One and only one record should be affected by Save.
                                // Three Save outcomes are possible: the row was updated, the data was concurrently changed, or the row data was not found.
                                var rc1 = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                operationResponseList.AddResult("Save", rc1);

                                if (!rc1.IsError) {

                                    //Note that refreshing could return a false result if the data has been removed.

                                    Refresh();

                                }

                            }

                            PostSave(operationResponseList, skipValidation);

                        }

                    } else {

                        //-- Perform an INSERT

                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationResponseList, skipValidation);

                        //-- Validate INSERT

                        if (!skipValidation) {

                            validator = GetDataValidator();

                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);

                        }

                        //-- INSERT if validation succeeded

                        if (!operationResponseList.IsError) {

                            // Only Inactive, Code and Local are inserted; SeqNum comes from the
                            // identity and the audit columns are left to the database, then read
                            // back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[ProvUnionCodes] ([Inactive],[Code],[Local]) VALUES (@Inactive,@Code,@Local)";

                            SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);

                            // EvalSqlString(isNVarChar, isEmptyIsNull, value)
                            SqlHelper.AddWithValue(cmd, "@Code", System.Data.SqlDbType.VarChar, CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Code));

                            // EvalSqlString(isNVarChar, isEmptyIsNull, value)
                            SqlHelper.AddWithValue(cmd, "@Local", System.Data.SqlDbType.VarChar, LOCAL_SIZE, AbstractBaseModel.EvalSqlString(false, true, Local));

                            var rc2 = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            operationResponseList.AddResult("Save", rc2);

                            if (!rc2.IsError) {

                                //Note that refreshing could return a false result if the data has been removed.

                                SeqNum = rc2.Identity;

                                Refresh();

                            }

                            PostSave(operationResponseList, skipValidation);

                        }

                    }

                }
            } catch (Exception ex) {

                LOG.Error(ex);

                if (operationResponseList == null) {
                    // If the exception came before the response list was created, one is built
                    // here so callers always get a non-null result carrying the exception.
                    operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }

                operationResponseList.AddResult("Save", ex);

            }

            return operationResponseList;
        }

        /// <summary>
        /// Refresh the internal properties of this instance.
        /// </summary>
        public override bool Refresh() {

            bool exists = false;

            try {

                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {

                        if (rs.Read()) {

                            //-- Initialize the passed in value with data from the database record

                            Init(rs);

                            // Refresh returns false both when the row is missing and when the
                            // query throws, and in either case the instance keeps its current
                            // values.
                            exists = true;                            
                        }
                    }
                } 
            } catch (Exception ex) {
                LOG.Error(ex);
                exists = false;
            }

            return exists;
        }

        /// <summary>
        /// Static method to load ProvUnionCodes instance data from the database given a key
        /// </summary>
        /// <param name="SeqNum">SeqNum</param>
        /// <returns>Newly instantiated ProvUnionCodes instance with matching property values, or nulls if the specified data does not exist in the database.</returns>
        public static ProvUnionCodes Get(int SeqNum) {

            ProvUnionCodes provunioncodes = null;

            try {

                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {

                        if (rs.Read()) {

                            provunioncodes = new ProvUnionCodes(rs);

                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                // Returns null for both a missing row and a database error.
                provunioncodes = null;
            }

            return provunioncodes;
        }

        /// <summary>
        /// An empty or failing request yields an empty list rather than null; results come back in
        /// database order, not the order of the given keys, and a key with no row is simply absent.
        /// </summary>
        public static List<ProvUnionCodes> Get(List<int>SeqNum) {

            List<ProvUnionCodes> provunioncodes = new List<ProvUnionCodes>();

            try {

                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    // AddSqlInClause(SqlCommand command, string paramName, string columnName, IList list, bool closeParenthesis, bool addWhere)
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {

                        while (rs.Read()) {

                            provunioncodes.Add(new ProvUnionCodes(rs));

                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                // On error any partly filled list is discarded so callers never see a partial
                // batch.
                provunioncodes = new List<ProvUnionCodes>();
            }

            return provunioncodes;
        }

        /// <summary>
        /// Restore the data in this instance to match the last time Refresh(), Save(), or Init() was called.
        /// </summary>
        public void ResetFromCached() {
            // SeqNum is restored too, so after a failed insert that had set a key this returns the
            // instance to its last loaded state.
            SeqNum = _seqNum;
            Inactive = _inactive;
            Code = _code;
            Local = _local;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete this record. SeqNum must have a value..
        /// Does not dispose this instance.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {

            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator validator = null;

            try {

                using (SqlCommand cmd = DbLogon.SqlCommand) {

                    // Validate DELETE
                    if (!skipValidation) {

                        validator = GetDataValidator();

                        operationResponseList.Validation = validator.Validate(ModelOperation.Delete);

                    }

                    // DELETE if validation succeeded
                    if (!operationResponseList.IsError) {

                        cmd.CommandText = "DELETE FROM [dbo].[ProvUnionCodes] WHERE [SeqNum]=@SeqNum";

                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var rc = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

                        operationResponseList.AddResult("Delete", rc);

                        // PostDelete runs whether or not the delete succeeded, so it must inspect
                        // the response itself.
                        PostDelete(operationResponseList);

                        if (!rc.IsError) {

                            // Clearing SeqNum makes ExistsInDatabase false, so a later Save
                            // inserts this data as a new row; Code, Local and Inactive are kept
                            // for that purpose.
                            SeqNum = _seqNum = 0;

                            InsertedBy = _insertedBy = "";

                            InsertedDateTime = _insertedDateTime = null;

                            LastChangedBy = _lastChangedBy = "";

                            LastChangedDateTime = _lastChangedDateTime = null;

                        }

                    }

                }
            } catch (Exception ex) {

                LOG.Error(ex);

                operationResponseList.AddResult("Delete", ex);

            }

            return operationResponseList;

        }

        /// <summary>
        /// Perform actions after saving.
        /// </summary>
        protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation) {
        }

        /// <summary>
        /// Provides a unique string representation of this object instance.
        /// </summary>
        /// <returns>A unique string representation of this object instance.</returns>
        public override string ToString() {
            return "ProvUnionCodes";
        }

        /// <summary>
        /// Determines if the passed in object is equal to this instance.
        /// </summary>
        public override bool Equals(object obj) {
            // Equality is by key only, so all unsaved instances (SeqNum 0) compare equal; keep
            // GetHashCode consistent with this.
            return obj != null && obj is ProvUnionCodes && ((ProvUnionCodes)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Provides a unique hash code for this object instance.
        /// </summary>
        /// <returns>A unique hash code for this object instance.</returns>
        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Inverse view of Inactive; setting Active = true stores Inactive = false.
        /// </summary>
        public bool Active {
            get {
                return !Inactive;
            }

            set {
                Inactive = !value;

            }
        }



        //-- BEGIN query base ---

        internal static string BASE_QUERY = "SELECT [ProvUnionCodes].[SeqNum],[ProvUnionCodes].[Inactive],[ProvUnionCodes].[Code],[ProvUnionCodes].[Local],[ProvUnionCodes].[InsertedBy],[ProvUnionCodes].[InsertedDateTime],[ProvUnionCodes].[LastChangedBy],[ProvUnionCodes].[LastChangedDateTime] FROM [dbo].[ProvUnionCodes] WITH(NOLOCK) ";

        //-- END query base ---

    }
}
