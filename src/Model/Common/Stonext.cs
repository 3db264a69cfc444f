/*
 * Maps rows of the Stonext table to objects, writes them back, and links those rows to received
 * roll items. Each instance keeps two copies of its columns: public properties that callers edit,
 * and private fields holding the values last loaded or saved. Save compares the two copies and
 * sends an UPDATE of only the changed columns, or an INSERT when SystemRefNum is still 0, then
 * calls Refresh, whose Init reloads both copies from the row. All reads share BASE_QUERY and Init,
 * so the column order in that SELECT and the reader ordinals in Init must stay aligned. The static
 * receiving helpers find a row by sequence number and roll item number, then either create it,
 * change its attributes, or move it to a new sequence and roll number through Save.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
//
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
//
using NLog;
//
using Diagnostics = System.Diagnostics;
using System.IO;
namespace Zenlavo.Model.Common
{
    #region Stonext
    public class Stonext : AbstractModel
    {
        #region Static Variables
        //
        // Convenience for logging.
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Stonext).FullName);
        /// <summary>
        /// Table name, also returned by ToString and DefaultFriendlyName.
        /// </summary>
        public static readonly string TABLE = "Stonext";
        //
        public static readonly string CN_PrCode = "PrCode";
        /// <summary>
        /// Column names as they appear in BASE_QUERY and in the SQL text built in Save.
        /// </summary>
        public static readonly string CN_Roll_Item_Num = "Roll_Item_Num";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Group = "Group";
        public static readonly string CN_Surface = "Surface";
        public static readonly string CN_Dept = "Dept";
        public static readonly string CN_Quality = "Quality";
        public static readonly string CN_SystemRefNum = "SystemRefNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        //
        public static readonly int PRCODE_SIZE = 2;
        /// <summary>
        /// Each size is passed as the VarChar parameter length for its column in Save. PRCODE_SIZE
        /// above is used the same way.
        /// </summary>
        public static readonly int ROLL_ITEM_NUM_SIZE = 48;
        public static readonly int GROUP_SIZE = 25;
        public static readonly int SURFACE_SIZE = 25;
        public static readonly int DEPT_SIZE = 26;
        public static readonly int QUALITY_SIZE = 25;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        //
        internal static string BASE_QUERY = "SELECT "
            + "[Stonext].[PrCode],[Stonext].[Roll_Item_Num],[Stonext].[SeqNum],[Stonext].[Group],[Stonext].[Surface],[Stonext].[Dept],"
            + "[Stonext].[Quality],[Stonext].[SystemRefNum],[Stonext].[InsertedBy],[Stonext].[InsertedDateTime],[Stonext].[LastChangedBy],"
            + "[Stonext].[LastChangedDateTime] "
            + "FROM [dbo].[Stonext] WITH(NOLOCK) ";
        #endregion
        #region Members
        /// <summary>
        /// Snapshot of the values last loaded, copied or saved. Save compares each editable
        /// property against its field here to decide which columns go into the UPDATE, and
        /// ResetFromCached copies these fields back into the properties.
        /// </summary>
        private string _prCode;
        private string _roll_Item_Num;
        private int _seqNum;
        private string _group;
        private string _surface;
        private string _dept;
        private string _quality;
        private int _systemRefNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion
        #region Constructors
        /// <summary>
        /// Sets every property and its snapshot field to an empty string, 0 or null. SystemRefNum
        /// is left at 0, so ExistsInDatabase is false and the first Save inserts. Only this
        /// constructor passes true to AddOnInit.
        /// </summary>
        public Stonext()
        {
            _prCode = PrCode = "";
            _roll_Item_Num = Roll_Item_Num = "";
            SeqNum = _seqNum = 0;
            _group = Group = "";
            _surface = Surface = "";
            _dept = Dept = "";
            _quality = Quality = "";
            SystemRefNum = _systemRefNum = 0;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            AddOnInit(true);
        }


        /// <summary>
        /// Copies every column from the given object into both the properties and the snapshot
        /// fields. With clearPrimaryKey true, SystemRefNum stays at the 0 set by this(), so saving
        /// the copy inserts a new row. With false, the copy points at the same row and has no
        /// differences to save until a property changes. Because this() runs first, AddOnInit(true)
        /// runs before AddOnInit(false). When the source is null, only AddOnInit(true) runs.
        /// </summary>
        public Stonext(Stonext stonext, bool clearPrimaryKey = true)
            : this()
        {
            if(stonext != null)
            {
                PrCode = _prCode = stonext.PrCode;
                Roll_Item_Num = _roll_Item_Num = stonext.Roll_Item_Num;
                SeqNum = _seqNum = stonext.SeqNum;
                Group = _group = stonext.Group;
                Surface = _surface = stonext.Surface;
                Dept = _dept = stonext.Dept;
                Quality = _quality = stonext.Quality;
                if(!clearPrimaryKey)
                {
                    SystemRefNum = _systemRefNum = stonext.SystemRefNum;
                }
                InsertedBy = _insertedBy = stonext.InsertedBy;
                InsertedDateTime = _insertedDateTime = stonext.InsertedDateTime;
                LastChangedBy = _lastChangedBy = stonext.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = stonext.LastChangedDateTime;
                AddOnInit(false);
            }
        }


        /// <summary>
        /// Builds an instance from the current row of a reader that was opened on BASE_QUERY.
        /// </summary>
        internal Stonext(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Reader ordinals 0 to 11 follow the column order of BASE_QUERY. Each value is written to
        /// both the property and the snapshot field, so an object just loaded or refreshed has no
        /// dirty columns.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            Roll_Item_Num = _roll_Item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SeqNum = _seqNum = rs.GetInt32(2);
            Group = _group = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Surface = _surface = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Dept = _dept = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Quality = _quality = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            SystemRefNum = _systemRefNum = rs.GetInt32(7);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // The two date columns go through SqlHelper.GetNullableDate, which makes them
            // DateTime?.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
        }


        /// <summary>
        /// Copies every column except SystemRefNum from another instance into the properties only.
        /// The snapshot fields are left as they are, so copied values that differ from them are
        /// sent by the next Save. LastChangedDateTime is copied too, which means the concurrency
        /// condition in that Save uses the source's timestamp. AddOnInit(false) runs even when the
        /// argument is null.
        /// </summary>
        public void Merge(Stonext stonext)
        {
            if (stonext != null)
            {
                PrCode = stonext.PrCode;
                Roll_Item_Num = stonext.Roll_Item_Num;
                SeqNum = stonext.SeqNum;
                Group = stonext.Group;
                Surface = stonext.Surface;
                Dept = stonext.Dept;
                Quality = stonext.Quality;
                InsertedBy = stonext.InsertedBy;
                InsertedDateTime = stonext.InsertedDateTime;
                LastChangedBy = stonext.LastChangedBy;
                LastChangedDateTime = stonext.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        public string PrCode
        {
            get;
            set;
        }

        public string Roll_Item_Num
        {
            get;
            set;
        }
        
        public int SeqNum
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }

        public string Surface
        {
            get;
            set;
        }

        public string Dept
        {
            get;
            set;
        }

        public string Quality
        {
            get;
            set;
        }

        /// <summary>
        /// The identity key. Its setter is internal, so code outside this assembly can only get a
        /// key through Save, Refresh or the loading constructors.
        /// </summary>
        public int SystemRefNum
        {
            get;
            internal set;
        }

        public string InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public string LastChangedBy
        {
            get;
            internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// A key of 0 means the object has no row yet. For example, a new Stonext() has
        /// SystemRefNum 0, so IsInsert is true and Save takes the INSERT branch.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (SystemRefNum != 0); }
        }

        public override bool IsInsert
        {
            get { return !(ExistsInDatabase); }
        }

        /// <summary>
        /// Gives "0" for an object that has not been saved yet.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SystemRefNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }


        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. Both branches run PreSave, then optional
        /// validation, and write only while orlObj reports no error. PostSave runs afterwards
        /// whether or not anything was sent. Exceptions are logged and added to the returned list
        /// instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orlObj = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand uCMD = DbLogon.SqlCommand)
                {
                    //
                    // Check if this is an update or insert
                    if (ExistsInDatabase)
                    {
                        //
                        // Update all dirty values
                        orlObj = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        //
                        // Allow implementing classes to make changes before save
                        PreSave(orlObj, skipValidation);
                        // Validation is skipped when skipValidation is true. Otherwise its result
                        // is stored on orlObj before the IsError check below.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            orlObj.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!orlObj.IsError)
                        {
                            // skipComma stays true until the first changed column is appended.
                            // shouldUpdate records whether any SET clause was added at all.
                            bool skipComma = true;
                            bool shouldUpdate = false;
                            //
                            uCMD.CommandText = "UPDATE [dbo].[Stonext] SET ";
                            // Example: if only Group and Dept differ from their snapshots, the
                            // text becomes "UPDATE [dbo].[Stonext] SET [Group]=@Group,[Dept]=@Dept
                            // WHERE [SystemRefNum]=@SystemRefNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime". The audit columns are
                            // never part of the SET list.
                            if (PrCode != _prCode)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[PrCode]=@PrCode";
                                SqlHelper.AddWithValue(uCMD, "@PrCode", System.Data.SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: PrCode));
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            // Roll_Item_Num and SeqNum can be updated in place. AddTalneVia and
                            // UpdateStoneInfo rely on this to move a row to new values.
                            if (Roll_Item_Num != _roll_Item_Num)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[Roll_Item_Num]=@Roll_Item_Num";
                                SqlHelper.AddWithValue(uCMD, "@Roll_Item_Num", System.Data.SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Roll_Item_Num));
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            if (SeqNum != _seqNum)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[SeqNum]=@SeqNum";
                                SqlHelper.AddWithValue(uCMD, "@SeqNum", SeqNum);
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            if (Group != _group)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[Group]=@Group";
                                SqlHelper.AddWithValue(uCMD, "@Group", System.Data.SqlDbType.VarChar, GROUP_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Group));
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            if (Surface != _surface)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[Surface]=@Surface";
                                SqlHelper.AddWithValue(uCMD, "@Surface", System.Data.SqlDbType.VarChar, SURFACE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Surface));
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            if (Dept != _dept)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[Dept]=@Dept";
                                SqlHelper.AddWithValue(uCMD, "@Dept", System.Data.SqlDbType.VarChar, DEPT_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Dept));
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            if (Quality != _quality)
                            {
                                uCMD.CommandText += ((skipComma) ? "" : ",") + "[Quality]=@Quality";
                                SqlHelper.AddWithValue(uCMD, "@Quality", System.Data.SqlDbType.VarChar, QUALITY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Quality));
                                shouldUpdate = true;
                                skipComma = false;
                            }
                            // The key and the parameters are added even when no column changed. In
                            // that case the statement is simply never executed.
                            uCMD.CommandText += " WHERE [SystemRefNum]=@SystemRefNum ";
                            SqlHelper.AddWithValue(uCMD, "@SystemRefNum", SystemRefNum);
                            // The row must still carry the LastChangedDateTime that was loaded, so
                            // a row changed by another writer since loading matches nothing. A
                            // null needs IS NULL because an equality test against NULL never
                            // matches in SQL.
                            if (!LastChangedDateTime.HasValue) { uCMD.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { uCMD.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(uCMD, "@LastChangedDateTime", LastChangedDateTime.Value); }
                            //
                            // Only submit if something has changed
                            if (shouldUpdate)
                            {
                                // Executes only when at least one column changed. If nothing
                                // changed, no "Save" result is added and Refresh is not called.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(uCMD, 1);
                                orlObj.AddResult("Save", response);
                                // Refresh reloads both properties and snapshots, including the
                                // audit columns and the value the database actually stored.
                                if (!response.IsError) { Refresh(); }
                            }
                            //
                            // Allow implementing classes to fix or change variables once saved
                            PostSave(orlObj, skipValidation);
                        }
                    }
                    else
                    {
                        //
                        // Insert all given values
                        orlObj = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        //
                        // Allow implementing classes to make changes before save
                        PreSave(orlObj, skipValidation);
                        // Same validation gate as the update branch, but for
                        // ModelOperation.Insert.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            orlObj.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!orlObj.IsError)
                        {
                            // Only the seven editable columns are inserted. SystemRefNum comes
                            // back as the identity, and the audit columns are read back by Refresh
                            // afterwards.
                            uCMD.CommandText = "INSERT INTO [dbo].[Stonext] ("
                                + "[PrCode],[Roll_Item_Num],[SeqNum],[Group],[Surface],[Dept],[Quality]"
                                + ") VALUES ("
                                + "@PrCode,@Roll_Item_Num,@SeqNum,@Group,@Surface,@Dept,@Quality"
                                + ")";
                            SqlHelper.AddWithValue(uCMD, "@PrCode", System.Data.SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: PrCode));
                            SqlHelper.AddWithValue(uCMD, "@Roll_Item_Num", System.Data.SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Roll_Item_Num));
                            SqlHelper.AddWithValue(uCMD, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(uCMD, "@Group", System.Data.SqlDbType.VarChar, GROUP_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Group));
                            SqlHelper.AddWithValue(uCMD, "@Surface", System.Data.SqlDbType.VarChar, SURFACE_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Surface));
                            SqlHelper.AddWithValue(uCMD, "@Dept", System.Data.SqlDbType.VarChar, DEPT_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Dept));
                            SqlHelper.AddWithValue(uCMD, "@Quality", System.Data.SqlDbType.VarChar, QUALITY_SIZE, EvalSqlString(allowNull: false, forceUpperCase: true, value: Quality));
                            // The helper returns the new identity on the response.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(uCMD);
                            orlObj.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The key must be set before Refresh, because Refresh selects by
                                // SystemRefNum. With the key still at 0 it would find no row.
                                SystemRefNum = response.Identity;
                                Refresh();
                            }
                            //
                            // Allow implementing classes to fix or change variables once saved
                            PostSave(orlObj, skipValidation);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                // orlObj is still null if the exception came before either branch created it, for
                // example while getting the command. One is then built for the operation that
                // ExistsInDatabase points to.
                if (orlObj == null) orlObj = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orlObj.AddResult("Save", ex);
            }
            return orlObj;
        }


        /// <summary>
        /// Reloads the row with this SystemRefNum through Init. It returns false and leaves the
        /// object unchanged when no row matches, for example when the key is 0. Errors are logged
        /// and also return false.
        /// </summary>
        public override bool Refresh()
        {
            bool bRefreshed = false;
            try
            {
                using (SqlCommand sCMD = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so WHERE can be appended directly.
                    sCMD.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    SqlHelper.AddWithValue(sCMD, "@SystemRefNum", SystemRefNum);
                    using (SqlDataReader rsData = sCMD.ExecuteReader())
                    {
                        if (rsData.Read())
                        {
                            Init(rsData);
                            bRefreshed = true;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                bRefreshed = false;
            }
            return bRefreshed;
        }


        /// <summary>
        /// Returns null both when no row has the key and when the query fails. Failures are logged.
        /// </summary>
        public static Stonext Get(int SystemRefNum)
        {
            Stonext stonext = null;
            try
            {
                using (SqlCommand sCMD = DbLogon.SqlCommand)
                {
                    sCMD.CommandText = BASE_QUERY + "WHERE [SystemRefNum]=@SystemRefNum";
                    SqlHelper.AddWithValue(sCMD, "@SystemRefNum", SystemRefNum);
                    using(SqlDataReader rsData = sCMD.ExecuteReader())
                    {
                        if(rsData.Read())
                        {
                            stonext = new Stonext(rsData);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                stonext = null;
            }
            return stonext;
        }


        /// <summary>
        /// AddSqlInClause appends the IN condition on SystemRefNum to the WHERE. One object is
        /// built per returned row. An empty list comes back both when nothing matches and on error.
        /// </summary>
        public static List<Stonext> Get(List<int> SystemRefNum)
        {
            List<Stonext> listStonext = new List<Stonext>();
            try
            {
                using(SqlCommand sCMD = DbLogon.SqlCommand)
                {
                    sCMD.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(sCMD, "@Param", "[SystemRefNum]", SystemRefNum);
                    using(SqlDataReader rsData = sCMD.ExecuteReader())
                    {
                        while(rsData.Read())
                        {
                            listStonext.Add(new Stonext(rsData));
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                listStonext = new List<Stonext>();
            }
            return listStonext;
        }


        /// <summary>
        /// Discards unsaved edits by copying the snapshot fields back into every property,
        /// including the internal ones.
        /// </summary>
        public void ResetFromCached()
        {
            PrCode = _prCode;
            Roll_Item_Num = _roll_Item_Num;
            SeqNum = _seqNum;
            Group = _group;
            Surface = _surface;
            Dept = _dept;
            Quality = _quality;
            SystemRefNum = _systemRefNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }


        /// <summary>
        /// Runs optional validation, then deletes by key. PostDelete runs before the success check,
        /// so it sees the response either way.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orlObj = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand dCMD = DbLogon.SqlCommand)
                {
                    //
                    // Validate
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        orlObj.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!orlObj.IsError)
                    {
                        dCMD.CommandText = "DELETE FROM [dbo].[Stonext] WHERE [SystemRefNum]=@SystemRefNum";
                        SqlHelper.AddWithValue(dCMD, "@SystemRefNum", SystemRefNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(dCMD);
                        orlObj.AddResult("Delete", response);
                        PostDelete(orlObj);
                        // After a successful delete, the key and audit values are cleared in both
                        // copies. ExistsInDatabase becomes false, and a later Save would insert
                        // the remaining editable values as a new row.
                        if (!response.IsError) { SystemRefNum = _systemRefNum = 0; InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null; LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null; }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orlObj.AddResult("Delete", ex);
            }
            return orlObj;
        }


        public override string ToString()
        {
            return TABLE;
        }


        /// <summary>
        /// Equality uses SystemRefNum alone, so two unsaved instances, both with key 0, compare
        /// equal. GetHashCode below uses the same key to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is Stonext && ((Stonext)obj).SystemRefNum == SystemRefNum);
        }


        public override int GetHashCode()
        {
            return SystemRefNum.GetHashCode();
        }

        /// <summary>
        /// Checks only the file system: true if either named executable exists in
        /// DbLogon.ZenlavoDir. The database is not queried.
        /// </summary>
        public static bool InUse()
        {
            bool success = false;
            if (File.Exists(Path.Combine(DbLogon.ZenlavoDir, "stn_item.exe")) || File.Exists(Path.Combine(DbLogon.ZenlavoDir, "stnromes.exe")))
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Looks up a row by sequence number and roll item number. If several rows match, only the
        /// first one read is returned. Null is returned when nothing matches or the query throws,
        /// and the exception is not logged here.
        /// </summary>
        public static Stonext Get(int seqNum, string rollItemNumber)
        {
            Stonext stonext = null;
            try
            {
                using (SqlCommand sCmd = DbLogon.SqlCommand)
                {
                    sCmd.CommandText = BASE_QUERY + " WHERE [SeqNum]=@SeqNum AND [Roll_Item_Num]=@RollItem";
                    SqlHelper.AddWithValue(sCmd, "@SeqNum", seqNum);
                    SqlHelper.AddWithValue(sCmd, "@RollItem", rollItemNumber);
                    using (SqlDataReader rsData = sCmd.ExecuteReader())
                    {
                        if (rsData.Read())
                        {
                            stonext = new Stonext(rsData);
                        }
                    }
                }
            }
            catch (Exception)
            {
                stonext = null;
            }
            return stonext;
        }
        #endregion
        #region Public and Private Methods
        /// <summary>
        /// True when the StnSetup table has at least one row for the store with the StoreType
        /// literal used in the query. There is no try/catch, so database errors reach the caller.
        /// </summary>
        public static bool CheckTalneVia(int InStore)
        {
            bool success = false;
            using (SqlCommand sCmd = DbLogon.SqlCommand)
            {
                sCmd.CommandText = "SELECT COUNT(*) FROM [dbo].[StnSetup] WITH(NOLOCK) WHERE [Store]=@Store AND [StoreType]='STNMTN'";
                SqlHelper.AddWithValue(sCmd, "@Store", InStore);
                success = SqlHelper.ExecuteScalar<int>(sCmd, 0) > 0;
            }
            return success;
        }

        /// <summary>
        /// Returns the AsciiFilePath column from StnSetup for the store, with "" passed to
        /// ExecuteScalar as its second argument. Unlike CheckTalneVia, this query does not filter
        /// on StoreType.
        /// </summary>
        public static string GetTalneViaPath(int InStore)
        {
            string asciiFilePath = "";
            using (SqlCommand sCmd = DbLogon.SqlCommand)
            {
                sCmd.CommandText = "SELECT [AsciiFilePath] FROM [dbo].[StnSetup] WITH(NOLOCK) WHERE [Store]=@Store";
                SqlHelper.AddWithValue(sCmd, "@Store", InStore);
                asciiFilePath = SqlHelper.ExecuteScalar<string>(sCmd, "");
            }
            return asciiFilePath;
        }
        #region Receiving

        /// <summary>
        /// The item's flag chooses the path. When it is set, the item's own attributes are upserted
        /// through PostStoneExtData. Otherwise, a row that already exists is moved from the item's
        /// initial sequence and roll number to its current ones, but only when the store passes
        /// CheckTalneVia and the configured classification equals "1".
        /// </summary>
        public static void AddTalneVia(Zenlavo.Model.BusinessLogic.Receiving.ReceivedRollItem TEM)
        {
            if (TEM.StoneMountainFlag == true)
            {
                PostStoneExtData(TEM.PriceCode, TEM.RollNum, TEM.SeqNum, TEM.StoneMountainDept, TEM.StoneMountainQuality,
                    TEM.StoneMountainGroup, TEM.StoneMountainSurface);
            }
            else
            {
                if (CheckTalneVia(TEM.Store)
                    && DbLogon.SystemConfiguration.InventorySettings.InventoryClassification == "1")
                {
                    // Looks up the row under the initial values. Save then sends only SeqNum and
                    // Roll_Item_Num, because those are the only properties changed here.
                    Stonext stn = Get(TEM.InitialSeqNum, TEM.InitialRollNum);
                    if (null != stn)
                    {
                        stn.SeqNum = TEM.SeqNum;
                        stn.Roll_Item_Num = TEM.RollNum;
                        stn.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Does the same move as the non-flag branch of AddTalneVia, gated only by CheckTalneVia
        /// for the store and not by the classification setting.
        /// </summary>
        public static void UpdateStoneInfo(Zenlavo.Model.BusinessLogic.Receiving.ReceivedRollItem TEM)
        {
            if (Stonext.CheckTalneVia(TEM.Store))
            {
                Stonext stn = Get(TEM.InitialSeqNum, TEM.InitialRollNum);
                if(null != stn)
                {
                    stn.SeqNum = TEM.SeqNum;
                    stn.Roll_Item_Num = TEM.RollNum;
                    stn.Save();
                }
            }
        }

        /// <summary>
        /// Upserts one row, found by sequence number and roll item number. Save later decides
        /// whether to insert or update.
        /// </summary>
        private static void PostStoneExtData(string PC, string RollItem, int SeqNum, string InDept, string InQuality,
            string InGroup, string InSurface)
        {
            // For price codes "01" and "02" the row is stored and looked up with sequence number
            // 0. Example: PC "02" with SeqNum 17 searches for SeqNum 0, and PC "05" with SeqNum 17
            // searches for 17.
            int stoneSeqNum = (PC == "01" || PC == "02") ? 0 : SeqNum;
            Stonext StoneExt = Stonext.Get(stoneSeqNum, RollItem);
            if (StoneExt == null)
            {
                // A new row takes all seven editable values, so Save inserts it.
                StoneExt = new Stonext();
                StoneExt.PrCode = PC;
                StoneExt.Roll_Item_Num = RollItem;
                StoneExt.SeqNum = stoneSeqNum;
                StoneExt.Group = InGroup;
                StoneExt.Surface = InSurface;
                StoneExt.Dept = InDept;
                StoneExt.Quality = InQuality;
            }
            else
            {
                // An existing row keeps its stored PrCode, roll item number and sequence number.
                // Only the four attributes are replaced, and Save updates just the ones that
                // differ from the stored values.
                StoneExt.Group = InGroup;
                StoneExt.Surface = InSurface;
                StoneExt.Dept = InDept;
                StoneExt.Quality = InQuality;
            }

            StoneExt.Save();
        }
        #endregion
        #endregion
    }
    #endregion
}
