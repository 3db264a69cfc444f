using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Database;
using System.Linq;
using Zenlavo.Model.Validation;

// NOTE: because this was created as a Base class, do not modify this file.  If you
// modify it AND re-run detailedGenerator, all changes to this file will be lost. If
// you do not plan to run detailedGenerator again and regenerate the data model layer,
// you can go ahead and manually modify this file.
namespace Zenlavo.Model.Common {
    /// <summary>
    /// Data record for one row of the XDEPOT table, keyed by the identity column SeqNum. A SeqNum
    /// of 0 means the row has not been inserted yet.
    /// </summary>
    public class XDEPOT : AbstractModel {

        /// <summary>
        /// One logger for the class. Save, Refresh, Get and Delete log their exceptions here
        /// instead of throwing them.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XDEPOT).FullName);

        public static readonly string TABLE = "XDEPOT";

        // List of column names
        public static readonly string CN_DepotName = "DepotName";
        public static readonly string CN_DepotLocation = "DepotLocation";
        public static readonly string CN_Unused = "Unused";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly int UNUSED_SIZE = 19;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // List of instance variables that match columns
        // String
        private string _depotName;
        // String
        private string _depotLocation;
        // VarChar
        private string _unused;
        // String
        private string _insertedBy;
        // DateTime
        private DateTime? _insertedDateTime;
        // String
        private string _lastChangedBy;
        // DateTime
        private DateTime? _lastChangedDateTime;
        // Integer
        private int _seqNum;

        /// <summary>
        /// The column order here fixes the ordinal reads in Init. Adding, removing or reordering
        /// columns means changing Init as well.
        /// </summary>
        internal static string BASE_QUERY =
            // NB: NOLOCK to avoid locking DB
            "SELECT [XDEPOT].[DepotName],[XDEPOT].[DepotLocation],[XDEPOT].[Unused],[XDEPOT].[InsertedBy],[XDEPOT].[InsertedDateTime],[XDEPOT].[LastChangedBy],[XDEPOT].[LastChangedDateTime],[XDEPOT].[SeqNum] FROM [dbo].[XDEPOT] WITH(NOLOCK) ";

        /// <summary>
        /// Sets every property and its cached copy to the same default, so a new record shows no
        /// changed fields. SeqNum 0 makes the first Save an INSERT.
        /// </summary>
        public XDEPOT() {
            // init any properties here. Do NOT abuse this. Hit DB only in EXPLICIT calls.
            DepotName = _depotName = "";
            // Each property is paired with a cached field. Save compares the two to decide which
            // columns go into the UPDATE.
            DepotLocation = _depotLocation = "";
            Unused = _unused = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // SeqNum 0 is the "not in database" marker read by ExistsInDatabase.
            SeqNum = _seqNum = 0;
            // Re-load any changes here, e.g. if you need a reference code from a child object, load it.
            AddOnInit(true);
        }

        // COPY CONSTRUCTOR 
        public XDEPOT(XDEPOT xdepot, Boolean clearPrimaryKey = true):this() {
            // A null source leaves the just-initialised defaults in place, and the second
            // AddOnInit call is skipped.
            if (xdepot != null) {
                // The cached fields are copied too, so the copy starts with no pending changes
                // compared with the source.
                DepotName = _depotName = xdepot.DepotName;
                DepotLocation = _depotLocation = xdepot.DepotLocation;
                Unused = _unused = xdepot.Unused;
                InsertedBy = _insertedBy = xdepot.InsertedBy;
                InsertedDateTime = _insertedDateTime = xdepot.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xdepot.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xdepot.LastChangedDateTime;
                // By default SeqNum stays 0, so saving the copy inserts a new row. Pass false to
                // keep the key, so that saving updates the source's row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = xdepot.SeqNum;
                }
                AddOnInit(false);
            }
        }

        // INIT CONSTRUCTOR
        internal XDEPOT(SqlDataReader rs):this() {
            // Init from rs
            Init(rs);
            // Perform any other initialization here after init.
            AddOnInit(false);
        }

        // InitWithSqlDatareader for both above constructors
        private void Init(SqlDataReader rs) {
            // Order should EXACTLY match BASE_QUERY above
            DepotName = _depotName = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            // Reads by ordinal, so the position must match BASE_QUERY. GetString throws on a NULL
            // column, and any exception here ends up as a logged failure in the caller.
            DepotLocation = _depotLocation = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            // The two timestamp columns go through GetNullableDate, so the properties can hold
            // null.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
            // Sets the cached fields as well, so after a load or Refresh no field counts as
            // changed.
            SeqNum = _seqNum = rs.GetInt32(7);
        }

