/*
 * Maps one row of the BarCode table, made of a bar code string, a one-byte PR_Code and a roll
 * number, to an object that reads and writes itself with SqlCommand objects from DbLogon. Init
 * loads a row into both the public properties and their private cached copies. Save then either
 * sends the changed columns in an UPDATE or sends all three editable columns in an INSERT, and
 * afterwards calls Refresh so both sets match the stored row again. SeqNum is the identity key: 0
 * means unsaved, which steers Save toward the insert and is what Delete restores after a
 * successful delete. The static Get overloads load one row by key or several through an IN list.
 */
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity, equality and hash code rest on SeqNum, not on the bar code text in BarCodeEntry.
    /// </summary>
    public class BarCode : AbstractModel
    {
        /// <summary>
        /// Shared logger; each catch block here logs its exception before returning a null, false,
        /// empty or error result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BarCode).FullName);

        #region STATICS

        public static readonly string TABLE = "BarCode";

        /// <summary>
        /// The property for the BarCode column is called BarCodeEntry because C# does not allow a
        /// member to share the name of its enclosing type.
        /// </summary>
        public static readonly string CN_BarCodeEntry = "BarCode";
        public static readonly string CN_PR_Code = "PR_Code";
        public static readonly string CN_Roll_Num = "Roll_Num";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// ROLL_NUM_SIZE is the parameter length Save gives Roll_Num; the bar code parameter uses a
        /// fixed length of 20 written inline.
        /// </summary>
        public static readonly int ROLL_NUM_SIZE = 48;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// BarCode sits at ordinal 0 and SeqNum last at 7, and Init reads in exactly this order.
        /// WITH(NOLOCK) reads without shared locks and can see uncommitted changes. The trailing
        /// space lets callers append WHERE directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [BarCode].[BarCode],[BarCode].[PR_Code],[BarCode].[Roll_Num],[BarCode].[InsertedBy],[BarCode].[InsertedDateTime],[BarCode].[LastChangedBy],[BarCode].[LastChangedDateTime],[BarCode].[SeqNum] FROM [dbo].[BarCode] WITH(NOLOCK) ";

        #endregion STATICS

        #region CACHED FIELDS

        /// <summary>
        /// Last loaded or constructed values. Save compares the editable properties with these to
        /// decide what to update, and ResetFromCached restores them. Only the constructors, Init
        /// and Delete assign them.
        /// </summary>
        private string _barCodeEntry;
        private byte _pR_Code;
        private string _roll_Num;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private int _seqNum;

        #endregion CACHED FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// Default Constructor
        /// </summary>
        public BarCode()
            : base()
        {
            // Property and cache are set together, so a new instance has no pending changes and,
            // with SeqNum 0, counts as unsaved.
            BarCodeEntry = this._barCodeEntry = "";
            PR_Code = this._pR_Code = 0;
            Roll_Num = this._roll_Num = "";
            InsertedBy = this._insertedBy = "";
            InsertedDateTime = this._insertedDateTime = null;
            LastChangedBy = this._lastChangedBy = "";
            LastChangedDateTime = this._lastChangedDateTime = null;
            SeqNum = this._seqNum = 0;
            // Passes true; the copy and reader constructors run this first and then call AddOnInit
            // again with false.
            AddOnInit(isDefaultConstructor: true);
        }

        /// <summary>
        /// Construct from a BarCode
        /// </summary>
        /// <param name="barcode">The BarCode to base the new instance on</param>
        /// <param name="clearPrimaryKey">True - new instance will not have valid primary key, False - new instance WILL have identical primary to BarCode passed in</param>
        public BarCode(BarCode barcode, bool clearPrimaryKey = true)
            : this()
        {
            // A null source keeps the defaults from this() and skips the second AddOnInit call.
            if (null != barcode)
            {
                BarCodeEntry = this._barCodeEntry = barcode.BarCodeEntry;
                PR_Code = this._pR_Code = barcode.PR_Code;
                Roll_Num = this._roll_Num = barcode.Roll_Num;
                InsertedBy = this._insertedBy = barcode.InsertedBy;
                InsertedDateTime = this._insertedDateTime = barcode.InsertedDateTime;
                LastChangedBy = this._lastChangedBy = barcode.LastChangedBy;
                LastChangedDateTime = this._lastChangedDateTime = barcode.LastChangedDateTime;
                // The key is copied last and only when clearPrimaryKey is false. With the default
                // true the copy has SeqNum 0 and Save inserts it as a new row. With false it
                // targets the same row with no pending changes and with the source's
                // LastChangedDateTime for the concurrency check.
                if (clearPrimaryKey == false) { SeqNum = this._seqNum = barcode.SeqNum; }
                AddOnInit(isDefaultConstructor: false);
            }
        }

        /// <summary>
        /// Construct from datareader row
        /// </summary>
        /// <param name="rs">Datareader row to base new instance on</param>
        internal BarCode(SqlDataReader rs)
            : this()
        {
            // The caller must already have moved the reader onto a row with Read returning true.
            Init(rs);
            AddOnInit(isDefaultConstructor: false);
        }

        /// <summary>
        /// Assigns local varaiables from a datareader row
        /// </summary>
        /// <remarks>
        /// DOES NOT CHECK EOF!!!!!!!
        /// </remarks>
        /// <param name="rs">Database Row to pull data from</param>
        private void Init(SqlDataReader rs)
        {
            // String columns pass through Utilities.EvalStringIgnoreTab, and dates come through
            // SqlHelper.GetNullableDate into DateTime? fields.
            BarCodeEntry = this._barCodeEntry = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            // GetByte reads PR_Code as a single byte, so its values run from 0 to 255.
            PR_Code = this._pR_Code = rs.GetByte(1);
            Roll_Num = this._roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
            // SeqNum is read last because BASE_QUERY lists it last.
            SeqNum = this._seqNum = rs.GetInt32(7);
        }

        /// <summary>
        /// Copy non-default fields from specified instance to this instance
        /// </summary>
        /// <param name="barcode">The Model to copy fields from</param>
        public void Merge(BarCode barcode)
        {
            // Sets only the properties and leaves the cached fields alone, so the next Save writes
            // every editable column that now differs. SeqNum is never copied, so the merge keeps
            // this instance's row. AddOnInit(false) runs even for a null source.
            if (null != barcode)
            {
                BarCodeEntry = barcode.BarCodeEntry;
                PR_Code = barcode.PR_Code;
                Roll_Num = barcode.Roll_Num;
                InsertedBy = barcode.InsertedBy;
                InsertedDateTime = barcode.InsertedDateTime;
                // The audit values and LastChangedDateTime are copied too; Save never writes them,
                // but the copied LastChangedDateTime is what the UPDATE's WHERE clause compares
                // against.
                LastChangedBy = barcode.LastChangedBy;
                LastChangedDateTime = barcode.LastChangedDateTime;
            }
            AddOnInit(isDefaultConstructor: false);
        }

        #endregion CONSTRUCTORS

        #region MODEL PROPERTIES

        /// <summary>
        /// Only BarCodeEntry, PR_Code and Roll_Num are written by Save; the audit properties and
        /// SeqNum have internal setters.
        /// </summary>
        public string BarCodeEntry { get; set; }
        public byte PR_Code { get; set; }
        public string Roll_Num { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Example: new BarCode() has SeqNum 0, so ExistsInDatabase is false and IsInsert is true,
        /// and Save inserts. Once an insert returns identity 12, SeqNum is 12 and later Saves
        /// update.
        /// </summary>
        public override bool ExistsInDatabase { get { return (0 != SeqNum); } }

        public override bool IsInsert { get { return !(this.ExistsInDatabase); } }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved instance reports "0".
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return BarCode.TABLE; } }

        #endregion MODEL PROPERTIES

        #region INSTANCE FUNCTIONS

        /// <summary>
        /// Uses the update branch for a nonzero SeqNum and the insert branch otherwise. Each branch
        /// creates the list, calls PreSave, validates unless skipValidation is true, and only when
        /// the list holds no error runs SQL and then PostSave. PostSave runs even when the SQL
        /// response carries an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList list = null; ;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        list = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!list.IsError)
                        {
                            // first places commas between SET items, and dirtyFlag records any
                            // change. Example: if only PR_Code changed, the text is UPDATE
                            // [dbo].[BarCode] SET [PR_Code]=@PR_Code followed by the WHERE clause.
                            bool first = true;
                            bool dirtyFlag = false;
                            cmd.CommandText = "UPDATE [dbo].[BarCode] SET ";

                            // Text columns go as typed parameters built by
                            // AbstractBaseModel.EvalSqlString: BarCodeEntry as Char of length 20
                            // and Roll_Num as VarChar of ROLL_NUM_SIZE, which is 48.
                            if (BarCodeEntry != _barCodeEntry)
                            {
                                cmd.CommandText += ((first == false) ? "," : "") + "[BarCode]=@BarCode";
                                SqlHelper.AddWithValue(cmd, "@BarCode", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, BarCodeEntry));
                                dirtyFlag = true;
                                first = false;
                            }
                            if (PR_Code != _pR_Code)
                            {
                                cmd.CommandText += ((first == false) ? "," : "") + "[PR_Code]=@PR_Code";
                                SqlHelper.AddWithValue(cmd, "@PR_Code", PR_Code);
                                dirtyFlag = true;
                                first = false;
                            }
                            if (Roll_Num != _roll_Num)
                            {
                                cmd.CommandText += ((first == false) ? "," : "") + "[Roll_Num]=@Roll_Num";
                                SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Roll_Num));
                                dirtyFlag = true;
                                first = false;
                            }

                            // Matching on both SeqNum and the loaded LastChangedDateTime means a
                            // row changed since this instance read it is left alone.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // SQL equality never matches NULL, so a null timestamp needs IS NULL
                            // rather than a parameter.
                            if (null == LastChangedDateTime)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            // With no changed column the statement, whose SET list would be empty,
                            // is not executed, no result is added and no refresh happens; PostSave
                            // still runs.
                            if (dirtyFlag)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                list.AddResult("Save", sqlResponse);
                                // On success Refresh reloads the row and resets the cached fields,
                                // so an immediate second Save finds nothing to write.
                                if (!sqlResponse.IsError)
                                {
                                    //----------------
                                    // REFRESH
                                    //----------------
                                    Refresh();
                                }
                            }
                            PostSave(list, skipValidation);
                        }
                    }
                    else
                    {
                        list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!list.IsError)
                        {
                            // Supplies only the three editable columns; SeqNum is the identity,
                            // and the audit columns are not set by this statement.
                            cmd.CommandText = "INSERT INTO [dbo].[BarCode] ([BarCode],[PR_Code],[Roll_Num]) VALUES (@BarCode,@PR_Code,@Roll_Num)";

                            SqlHelper.AddWithValue(cmd, "@BarCode", SqlDbType.Char, 20, AbstractBaseModel.EvalSqlString(false, true, BarCodeEntry));
                            SqlHelper.AddWithValue(cmd, "@PR_Code", PR_Code);
                            SqlHelper.AddWithValue(cmd, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Roll_Num));
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            list.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // SeqNum must hold the new identity before Refresh, which selects
                                // by it. The assignment also makes ExistsInDatabase true, so a
                                // later Save updates.
                                SeqNum = sqlResponse.Identity;
                                //----------------
                                // REFRESH
                                //----------------
                                Refresh();
                            }
                            PostSave(list, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the connection, PreSave, validation or SQL are logged and
                // recorded in the list instead of propagating.
                LOG.Error(ex);
                // If the exception is thrown before the list is created, the list is created here
                // so the error can still be recorded.
                if (null == list) { list = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); }
                list.AddResult("Save", ex);
            }
            return list;
        }

        /// <summary>
        /// Reloads properties and cached fields through Init from the row with the current SeqNum.
        /// It returns false without calling Init when no row matches, as for SeqNum 0, and returns
        /// false when an exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BarCode.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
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

        #endregion INSTANCE FUNCTIONS

        #region STATIC FUNCTIONS

        /// <summary>
        /// Returns null both for a missing row and for a logged exception, so a caller cannot tell
        /// the two apart.
        /// </summary>
        public static BarCode Get(int SeqNum)
        {
            BarCode barcode = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BarCode.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            barcode = new BarCode(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                barcode = null;
            }
            return barcode;
        }

        /// <summary>
        /// SqlHelper.AddSqlInClause completes the literal WHERE with an IN test on SeqNum. With no
        /// ORDER BY the rows arrive in server order, and ids without a row are simply absent. Any
        /// exception gives an empty list.
        /// </summary>
        public static List<BarCode> Get(List<int> SeqNum)
        {
            List<BarCode> barcodes = new List<BarCode>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BarCode.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            barcodes.Add(new BarCode(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                barcodes = new List<BarCode>();
            }
            return barcodes;
        }

        #endregion STATIC FUNCTIONS

        #region MISC

        /// <summary>
        /// Throws away unsaved edits by restoring every property, SeqNum and audit values included,
        /// from the cached copies.
        /// </summary>
        public void ResetFromCached()
        {
            BarCodeEntry = this._barCodeEntry;
            PR_Code = this._pR_Code;
            Roll_Num = this._roll_Num;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
            SeqNum = this._seqNum;
        }
        /// <summary>
        /// Validates unless skipValidation is true and runs no SQL on a validation error. Otherwise
        /// it deletes by SeqNum and calls PostDelete whether or not the statement reported an
        /// error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList list = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        list.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!list.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[BarCode] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        list.AddResult("Delete", sqlResponse);
                        PostDelete(list);
                        if (!sqlResponse.IsError)
                        {
                            // On success the key and audit values are cleared in both properties
                            // and cache, so the instance counts as unsaved. BarCodeEntry, PR_Code
                            // and Roll_Num stay, and a later Save would insert them as a new row.
                            SeqNum = this._seqNum = 0;
                            InsertedBy = this._insertedBy = "";
                            InsertedDateTime = this._insertedDateTime = null;
                            LastChangedBy = this._lastChangedBy = "";
                            LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list.AddResult("Delete", ex);
            }
            return list;
        }

        public override string ToString() { return "BarCode"; }

        /// <summary>
        /// Two instances read from the same row are equal, and so are all unsaved instances, since
        /// each has SeqNum 0.
        /// </summary>
        public override bool Equals(object obj) { return ((null != obj) && (obj is BarCode) && (((BarCode)obj).SeqNum == this.SeqNum)); }

        /// <summary>
        /// Hashes SeqNum alone to stay consistent with Equals.
        /// </summary>
        public override int GetHashCode() { return SeqNum.GetHashCode(); }

        #endregion MISC
    }
}
