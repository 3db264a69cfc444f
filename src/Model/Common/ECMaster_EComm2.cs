/*
 * Maps one row of the ECMaster_EComm2 table to an object and back. Loading always goes through
 * BASE_QUERY and Init, which read the columns by ordinal and copy each value into both the public
 * property and a private underscore field. The underscore fields keep the values as last loaded.
 * Save compares the properties against them, so an UPDATE sets only the edited columns, and then
 * calls Refresh so both copies match again. Delete clears the key and audit values, so the same
 * object can be saved again as a new row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Master copy of a client's EComm2 row (a partner account per store), told apart by ClientPhone.
    /// </summary>
    public class ECMaster_EComm2 : AbstractModel
    {
        /// <summary>
        /// Each catch block in the class logs its exception here before turning it into a result or
        /// a default return.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECMaster_EComm2).FullName);

        public static readonly string TABLE = "ECMaster_EComm2";
        public static readonly string CN_SQL_SeqNum = "SQL_SeqNum";
        public static readonly string CN_EComm_Seq_Num = "EComm_Seq_Num";
        public static readonly string CN_PSE_Store = "PSE_Store";
        public static readonly string CN_Account_Num = "Account_Num";
        public static readonly string CN_Priv_Supplier = "Priv_Supplier";
        public static readonly string CN_Seq_Num = "Seq_Num";
        public static readonly string CN_Xtra = "Xtra";
        public static readonly string CN_ClientPhone = "ClientPhone";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The Account_Num, Priv_Supplier, Xtra and ClientPhone sizes are passed as VarChar
        /// parameter lengths whenever Save binds those columns.
        /// </summary>
        public static readonly int ACCOUNT_NUM_SIZE = 50;
        public static readonly int PRIV_SUPPLIER_SIZE = 50;
        public static readonly int XTRA_SIZE = 50;
        public static readonly int CLIENTPHONE_SIZE = 14;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last read from the database, or the constructor default; Save
        /// treats a property as changed only when it differs from its field here.
        /// </summary>
        private int _sQL_SeqNum;
        private int _eComm_Seq_Num;
        private int _pSE_Store;
        private string _account_Num;
        private string _priv_Supplier;
        private int _seq_Num;
        private string _xtra;
        private string _clientPhone;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Setting each property and its snapshot to the same default means a new object has no
        /// pending changes, and a key of 0 marks it as not yet saved.
        /// </summary>
        public ECMaster_EComm2()
        {
            SQL_SeqNum = _sQL_SeqNum = 0;
            EComm_Seq_Num = _eComm_Seq_Num = 0;
            PSE_Store = _pSE_Store = 0;
            Account_Num = _account_Num = "";
            Priv_Supplier = _priv_Supplier = "";
            Seq_Num = _seq_Num = 0;
            Xtra = _xtra = "";
            ClientPhone = _clientPhone = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Used by Query with a reader already positioned on a row; this() sets the defaults first,
        /// then Init overwrites every column from the row.
        /// </summary>
        internal ECMaster_EComm2(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 11 must match the column order of BASE_QUERY. Because property and
        /// snapshot get the same value, nothing counts as changed right after a load or Refresh.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SQL_SeqNum = _sQL_SeqNum = rs.GetInt32(0);
            EComm_Seq_Num = _eComm_Seq_Num = rs.GetInt32(1);
            PSE_Store = _pSE_Store = rs.GetInt32(2);
            Account_Num = _account_Num = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Priv_Supplier = _priv_Supplier = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Seq_Num = _seq_Num = rs.GetInt32(5);
            Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            ClientPhone = _clientPhone = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }

        /// <summary>
        /// The key and the four audit properties have internal setters; Save never writes the audit
        /// columns, so their values only arrive from the database through Init.
        /// </summary>
        public int SQL_SeqNum { get; internal set; }
        public int EComm_Seq_Num { get; set; }
        public int PSE_Store { get; set; }
        public string Account_Num { get; set; }
        public string Priv_Supplier { get; set; }
        public int Seq_Num { get; set; }
        public string Xtra { get; set; }
        public string ClientPhone { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // The key is 0 only before the first insert or after a successful Delete; the insert
            // sets it from the identity returned.
            get { return SQL_SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text, so an unsaved object gives "0".
            get { return SQL_SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed from ExistsInDatabase here, before PreSave runs, and it is
            // also what validation checks against.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave is called before validation and before any SQL is built.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // A validation error stops all writing, and PostSave is not reached either.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column adds a leading-comma piece; for example, if only
                            // PSE_Store and Xtra changed, set is
                            // ",[PSE_Store]=@PSE_Store,[Xtra]=@Xtra" and Substring(1) drops the
                            // first comma. Parameters are added only for the columns named, so the
                            // command holds exactly what the SQL uses.
                            string set = "";
                            if (EComm_Seq_Num != _eComm_Seq_Num) { set += ",[EComm_Seq_Num]=@EComm_Seq_Num"; SqlHelper.AddWithValue(cmd, "@EComm_Seq_Num", EComm_Seq_Num); }
                            if (PSE_Store != _pSE_Store) { set += ",[PSE_Store]=@PSE_Store"; SqlHelper.AddWithValue(cmd, "@PSE_Store", PSE_Store); }
                            if (Account_Num != _account_Num) { set += ",[Account_Num]=@Account_Num"; SqlHelper.AddWithValue(cmd, "@Account_Num", SqlDbType.VarChar, ACCOUNT_NUM_SIZE, EvalSqlString(false, true, Account_Num)); }
                            if (Priv_Supplier != _priv_Supplier) { set += ",[Priv_Supplier]=@Priv_Supplier"; SqlHelper.AddWithValue(cmd, "@Priv_Supplier", SqlDbType.VarChar, PRIV_SUPPLIER_SIZE, EvalSqlString(false, true, Priv_Supplier)); }
                            if (Seq_Num != _seq_Num) { set += ",[Seq_Num]=@Seq_Num"; SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num); }
                            if (Xtra != _xtra) { set += ",[Xtra]=@Xtra"; SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra)); }
                            if (ClientPhone != _clientPhone) { set += ",[ClientPhone]=@ClientPhone"; SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, CLIENTPHONE_SIZE, EvalSqlString(false, true, ClientPhone)); }
                            // With no changed column no SQL runs and res stays null, but PostSave
                            // is still called below.
                            if (set.Length > 0)
                            {
                                // In SQL, "= NULL" never matches, so a row whose
                                // LastChangedDateTime was never set must be matched with IS NULL.
                                // That is also why the parameter is bound only when a value
                                // exists.
                                cmd.CommandText = "UPDATE [dbo].[ECMaster_EComm2] SET " + set.Substring(1) + " WHERE [SQL_SeqNum]=@SQL_SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // SQL_SeqNum and the audit columns are left out of the insert; the key
                            // comes back as the identity value from the insert helper.
                            cmd.CommandText = "INSERT INTO [dbo].[ECMaster_EComm2] ([EComm_Seq_Num],[PSE_Store],[Account_Num],[Priv_Supplier],[Seq_Num],[Xtra],[ClientPhone]) VALUES (@EComm_Seq_Num,@PSE_Store,@Account_Num,@Priv_Supplier,@Seq_Num,@Xtra,@ClientPhone)";
                            SqlHelper.AddWithValue(cmd, "@EComm_Seq_Num", EComm_Seq_Num);
                            SqlHelper.AddWithValue(cmd, "@PSE_Store", PSE_Store);
                            SqlHelper.AddWithValue(cmd, "@Account_Num", SqlDbType.VarChar, ACCOUNT_NUM_SIZE, EvalSqlString(false, true, Account_Num));
                            SqlHelper.AddWithValue(cmd, "@Priv_Supplier", SqlDbType.VarChar, PRIV_SUPPLIER_SIZE, EvalSqlString(false, true, Priv_Supplier));
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                            SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra));
                            SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, CLIENTPHONE_SIZE, EvalSqlString(false, true, ClientPhone));
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                SQL_SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only for an update that found nothing to write.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading brings the snapshot fields in line with what was
                                // stored and fills the audit properties from the row, so an
                                // immediate second Save finds no changes.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown: the caller sees the failure only as an entry in the
                // returned list, and PostSave is skipped.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            // Stays false when no row has the current key or the query throws; in both cases the
            // object's values are left as they were.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SQL_SeqNum]=@SQL_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static ECMaster_EComm2 Get(int sQL_SeqNum)
        {
            // The key is bound as @P0 through Query, which turns any exception into an empty list
            // and so into the null result.
            return Query(BASE_QUERY + "WHERE [SQL_SeqNum]=@P0", sQL_SeqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<ECMaster_EComm2> Query(string sql, params object[] values)
        {
            List<ECMaster_EComm2> list = new List<ECMaster_EComm2>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values bind by position, so values[0] becomes @P0 and values[1] becomes @P1;
                    // the SQL text must name them that way.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, so every object starts
                            // with its snapshot equal to the loaded values.
                            list.Add(new ECMaster_EComm2(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, no PreSave step runs before a delete.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ECMaster_EComm2] WHERE [SQL_SeqNum]=@SQL_SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs once the statement has executed, whether the delete
                        // succeeded or reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SQL_SeqNum = _sQL_SeqNum = 0;
                            // Only the key and audit values are cleared; the data properties and
                            // their snapshots stay, so a later insert writes the same data again.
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
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// The rows with these keys, in key order.
        /// </summary>
        public static List<ECMaster_EComm2> Get(List<int> sqlSeqNums)
        {
            List<ECMaster_EComm2> list = new List<ECMaster_EComm2>();
            // A null or empty list returns an empty list without a database call.
            if (sqlSeqNums != null && sqlSeqNums.Count > 0)
            {
                // The keys are ints, so the joined text holds only numbers. For example, keys 7
                // and 3 give "IN (7,3) ORDER BY [SQL_SeqNum]" and return row 3 and then row 7.
                // Missing keys are simply absent, and a repeated key still yields one row.
                list = Query(BASE_QUERY + "WHERE [SQL_SeqNum] IN (" + string.Join(",", sqlSeqNums.Select(i => i.ToString())) + ") ORDER BY [SQL_SeqNum]");
            }
            return list;
        }

        public override string ToString()
        {
            // Always the table name, not the key; DefaultFriendlyIdentity gives the key.
            return "ECMaster_EComm2";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static object.Equals compares the two boxed ints by value, and any object of
            // another type is unequal.
            return obj is ECMaster_EComm2 && Equals(((ECMaster_EComm2)obj).SQL_SeqNum, SQL_SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashing on the key alone keeps hash codes consistent with Equals, which compares
            // only the key.
            return SQL_SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ECMaster_EComm2].[SQL_SeqNum]," + //0
            "[ECMaster_EComm2].[EComm_Seq_Num]," + //1
            "[ECMaster_EComm2].[PSE_Store]," + //2
            "[ECMaster_EComm2].[Account_Num]," + //3
            "[ECMaster_EComm2].[Priv_Supplier]," + //4
            "[ECMaster_EComm2].[Seq_Num]," + //5
            "[ECMaster_EComm2].[Xtra]," + //6
            "[ECMaster_EComm2].[ClientPhone]," + //7
            "[ECMaster_EComm2].[InsertedBy]," + //8
            "[ECMaster_EComm2].[InsertedDateTime]," + //9
            "[ECMaster_EComm2].[LastChangedBy]," + //10
            "[ECMaster_EComm2].[LastChangedDateTime] " + //11
            "FROM [dbo].[ECMaster_EComm2] WITH(NOLOCK) ";
    }
}
