/*
 * Maps one row of the dbo.WPassLevel table to an object and reads, inserts, updates and deletes
 * that row through SqlCommand objects taken from DbLogon. Each constructor or reload sets every
 * public property and also a private cached copy of it. Save compares the two to send only changed
 * columns, and ResetFromCached uses the copies to undo edits. SeqNum is the identity key: zero
 * means the row has not been stored, so Save inserts, while a nonzero value makes Save update.
 * Every database method catches and logs its exceptions and reports failure through its return
 * value instead of throwing.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.Script.Serialization;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Callers write Level, Password, LockOut, Name and ViewingRights; the key and audit columns
    /// have internal setters and are filled from the database.
    /// </summary>
    public class WPassLevel : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(WPassLevel).FullName);

        #region Column names
        /// <summary>
        /// TABLE is also returned as DefaultFriendlyName; the CN_ names match the bracketed column
        /// names used in the SQL below.
        /// </summary>
        public static readonly string TABLE = "WPassLevel";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Level = "Level";
        public static readonly string CN_Password = "Password";
        public static readonly string CN_LockOut = "LockOut";
        public static readonly string CN_Name = "Name";
        public static readonly string CN_ViewingRights = "ViewingRights";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region Field size values.

        /// <summary>
        /// The maximum number of characters for: Name
        /// </summary>
        public static readonly int NAME_SIZE = 25;

        /// <summary>
        /// The maximum number of characters for: InsertedBy
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// The maximum number of characters for: LastChangedBy
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        #region Cached values
        /// <summary>
        /// Snapshot of the values last loaded or written. Save compares each property with its
        /// field here to decide which columns go into the UPDATE, so these fields should change
        /// only when the row is read, copied in by a constructor, or deleted.
        /// </summary>
        private int _seqNum;
        private int _level;
        private string _password;
        private bool _lockOut;
        private string _name;
        private int _viewingRights;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Initialization
        /// <summary>
        /// Sets every property and its cached copy to an empty value, leaving SeqNum at 0 so the
        /// object counts as new and Save inserts it.
        /// </summary>
        public WPassLevel() : base()
        {
            SeqNum = _seqNum = 0;
            Level = _level = 0;
            Password = _password = "";
            LockOut = _lockOut = false;
            Name = _name = "";
            ViewingRights = _viewingRights = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into both the properties and the cached copies, so the copy
        /// starts with no pending changes. With clearPrimaryKey left true, SeqNum stays 0 and
        /// saving the copy inserts a new row; passing false keeps the key, so Save updates the
        /// source row. A null source keeps the defaults set by the parameterless constructor.
        /// </summary>
        public WPassLevel(WPassLevel wpasslevel, bool clearPrimaryKey = true) : this()
        {
            if (wpasslevel != null)
            {
                if (clearPrimaryKey == false)
                {
                    SeqNum = _seqNum = wpasslevel.SeqNum;
                }
                Level = _level = wpasslevel.Level;
                Password = _password = wpasslevel.Password;
                LockOut = _lockOut = wpasslevel.LockOut;
                Name = _name = wpasslevel.Name;
                ViewingRights = _viewingRights = wpasslevel.ViewingRights;
                InsertedBy = _insertedBy = wpasslevel.InsertedBy;
                InsertedDateTime = _insertedDateTime = wpasslevel.InsertedDateTime;
                LastChangedBy = _lastChangedBy = wpasslevel.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = wpasslevel.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an object from the current row of a reader opened on BASE_QUERY; the caller must
        /// already have called Read and got true.
        /// </summary>
        internal WPassLevel(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position, so indexes 0 to 9 must follow the column order of BASE_QUERY;
        /// adding or moving a column there means changing this method too. Setting the cached
        /// fields here is what leaves a freshly loaded object with no pending changes.
        /// </summary>
        void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            Level = _level = rs.GetInt32(1);
            Password = _password = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // LockOut is stored as a byte column and converted to bool here.
            LockOut = _lockOut = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            Name = _name = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            ViewingRights = _viewingRights = rs.GetInt32(5);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only and leaves the cached fields
        /// alone, so a later Save sees the merged values as changes and writes them to this
        /// object's own row. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(WPassLevel wpasslevel)
        {
            if (wpasslevel != null)
            {
                Level = wpasslevel.Level;
                Password = wpasslevel.Password;
                LockOut = wpasslevel.LockOut;
                Name = wpasslevel.Name;
                ViewingRights = wpasslevel.ViewingRights;
                InsertedBy = wpasslevel.InsertedBy;
                InsertedDateTime = wpasslevel.InsertedDateTime;
                LastChangedBy = wpasslevel.LastChangedBy;
                LastChangedDateTime = wpasslevel.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Table properties
        /// <summary>
        /// SeqNum and the audit columns change only through loading, Save and Delete, or other code
        /// in this assembly.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int Level { get; set; }
        public string Password { get; set; }
        public bool LockOut { get; set; }
        public string Name { get; set; }
        public int ViewingRights { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Model overrides

        /// <summary>
        /// Relies on identity values never being 0: a key of 0 is read as a row not yet stored.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// The default method of getting a string identifier for this object. It defaults to the Primary Key
        /// however if that is not appropriate it can most definitely be overridden.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// The default method of getting a string which will never conflict with instances of any other Model.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }


        /// <summary>
        /// Inserts when SeqNum is 0 and updates otherwise, running PreSave, then validation unless
        /// skipped, then the SQL, then PostSave. A validation error stops before any SQL and before
        /// PostSave. Exceptions are logged and added to the returned list, so callers must check
        /// its IsError rather than catch.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {

            OperationResponseList operationResponse = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand sqlcommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponse.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // shouldUpdate records that at least one column changed. For example,
                            // with Level changed from 2 to 5 and Name changed, the text becomes
                            // UPDATE [dbo].[WPassLevel] SET [Level]=@Level,[Name]=@Name WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            bool first = true;
                            bool shouldUpdate = false;

                            sqlcommand.CommandText = "UPDATE [dbo].[WPassLevel] SET ";

                            if (Level != _level)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[Level]=@Level";
                                SqlHelper.AddWithValue(sqlcommand, "@Level", Level);
                                shouldUpdate = true;
                                first = false;
                            }
                            if (Password != _password)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[Password]=@Password";
                                // Password is sent as a fixed-length Char parameter; Name below
                                // goes as a VarChar sized by NAME_SIZE.
                                SqlHelper.AddWithValue(sqlcommand, "@Password", SqlDbType.Char, 23, EvalSqlString(false, true, Password));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (LockOut != _lockOut)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[LockOut]=@LockOut";
                                SqlHelper.AddWithValue(sqlcommand, "@LockOut", LockOut);
                                shouldUpdate = true;
                                first = false;
                            }
                            if (Name != _name)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[Name]=@Name";
                                SqlHelper.AddWithValue(sqlcommand, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (ViewingRights != _viewingRights)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[ViewingRights]=@ViewingRights";
                                SqlHelper.AddWithValue(sqlcommand, "@ViewingRights", ViewingRights);
                                shouldUpdate = true;
                                first = false;
                            }

                            // The audit columns are never written by this statement; their values
                            // come back only through Refresh.
                            sqlcommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);

                            // Matching on the LastChangedDateTime the object holds is an
                            // optimistic concurrency check: if the stored value differs from the
                            // one loaded, no row matches and nothing is changed. A null value
                            // needs IS NULL, because a comparison with NULL using = is never true
                            // in SQL.
                            if (LastChangedDateTime == null) { sqlcommand.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                sqlcommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlcommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column changed, no SQL runs and nothing is added to the
                            // response, but PostSave is still called.
                            if (shouldUpdate)
                            {
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlcommand, 1);
                                operationResponse.AddResult("Save", updateResponse);
                                if (!updateResponse.IsError)
                                {
                                    // Refresh's result is not checked; if the reload fails, the
                                    // cached fields keep their old values and a later Save sends
                                    // the same columns again.
                                    Refresh();//Lazy, but this makes sure to get the modified data back, including any triggers.
                                }
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponse, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!operationResponse.IsError)
                        {
                            // Only the five writable columns are inserted; SeqNum comes from the
                            // identity value and the audit columns hold whatever the database
                            // stores.
                            sqlcommand.CommandText = "INSERT INTO [dbo].[WPassLevel] ([Level],[Password],[LockOut],[Name],[ViewingRights])"
                                                + " VALUES (@Level,@Password,@LockOut,@Name,@ViewingRights)";
                            SqlHelper.AddWithValue(sqlcommand, "@Level", Level);
                            SqlHelper.AddWithValue(sqlcommand, "@Password", SqlDbType.Char, 23, EvalSqlString(false, true, Password));
                            SqlHelper.AddWithValue(sqlcommand, "@LockOut", LockOut);
                            SqlHelper.AddWithValue(sqlcommand, "@Name", SqlDbType.VarChar, NAME_SIZE, EvalSqlString(false, true, Name));
                            SqlHelper.AddWithValue(sqlcommand, "@ViewingRights", ViewingRights);
                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlcommand);
                            operationResponse.AddResult("Save", insertResponse);
                            if (!insertResponse.IsError)
                            {
                                // The new identity must be set before Refresh, because Refresh
                                // finds the row by SeqNum.
                                SeqNum = insertResponse.Identity;
                                Refresh();//Lazy, but this makes sure to get the id data back, including any triggers.                                
                            }
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the failure came before a response existed, one is made here, choosing Update
                // or Insert from SeqNum just as Save did.
                if (operationResponse == null) operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponse.AddResult("Save", ex);//log and return exception without throwing.
            }
            return operationResponse;
        }


        /// <summary>
        /// Reloads this object's row by SeqNum into both the properties and the cached fields,
        /// dropping unsaved edits. Returns false and leaves the object untouched when no row
        /// matches or the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool returnValue = false;
            try
            {
                using (SqlCommand sqlcommand = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    sqlcommand.CommandText = BASE_QUERY
                                             + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlcommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            returnValue = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnValue = false;//log and return exception without throwing.
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null both when no row has the key and when the query fails; only the log tells
        /// the two apart.
        /// </summary>
        public static WPassLevel Get(int SeqNum)
        {
            WPassLevel returnValue = null;
            try
            {
                using (SqlCommand sqlcommand = DbLogon.SqlCommand)
                {
                    sqlcommand.CommandText = BASE_QUERY
                                             + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlcommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            returnValue = new WPassLevel(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnValue = null;//log and return exception without throwing.
            }

            return returnValue;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list through one IN condition added by SqlHelper.
        /// There is no ORDER BY, so results need not follow the list's order. A failure yields an
        /// empty list, the same result as no matches.
        /// </summary>
        public static List<WPassLevel> Get(List<int> SeqNum)
        {
            List<WPassLevel> returnValue = new List<WPassLevel>();
            try
            {
                using (SqlCommand sqlcommand = DbLogon.SqlCommand)
                {
                    sqlcommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sqlcommand, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = sqlcommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            returnValue.Add(new WPassLevel(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnValue = new List<WPassLevel>();//log and return exception without throwing.
            }
            return returnValue;
        }

        /// <summary>
        /// Undoes unsaved edits by copying the cached fields back into the properties; nothing is
        /// read from the database.
        /// </summary>
        public void ResetFromCached()
        {

            SeqNum = _seqNum;
            Level = _level;
            Password = _password;
            LockOut = _lockOut;
            Name = _name;
            ViewingRights = _viewingRights;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row by SeqNum, after validation unless skipped. PostDelete runs whenever the
        /// DELETE was attempted, even if it reported an error. On success the key and audit fields
        /// return to their defaults, so the object counts as new and a later Save would insert its
        /// remaining values as a fresh row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand sqlcommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponse.IsError)
                    {
                        sqlcommand.CommandText = "DELETE FROM [dbo].[WPassLevel] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);
                        SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlcommand);
                        operationResponse.AddResult("Delete", deleteResponse);
                        PostDelete(operationResponse);
                        if (!deleteResponse.IsError)
                        {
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
                operationResponse.AddResult("Delete", ex);//log and return exception without throwing.
            }
            return operationResponse;
        }

        public override string ToString()
        {
            return "WPassLevel";
        }

        /// <summary>
        /// Equality and the hash depend only on SeqNum, so any two unsaved instances compare equal,
        /// and Save changes an object's hash when it assigns the key. An unsaved instance kept in a
        /// hashed collection across a Save will no longer be found there.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is WPassLevel))
            {
                return false;
            }
            return (((WPassLevel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion

        /// <summary>
        /// The column order here fixes the indexes Init reads. WITH(NOLOCK) reads without shared
        /// locks, so results can include uncommitted data. Callers append their own WHERE clause.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [WPassLevel].[SeqNum],[WPassLevel].[Level],[WPassLevel].[Password],[WPassLevel].[LockOut],[WPassLevel].[Name],"
                  + "[WPassLevel].[ViewingRights],[WPassLevel].[InsertedBy],[WPassLevel].[InsertedDateTime],[WPassLevel].[LastChangedBy]"
                  + ",[WPassLevel].[LastChangedDateTime] FROM [dbo].[WPassLevel] WITH(NOLOCK) ";
    }//End of class WPassLevel

}//End of namespace Zenlavo.Model.Common
