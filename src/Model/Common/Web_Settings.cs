/*
 * Maps one row of dbo.Web_Settings onto an object that loads, inserts, updates and deletes itself:
 * a SeqNum identity, a Web_FrontEnd number, a Key and a Value, plus four audit columns. Every
 * property has a private twin holding the value last loaded or copied in. Save compares each
 * property with its twin and writes only the changed columns, and Refresh then reloads the row so
 * that properties and twins match again. Reads go through BASE_QUERY and Init, which depend on the
 * same column order. Updates also require the stored LastChangedDateTime to equal the one held in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Hosting;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Newtonsoft.Json;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SeqNum 0 means the object has no row yet. Save uses that to choose between INSERT and
    /// UPDATE, and Equals and GetHashCode use SeqNum as the only identity.
    /// </summary>
    public class Web_Settings : AbstractModel
    {
        private static Logger LOG = LogManager.GetLogger(typeof(Web_Settings).FullName);

        /// <summary>
        /// The table name, also returned as DefaultFriendlyName; the CN_ constants below spell the
        /// column names as they appear in this class's SQL.
        /// </summary>
        public static readonly string       TABLE = "Web_Settings";
        public static readonly string       CN_SeqNum = "SeqNum";
        public static readonly string       CN_Web_FrontEnd = "Web_FrontEnd";
        public static readonly string       CN_Key = "Key";
        public static readonly string       CN_Value = "Value";
        public static readonly string       CN_InsertedBy = "InsertedBy";
        public static readonly string       CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string       CN_LastChangedBy = "LastChangedBy";
        public static readonly string       CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column widths. Save passes its own literal sizes (255 and -1), so a width change has to
        /// be made there as well. A size of -1 on a VarChar parameter means varchar(max).
        /// </summary>
        public static readonly int          KEY_SIZE = 255;
        public static readonly int          VALUE_SIZE = -1;
        public static readonly int          INSERTEDBY_SIZE = 100;
        public static readonly int          LASTCHANGEDBY_SIZE = 100;
    
        /// <summary>
        /// The column order here is the ordinal order Init reads, SeqNum at 0 through
        /// LastChangedDateTime at 7, so adding or moving a column means changing Init too. The
        /// trailing space lets callers append a WHERE clause directly, and WITH(NOLOCK) reads
        /// without taking shared locks.
        /// </summary>
        internal static string              BASE_QUERY = "SELECT [Web_Settings].[SeqNum],[Web_Settings].[Web_FrontEnd],[Web_Settings].[Key],[Web_Settings].[Value],[Web_Settings].[InsertedBy],[Web_Settings].[InsertedDateTime],[Web_Settings].[LastChangedBy],[Web_Settings].[LastChangedDateTime] FROM [dbo].[Web_Settings] WITH(NOLOCK) ";


        /// <summary>
        /// Each underscore field is the cached copy of its property as last loaded, copied or
        /// saved. Save diffs against these and ResetFromCached restores from them, so setting a
        /// twin together with its property hides that change from Save.
        /// </summary>
        private int                         _seqNum;
        /// <summary>
        /// Changed only by loading, by the copy constructor, from the identity after an insert, and
        /// back to 0 after a delete.
        /// </summary>
        public int                          SeqNum { get; internal set; }
        private int                         _web_FrontEnd;
        public int                          Web_FrontEnd { get; set; }
        private string                      _key;
        public string                       Key { get; set; }    // SIZE 255
        private string                      _value;
        public string                       Value { get; set; }    // SIZE -1
        private string                      _insertedBy;
        public string                       InsertedBy { get; internal set; }    // SIZE 100
        private DateTime?                   _insertedDateTime;
        public DateTime?                    InsertedDateTime { get; internal set; }
        private string                      _lastChangedBy;
        public string                       LastChangedBy { get; internal set; }    // SIZE 100
        private DateTime?                   _lastChangedDateTime;
        public DateTime?                    LastChangedDateTime { get; internal set; }

        
        /// <summary>
        /// Starts an empty, unsaved object: SeqNum 0 makes ExistsInDatabase false, strings are
        /// empty rather than null, and every twin equals its property, so no change is pending.
        /// This is the only constructor that passes true to AddOnInit; the others call it first and
        /// then pass false.
        /// </summary>
        public Web_Settings()
            : base()
        {
            this.SeqNum = _seqNum = 0;
            this.Web_FrontEnd = _web_FrontEnd = 0;
            this.Key = _key = "";
            this.Value = _value = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            this.AddOnInit(true);
        }
        
        /// <summary>
        /// Copies every value into both the property and its twin, so the copy starts with nothing
        /// pending. With clearPrimaryKey true, the default, SeqNum stays 0 and a later Save inserts
        /// a new row with the same Web_FrontEnd, Key and Value. With false, the copy points at the
        /// same row and Save updates it. A null source leaves the default empty object.
        /// </summary>
        public Web_Settings(Web_Settings web_settings, bool clearPrimaryKey = true)
            : this()
        {
            if (web_settings != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = web_settings.SeqNum;
                }
                this.Web_FrontEnd = _web_FrontEnd = web_settings.Web_FrontEnd;
                this.Key = _key = web_settings.Key;
                this.Value = _value = web_settings.Value;
                this.InsertedBy = _insertedBy = web_settings.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = web_settings.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = web_settings.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = web_settings.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Used by both Get methods; the reader must already be positioned on a row produced by
        /// BASE_QUERY.
        /// </summary>
        internal Web_Settings(SqlDataReader rs)
            : this()
        {
            this.Init(rs);
            this.AddOnInit(false);
        }
        
        /// <summary>
        /// Sets each property and its twin together, which is what clears pending changes after a
        /// load or a Refresh. Ordinals 0 to 7 follow BASE_QUERY. GetInt32 and GetString throw when
        /// the column holds NULL, while the two dates are read through GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.Web_FrontEnd = _web_FrontEnd = rs.GetInt32(1);
            this.Key = _key = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Value = _value = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }
        
        /// <summary>
        /// Copies properties only, not twins, so any copied Web_FrontEnd, Key or Value that differs
        /// from the loaded one is written by the next Save. The copied audit values are not
        /// written, but the source's LastChangedDateTime is what the update's WHERE clause then
        /// checks. SeqNum is kept, and AddOnInit(false) runs even for a null source.
        /// </summary>
        public void Merge(Web_Settings web_settings)
        {
            if (web_settings != null)
            {
                this.Web_FrontEnd = web_settings.Web_FrontEnd;
                this.Key = web_settings.Key;
                this.Value = web_settings.Value;
                this.InsertedBy = web_settings.InsertedBy;
                this.InsertedDateTime = web_settings.InsertedDateTime;
                this.LastChangedBy = web_settings.LastChangedBy;
                this.LastChangedDateTime = web_settings.LastChangedDateTime;
            }
            this.AddOnInit(false);
        }     

        /// <summary>
        /// True once SeqNum is nonzero, that is after a load or a successful insert, and false
        /// again after a successful Delete.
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
        /// PreSave runs before validation, and validation runs unless skipValidation is set. The
        /// SQL and PostSave run only when the list holds no error after that. Exceptions are logged
        /// and added to the returned list rather than thrown, so callers read the outcome from the
        /// list.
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
                            // The SET list holds only fields that differ from their twins.
                            // first stays true until the first column is added, so only
                            // later columns get a leading comma. Changes to InsertedBy,
                            // LastChangedBy and the two timestamps are never written here.
                            cmd.CommandText = "UPDATE [dbo].[Web_Settings] SET ";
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
                            if (this.Value != _value) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Value]=@Value";
                                SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, EvalSqlString(false, true, this.Value));
                                isUpdateNecessary = true;
                                first = false;
                            }
                            // The WHERE clause is appended whether or not any column changed.
                            // Example: if only Value changed and LastChangedDateTime is null, the
                            // text becomes UPDATE [dbo].[Web_Settings] SET [Value]=@Value WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            // The row must still carry the LastChangedDateTime held in memory, so
                            // if the stored value changed after this object was loaded, the UPDATE
                            // matches no row. A null needs IS NULL, because = never matches NULL
                            // in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                             

                            // When no column changed, no SQL runs and no result is added, but
                            // PostSave below still runs.
                            if (isUpdateNecessary)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh reloads the row, so the twins take the saved values
                                    // and LastChangedDateTime takes whatever the row now holds,
                                    // ready for the next concurrency check.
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
                            // Only Web_FrontEnd, Key and Value are supplied. Whatever the new row
                            // holds for InsertedBy and the other audit columns is read back by
                            // Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[Web_Settings] ([Web_FrontEnd],[Key],[Value]) VALUES (@Web_FrontEnd,@Key,@Value)";
                            SqlHelper.AddWithValue(cmd, "@Web_FrontEnd", this.Web_FrontEnd);
                            SqlHelper.AddWithValue(cmd, "@Key", SqlDbType.VarChar, 255, EvalSqlString(false, true, this.Key));
                            SqlHelper.AddWithValue(cmd, "@Value", SqlDbType.VarChar, -1, EvalSqlString(false, true, this.Value));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {                                
                                // Refresh looks the row up by SeqNum, so the new identity has to
                                // be in place before it is called.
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
                // If the exception happens before orl is assigned, for example while getting the
                // command, a list is created here to carry it.
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }
            return orl;
        }

        /// <summary>
        /// Reloads by SeqNum and, through Init, overwrites both properties and twins, which
        /// discards unsaved edits. If no row matches it returns false and the object is left as it
        /// was. A logged exception also returns false.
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
        /// Returns null both when no row has that SeqNum and when the query fails, so the result
        /// alone does not tell the two apart.
        /// </summary>
        static public Web_Settings Get(int SeqNum)
        {
            Web_Settings web_settings = null;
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
                        web_settings = new Web_Settings(rs);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                web_settings = null;
            }
            return web_settings;
        }

        /// <summary>
        /// The list goes to AddSqlInClause with the [SeqNum] column name to finish the WHERE clause
        /// begun above. Rows come back in whatever order the query yields, because there is no
        /// ORDER BY. A failure partway discards any rows already read and returns an empty list.
        /// </summary>
        static public List<Web_Settings> Get(List<int> SeqNum)
        {
            List<Web_Settings> list = new List<Web_Settings>();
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
                        list.Add(new Web_Settings(rs));
                    }
                }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<Web_Settings>();
            }
            return list;
        }

        /// <summary>
        /// Undoes unsaved edits by copying every twin back over its property, including SeqNum and
        /// the audit fields.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Web_FrontEnd = _web_FrontEnd;
            this.Key = _key;
            this.Value = _value;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum only, without the LastChangedDateTime check that Save uses. PostDelete
        /// runs after the attempt whether or not it reported an error.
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
                        cmd.CommandText = "DELETE FROM [dbo].[Web_Settings] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", sr);

                        this.PostDelete(orl);

                        if (!sr.IsError)
                        {
                            // After a successful delete SeqNum returns to 0 and the audit fields
                            // are cleared, but Web_FrontEnd, Key and Value stay. A later Save
                            // would therefore insert a new row with those values.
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
        /// Returns only the table name, with no key or values, so every instance prints the same.
        /// </summary>
        public override string ToString()
        {
            return "Web_Settings";
        }
        /// <summary>
        /// Equality is by SeqNum alone, so two different unsaved objects, both with SeqNum 0,
        /// compare equal, and two loads of the same row compare equal even when their values
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
                if (obj is Web_Settings)
                    if (((Web_Settings)obj).SeqNum == this.SeqNum)
                        return true;
            return false;
        }
        /// <summary>
        /// Hashes the same SeqNum that Equals compares, which keeps the two consistent. The hash
        /// changes when an insert sets SeqNum or a delete clears it, so an object kept in a hash
        /// set while being saved or deleted can no longer be found there.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
