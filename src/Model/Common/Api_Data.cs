/*
 * Loads and stores rows of the Api_Data table, each carrying three integer columns (ApiLogin,
 * ApiApplication, PosEqu), a Filter string, a Data string and audit columns. Reads run BASE_QUERY
 * by SeqNum and pass the reader to Init, which sets each property together with a cached field.
 * Save inserts all five editable columns while SeqNum is still 0. Otherwise it updates only those
 * whose property no longer equals its cached value, and the update also requires
 * LastChangedDateTime to match. After any successful write, Refresh reloads the row; Delete resets
 * the key so the same object can be inserted again.
 */
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Zenlavo.Model.Common
{
    // *****************************************************************
    // Api_Data
    public class Api_Data : AbstractModel
    {
        // logger
        private static readonly NLog.Logger LOG = NLog.LogManager.GetCurrentClassLogger();

        // table
        public static readonly string TABLE = "Api_Data";

        // column names
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Names of the table's columns; the query and command strings below write the bracketed
        /// names directly instead of using these.
        /// </summary>
        public static readonly string CN_ApiLogin = "ApiLogin";
        public static readonly string CN_ApiApplication = "ApiApplication";
        public static readonly string CN_PosEqu = "PosEqu";
        public static readonly string CN_Filter = "Filter";
        public static readonly string CN_Data = "Data";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // column sizes
        public static readonly int FILTER_SIZE = 512;
        /// <summary>
        /// Save sends Filter with parameter length FILTER_SIZE, 512 characters; DATA_SIZE holds -1.
        /// </summary>
        public static readonly int DATA_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // BASE_QUERY
        internal static string BASE_QUERY = "SELECT " +
                "[Api_Data].[SeqNum]," +
                "[Api_Data].[ApiLogin]," +
                "[Api_Data].[ApiApplication]," +
                "[Api_Data].[PosEqu]," +
                "[Api_Data].[Filter]," +
                "[Api_Data].[Data]," +
                "[Api_Data].[InsertedBy]," +
                "[Api_Data].[InsertedDateTime]," +
                "[Api_Data].[LastChangedBy]," +
                "[Api_Data].[LastChangedDateTime] " +
            "FROM [dbo].[Api_Data] WITH(NOLOCK) ";

        // Fields
        private int _seqNum;
        /// <summary>
        /// Last-loaded or constructed values of each column. Comparing a property with its field
        /// here tells Save's update which columns to write, and ResetFromCached restores the
        /// properties from them.
        /// </summary>
        private int _apiLogin;
        private int _apiApplication;
        private int _posEqu;
        private string _filter;
        private string _data;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // *****************************************************************
        // Constructor
        public Api_Data()
        {
            // The three ints default to 0 and Filter and Data to empty strings, with each cached
            // field given the same value so nothing reads as changed. SeqNum 0 sends the first
            // Save down the insert path.
            SeqNum = _seqNum = 0;
            ApiLogin = _apiLogin = 0;
            ApiApplication = _apiApplication = 0;
            PosEqu = _posEqu = 0;
            Filter = _filter = "";
            Data = _data = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        // *****************************************************************
        // Constructor
        public Api_Data(Api_Data api_data, bool clearPrimaryKey = true) : this()
        {
            // A null source keeps the defaults; the chained constructor has already called
            // AddOnInit(true), and the call with false is skipped.
            if (api_data != null) {
                // By default the key is dropped: the copy has SeqNum 0, and saving it adds a
                // second row holding the same ApiLogin, ApiApplication, PosEqu, Filter and Data.
                // Passing clearPrimaryKey: false keeps the key, so the copy stands for the same
                // row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = api_data.SeqNum;
                }
                // Copying into the cached fields as well means a key-preserving copy detects no
                // changes, so its Save writes nothing until a property is edited.
                ApiLogin = _apiLogin = api_data.ApiLogin;
                ApiApplication = _apiApplication = api_data.ApiApplication;
                PosEqu = _posEqu = api_data.PosEqu;
                Filter = _filter = api_data.Filter;
                Data = _data = api_data.Data;
                InsertedBy = _insertedBy = api_data.InsertedBy;
                InsertedDateTime = _insertedDateTime = api_data.InsertedDateTime;
                LastChangedBy = _lastChangedBy = api_data.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = api_data.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // *****************************************************************
        // Constructor
        internal Api_Data(SqlDataReader rs) : this()
        {
            // Expects the reader positioned on a row whose columns follow BASE_QUERY's order, as
            // Get and Get(List) provide.
            Init(rs);
            AddOnInit(false);
        }

        // *****************************************************************
        // Init
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 9 depend on BASE_QUERY listing the columns in exactly this order;
            // adding a column there shifts every later index.
            SeqNum = _seqNum = rs.GetInt32(0);
            // The integer columns, Filter, Data and both audit names are read with non-nullable
            // getters, so a NULL in any of them throws. Only the two audit dates go through the
            // nullable helper.
            ApiLogin = _apiLogin = rs.GetInt32(1);
            ApiApplication = _apiApplication = rs.GetInt32(2);
            PosEqu = _posEqu = rs.GetInt32(3);
            Filter = _filter = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Data = _data = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 9);
        }

        // *****************************************************************
        // Merge
        public void Merge(Api_Data api_data)
        {
            // Copies into the properties only, so the cached fields keep this object's values.
            // After merging into a loaded row, Save updates each editable column that differs. The
            // key is never copied.
            if (api_data != null) {
                ApiLogin = api_data.ApiLogin;
                ApiApplication = api_data.ApiApplication;
                PosEqu = api_data.PosEqu;
                Filter = api_data.Filter;
                Data = api_data.Data;
                // LastChangedDateTime is merged too, and Save's update matches the row on that
                // property. The UPDATE therefore finds the row only if the database stamp equals
                // the source object's value.
                InsertedBy = api_data.InsertedBy;
                InsertedDateTime = api_data.InsertedDateTime;
                LastChangedBy = api_data.LastChangedBy;
                LastChangedDateTime = api_data.LastChangedDateTime;
            }
            // AddOnInit(false) runs whether or not a source was given.
            AddOnInit(false);
        }

        // AutoGen_010_ColumnMembers


        public int SeqNum { get; internal set; }
        /// <summary>
        /// ApiLogin, ApiApplication, PosEqu, Filter and Data have public setters and are the
        /// columns Save sends. SeqNum and the audit properties can be set only from inside the
        /// assembly.
        /// </summary>
        public int ApiLogin { get; set; }
        public int ApiApplication { get; set; }
        public int PosEqu { get; set; }
        public string Filter { get; set; }
        public string Data { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        // *****************************************************************
        // ExistsInDatabase
        public override bool ExistsInDatabase {
            // A non-zero SeqNum is the only test for a stored row; no query is made.
            get { return SeqNum != 0; }
        }

        // *****************************************************************
        // IsInsert
        public override bool IsInsert {
            get { return !ExistsInDatabase; }
        }

        // *****************************************************************
        //DefaultFriendlyIdentity
        public override string DefaultFriendlyIdentity {
            get {
                return SeqNum.ToString();
            }
        }

        // *****************************************************************
        //DefaultFriendlyName
        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        // *****************************************************************
        // Save
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Chooses insert or update purely from ExistsInDatabase, then runs PreSave, optional
            // validation, the SQL and PostSave in that order. An error in orList after validation
            // skips the last two.
            OperationResponseList orList = null;
            Validation.IDataValidator validator = null;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        orList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orList, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            orList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orList.IsError) {
                            // Example: if only PosEqu and Data differ from their cached values,
                            // the command becomes UPDATE [dbo].[Api_Data] SET
                            // [PosEqu]=@PosEqu,[Data]=@Data WHERE [SeqNum]=@SeqNum followed by the
                            // stamp condition.
                            bool isFirstColumn = true;
                            bool somethingChanged = false;
                            c.CommandText = "UPDATE [dbo].[Api_Data] SET ";
                            // Integers compare by value, so setting ApiLogin back to its loaded
                            // value before saving leaves it out of the statement.
                            if (ApiLogin != _apiLogin) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[ApiLogin]=@ApiLogin";
                                Utility.SqlHelper.AddWithValue(c, "@ApiLogin", ApiLogin);
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            if (ApiApplication != _apiApplication) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[ApiApplication]=@ApiApplication";
                                Utility.SqlHelper.AddWithValue(c, "@ApiApplication", ApiApplication);
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            if (PosEqu != _posEqu) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[PosEqu]=@PosEqu";
                                Utility.SqlHelper.AddWithValue(c, "@PosEqu", PosEqu);
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            // Filter and Data compare as strings by value; a null Filter against a
                            // cached empty string is still a difference and is written.
                            if (Filter != _filter) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[Filter]=@Filter";
                                // Data below uses -1 for an unbounded varchar, as DATA_SIZE does.
                                Utility.SqlHelper.AddWithValue(c, "@Filter", SqlDbType.VarChar, FILTER_SIZE, EvalSqlString(false, true, Filter));
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            if (Data != _data) {
                                c.CommandText += (isFirstColumn ? "" : ",") + "[Data]=@Data";
                                Utility.SqlHelper.AddWithValue(c, "@Data", SqlDbType.VarChar, -1, EvalSqlString(false, true, Data));
                                somethingChanged = true;
                                isFirstColumn = false;
                            }
                            // Added unconditionally, so with no changed column the text has an
                            // empty SET list; the somethingChanged guard keeps that text from
                            // running.
                            c.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                            // A null stamp must be tested with IS NULL, since = NULL matches no
                            // row in SQL. Either way, the update lands only if the stored stamp
                            // equals LastChangedDateTime.
                            if (LastChangedDateTime == null) {
                                c.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                c.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Utility.SqlHelper.AddWithValue(c, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // only save if values have been changed
                            if (somethingChanged) {
                                // After a successful update, Refresh re-reads the row so the
                                // cached fields equal the stored values, and the next Save detects
                                // changes from there.
                                Utility.SqlResponse sr = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(c, 1);
                                orList.AddResult("Save", sr);
                                if (!sr.IsError) { Refresh(); }
                            }
                            // Reached whether the update ran, was skipped for lack of changes, or
                            // reported an error.
                            PostSave(orList, skipValidation);
                        } // !orList.IsError
                    } // ExistsInDatabase
                    else {
                        orList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orList, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            orList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orList.IsError) {
                            // Only the five user columns are inserted; SeqNum comes from the
                            // identity result, and the audit columns are not part of the
                            // statement.
                            c.CommandText = "INSERT INTO [dbo].[Api_Data] " +
                                "([ApiLogin],[ApiApplication],[PosEqu],[Filter],[Data]) VALUES " +
                                "(@ApiLogin,@ApiApplication,@PosEqu,@Filter,@Data)";
                            Utility.SqlHelper.AddWithValue(c, "@ApiLogin", ApiLogin);
                            Utility.SqlHelper.AddWithValue(c, "@ApiApplication", ApiApplication);
                            Utility.SqlHelper.AddWithValue(c, "@PosEqu", PosEqu);
                            Utility.SqlHelper.AddWithValue(c, "@Filter", SqlDbType.VarChar, FILTER_SIZE, EvalSqlString(false, true, Filter));
                            Utility.SqlHelper.AddWithValue(c, "@Data", SqlDbType.VarChar, -1, EvalSqlString(false, true, Data));
                            Utility.SqlResponse sr = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(c);
                            orList.AddResult("Save", sr);
                            if (!sr.IsError) {
                                // Setting SeqNum before Refresh is what lets Refresh find the new
                                // row. Afterwards ExistsInDatabase is true, and a second Save
                                // becomes an update.
                                SeqNum = (int)sr.Identity;
                                Refresh();
                            }
                            PostSave(orList, skipValidation);
                        } // !orList.IsError
                    } // else !ExistsInDatabase
                } // using SqlCommad
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                // If the exception is thrown before orList is assigned, for example while getting
                // the command, orList is created here.
                if (orList == null) {
                    // Picks Update or Insert by the same key test that selected the branch above.
                    orList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orList.AddResult("Save", exc);
            }
            return orList;
        }

        // *****************************************************************
        // Refresh
        public override bool Refresh()
        {
            // False means either no row for this SeqNum or an exception, which is logged. If an
            // exception hits partway through Init, the columns read before it have already been
            // overwritten.
            bool v = false;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    c.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = c.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            v = true;
                        } // valid data from database
                    } // using SqlDataReader
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                v = false;
            }
            return v;
        }

        // *****************************************************************
        // Get by primary key
        public static Api_Data Get(int SeqNum)
        {
            // Null is returned for a missing key and for a failed query alike; the failure is
            // visible only in the log.
            Api_Data api_data = null;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    c.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = c.ExecuteReader()) {
                        if (rs.Read()) {
                            api_data = new Api_Data(rs);
                        } // valid data from database
                    } // using SqlDataReader
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                api_data = null;
            }
            return api_data;
        }

        // *****************************************************************
        // Get by SeqNum
        public static List<Api_Data> Get(List<int> SeqNum)
        {
            // Never returns null: errors are logged and replaced by an empty list, dropping any
            // rows already collected.
            List<Api_Data> apiDataList = new List<Api_Data>();
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    c.CommandText = BASE_QUERY + "WHERE ";
                    // The helper appends the IN condition over the supplied keys after 'WHERE '.
                    // Without ORDER BY, rows arrive in server order, and keys with no row produce
                    // no entry.
                    Utility.SqlHelper.AddSqlInClause<int>(c, "@Param", "[SeqNum]", (List<int>)SeqNum, false, false);
                    using (SqlDataReader rs = c.ExecuteReader()) {
                        while (rs.Read()) {
                            apiDataList.Add(new Api_Data(rs));
                        } // read rows
                    } // using SqlDataReader
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                apiDataList = new List<Api_Data>();
            }
            return apiDataList;
        }

        // *****************************************************************
        // ResetFromCached
        public void ResetFromCached()
        {
            // Restores all ten properties, key and audit values included, from the cached fields.
            // This discards edits and merged values without touching the database.
            SeqNum = _seqNum;
            ApiLogin = _apiLogin;
            ApiApplication = _apiApplication;
            PosEqu = _posEqu;
            Filter = _filter;
            Data = _data;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        // *****************************************************************
        // Delete
        // *****************************************************************
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Built before the try, so the exception handler can always add to it.
            OperationResponseList orList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try {
                using (var c = Zenlavo.Database.DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        validator = GetDataValidator();
                        orList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orList.IsError) {
                        // The row is removed by SeqNum only; no LastChangedDateTime match is
                        // applied here, unlike the update in Save.
                        c.CommandText = "DELETE FROM [dbo].[Api_Data] WHERE [SeqNum]=@SeqNum";
                        Utility.SqlHelper.AddWithValue(c, "@SeqNum", SeqNum);
                        Utility.SqlResponse res = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(c);
                        orList.AddResult("Delete", res);
                        // Runs before the result is inspected, including when the delete reported
                        // an error.
                        PostDelete(orList);
                        if (!res.IsError) {
                            // A successful delete zeroes the key and clears the audit values but
                            // leaves ApiLogin, ApiApplication, PosEqu, Filter and Data. The object
                            // then looks unsaved, and saving it again inserts those values under a
                            // new SeqNum.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        } // !res.IsError
                    } // !orlist.IsError
                } // using SqlCommand
            } // try
            catch (Exception exc) {
                LOG.Error(exc);
                orList.AddResult("Delete", exc);
            }
            return orList;
        }

        // *****************************************************************
        // ToString
        // *****************************************************************
        public override string ToString()
        {
            // Gives the type name, with no key or column values.
            return "Api_Data";
        }

        // *****************************************************************
        // Equals
        // *****************************************************************
        public override bool Equals(object obj)
        {
            // Two objects are equal when their SeqNum values match, whatever their other columns
            // hold. Every unsaved instance has SeqNum 0, so any two of them are equal.
            return (obj != null && obj is Api_Data && ((Api_Data)obj).SeqNum == SeqNum);
        }

        // *****************************************************************
        // GetHashCode
        // *****************************************************************
        public override int GetHashCode()
        {
            // Hashes only SeqNum, consistent with Equals. The hash changes when an insert assigns
            // the identity, so an instance kept in a HashSet or as a dictionary key across Save is
            // filed under its old value.
            return SeqNum.GetHashCode();
        }
    }
}
