/*
 * Maps one row of dbo.WPassPath, which holds AppName, ProcedureName and ID text with a
 * LevelRequired number, to an object that can load, insert, update and delete that row. Every load
 * sets the public properties and a private cached copy of each value. Save builds its UPDATE only
 * from properties that differ from those copies, and ResetFromCached copies them back. A SeqNum of
 * 0 marks a row not yet stored, and Save uses this to choose between INSERT and UPDATE. Database
 * errors are logged and turned into return values, never rethrown.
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
    /// AppName, ProcedureName, ID and LevelRequired are the values callers write; SeqNum and the
    /// audit columns have internal setters and are filled from the database.
    /// </summary>
    public class WPassPath : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(WPassPath).FullName);

        #region Column names
        /// <summary>
        /// The CN_ names match the bracketed column names in the SQL below, and TABLE is also
        /// returned as DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "WPassPath";
        public static readonly string CN_AppName = "AppName";
        public static readonly string CN_ProcedureName = "ProcedureName";
        public static readonly string CN_ID = "ID";
        public static readonly string CN_LevelRequired = "LevelRequired";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region Field size values.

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
        /// Values as last read, copied in or reset by Delete. Save sends a column only when its
        /// property differs from the field here, so changing a field outside those paths would hide
        /// or invent changes.
        /// </summary>
        private string _appName;
        private string _procedureName;
        private string _iD;
        private int _levelRequired;
        private int _seqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Initialization
        /// <summary>
        /// Starts with empty strings, zeros and null dates in both properties and cache; the 0 key
        /// makes the first Save an insert.
        /// </summary>
        public WPassPath() : base()
        {
            AppName = _appName = "";
            ProcedureName = _procedureName = "";
            ID = _iD = "";
            LevelRequired = _levelRequired = 0;
            SeqNum = _seqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies the source's values into the properties and cached fields together, so the new
        /// object has no pending changes. The key is copied only when clearPrimaryKey is false; by
        /// default it stays 0 and Save creates a separate row. Nothing is copied, and
        /// AddOnInit(false) is not called, when the source is null.
        /// </summary>
        public WPassPath(WPassPath wpasspath, bool clearPrimaryKey = true) : this()
        {
            if (wpasspath != null)
            {
                AppName = _appName = wpasspath.AppName;
                ProcedureName = _procedureName = wpasspath.ProcedureName;
                ID = _iD = wpasspath.ID;
                LevelRequired = _levelRequired = wpasspath.LevelRequired;
                if (clearPrimaryKey == false)
                {
                    SeqNum = _seqNum = wpasspath.SeqNum;
                }
                InsertedBy = _insertedBy = wpasspath.InsertedBy;
                InsertedDateTime = _insertedDateTime = wpasspath.InsertedDateTime;
                LastChangedBy = _lastChangedBy = wpasspath.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = wpasspath.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects a reader already moved onto a row of BASE_QUERY.
        /// </summary>
        internal WPassPath(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Column indexes follow BASE_QUERY, where SeqNum comes fifth (index 4) after the four text
        /// and level columns; both must change together.
        /// </summary>
        void Init(SqlDataReader rs)
        {
            AppName = _appName = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            ProcedureName = _procedureName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ID = _iD = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            LevelRequired = _levelRequired = rs.GetInt32(3);
            SeqNum = _seqNum = rs.GetInt32(4);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Writes the other object's values, all but SeqNum, into the properties and not into the
        /// cache, so they become pending changes that a Save on this object sends to its own row.
        /// AddOnInit(false) is called whether or not the argument is null.
        /// </summary>
        public void Merge(WPassPath wpasspath)
        {
            if (wpasspath != null)
            {
                AppName = wpasspath.AppName;
                ProcedureName = wpasspath.ProcedureName;
                ID = wpasspath.ID;
                LevelRequired = wpasspath.LevelRequired;
                InsertedBy = wpasspath.InsertedBy;
                InsertedDateTime = wpasspath.InsertedDateTime;
                LastChangedBy = wpasspath.LastChangedBy;
                LastChangedDateTime = wpasspath.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Table properties
        public string AppName { get; set; }
        public string ProcedureName { get; set; }
        public string ID { get; set; }
        public int LevelRequired { get; set; }
        /// <summary>
        /// Only code in this assembly, such as Init, Save and Delete, can set the key and audit
        /// values.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Model overrides

        /// <summary>
        /// A key of 0 is taken to mean the row was never stored.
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
        /// Chooses UPDATE for a stored row and INSERT otherwise. Each path runs PreSave, then
        /// validation unless skipped; a validation error ends the path before SQL and PostSave. Any
        /// exception is logged and recorded in the returned list, which is always returned instead
        /// of thrown.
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
                            // Each changed column appends its assignment, with a comma after the
                            // first. If only ID and LevelRequired changed, the text is UPDATE
                            // [dbo].[WPassPath] SET [ID]=@ID,[LevelRequired]=@LevelRequired WHERE
                            // [SeqNum]=@SeqNum plus the LastChangedDateTime condition.
                            bool first = true;
                            bool shouldUpdate = false;

                            sqlcommand.CommandText = "UPDATE [dbo].[WPassPath] SET ";

                            if (AppName != _appName)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[AppName]=@AppName";
                                // The three text columns go as fixed-length Char parameters:
                                // AppName with size 40, ProcedureName and ID with size 60.
                                SqlHelper.AddWithValue(sqlcommand, "@AppName", SqlDbType.Char, 40, EvalSqlString(false, true, AppName));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (ProcedureName != _procedureName)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[ProcedureName]=@ProcedureName";
                                SqlHelper.AddWithValue(sqlcommand, "@ProcedureName", SqlDbType.Char, 60, EvalSqlString(false, true, ProcedureName));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (ID != _iD)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[ID]=@ID";
                                SqlHelper.AddWithValue(sqlcommand, "@ID", SqlDbType.Char, 60, EvalSqlString(false, true, ID));
                                shouldUpdate = true;
                                first = false;
                            }
                            if (LevelRequired != _levelRequired)
                            {
                                sqlcommand.CommandText += (first ? "" : ",") + "[LevelRequired]=@LevelRequired";
                                SqlHelper.AddWithValue(sqlcommand, "@LevelRequired", LevelRequired);
                                shouldUpdate = true;
                                first = false;
                            }

                            // The key and the loaded LastChangedDateTime together choose the row,
                            // so an update made elsewhere that left a different stored timestamp
                            // makes this statement match no row.
                            sqlcommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlcommand, "@SeqNum", SeqNum);

                            // A null timestamp is tested with IS NULL, because an equality test
                            // against NULL is never true in SQL.
                            if (LastChangedDateTime == null) { sqlcommand.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                sqlcommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlcommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, the built text is discarded, no result is
                            // added, and only PostSave runs.
                            if (shouldUpdate)
                            {
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlcommand, 1);
                                operationResponse.AddResult("Save", updateResponse);
                                if (!updateResponse.IsError)
                                {
                                    // The return value of Refresh is ignored; if it fails, the
                                    // cache keeps the pre-save values.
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
                            // Inserts only the four writable columns; SeqNum is taken from the
                            // identity result and the audit columns are left to the database.
                            sqlcommand.CommandText = "INSERT INTO [dbo].[WPassPath] ([AppName],[ProcedureName],[ID],[LevelRequired])"
                                                + " VALUES (@AppName,@ProcedureName,@ID,@LevelRequired)";
                            SqlHelper.AddWithValue(sqlcommand, "@AppName", SqlDbType.Char, 40, EvalSqlString(false, true, AppName));
                            SqlHelper.AddWithValue(sqlcommand, "@ProcedureName", SqlDbType.Char, 60, EvalSqlString(false, true, ProcedureName));
                            SqlHelper.AddWithValue(sqlcommand, "@ID", SqlDbType.Char, 60, EvalSqlString(false, true, ID));
                            SqlHelper.AddWithValue(sqlcommand, "@LevelRequired", LevelRequired);
                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlcommand);
                            operationResponse.AddResult("Save", insertResponse);
                            if (!insertResponse.IsError)
                            {
                                // SeqNum must be set first, since Refresh selects the row by it.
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
                // Creates the response when the exception came before Save made one, picking the
                // operation from SeqNum as Save did.
                if (operationResponse == null) operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponse.AddResult("Save", ex);//log and return exception without throwing.
            }
            return operationResponse;
        }


        /// <summary>
        /// Replaces properties and cache with the stored row, discarding unsaved edits. Returns
        /// false without changing anything if the row is gone or the query fails.
        /// </summary>
        public override bool Refresh()
        {
            bool returnValue = false;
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
        /// Returns the row with this key, or null when it is missing or the query throws.
        /// </summary>
        public static WPassPath Get(int SeqNum)
        {
            WPassPath returnValue = null;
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
                            returnValue = new WPassPath(rs);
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
        /// Reads all rows whose key is in the list using one IN condition from SqlHelper. Row order
        /// comes from the database, not the list, and an exception gives an empty list just like no
        /// matches.
        /// </summary>
        public static List<WPassPath> Get(List<int> SeqNum)
        {
            List<WPassPath> returnValue = new List<WPassPath>();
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
                            returnValue.Add(new WPassPath(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                returnValue = new List<WPassPath>();//log and return exception without throwing.
            }
            return returnValue;
        }

        /// <summary>
        /// Restores the properties from the cached fields, discarding unsaved edits without a
        /// database call.
        /// </summary>
        public void ResetFromCached()
        {

            AppName = _appName;
            ProcedureName = _procedureName;
            ID = _iD;
            LevelRequired = _levelRequired;
            SeqNum = _seqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates unless skipped, then deletes by SeqNum and calls PostDelete even when the
        /// DELETE reported an error. After a successful delete the key and audit fields are
        /// cleared, so ExistsInDatabase turns false while the other values stay for a possible
        /// re-insert.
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
                        sqlcommand.CommandText = "DELETE FROM [dbo].[WPassPath] WHERE [SeqNum]=@SeqNum";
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
            return "WPassPath";
        }

        /// <summary>
        /// Two instances are equal when their keys match, which makes all unsaved instances equal
        /// to each other; the hash likewise changes once Save assigns a key.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is WPassPath))
            {
                return false;
            }
            return (((WPassPath)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Init reads columns by the positions listed here. WITH(NOLOCK) avoids shared locks and
        /// may return uncommitted rows. Callers add the WHERE clause after the trailing space.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [WPassPath].[AppName],[WPassPath].[ProcedureName],[WPassPath].[ID],[WPassPath].[LevelRequired],[WPassPath].[SeqNum],"
                  + "[WPassPath].[InsertedBy],[WPassPath].[InsertedDateTime],[WPassPath].[LastChangedBy],[WPassPath].[LastChangedDateTime] FROM [dbo].[WPassPath] WITH(NOLOCK) ";
    }//End of class WPassPath

}//End of namespace Zenlavo.Model.Common
