/*
 * Maps one row of the EDIExport table to an object and writes it back, running each statement on a
 * SqlCommand taken from DbLogon. Rows are read through BASE_QUERY, whose column order matches the
 * ordinals in Init, and loading sets both each public property and a private copy of its value.
 * Save compares properties with those copies to build an UPDATE of only the changed columns,
 * guarded by SeqNum and LastChangedDateTime, or issues an INSERT and takes the new identity as
 * SeqNum; either way it then reloads the row through Refresh. Delete removes the row by SeqNum and
 * clears the key and audit fields. A SeqNum of zero marks an object not yet in the database, which
 * decides ExistsInDatabase, IsInsert, the branch Save takes, and Equals.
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
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one row of the EDI export log.
    /// </summary>
    public class EDIExport : AbstractModel
    {
        /// <summary>
        /// Exceptions caught in Save, Refresh, Query and Delete are written here rather than
        /// rethrown.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EDIExport).FullName);

        /// <summary>
        /// TABLE doubles as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "EDIExport";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ExportVendor = "ExportVendor";
        public static readonly string CN_ExportDocType = "ExportDocType";
        public static readonly string CN_ExportID1 = "ExportID1";
        public static readonly string CN_ExportLocation = "ExportLocation";
        public static readonly string CN_ExportFileName = "ExportFileName";
        public static readonly string CN_ComputerName = "ComputerName";
        public static readonly string CN_UserName = "UserName";
        public static readonly string CN_CreateDateTime = "CreateDateTime";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths sent with each VarChar parameter in Save; InsertedBy and LastChangedBy
        /// are wider, but this class only reads those two.
        /// </summary>
        public static readonly int EXPORTVENDOR_SIZE = 50;
        public static readonly int EXPORTDOCTYPE_SIZE = 50;
        public static readonly int EXPORTID1_SIZE = 50;
        public static readonly int EXPORTLOCATION_SIZE = 50;
        public static readonly int EXPORTFILENAME_SIZE = 50;
        public static readonly int COMPUTERNAME_SIZE = 50;
        public static readonly int USERNAME_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Each field holds the value as last loaded or reset; Save treats a property as changed
        /// when it differs from its field, so a property and its field must be set together
        /// whenever the object is loaded or reset.
        /// </summary>
        private int _seqNum;
        private string _exportVendor;
        private string _exportDocType;
        private string _exportID1;
        private string _exportLocation;
        private string _exportFileName;
        private string _computerName;
        private string _userName;
        private DateTime? _createDateTime;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        public EDIExport()
        {
            // Property and field start equal, so a new object has no pending changes; strings
            // start empty rather than null and dates start null. AddOnInit gets true here and
            // false after loading from a reader.
            SeqNum = _seqNum = 0;
            ExportVendor = _exportVendor = "";
            ExportDocType = _exportDocType = "";
            ExportID1 = _exportID1 = "";
            ExportLocation = _exportLocation = "";
            ExportFileName = _exportFileName = "";
            ComputerName = _computerName = "";
            UserName = _userName = "";
            CreateDateTime = _createDateTime = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Runs the default constructor first, then overwrites every value from the reader's
        /// current row, so the reader must already be positioned by Read.
        /// </summary>
        internal EDIExport(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinals 0 to 12, which must follow the column order of BASE_QUERY; changing
        /// one without the other misassigns columns. String columns use GetString, which throws on
        /// a database NULL, while the three date columns go through GetNullableDate and may come
        /// back null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ExportVendor = _exportVendor = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ExportDocType = _exportDocType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ExportID1 = _exportID1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            ExportLocation = _exportLocation = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ExportFileName = _exportFileName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ComputerName = _computerName = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            CreateDateTime = _createDateTime = SqlHelper.GetNullableDate(rs, 8);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
        }

        /// <summary>
        /// SeqNum and the audit properties cannot be set from outside the assembly; this class sets
        /// them when loading, inserting and deleting.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string ExportVendor { get; set; }
        public string ExportDocType { get; set; }
        public string ExportID1 { get; set; }
        public string ExportLocation { get; set; }
        public string ExportFileName { get; set; }
        public string ComputerName { get; set; }
        public string UserName { get; set; }
        public DateTime? CreateDateTime { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // A nonzero key means the object was loaded or inserted; Delete sets it back to zero.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text, for example "42"; an unsaved object gives "0".
            get { return SeqNum + ""; }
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
            // The operation is fixed from ExistsInDatabase at the moment of the call, before an
            // insert assigns SeqNum.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation and before any SQL is built.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // Any error from PreSave or validation stops here: no SQL runs and PostSave is
                    // not called.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends a leading comma and binds its parameter;
                            // changing only ExportFileName and UserName gives
                            // ",[ExportFileName]=@ExportFileName,[UserName]=@UserName", and
                            // Substring(1) later drops the first comma. Strings compare by value
                            // and dates by nullable equality against the loaded copies.
                            string set = "";
                            if (ExportVendor != _exportVendor) { set += ",[ExportVendor]=@ExportVendor"; SqlHelper.AddWithValue(cmd, "@ExportVendor", SqlDbType.VarChar, EXPORTVENDOR_SIZE, EvalSqlString(false, true, ExportVendor)); }
                            if (ExportDocType != _exportDocType) { set += ",[ExportDocType]=@ExportDocType"; SqlHelper.AddWithValue(cmd, "@ExportDocType", SqlDbType.VarChar, EXPORTDOCTYPE_SIZE, EvalSqlString(false, true, ExportDocType)); }
                            if (ExportID1 != _exportID1) { set += ",[ExportID1]=@ExportID1"; SqlHelper.AddWithValue(cmd, "@ExportID1", SqlDbType.VarChar, EXPORTID1_SIZE, EvalSqlString(false, true, ExportID1)); }
                            if (ExportLocation != _exportLocation) { set += ",[ExportLocation]=@ExportLocation"; SqlHelper.AddWithValue(cmd, "@ExportLocation", SqlDbType.VarChar, EXPORTLOCATION_SIZE, EvalSqlString(false, true, ExportLocation)); }
                            if (ExportFileName != _exportFileName) { set += ",[ExportFileName]=@ExportFileName"; SqlHelper.AddWithValue(cmd, "@ExportFileName", SqlDbType.VarChar, EXPORTFILENAME_SIZE, EvalSqlString(false, true, ExportFileName)); }
                            if (ComputerName != _computerName) { set += ",[ComputerName]=@ComputerName"; SqlHelper.AddWithValue(cmd, "@ComputerName", SqlDbType.VarChar, COMPUTERNAME_SIZE, EvalSqlString(false, true, ComputerName)); }
                            if (UserName != _userName) { set += ",[UserName]=@UserName"; SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName)); }
                            if (CreateDateTime != _createDateTime) { set += ",[CreateDateTime]=@CreateDateTime"; SqlHelper.AddWithValue(cmd, "@CreateDateTime", CreateDateTime); }
                            // When nothing changed, no UPDATE runs and res stays null, so no
                            // result is added and no Refresh happens, though PostSave still runs.
                            if (set.Length > 0)
                            {
                                // Matching LastChangedDateTime as loaded means a row saved by
                                // someone else since loading no longer matches. SQL's = never
                                // matches NULL, hence the IS NULL form when no value was loaded.
                                cmd.CommandText = "UPDATE [dbo].[EDIExport] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Only the eight data columns are sent; SeqNum comes back as the
                            // identity, and the audit columns are not written here, so Refresh
                            // reads back whatever the row holds.
                            cmd.CommandText = "INSERT INTO [dbo].[EDIExport] ([ExportVendor],[ExportDocType],[ExportID1],[ExportLocation],[ExportFileName],[ComputerName],[UserName],[CreateDateTime]) VALUES (@ExportVendor,@ExportDocType,@ExportID1,@ExportLocation,@ExportFileName,@ComputerName,@UserName,@CreateDateTime)";
                            SqlHelper.AddWithValue(cmd, "@ExportVendor", SqlDbType.VarChar, EXPORTVENDOR_SIZE, EvalSqlString(false, true, ExportVendor));
                            SqlHelper.AddWithValue(cmd, "@ExportDocType", SqlDbType.VarChar, EXPORTDOCTYPE_SIZE, EvalSqlString(false, true, ExportDocType));
                            SqlHelper.AddWithValue(cmd, "@ExportID1", SqlDbType.VarChar, EXPORTID1_SIZE, EvalSqlString(false, true, ExportID1));
                            SqlHelper.AddWithValue(cmd, "@ExportLocation", SqlDbType.VarChar, EXPORTLOCATION_SIZE, EvalSqlString(false, true, ExportLocation));
                            SqlHelper.AddWithValue(cmd, "@ExportFileName", SqlDbType.VarChar, EXPORTFILENAME_SIZE, EvalSqlString(false, true, ExportFileName));
                            SqlHelper.AddWithValue(cmd, "@ComputerName", SqlDbType.VarChar, COMPUTERNAME_SIZE, EvalSqlString(false, true, ComputerName));
                            SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                            SqlHelper.AddWithValue(cmd, "@CreateDateTime", CreateDateTime);
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // Setting SeqNum before Refresh is what lets Refresh find the new
                                // row by its key.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only when an update found no changed columns.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Refresh overwrites properties and stored copies, so no changes
                                // stay pending and LastChangedDateTime holds the value the next
                                // guarded update must match. Its return value is not checked.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, PreSave and PostSave included, are logged and returned
                // in the response instead of being thrown.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            // Reloads by the current SeqNum into both properties and stored copies, discarding
            // unsaved edits. Returns false when no row matches, as with SeqNum 0, or when the
            // query throws, which is only logged.
            bool ret = false;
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
        public static EDIExport Get(int seqNum)
        {
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<EDIExport> Query(string sql, params object[] values)
        {
            List<EDIExport> list = new List<EDIExport>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values bind by position: values[0] to @P0, values[1] to @P1, matching the
                    // names written into the SQL.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a new object through the reader constructor; rows
                            // read before a failure stay in the returned list, so an error partway
                            // can yield a partial list.
                            list.Add(new EDIExport(rs));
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
            // Validation runs for the Delete operation; unlike Save there is no pre-hook here.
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
                        // Deletes by key alone, without the LastChangedDateTime guard that Save's
                        // update uses.
                        cmd.CommandText = "DELETE FROM [dbo].[EDIExport] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs after the DELETE whether or not it reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Data properties such as ExportVendor are kept, so a later Save
                            // inserts the same content under a new key.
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



        public override string ToString()
        {
            // Returns only the table name, not the key; DefaultFriendlyIdentity gives the key.
            return "EDIExport";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The static Equals compares the two boxed ints by value.
            return obj is EDIExport && Equals(((EDIExport)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing the key alone; the hash therefore changes when an insert
            // sets SeqNum or Delete clears it, so an object placed in a hashed collection before
            // such a call is looked up under its old hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[EDIExport].[SeqNum]," + //0
            "[EDIExport].[ExportVendor]," + //1
            "[EDIExport].[ExportDocType]," + //2
            "[EDIExport].[ExportID1]," + //3
            "[EDIExport].[ExportLocation]," + //4
            "[EDIExport].[ExportFileName]," + //5
            "[EDIExport].[ComputerName]," + //6
            "[EDIExport].[UserName]," + //7
            "[EDIExport].[CreateDateTime]," + //8
            "[EDIExport].[InsertedBy]," + //9
            "[EDIExport].[InsertedDateTime]," + //10
            "[EDIExport].[LastChangedBy]," + //11
            "[EDIExport].[LastChangedDateTime] " + //12
            "FROM [dbo].[EDIExport] WITH(NOLOCK) ";
    }
}
