/*
 * Maps one row of the EDICNTRL table to an object and moves it to and from SQL Server. Reads go
 * through BASE_QUERY, and Init copies each column into both the public property and its private
 * snapshot field. Save chooses between an INSERT and an UPDATE based on whether SeqNum is set. An
 * UPDATE sends only the columns whose property differs from its snapshot, and is guarded by the
 * row's LastChangedDateTime. After any successful write the object calls Refresh, so the snapshots
 * again match the database, and ResetFromCached can throw away unsaved edits by restoring them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SeqNum is the identity key. The audit columns (InsertedBy, InsertedDateTime, LastChangedBy,
    /// LastChangedDateTime) are never written by this class; their values arrive only through Init
    /// when a row is read.
    /// </summary>
    public class EDICNTRL : AbstractModel
    {
        /// <summary>
        /// The private underscore fields are not the storage behind the auto-properties. They are
        /// snapshots of the last loaded or saved values: Save diffs against them, and
        /// ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        public int SeqNum { get; internal set; }
        private int _control_Num;
        public int Control_Num { get; set; }
        private string _pO_Num;
        public string PO_Num { get; set; }
        private string _fileType;
        public string FileType { get; set; }
        private string _supplier_DUNS;
        public string Supplier_DUNS { get; set; }
        private string _insertedBy;
        public string InsertedBy { get; internal set; }
        private DateTime? _insertedDateTime;
        public DateTime? InsertedDateTime { get; internal set; }
        private string _lastChangedBy;
        public string LastChangedBy { get; internal set; }
        private DateTime? _lastChangedDateTime;
        public DateTime? LastChangedDateTime { get; internal set; }
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDICNTRL).FullName);
        public static readonly string TABLE = "EDICNTRL";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Control_Num = "Control_Num";
        public static readonly string CN_PO_Num = "PO_Num";
        public static readonly string CN_FileType = "FileType";
        public static readonly string CN_Supplier_DUNS = "Supplier_DUNS";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// The column order here fixes the ordinals that Init reads, so adding or reordering a
        /// column means changing both together. WITH(NOLOCK) lets reads see uncommitted data from
        /// other transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EDICNTRL].[SeqNum],[EDICNTRL].[Control_Num],[EDICNTRL].[PO_Num],[EDICNTRL].[FileType],[EDICNTRL].[Supplier_DUNS],[EDICNTRL].[InsertedBy],[EDICNTRL].[InsertedDateTime],[EDICNTRL].[LastChangedBy],[EDICNTRL].[LastChangedDateTime] FROM [dbo].[EDICNTRL] WITH(NOLOCK) ";
        [JsonIgnore]
        public override bool ExistsInDatabase
        {
            get
            {
                // A SeqNum of 0 means the row has not been inserted yet, so Save will INSERT.
                // After a successful Delete the key is set back to 0, so the same object would
                // then insert as a new row.
                return SeqNum != 0;
            }
        }
        [JsonIgnore]
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        [JsonIgnore]
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        [JsonIgnore]
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        /// <summary>
        /// Sets every property and its snapshot to the same empty value, so a fresh object has no
        /// pending changes. Its SeqNum of 0 marks it as new.
        /// </summary>
        public EDICNTRL()
            : base()
        {
            SeqNum = _seqNum = 0;
            Control_Num = _control_Num = 0;
            PO_Num = _pO_Num = "";
            FileType = _fileType = "";
            Supplier_DUNS = _supplier_DUNS = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// With the default clearPrimaryKey = true, SeqNum stays 0 and the copy saves as a new row.
        /// The snapshots are copied as well, so the copy starts with no pending changes relative to
        /// the source's values. AddOnInit(false) runs only when the source is non-null; otherwise
        /// only the base constructor's AddOnInit(true) has run.
        /// </summary>
        public EDICNTRL(EDICNTRL edicntrl, bool clearPrimaryKey = true)
            : this()
        {
            if (edicntrl != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = edicntrl.SeqNum;
                }
                Control_Num = _control_Num = edicntrl.Control_Num;
                PO_Num = _pO_Num = edicntrl.PO_Num;
                FileType = _fileType = edicntrl.FileType;
                Supplier_DUNS = _supplier_DUNS = edicntrl.Supplier_DUNS;
                InsertedBy = _insertedBy = edicntrl.InsertedBy;
                InsertedDateTime = _insertedDateTime = edicntrl.InsertedDateTime;
                LastChangedBy = _lastChangedBy = edicntrl.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = edicntrl.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        /// <summary>
        /// Expects a reader already positioned on a row whose columns are in BASE_QUERY order.
        /// </summary>
        internal EDICNTRL(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Overwrites both the properties and the snapshots, which erases any unsaved edits. The
        /// string columns are read with GetString, so a NULL in those columns would throw rather
        /// than produce an empty string.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Control_Num = _control_Num = rs.GetInt32(1);
            PO_Num = _pO_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            FileType = _fileType = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Supplier_DUNS = _supplier_DUNS = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }
        /// <summary>
        /// Copies values into the properties only, leaving the snapshots untouched, so merged
        /// values count as changes on the next Save. SeqNum is not taken from the source, so the
        /// merge keeps this object's row identity.
        /// </summary>
        public void Merge(EDICNTRL edicntrl)
        {
            if (edicntrl != null)
            {
                Control_Num = edicntrl.Control_Num;
                PO_Num = edicntrl.PO_Num;
                FileType = edicntrl.FileType;
                Supplier_DUNS = edicntrl.Supplier_DUNS;
                InsertedBy = edicntrl.InsertedBy;
                InsertedDateTime = edicntrl.InsertedDateTime;
                LastChangedBy = edicntrl.LastChangedBy;
                LastChangedDateTime = edicntrl.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        /// <summary>
        /// Pipeline: PreSave, then optional validation, then SQL, then Refresh on success, then
        /// PostSave. A validation error stops the SQL and PostSave from running, but the response
        /// is still returned.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!response.IsError)
                        {
                            bool firstField = true;
                            bool fieldChanged = false;
                            // Builds the SET list only from changed editable columns. For example,
                            // if only PO_Num and FileType changed, the text becomes "UPDATE
                            // [dbo].[EDICNTRL] SET [PO_Num]=@PO_Num,[FileType]=@FileType WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[EDICNTRL] SET ";
                            if (Control_Num != _control_Num)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Control_Num]=@Control_Num";
                                SqlHelper.AddWithValue(cmd, "@Control_Num", Control_Num);
                                fieldChanged = true;
                                firstField = false;
                            }
                            if (PO_Num != _pO_Num)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[PO_Num]=@PO_Num";
                                // The char lengths 8, 4 and 9 match the fixed widths sent for
                                // PO_Num, FileType and Supplier_DUNS; the INSERT uses the same
                                // values.
                                SqlHelper.AddWithValue(cmd, "@PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, PO_Num));
                                fieldChanged = true;
                                firstField = false;
                            }
                            if (FileType != _fileType)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[FileType]=@FileType";
                                SqlHelper.AddWithValue(cmd, "@FileType", SqlDbType.Char, 4, EvalSqlString(false, true, FileType));
                                fieldChanged = true;
                                firstField = false;
                            }
                            if (Supplier_DUNS != _supplier_DUNS)
                            {
                                cmd.CommandText += ((firstField) ? "" : ",") + "[Supplier_DUNS]=@Supplier_DUNS";
                                SqlHelper.AddWithValue(cmd, "@Supplier_DUNS", SqlDbType.Char, 9, EvalSqlString(false, true, Supplier_DUNS));
                                fieldChanged = true;
                                firstField = false;
                            }
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Optimistic concurrency. The WHERE clause matches only if the stored
                            // LastChangedDateTime still equals the value this object loaded, so a
                            // row changed elsewhere since then is not overwritten. NULL needs IS
                            // NULL, because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, no statement is executed and no Refresh
                            // happens, but PostSave still runs. The command text built above is
                            // simply discarded.
                            if (fieldChanged)
                            {
                                // The 1 passed alongside the command is the second argument the
                                // helper receives for this update.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            response.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Only the four editable columns are inserted; SeqNum and the audit
                            // columns are left to the database. Refresh then reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[EDICNTRL] ([Control_Num],[PO_Num],[FileType],[Supplier_DUNS]) VALUES (@Control_Num,@PO_Num,@FileType,@Supplier_DUNS)";
                            SqlHelper.AddWithValue(cmd, "@Control_Num", Control_Num);
                            SqlHelper.AddWithValue(cmd, "@PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, PO_Num));
                            SqlHelper.AddWithValue(cmd, "@FileType", SqlDbType.Char, 4, EvalSqlString(false, true, FileType));
                            SqlHelper.AddWithValue(cmd, "@Supplier_DUNS", SqlDbType.Char, 9, EvalSqlString(false, true, Supplier_DUNS));
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The key must be stored before Refresh, because Refresh looks the
                                // row up by SeqNum. This assignment also flips ExistsInDatabase to
                                // true.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from PreSave or validation, is logged and reported
                // in the response rather than thrown to the caller.
                LOG.Error(e);
                // If the failure happens before response is assigned, a list is created here to
                // carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }
            return response;
        }
        /// <summary>
        /// Reloads the current row by SeqNum. It returns false, and leaves the object unchanged,
        /// when no row matches (for example, when SeqNum is 0) or when the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Returns null both when no row has this key and when the query fails, so callers cannot
        /// tell those two cases apart.
        /// </summary>
        public static EDICNTRL Get(int SeqNum)
        {
            EDICNTRL edicntrl = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            edicntrl = new EDICNTRL(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                edicntrl = null;
            }
            return edicntrl;
        }
        /// <summary>
        /// Loads every row whose SeqNum appears in the list, with one object per returned row. The
        /// result follows the database's row order, not the order of the list.
        /// </summary>
        public static List<EDICNTRL> Get(List<int> SeqNum)
        {
            List<EDICNTRL> edicntrlList = new List<EDICNTRL>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The IN clause is appended directly after "WHERE ", so its parameters are
                    // named from the "@Param" prefix.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            edicntrlList.Add(new EDICNTRL(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A failure anywhere discards rows already read and returns an empty list, never a
                // partial one.
                edicntrlList = new List<EDICNTRL>();
            }
            return edicntrlList;
        }
        /// <summary>
        /// Discards unsaved edits by copying the snapshots back into the properties, including
        /// SeqNum and the audit fields. The object then matches what was last loaded or saved.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Control_Num = _control_Num;
            PO_Num = _pO_Num;
            FileType = _fileType;
            Supplier_DUNS = _supplier_DUNS;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        /// <summary>
        /// Validation runs only when skipValidation is false, and no PreDelete step is called. The
        /// DELETE is keyed on SeqNum only, with no LastChangedDateTime check.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        response.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[EDICNTRL] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);
                        // PostDelete runs whether or not the SQL reported an error.
                        PostDelete(response);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit fields are reset but the editable
                            // columns are kept. The object then reads as unsaved, and a later Save
                            // would insert those values as a new row.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }
            return response;
        }
        /// <summary>
        /// Returns the fixed type name rather than any field value; DefaultFriendlyIdentity is the
        /// form that carries the key.
        /// </summary>
        public override string ToString()
        {
            return "EDICNTRL";
        }
        /// <summary>
        /// Identity is the key alone. This means any two unsaved instances (both with SeqNum 0)
        /// compare equal and share a hash code, even when their other fields differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is EDICNTRL && ((EDICNTRL)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
