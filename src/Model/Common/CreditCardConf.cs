/*
 * Maps rows of the dbo.CreditCardConf table to objects and writes changes back through SqlCommand
 * objects from DbLogon. Each instance keeps two copies of its columns: public properties that
 * callers edit, and private fields that cache the values last loaded or saved. Save compares the
 * two copies to build an UPDATE that holds only the changed columns, or inserts when SeqNum is 0.
 * It then calls Refresh, whose Init rewrites both copies from the database. Get, List and Refresh
 * all read through BASE_QUERY, whose column order Init depends on, and ResetFromCached drops
 * unsaved edits by copying the cache back into the properties.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using NLog;
using Zenlavo.Utility;
using System.Web;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Row model for one configuration record, identified by SeqNum. A SeqNum of 0 marks an
    /// instance not yet inserted, and this decides Save's path, IsInsert and Equals.
    /// </summary>
    public class CreditCardConf : AbstractModel
    {
        /// <summary>
        /// Logs exceptions caught by Save, Refresh, both Get overloads and Delete; List and
        /// IsDuplicate catch exceptions without logging them.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CreditCardConf).FullName);

        /// <summary>
        /// Table name, also returned by ToString and DefaultFriendlyName. The SQL text below writes
        /// table and column names literally, so a rename must change them there as well.
        /// </summary>
        public static readonly string TABLE = "CreditCardConf";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CardPrefix = "CardPrefix";
        public static readonly string CN_RecpSeq = "RecpSeq";
        public static readonly string CN_DefaultStore = "DefaultStore";
        public static readonly string CN_MerchantCode = "MerchantCode";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Parameter sizes for the VarChar columns; CardPrefix and MerchantCode are sent with these
		/// sizes in both the INSERT and the UPDATE.
		/// </summary>
		public static readonly int CARDPREFIX_SIZE = 4;
		public static readonly int MERCHANTCODE_SIZE = 4;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Cached values as last loaded, copied or saved. Save's UPDATE includes a column only when
        /// its property differs from the field cached here, and ResetFromCached copies these back.
        /// The defaults describe a new record: SeqNum 0, empty strings, and a null store and null
        /// dates.
        /// </summary>
        private int _seqNum = 0;
        private string _cardPrefix = "";
        private byte _recpSeq = 0;
        private int? _defaultStore = (int?)null;
        private string _merchantCode = "";
        private string _insertedBy = "";
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;

        /// <summary>
        /// Starts a blank, unsaved instance whose properties take the field defaults, so SeqNum is
        /// 0 and Save will insert. Only this constructor calls AddOnInit with true; the other
        /// constructors run it through this() and then call AddOnInit(false) after loading data,
        /// the copy constructor only for a non-null source.
        /// </summary>
        public CreditCardConf()
        {
            SeqNum = _seqNum;
            CardPrefix = _cardPrefix;
            RecpSeq = _recpSeq;
            DefaultStore = _defaultStore;
            MerchantCode = _merchantCode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another instance into both the properties and the cache, so the copied values
        /// don't count as changes. With clearPrimaryKey true, the default, SeqNum stays 0 and Save
        /// inserts CardPrefix, RecpSeq, DefaultStore and MerchantCode as a new row; the audit
        /// fields are copied but are not part of the INSERT. A null source leaves a blank instance.
        /// </summary>
        public CreditCardConf(CreditCardConf creditcardconf, bool clearPrimaryKey = true) : this()
        {
            if (creditcardconf != null)
            {
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = creditcardconf.SeqNum;
                }
                CardPrefix = _cardPrefix = creditcardconf.CardPrefix;
                RecpSeq = _recpSeq = creditcardconf.RecpSeq;
                DefaultStore = _defaultStore = creditcardconf.DefaultStore;
                MerchantCode = _merchantCode = creditcardconf.MerchantCode;
                InsertedBy = _insertedBy = creditcardconf.InsertedBy;
                InsertedDateTime = _insertedDateTime = creditcardconf.InsertedDateTime;
                LastChangedBy = _lastChangedBy = creditcardconf.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = creditcardconf.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row, which must come from a query with
        /// BASE_QUERY's column list; the caller has already called Read.
        /// </summary>
        internal CreditCardConf(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by ordinal, so indexes 0 to 8 must match the SELECT list in BASE_QUERY,
        /// and reordering that list means changing these indexes. Each value goes into both the
        /// property and the cache, which is why a freshly loaded or refreshed object has no pending
        /// changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            CardPrefix = _cardPrefix = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            RecpSeq = _recpSeq = rs.GetByte(2);
            DefaultStore = _defaultStore = SqlHelper.GetNullableInt(rs, 3);
            MerchantCode = _merchantCode = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies every value except SeqNum into the properties only and leaves the cache
        /// untouched, so the merged editable values show up as changes on the next Save of this
        /// record. The merged LastChangedDateTime is also the value Save's WHERE clause matches on.
        /// AddOnInit(false) runs even when the source is null.
        /// </summary>
        public void Merge(CreditCardConf creditcardconf)
        {
            if (creditcardconf != null)
            {
                CardPrefix = creditcardconf.CardPrefix;
                RecpSeq = creditcardconf.RecpSeq;
                DefaultStore = creditcardconf.DefaultStore;
                MerchantCode = creditcardconf.MerchantCode;
                InsertedBy = creditcardconf.InsertedBy;
                InsertedDateTime = creditcardconf.InsertedDateTime;
                LastChangedBy = creditcardconf.LastChangedBy;
                LastChangedDateTime = creditcardconf.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Key column with an internal setter. Within this class it is set from the database, from
        /// the insert identity, and back to 0 by a successful Delete.
        /// </summary>
        public int SeqNum {
            get;
            internal set;
        }

        public string CardPrefix {
            get;
            set;
        }

        public byte RecpSeq {
            get;
            set;
        }

        public int? DefaultStore {
            get;
            set;
        }

        public string MerchantCode {
            get;
            set;
        }

        /// <summary>
        /// Audit columns, which Save's INSERT and UPDATE never write. The Refresh that follows a
        /// successful save reloads whatever the row holds.
        /// </summary>
        public string InsertedBy {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime {
            get;
            internal set;
        }

        public string LastChangedBy {
            get;
            internal set;
        }

        /// <summary>
        /// Also the concurrency check: Save's UPDATE matches the row only while the stored value
        /// still equals this one.
        /// </summary>
        public DateTime? LastChangedDateTime {
            get;
            internal set;
        }              

        /// <summary>
        /// SeqNum 0 is the only not-stored marker, and a successful Delete sets it back to 0.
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
        /// An unsaved instance reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return CreditCardConf.TABLE;
            }
        }

        /// <summary>
        /// Runs PreSave, optional validation, the SQL and then PostSave, all sharing one
        /// OperationResponseList; any error recorded before the SQL step skips both the SQL and
        /// PostSave. Exceptions are logged and added to the response instead of thrown, so callers
        /// must inspect the returned list.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Pre-Save Validation/Manipulation
                        PreSave(operationResponse, skipValidation);

                        // Instance Validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Update Operation
                        if (!operationResponse.IsError)
                        {
                            // isFirst decides whether a comma goes before the next assignment, and
                            // updatePerformed records whether any column changed.
                            bool isFirst = true;
                            bool updatePerformed = false;

                             // Only the four editable columns can appear here. For example, with
                             // RecpSeq and MerchantCode changed the text becomes UPDATE
                             // [dbo].[CreditCardConf] SET
                             // [RecpSeq]=@RecpSeq,[MerchantCode]=@MerchantCode WHERE
                             // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                             cmd.CommandText = "UPDATE [dbo].[CreditCardConf] SET ";
                            // C# string inequality compares values, so assigning the same text
                            // again is not treated as a change.
                            if (CardPrefix != _cardPrefix)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[CardPrefix]=@CardPrefix";
                                SqlHelper.AddWithValue(cmd, "@CardPrefix", SqlDbType.VarChar, CARDPREFIX_SIZE, AbstractBaseModel.EvalSqlString(false, true, CardPrefix));
                                updatePerformed = true;
                                isFirst = false;
                            }
                            if (RecpSeq != _recpSeq)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[RecpSeq]=@RecpSeq";
                                SqlHelper.AddWithValue(cmd, "@RecpSeq", RecpSeq);
                                updatePerformed = true;
                                isFirst = false;
                            }
                            // Nullable comparison: null against 5 differs and null against null
                            // does not, so clearing the store counts as a change.
                            if (DefaultStore != _defaultStore)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[DefaultStore]=@DefaultStore";
                                SqlHelper.AddWithValue(cmd, "@DefaultStore", DefaultStore);
                                updatePerformed = true;
                                isFirst = false;
                            }
                            if (MerchantCode != _merchantCode)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[MerchantCode]=@MerchantCode";
                                SqlHelper.AddWithValue(cmd, "@MerchantCode", SqlDbType.VarChar, MERCHANTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, MerchantCode));
                                updatePerformed = true;
                                isFirst = false;
                            }
                            // The WHERE clause is appended even when nothing changed; whether the
                            // command runs is decided later by updatePerformed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Optimistic concurrency: the row must still hold the
                            // LastChangedDateTime this object carries. A null needs IS NULL
                            // because =NULL never matches in SQL. If the row's timestamp has
                            // changed since this object read it, the UPDATE matches zero rows.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } 
                            else 
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed columns, no SQL runs, no Save result is added and
                            // the object is not refreshed, yet PostSave still runs.
                            if (updatePerformed)
                            {
                                var result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationResponse.AddResult("Save", result);
                                // Refresh reloads the row into the cache and the audit fields, so
                                // the next Save compares against the saved state and matches on
                                // the new LastChangedDateTime.
                                if (!result.IsError)
                                {
                                    // Refresh local copy of object if the operation was successful
                                    Refresh();
                                }
                            }
                            // Post Save Process
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else 
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Pre-Save Validation/Manipulation
                        PreSave(operationResponse, skipValidation);

                        // Instance Validation
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponse.IsError)
                        {
                             // The INSERT writes only the four editable columns; SeqNum comes from
                             // the identity, and the audit columns are not given here.
                             cmd.CommandText = "INSERT INTO [dbo].[CreditCardConf] ([CardPrefix],[RecpSeq],[DefaultStore],[MerchantCode]) VALUES (@CardPrefix,@RecpSeq,@DefaultStore,@MerchantCode)";
                            SqlHelper.AddWithValue(cmd, "@CardPrefix", SqlDbType.VarChar, CARDPREFIX_SIZE, AbstractBaseModel.EvalSqlString(false, true, CardPrefix));
                            SqlHelper.AddWithValue(cmd, "@RecpSeq", RecpSeq);
                            SqlHelper.AddWithValue(cmd, "@DefaultStore", DefaultStore);
                            SqlHelper.AddWithValue(cmd, "@MerchantCode", SqlDbType.VarChar, MERCHANTCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, MerchantCode));

                            var result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationResponse.AddResult("Save", result);
                            // SeqNum must be assigned before Refresh, which selects by SeqNum.
                            // Refresh also fills the cache, so the object now counts as stored and
                            // later Saves take the update path.
                            if (!result.IsError)
                            {
                                // Assign identity id back to this object if no error is found
                                SeqNum = result.Identity;

									// Refresh local copy of object if the operation was successful
									Refresh();
                            }
                            // Post Save Process
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                LOG.Error(exc);
                // operationResponse is still null when the exception came before either branch
                // created it, for instance while obtaining the command, so one is built here to
                // record the exception.
                if (operationResponse == null)
                {
                    operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponse.AddResult("Save", exc);
            }

            return operationResponse;
        }

        /// <summary>
        /// Reloads this row by SeqNum into both the properties and the cache, discarding unsaved
        /// edits. It returns false when no row has this SeqNum, which leaves the object as it was,
        /// or when an exception is caught and logged.
        /// </summary>
        public override bool Refresh()
        {
            bool retVal = false;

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
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query fails; only a failure is
        /// logged.
        /// </summary>
        public static CreditCardConf Get(int SeqNum)
        {
            CreditCardConf creditcardconf = null;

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
                            creditcardconf = new CreditCardConf(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                creditcardconf = null;
            }

            return creditcardconf;
        }

        /// <summary>
        /// Loads the rows whose SeqNum is in the list, in whatever order the database returns them,
        /// since BASE_QUERY has no ORDER BY. Keys without a row are simply absent. A failure is
        /// logged and yields an empty list, so an empty result does not prove the keys are missing.
        /// </summary>
        public static List<CreditCardConf> Get(List<int> SeqNum)
        {
            List<CreditCardConf> creditcardconfs = new List<CreditCardConf>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            creditcardconfs.Add(new CreditCardConf(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                creditcardconfs = new List<CreditCardConf>();
            }

            return creditcardconfs;
        }


        /// <summary>
        /// The column order here sets the ordinals that Init reads. The trailing space lets callers
        /// append WHERE directly. WITH(NOLOCK) reads without shared locks, so results can include
        /// uncommitted changes from other transactions.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CreditCardConf].[SeqNum],[CreditCardConf].[CardPrefix],[CreditCardConf].[RecpSeq],[CreditCardConf].[DefaultStore],[CreditCardConf].[MerchantCode],[CreditCardConf].[InsertedBy],[CreditCardConf].[InsertedDateTime],[CreditCardConf].[LastChangedBy],[CreditCardConf].[LastChangedDateTime] FROM [dbo].[CreditCardConf] WITH(NOLOCK) ";

        /// <summary>
        /// Drops edits by copying the cache back into every property, including SeqNum and the
        /// audit fields, without touching the database. After a Merge, this undoes the merged
        /// values.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            CardPrefix = _cardPrefix;
            RecpSeq = _recpSeq;
            DefaultStore = _defaultStore;
            MerchantCode = _merchantCode;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates unless skipped, deletes by SeqNum, then runs PostDelete whether or not the
        /// delete reported an error. On success it clears the key and audit fields in both copies
        /// but keeps the four editable values, so a later Save inserts them as a new row.
        /// Exceptions are logged and recorded in the response rather than thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Instance Validation
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Only continue if no validation errors found
                    if (!operationResponse.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CreditCardConf] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        var result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationResponse.AddResult("Delete", result);

                        // Post-Delete Process
                        PostDelete(operationResponse);

                        // Cleanup object (if appropriate)
                        if (!result.IsError)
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
            catch (Exception exc)
            {
                LOG.Error(exc);
                operationResponse.AddResult("Delete", exc);
            }

            return operationResponse;
        }

        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Equality is by SeqNum alone, so two unsaved instances, both 0, are equal whatever their
        /// other values, and an object equals a separately loaded copy of the same row.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                    obj is CreditCardConf &&
                    ((CreditCardConf)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Consistent with Equals. The hash changes when Save assigns SeqNum or Delete resets it,
        /// so an instance placed in a hash-based collection before either step is then looked up
        /// under the wrong hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns a new validator bound to this instance on every call; Save and Delete each
        /// validate with it for the operation they run.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            return new Zenlavo.Model.Validation.Common.CreditCardConfValidator(this);
        }       

        /// <summary>
        /// Counts rows with this prefix and store, other than the row keyed seqNum (0, the default,
        /// leaves none out). Any exception makes the result false, so a failed check reads the
        /// same as no duplicate. A row whose DefaultStore is NULL never matches, because NULL
        /// equality is not true in SQL.
        /// </summary>
        public static bool IsDuplicate(string prefix, int store, int seqNum = 0)
        {
            bool isDuplicate;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = $@"SELECT COUNT(*) FROM [dbo].[CreditCardConf] WITH(NOLOCK) 
                                  WHERE [CardPrefix]=@CardPrefix AND [DefaultStore]=@DefaultStore AND [SeqNum]<>@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@CardPrefix", prefix);
                    SqlHelper.AddWithValue(cmd, "@DefaultStore", store);
                    SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);

                    isDuplicate = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
                }
            }
            catch (Exception)
            {
                isDuplicate = false;
            }
            return isDuplicate;
        }

        /// <summary>
        /// Returns every row in the order the database returns them. Any exception is swallowed
        /// without logging and yields an empty list, so an empty result can mean either no rows or
        /// a failed query.
        /// </summary>
        public static List<CreditCardConf> List()
        {
            List<CreditCardConf> creditcardconfs = new List<CreditCardConf>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY;
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            creditcardconfs.Add(new CreditCardConf(dr));
                        }
                    }
                }
            }
            catch (Exception)
            {
                creditcardconfs = new List<CreditCardConf>();
            }
            return creditcardconfs;
        }
    }
}
