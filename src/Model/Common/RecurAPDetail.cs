/*
 * Maps rows of the RecurAPDetail table to objects and writes them back through SQL Server
 * commands. Static lookups run BASE_QUERY and build each object from the reader through Init,
 * whose column ordinals follow that SELECT list. Each loaded value is held twice: in the public
 * property a caller edits and in a private backing field that keeps the loaded value. Save
 * compares the two to update only changed columns, guarded by the stored LastChangedDateTime, and
 * ResetFromCached copies the fields back to undo edits. Exceptions are logged and turned into
 * return values (null, a list, or an error entry) instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Database;
using NLog;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Common
{
    public class RecurAPDetail : AbstractModel, IValidationMessageInfoProvider
    {
        /// <summary>
        /// Shared by every catch block in the class; exceptions are written here and then
        /// swallowed.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof( RecurAPDetail ).FullName);
        
        #region public attributes
        /// <summary>
        /// Column-name constants mirror the columns selected by BASE_QUERY.
        /// </summary>
        public static readonly String TABLE = "RecurAPDetail";
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_APSeqNum = "APSeqNum";
        public static readonly String CN_Act = "Act";
        public static readonly String CN_Sub = "Sub";
        public static readonly String CN_Amt = "Amt";
        public static readonly String CN_Store_Loc = "Store_Loc";
        public static readonly String CN_APDetailComment = "APDetailComment";
        public static readonly String CN_GSTCodeSeqNum = "GSTCodeSeqNum";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly String CN_GSTAmt = "GSTAmt";
        /// <summary>
        /// ACT_SIZE and APDETAILCOMMENT_SIZE are the VarChar lengths declared when Act and
        /// APDetailComment are bound as parameters in Save.
        /// </summary>
        public static readonly int ACT_SIZE = 7;
        public static readonly int APDETAILCOMMENT_SIZE = 75;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        #region private attributes
        /// <summary>
        /// Backing copies of the values as last loaded or set by a constructor. The properties hold
        /// the current edits. Save's update branch compares each property with its field to decide
        /// which columns to write.
        /// </summary>
        private int _seqNum;
        private int _aPSeqNum;
        private String _act;
        private int _sub;
        private double _amt;
        private int _store_Loc;
        private String _aPDetailComment;
        private int _gSTCodeSeqNum;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private double? _gSTAmt;
        #endregion
        #region Validation
        /// <summary>
        /// A new validator is built on each call. Save and Delete ask for it only when
        /// skipValidation is false.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new RecurAPDetailValidator(this);
        }
        #endregion
        #region identity 
        /// <summary>
        /// The identity shown for this row is its Act value, while DefaultFriendlyIdentity uses the
        /// numeric key.
        /// </summary>
        public override String FriendlyIdentityOverride
        {
            get { return Act; }
        }
        #endregion
        #region Cache Helper Methods
        /// <summary>
        /// Returns every detail row whose APSeqNum equals the given number. On an exception the
        /// error is logged and the rows read so far are returned. An empty list can therefore mean
        /// either no rows or a failure.
        /// </summary>
        public static List<RecurAPDetail> GetRecurAPDetails(int inAPSeqNum)
        {
            List<RecurAPDetail> details = new List<RecurAPDetail>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [APSeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", inAPSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            details.Add(new RecurAPDetail(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return details;
        }
        #endregion
        #region constructors    

        /// <summary>
        /// Gives each property and its backing field the same neutral value, so a new object has no
        /// pending changes. SeqNum 0 marks it as not yet stored.
        /// </summary>
        public RecurAPDetail()
        {
            SeqNum = _seqNum = 0;
            APSeqNum = _aPSeqNum = 0;
            Act = _act = "";
            Sub = _sub = 0;
            Amt = _amt = 0.0;
            Store_Loc = _store_Loc = 0;
            APDetailComment = _aPDetailComment = "";
            GSTCodeSeqNum = _gSTCodeSeqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            GSTAmt = _gSTAmt = null;

            AddOnInit(true);
        }

        /// <summary>
        /// Copies all data columns. With the default clearPrimaryKey of true, SeqNum stays 0 and
        /// saving the copy inserts a new row. Passing false keeps the source key, so the copy
        /// addresses the same row. A null source leaves the defaults from this() and skips the
        /// second AddOnInit call.
        /// </summary>
        public RecurAPDetail(RecurAPDetail recurapdetail, bool clearPrimaryKey = true)
            : this()
        {
            if (recurapdetail != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = recurapdetail.SeqNum;
                }
                APSeqNum = _aPSeqNum = recurapdetail.APSeqNum;
                Act = _act = recurapdetail.Act;
                Sub = _sub = recurapdetail.Sub;
                Amt = _amt = recurapdetail.Amt;
                Store_Loc = _store_Loc = recurapdetail.Store_Loc;
                APDetailComment = _aPDetailComment = recurapdetail.APDetailComment;
                GSTCodeSeqNum = _gSTCodeSeqNum = recurapdetail.GSTCodeSeqNum;
                InsertedBy = _insertedBy = recurapdetail.InsertedBy;
                InsertedDateTime = _insertedDateTime = recurapdetail.InsertedDateTime;
                LastChangedBy = _lastChangedBy = recurapdetail.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = recurapdetail.LastChangedDateTime;
                GSTAmt = _gSTAmt = recurapdetail.GSTAmt;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row by Read, with its columns in BASE_QUERY
        /// order.
        /// </summary>
        internal RecurAPDetail(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Ordinals 0 to 12 follow BASE_QUERY's SELECT list, so reordering either one breaks the
        /// other. GetInt32, GetDouble and GetString throw on a database NULL; only columns 9, 11
        /// and 12 go through the nullable helpers. Setting both property and field leaves the
        /// object with no pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            APSeqNum = _aPSeqNum = rs.GetInt32(1);
            Act = _act = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Sub = _sub = rs.GetInt32(3);
            Amt = _amt = rs.GetDouble(4);
            Store_Loc = _store_Loc = rs.GetInt32(5);
            APDetailComment = _aPDetailComment = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            GSTCodeSeqNum = _gSTCodeSeqNum = rs.GetInt32(7);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
            GSTAmt = _gSTAmt = SqlHelper.GetNullableDouble(rs, 12);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Copies onto the properties only and leaves the backing fields alone. The merged values
        /// therefore count as changes in the next Save's update, and ResetFromCached can undo them.
        /// SeqNum is not copied, so the object keeps its own row. AddOnInit(false) runs even when
        /// the argument is null.
        /// </summary>
        public void Merge(RecurAPDetail recurapdetail)
        {
            if (recurapdetail != null)
            {
                APSeqNum = recurapdetail.APSeqNum;
                Act = recurapdetail.Act;
                Sub = recurapdetail.Sub;
                Amt = recurapdetail.Amt;
                Store_Loc = recurapdetail.Store_Loc;
                APDetailComment = recurapdetail.APDetailComment;
                GSTCodeSeqNum = recurapdetail.GSTCodeSeqNum;
                InsertedBy = recurapdetail.InsertedBy;
                InsertedDateTime = recurapdetail.InsertedDateTime;
                LastChangedBy = recurapdetail.LastChangedBy;
                LastChangedDateTime = recurapdetail.LastChangedDateTime;
                GSTAmt = recurapdetail.GSTAmt;
            }
            AddOnInit(false);
        }
        #endregion
        #region interface methods
        #region public properties
        /// <summary>
        /// SeqNum and the four audit properties have internal setters. The audit values are only
        /// read back from the table; Save never puts them into its INSERT or UPDATE.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int APSeqNum { get; set; }
        public String Act { get; set; }
        public int Sub { get; set; }
        public double Amt { get; set; }
        public int Store_Loc { get; set; }
        public String APDetailComment { get; set; }
        public int GSTCodeSeqNum { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public double? GSTAmt { get; set; }
        #endregion

        #region Inherited base methods
        // inheritted from abstractbasemodel
        public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
        /// <summary>
        /// SeqNum 0 means the row is not stored yet. ExistsInDatabase is SeqNum != 0, and this is
        /// its inverse; Save uses it to choose between update and insert.
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// The key as text, for example "42" for SeqNum 42.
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
            get
            {
                return RecurAPDetail.TABLE;
            }
        }

        // save the properties
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // In both branches the order is the same. First the response list is created, then
            // PreSave runs and optional validation is recorded. SQL runs only if the list holds no
            // error, and PostSave follows. When validation fails, neither the SQL nor PostSave
            // runs.
            OperationResponseList opResponseList = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase) //Update
                    {
                        opResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(opResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            opResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!opResponseList.IsError)
                        {
                            // Here "first" is true until the first changed column is appended, so
                            // the first assignment gets no leading comma and each later one does.
                            bool first = true;
                            bool save = false;

                            // The SET list is built column by column. If nothing changed, the text
                            // is never executed.
                            cmd.CommandText = "UPDATE [dbo].[RecurAPDetail] SET ";

                            // A column is written only when its property differs from its backing
                            // field. For example, if only Amt went from 10.0 to 12.5, the command
                            // becomes "UPDATE [dbo].[RecurAPDetail] SET [Amt]=@Amt WHERE
                            // [SeqNum]=@SeqNum AND ...".
                            if (APSeqNum != _aPSeqNum) { cmd.CommandText += (first ? "" : ",") + "[APSeqNum]=@APSeqNum"; SqlHelper.AddWithValue(cmd, "@APSeqNum", APSeqNum); save = true; first = false; }
                            // String columns are compared by value with !=, and are bound as
                            // VarChar with their declared size.
                            if (Act != _act) { cmd.CommandText += (first ? "" : ",") + "[Act]=@Act"; SqlHelper.AddWithValue(cmd, "@Act", SqlDbType.VarChar, ACT_SIZE, EvalSqlString(false, true, Act)); save = true; first = false; }
                            if (Sub != _sub) { cmd.CommandText += (first ? "" : ",") + "[Sub]=@Sub"; SqlHelper.AddWithValue(cmd, "@Sub", Sub); save = true; first = false; }
                            if (Amt != _amt) { cmd.CommandText += (first ? "" : ",") + "[Amt]=@Amt"; SqlHelper.AddWithValue(cmd, "@Amt", Amt); save = true; first = false; }
                            if (Store_Loc != _store_Loc) { cmd.CommandText += (first ? "" : ",") + "[Store_Loc]=@Store_Loc"; SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc); save = true; first = false; }
                            if (APDetailComment != _aPDetailComment) { cmd.CommandText += (first ? "" : ",") + "[APDetailComment]=@APDetailComment"; SqlHelper.AddWithValue(cmd, "@APDetailComment", SqlDbType.VarChar, APDETAILCOMMENT_SIZE, EvalSqlString(false, true, APDetailComment)); save = true; first = false; }
                            if (GSTCodeSeqNum != _gSTCodeSeqNum) { cmd.CommandText += (first ? "" : ",") + "[GSTCodeSeqNum]=@GSTCodeSeqNum"; SqlHelper.AddWithValue(cmd, "@GSTCodeSeqNum", GSTCodeSeqNum); save = true; first = false; }
                            // On nullable doubles, != treats null against a value as a change,
                            // while null against null is no change.
                            if (GSTAmt != _gSTAmt) { cmd.CommandText += (first ? "" : ",") + "[GSTAmt]=@GSTAmt"; SqlHelper.AddWithValue(cmd, "@GSTAmt", GSTAmt); save = true; first = false; }

                            // The row is matched by key and by the LastChangedDateTime held here.
                            // If the stored timestamp differs, no row matches. The 1 passed to the
                            // helper below is the row count it is told to expect.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // In SQL, "= NULL" never matches, so a missing timestamp needs IS NULL
                            // instead.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column changed, nothing executes and no "Save" result is
                            // added, yet PostSave below still runs.
                            if (save)
                            {
                                SqlResponse updResp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                opResponseList.AddResult("Save", updResp);
                                if (!updResp.IsError)
                                {
                                    // Reloads the row so the backing fields match what was stored
                                    // and LastChangedDateTime is current for the next update's
                                    // WHERE. The Refresh result is not checked.
                                    Refresh();
                                }
                            }
                            PostSave(opResponseList, skipValidation);
                        }
                    }
                    else //Insert
                    {
                        opResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(opResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            opResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!opResponseList.IsError)
                        {
                            // SeqNum and the audit columns are left out; the new key comes back as
                            // the identity from the helper.
                            cmd.CommandText = "INSERT INTO [dbo].[RecurAPDetail] ([APSeqNum],[Act],[Sub],[Amt],[Store_Loc],[APDetailComment],[GSTCodeSeqNum],[GSTAmt]) VALUES (@APSeqNum,@Act,@Sub,@Amt,@Store_Loc,@APDetailComment,@GSTCodeSeqNum,@GSTAmt)";
                            SqlHelper.AddWithValue(cmd, "@APSeqNum", APSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Act", SqlDbType.VarChar, ACT_SIZE, EvalSqlString(false, true, Act));
                            SqlHelper.AddWithValue(cmd, "@Sub", Sub);
                            SqlHelper.AddWithValue(cmd, "@Amt", Amt);
                            SqlHelper.AddWithValue(cmd, "@Store_Loc", Store_Loc);
                            SqlHelper.AddWithValue(cmd, "@APDetailComment", SqlDbType.VarChar, APDETAILCOMMENT_SIZE, EvalSqlString(false, true, APDetailComment));
                            SqlHelper.AddWithValue(cmd, "@GSTCodeSeqNum", GSTCodeSeqNum);
                            SqlHelper.AddWithValue(cmd, "@GSTAmt", GSTAmt);
                            SqlResponse insResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            opResponseList.AddResult("Save", insResp);
                            if (!insResp.IsError)
                            {
                                // The key must be set before Refresh, which selects by SeqNum; in
                                // the reverse order it would query key 0.
                                SeqNum = insResp.Identity;
                                Refresh();
                            }
                            PostSave(opResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (opResponseList == null)
                {
                    // An exception before the response list existed still yields a list. The
                    // operation kind is taken from ExistsInDatabase at that moment.
                    opResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                opResponseList.AddResult("Save", ex);
            }
            return opResponseList;
        }

        /// <summary>
        /// Re-reads the row by SeqNum into both properties and backing fields, discarding unsaved
        /// edits. Returns false when no row matches, as with SeqNum 0 or a deleted row, and the
        /// object is then left as it was. It also returns false after a logged exception.
        /// </summary>
        public override bool Refresh()
        {
            bool _refreshed = false;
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
                            _refreshed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                _refreshed = false;
            }

            return _refreshed;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query fails.
        /// </summary>
        public static RecurAPDetail Get(int SeqNum)
        {
            RecurAPDetail item = null;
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
                            item = new RecurAPDetail(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                item = null;
            }
            return item;
        }
        public static List<RecurAPDetail> Get(List<int> SeqNum)
        {
            List<RecurAPDetail> items = new List<RecurAPDetail>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            items.Add(new RecurAPDetail(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                items = new List<RecurAPDetail>();
            }
            return items;
        }

        /// <summary>
        /// Restores every property, SeqNum included, from the backing fields. This undoes Merge or
        /// direct edits made since the last load or constructor.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            APSeqNum = _aPSeqNum;
            Act = _act;
            Sub = _sub;
            Amt = _amt;
            Store_Loc = _store_Loc;
            APDetailComment = _aPDetailComment;
            GSTCodeSeqNum = _gSTCodeSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            GSTAmt = _gSTAmt;
        }
        // Delete object
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created first so the catch block always has one to append to.
            OperationResponseList opResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        opResponseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!opResponseList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[RecurAPDetail] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse delResp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        opResponseList.AddResult("Delete", delResp);
                        // PostDelete runs whether or not the delete reported an error, and before
                        // the reset below, so it still sees the old SeqNum.
                        PostDelete(opResponseList);
                        if(!delResp.IsError)
                        {
                            // Clearing the key and audit values makes the object read as unsaved,
                            // so a later Save would insert it as a new row. The data columns keep
                            // their values.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }   
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                opResponseList.AddResult("Delete", ex);
            }
            return opResponseList;
        }

        /// <summary>
        /// Returns the table name only, not any row data.
        /// </summary>
        public override string ToString()
        {
            return "RecurAPDetail";
        }
        /// <summary>
        /// Equality depends only on SeqNum, so any two unsaved objects (key 0) compare equal.
        /// SeqNum changes on insert and delete, which also changes the hash code, so an object kept
        /// in a hash-based collection across Save or Delete can no longer be found there.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj != null && obj is RecurAPDetail && ((RecurAPDetail)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
        #endregion

        #region static methods



        /// <summary>
        /// Ends with a space so callers can append "WHERE ...". Column order must match the
        /// ordinals in Init. WITH(NOLOCK) reads without shared locks, so results may include
        /// uncommitted changes.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [RecurAPDetail].[SeqNum],[RecurAPDetail].[APSeqNum],[RecurAPDetail].[Act],[RecurAPDetail].[Sub],[RecurAPDetail].[Amt],[RecurAPDetail].[Store_Loc],[RecurAPDetail].[APDetailComment],[RecurAPDetail].[GSTCodeSeqNum],[RecurAPDetail].[InsertedBy],[RecurAPDetail].[InsertedDateTime],[RecurAPDetail].[LastChangedBy],[RecurAPDetail].[LastChangedDateTime],[RecurAPDetail].[GSTAmt] FROM [dbo].[RecurAPDetail] WITH(NOLOCK) ";
        #endregion

    }
}
