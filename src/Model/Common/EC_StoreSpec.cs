/*
 * Maps one row of the [dbo].[EC_StoreSpec] table to an object, reading and writing it by its
 * SeqNum identity. Each property is paired with a private underscore field holding the value from
 * the last load, copy or save. Save uses that pair to UPDATE only the changed columns among
 * StoreCode, SenderID and AccountNum, guarded by LastChangedDateTime, or it INSERTs when SeqNum is
 * still 0. It then calls Refresh to bring both copies in line with the stored row. Merge edits
 * only the properties, and ResetFromCached rolls them back from the fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using System.Data;
namespace Zenlavo.Model.Common
{
    public class EC_StoreSpec : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_StoreSpec).FullName);
        /// <summary>
        /// These are table and column names as constants; the queries in this class write the names
        /// inline rather than use them.
        /// </summary>
        public static readonly string TABLE = "EC_StoreSpec";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_StoreCode = "StoreCode";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_AccountNum = "AccountNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// SenderID and AccountNum are sent with these values as their VarChar parameter sizes.
        /// </summary>
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int ACCOUNTNUM_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These fields hold each column as last loaded, copied or saved. Save detects edits by
        /// comparing properties with these fields, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        private int _storeCode;
        private string _senderID;
        private string _accountNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Init reads by ordinal in exactly this column order, 0 SeqNum to 7 LastChangedDateTime,
        /// so the two must change together. WITH(NOLOCK) skips shared locks and can return
        /// uncommitted rows. The trailing space lets a WHERE clause be appended.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_StoreSpec].[SeqNum],[EC_StoreSpec].[StoreCode],[EC_StoreSpec].[SenderID],[EC_StoreSpec].[AccountNum],[EC_StoreSpec].[InsertedBy],[EC_StoreSpec].[InsertedDateTime],[EC_StoreSpec].[LastChangedBy],[EC_StoreSpec].[LastChangedDateTime] FROM [dbo].[EC_StoreSpec] WITH(NOLOCK) ";

        /// <summary>
        /// New instances have SeqNum 0, which makes ExistsInDatabase false, so their first Save is
        /// an insert.
        /// </summary>
        public EC_StoreSpec() 
            : base() 
        {
            SeqNum = _seqNum = 0;
            StoreCode = _storeCode = 0;
            SenderID = _senderID = "";
            AccountNum = _accountNum = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies all columns, both properties and cached fields, from another instance. Leaving
        /// clearPrimaryKey true keeps SeqNum at 0, so a Save inserts a duplicate row. Passing false
        /// ties the copy to the same row, and because its cached fields equal its properties,
        /// nothing is updated until a property is edited. A null source keeps the defaults.
        /// </summary>
        public EC_StoreSpec(EC_StoreSpec ec_storespec, bool clearPrimaryKey = true) 
            : this() 
        {
            if (ec_storespec != null) 
            {
                if (!clearPrimaryKey) 
                    SeqNum = _seqNum = ec_storespec.SeqNum;
                StoreCode = _storeCode = ec_storespec.StoreCode;
                SenderID = _senderID = ec_storespec.SenderID;
                AccountNum = _accountNum = ec_storespec.AccountNum;
                InsertedBy = _insertedBy = ec_storespec.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_storespec.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_storespec.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_storespec.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Wraps the reader's current row. Read must already have returned true, with columns in
        /// BASE_QUERY order.
        /// </summary>
        internal EC_StoreSpec(SqlDataReader rs) 
            : this() 
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Fills every property and its cached field from the reader by ordinal, which leaves no
        /// pending edits. Strings go through Utilities.EvalStringIgnoreTab, and the nullable dates
        /// go through SqlHelper.GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            StoreCode = _storeCode = rs.GetInt32(1);
            SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            AccountNum = _accountNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Overwrites every property except SeqNum from the source but leaves the cached fields
        /// alone. Any difference in StoreCode, SenderID or AccountNum is then written by the next
        /// Save of an existing row. AddOnInit(false) is called even for a null source.
        /// </summary>
        public void Merge(EC_StoreSpec ec_storespec) {
            if (ec_storespec != null) {
                StoreCode = ec_storespec.StoreCode;
                SenderID = ec_storespec.SenderID;
                AccountNum = ec_storespec.AccountNum;
                InsertedBy = ec_storespec.InsertedBy;
                InsertedDateTime = ec_storespec.InsertedDateTime;
                LastChangedBy = ec_storespec.LastChangedBy;
                LastChangedDateTime = ec_storespec.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region Properties
        /// <summary>
        /// Only SeqNum and the audit columns have internal setters. StoreCode, SenderID and
        /// AccountNum are public because they are the only columns Save writes.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int StoreCode { get; set; }
        public string SenderID { get; set; }
        public string AccountNum { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region AbstractBaseModel Overrides
        /// <summary>
        /// A zero SeqNum means the row was never inserted or has been deleted.
        /// </summary>
        public override bool ExistsInDatabase 
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert 
        { 
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity 
        {
            get 
            {
                return SeqNum.ToString();
            }
        }
        public override string DefaultFriendlyName {
            get 
            {
                return EC_StoreSpec.TABLE;
            }
        }

        /// <summary>
        /// Runs PreSave, then validation unless skipped, then an UPDATE when the row exists or an
        /// INSERT when it does not, then PostSave. If validation reports an error, neither SQL nor
        /// PostSave runs. SQL failures and exceptions are both recorded in the returned list, and
        /// exceptions are also logged, so the method does not throw them.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ret = null;
            IDataValidator validator = null;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!ret.IsError)
                        {
                            // Each changed column adds a SET item, with a comma before all but the
                            // first, and sets passed. Example: if only SenderID changed and
                            // LastChangedDateTime is null, the text is SET [SenderID]=@SenderID
                            // WHERE [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL.
                            bool first = true;
                            bool passed = false;
                            command.CommandText = "UPDATE [dbo].[EC_StoreSpec] SET ";
                            if (StoreCode != _storeCode)
                            {
                                command.CommandText += (first ? "" : ",") + "[StoreCode]=@StoreCode";
                                SqlHelper.AddWithValue(command, "@StoreCode", StoreCode);
                                passed = true;
                                first = false;
                            }
                            if (SenderID != _senderID)
                            {
                                command.CommandText += (first ? "" : ",") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(command, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                                passed = true;
                                first = false;
                            }
                            if (AccountNum != _accountNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[AccountNum]=@AccountNum";
                                SqlHelper.AddWithValue(command, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, EvalSqlString(false, true, AccountNum));
                                passed = true;
                                first = false;
                            }
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // The row is updated only if its LastChangedDateTime still equals this
                            // object's value; once the stored value differs, nothing matches. The
                            // null case uses IS NULL because an = comparison with NULL is never
                            // true in SQL.
                            if (!(LastChangedDateTime.HasValue)) 
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else 
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed columns, the UPDATE is skipped and no Save result is
                            // recorded, yet PostSave is still called.
                            if (passed)
                            {
                                // After a successful update, Refresh resets the cached fields to
                                // the saved values and reloads the columns this statement leaves
                                // to the database.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                ret.AddResult("Save", response);
                                if (!response.IsError)
                                    Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ret.IsError)
                        {
                            // Only StoreCode, SenderID and AccountNum are supplied; the row's
                            // identity becomes SeqNum, and Refresh reads the other columns back.
                            command.CommandText = "INSERT INTO [dbo].[EC_StoreSpec] ([StoreCode],[SenderID],[AccountNum]) VALUES (@StoreCode,@SenderID,@AccountNum)";
                            SqlHelper.AddWithValue(command, "@StoreCode", StoreCode);
                            SqlHelper.AddWithValue(command, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(command, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, EvalSqlString(false, true, AccountNum));
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            ret.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // SeqNum is assigned before Refresh because Refresh queries by
                                // SeqNum.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the failure occurs before ret is created, a list is created here to
                // carry it.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", e);
            }
            return ret;
        }

        /// <summary>
        /// Reloads from the row matching the current SeqNum and returns whether the row was found.
        /// If no row matches (as with SeqNum 0) or the query throws, it returns false with all
        /// values untouched, because Init runs only after Read succeeds.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try 
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = EC_StoreSpec.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query throws; the exception
        /// is only logged.
        /// </summary>
        public static EC_StoreSpec Get(int SeqNum)
        {
            EC_StoreSpec ret = null;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = EC_StoreSpec.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read()) 
                        {
                            ret = new EC_StoreSpec(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Returns the rows whose SeqNum appears in the list, in the order the database returns
        /// them; missing ids are simply absent. An exception discards any rows read so far and
        /// yields an empty list.
        /// </summary>
        public static List<EC_StoreSpec> Get(List<int> SeqNum)
        {
            var ret = new List<EC_StoreSpec>();
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = EC_StoreSpec.BASE_QUERY + "WHERE ";
                    // The rest of the WHERE clause and its @Param-based parameters come from
                    // SqlHelper.AddSqlInClause.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new EC_StoreSpec(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<EC_StoreSpec>();
            }
            return ret;
        }

        /// <summary>
        /// Undoes unsaved edits, SeqNum included, by restoring each property from its cached field.
        /// </summary>
        public void ResetFromCached() 
        {
            SeqNum = _seqNum;
            StoreCode = _storeCode;
            SenderID = _senderID;
            AccountNum = _accountNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes by SeqNum after validation unless validation is skipped. PostDelete is called
        /// once the result is added, even if the delete reported an error. A successful delete
        /// zeroes SeqNum and clears the audit columns but keeps StoreCode, SenderID and AccountNum,
        /// so a later Save inserts them again as a new row.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[EC_StoreSpec] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        ret.AddResult("Delete", response);
                        PostDelete(ret);
                        if (!response.IsError)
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
            catch (Exception e)
            {
                LOG.Error(e);
                ret.AddResult("Delete", e);
            }
            return ret;
        }

        /// <summary>
        /// Gives only the type name, with no column values.
        /// </summary>
        public override string ToString()
        {
            return "EC_StoreSpec";
        }

        /// <summary>
        /// Instances compare equal when their SeqNum values match, so all unsaved instances (SeqNum
        /// 0) are equal to one another. The hash follows SeqNum and therefore changes on insert and
        /// delete.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (
                obj != null
                && obj is EC_StoreSpec
                && ((EC_StoreSpec) obj).SeqNum == SeqNum
            );
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
    }
}
