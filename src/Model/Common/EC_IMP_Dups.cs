/*
 * Maps rows of the EC_IMP_Dups SQL Server table to objects and writes them back, and offers static
 * helpers that create or drop the table and fill it from EC_IMP_ECINfo. Each instance holds two
 * copies of every column: public properties that callers edit and private underscore fields
 * holding the values last loaded or copied in. Save compares the two copies to build an UPDATE
 * naming only the changed columns, and ResetFromCached copies the fields back over the properties.
 * All reads go through BASE_QUERY, whose column order must match the ordinals used in Init. After
 * a successful write, Refresh reloads the row so both copies again match the stored values.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {

    /// <summary>
    /// Overrides AbstractModel's persistence members (Save, Delete, Refresh, ExistsInDatabase) for
    /// this one table.
    /// </summary>
    public class EC_IMP_Dups : AbstractModel {

        //PUBLIC

        public static readonly string TABLE = "EC_IMP_Dups";

        /// <summary>
        /// Column names of the table; the SQL strings in this class spell the names literally, so
        /// renaming a column means changing both these constants and those strings.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ProdSeqNum = "ProdSeqNum";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_FOB = "FOB";
        public static readonly string CN_AccountNumber = "AccountNumber";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths that match the VARCHAR sizes in CreateTable and are passed as parameter
        /// sizes in Save, so they must change together with the table definition.
        /// </summary>
        public static readonly int SKU_SIZE = 48;
        public static readonly int FOB_SIZE = 80;
        public static readonly int ACCOUNTNUMBER_SIZE = 30;
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// SeqNum is IDENTITY(1,1), so a stored row never has key 0, which ExistsInDatabase relies
        /// on; the audit columns have defaults (empty string, current UTC time) that fill them
        /// because Save's INSERT leaves them out. There is no catch here, so a failure such as an
        /// existing table reaches the caller.
        /// </summary>
        public static void CreateTable() {
            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText = "CREATE TABLE EC_IMP_Dups ( " +
                                    "[SeqNum] INT NOT NULL IDENTITY(1,1), " +
                                    "[ProdSeqNum] INT NOT NULL, " +
                                    "[SKU] VARCHAR(48) NOT NULL, " +
                                    "[FOB] VARCHAR(80) NOT NULL, " +
                                    "[AccountNumber] VARCHAR(30) NOT NULL, " +
                                    "[SenderID] VARCHAR(15) NOT NULL, " +
                                    "[InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                                    "[InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), " +
                                    "[LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                                    "[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) " +
                                 ");";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The OBJECT_ID guard makes this do nothing when the table is absent, so it can run before
        /// CreateTable without failing.
        /// </summary>
        public static void DropTable() {
            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one row per distinct Sku/FoB/AccountNumber/SenderID group of EC_IMP_ECINfo,
        /// keeping the smallest ProdSeqNum; for example two source rows with equal keys and
        /// ProdSeqNum 7 and 3 give one row with 3. Existing rows are not removed first, so calling
        /// it twice inserts each group again.
        /// </summary>
        public static void CreateRecords() {
            using (SqlCommand cmd = DbLogon.SqlCommand) {
                cmd.CommandText =
                    "INSERT INTO dbo.EC_IMP_Dups ([SKU],[FOB],[AccountNumber],[SenderID],[ProdSeqNum]) " +
                    "SELECT DISTINCT [Sku], [FoB], [AccountNumber], [SenderID], MIN([ProdSeqNum]) AS [ProdSeqNum] " +
                    "FROM EC_IMP_ECINfo A WITH (NOLOCK) " +
                    "GROUP BY [Sku], [FoB], [AccountNumber], [SenderID]";

                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Gives both copies the same defaults so a fresh object shows no pending changes, and
        /// SeqNum 0 makes Save take the insert path.
        /// </summary>
        public EC_IMP_Dups() {
            SeqNum = _seqNum = 0;
            ProdSeqNum = _prodSeqNum = 0;
            SKU = _sKU = "";
            FOB = _fOB = "";
            AccountNumber = _accountNumber = "";
            SenderID = _senderID = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left true the copy keeps SeqNum 0, so saving it inserts a new row;
        /// passing false keeps the source key, so Save updates the source's row. A null source
        /// leaves the defaults and skips AddOnInit(false).
        /// </summary>
        public EC_IMP_Dups(EC_IMP_Dups ec_imp_dups, bool clearPrimaryKey = true) : this() {
            if (ec_imp_dups != null) {
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = ec_imp_dups.SeqNum;
                }
                ProdSeqNum = _prodSeqNum = ec_imp_dups.ProdSeqNum;
                SKU = _sKU = ec_imp_dups.SKU;
                FOB = _fOB = ec_imp_dups.FOB;
                AccountNumber = _accountNumber = ec_imp_dups.AccountNumber;
                SenderID = _senderID = ec_imp_dups.SenderID;
                InsertedBy = _insertedBy = ec_imp_dups.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_imp_dups.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_imp_dups.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_imp_dups.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal EC_IMP_Dups(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns 0 to 9 by position in BASE_QUERY's order; the string columns are NOT NULL
        /// in CreateTable, so GetString is called directly, while the two nullable datetime columns
        /// go through GetNullableDate. Setting both copies means nothing counts as changed right
        /// after a load.
        /// </summary>
        private void Init(SqlDataReader rs) {
           SeqNum = _seqNum = rs.GetInt32(0);
           ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
           SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(2));
           FOB = _fOB = Utilities.EvalStringIgnoreTab(rs.GetString(3));
           AccountNumber = _accountNumber = Utilities.EvalStringIgnoreTab(rs.GetString(4));
           SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(5));
           InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
           InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
           LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
           LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

       /// <summary>
       /// Copies values into the properties only, not the cached fields, so they show as changes on
       /// the next Save; SeqNum is not copied, so this object keeps pointing at its own row.
       /// AddOnInit(false) runs even when the source is null.
       /// </summary>
       public void Merge(EC_IMP_Dups ec_imp_dups) {
          if (ec_imp_dups != null) {
             ProdSeqNum = ec_imp_dups.ProdSeqNum;
             SKU = ec_imp_dups.SKU;
             FOB = ec_imp_dups.FOB;
             AccountNumber = ec_imp_dups.AccountNumber;
             SenderID = ec_imp_dups.SenderID;
             InsertedBy = ec_imp_dups.InsertedBy;
             InsertedDateTime = ec_imp_dups.InsertedDateTime;
             LastChangedBy = ec_imp_dups.LastChangedBy;
             LastChangedDateTime = ec_imp_dups.LastChangedDateTime;
          }
          AddOnInit(false);
       }

        /// <summary>
        /// Identity key; 0 means not stored. Only this assembly can set it, which Save and Delete
        /// do.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int ProdSeqNum { get; set; }
        public string SKU { get; set; }
        public string FOB { get; set; }
        public string AccountNumber { get; set; }
        public string SenderID { get; set; }
        /// <summary>
        /// The audit columns are never written by Save; they come from the table defaults and are
        /// picked up by Refresh or a load.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        /// <summary>
        /// Relies on the identity never producing 0, so any nonzero key is taken to be a stored
        /// row.
        /// </summary>
        public override bool ExistsInDatabase {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyName {
            get { return TABLE; }
        }

        /// <summary>
        /// Gives "0" for an object not yet saved.
        /// </summary>
        public override string DefaultFriendlyIdentity {
            get {
                return SeqNum.ToString();
            }
        }


        //Update or insert the record to the database.
        public override OperationResponseList Save(bool skipValidation = false) {
            // Stays null until a branch creates it, so the catch below can tell whether it still
            // needs to build one.
            OperationResponseList responses = null;
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        //This is an update//////////////////////
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any property changes it makes are the
                        // ones that get validated.
                        PreSave(responses, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // Any error from PreSave or validation skips the SQL and PostSave; the
                        // caller only gets the response list.
                        if (!responses.IsError) {
                            // first decides whether a comma goes before the next assignment;
                            // changed records whether any column differs from its cached value.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[EC_IMP_Dups] SET ";
                            //add fields
                            if (ProdSeqNum != _prodSeqNum) {
                                cmd.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                                changed = true;
                                first = false;
                            }
                            if (SKU != _sKU) {
                                cmd.CommandText += (first ? "" : ",") + "[SKU]=@SKU";
                                SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                                changed = true;
                                first = false;
                            }
                            if (FOB != _fOB) {
                                cmd.CommandText += (first ? "" : ",") + "[FOB]=@FOB";
                                SqlHelper.AddWithValue(cmd, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, FOB));
                                changed = true;
                                first = false;
                            }
                            if (AccountNumber != _accountNumber) {
                                cmd.CommandText += (first ? "" : ",") + "[AccountNumber]=@AccountNumber";
                                SqlHelper.AddWithValue(cmd, "@AccountNumber", SqlDbType.VarChar, ACCOUNTNUMBER_SIZE, EvalSqlString(false, true, AccountNumber));
                                changed = true;
                                first = false;
                            }
                            if (SenderID != _senderID) {
                                cmd.CommandText += (first ? "" : ",") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                                changed = true;
                                first = false;
                            }
                            // The WHERE clause is added even when no column changed, but in that
                            // case the command is never run.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            //add on a tight concurrency check.
                            if (!LastChangedDateTime.HasValue) {
                                // A NULL value needs IS NULL, because comparing with = NULL never
                                // matches in SQL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns nothing is sent and no "Save" result is
                            // added, but PostSave still runs.
                            if (changed) {
                                //execute update
                                SqlResponse rs = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                responses.AddResult("Save", rs);

                                if (!rs.IsError) {
                                    // Reloading resets the cached fields to the saved values and
                                    // picks up any columns the server changed.
                                    Refresh();
                                }
                            }

                            PostSave(responses, skipValidation);
                        }
                    } else {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(responses, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!responses.IsError) {
                            //This is an insert//////////////////////
                            cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_Dups] ([ProdSeqNum],[SKU],[FOB],[AccountNumber],[SenderID]) " +
                                             "VALUES (@ProdSeqNum,@SKU,@FOB,@AccountNumber,@SenderID)";
                            SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                            SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                            SqlHelper.AddWithValue(cmd, "@FOB", SqlDbType.VarChar, FOB_SIZE, EvalSqlString(false, true, FOB));
                            SqlHelper.AddWithValue(cmd, "@AccountNumber", SqlDbType.VarChar, ACCOUNTNUMBER_SIZE, EvalSqlString(false, true, AccountNumber));
                            SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", sr);
                            if (!sr.IsError) {
                                // The key must be set before Refresh, because Refresh does nothing
                                // while SeqNum is not positive.
                                SeqNum = sr.Identity;
                                Refresh();
                            }

                            PostSave(responses, skipValidation);
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                // If the exception came before a response list existed, the operation is inferred
                // from whether the object has a key.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is logged and added to the responses, not rethrown, so callers
                // must check the returned list for errors.
                responses.AddResult("Save", e);
            }
            return responses;
        }

        public override bool Refresh() {
            bool result = false;
            // A key of 0 or below returns false without a query.
            if (SeqNum > 0) {
                try {
                    using (SqlCommand cmd = DbLogon.SqlCommand) {
                        cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        using (SqlDataReader rs = cmd.ExecuteReader()) {
                            // If the row no longer exists the object keeps its current values and
                            // false is returned.
                            if (rs.Read()) {
                                Init(rs);
                                result = true;
                            }
                        }
                    }
                } catch (Exception e) {
                    // Errors are logged and shown only as a false result.
                    LOG.Error(e);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null both when no row has that key and when the query fails, so callers cannot
        /// tell these apart.
        /// </summary>
        public static EC_IMP_Dups Get(int SeqNum) {
            EC_IMP_Dups result = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            result = new EC_IMP_Dups(rs);
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Keys are bound as parameters through AddSqlInClause; rows come back in no set order
        /// because the query has no ORDER BY, and keys with no row are simply missing from the
        /// result.
        /// </summary>
        public static List<EC_IMP_Dups> Get(List<int> SeqNum) {
            List<EC_IMP_Dups> result = new List<EC_IMP_Dups>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    //Add the [SeqNum] in phrase
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            result.Add(new EC_IMP_Dups(rs));
                        }
                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                // Any error yields an empty list, the same as when no key matched.
                result = new List<EC_IMP_Dups>();
            }
            return result;
        }

        /// <summary>
        /// Drops all unsaved edits, SeqNum included, returning the object to its last loaded or
        /// copied state.
        /// </summary>
        public void ResetFromCached() {
            SeqNum = _seqNum;
            ProdSeqNum = _prodSeqNum;
            SKU = _sKU;
            FOB = _fOB;
            AccountNumber = _accountNumber;
            SenderID = _senderID;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        //Delete the database record.
        public override OperationResponseList Delete(bool skipValidation = false) {
            // The response is created up front, so an object with SeqNum 0 gets back a list with
            // no delete result and no query is run.
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            //check for exists in database
            if (SeqNum != 0) {
                try {
                    using (SqlCommand cmd = DbLogon.SqlCommand) {
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Delete);
                        }
                        if (!responses.IsError) {
                            cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_Dups] WHERE [SeqNum]=@SeqNum";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            SqlResponse rs = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                            responses.AddResult("Delete", rs);
                            // PostDelete runs whether or not the delete itself reported an error.
                            PostDelete(responses);
                            if (!rs.IsError) {
                                // On success the key goes back to 0 so the object counts as new;
                                // the data properties are kept, so calling Save afterwards inserts
                                // them again as a new row with a new key.
                                SeqNum = _seqNum = 0;
                                _insertedBy = "";
                                InsertedBy = "";
                                InsertedDateTime = _insertedDateTime = null;
                                _lastChangedBy = "";
                                LastChangedBy = "";
                                LastChangedDateTime = _lastChangedDateTime = null;
                            }
                        }
                    }
                } catch (Exception e) {
                    LOG.Error(e);
                    responses.AddResult("Delete", e);
                }
            }
            return responses;
        }

        public override string ToString() {
            // Returns the table name, the same for every instance.
            return "EC_IMP_Dups";
        }

        public override bool Equals(object obj) {
            // Equality is by key alone, so any two unsaved objects (both SeqNum 0) are equal, and
            // an object's identity changes when Save assigns a key or Delete clears it.
            return obj != null && obj is EC_IMP_Dups && ((EC_IMP_Dups)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode() {
            // The hash follows SeqNum, so it changes on insert or delete; an object kept in a
            // hash-based collection across those calls will no longer be found.
            return SeqNum.GetHashCode();
        }

        //PRIVATE

        private int _seqNum;
        /// <summary>
        /// Cached values from the last load, copy or construction; Save compares properties against
        /// them, and only constructors, Init and Delete change them.
        /// </summary>
        private int _prodSeqNum;
        private string _sKU;
        private string _fOB;
        private string _accountNumber;
        private string _senderID;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_Dups).FullName);

        /// <summary>
        /// Column order here sets the ordinals Init reads. WITH(NOLOCK) lets reads see uncommitted
        /// rows. The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_IMP_Dups].[SeqNum],[EC_IMP_Dups].[ProdSeqNum],[EC_IMP_Dups].[SKU],[EC_IMP_Dups].[FOB],[EC_IMP_Dups].[AccountNumber],[EC_IMP_Dups].[SenderID],[EC_IMP_Dups].[InsertedBy],[EC_IMP_Dups].[InsertedDateTime],[EC_IMP_Dups].[LastChangedBy],[EC_IMP_Dups].[LastChangedDateTime] FROM [dbo].[EC_IMP_Dups] WITH(NOLOCK) ";
    }
}
