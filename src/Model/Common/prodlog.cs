/*
 * Maps rows of the dbo.prodlog table to objects and writes them back, as one action record per row
 * with a user, an execution time, an action code and an optional comment. Rows are read through
 * BASE_QUERY, and Init fills each property along with its private cached twin, so the cached
 * fields always hold the last values loaded from or saved to the database. Save compares
 * properties against those cached fields to build an UPDATE of only the changed columns, or
 * INSERTs when seqnum is 0, then calls Refresh to reload server-side values. Delete, the static
 * Get and List lookups, and SaveProductLog all go through the same SqlHelper and DbLogon command
 * plumbing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using Zenlavo.Utility;
using System.Data;
using Zenlavo.Model.Find;
using Zenlavo.Database;

using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One prodlog row; seqnum is the identity key and 0 means the row has not been stored yet.
    /// </summary>
    public class prodlog : AbstractModel
    {
        #region Fields

        /// <summary>
        /// Cached copies of the column values as last read or written; Save diffs the public
        /// properties against these, and ResetFromCached restores from them.
        /// </summary>
        private int _seqnum;
        private string _uID;
        private DateTime? _execTime;
        private string _act;
        private string _actComm;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        public prodlog()
        {
            // Each property and its cached field get the same default, so a new object has no
            // pending changes and, with seqnum 0, is treated as an insert.
            seqnum = _seqnum = 0;
            UID = _uID = "";
            ExecTime = _execTime = null;
            Act = _act = "";
            ActComm = _actComm = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor; with the default clearPrimaryKey of true, seqnum stays 0 from this(),
        /// so saving the copy inserts a new row rather than updating the source.
        /// </summary>
        public prodlog( prodlog prodlog, bool clearPrimaryKey = true) : this()
        {
            if (prodlog != null)
            {
                // Only when the key is kept does the copy point at the same row, and then the
                // copied cache makes Save see no changes until properties are edited.
                if (clearPrimaryKey == false)
                    seqnum = _seqnum = prodlog.seqnum;
                UID = _uID = prodlog.UID;
                ExecTime = _execTime = prodlog.ExecTime;
                Act = _act = prodlog.Act;
                ActComm = _actComm = prodlog.ActComm;
                InsertedBy = _insertedBy = prodlog.InsertedBy;
                InsertedDateTime = _insertedDateTime = prodlog.InsertedDateTime;
                LastChangedBy = _lastChangedBy = prodlog.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = prodlog.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row; used by Get and List.
        /// </summary>
        internal prodlog(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reads by ordinal position, so the prodlogColumns enum must list columns in exactly the
        /// order BASE_QUERY selects them; reordering either one silently shifts values or fails a
        /// type cast.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            seqnum = _seqnum = rs.GetInt32((int)prodlogColumns.seqnum);
            // UID, Act, InsertedBy and LastChangedBy are read with GetString, so these columns are
            // expected to be non-null, while ExecTime, ActComm and the two dates go through the
            // nullable helpers.
            UID = _uID = Utilities.EvalStringIgnoreTab(rs.GetString((int)prodlogColumns.UID));
            ExecTime = _execTime = SqlHelper.GetNullableDate(rs, (int)prodlogColumns.ExecTime);
            Act = _act = Utilities.EvalStringIgnoreTab(rs.GetString((int)prodlogColumns.Act));
            ActComm = _actComm = SqlHelper.GetNullableString(rs, (int)prodlogColumns.ActComm);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString((int)prodlogColumns.InsertedBy));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, (int)prodlogColumns.InsertedDateTime);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString((int)prodlogColumns.LastChangedBy));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, (int)prodlogColumns.LastChangedDateTime);
        }

        /// <summary>
        /// Copies values onto properties only and leaves the cached fields untouched, so every
        /// value that differs becomes a pending change that the next Save writes; seqnum is not
        /// copied, so the target keeps its own row.
        /// </summary>
        public void Merge( prodlog prodlog)
        {
            if (prodlog != null)
            {
                UID = prodlog.UID;
                ExecTime = prodlog.ExecTime;
                Act = prodlog.Act;
                ActComm = prodlog.ActComm;
                InsertedBy = prodlog.InsertedBy;
                InsertedDateTime = prodlog.InsertedDateTime;
                LastChangedBy = prodlog.LastChangedBy;
                LastChangedDateTime = prodlog.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The audit columns below have internal setters and are never written by Save; their
        /// values reach this object only through Init on load or Refresh.
        /// </summary>
        public int seqnum { get; internal set; }
        public string UID { get; set; }
        public System.DateTime? ExecTime { get; set; }
        public string Act { get; set; }
        public string ActComm { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Key 0 is the sentinel for a row never saved; Delete resets it to 0 on success.
        /// </summary>
        public override bool ExistsInDatabase { get { return seqnum != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return seqnum.ToString();
            }
        }
        public override string DefaultFriendlyName { get { return TABLE; } }

        #endregion

        #region Save

        /// <summary>
        /// Returns a response list rather than throwing; exceptions are logged and added to the
        /// list, and validation errors stop the write before any SQL runs.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator validator = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so it can adjust values that the
                        // validator then checks.
                        PreSave(ret, skipValidation);
                        if (skipValidation != true)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (ret.IsError == false)
                        {
                            bool first = true;
                            bool needsUpdate = false;
                            // Assembles SET clauses only for properties that differ from the
                            // cached values, e.g. if Act and ActComm changed the text becomes
                            // "UPDATE [dbo].[prodlog] SET [Act]=@Act,[ActComm]=@ActComm WHERE
                            // [seqnum]=@seqnum AND [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[prodlog] SET ";
                            if (this.UID != this._uID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UID]=@UID";
                                SqlHelper.AddWithValue(cmd, "@UID", SqlDbType.VarChar, UID_SIZE, EvalSqlString(false, true, this.UID));
                                needsUpdate = true;
                                first = false;
                            }
                            if (this.ExecTime != this._execTime)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ExecTime]=@ExecTime";
                                SqlHelper.AddWithValue(cmd, "@ExecTime", this.ExecTime);
                                needsUpdate = true;
                                first = false;
                            }
                            if (this.Act != this._act)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Act]=@Act";
                                SqlHelper.AddWithValue(cmd, "@Act", SqlDbType.VarChar, ACT_SIZE, EvalSqlString(false, true, this.Act));
                                needsUpdate = true;
                                first = false;
                            }
                            if (this.ActComm != this._actComm)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ActComm]=@ActComm";
                                // Unlike UID and Act, ActComm passes true as the first
                                // EvalSqlString flag; it is also the one string column Init reads
                                // as nullable.
                                SqlHelper.AddWithValue(cmd, "@ActComm", SqlDbType.VarChar, ACTCOMM_SIZE, EvalSqlString(true, true, this.ActComm));
                                needsUpdate = true;
                                first = false;
                            }
                            cmd.CommandText += " WHERE [seqnum]=@seqnum ";
                            SqlHelper.AddWithValue(cmd, "@seqnum", this.seqnum);
                            // The WHERE also matches the LastChangedDateTime loaded earlier, so
                            // the update only hits the row if no one has changed it since; SQL
                            // equality never matches NULL, hence the separate IS NULL branch.
                            if (this.LastChangedDateTime == null)
                            {
                               cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                               cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                               SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            // With no changed column the text would be "SET  WHERE", so execution
                            // is skipped; PostSave still runs and the response then holds only the
                            // validation result.
                            if (needsUpdate == true)
                            {
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", response);
                                if (response.IsError == false)
                                {
                                    // Reload after a successful update so the cached fields match
                                    // the row again and server-maintained columns such as
                                    // LastChangedDateTime are current for the next
                                    // concurrent-update check.
                                    Refresh();
                                }
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (skipValidation != true)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (ret.IsError == false)
                        {
                            // Only the four user-editable columns are inserted; the Inserted and
                            // LastChanged columns are left to the database and picked up by the
                            // Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[prodlog] ([UID],[ExecTime],[Act],[ActComm]) VALUES (@UID,@ExecTime,@Act,@ActComm)";
                            SqlHelper.AddWithValue(cmd, "@UID", SqlDbType.VarChar, UID_SIZE, EvalSqlString(false, true, this.UID));
                            SqlHelper.AddWithValue(cmd, "@ExecTime", this.ExecTime);
                            SqlHelper.AddWithValue(cmd, "@Act", SqlDbType.VarChar, ACT_SIZE, EvalSqlString(false, true, this.Act));
                            SqlHelper.AddWithValue(cmd, "@ActComm", SqlDbType.VarChar, ACTCOMM_SIZE, EvalSqlString(true, true, this.ActComm));
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", resp);
                            if (resp.IsError == false)
                            {
                                // The new identity must be stored before Refresh, since Refresh
                                // looks the row up by seqnum.
                                this.seqnum = resp.Identity;
                                Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                // If the exception happened before a response list was made, one is created here
                // so callers always get a non-null result.
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", exc);
            }
            return ret;
        }

        /// <summary>
        /// Reloads this row by seqnum through Init, resetting both properties and cache; returns
        /// false when the row is missing or the query throws, and in both cases the object keeps
        /// its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [seqnum]=@seqnum";
                    SqlHelper.AddWithValue(cmd, "@seqnum", this.seqnum);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            Init(reader);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = false;
            }
            return ret;
        }

        #endregion

        #region Static Accessors

        /// <summary>
        /// Shared logger for all instances; every data-access method logs caught exceptions here.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(prodlog).FullName);

        public static readonly string TABLE = "prodlog";
        public static readonly string CN_seqnum = "seqnum";
        public static readonly string CN_UID = "UID";
        public static readonly string CN_ExecTime = "ExecTime";
        public static readonly string CN_Act = "Act";
        public static readonly string CN_ActComm = "ActComm";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Character lengths passed as the VarChar parameter sizes in Save.
        /// </summary>
        public static readonly int UID_SIZE = 100;
        public static readonly int ACT_SIZE = 100;
        public static readonly int ACTCOMM_SIZE = 5000;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Returns null both when no row has that key and when the query fails; the failure is only
        /// logged.
        /// </summary>
        public static prodlog Get(int seqnum)
        {
            prodlog ret = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [seqnum]=@seqnum";
                    SqlHelper.AddWithValue(cmd, "@seqnum", seqnum);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            ret = new prodlog(reader);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Fetches every row whose key is in the list through a single IN clause; rows come back in
        /// database order, not list order, and any error yields an empty list.
        /// </summary>
        public static List<prodlog> Get(List<int> seqnum)
        {
            List<prodlog> list = new List<prodlog>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[seqnum]", seqnum);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new prodlog(reader));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                list = new List<prodlog>();
            }
            return list;
        }

        #endregion

        /// <summary>
        /// Discards unsaved edits by copying the cached values back onto the properties, after
        /// which Save finds nothing to update.
        /// </summary>
        public void ResetFromCached()
        {
            seqnum = _seqnum;
            UID = _uID;
            ExecTime = _execTime;
            Act = _act;
            ActComm = _actComm;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #region Delete

        /// <summary>
        /// Delete validates, deletes by seqnum, and reports results in the returned list instead of
        /// throwing.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (skipValidation != true)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (ret.IsError == false)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[prodlog] WHERE [seqnum]=@seqnum";
                        SqlHelper.AddWithValue(cmd, "@seqnum", this.seqnum);
                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete succeeded, so it sees the
                        // response either way.
                        PostDelete(ret);
                        if (response.IsError == false)
                        {
                            // "destroy" the data
                            this.seqnum = _seqnum = 0;
                            // UID, ExecTime, Act and ActComm survive, so with seqnum back at 0 a
                            // later Save inserts them as a new row.
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                ret.AddResult("Delete", exc);
            }
            return ret;
        }

        #endregion

        #region System Methods

        public override string ToString()
        {
            return "prodlog";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved instances, both with seqnum 0, compare equal;
        /// GetHashCode uses the same key to stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is prodlog && ((prodlog)obj).seqnum == this.seqnum;
        }

        public override int GetHashCode()
        {
            return seqnum.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Column order here defines the ordinals in prodlogColumns; it ends with a space so
        /// callers can append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "
            + "[prodlog].[seqnum],"
            + "[prodlog].[UID],"
            + "[prodlog].[ExecTime],"
            + "[prodlog].[Act],"
            + "[prodlog].[ActComm],"
            + "[prodlog].[InsertedBy],"
            + "[prodlog].[InsertedDateTime],"
            + "[prodlog].[LastChangedBy],"
            + "[prodlog].[LastChangedDateTime] "
            + "FROM [dbo].[prodlog] WITH(NOLOCK) ";

        /// <summary>
        /// Positions of the columns in BASE_QUERY, read by Init.
        /// </summary>
        private enum prodlogColumns
        {
            seqnum,
            UID,
            ExecTime,
            Act,
            ActComm,
            InsertedBy,
            InsertedDateTime,
            LastChangedBy,
            LastChangedDateTime,
        }

        /// <summary>
        /// Logs one action for the current login: a fresh object with seqnum 0, so Save always
        /// takes the insert path, stamped with DbLogon.Username and local time.
        /// </summary>
        public static OperationResponseList SaveProductLog(ProdLogActFlag act, string actComm)
        {
            prodlog prodlog = new prodlog()
            {
                Act = ProdLogActHelper.GetProdLogAct(act),
                ActComm = actComm,
                UID = DbLogon.Username,
                ExecTime = DateTime.Now
            };

            return prodlog.Save();
        }

        #region list

        /// <summary>
        /// The finder takes over the command; CommandText is set to BASE_QUERY before BuildFilter,
        /// so anything it adds follows the SELECT. Unlike Get, errors are not caught here but
        /// propagate to the caller.
        /// </summary>
        public static List<prodlog> List(ProdLogFind inProdLogFind)
        {
            List<prodlog> list = new List<prodlog>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    inProdLogFind.SqlCommand = cmd;
                    inProdLogFind.SqlCommand.CommandText = prodlog.BASE_QUERY;
                    inProdLogFind.BuildFilter(false);
                    using (var reader = inProdLogFind.SqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new prodlog(reader));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }

        #endregion
    }
}
