/*
 * Maps one row of the OrderOrigin table to an object and reads and writes that row with SQL Server
 * commands. Loading goes through BASE_QUERY and Init, which fill both the public properties and
 * the private underscore fields. Those fields act as a cached copy of the last loaded state. Save
 * uses SeqNum to choose between insert and update. An update writes Origin only when it differs
 * from the cached value, and only while LastChangedDateTime still matches. A successful write
 * calls Refresh, which reloads the row and resets the cache. Errors are logged and returned, not
 * thrown.
 */
using Newtonsoft.Json.Linq;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Text;

namespace Zenlavo.Model.Common {
    /// <summary> 
    /// Database Model for the OrderOrigin Table
    /// </summary> 
    public class OrderOrigin : AbstractModel {

        #region Constants and Variables

        /// <summary>
        /// Shared by every catch block below, which log the exception and then return a result
        /// instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(OrderOrigin).FullName);

        public static readonly string TABLE = "OrderOrigin";

        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Origin = "Origin";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int ORIGIN_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // Provide access from all queries to assure matching order and names
        internal static string BASE_QUERY = "SELECT " +
        "[OrderOrigin].[SeqNum]," +
        "[OrderOrigin].[Origin]," +
        "[OrderOrigin].[InsertedBy]," +
        "[OrderOrigin].[InsertedDateTime]," +
        "[OrderOrigin].[LastChangedBy]," +
        "[OrderOrigin].[LastChangedDateTime] " +
        "FROM [dbo].[OrderOrigin] WITH(NOLOCK) ";

        /// <summary>
        /// These fields hold the values last loaded, copied or assigned by a constructor or Delete.
        /// Save compares Origin against _origin to detect a change, and ResetFromCached copies all
        /// of them back into the properties.
        /// </summary>
        private int _seqNum;
        private string _origin;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        /// <summary> 
        /// New OrderOrigin 
        /// </summary> 
        public OrderOrigin() : base() {
            // Property and cache are set together, so a new object has no pending change. SeqNum 0
            // is what ExistsInDatabase reads as a row that is not yet saved.
            this.SeqNum = this._seqNum = 0;
            this.Origin = this._origin = "";
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
            // Only this constructor passes true to AddOnInit; the copy and reader constructors and
            // Merge pass false.
            this.AddOnInit(true);
        }

