/*
 * Maps one row of the [dbo].[EC_PostDataWS] table to an object and back, with load, save, delete
 * and lookup by SeqNum. Every column value is held twice: in the public property and in a private
 * underscore field that keeps the value as last read, copied or saved. Save compares the two so
 * that an UPDATE sends only the editable columns that changed, guarded by LastChangedDateTime, or
 * it sends an INSERT when SeqNum is 0. It then calls Refresh so both copies match the stored row
 * again. ResetFromCached copies the fields back over the properties, while Merge changes only the
 * properties, so merged values count as edits.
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
    public class EC_PostDataWS : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_PostDataWS).FullName);
        /// <summary>
        /// These are table and column names exposed as constants; the SQL text in this class spells
        /// the names out and does not read them.
        /// </summary>
        public static readonly string TABLE = "EC_PostDataWS";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ReceiverID = "ReceiverID";
        public static readonly string CN_RequestName = "RequestName";
        public static readonly string CN_RequestCount = "RequestCount";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These widths are passed as the VarChar parameter size when ReceiverID and RequestName
        /// are sent to the database.
        /// </summary>
        public static readonly int RECEIVERID_SIZE = 15;
        public static readonly int REQUESTNAME_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These are cached copies of the column values as last loaded, copied or saved. Save
        /// compares each editable property with its field to choose the UPDATE columns, and
        /// ResetFromCached restores the properties from them.
        /// </summary>
        private int _seqNum;
        private string _receiverID;
        private string _requestName;
        private int _requestCount;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// The column order here fixes the ordinals Init reads (0 SeqNum through 7
        /// LastChangedDateTime), so a column added or moved must be matched there. WITH(NOLOCK)
        /// reads without shared locks, so rows another transaction has not committed can be
        /// returned. The trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [EC_PostDataWS].[SeqNum],[EC_PostDataWS].[ReceiverID],[EC_PostDataWS].[RequestName],[EC_PostDataWS].[RequestCount],[EC_PostDataWS].[InsertedBy],[EC_PostDataWS].[InsertedDateTime],[EC_PostDataWS].[LastChangedBy],[EC_PostDataWS].[LastChangedDateTime] FROM [dbo].[EC_PostDataWS] WITH(NOLOCK) ";

        /// <summary>
        /// Every instance starts as unsaved: SeqNum 0 makes ExistsInDatabase false, so the first
        /// Save inserts.
        /// </summary>
        public EC_PostDataWS() 
            : base() 
        {
            SeqNum = _seqNum = 0;
            ReceiverID = _receiverID = "";
            RequestName = _requestName = "";
            RequestCount = _requestCount = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column from another instance into both the properties and the cached
        /// fields. With clearPrimaryKey left true, SeqNum stays 0, so saving the copy inserts a new
        /// row. With false, the copy points at the same row and, since its cached values are equal,
        /// Save sends no UPDATE until a property changes. A null source leaves the defaults.
        /// </summary>
        public EC_PostDataWS(EC_PostDataWS ec_postdataws, bool clearPrimaryKey = true) 
            : this() 
        {
            if (ec_postdataws != null) 
            {
                if (!clearPrimaryKey) 
                    SeqNum = _seqNum = ec_postdataws.SeqNum;
                ReceiverID = _receiverID = ec_postdataws.ReceiverID;
                RequestName = _requestName = ec_postdataws.RequestName;
                RequestCount = _requestCount = ec_postdataws.RequestCount;
                InsertedBy = _insertedBy = ec_postdataws.InsertedBy;
                InsertedDateTime = _insertedDateTime = ec_postdataws.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ec_postdataws.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ec_postdataws.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the reader's current row. The caller must already have called
        /// Read and selected the columns in BASE_QUERY order.
        /// </summary>
        internal EC_PostDataWS(SqlDataReader rs) 
            : this() 
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Sets each property and its cached field from the reader by ordinal, so after this call
        /// the object has no pending edits. String columns pass through
        /// Utilities.EvalStringIgnoreTab, and the two dates go through SqlHelper.GetNullableDate,
        /// which allows null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ReceiverID = _receiverID = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            RequestName = _requestName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            RequestCount = _requestCount = rs.GetInt32(3);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Copies every column except SeqNum into the properties only, leaving the cached fields as
        /// they were. A later Save on an existing row therefore writes whichever of ReceiverID,
        /// RequestName and RequestCount now differ. AddOnInit(false) runs even when the source is
        /// null.
        /// </summary>
        public void Merge(EC_PostDataWS ec_postdataws) {
            if (ec_postdataws != null) {
                ReceiverID = ec_postdataws.ReceiverID;
                RequestName = ec_postdataws.RequestName;
                RequestCount = ec_postdataws.RequestCount;
                InsertedBy = ec_postdataws.InsertedBy;
                InsertedDateTime = ec_postdataws.InsertedDateTime;
                LastChangedBy = ec_postdataws.LastChangedBy;
                LastChangedDateTime = ec_postdataws.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #region Properties
        /// <summary>
        /// SeqNum and the audit columns can be set only from inside the assembly; the three public
        /// setters are exactly the columns Save writes.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string ReceiverID { get; set; }
        public string RequestName { get; set; }
        public int RequestCount { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region AbstractBaseModel Overrides
        /// <summary>
        /// SeqNum 0 marks a row not yet inserted; Save sets SeqNum from the new identity and Delete
        /// resets it to 0.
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
                return EC_PostDataWS.TABLE;
            }
        }

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase, then runs PreSave, validation unless
        /// skipped, the SQL and finally PostSave. A validation error stops the call before any SQL
        /// and before PostSave. Failures reported by SqlHelper land in the returned list, and
        /// exceptions are logged and added to it too, so callers inspect the list instead of
        /// catching.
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
                            // first controls the comma between SET items, and passed records
                            // whether any column changed. Example: with only RequestName and
                            // RequestCount edited, the text becomes SET
                            // [RequestName]=@RequestName,[RequestCount]=@RequestCount WHERE
                            // [SeqNum]=@SeqNum AND the LastChangedDateTime test.
                            bool first = true;
                            bool passed = false;
                            command.CommandText = "UPDATE [dbo].[EC_PostDataWS] SET ";
                            if (ReceiverID != _receiverID)
                            {
                                command.CommandText += (first ? "" : ",") + "[ReceiverID]=@ReceiverID";
                                SqlHelper.AddWithValue(command, "@ReceiverID", SqlDbType.VarChar, RECEIVERID_SIZE, EvalSqlString(false, true, ReceiverID));
                                passed = true;
                                first = false;
                            }
                            if (RequestName != _requestName)
                            {
                                command.CommandText += (first ? "" : ",") + "[RequestName]=@RequestName";
                                SqlHelper.AddWithValue(command, "@RequestName", SqlDbType.VarChar, REQUESTNAME_SIZE, EvalSqlString(false, true, RequestName));
                                passed = true;
                                first = false;
                            }
                            if (RequestCount != _requestCount)
                            {
                                command.CommandText += (first ? "" : ",") + "[RequestCount]=@RequestCount";
                                SqlHelper.AddWithValue(command, "@RequestCount", RequestCount);
                                passed = true;
                                first = false;
                            }
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // This test makes the update match only while the stored
                            // LastChangedDateTime still equals the value this object holds; if the
                            // row now carries another value, no row matches. A null needs IS NULL
                            // because = never matches NULL in SQL.
                            if (!(LastChangedDateTime.HasValue)) 
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else 
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column changed, no statement runs and no Save result is
                            // added, but PostSave below still runs.
                            if (passed)
                            {
                                // Refresh reloads the row so that the cached fields take the saved
                                // values and the columns this UPDATE does not set reflect the
                                // stored row.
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
                            // Only the three editable columns are inserted. SeqNum comes back as
                            // the identity, and the remaining columns are read by the Refresh that
                            // follows.
                            command.CommandText = "INSERT INTO [dbo].[EC_PostDataWS] ([ReceiverID],[RequestName],[RequestCount]) VALUES (@ReceiverID,@RequestName,@RequestCount)";
                            SqlHelper.AddWithValue(command, "@ReceiverID", SqlDbType.VarChar, RECEIVERID_SIZE, EvalSqlString(false, true, ReceiverID));
                            SqlHelper.AddWithValue(command, "@RequestName", SqlDbType.VarChar, REQUESTNAME_SIZE, EvalSqlString(false, true, RequestName));
                            SqlHelper.AddWithValue(command, "@RequestCount", RequestCount);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            ret.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by it.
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
                // If the exception happens before ret is assigned, a list is created here
                // to carry it.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", e);
            }
            return ret;
        }

        /// <summary>
        /// Reloads this object from the row with its current SeqNum and returns true if the row is
        /// found. When no row matches (including when SeqNum is 0) or an exception occurs, it
        /// returns false and every value stays as it was, since Init runs only after a successful
        /// Read.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try 
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = EC_PostDataWS.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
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
        /// Returns the row with this SeqNum, or null when the row is absent or the query throws.
        /// The error is only logged, so a null result does not tell the two cases apart.
        /// </summary>
        public static EC_PostDataWS Get(int SeqNum)
        {
            EC_PostDataWS ret = null;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = EC_PostDataWS.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read()) 
                        {
                            ret = new EC_PostDataWS(rs);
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
        /// Loads every row whose SeqNum is in the list, in the order the database returns them; ids
        /// with no row are skipped. On any exception, rows already read are dropped and an empty
        /// list is returned.
        /// </summary>
        public static List<EC_PostDataWS> Get(List<int> SeqNum)
        {
            var ret = new List<EC_PostDataWS>();
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = EC_PostDataWS.BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause is relied on to supply the condition after the
                    // WHERE written above, along with its parameters named from @Param.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new EC_PostDataWS(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<EC_PostDataWS>();
            }
            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached fields, SeqNum included, back to the
        /// properties.
        /// </summary>
        public void ResetFromCached() 
        {
            SeqNum = _seqNum;
            ReceiverID = _receiverID;
            RequestName = _requestName;
            RequestCount = _requestCount;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row with this SeqNum after validation unless validation is skipped.
        /// PostDelete runs right after the result is recorded, whether or not the delete failed. On
        /// success, SeqNum and the audit columns are reset but ReceiverID, RequestName and
        /// RequestCount are kept, so the object counts as new and a later Save inserts them as a
        /// fresh row.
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
                        command.CommandText = "DELETE FROM [dbo].[EC_PostDataWS] WHERE [SeqNum]=@SeqNum";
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
        /// Returns only the type name, with no row values.
        /// </summary>
        public override string ToString()
        {
            return "EC_PostDataWS";
        }

        /// <summary>
        /// Equality uses SeqNum alone, so two unsaved instances (both 0) are equal. The hash also
        /// changes whenever Save or Delete changes SeqNum.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (
                obj != null
                && obj is EC_PostDataWS
                && ((EC_PostDataWS) obj).SeqNum == SeqNum
            );
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion
    }
}