        /// <summary>
        /// Sets all non-generated columns from the incoming model
        /// </summary>
        /// <param name="xdepot"></param>
        public void Merge(XDEPOT xdepot) {
            // Only the public properties change; the cached fields keep the loaded values. Fields
            // that differ from the source will therefore be written by the next Save. SeqNum is
            // not merged.
            if (xdepot != null) {
                DepotName = xdepot.DepotName;
                DepotLocation = xdepot.DepotLocation;
                Unused = xdepot.Unused;
                InsertedBy = xdepot.InsertedBy;
                InsertedDateTime = xdepot.InsertedDateTime;
                LastChangedBy = xdepot.LastChangedBy;
                LastChangedDateTime = xdepot.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }

        #region properties - getters and setters

        public String DepotName { get; set; }

        public String DepotLocation { get; set; }

        public String Unused { get; set; }

        /// <summary>
        /// The audit columns are never written by Save. Their values come only from the database
        /// through Refresh and Init.
        /// </summary>
        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        public int SeqNum { get; internal set; }

        #endregion

        #region object methods - equivalent to those of POJO objects in Java

        public override Boolean ExistsInDatabase {
            get {
                // 0 is the only value treated as "not stored". Any other SeqNum, even one with no
                // matching row, counts as existing and leads to an UPDATE.
                return !(SeqNum.Equals(0));
            }
        }

        public override Boolean IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                // SeqNum as text, for example "0" before insert or "42" after.
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        /// <summary>
        /// System will execute an INSERT if the primary key is 0. Otherwise, the system will construct an update that only includes fields that are changed. A
        /// new XDEPOT will have all of its instance variables initialized to their default values except for
        /// SeqNum. SeqNum will be 0 if the record has not been inserted into persistent
        /// store or the value assigned by the Save() method. Response is OperationResponseList
        /// </summary>
        /// <param name="skipValidation"></param>
        public override OperationResponseList Save(Boolean skipValidation = false) {
            // Stays null until an insert or update branch is chosen. If DbLogon.SqlCommand throws
            // before that, the catch block creates it.
            OperationResponseList response = null;
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Prepare the model for database save; allowing child classes to do pre-processing.
                        PreSave(response, skipValidation);
                        if (!skipValidation) {
                            // do the validation
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!response.IsError) {
                            // first controls the comma between SET items. shouldUpdate records
                            // whether any column changed at all.
                            Boolean first = true;
                            Boolean shouldUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[XDEPOT] SET ";
                            // This is a reference-aware string compare against the cached value,
                            // so only edited columns are sent. For example, if only DepotLocation
                            // changed, the result is "UPDATE ... SET
                            // [DepotLocation]=@DepotLocation WHERE ...".
                            if (DepotName != _depotName) {
                                cmd.CommandText += (first? "":",") + "[DepotName]=@DepotName";
                                // Char(30) matches the fixed-width column. EvalSqlString prepares
                                // the value before binding.
                                SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (DepotLocation != _depotLocation) {
                                cmd.CommandText += (first? "":",") + "[DepotLocation]=@DepotLocation";
                                SqlHelper.AddWithValue(cmd, "@DepotLocation", SqlDbType.Char, 30, EvalSqlString(false, true, DepotLocation));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (Unused != _unused) {
                                cmd.CommandText += (first? "":",") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                                shouldUpdate = true;
                                first = false;
                            }
                            // WHERE AND optimistic concurrency check
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL "= NULL" never matches, so a record never stamped needs IS NULL
                            // instead.
                            if (LastChangedDateTime == null) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, no SQL is run, but PostSave still runs.
                            if (shouldUpdate) {
                                // Expects exactly 1 row. A concurrency conflict gives 0 rows and
                                // is reported as an error.
                                var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError) {
                                    // Reloads the row so the cached fields and the new
                                    // LastChangedDateTime match the database. Without this, the
                                    // next Save would fail its concurrency check.
                                    Refresh();
                                }
                            }
                            // Give child classes chance to modify the model after it is saved to the DB.
                            PostSave(response, skipValidation);
                        }
                    } else {        // INSERT
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Prepare the model for database save; allowing child classes to do pre-processing.
                        PreSave(response, skipValidation);
                        if (!skipValidation) {
                            // do the validation
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError) {
                            // Only the editable columns are inserted. SeqNum and the audit columns
                            // come from the database.
                            cmd.CommandText = "INSERT INTO [dbo].[XDEPOT] ([DepotName],[DepotLocation],[Unused]) VALUES (@DepotName,@DepotLocation,@Unused)";
                            SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                            SqlHelper.AddWithValue(cmd, "@DepotLocation", SqlDbType.Char, 30, EvalSqlString(false, true, DepotLocation));
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError) {
                                // The new identity has to be set before Refresh, because Refresh
                                // looks up the row by SeqNum.
                                SeqNum = sqlResponse.Identity;
                                Refresh();      // To pickup changed and defaulted in the DB.
                            }
                            // Give child classes chance to modify the model after it is saved to the DB.
                            PostSave(response, skipValidation);
                        }
                    }
                } // End Using Cmd...
            } catch (Exception e) {
                LOG.Error(e);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }
            return response;
        }

        /// <summary>
        /// Refresh the current instance, based only on its primary key value.   Returns true on success.
        /// </summary>
        public override Boolean Refresh() {
            Boolean ret = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // The trailing space in BASE_QUERY lets the WHERE be appended straight on.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // If no row is found, for example after a delete elsewhere, the instance
                        // is left as it was and false is returned.
                        if (rs.Read()) {
                            Init(rs);
                            ret = true;
                        }
                    } // End using...
                } // End using...
            } catch (Exception e) {
                LOG.Error(e);
                // Errors are logged and reported only as false.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// create static instance method 'Get' that returns a new instance with all of its DATABASE populated properties set.  If no 
        /// record is found, return null.Only the properties that map to database columns are set based on the SELECT.  Other properties remain
        /// in the initialized state.
        /// </summary>
        public static XDEPOT Get(int SeqNum) {
            // Returns null both when no row is found and when an error occurs; callers cannot tell
            // which.
            XDEPOT ret = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ret = new XDEPOT(rs);
                        }
                    } // End using...
                } // End using...
            } catch (Exception e) {
                LOG.Error(e);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// create static instance method 'Get' that returns a List of new instances, one for each record retrieved from the database.
        /// </summary>
        public static List<XDEPOT> Get(List<int> SeqNum) {
            List<XDEPOT> ret = new List<XDEPOT>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Adds one parameter per id and builds the IN list on [SeqNum]. Ids with no
                    // row are simply absent from the result.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new XDEPOT(rs));
                        } // End while...
                    } // End using...
                } // End using...
            } catch (Exception e) {
                LOG.Error(e);
                // On error, any rows already read are dropped and an empty list is returned.
                ret = new List<XDEPOT>();
            }
            return ret;
        }

        /// <summary>
        /// Resets this instance to its PUBLIC database state or to just-init state if no database record exists.  You lose any edits you might have.
        /// </summary>
        public void ResetFromCached() {
            // Restores the values from the last load or save, undoing edits made since. SeqNum is
            // restored too.
            DepotName = _depotName;
            DepotLocation = _depotLocation;
            Unused = _unused;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            SeqNum = _seqNum;
        }

        /// <summary>
        /// create an instance method 'Delete' that deletes the corresponding record from the database if it currently exists.  BE CAREFUL with this as there
        /// may be child objects that are dependent on the DB record.  And the OperationResponseList can contain any error conditions.
        /// </summary>

        public override OperationResponseList Delete(Boolean skipValidation = false) {
            // Created up front, unlike in Save, so the catch block always has a response to add
            // to.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        // do the validation
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError) {
                        // Runs even when SeqNum is 0. No row matches in that case.
                        cmd.CommandText = "DELETE FROM [dbo].[XDEPOT] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);
                        // Give child classes chance to act on the model after it is deleted from the DB.
                        PostDelete(response);
                        if (!sqlResponse.IsError) {
                            // Reset SeqNum to 0
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                } // End Using Cmd...
            } catch (Exception e) {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;
        }

        public override string ToString() {
            return "XDEPOT";
        }

        public override Boolean Equals(object obj) {
            // Identity is by SeqNum alone, so any two unsaved records (SeqNum 0) compare equal.
            return (obj != null && obj is XDEPOT && ((XDEPOT) obj).SeqNum == SeqNum);
        }

        public override int GetHashCode() {
            // Depends on SeqNum, which changes on insert and delete. A record stored in a hash set
            // or dictionary before Save will not be found by the same object afterwards.
            return (SeqNum.GetHashCode());
        }

        /// <summary>
        /// Unlike the other reads, this has no try/catch, so database errors reach the caller. Rows
        /// come sorted by DepotLocation.
        /// </summary>
        public static List<XDEPOT> List() {
            List<XDEPOT> ret = new List<XDEPOT>();

            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText = BASE_QUERY + " ORDER BY [DepotLocation] ASC";
                using (SqlDataReader rs = cmd.ExecuteReader()) {
                    while (rs.Read()) {
                        ret.Add(new XDEPOT(rs));
                    }
                } // End using...
            } // End using...
            return ret;
        }

        /// <summary>
        /// Returns the first row with this name, if several match. A null name gives no match.
        /// </summary>
        public static XDEPOT Get(String inDepotName) {
            XDEPOT ret = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [DepotName]=@DepotName";
                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ret = new XDEPOT(rs);
                        }
                    } // End using...
                } // End using...
            } catch (Exception e) {
                LOG.Error(e);
                ret = null;
            }
            return ret;
        }

        #endregion

    }
}
