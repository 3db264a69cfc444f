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
    /// Data record for one row of the XGridLines table. SeqNum is the identity key, and 0 means not
    /// yet inserted.
    /// </summary>
    public class XGridLines : AbstractModel {

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XGridLines).FullName);

        public static readonly string TABLE = "XGridLines";

        // List of column names
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_DescID = "DescID";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int DESCRIPTION_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // List of instance variables that match columns
        // Integer
        private int _seqNum;
        // Integer
        private int _descID;
        // String
        private string _description;
        // String
        private string _insertedBy;
        // DateTime
        private DateTime? _insertedDateTime;
        // String
        private string _lastChangedBy;
        // DateTime
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// The column order fixes the ordinal reads in Init. Here SeqNum is column 0.
        /// </summary>
        internal static string BASE_QUERY =
            // NB: NOLOCK to avoid locking DB
            "SELECT [XGridLines].[SeqNum],[XGridLines].[DescID],[XGridLines].[Description],[XGridLines].[InsertedBy],[XGridLines].[InsertedDateTime],[XGridLines].[LastChangedBy],[XGridLines].[LastChangedDateTime] FROM [dbo].[XGridLines] WITH(NOLOCK) ";

        /// <summary>
        /// Every property starts equal to its cached field, so nothing counts as changed. SeqNum 0
        /// makes the first Save an INSERT.
        /// </summary>
        public XGridLines() {
            // init any properties here. Do NOT abuse this. Hit DB only in EXPLICIT calls.
            SeqNum = _seqNum = 0;
            DescID = _descID = 0;
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Re-load any changes here, e.g. if you need a reference code from a child object, load it.
            AddOnInit(true);
        }

        // COPY CONSTRUCTOR 
        public XGridLines(XGridLines xgridlines, Boolean clearPrimaryKey = true):this() {
            if (xgridlines != null) {
                // By default SeqNum stays 0, so saving the copy inserts a new row. Pass false to
                // keep the key and update the source's row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = xgridlines.SeqNum;
                }
                // Cached fields are copied as well, so the copy has no pending changes.
                DescID = _descID = xgridlines.DescID;
                Description = _description = xgridlines.Description;
                InsertedBy = _insertedBy = xgridlines.InsertedBy;
                InsertedDateTime = _insertedDateTime = xgridlines.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xgridlines.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xgridlines.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        // INIT CONSTRUCTOR
        internal XGridLines(SqlDataReader rs):this() {
            // Init from rs
            Init(rs);
            // Perform any other initialization here after init.
            AddOnInit(false);
        }

        // InitWithSqlDatareader for both above constructors
        private void Init(SqlDataReader rs) {
            // Order should EXACTLY match BASE_QUERY above
            SeqNum = _seqNum = rs.GetInt32(0);
            DescID = _descID = rs.GetInt32(1);
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Sets all non-generated columns from the incoming model
        /// </summary>
        /// <param name="xgridlines"></param>
        public void Merge(XGridLines xgridlines) {
            if (xgridlines != null) {
                // Only the properties change, not the cached fields. Differing values will be
                // written by the next Save. SeqNum is not merged.
                DescID = xgridlines.DescID;
                Description = xgridlines.Description;
                InsertedBy = xgridlines.InsertedBy;
                InsertedDateTime = xgridlines.InsertedDateTime;
                LastChangedBy = xgridlines.LastChangedBy;
                LastChangedDateTime = xgridlines.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region properties - getters and setters

        public int SeqNum { get; internal set; }

        public int DescID { get; set; }

        public String Description { get; set; }

        public String InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public String LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region object methods - equivalent to those of POJO objects in Java

        public override Boolean ExistsInDatabase {
            get {
                // Only 0 counts as "not stored". Any other value leads to an UPDATE.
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
        /// new XGridLines will have all of its instance variables initialized to their default values except for
        /// SeqNum. SeqNum will be 0 if the record has not been inserted into persistent
        /// store or the value assigned by the Save() method. Response is OperationResponseList
        /// </summary>
        /// <param name="skipValidation"></param>
        public override OperationResponseList Save(Boolean skipValidation = false) {
            // Stays null until a branch is chosen. If DbLogon.SqlCommand throws first, the catch
            // block creates it.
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
                            Boolean first = true;
                            Boolean shouldUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[XGridLines] SET ";
                            // DescID is compared by value with the loaded copy. Only changed
                            // columns go into SET.
                            if (DescID != _descID) {
                                cmd.CommandText += (first? "":",") + "[DescID]=@DescID";
                                SqlHelper.AddWithValue(cmd, "@DescID", DescID);
                                shouldUpdate = true;
                                first = false;
                            }
                            if (Description != _description) {
                                cmd.CommandText += (first? "":",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                shouldUpdate = true;
                                first = false;
                            }
                            // WHERE AND optimistic concurrency check
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // "= NULL" never matches in SQL, hence IS NULL for a row that was
                            // never stamped.
                            if (LastChangedDateTime == null) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, no SQL is run, but PostSave still runs.
                            if (shouldUpdate) {
                                // Exactly 1 row must change; 0 rows, as in a concurrency conflict,
                                // is reported as an error.
                                var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError) {
                                    // Reloads the cached fields and the new timestamp. Without
                                    // this, the next Save would fail the concurrency check.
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
                            // SeqNum and the audit columns are filled by the database and picked
                            // up by the Refresh after the insert.
                            cmd.CommandText = "INSERT INTO [dbo].[XGridLines] ([DescID],[Description]) VALUES (@DescID,@Description)";
                            SqlHelper.AddWithValue(cmd, "@DescID", DescID);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError) {
                                // Must be set before Refresh, which looks up the row by SeqNum.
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
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // If no row is found, the instance stays unchanged and false is returned.
                        if (rs.Read()) {
                            Init(rs);
                            ret = true;
                        }
                    } // End using...
                } // End using...
            } catch (Exception e) {
                LOG.Error(e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// create static instance method 'Get' that returns a new instance with all of its DATABASE populated properties set.  If no 
        /// record is found, return null.Only the properties that map to database columns are set based on the SELECT.  Other properties remain
        /// in the initialized state.
        /// </summary>
        public static XGridLines Get(int SeqNum) {
            // Null means either no row or a logged error.
            XGridLines ret = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ret = new XGridLines(rs);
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
        public static List<XGridLines> Get(List<int> SeqNum) {
            List<XGridLines> ret = new List<XGridLines>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Adds one parameter per id for an IN list on [SeqNum]. Missing ids are
                    // skipped.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new XGridLines(rs));
                        } // End while...
                    } // End using...
                } // End using...
            } catch (Exception e) {
                LOG.Error(e);
                // On error, partial results are discarded.
                ret = new List<XGridLines>();
            }
            return ret;
        }

        /// <summary>
        /// Resets this instance to its PUBLIC database state or to just-init state if no database record exists.  You lose any edits you might have.
        /// </summary>
        public void ResetFromCached() {
            // Undoes edits back to the last loaded or saved values, SeqNum included.
            SeqNum = _seqNum;
            DescID = _descID;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// create an instance method 'Delete' that deletes the corresponding record from the database if it currently exists.  BE CAREFUL with this as there
        /// may be child objects that are dependent on the DB record.  And the OperationResponseList can contain any error conditions.
        /// </summary>

        public override OperationResponseList Delete(Boolean skipValidation = false) {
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
                        // With SeqNum 0 no row matches.
                        cmd.CommandText = "DELETE FROM [dbo].[XGridLines] WHERE [SeqNum]=@SeqNum";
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
            return "XGridLines";
        }

        public override Boolean Equals(object obj) {
            // All unsaved records (SeqNum 0) compare equal.
            return (obj != null && obj is XGridLines && ((XGridLines) obj).SeqNum == SeqNum);
        }

        public override int GetHashCode() {
            // The hash changes when SeqNum is set by insert or reset by delete. Do not keep these
            // in hashed collections across Save or Delete.
            return (SeqNum.GetHashCode());
        }

        #endregion

    }
}
