/*
 * Maps one row of dbo.AdjustmentDetail, holding three nullable integers and a two-character
 * Pr_Code plus audit columns, to an object read and written with hand-built SQL. Each value lives
 * in a public property and in a private cached field, which Init and the constructors set
 * together; callers edit the properties. For a new row, Save inserts all four editable columns.
 * For an existing row, it issues an UPDATE of only the columns whose property differs from its
 * cache, guarded by LastChangedDateTime, and then Refresh re-syncs both copies. Lookups share
 * BASE_QUERY and the reader constructor, and Delete clears the key so the instance counts as
 * unsaved.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Follows the base-class lifecycle: PreSave, then validation through GetDataValidator, then
    /// the SQL command, then PostSave or PostDelete.
    /// </summary>
    public class AdjustmentDetail : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, Get and Delete log caught exceptions here before returning an error
        /// result, a null or an empty list.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(AdjustmentDetail).FullName);
        /// <summary>
        /// ToString and DefaultFriendlyName both return this, so every instance prints the same
        /// text.
        /// </summary>
        public static readonly string TABLE = "AdjustmentDetail";

        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_OriginalSeqNum = "OriginalSeqNum";
        public static readonly string CN_TransferSeqNum = "TransferSeqNum";
        public static readonly string CN_AdjustmentID = "AdjustmentID";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_Pr_Code = "Pr_Code";

        public static readonly Int32 INSERTEDBY_SIZE = 100;
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;
        public static readonly Int32 PR_CODE_SIZE = 2;

        #region declaration
        /// <summary>
        /// Cached copies of the last loaded or saved values; Save compares the four editable ones
        /// with their properties to build the UPDATE, and ResetFromCached copies all of them back.
        /// </summary>
        private Int32 _seqNum = 0;
        private Int32? _originalSeqNum = null;
        private Int32? _transferSeqNum = null;
        private Int32? _adjustmentID = null;
        private String _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private String _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
        private String _pr_Code = "";
        #endregion
        #region constructor
        /// <summary>
        /// SeqNum 0 marks an unsaved instance, so the first Save inserts; the three nullable
        /// integers start as null rather than 0.
        /// </summary>
        public AdjustmentDetail()
        {
            SeqNum = _seqNum = 0;
            OriginalSeqNum = _originalSeqNum = null;
            TransferSeqNum = _transferSeqNum = null;
            AdjustmentID = _adjustmentID = null;
            InsertedBy = _insertedBy = String.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = String.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;
            Pr_Code = _pr_Code = String.Empty;
            AddOnInit(isDefaultConstructor: true);
        }
        /// <summary>
        /// With clearPrimaryKey true, the default, the copy keeps SeqNum 0 and saves as a new row;
        /// false copies the key so the copy addresses the same row. A null source leaves the
        /// defaults, and the only AddOnInit call is then the one from this().
        /// </summary>
        public AdjustmentDetail(AdjustmentDetail adjustmentdetail, Boolean clearPrimaryKey = true) : this()
        {
            if (adjustmentdetail != null)
            {
                if (!clearPrimaryKey) { SeqNum = _seqNum = adjustmentdetail.SeqNum; }
                OriginalSeqNum = _originalSeqNum = adjustmentdetail.OriginalSeqNum;
                TransferSeqNum = _transferSeqNum = adjustmentdetail.TransferSeqNum;
                AdjustmentID = _adjustmentID = adjustmentdetail.AdjustmentID;
                InsertedBy = _insertedBy = adjustmentdetail.InsertedBy;
                InsertedDateTime = _insertedDateTime = adjustmentdetail.InsertedDateTime;
                LastChangedBy = _lastChangedBy = adjustmentdetail.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = adjustmentdetail.LastChangedDateTime;
                Pr_Code = _pr_Code = adjustmentdetail.Pr_Code;
                AddOnInit(isDefaultConstructor: false);
            }
        }
        /// <summary>
        /// The reader must be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal AdjustmentDetail(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(isDefaultConstructor: false);
        }
        /// <summary>
        /// Ordinals 0 to 8 in this column list are what Init reads. The trailing space lets WHERE
        /// be appended directly. WITH(NOLOCK) allows reading rows that other transactions have not
        /// committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [AdjustmentDetail].[SeqNum],[AdjustmentDetail].[OriginalSeqNum],[AdjustmentDetail].[TransferSeqNum],[AdjustmentDetail].[AdjustmentID],[AdjustmentDetail].[InsertedBy],[AdjustmentDetail].[InsertedDateTime],[AdjustmentDetail].[LastChangedBy],[AdjustmentDetail].[LastChangedDateTime],[AdjustmentDetail].[Pr_Code] FROM [dbo].[AdjustmentDetail] WITH(NOLOCK) ";
        /// <summary>
        /// Sets property and cache together so a loaded instance has no pending changes. The three
        /// integers go through GetNullableInt so a database NULL becomes null, while columns 4, 6
        /// and 8 use GetString, which throws on NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            OriginalSeqNum = _originalSeqNum = SqlHelper.GetNullableInt(rs, 1);
            TransferSeqNum = _transferSeqNum = SqlHelper.GetNullableInt(rs, 2);
            AdjustmentID = _adjustmentID = SqlHelper.GetNullableInt(rs, 3);
            InsertedBy = _insertedBy = (Utilities.EvalStringIgnoreTab(rs.GetString(4)));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = (Utilities.EvalStringIgnoreTab(rs.GetString(6)));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
            Pr_Code = _pr_Code = (Utilities.EvalStringIgnoreTab(rs.GetString(8)));
        }
        /// <summary>
        /// Copies all fields except SeqNum into the properties only; the caches keep the old
        /// values, so the next Save on an existing row updates any of the four editable columns
        /// that now differ.
        /// </summary>
        public void Merge(AdjustmentDetail adjustmentdetail)
        {
            if (adjustmentdetail != null)
            {
                OriginalSeqNum = adjustmentdetail.OriginalSeqNum;
                TransferSeqNum = adjustmentdetail.TransferSeqNum;
                AdjustmentID = adjustmentdetail.AdjustmentID;
                InsertedBy = adjustmentdetail.InsertedBy;
                InsertedDateTime = adjustmentdetail.InsertedDateTime;
                LastChangedBy = adjustmentdetail.LastChangedBy;
                LastChangedDateTime = adjustmentdetail.LastChangedDateTime;
                Pr_Code = adjustmentdetail.Pr_Code;
            }
            AddOnInit(isDefaultConstructor: false);
        }
        #endregion
        #region properties
        /// <summary>
        /// Only this assembly can set it; Save assigns the new identity and Delete resets it to 0.
        /// </summary>
        public Int32 SeqNum { get; internal set; }
        /// <summary>
        /// Save compares it with _originalSeqNum using lifted nullable equality: null to null
        /// counts as no change, while null to 12 counts as a change.
        /// </summary>
        public Int32? OriginalSeqNum { get; set; }
        public Int32? TransferSeqNum { get; set; }
        public Int32? AdjustmentID { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Compared by string value, so editing back to the original text counts as unchanged.
        /// </summary>
        public String Pr_Code { get; set; }
        #endregion
        #region helper properties
        /// <summary>
        /// Zero means no stored row and selects the INSERT branch of Save.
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
        /// Database errors do not escape: validation failures stop the work before any SQL runs,
        /// and exceptions are added as a result on the returned list.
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
                        // PreSave runs before validation, so the validator sees any property
                        // changes it makes.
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
                            // first decides whether a comma is needed, and doit records whether
                            // anything changed. Example: OriginalSeqNum changed from null to 12
                            // and Pr_Code from "" to "AB" gives SET
                            // [OriginalSeqNum]=@OriginalSeqNum,[Pr_Code]=@Pr_Code with two
                            // parameters; TransferSeqNum and AdjustmentID are left out because
                            // they match their caches.
                            cmdSave.CommandText = "UPDATE [dbo].[AdjustmentDetail] SET ";
                            if (OriginalSeqNum != _originalSeqNum)
                            {
                                cmdSave.CommandText += (first ? "" : ",") + "[OriginalSeqNum]=@OriginalSeqNum";
                                SqlHelper.AddWithValue(cmdSave, "@OriginalSeqNum", OriginalSeqNum);
                                doit = true;
                                first = false;
                            }
                            if (TransferSeqNum != _transferSeqNum)
                            {
                                cmdSave.CommandText += (first ? "" : ",") + "[TransferSeqNum]=@TransferSeqNum";
                                SqlHelper.AddWithValue(cmdSave, "@TransferSeqNum", TransferSeqNum);
                                doit = true;
                                first = false;
                            }
                            if (AdjustmentID != _adjustmentID)
                            {
                                cmdSave.CommandText += (first ? "" : ",") + "[AdjustmentID]=@AdjustmentID";
                                SqlHelper.AddWithValue(cmdSave, "@AdjustmentID", AdjustmentID);
                                doit = true;
                                first = false;
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                cmdSave.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmdSave, "@Pr_Code", System.Data.SqlDbType.VarChar, 2, EvalSqlString(false, true, Pr_Code));
                                doit = true;
                                first = false;
                            }
                            // The spaces around this text keep the SET list, WHERE and the
                            // following AND apart.
                            cmdSave.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmdSave, "@SeqNum", SeqNum);
                            // Concurrency guard: the update matches only while the row's
                            // LastChangedDateTime equals the value last read. IS NULL is used
                            // because SQL = never matches NULL. A row changed elsewhere in between
                            // is left alone.
                            if (!LastChangedDateTime.HasValue) { cmdSave.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                cmdSave.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmdSave, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // No changed column means no SQL at all, but PostSave still runs.
                            if (doit)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmdSave, 1);
                                mr.AddResult("Save", sr);
                                // Refresh reloads the row so the caches and LastChangedDateTime
                                // match the stored row for the next Save.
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
                            // All four editable columns are written, even when null or empty; the
                            // audit columns are not in the column list and are read back by
                            // Refresh.
                            cmdSave.CommandText = "INSERT INTO [dbo].[AdjustmentDetail] ([OriginalSeqNum],[TransferSeqNum],[AdjustmentID],[Pr_Code]) VALUES (@OriginalSeqNum,@TransferSeqNum,@AdjustmentID,@Pr_Code)";
                            SqlHelper.AddWithValue(cmdSave, "@OriginalSeqNum", OriginalSeqNum);
                            SqlHelper.AddWithValue(cmdSave, "@TransferSeqNum", TransferSeqNum);
                            SqlHelper.AddWithValue(cmdSave, "@AdjustmentID", AdjustmentID);
                            SqlHelper.AddWithValue(cmdSave, "@Pr_Code", System.Data.SqlDbType.VarChar, 2, EvalSqlString(false, true, Pr_Code));
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmdSave);
                            mr.AddResult("Save", sr);
                            // SeqNum must hold the new identity before Refresh, which looks the
                            // row up by it. If Refresh fails, the caches keep their pre-insert
                            // values, and a later Save compares against those.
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
        /// Re-reads by SeqNum through Init. It returns false when no row matches, leaving the
        /// properties untouched, or when an exception is logged.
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
        /// Null covers both a missing row and a failed query.
        /// </summary>
        public static AdjustmentDetail Get(Int32 SeqNum)
        {
            AdjustmentDetail model = null;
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
                            model = new AdjustmentDetail(rs);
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
        /// AddSqlInClause appends the [SeqNum] condition, built from the list, after "WHERE ". Rows
        /// come in database order rather than input order, and any exception gives an empty list.
        /// </summary>
        public static List<AdjustmentDetail> Get(List<Int32> SeqNum)
        {
            List<AdjustmentDetail> collection = new List<AdjustmentDetail>();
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
                            collection.Add(new AdjustmentDetail(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                collection = new List<AdjustmentDetail>();
            }
            return (collection);
        }
        #endregion
        /// <summary>
        /// Undoes unsaved edits, including a Merge, by copying every cache back into its property.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            OriginalSeqNum = _originalSeqNum;
            TransferSeqNum = _transferSeqNum;
            AdjustmentID = _adjustmentID;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            Pr_Code = _pr_Code;
        }
        /// <summary>
        /// Runs validation, then a DELETE by key; PostDelete receives the result while SeqNum still
        /// holds the deleted key, before the reset below.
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
                        cmdDel.CommandText = "DELETE FROM [dbo].[AdjustmentDetail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmdDel, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmdDel);
                        mr.AddResult("Delete", sr);
                        PostDelete(mr);
                        // Only the key and audit fields return to defaults, so ExistsInDatabase
                        // becomes false. The three integers and Pr_Code remain, so a later Save
                        // would insert them as a new row.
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
        /// Equality and hash use only SeqNum, so two unsaved instances, both with SeqNum 0, are
        /// equal whatever their other values.
        /// </summary>
        public override Boolean Equals(object obj)
        {
            return (obj != null && obj is AdjustmentDetail && ((AdjustmentDetail)obj).SeqNum == SeqNum);
        }
        public override Int32 GetHashCode()
        {
            return (SeqNum.GetHashCode());
        }
    }
}
