/*
 * Keeps one row of dbo.Web_SettingsMap in memory: a SeqNum identity, a Web_FrontEnd number, a Key,
 * a Description and a Default, plus four audit columns. Loading sets each property and a private
 * twin to the same value. Save then builds an UPDATE from only the properties that no longer match
 * their twins, or an INSERT when SeqNum is 0, and calls Refresh to bring both back in line. Reads
 * share BASE_QUERY and Init, which must agree on column order. An update also checks that the
 * stored LastChangedDateTime still equals the value in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Newtonsoft.Json;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity rests on SeqNum alone: 0 means not yet stored, which decides whether Save inserts
    /// or updates and what Equals and GetHashCode compare.
    /// </summary>
    public class Web_SettingsMap : AbstractModel
    {
        private static Logger LOG = LogManager.GetLogger(typeof(Web_SettingsMap).FullName);

        /// <summary>
        /// The table name, also returned by DefaultFriendlyName; the CN_ constants list the column
        /// names as the SQL here spells them.
        /// </summary>
        public static readonly string       TABLE = "Web_SettingsMap";
        public static readonly string       CN_SeqNum = "SeqNum";
        public static readonly string       CN_Web_FrontEnd = "Web_FrontEnd";
        public static readonly string       CN_Key = "Key";
        public static readonly string       CN_Description = "Description";
        public static readonly string       CN_Default = "Default";
        public static readonly string       CN_InsertedBy = "InsertedBy";
        public static readonly string       CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string       CN_LastChangedBy = "LastChangedBy";
        public static readonly string       CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Key, Description and Default are 255 wide, and the audit names are 100 wide. Save passes
        /// 255 as a literal rather than reading these constants, so a width change needs both
        /// edits.
        /// </summary>
        public static readonly int          KEY_SIZE = 255;
        public static readonly int          DESCRIPTION_SIZE = 255;
        public static readonly int          DEFAULT_SIZE = 255;
        public static readonly int          INSERTEDBY_SIZE = 100;
        public static readonly int          LASTCHANGEDBY_SIZE = 100;
    
        /// <summary>
        /// Init reads by ordinal, 0 for SeqNum through 8 for LastChangedDateTime, in exactly this
        /// order, so any change to this column list must be matched there. The trailing space lets
        /// a WHERE clause be appended directly, and WITH(NOLOCK) reads without shared locks.
        /// </summary>
        internal static string              BASE_QUERY = "SELECT [Web_SettingsMap].[SeqNum],[Web_SettingsMap].[Web_FrontEnd],[Web_SettingsMap].[Key],[Web_SettingsMap].[Description],[Web_SettingsMap].[Default],[Web_SettingsMap].[InsertedBy],[Web_SettingsMap].[InsertedDateTime],[Web_SettingsMap].[LastChangedBy],[Web_SettingsMap].[LastChangedDateTime] FROM [dbo].[Web_SettingsMap] WITH(NOLOCK) ";


        /// <summary>
        /// The underscore fields record each property's value as last loaded, copied or saved. Save
        /// writes a column only when its property differs from this record, and ResetFromCached
        /// copies the records back.
        /// </summary>
        private int                         _seqNum;
        public int                          SeqNum { get; internal set; }
        private int                         _web_FrontEnd;
        public int                          Web_FrontEnd { get; set; }
        private string                      _key;
        public string                       Key { get; set; }    // SIZE 255
        private string                      _description;
        public string                       Description { get; set; }    // SIZE 255
        private string                      _default;
        public string                       Default { get; set; }    // SIZE 255
        private string                      _insertedBy;
        public string                       InsertedBy { get; internal set; }    // SIZE 100
        private DateTime?                   _insertedDateTime;
        public DateTime?                    InsertedDateTime { get; internal set; }
        private string                      _lastChangedBy;
        public string                       LastChangedBy { get; internal set; }    // SIZE 100
        private DateTime?                   _lastChangedDateTime;
        public DateTime?                    LastChangedDateTime { get; internal set; }

        
        /// <summary>
        /// Builds an unsaved object: SeqNum 0, empty strings rather than nulls, null dates, and
        /// every twin equal to its property, so Save would find no column changed. Only this
        /// constructor passes true to AddOnInit; the others call it first and then pass false.
        /// </summary>
        public Web_SettingsMap()
            : base()
        {
            this.SeqNum = _seqNum = 0;
            this.Web_FrontEnd = _web_FrontEnd = 0;
            this.Key = _key = "";
            this.Description = _description = "";
            this.Default = _default = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            this.AddOnInit(true);
        }
        
        /// <summary>
        /// Both properties and twins take the source values, so nothing is pending on the copy. By
        /// default SeqNum stays 0, so the next Save inserts a separate row with the same
        /// Web_FrontEnd, Key, Description and Default. Passing false for clearPrimaryKey keeps the
        /// source's SeqNum, so Save targets that same row. A null source gives the same result as
        /// the empty constructor.
        /// </summary>
        public Web_SettingsMap(Web_SettingsMap web_settingsmap, bool clearPrimaryKey = true)
            : this()
        {
            if (web_settingsmap != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = web_settingsmap.SeqNum;
                }
                this.Web_FrontEnd = _web_FrontEnd = web_settingsmap.Web_FrontEnd;
                this.Key = _key = web_settingsmap.Key;
                this.Description = _description = web_settingsmap.Description;
                this.Default = _default = web_settingsmap.Default;
                this.InsertedBy = _insertedBy = web_settingsmap.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = web_settingsmap.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = web_settingsmap.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = web_settingsmap.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Called by the Get methods while the reader sits on a row from BASE_QUERY.
        /// </summary>
        internal Web_SettingsMap(SqlDataReader rs)
            : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }
        
        /// <summary>
        /// Writing property and twin together marks the loaded values as clean. GetInt32 and
        /// GetString throw if their column is NULL, so the two ints and five strings must be
        /// non-NULL; the two dates are read through GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.Web_FrontEnd = _web_FrontEnd = rs.GetInt32(1);
            this.Key = _key = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.Default = _default = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Only properties change here, not twins. Any merged Web_FrontEnd, Key, Description or
        /// Default that differs from the loaded value therefore becomes part of the next Save.
        /// Merged audit values are not written, but the merged LastChangedDateTime becomes the
        /// value the update's WHERE clause checks. SeqNum is never touched, and AddOnInit(false)
        /// still runs when the source is null.
        /// </summary>
        public void Merge(Web_SettingsMap web_settingsmap)
        {
            if (web_settingsmap != null)
            {
                this.Web_FrontEnd = web_settingsmap.Web_FrontEnd;
                this.Key = web_settingsmap.Key;
                this.Description = web_settingsmap.Description;
                this.Default = web_settingsmap.Default;
                this.InsertedBy = web_settingsmap.InsertedBy;
                this.InsertedDateTime = web_settingsmap.InsertedDateTime;
                this.LastChangedBy = web_settingsmap.LastChangedBy;
                this.LastChangedDateTime = web_settingsmap.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }
  
        /// <summary>
        /// Nonzero SeqNum, set by loading, by the copy constructor with clearPrimaryKey false, or
        /// from the insert identity, means the row is taken to exist.
        /// </summary>
        override public bool ExistsInDatabase
        {
            get 
            { 
                return (SeqNum != 0); 
            }
        }

        override public bool IsInsert
        {
            get 
            { 
                return !this.ExistsInDatabase; 
            }
        }

        override public string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        override public string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// The order is PreSave, then validation unless skipValidation is set, then the SQL and
        /// PostSave only if the list still has no error. Any exception is logged and recorded in
        /// the returned list instead of propagating.
        /// </summary>
        override public OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator validator = null;

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {                   
                    if (this.ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {
                            bool first = true;
                            bool isUpdateNecessary = false;
                            // Each changed column adds one assignment, and first decides whether a
                            // comma goes before it. Example: if Description and Default both
                            // changed, the SET list reads
                            // [Description]=@Description,[Default]=@Default. The audit fields are
                            // never written by this update.
                            cmd.CommandText = "UPDATE [dbo].[Web_SettingsMap] SET ";
                            if (this.Web_FrontEnd != _web_FrontEnd) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Web_FrontEnd]=@Web_FrontEnd";
                                SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", this.Web_FrontEnd);
                                isUpdateNecessary = true;
                                first = false;
                            }
                            if (this.Key != _key) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Key]=@Key";
                                SqlHelper.AddWithValue(cmd, "@Key", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Key));
                                isUpdateNecessary = true;
                                first = false;
                            }
                            if (this.Description != _description) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Description));
                                isUpdateNecessary = true;
                                first = false;
                            }
                            if (this.Default != _default) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Default]=@Default";
                                SqlHelper.AddWithValue(cmd, "@Default", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Default));
                                isUpdateNecessary = true;
                                first = false;
                            }
                            // Appended even when nothing changed. In that case the text would be
                            // an incomplete SET with no columns, which is why it is only run when
                            // isUpdateNecessary is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // Only a row whose LastChangedDateTime still equals the value in
                            // memory is updated; a change in the stored row after loading leaves
                            // no matching row. When the value in memory is null, IS NULL is used,
                            // because = never matches NULL in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                             

                            // If no column differs, nothing is sent and no result is added, though
                            // PostSave below still runs.
                            if (isUpdateNecessary)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // After a successful update the row is read back, so twins
                                    // equal the saved values and LastChangedDateTime holds the
                                    // current stored value for the next check.
                                    this.Refresh();
                                }
                            }
                            this.PostSave(orl, skipValidation);
                        }
                    } 
                    else 
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // The insert supplies four columns. The audit columns are not sent,
                            // and their stored values reach the object only through the Refresh
                            // that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[Web_SettingsMap] ([Web_FrontEnd],[Key],[Description],[Default]) VALUES (@Web_FrontEnd,@Key,@Description,@Default)";
                            SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", this.Web_FrontEnd);
                            SqlHelper.AddWithValue(cmd, "@Key", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Key));
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Description));
                            SqlHelper.AddWithValue(cmd, "@Default", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Default));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {                                
                                // The identity must be stored in SeqNum first, because Refresh
                                // selects the row by SeqNum.
                                this.SeqNum = sr.Identity;
                                Refresh();
                            }

                            this.PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                LOG.Error(ex);
                // If the exception came before orl was created, a list is
                // created here to carry it.
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }
            return orl;
        }

        /// <summary>
        /// Re-reads the row by SeqNum through Init, replacing properties and twins and losing any
        /// unsaved edits. No matching row gives false with the object unchanged, and a logged
        /// exception also gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                cmd.CommandText = BASE_QUERY
                                + "WHERE [SeqNum]=@SeqNum";                
                SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                using (var rs = cmd.ExecuteReader()) 
                {
                    if (rs.Read())
                    {
                        this.Init(rs);
                        result = true;
                    }
                }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gives null for a missing row and also for a failed query, so a null result does not say
        /// which happened.
        /// </summary>
        static public Web_SettingsMap Get(int SeqNum)
        {
            Web_SettingsMap web_settingsmap = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                cmd.CommandText = BASE_QUERY
                                + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                using (var rs = cmd.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        web_settingsmap = new Web_SettingsMap(rs);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                web_settingsmap = null;
            }
            return web_settingsmap;
        }

        /// <summary>
        /// AddSqlInClause is given the id list and the [SeqNum] column to complete the WHERE clause
        /// begun above. With no ORDER BY, the row order is whatever the query yields. An exception
        /// partway drops any rows already read and returns an empty list.
        /// </summary>
        static public List<Web_SettingsMap> Get(List<int> SeqNum)
        {
            List<Web_SettingsMap> list = new List<Web_SettingsMap>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                cmd.CommandText = BASE_QUERY
                                + "WHERE ";
                SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                using (var rs = cmd.ExecuteReader()) 
                {
                    while (rs.Read())
                    {
                        list.Add(new Web_SettingsMap(rs));
                    }
                }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<Web_SettingsMap>();
            }
            return list;
        }

        /// <summary>
        /// Discards unsaved edits by copying each twin back to its property, including SeqNum and
        /// the audit fields.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Web_FrontEnd = _web_FrontEnd;
            this.Key = _key;
            this.Description = _description;
            this.Default = _default;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// The row is chosen by SeqNum only; unlike Save, there is no LastChangedDateTime check.
        /// PostDelete is called once the delete has been attempted, whether or not it reported an
        /// error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Web_SettingsMap] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);

                        this.PostDelete(orl);

                        // On success SeqNum goes back to 0 and the audit fields and their twins
                        // are cleared. Web_FrontEnd, Key, Description and Default are kept, so
                        // saving the same object afterwards inserts a new row.
                        if (!sr.IsError)
                        {
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                orl.AddResult("Delete", ex);
            }
            return orl;
        }
        /// <summary>
        /// Gives the table name only, identical for every instance.
        /// </summary>
        public override string ToString()
        {
            return "Web_SettingsMap";
        }
        /// <summary>
        /// Two objects are equal whenever their SeqNum matches, regardless of the other values. Two
        /// unsaved objects, both SeqNum 0, are therefore always equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
                if (obj is Web_SettingsMap)
                    if (((Web_SettingsMap)obj).SeqNum == this.SeqNum)
                        return true;
            return false;
        }
        /// <summary>
        /// Matches Equals by hashing SeqNum. Because an insert or a delete changes SeqNum, an
        /// object stored in a hash-based collection should be removed before either and added again
        /// afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
