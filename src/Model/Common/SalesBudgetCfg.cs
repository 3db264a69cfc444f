/*
 * Maps one row of the SalesBudgetCfg table to an object that can be loaded, edited, saved and
 * deleted. Public properties hold the working values, and the private underscore fields hold the
 * values last read from or written to the database. Save compares the two sets to build an UPDATE
 * that touches only changed columns. A SEQNUM of 0 marks an object with no row, which makes Save
 * insert and take the new identity. After any successful write, Refresh reloads the row through
 * Init so both sets match the stored data again.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace Zenlavo.Model.Common {
    public class SalesBudgetCfg : AbstractModel {

        /// <summary>
        /// Shared by every instance; Save, Refresh, Get and Delete log caught exceptions here
        /// instead of rethrowing them.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SalesBudgetCfg).FullName);

        public static readonly string TABLE = "SalesBudgetCfg";
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_DESCRIPTION = "DESCRIPTION";
        public static readonly string CN_STARTDATE = "STARTDATE";
        public static readonly string CN_INCLUDEJOBTYPES = "INCLUDEJOBTYPES";
        public static readonly string CN_DEFAULT = "DEFAULT";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int DESCRIPTION_SIZE = 31;
        public static readonly int STARTDATE_SIZE = 9;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads columns by position, so the column order here must match the ordinals used
        /// there. WITH(NOLOCK) lets these reads run without waiting on locks held by other writers.
        /// The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [SalesBudgetCfg].[SEQNUM],[SalesBudgetCfg].[DESCRIPTION],[SalesBudgetCfg].[STARTDATE],[SalesBudgetCfg].[INCLUDEJOBTYPES],[SalesBudgetCfg].[DEFAULT],[SalesBudgetCfg].[InsertedBy],[SalesBudgetCfg].[InsertedDateTime],[SalesBudgetCfg].[LastChangedBy],[SalesBudgetCfg].[LastChangedDateTime] " +
                                            "FROM [dbo].[SalesBudgetCfg] WITH(NOLOCK) ";

        #region Cached values

        /// <summary>
        /// These cached fields change only on construction, load, refresh or delete, and Save's
        /// UPDATE compares each property against its field to find changed columns.
        /// </summary>
        private int _sEQNUM;
        private string _dESCRIPTION;
        private Date _sTARTDATE;
        private bool _iNCLUDEJOBTYPES;
        private bool _dEFAULT;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets both the properties and the cached fields to defaults; SEQNUM 0 makes
        /// ExistsInDatabase false, so a later Save inserts.
        /// </summary>
        public SalesBudgetCfg() {
            SEQNUM = _sEQNUM = 0;
            DESCRIPTION = _dESCRIPTION = "";
            STARTDATE = _sTARTDATE = null;
            INCLUDEJOBTYPES = _iNCLUDEJOBTYPES = false;
            DEFAULT = _dEFAULT = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey true the copy keeps SEQNUM 0, so saving it inserts a new row
        /// holding the same values. Because the cached fields are also copied, an update through a
        /// copy that keeps the key finds no changed columns until a property is edited.
        /// </summary>
        public SalesBudgetCfg(SalesBudgetCfg salesbudgetcfg, bool clearPrimaryKey = true) : this() {
            Debug.Assert(salesbudgetcfg != null);
            if (salesbudgetcfg != null) {
                if (!clearPrimaryKey) { SEQNUM = _sEQNUM = salesbudgetcfg.SEQNUM; }
                DESCRIPTION = _dESCRIPTION = salesbudgetcfg.DESCRIPTION;
                STARTDATE = _sTARTDATE = salesbudgetcfg.STARTDATE;
                INCLUDEJOBTYPES = _iNCLUDEJOBTYPES = salesbudgetcfg.INCLUDEJOBTYPES;
                DEFAULT = _dEFAULT = salesbudgetcfg.DEFAULT;
                InsertedBy = _insertedBy = salesbudgetcfg.InsertedBy;
                InsertedDateTime = _insertedDateTime = salesbudgetcfg.InsertedDateTime;
                LastChangedBy = _lastChangedBy = salesbudgetcfg.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = salesbudgetcfg.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by both Get overloads for each row the reader returns; the reader must already be
        /// positioned on a row.
        /// </summary>
        internal SalesBudgetCfg(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Sets properties and cached fields together, so right after a load or refresh there are
        /// no pending changes. Ordinals 0 to 8 follow the column order of BASE_QUERY, and the two
        /// flag columns are read as bytes and converted to bool.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SEQNUM = _sEQNUM = rs.GetInt32(0);
            DESCRIPTION = _dESCRIPTION = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            STARTDATE = _sTARTDATE = Date.DateFromString(rs.GetString(2));
            INCLUDEJOBTYPES = _iNCLUDEJOBTYPES = Utilities.ConvertType(rs.GetByte(3), false);
            DEFAULT = _dEFAULT = Utilities.ConvertType(rs.GetByte(4), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(8);
        }

        /// <summary>
        /// Copies every property except SEQNUM without touching the cached fields. The copied
        /// values therefore count as unsaved changes, and the next Save updates this object's own
        /// row with them.
        /// </summary>
        public void Merge(SalesBudgetCfg salesbudgetcfg) {
            Debug.Assert(salesbudgetcfg != null);
            if (salesbudgetcfg != null) {
                DESCRIPTION = salesbudgetcfg.DESCRIPTION;
                STARTDATE = salesbudgetcfg.STARTDATE;
                INCLUDEJOBTYPES = salesbudgetcfg.INCLUDEJOBTYPES;
                DEFAULT = salesbudgetcfg.DEFAULT;
                InsertedBy = salesbudgetcfg.InsertedBy;
                InsertedDateTime = salesbudgetcfg.InsertedDateTime;
                LastChangedBy = salesbudgetcfg.LastChangedBy;
                LastChangedDateTime = salesbudgetcfg.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion

        #region Members

        public int SEQNUM { get; internal set; }
        public string DESCRIPTION { get; set; }
        public Date STARTDATE { get; set; }
        public bool INCLUDEJOBTYPES { get; set; }
        public bool DEFAULT { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion

        #region AbstractModel interface

        /// <summary>
        /// Zero is the only value that means "no row"; Save sets SEQNUM from the insert identity
        /// and Delete puts it back to 0.
        /// </summary>
        public override bool ExistsInDatabase {
            get {
                return SEQNUM != 0;
            }
        }

        public override bool IsInsert {
            get {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity {
            get {
                return SEQNUM.ToString();
            }
        }

        public override string DefaultFriendlyName {
            get {
                return TABLE;
            }
        }

        /// <summary>
        /// Picks update or insert from ExistsInDatabase, runs PreSave and, unless skipped,
        /// validation, then writes only when no error has been recorded. Failures are reported
        /// through the returned list, not thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList responses = null;
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // Update
                    if (ExistsInDatabase) {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(responses, skipValidation);
                        // validator
                        if (!skipValidation) {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // write to the database
                        if (!responses.IsError) {
                            // newSet is true until the first column is added, so only later
                            // columns get a leading comma; hasSet records whether any column
                            // changed at all.
                            bool newSet = true;
                            bool hasSet = false;
                            // UPDATE Command
                            cmd.CommandText = $"UPDATE [dbo].[SalesBudgetCfg] SET ";
                            // For example, if only DESCRIPTION and DEFAULT differ from their
                            // cached values, the text becomes "UPDATE [dbo].[SalesBudgetCfg] SET
                            // [DESCRIPTION]=@DESCRIPTION,[DEFAULT]=@DEFAULT WHERE ...". The audit
                            // columns are never part of this SET list.
                            if (DESCRIPTION != _dESCRIPTION) { cmd.CommandText = cmd.CommandText + (!newSet ? "," : "") + "[DESCRIPTION]=@DESCRIPTION"; SqlHelper.AddWithValue(cmd, "@DESCRIPTION", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractModel.EvalSqlString(allowNull: false, forceUpperCase: true, DESCRIPTION)); hasSet = true; newSet = false; }
                            if (STARTDATE != _sTARTDATE) { cmd.CommandText = cmd.CommandText + (!newSet ? "," : "") + "[STARTDATE]=@STARTDATE"; SqlHelper.AddWithValue(cmd, "@STARTDATE", STARTDATE); hasSet = true; newSet = false; }
                            if (INCLUDEJOBTYPES != _iNCLUDEJOBTYPES) { cmd.CommandText = cmd.CommandText + (!newSet ? "," : "") + "[INCLUDEJOBTYPES]=@INCLUDEJOBTYPES"; SqlHelper.AddWithValue(cmd, "@INCLUDEJOBTYPES", INCLUDEJOBTYPES); hasSet = true; newSet = false; }
                            if (DEFAULT != _dEFAULT) { cmd.CommandText = cmd.CommandText + (!newSet ? "," : "") + "[DEFAULT]=@DEFAULT"; SqlHelper.AddWithValue(cmd, "@DEFAULT", DEFAULT); hasSet = true; newSet = false; }
                            // The WHERE clause is appended even when no column changed, but the
                            // command only runs if hasSet is true.
                            cmd.CommandText += $" WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                            // Matching on the LastChangedDateTime this object was loaded with
                            // means the UPDATE finds no row if the stored value has changed since
                            // then. IS NULL is needed because "= NULL" never matches in SQL.
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With nothing changed, no SQL runs and no "Save" result is added, but
                            // PostSave is still called below.
                            if (hasSet) {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError) {
                                    // Reloads the row so properties and cached fields match what
                                    // was stored, including audit columns and the upper-cased
                                    // description.
                                    Refresh();
                                }
                            }
                            PostSave(responses, skipValidation);
                        }
                        // Insert
                    } else {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        // validator
                        if (!skipValidation) {
                            validator = this.GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        // write to the database
                        if (!responses.IsError) {
                            // Only the four editable columns are written; the key and audit
                            // columns are not set by this statement, and the Refresh after the
                            // insert loads whatever the row holds for them.
                            cmd.CommandText = "INSERT INTO [dbo].[SalesBudgetCfg] ([DESCRIPTION],[STARTDATE],[INCLUDEJOBTYPES],[DEFAULT]) " +
                                              "VALUES (@DESCRIPTION,@STARTDATE,@INCLUDEJOBTYPES,@DEFAULT)";
                            SqlHelper.AddWithValue(cmd, "@DESCRIPTION", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractModel.EvalSqlString(allowNull: false, forceUpperCase: true, DESCRIPTION));
                            SqlHelper.AddWithValue(cmd, "@STARTDATE", STARTDATE);
                            SqlHelper.AddWithValue(cmd, "@INCLUDEJOBTYPES", INCLUDEJOBTYPES);
                            SqlHelper.AddWithValue(cmd, "@DEFAULT", DEFAULT);
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError) {
                                // The identity returned for the new row becomes the key, which
                                // turns ExistsInDatabase true before Refresh queries by it.
                                SEQNUM = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                // An exception can occur before responses is created, for example while getting
                // the command, so one is built here to carry the error.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", ex);
            }
            return responses;
        }

        /// <summary>
        /// Returns false, leaving the object unchanged, when no row has this SEQNUM or the query
        /// throws. On success Init overwrites both properties and cached fields, discarding unsaved
        /// edits.
        /// </summary>
        public override bool Refresh() {
            bool refreshed = false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = $"{BASE_QUERY}" +
                                      $"WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                refreshed = false;
            }
            return refreshed;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails; the two cases cannot be
        /// told apart from the result.
        /// </summary>
        public static SalesBudgetCfg Get(int SEQNUM) {
            SalesBudgetCfg res = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = $"{BASE_QUERY}" +
                                      $"WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            res = new SalesBudgetCfg(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                res = null;
            }
            return res;
        }

        public static List<SalesBudgetCfg> Get(List<int> SEQNUM) {
            List<SalesBudgetCfg> items = new List<SalesBudgetCfg>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = $"{BASE_QUERY}" +
                                      $"WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SEQNUM]", SEQNUM, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            items.Add(new SalesBudgetCfg(rs));
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                items = new List<SalesBudgetCfg>();
            }
            return items;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached values back into the properties; nothing is
        /// read from the database.
        /// </summary>
        public void ResetFromCached() {
            SEQNUM = _sEQNUM;
            DESCRIPTION = _dESCRIPTION;
            STARTDATE = _sTARTDATE;
            INCLUDEJOBTYPES = _iNCLUDEJOBTYPES;
            DEFAULT = _dEFAULT;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// The response list is created before the try block, so the catch can always add the
        /// exception to it.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // validator
                    if (!skipValidation) {
                        validator = this.GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    // write to the database
                    if (!responses.IsError) {
                        cmd.CommandText = $"DELETE FROM [dbo].[SalesBudgetCfg] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", sqlResponse);
                        // PostDelete runs after the delete result has been recorded, whether or
                        // not that result is an error.
                        PostDelete(responses);
                        if (!sqlResponse.IsError) {
                            // Clearing the key and audit values makes the object count as unsaved
                            // again. DESCRIPTION, STARTDATE and the flags are kept, so a later
                            // Save inserts a new row holding them.
                            SEQNUM = _sEQNUM = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                responses.AddResult("Delete", ex);
            }
            return responses;
        }

        public override string ToString() {
            return $"SalesBudgetCfg";
        }

        /// <summary>
        /// Identity is the key alone, so any two unsaved instances (SEQNUM 0) compare equal, and
        /// edits to other properties do not affect equality.
        /// </summary>
        public override bool Equals(object obj) {
            return (obj != null && obj is SalesBudgetCfg && ((SalesBudgetCfg)obj).SEQNUM == SEQNUM);
        }

        /// <summary>
        /// Follows Equals by hashing only SEQNUM, so the hash changes when an insert assigns the
        /// key or a delete resets it to 0.
        /// </summary>
        public override int GetHashCode() {
            return SEQNUM.GetHashCode();
        }

        #endregion

        #region Custom Code

        #endregion

    }
}