        /// <summary> 
        /// Constructor - copy input orderorigin including primary key 
        /// </summary> 
        /// <param name="orderorigin"></param> 
        /// <param name="clearPrimaryKey">if false, clears primary key also</param> 
        public OrderOrigin(OrderOrigin orderorigin, bool clearPrimaryKey = true) : this() {
            // With null input, the object keeps the defaults set by the chained parameterless
            // constructor, and AddOnInit(false) is not called.
            if (orderorigin != null) {
                // The default is true, so SeqNum stays 0 and the copy counts as new: saving it
                // inserts a new row. Only false carries the source's key over, so Save would
                // update that row.
                if (!clearPrimaryKey) {
                    this.SeqNum = this._seqNum = orderorigin.SeqNum;
                }
                this.Origin = this._origin = orderorigin.Origin;
                this.InsertedBy = this._insertedBy = orderorigin.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = orderorigin.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = orderorigin.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = orderorigin.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order;
        /// Get and the list overload call Read before constructing.
        /// </summary>
        internal OrderOrigin(System.Data.SqlClient.SqlDataReader rs) : this() {

            this.Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 5 follow the column order of BASE_QUERY, so reordering that SELECT means
        /// changing these indexes too. Property and cache are both set, so after a load or Refresh
        /// no change is pending.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs) {
            this.SeqNum = this._seqNum = rs.GetInt32(0);
            this.Origin = this._origin = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.InsertedDateTime = this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 3);
            this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.LastChangedDateTime = this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary> 
        /// Data from the input orderorigin object (except primary key) is merged into this object 
        /// </summary> 
        /// <param name="orderorigin"></param> 
        public void Merge(OrderOrigin orderorigin) {
            // Only the properties are assigned, not the cached fields, so a differing Origin
            // counts as a change at the next Save. SeqNum is never touched, so the target row
            // stays the same.
            if (orderorigin != null) {
                this.Origin = orderorigin.Origin;
                this.InsertedBy = orderorigin.InsertedBy;
                this.InsertedDateTime = orderorigin.InsertedDateTime;
                this.LastChangedBy = orderorigin.LastChangedBy;
                this.LastChangedDateTime = orderorigin.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region Properties

        /// <summary>
        /// The setter is internal, so outside callers cannot point an object at a different row;
        /// Save sets it from the new identity and Delete clears it.
        /// </summary>
        public int SeqNum { get; internal set; }

        public string Origin { get; set; }

        public string InsertedBy { get; internal set; }

        public Nullable<System.DateTime> InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public Nullable<System.DateTime> LastChangedDateTime { get; internal set; }

        #endregion

        #region Procedures and Functions

        /// <summary> 
        /// indicates if the object exists in the database. 
        /// </summary> 
        public override bool ExistsInDatabase {
            get {
                // For example, SeqNum 0 gives false, so Save inserts; SeqNum 42 gives true, so
                // Save updates row 42.
                return !(this.SeqNum == 0);
            }
        }

        /// <summary> 
        /// include validation context 
        /// </summary> 
        public override bool IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                return this.SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName {
            get {
                return (TABLE);
            }
        }

        /// <summary>
        /// Order in each branch: create the response, PreSave, validate unless skipped, write only
        /// if no error so far, then PostSave. PostSave is skipped when validation leaves an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList opResponse = null;
            IDataValidator validator = null;
            try {
                using (var cmd = DbLogon.SqlCommand) {
                    if (this.ExistsInDatabase) {
                        opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(opResponse, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            opResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!opResponse.IsError) {
                            // first controls the comma before each SET item; with Origin as the
                            // only column written, the comma branch is never reached.
                            bool first = true;
                            bool anyValuesChanged = false;

                            cmd.CommandText = "UPDATE [dbo].[OrderOrigin] SET ";

                            // String == compares values by ordinal. For example, a row loaded as
                            // "Web" and edited to "Phone" adds [Origin]=@Origin; edited back to
                            // "Web", nothing is added.
                            if (this.Origin != this._origin) {
                                cmd.CommandText += (first ? "" : ",") + "[Origin]=@Origin";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Origin", System.Data.SqlDbType.VarChar, ORIGIN_SIZE, EvalSqlString(false, true, this.Origin));
                                anyValuesChanged = true;
                                first = false;
                            }

                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // The WHERE clause matches the row only if LastChangedDateTime still
                            // holds the value this object loaded. A null value needs IS NULL,
                            // because = never matches NULL in SQL.
                            if (!this.LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // With no changed column, no SQL runs and no "Save" result is added,
                            // but PostSave is still called.
                            if (anyValuesChanged) {
                                var rsp = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                opResponse.AddResult("Save", rsp);
                                if (!rsp.IsError) {
                                    // Reloads the row so properties and cache both reflect what is
                                    // stored, including the audit columns this class never writes.
                                    Refresh();
                                }
                            }
                            PostSave(opResponse, skipValidation);
                        }
                    } else {
                        opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(opResponse, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            opResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!opResponse.IsError) {
                            // Only Origin is written; SeqNum and the audit columns are left to the
                            // database.
                            cmd.CommandText = "INSERT INTO [dbo].[OrderOrigin] ([Origin]) " +
                            "VALUES (@Origin)";

                            Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Origin", System.Data.SqlDbType.VarChar, ORIGIN_SIZE, EvalSqlString(false, true, this.Origin));

                            var rsp = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            opResponse.AddResult("Save", rsp);
                            if (!rsp.IsError) {
                                // Setting the returned identity makes ExistsInDatabase true, and
                                // Refresh then reads the new row by that key.
                                this.SeqNum = rsp.Identity;
                                Refresh();
                            }
                            PostSave(opResponse, skipValidation);
                        }
                    }
                }
            } catch (System.Exception e) {
                OrderOrigin.LOG.Error(e);
                // This covers failures before either branch built a response, such as getting the
                // command. Save therefore returns a non-null response in every path.
                if (opResponse == null) {
                    opResponse = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                opResponse.AddResult("Save", e);
            }
            return opResponse;
        }

        /// <summary>
        /// Returns false both when no row has this SeqNum and when an exception is logged; in the
        /// no-row case the properties are left unchanged.
        /// </summary>
        public override bool Refresh() {
            bool exists = false;
            try {
                using (var cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (var rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            this.Init(rs);
                            exists = true;
                        }
                    }
                }
            } catch (System.Exception e) {
                OrderOrigin.LOG.Error(e);
                exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Returns null both for a missing row and for a logged exception, so callers cannot tell
        /// the two apart.
        /// </summary>
        public static OrderOrigin Get(int SeqNum) {
            OrderOrigin result = null;
            try {
                using (var cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (var rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            result = new OrderOrigin(rs);
                        }
                    }
                }
            } catch (System.Exception e) {
                OrderOrigin.LOG.Error(e);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The IN predicate for the given keys is appended after "WHERE ". Rows come back in the
        /// database's order, not the input order. On any exception the partly filled list is
        /// replaced by an empty one.
        /// </summary>
        public static List<OrderOrigin> Get(List<int> SeqNum) {
            List<OrderOrigin> list = new List<OrderOrigin>();
            try {
                using (var cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    Zenlavo.Utility.SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (var rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            list.Add(new OrderOrigin(rs));
                        }
                    }
                }
            } catch (System.Exception e) {
                OrderOrigin.LOG.Error(e);
                list = new List<OrderOrigin>();
            }
            return list;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached values back into every property, SeqNum
        /// included.
        /// </summary>
        public void ResetFromCached() {
            this.SeqNum = this._seqNum;
            this.Origin = this._origin;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Validation, when not skipped, decides whether the DELETE runs. Existence is not checked
        /// first, so an unsaved object issues the statement with SeqNum 0.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList opResponse =
            new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try {
                using (var cmd = DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        validator = GetDataValidator();
                        opResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!opResponse.IsError) {

                        cmd.CommandText = "DELETE FROM [dbo].[OrderOrigin] WHERE [SeqNum]=@SeqNum";
                        Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        var result = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        opResponse.AddResult("Delete", result);
                        // PostDelete runs whenever the DELETE was attempted, even if the result
                        // holds an error.
                        PostDelete(opResponse);
                        if (!result.IsError) {
                            // Only on success are the key and audit fields cleared; Origin is
                            // kept. A later Save would then insert it as a new row.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            } catch (System.Exception e) {
                OrderOrigin.LOG.Error(e);
                opResponse.AddResult("Delete", e);
            }
            return opResponse;
        }

        #endregion

        /// <summary>
        /// Returns the same text for every instance; DefaultFriendlyIdentity is what carries the
        /// key.
        /// </summary>
        public override string ToString() {
            return "OrderOrigin";
        }

        /// <summary>
        /// Equality rests on SeqNum alone, so two unsaved objects, both with SeqNum 0, are equal.
        /// Save and Delete change SeqNum, and with it the hash code, so an instance held in a
        /// hash-based collection can no longer be found there after either call.
        /// </summary>
        public override bool Equals(Object obj) {
            return (obj != null && obj is OrderOrigin && ((OrderOrigin)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode() {
            return this.SeqNum.GetHashCode();
        }
    }
}
