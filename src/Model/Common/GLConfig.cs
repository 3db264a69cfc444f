/*
 * Maps rows of the GLConfig table to objects and handles loading, inserting, updating, deleting
 * and refreshing them. Each mapped column has a public property and a private field that holds the
 * value as last read or written. Init fills both from a reader whose column order is BASE_QUERY's,
 * and Save compares the two so that an UPDATE sends only changed columns. After a successful
 * insert or update, Refresh reruns BASE_QUERY for the key and calls Init again, so properties and
 * cached fields agree and the audit columns come from the database. The database methods other
 * than GetNextIdentity catch and log exceptions, and return null, empty lists, false or error
 * results instead of throwing.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SEQNUM is the key: a value above zero marks a stored row, and Save, Refresh, Delete, Equals
    /// and GetHashCode all depend on it.
    /// </summary>
    public class GLConfig : AbstractModel
    {
        /// <summary>
        /// std logger
        /// </summary>
        static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GLConfig).FullName);

        /// <summary>
        /// table name (typically use this vs typing the Table Name)
        /// </summary>
        public static readonly string TABLE = "GLConfig";

        /// <summary>
        /// All Db fields for querying
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_CONFIGNAME = "CONFIGNAME";
        public static readonly string CN_DESCRIPTION = "DESCRIPTION";
        public static readonly string CN_CREATEDATE = "CREATEDATE";
        public static readonly string CN_MODIFIEDDATE = "MODIFIEDDATE";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>dbfield size</summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>dbfield size</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Builds a new GLConfigValidator bound to this object on each call; Save and Delete call
        /// it only when skipValidation is false.
        /// </summary>
        public override IDataValidator GetDataValidator() {
            return new GLConfigValidator(this);
        }

        //internal fields

        /// <summary>base query that maps to the constructors</summary>
        internal static string BASE_QUERY = "SELECT [GLConfig].[SEQNUM],[GLConfig].[CONFIGNAME],[GLConfig].[DESCRIPTION],[GLConfig].[CREATEDATE],[GLConfig].[MODIFIEDDATE],[GLConfig].[InsertedBy],[GLConfig].[InsertedDateTime],[GLConfig].[LastChangedBy],[GLConfig].[LastChangedDateTime] FROM [dbo].[GLConfig] WITH(NOLOCK) ";

        /// <summary>
        /// Collects the SeqNum of each GLHead row whose GLConfigFileSeqNum equals the argument,
        /// then loads them all with one GLHead.Get call. It uses only its argument, not this
        /// object's key. Returns null both when no rows match and when an exception is logged, so
        /// callers must test for null rather than an empty list.
        /// </summary>
        public List<GLHead> GetGLHeads(int GLConfigFileSeqNum)
        {
            List<GLHead> ghs = null;
            List<int> ids = new List<int>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT SeqNum FROM GLHead WHERE [GLConfigFileSeqNum]=@Config";
                    // The config number is bound as a parameter instead of being written into the
                    // command text.
                    SqlHelper.AddWithValue(cmd, "@Config", GLConfigFileSeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ids.Add(rs.GetInt32(0));
                        }
                    }
                }

                // Skipping GLHead.Get for an empty id list leaves ghs null instead of issuing a
                // load for nothing.
                if (ids.Count > 0)
                {
                    ghs = GLHead.Get(ids);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }


            return ghs;
        }

        /// <summary>
        /// Primary Key
        /// </summary>
        public Int32 SEQNUM { get; internal set; }
        /// <summary>
        /// Each private field below holds its property's value as last read from or written to the
        /// row. Save compares property against field to find changed columns, and ResetFromCached
        /// copies the fields back.
        /// </summary>
        private Int32 _sEQNUM;

        /// <summary>
        /// Config Name
        /// </summary>
        public String CONFIGNAME { get; set; }
        private String _cONFIGNAME;

        /// <summary>
        /// The Description
        /// </summary>
        public String DESCRIPTION { get; set; }
        private String _dESCRIPTION;

        /// <summary>
        /// The date
        /// </summary>
        public Date CREATEDATE { get; set; }
        private Date _cREATEDATE;

        /// <summary>
        /// the date
        /// </summary>
        public Date MODIFIEDDATE { get; set; }
        private Date _mODIFIEDDATE;

        /// <summary>
        /// the id of user inserting this record
        /// </summary>
        public string InsertedBy { get; internal set; }
        private string _insertedBy;

        /// <summary>
        /// datetime of insert
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        private DateTime? _insertedDateTime;

        /// <summary>
        /// the id of user last changing this record
        /// </summary>
        public string LastChangedBy { get; internal set; }
        private string _lastChangedBy;

        /// <summary>
        /// last time changed
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        private DateTime? _lastChangedDateTime;


        /// <summary>
        /// Selects the same columns in the same order as BASE_QUERY, without a WHERE clause, so the
        /// reader constructor's ordinals line up. On any exception the partly filled list is
        /// replaced with an empty one, which callers cannot tell apart from an empty table.
        /// </summary>
        public static List<GLConfig> GetAllGLConfigs()
        {
            List<GLConfig> gls = new List<GLConfig>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [GLConfig].[SEQNUM],[GLConfig].[CONFIGNAME],[GLConfig].[DESCRIPTION],[GLConfig].[CREATEDATE],[GLConfig].[MODIFIEDDATE],[GLConfig].[InsertedBy],[GLConfig].[InsertedDateTime],[GLConfig].[LastChangedBy],[GLConfig].[LastChangedDateTime] FROM [dbo].[GLConfig] WITH(NOLOCK) ";

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            gls.Add(new GLConfig(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                gls = new List<GLConfig>();
            }


            return gls;
        }


        /// <summary>
        /// The next key is the highest SEQNUM plus one, so a highest key of 41 gives 42. On an
        /// empty table ExecuteScalar returns null, Convert.ToString turns that into an empty
        /// string, TryParse fails and the result is 1. Exceptions here are not caught locally and
        /// reach Save's handler.
        /// </summary>
        protected override object GetNextIdentity() {
            int nextseqnum = 0;
            bool success = false;
            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText = "SELECT TOP 1[SEQNUM] FROM GLConfig WITH (nolock) ORDER BY[SEQNUM] DESC";
                success = Int32.TryParse(Convert.ToString(cmd.ExecuteScalar()), out nextseqnum);
            }

            return (success ? nextseqnum + 1 : 1);
        }

        /// <summary>
        /// true if there is a primary key
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Zero is the unsaved default set by the constructors, and both Delete and a failed
            // insert set the key back to zero, so those objects count as not stored.
            get { return SEQNUM > 0; }
        }

        /// <summary>
        /// default empty constructor
        /// </summary>
        public GLConfig()
        {
            // The name strings start empty while DESCRIPTION and both dates start null. The cached
            // fields get the same values, so a new object has no differences for the update path
            // to send.
            SEQNUM = _sEQNUM = 0;
            CONFIGNAME = _cONFIGNAME = "";
            DESCRIPTION = _dESCRIPTION = null;
            CREATEDATE = _cREATEDATE = MODIFIEDDATE = _mODIFIEDDATE = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = new DateTime?();
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = new DateTime?();

            AddOnInit(true); //called at end of all constructors
        }

        /// <summary>
        /// construt from another object ... cloning or copying.
        /// </summary>
        /// <param name="glconfig"></param>
        public GLConfig(GLConfig glconfig, bool clearPrimaryKey = true): this() {
            // By this point this() has already run AddOnInit(true) with defaults. With
            // clearPrimaryKey left true, SEQNUM stays 0 and Save on the copy inserts a new row;
            // passing false keeps the key, so Save updates the source's row. A null source keeps
            // the defaults and skips the second AddOnInit.
            if (glconfig != null) {
                if (!clearPrimaryKey)
                    SEQNUM = _sEQNUM = glconfig.SEQNUM;
                CONFIGNAME = _cONFIGNAME = glconfig.CONFIGNAME;
                DESCRIPTION = _dESCRIPTION = glconfig.DESCRIPTION;
                CREATEDATE = _cREATEDATE = glconfig.CREATEDATE;
                MODIFIEDDATE = _mODIFIEDDATE = glconfig.MODIFIEDDATE;
                InsertedBy = _insertedBy = glconfig.InsertedBy;
                InsertedDateTime = _insertedDateTime = glconfig.InsertedDateTime;
                LastChangedBy = _lastChangedBy = glconfig.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = glconfig.LastChangedDateTime;

                AddOnInit(false); //call internal and NOT virtual
            }
        }

        /// <summary>
        /// Needed for Constructors - do not remove
        /// </summary>
        internal GLConfig(SqlDataReader rs) : this() {
            // this() sets defaults first, and then Init overwrites every property and cached field
            // from the reader's current row.
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Shared Init between "BASE_QUERY" and refreshing
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 8 follow the column order of BASE_QUERY and GetAllGLConfigs, so
            // changing either column list means changing these indexes. Ordinals 1, 3, 4, 5 and 7
            // use GetString, which throws on NULL or non-character data, while DESCRIPTION and the
            // two audit datetimes go through the nullable helpers.
            SEQNUM = _sEQNUM = rs.GetInt32(0); //  SEQNUM
            CONFIGNAME = _cONFIGNAME = Utilities.EvalStringIgnoreTab(rs.GetString(1)); //  CONFIGNAME
            DESCRIPTION = _dESCRIPTION = SqlHelper.GetNullableString(rs, 2); //  DESCRIPTION
            // CREATEDATE and MODIFIEDDATE are read as text and parsed by Date.DateFromString, not
            // read as a SQL date type.
            CREATEDATE = _cREATEDATE = Date.DateFromString(rs.GetString(3)); //  CREATEDATE
            MODIFIEDDATE = _mODIFIEDDATE = Date.DateFromString(rs.GetString(4)); //  MODIFIEDDATE
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies every column except SEQNUM into the properties only. The cached fields keep their
        /// old values, so merged differences in CONFIGNAME, DESCRIPTION and the two dates are sent
        /// as changes on the next Save. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(GLConfig glconfig) {
            if (glconfig != null) {
                //DO NOT UPDATE PK
                CONFIGNAME = glconfig.CONFIGNAME;
                DESCRIPTION = glconfig.DESCRIPTION;
                CREATEDATE = glconfig.CREATEDATE;
                MODIFIEDDATE = glconfig.MODIFIEDDATE;
                InsertedBy = glconfig.InsertedBy;
                InsertedDateTime = glconfig.InsertedDateTime;
                LastChangedBy = glconfig.LastChangedBy;
                LastChangedDateTime = glconfig.LastChangedDateTime;
            }

            AddOnInit(false); //call internal and NOT virtual
        }
        
        /// <summary>
        /// An object counts as an insert exactly when SEQNUM is not positive.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives the key as text, which is "0" for an unsaved object.
                return SEQNUM.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                // Every instance reports the table name constant as its display name.
                return TABLE;
            }
        }

        /// <summary>
        /// Chooses UPDATE when SEQNUM is positive and INSERT otherwise. Both paths run PreSave,
        /// then validation unless it is skipped, and stop before any SQL if the response already
        /// holds an error. PostSave runs only once that point is passed. Only CONFIGNAME,
        /// DESCRIPTION, CREATEDATE and MODIFIEDDATE are written, while the audit columns are read
        /// back by Refresh.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(ret, skipValidation);

                        //back end validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }

                        //UPDATE or INSERT
                        if (!ret.IsError)
                        {
                            bool first = true;
                            bool modified = false;

                            //update
                            cmd.CommandText = "UPDATE [dbo].[GLConfig] SET ";
                            // The SET list grows only with columns whose property differs from its
                            // cached field, and first decides whether a comma goes before the next
                            // assignment. With only DESCRIPTION changed and no
                            // LastChangedDateTime, the text becomes UPDATE [dbo].[GLConfig] SET
                            // [DESCRIPTION]=@DESCRIPTION WHERE [SEQNUM]=@SEQNUM AND
                            // [LastChangedDateTime] IS NULL.
                            if (this.CONFIGNAME != _cONFIGNAME)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CONFIGNAME]=@CONFIGNAME";
                                // CONFIGNAME goes as Char of size 50 and DESCRIPTION as Char of
                                // size 250 after EvalSqlString, matching the parameters the insert
                                // path sends.
                                SqlHelper.AddWithValue(cmd, "@CONFIGNAME", System.Data.SqlDbType.Char, 50, AbstractBaseModel.EvalSqlString(false, true, this.CONFIGNAME));
                                modified = true;
                                first = false;
                            }
                            if (this.DESCRIPTION != _dESCRIPTION)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DESCRIPTION]=@DESCRIPTION";
                                SqlHelper.AddWithValue(cmd, "@DESCRIPTION", System.Data.SqlDbType.Char, 250, AbstractBaseModel.EvalSqlString(true, true, this.DESCRIPTION));
                                modified = true;
                                first = false;
                            }
                            if (this.CREATEDATE != _cREATEDATE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CREATEDATE]=@CREATEDATE";
                                SqlHelper.AddWithValue(cmd, "@CREATEDATE", this.CREATEDATE);
                                modified = true;
                                first = false;
                            }
                            if (this.MODIFIEDDATE != _mODIFIEDDATE)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[MODIFIEDDATE]=@MODIFIEDDATE";
                                SqlHelper.AddWithValue(cmd, "@MODIFIEDDATE", this.MODIFIEDDATE);
                                modified = true;
                                first = false;
                            }
                            cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);

                            // Matching on the loaded LastChangedDateTime makes the update hit no
                            // row when the stored value has changed since this object was read.
                            // The IS NULL branch is needed because an equality test against NULL
                            // never matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no statement runs and Refresh is skipped,
                            // but PostSave is still called.
                            if (modified)
                            {
                                var sqlresponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", sqlresponse);

                                // Refresh goes through Init, which also rewrites the cached
                                // fields, so later comparisons start from the saved values.
                                if (!sqlresponse.IsError)
                                {
                                    //the database change the columns so refresh all data
                                    Refresh();
                                }
                            }

                            //post save
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(ret, skipValidation);

                        //back end validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        //INSERT                       
                        if (!ret.IsError)
                        {
                            //insert
                            cmd.CommandText = "INSERT INTO [dbo].[GLConfig] ([SEQNUM],[CONFIGNAME],[DESCRIPTION],[CREATEDATE],[MODIFIEDDATE]) "
                                            + "VALUES (@SEQNUM,@CONFIGNAME,@DESCRIPTION,@CREATEDATE,@MODIFIEDDATE)";
                            // The key is taken only after validation has passed, right before the
                            // INSERT. It is stored on the object, so ExistsInDatabase is true until
                            // the insert reports an error, which puts it back to 0.
                            SEQNUM = (int)GetNextIdentity();
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                            // The audit columns are not in the INSERT list; their stored values
                            // come from the database and are read back by Refresh.
                            SqlHelper.AddWithValue(cmd, "@CONFIGNAME", System.Data.SqlDbType.Char, 50, AbstractBaseModel.EvalSqlString(false, true, this.CONFIGNAME));
                            SqlHelper.AddWithValue(cmd, "@DESCRIPTION", System.Data.SqlDbType.Char, 250, AbstractBaseModel.EvalSqlString(true, true, this.DESCRIPTION));
                            SqlHelper.AddWithValue(cmd, "@CREATEDATE", this.CREATEDATE);
                            SqlHelper.AddWithValue(cmd, "@MODIFIEDDATE", this.MODIFIEDDATE);

                            var sqlresponse = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            ret.AddResult("Save", sqlresponse);

                            if (!sqlresponse.IsError)
                            {
                                //the database change the columns so refresh all data
                                Refresh();
                            }
                            else
                            {
                                SEQNUM = 0;
                            }

                            //post save
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // When the exception comes before a response exists, one is built here so the
                // caller still receives the exception as a result instead of null.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }

            return ret;
        }

        /// <summary>
        /// Reloads the row for the current SEQNUM and, through Init, replaces both properties and
        /// cached fields, which discards unsaved edits. Returns false when no row matches, for
        /// example with SEQNUM 0, and leaves the object unchanged in that case. It also returns
        /// false when an exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool b = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so WHERE can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            b = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                b = false;
            }


            return b;
        }

        /// <summary>
        /// Returns null both when no row has the key and when an exception is logged.
        /// </summary>
        public static GLConfig Get(Int32 SEQNUM)
        {
            GLConfig ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new GLConfig(rs);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Loads every row whose SEQNUM is in the list with one IN clause built by AddSqlInClause.
        /// No ORDER BY is added, so rows need not follow the list's order, and keys without a row
        /// are simply absent. Returns an empty list on error.
        /// </summary>
        public static List<GLConfig> Get(List<Int32> SEQNUM)
        {
            List<GLConfig> ret = new List<GLConfig>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SEQNUM]", SEQNUM, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new GLConfig(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                LOG.Error(ex);
                ret = new List<GLConfig>();
            }

            return ret;
        }

        /// <summary>
        /// This will reset all changed values on the object
        /// to the database versions
        /// 
        /// also called by derived classes during refresh.
        /// </summary>
        public void ResetFromCached()
        {
            // Also undoes Merge, since Merge writes only the properties and leaves these cached
            // values in place.
            SEQNUM = _sEQNUM;
            CONFIGNAME = _cONFIGNAME;
            DESCRIPTION = _dESCRIPTION;
            CREATEDATE = _cREATEDATE;
            MODIFIEDDATE = _mODIFIEDDATE;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validation, when not skipped, can stop the DELETE. PostDelete runs once the statement
        /// has run, whether or not it reported an error. On success only the key and audit values
        /// are cleared and CONFIGNAME, DESCRIPTION and the dates are kept, so the object reads as
        /// unsaved and a later Save would insert it again under a new key.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //back end validation
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    //DELETE
                    if (!ret.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[GLConfig] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);

                        var sqlresponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", sqlresponse);

                        //POST DELETE
                        PostDelete(ret);

                        if (!sqlresponse.IsError)
                        {
                            //re-init the object to defaults
                            this.SEQNUM = _sEQNUM = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = new DateTime?();
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = new DateTime?();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }

            return ret;
        }

        public override string ToString()
        {
            // Returns the type name only, so every instance gives the same text.
            return typeof(GLConfig).Name;
        }

        public override bool Equals(object obj)
        {
            // Equality rests on SEQNUM alone, so any two unsaved objects with key 0 compare equal
            // whatever their other values.
            return (obj != null && obj is GLConfig && ((GLConfig)obj).SEQNUM == this.SEQNUM);
        }

        public override int GetHashCode()
        {
            // Hashes only SEQNUM to match Equals. Because an insert and Delete both change the
            // key, an object's hash changes across those calls.
            return SEQNUM.GetHashCode();
        }
    }
}
