/*
 * Maps rows of the dbo.ReceiptExtra table to objects and writes changes back. Each property has a
 * private underscore copy holding the value last read from or written to the row, and Save
 * compares the two to build an UPDATE listing only the changed columns. That UPDATE is guarded by
 * the loaded LastChangedDateTime. A new object is instead INSERTed and takes its SeqNum from the
 * generated identity. After a successful write Refresh reloads the row through Init, which resets
 * properties and cached copies together. The static readers share BASE_QUERY, whose column order
 * Init depends on, and every database error is logged and turned into null, an empty list or an
 * error entry rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common 
{
    /// <summary>
    /// SeqNum is the row key; the value 0 marks an object that has no row yet, and the existence
    /// checks, equality and hashing all rest on it.
    /// </summary>
    public class ReceiptExtra : AbstractModel 
    {
        /// <summary>
        /// Shared logger written to by every catch block below.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ReceiptExtra).FullName);
        /// <summary>
        /// Returned as DefaultFriendlyName; the SQL text in this class spells the table name out
        /// and does not read this constant.
        /// </summary>
        public static readonly string TABLE = "ReceiptExtra";
        /// <summary>
        /// Column name constants; the queries below write these names inline, so editing a constant
        /// does not change any SQL.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ReceiptRefNum = "ReceiptRefNum";
        public static readonly string CN_User = "User";
        public static readonly string CN_ApprovalCode = "ApprovalCode";
        public static readonly string CN_ChkNum = "ChkNum";
        public static readonly string CN_EmptySpace = "EmptySpace";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    
        /// <summary>
        /// Lengths passed with the ApprovalCode and ChkNum parameters; User and EmptySpace are sent
        /// with the literal lengths 32 and 252 instead.
        /// </summary>
        public static readonly int APPROVALCODE_SIZE = 255;
        public static readonly int CHKNUM_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
    
        #region Private Vars
    
        /// <summary>
        /// Cached copies of the row as last loaded or saved; a property differing from its copy is
        /// what makes Save include that column in the UPDATE.
        /// </summary>
        private int _seqNum = 0;
        private int _receiptRefNum = 0;
        private string _user = "";
        private string _approvalCode = "";
        private string _chkNum = "";
        private string _emptySpace = "";
        private string _insertedBy = "";
        /// <summary>
        /// A null date means no value; for LastChangedDateTime this switches the UPDATE guard to an
        /// IS NULL test.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;
    
        #endregion
    
        #region Constructors
    	
        /// <summary>
        /// Properties and cached copies get the same defaults, so a fresh object has no pending
        /// changes and, with SeqNum 0, is treated as not yet stored; AddOnInit gets true here and
        /// false in every other path.
        /// </summary>
        public ReceiptExtra() : base() 
        {
            SeqNum = _seqNum = 0;
            ReceiptRefNum = _receiptRefNum = 0;
            User = _user = "";
            ApprovalCode = _approvalCode = "";
            ChkNum = _chkNum = "";
            EmptySpace = _emptySpace = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
    
        /// <summary>
        /// With clearPrimaryKey left true SeqNum stays 0, so saving the copy INSERTs a new row;
        /// passing false keeps SeqNum and LastChangedDateTime, so the copy UPDATEs the same row
        /// under the same concurrency check. A null source leaves the defaults and skips
        /// AddOnInit(false).
        /// </summary>
        public ReceiptExtra(ReceiptExtra receiptextra, bool clearPrimaryKey = true) : this()
        {
            if (receiptextra != null)
            {			    
                if (!clearPrimaryKey) 
                {
                    SeqNum = _seqNum = receiptextra.SeqNum;
                }
                ReceiptRefNum = _receiptRefNum = receiptextra.ReceiptRefNum;
                User = _user = receiptextra.User;
                ApprovalCode = _approvalCode = receiptextra.ApprovalCode;
                ChkNum = _chkNum = receiptextra.ChkNum;
                EmptySpace = _emptySpace = receiptextra.EmptySpace;
                InsertedBy = _insertedBy = receiptextra.InsertedBy;
                InsertedDateTime = _insertedDateTime = receiptextra.InsertedDateTime;
                LastChangedBy = _lastChangedBy = receiptextra.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = receiptextra.LastChangedDateTime;
                AddOnInit(false);
            }
        }
    
        /// <summary>
        /// The reader must already be positioned on a row returned by BASE_QUERY.
        /// </summary>
        internal ReceiptExtra(SqlDataReader rs) : this() 
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal 0 to 9 in BASE_QUERY's column order, so reordering either side silently
        /// misassigns columns. GetString throws on a database NULL, so the string columns are
        /// expected to be non-null; only the two dates go through GetNullableDate. Writing
        /// properties and cached copies together leaves nothing marked as changed.
        /// </summary>
        private void Init(SqlDataReader rs) 
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ReceiptRefNum = _receiptRefNum = rs.GetInt32(1);
            User = _user = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ApprovalCode = _approvalCode = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            ChkNum = _chkNum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            EmptySpace = _emptySpace = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies values into the properties only, leaving the cached copies untouched, so every
        /// merged value that differs is written by the next Save. SeqNum is not copied, so the
        /// target row stays the same. LastChangedDateTime is taken from the source and becomes the
        /// guard value in the UPDATE. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(ReceiptExtra receiptextra) 
        {
            if (receiptextra != null) 
            {
                ReceiptRefNum = receiptextra.ReceiptRefNum;
                User = receiptextra.User;
                ApprovalCode = receiptextra.ApprovalCode;
                ChkNum = receiptextra.ChkNum;
                EmptySpace = receiptextra.EmptySpace;
                InsertedBy = receiptextra.InsertedBy;
                InsertedDateTime = receiptextra.InsertedDateTime;
                LastChangedBy = receiptextra.LastChangedBy;
                LastChangedDateTime = receiptextra.LastChangedDateTime;
            }
            AddOnInit(false);
        }
    
        #endregion
    
        #region Public properties

        /// <summary>
        /// Only internal code can set the key; public callers get a row key through loading or
        /// Save.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int ReceiptRefNum { get; set; }
        public string User { get; set; }
        public string ApprovalCode { get; set; }
        public string ChkNum { get; set; }
        public string EmptySpace { get; set; }
        /// <summary>
        /// The audit columns are read-only to callers, and Save never writes them; they only change
        /// through Init or Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
    
        #endregion
    
        #region Overriden methods

        /// <summary>
        /// Decided from SeqNum alone, with no database lookup, so a deleted row counts as existing
        /// until Delete resets SeqNum.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (SeqNum != 0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
    
        public override string DefaultFriendlyName
        {
            get
            {
                return ReceiptExtra.TABLE;
            }
        }
    
        // Save the modified object to the database

        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates it; the catch block covers an exception thrown
            // before that.
            OperationResponseList or = null;
            Zenlavo.Model.Validation.IDataValidator dv = null;

        try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        or = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(or, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            or.Validation =  dv.Validate(ModelOperation.Update);
                        }
                        if (!or.IsError)
                        {
                            // firstVal decides whether a comma precedes the next assignment;
                            // updList records whether any column changed at all.
                            bool firstVal = true;
                            bool updList = false;
                            cmd.CommandText = "UPDATE [dbo].[ReceiptExtra] SET ";
                            // For example, if only ChkNum went from "" to "1001", the text becomes
                            // UPDATE [dbo].[ReceiptExtra] SET [ChkNum]=@ChkNum WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            if (ReceiptRefNum != _receiptRefNum)
                            {
                                cmd.CommandText += (firstVal ? "" : ",") + "[ReceiptRefNum]=@ReceiptRefNum";
                                SqlHelper.AddWithValue(cmd, "@ReceiptRefNum", ReceiptRefNum);
                                updList = true;
                                firstVal = false;
                            }
                            if (User != _user)
                            {
                                cmd.CommandText += (firstVal ? "" : ",") + "[User]=@User";
                                // User is sent as fixed-length Char of 32, matching the INSERT
                                // parameter below.
                                SqlHelper.AddWithValue(cmd, "@User", SqlDbType.Char, 32, EvalSqlString(false, true, User));
                                updList = true;
                                firstVal = false;
                            }
                            if (ApprovalCode != _approvalCode)
                            {
                                cmd.CommandText += (firstVal ? "" : ",") + "[ApprovalCode]=@ApprovalCode";
                                SqlHelper.AddWithValue(cmd, "@ApprovalCode", SqlDbType.VarChar, APPROVALCODE_SIZE, EvalSqlString(false, true, ApprovalCode));
                                updList = true;
                                firstVal = false;
                            }
                            if (ChkNum != _chkNum)
                            {
                                cmd.CommandText += (firstVal ? "" : ",") + "[ChkNum]=@ChkNum";
                                SqlHelper.AddWithValue(cmd, "@ChkNum", SqlDbType.VarChar, CHKNUM_SIZE, EvalSqlString(false, true, ChkNum));
                                updList = true;
                                firstVal = false;
                            }
                            if (EmptySpace != _emptySpace)
                            {
                                cmd.CommandText += (firstVal ? "" : ",") + "[EmptySpace]=@EmptySpace";
                                // EmptySpace is sent as fixed-length Char of 252, the same as in
                                // the INSERT.
                                SqlHelper.AddWithValue(cmd, "@EmptySpace", SqlDbType.Char, 252, EvalSqlString(false, true, EmptySpace));
                                updList = true;
                                firstVal = false;
                            }
                        
                            // The WHERE clause is appended even when no column changed; that
                            // incomplete statement is never run because updList stays false.
                            cmd.CommandText +=  " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Optimistic concurrency: the row matches only if its
                            // LastChangedDateTime still equals the value this object loaded, so a
                            // row changed elsewhere since loading is not overwritten.
                            if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else 
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                        
                            // With no changed column nothing is executed and no Save result is
                            // added, but PostSave still runs.
                            if (updList) 
                            {
                                // The 1 passed here is the expected number of affected rows.
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                or.AddResult("Save", resp);
                                // Reloads all columns, including the audit values and the new
                                // LastChangedDateTime, so the next UPDATE checks against the row's
                                // current state; Refresh's own result is not checked.
                                if (!resp.IsError) Refresh();
                            }
                            PostSave(or, skipValidation);
                        }
                    }
                    else
                    {
                        or = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(or, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            or.Validation = dv.Validate(ModelOperation.Insert);
                        }
                        if (!or.IsError)
                        {
                            // Only the five editable columns are supplied; SeqNum and the audit
                            // columns are not part of this statement.
                            cmd.CommandText = "INSERT INTO [dbo].[ReceiptExtra] ([ReceiptRefNum],[User],[ApprovalCode],[ChkNum],[EmptySpace]) VALUES (@ReceiptRefNum,@User,@ApprovalCode,@ChkNum,@EmptySpace)";
                            SqlHelper.AddWithValue(cmd, "@ReceiptRefNum", ReceiptRefNum);
                            SqlHelper.AddWithValue(cmd, "@User", SqlDbType.Char, 32, EvalSqlString(false, true, User));
                            SqlHelper.AddWithValue(cmd, "@ApprovalCode", SqlDbType.VarChar, APPROVALCODE_SIZE, EvalSqlString(false, true, ApprovalCode));
                            SqlHelper.AddWithValue(cmd, "@ChkNum", SqlDbType.VarChar, CHKNUM_SIZE, EvalSqlString(false, true, ChkNum));
                            SqlHelper.AddWithValue(cmd, "@EmptySpace", SqlDbType.Char, 252, EvalSqlString(false, true, EmptySpace));
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            or.AddResult("Save", resp);
                            if (!resp.IsError) 
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum.
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(or, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Builds the response when the exception came before one existed, choosing Update
                // or Insert from the current SeqNum.
                if (or == null) or = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                or.AddResult("Save", ex);
            }
            return or;
        }
    
        // Refresh object from the database
        public override bool Refresh()
        {
            // Returns false when no row matches or an error occurs; in both cases the object keeps
            // its current values.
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
            catch (Exception ex)
            {
                LOG.Error(ex);
                success = false;
            }
            return success;
        }
    
        // Static methods

        public static ReceiptExtra Get(int SeqNum)
        {
            // Returns null both when no row has this key and when the query fails.
            ReceiptExtra receiptextra = null;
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
                            receiptextra = new ReceiptExtra(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                receiptextra = null;
            }
            return receiptextra;
        }

        public static List<ReceiptExtra> Get(List<int> SeqNum)
        {
            List<ReceiptExtra> list = new List<ReceiptExtra>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // Appends an IN clause over [SeqNum], naming the generated parameters from
                    // @Param.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) 
                    {
                        while (rs.Read()) 
                        {			
                            list.Add(new ReceiptExtra(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On error any rows already read are discarded and an empty list is returned.
                list = new List<ReceiptExtra>();
            }
            return list;
        }
    
    
        // Reset to cached values
    	public void ResetFromCached()
        {
            // Restores every property, the key included, to the last loaded or saved values,
            // dropping edits not yet saved.
            SeqNum = _seqNum;
            ReceiptRefNum = _receiptRefNum;
            User = _user;
            ApprovalCode = _approvalCode;
            ChkNum = _chkNum;
            EmptySpace = _emptySpace;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
    
        // Delete the receiptextra from the database
    	public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The key is not checked first, so this runs the DELETE for whatever SeqNum holds,
            // including 0.
            OperationResponseList or = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator dv = null;
        
        try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dv = GetDataValidator();
                        or.Validation = dv.Validate(ModelOperation.Delete);
                    }
                    if (!or.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ReceiptExtra] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        or.AddResult("Delete", resp);
                        // PostDelete runs before the result is checked, so it is also called when
                        // the delete failed.
                        PostDelete(or);
                        if (!resp.IsError)
                        {
                        
                            // After a successful delete the key and audit values are cleared, so
                            // the object counts as new and a later Save would INSERT its remaining
                            // values as a new row.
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
                or.AddResult("Delete", ex);
            }
            return or;
        }
    
        // ToString

        public override string ToString()
        {
            return "ReceiptExtra";
        }

        // Checks whether is the same object as the comparing object

        public override Boolean Equals(Object obj)
        {
            // Equality rests on SeqNum alone, so any two unsaved objects (both 0) compare equal
            // even when their other values differ.
            return ((obj != null) && (obj is ReceiptExtra) &&	(((Zenlavo.Model.Common.ReceiptExtra)obj).SeqNum== SeqNum));
        }

        // Returns the Hash Code

        public override int GetHashCode()
        {
            // Hashes the same key Equals compares, keeping hashing consistent with equality.
            return SeqNum.GetHashCode();
        }
    
        // Return the correct data validator for this object

        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            return new Zenlavo.Model.Validation.Common.ReceiptExtraValidator(this);
        }

        #endregion

        #region Object Specific Methods

        /// <summary>
        /// The column order here is what Init reads by ordinal. WITH(NOLOCK) means reads can see
        /// uncommitted data, and the trailing space lets callers append WHERE directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ReceiptExtra].[SeqNum],[ReceiptExtra].[ReceiptRefNum],[ReceiptExtra].[User],[ReceiptExtra].[ApprovalCode],[ReceiptExtra].[ChkNum],[ReceiptExtra].[EmptySpace],[ReceiptExtra].[InsertedBy],[ReceiptExtra].[InsertedDateTime],[ReceiptExtra].[LastChangedBy],[ReceiptExtra].[LastChangedDateTime] FROM [dbo].[ReceiptExtra] WITH(NOLOCK) ";

        /// <summary>
        /// Finds all extras for an invoice number by matching ReceiptRefNum against SystemRefNum of
        /// dbo.Receipt rows whose Inv_Num equals the argument; an error yields an empty list.
        /// </summary>
        public static List<ReceiptExtra> GetReceiptExtras(string InvNum)
        {
            List<ReceiptExtra> list = new List<ReceiptExtra>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +  " Where ReceiptRefNum In (Select SystemRefNum From dbo.Receipt Where Inv_Num = @P1)";
                    SqlHelper.AddWithValue(cmd, "@P1", InvNum);		
                    using (SqlDataReader rs = cmd.ExecuteReader()) 
                    {			
                        while (rs.Read()) 
                        {
                            list.Add(new ReceiptExtra(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<ReceiptExtra>();
            }
            return list;
        }

        /// <summary>
        /// Returns null when no row matches. When several match, the loop keeps the last one read.
        /// On any error, including a null inReceipt, it returns a new empty object rather than
        /// null.
        /// </summary>
        public static ReceiptExtra Get(Receipt inReceipt)
        {
            ReceiptExtra receiptExtra = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +  " Where ReceiptRefNum = @P1";
                    SqlHelper.AddWithValue(cmd, "@P1", inReceipt.SystemRefNum);	
                    using (SqlDataReader rs = cmd.ExecuteReader()) 
                    {			
                        while (rs.Read()) 
                        {
                            receiptExtra = new ReceiptExtra(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                receiptExtra = new ReceiptExtra();
            }
            return receiptExtra;
        }
        #endregion
    }
}
