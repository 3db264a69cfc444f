/*
 * Maps one row of the dbo.Adhesive table to an object and reads and writes it with hand-built SQL.
 * Each loaded value is kept twice: once in a public property and once in a private cached field.
 * Init and the constructors set both, while callers edit only the properties. Save compares the
 * two to choose between an INSERT and a change-only UPDATE guarded by LastChangedDateTime, then
 * calls Refresh so the cached copies match the stored row again. The static Get, List and Verbose
 * lookups share BASE_QUERY and build instances through the reader constructor. Delete clears the
 * key after PostDelete has asked SupportTableHelper to drop references to it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Persistence follows the base-class lifecycle: PreSave, then validation, then the SQL
    /// command, then PostSave or PostDelete; ExistsInDatabase picks the insert or update path.
    /// </summary>
    public class Adhesive : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, Get and Delete write caught exceptions here before turning them into an
        /// error result, a null or an empty list.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Adhesive).FullName);
        /// <summary>
        /// Also returned by ToString and DefaultFriendlyName, so every instance shows the same text
        /// whatever its data.
        /// </summary>
        public static readonly string TABLE = "Adhesive";

        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The Description property maps to a column named Adhesive, the same name as the table, so
        /// [Adhesive] in the SQL below means that column.
        /// </summary>
        public static readonly string CN_Description = "Adhesive";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly Int32 ADHESIVE_SIZE = 15;
        public static readonly Int32 INSERTEDBY_SIZE = 100;
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;

        #region declaration
        /// <summary>
        /// Cached copies of the last loaded or saved values; Save compares Description with
        /// _description to detect an edit, and ResetFromCached copies all of them back into the
        /// properties.
        /// </summary>
        private Int32 _seqNum = 0;
        private String _description = "";
        private String _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        #endregion
        #region constructor
        /// <summary>
        /// Starts an unsaved instance: SeqNum 0 makes ExistsInDatabase false, so the first Save
        /// inserts.
        /// </summary>
        public Adhesive()
        {
            SeqNum = _seqNum = 0;
            Description = _description = String.Empty;
            InsertedBy = _insertedBy = String.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = String.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(isDefaultConstructor: true);
        }
        /// <summary>
        /// With the default clearPrimaryKey true, the copy keeps SeqNum 0 and saves as a new row,
        /// while false copies the key so the copy addresses the same row. A null source leaves the
        /// defaults from this(), and the only AddOnInit call is then the one made there.
        /// </summary>
        public Adhesive(Adhesive adhesive, Boolean clearPrimaryKey = true) : this()
        {
            if (adhesive != null)
            {
                if (!clearPrimaryKey) { SeqNum = _seqNum = adhesive.SeqNum; }
                Description = _description = adhesive.Description;
                InsertedBy = _insertedBy = adhesive.InsertedBy;
                InsertedDateTime = _insertedDateTime = adhesive.InsertedDateTime;
                LastChangedBy = _lastChangedBy = adhesive.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = adhesive.LastChangedDateTime;
                AddOnInit(isDefaultConstructor: false);
            }
        }
        /// <summary>
        /// Expects the reader already positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal Adhesive(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(isDefaultConstructor: false);
        }
        /// <summary>
        /// This column order fixes the ordinals Init reads, 0 for SeqNum through 5 for
        /// LastChangedDateTime; the trailing space lets callers append WHERE or ORDER BY directly.
        /// WITH(NOLOCK) reads without shared locks, so rows from uncommitted transactions can be
        /// returned.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Adhesive].[SeqNum],[Adhesive].[Adhesive],[Adhesive].[InsertedBy],[Adhesive].[InsertedDateTime],[Adhesive].[LastChangedBy],[Adhesive].[LastChangedDateTime] FROM [dbo].[Adhesive] WITH(NOLOCK) ";
        /// <summary>
        /// Sets each property and its cached field together, so a freshly loaded or refreshed
        /// instance has no pending changes. Columns 1, 2 and 4 are read with GetString, which
        /// throws on a database NULL, so those columns must hold values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Description = _description = (Utilities.EvalStringIgnoreTab(rs.GetString(1)));
            InsertedBy = _insertedBy = (Utilities.EvalStringIgnoreTab(rs.GetString(2)));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = (Utilities.EvalStringIgnoreTab(rs.GetString(4)));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }
        /// <summary>
        /// Copies every field except SeqNum into the properties only; the cached fields keep their
        /// old values, so a later Save on an existing row sends an UPDATE when the merged
        /// Description differs from the cached one.
        /// </summary>
        public void Merge(Adhesive adhesive)
        {
            if (adhesive != null)
            {
                Description = adhesive.Description;
                InsertedBy = adhesive.InsertedBy;
                InsertedDateTime = adhesive.InsertedDateTime;
                LastChangedBy = adhesive.LastChangedBy;
                LastChangedDateTime = adhesive.LastChangedDateTime;
            }
            AddOnInit(isDefaultConstructor: false);
        }
        #endregion
        #region properties
        /// <summary>
        /// Settable only inside the assembly; Save sets it from the new identity and Delete resets
        /// it to 0.
        /// </summary>
        public Int32 SeqNum { get; internal set; }
        /// <summary>
        /// The only value Save writes to the database; the other properties are filled only from
        /// reads.
        /// </summary>
        public String Description { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion
        #region helper properties
        /// <summary>
        /// Zero marks an instance with no stored row: the constructors leave it there unless a key
        /// is copied, and a successful Delete returns it there.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        /// <summary>
        /// Unsaved instances report "0".
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }
        #endregion
        #region save and refresh
        /// <summary>
        /// Returns the response list instead of throwing: validation errors stop the work before
        /// any SQL runs, and exceptions are logged and added as a result. One SqlCommand serves
        /// whichever branch runs and is disposed when the using block ends.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList mr = null;
            IDataValidator dv = null;
            try
            {
                using (SqlCommand cmdSave = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        mr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any change it makes to the properties
                        // is what gets validated and written.
                        PreSave(mr, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            mr.Validation = dv.Validate(ModelOperation.Update);
                        }
                        if (!mr.IsError)
                        {
                            Boolean first = true;
                            Boolean doit = false;
                            // Builds SET from changed columns only. Example: Description edited
                            // from "PVA" to "EVA" gives UPDATE [dbo].[Adhesive] SET
                            // [Adhesive]=@Adhesive WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            cmdSave.CommandText = "UPDATE [dbo].[Adhesive] SET ";
                            if (Description != _description)
                            {
                                cmdSave.CommandText += (first ? "" : ",") + "[Adhesive]=@Adhesive";
                                SqlHelper.AddWithValue(cmdSave, "@Adhesive", System.Data.SqlDbType.VarChar, 15, EvalSqlString(false, true, Description));
                                doit = true;
                                first = false;
                            }
                            // The spaces around this text keep WHERE separate from the SET list
                            // and from the AND appended next.
                            cmdSave.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmdSave, "@SeqNum", SeqNum);
                            // Concurrency guard: the row matches only while its
                            // LastChangedDateTime still equals the value last read. IS NULL is
                            // used because = never matches NULL in SQL. A row changed elsewhere
                            // since the last read is not updated.
                            if (!LastChangedDateTime.HasValue) { cmdSave.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                cmdSave.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmdSave, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With Description unchanged, doit stays false and no SQL runs, yet
                            // PostSave still follows.
                            if (doit)
                            {
                                // On success, Refresh reloads the row so the cached fields and
                                // LastChangedDateTime match the database for the next Save.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmdSave, 1);
                                mr.AddResult("Save", sr);
                                if (!sr.IsError) { Refresh(); }
                            }
                            PostSave(mr, skipValidation);
                        }
                    }
                    else
                    {
                        mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(mr, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            mr.Validation = dv.Validate(ModelOperation.Insert);
                        }
                        if (!mr.IsError)
                        {
                            // Only the Adhesive column is written; the other columns are read back
                            // by Refresh below.
                            cmdSave.CommandText = "INSERT INTO [dbo].[Adhesive] ([Adhesive]) VALUES (@Adhesive)";
                            SqlHelper.AddWithValue(cmdSave, "@Adhesive", System.Data.SqlDbType.VarChar, 15, EvalSqlString(false, true, Description));
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmdSave);
                            mr.AddResult("Save", sr);
                            // The identity must be set before Refresh, which looks the row up by
                            // SeqNum. If Refresh fails, the instance keeps the new SeqNum, but
                            // _description still holds the pre-insert value.
                            if (!sr.IsError) { SeqNum = sr.Identity; Refresh(); }
                            PostSave(mr, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception happens before mr is assigned, mr is created here.
                if (mr == null) { mr = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); }
                mr.AddResult("Save", ex);
            }
            return (mr);
        }
        /// <summary>
        /// Re-reads the row for the current SeqNum through Init. It returns false when no row
        /// matches, leaving the properties untouched, or when an exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            Boolean retVal = false;
            try
            {
                using (SqlCommand cmdRefresh = DbLogon.SqlCommand)
                {
                    cmdRefresh.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmdRefresh, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmdRefresh.ExecuteReader())
                    {
                        if (rs.Read()) { Init(rs); retVal = true; }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return (retVal);
        }
        #endregion
        #region [Get]
        /// <summary>
        /// Returns null both when no row has this key and when the query throws, so callers cannot
        /// tell the two apart.
        /// </summary>
        public static Adhesive Get(Int32 SeqNum)
        {
            Adhesive model = null;
            try
            {
                using (SqlCommand cmdGet = DbLogon.SqlCommand)
                {
                    cmdGet.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmdGet, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmdGet.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            model = new Adhesive(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                model = null;
            }
            return (model);
        }
        /// <summary>
        /// AddSqlInClause appends the condition on [SeqNum], built from the list, after "WHERE ".
        /// Rows come in database order rather than input order, and any exception yields an empty
        /// list.
        /// </summary>
        public static List<Adhesive> Get(List<Int32> SeqNum)
        {
            List<Adhesive> collection = new List<Adhesive>();
            try
            {
                using (SqlCommand cmdGet = DbLogon.SqlCommand)
                {
                    cmdGet.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmdGet, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmdGet.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            collection.Add(new Adhesive(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                collection = new List<Adhesive>();
            }
            return (collection);
        }
        #endregion
        /// <summary>
        /// Discards unsaved edits, including those from Merge, by copying the cached fields back
        /// into the properties.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Runs validation, then a DELETE by key; PostDelete is called before the reset below so it
        /// still sees the deleted SeqNum.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dv = null;
            try
            {
                using (SqlCommand cmdDel = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dv = GetDataValidator();
                        mr.Validation = dv.Validate(ModelOperation.Delete);
                    }
                    if (!mr.IsError)
                    {
                        cmdDel.CommandText = "DELETE FROM [dbo].[Adhesive] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmdDel, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmdDel);
                        mr.AddResult("Delete", sr);
                        PostDelete(mr);
                        // After a successful delete the key and audit fields return to defaults so
                        // ExistsInDatabase is false; Description is kept, so a later Save would
                        // insert it as a new row.
                        if (!sr.IsError)
                        {
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = String.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = String.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                mr.AddResult("Delete", ex);
            }
            return (mr);
        }
        public override String ToString()
        {
            return (TABLE);
        }
        /// <summary>
        /// Identity is the key alone: two unsaved instances, both with SeqNum 0, compare equal, and
        /// GetHashCode uses the same key so the pair stays consistent in dictionaries and sets.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            return (obj != null && obj is Adhesive && ((Adhesive)obj).SeqNum == SeqNum);
        }
        public override Int32 GetHashCode()
        {
            return (SeqNum.GetHashCode());
        }
        /// <summary>
        /// Save and Delete call this to get the rules applied for each ModelOperation.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new AdhesiveValidator(this);
        }
        #region list
        /// <summary>
        /// Unlike the Get methods this has no try/catch, so a database failure reaches the caller
        /// as an exception. Rows come sorted by the Adhesive column, ascending.
        /// </summary>
        public static List<Adhesive> List()
        {
            List<Adhesive> collection = new List<Adhesive>();
            using (SqlCommand cmdGet = DbLogon.SqlCommand)
            {
                cmdGet.CommandText = BASE_QUERY + " ORDER BY [Adhesive] ASC";
                using (SqlDataReader rs = cmdGet.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        collection.Add(new Adhesive(rs));
                    }
                }
            }
            return (collection);
        }
        #endregion
        #region Get
        /// <summary>
        /// If several rows share this text, only the first one returned is used; null covers both
        /// no match and a failed query.
        /// </summary>
        public static Adhesive Get(String desc)
        {
            Adhesive model = null;
            try
            {
                using (SqlCommand cmdGet = DbLogon.SqlCommand)
                {
                    cmdGet.CommandText = BASE_QUERY + "WHERE [Adhesive]=@Adhesive";
                    SqlHelper.AddWithValue(cmdGet, "@Adhesive", desc);
                    using (SqlDataReader rs = cmdGet.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            model = new Adhesive(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                model = null;
            }
            return (model);
        }
        #endregion
        #region verbose
        /// <summary>
        /// Looks up by key and returns the Description, or an empty string when Get returns null.
        /// </summary>
        public static String Verbose(Int32 value)
        {
            String retVal = "";
            Adhesive AdhesiveType = Get(value);
            if (AdhesiveType != null) { retVal = AdhesiveType.Description; }
            return (retVal);
        }
        #endregion
        /// <summary>
        /// Acts only when the delete left no error in mr. SeqNum here is still the deleted key, and
        /// the helper is given the names AdhesiveType and PriceList along with it.
        /// </summary>
        protected override void PostDelete(OperationResponseList mr)
        {
            if (!mr.IsError)
            {
                Zenlavo.BusinessLogic.Products.SupportTableHelper.RemoveRefsToDeletedRecord("AdhesiveType", "PriceList", SeqNum);
            }
        }
    }
}
