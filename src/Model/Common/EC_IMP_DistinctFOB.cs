/*
 * Maps rows of the EC_IMP_DistinctFOB table to objects and back, and builds and fills that table
 * from the FOB and product pairs in EC_832ProdCost. Each instance keeps its current property
 * values next to private cached copies taken when it was loaded. Save compares the two so that it
 * writes only changed columns, then calls Refresh to reload both from the row. SeqNum identifies
 * the row: zero means not stored, which sends Save down the insert path, and Delete sets it back
 * to zero. Static methods create, drop and populate the table, and Get loads one or many rows
 * through BASE_QUERY and the reader constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model and Database functionality for EC_IMP_DistinctFOB
    /// </summary>
    public class EC_IMP_DistinctFOB : AbstractModel
    {
        /// <summary>
        /// Logging for errors/warnings/debugging
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_IMP_DistinctFOB).FullName);

        /// <summary>
        /// The database table name for the model. Should match the database exactly.
        /// </summary>
        public static readonly string TABLE = "EC_IMP_DistinctFOB";

        //---------------------------------------------------------------
        // Columns in database
        //---------------------------------------------------------------
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_FOB = "FOB";
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_ProdSeqNum = "ProdSeqNum";
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Database column name
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        //---------------------------------------------------------------
        // Column Max Size
        //---------------------------------------------------------------
        /// <summary>
        /// Maximum column/property size
        /// </summary>
        public static readonly int FOB_SIZE = 80;

        /// <summary>
        /// Maximum column/property size
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// Maximum column/property size
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The base query to obtain the values from database. 
        /// 
        /// Use <TABLENAME>.* or include Every column in query, declared in column order
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_IMP_DistinctFOB].[SeqNum],[EC_IMP_DistinctFOB].[FOB],[EC_IMP_DistinctFOB].[ProdSeqNum],[EC_IMP_DistinctFOB].[InsertedBy],[EC_IMP_DistinctFOB].[InsertedDateTime],[EC_IMP_DistinctFOB].[LastChangedBy],[EC_IMP_DistinctFOB].[LastChangedDateTime] FROM [dbo].[EC_IMP_DistinctFOB] WITH(NOLOCK) ";

        //---------------------------------------------------------------
        // Cached values as loaded
        //---------------------------------------------------------------
        private int _seqNum;
        /// <summary>
        /// The cached copies hold the values as last loaded or saved. Save compares each editable
        /// property with its copy to decide which columns go into the UPDATE, and ResetFromCached
        /// copies them back.
        /// </summary>
        private string _fOB;
        private int _prodSeqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// This will create the database table for this model, destroying all its contents if it already exists.
        /// </summary>
        public static void CreateTable()
        {
            // Dropping first means a call on an existing table loses every row, and the CREATE
            // below no longer collides with a table of the same name.
            DropTable();
            using (SqlCommand sc = DbLogon.SqlCommand)
            {

                //
                // NOTE: [SeqNum] is an identity column, this value will auto-increment
                //       Skip this column in Insert SQL statements, so it will be set for the record
                //       (Or include and SET IDENTITY_INSERT [Table] ON)
                //
                // NOTE: Default constraint to GetUTCDate() on insert; update takes care of itself
                //

                sc.CommandText = "CREATE TABLE " + TABLE + " ( " +
                      "[SeqNum] INT NOT NULL IDENTITY(1,1), " +
                      "[FOB] VARCHAR(80) NOT NULL,  " +
                      "[ProdSeqNum] INT NOT NULL, " +
                      "[InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                      "[InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), " +
                      "[LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                      "[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) " +
                      ");";
                // Only FOB and ProdSeqNum need values on insert. SeqNum comes from the identity
                // and the audit columns take their defaults, which is why the INSERT statements in
                // this class name just those two columns.
                sc.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// This will drop the database table for this model, destroying all its contents.
        /// </summary>
        public static void DropTable()
        {
            using (SqlCommand sc = DbLogon.SqlCommand)
            {
                // OBJECT_ID returns NULL when no such table exists, so on a first run the
                // statement does nothing instead of failing.
                sc.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                sc.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// This will insert all the distinct FOB(s) in the vendor import table.
        /// </summary>
        public static void CreateRecords()
        {
            using (SqlCommand sc = DbLogon.SqlCommand)
            {
                // DISTINCT covers the whole (FOB, ProdSeqNum) pair, so one FOB listed with two
                // product numbers yields two rows. Existing rows are not removed here, so calling
                // this twice without CreateTable adds the pairs again.
                sc.CommandText = "INSERT INTO " + TABLE + " ([FOB],[ProdSeqNum]) " +
                            "SELECT DISTINCT([FOB]), [ProdSeqNum] FROM " + 
                            "EC_832ProdCost WITH (NOLOCK)";
                sc.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EC_IMP_DistinctFOB() : base()
        {
            // Setting each property and its cached copy to the same value makes a new object count
            // as unchanged. SeqNum 0 marks it as not yet stored, so Save will insert it.
            SeqNum = _seqNum = 0;
            FOB = _fOB = string.Empty;
            ProdSeqNum = _prodSeqNum = 0;
            InsertedBy = _insertedBy = string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EC_IMP_DistinctFOB(EC_IMP_DistinctFOB ec_imp_distinctfob, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (ec_imp_distinctfob != null)
            {
                // With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
                // inserts a new row rather than updating the source's row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ec_imp_distinctfob.SeqNum;
                }
                // The cached fields take the source's current property values, not its cached
                // ones. So when the key is kept, the copy's Save finds nothing changed even if the
                // source had unsaved edits.
                FOB = _fOB = ec_imp_distinctfob.FOB;
                ProdSeqNum = _prodSeqNum = ec_imp_distinctfob.ProdSeqNum;
                InsertedBy = _insertedBy = ec_imp_distinctfob.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_imp_distinctfob.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_imp_distinctfob.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_imp_distinctfob.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor that loads the object from db if the reader is set
        /// </summary>
        internal EC_IMP_DistinctFOB(SqlDataReader rs) : this()
        {
            // Init reads the reader's current row, so the caller must have called Read and got
            // true first, as Get and Refresh do.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize variable values from recordset
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 6 follow the column order of BASE_QUERY; adding or reordering columns
            // there means changing these indexes too.
            SeqNum = _seqNum = rs.GetInt32(0);
            // GetString needs a non-null value, which the NOT NULL columns FOB, InsertedBy and
            // LastChangedBy hold. The two date columns are nullable and go through
            // SqlHelper.GetNullableDate instead.
            FOB = _fOB = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ProdSeqNum = _prodSeqNum = rs.GetInt32(2);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Merges the passed object with this object
        /// </summary>
        public void Merge(EC_IMP_DistinctFOB ec_imp_distinctfob)
        {
            // Only properties change here, not the cached copies, so merged values differ from the
            // baseline. The next Save on a stored object then writes a changed FOB and ProdSeqNum.
            // SeqNum is kept, so the merge targets this object's own row.
            if (ec_imp_distinctfob != null)
            {
                FOB = ec_imp_distinctfob.FOB;
                ProdSeqNum = ec_imp_distinctfob.ProdSeqNum;
                InsertedBy = ec_imp_distinctfob.InsertedBy;
                InsertedDateTime = ec_imp_distinctfob.InsertedDateTime;
                LastChangedBy = ec_imp_distinctfob.LastChangedBy;
                LastChangedDateTime = ec_imp_distinctfob.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Property
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Property
        /// </summary>
        public string FOB { get; set; }

        /// <summary>
        /// Property
        /// </summary>
        public int ProdSeqNum { get; set; }

        /// <summary>
        /// Property
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Property
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Property
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Property
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }


        //---------------------------------------------------------------
        // Overrides
        //---------------------------------------------------------------
        /// <summary>
        /// Return whether the object exists in the database
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // A zero SeqNum means never stored or already deleted. The identity starts at 1 in
                // CreateTable, so any stored row has a nonzero key.
                return (this.SeqNum != 0);
            }
        }

        /// <summary>
        /// Return whether the object is new or existing
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Return a default display name
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Return a default display identity
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Stores the object to the database if it has changed.
        /// </summary>            
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orl stays null until a branch creates it; the catch block relies on that to build a
            // response when the failure came before that point.
            OperationResponseList orl = null;
            IDataValidator iDataValidator = null;
            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    // The branch is chosen by SeqNum alone, so an object copied with
                    // clearPrimaryKey false updates the source's row.
                    if (ExistsInDatabase)                                   // update
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave is called before validation and before the SQL is built, in both
                        // branches.
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            iDataValidator = GetDataValidator();
                            orl.Validation = iDataValidator.Validate(ModelOperation.Update);
                        }
                        // A validation error stops the save before any SQL is built or run, and
                        // PostSave is then not called.
                        if (!orl.IsError)
                        {
                            // firstUpdate decides whether a comma goes before the next assignment;
                            // isUpdate records whether any column changed at all.
                            bool firstUpdate = true;
                            bool isUpdate = false;
                            sc.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
                            // Only FOB and ProdSeqNum can be written by an update; the audit
                            // columns are never in the SET list. Example: changing only ProdSeqNum
                            // from 5 to 7 gives SET [ProdSeqNum]=@ProdSeqNum with no leading
                            // comma.
                            if (FOB != _fOB)
                            {
                                sc.CommandText += (firstUpdate ? "" : ",") + "[FOB]=@FOB";
                                // The parameter is typed VarChar with FOB_SIZE 80, matching the
                                // VARCHAR(80) column in CreateTable.
                                SqlHelper.AddWithValue(sc, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, FOB));
                                isUpdate = true;
                                firstUpdate = false;
                            }
                            if (ProdSeqNum != _prodSeqNum)
                            {
                                sc.CommandText += (firstUpdate ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
                                SqlHelper.AddWithValue(sc, "@ProdSeqNum", ProdSeqNum);
                                isUpdate = true;
                                firstUpdate = false;
                            }
                            // The WHERE clause and its parameters are added even when nothing
                            // changed; in that case the command is simply not run.
                            sc.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sc, "@SeqNum", SeqNum);
                            // The row must also still carry the LastChangedDateTime held here, so
                            // a row whose timestamp differs from the one loaded is not matched.
                            // SQL equality never matches NULL, hence the IS NULL form when the
                            // value is null.
                            if (LastChangedDateTime == null)
                                sc.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                sc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sc, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column the text would be SET followed directly by
                            // WHERE, so it is not executed. orl then holds no Save result, and
                            // PostSave still runs.
                            if (isUpdate)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(sc);
                                orl.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh reloads properties and cached copies from the row,
                                    // so the stored values become the baseline for the next
                                    // comparison.
                                    Refresh();
                                }
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                    else                                                    // insert
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            iDataValidator = GetDataValidator();
                            orl.Validation = iDataValidator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // SeqNum and the audit columns are left out so that the identity and
                            // the DEFAULT constraints fill them.
                            sc.CommandText = "INSERT INTO [dbo].[" + TABLE + "] " +
                                        "([FOB],[ProdSeqNum]) VALUES " +
                                        "(@FOB,@ProdSeqNum)";
                            SqlHelper.AddWithValue(sc, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, FOB));
                            SqlHelper.AddWithValue(sc, "@ProdSeqNum", ProdSeqNum);
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sc);
                            orl.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // The new identity must become the key before Refresh, which
                                // returns false without querying while SeqNum is 0.
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // If the exception came before a branch built orl, one is made here from
                // ExistsInDatabase, so the caller still gets a response with the exception
                // attached.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                orl.AddResult("Save", ex);
            }
            return orl;
        }

        /// <summary>
        /// Refresh the data from the database
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            // Unstored objects (SeqNum 0 or below) are not queried and return false.
            if (this.SeqNum > 0)
            {
                try
                {
                    using (SqlCommand sc = DbLogon.SqlCommand)
                    {
                        sc.CommandText = BASE_QUERY +
                                        "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sc, "@SeqNum", SeqNum);
                        using (SqlDataReader rs = sc.ExecuteReader())
                        {
                            // If the row is gone, Read returns false: the result is false, and the
                            // current values and cache stay as they were.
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
                    // Errors are logged and reported only as false, the same result as a missing
                    // row.
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Get the record(s) from Database
        /// </summary> 
        public static EC_IMP_DistinctFOB Get(int SeqNum)
        {
            // Returns null both when no row has the key and when the query fails; the error
            // appears only in the log.
            EC_IMP_DistinctFOB ret = null;
            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    sc.CommandText = BASE_QUERY +
                                    "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sc, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs this() first and then Init, so every
                            // field comes from the row.
                            ret = new EC_IMP_DistinctFOB(rs);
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
        /// Get the record(s) from Database
        /// </summary> 
        public static List<EC_IMP_DistinctFOB> Get(List<int> SeqNum)
        {
            List<EC_IMP_DistinctFOB> ret = new List<EC_IMP_DistinctFOB>();
            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    sc.CommandText = BASE_QUERY +
                                    "WHERE ";
                    // The condition on [SeqNum] for the listed keys is added by AddSqlInClause
                    // after the WHERE text above.
                    SqlHelper.AddSqlInClause(sc, "@Param", "[SeqNum]", SeqNum, false /* numerics */, false);
                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        // There is no ORDER BY, so rows come back in the server's order. Keys with
                        // no row are simply absent, so the list can be shorter than the input.
                        while (rs.Read())
                        {
                            ret.Add(new EC_IMP_DistinctFOB(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A failure yields an empty list, which looks the same as no matches except in the
                // log. Any rows read before the error are discarded.
                ret = new List<EC_IMP_DistinctFOB>();
            }
            return ret;
        }

        /// <summary>
        /// Resets to the initial state
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, including SeqNum and the audit fields, to the cached
            // values, discarding unsaved edits such as those made by Merge.
            SeqNum = _seqNum;
            FOB = _fOB;
            ProdSeqNum = _prodSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete this object from the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator iDataValidator = null;
            // An unstored object is not sent to the database, and no Delete result is added to the
            // returned list.
            if (this.SeqNum != 0)
            {
                try
                {
                    using (SqlCommand sc = DbLogon.SqlCommand)
                    {
                        if (!skipValidation)
                        {
                            iDataValidator = GetDataValidator();
                            orl.Validation = iDataValidator.Validate(ModelOperation.Delete);
                        }
                        if (!orl.IsError)
                        {
                            sc.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(sc, "@SeqNum", SeqNum);
                            SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(sc);
                            orl.AddResult("Delete", sr);
                            // PostDelete runs whether or not the delete succeeded, and before the
                            // fields below are cleared.
                            PostDelete(orl);
                            if (!sr.IsError)
                            {
                                // After a successful delete the key and audit fields reset, but
                                // FOB and ProdSeqNum stay. A later Save therefore takes the insert
                                // path and stores them as a new row with a new SeqNum.
                                SeqNum = _seqNum = 0;
                                InsertedBy = _insertedBy = string.Empty;
                                InsertedDateTime = _insertedDateTime = null;
                                LastChangedBy = _lastChangedBy = string.Empty;
                                LastChangedDateTime = _lastChangedDateTime = null;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    orl.AddResult("Delete", ex);
                }
            }
            return orl;
        }

        public override string ToString()
        {
            // Returns the table name, which is the same for every instance.
            return TABLE;
        }

        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum only. Two unsaved objects (both 0) count as equal, and a
            // stored object's equality changes once Delete resets its key.
            if (obj != null && obj is EC_IMP_DistinctFOB)
            {
                EC_IMP_DistinctFOB ec_imp_distinctfob = (EC_IMP_DistinctFOB)obj;
                return (ec_imp_distinctfob.SeqNum == this.SeqNum);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Uses the same key as Equals, so equal objects hash alike. The hash changes when Save
            // assigns SeqNum or Delete clears it, so an object added to a HashSet or Dictionary
            // before that may no longer be found there.
            return this.SeqNum.GetHashCode();
        }
    }
}
