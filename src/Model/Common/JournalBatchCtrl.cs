/*
 * Maps one row of the JournalBatchCtrl table to an object and writes changes back to it. Every
 * column has a public property paired with a private cached field that holds the value as last
 * loaded. Save compares the two to build an UPDATE that sets only the changed Flag, BatchDate and
 * BatchTime, or it INSERTs when BatchNum is still zero and adopts the returned identity. After a
 * successful write, Refresh reloads the row so the properties and the cache agree again. Delete
 * returns the object to the unsaved state, and ResetFromCached throws away edits that were never
 * saved.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Utility;
using System.Data.SqlClient;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Newtonsoft.Json;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Equality, hashing and the insert-or-update choice all depend on BatchNum alone, and zero
    /// means the row has not been stored yet.
    /// </summary>
    public class JournalBatchCtrl : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

        public static readonly string TABLE = "JournalBatchCtrl";
        public static readonly string CN_BatchNum = "BatchNum";
        public static readonly string CN_Flag = "Flag";
        public static readonly string CN_BatchDate = "BatchDate";
        public static readonly string CN_BatchTime = "BatchTime";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These cached copies hold the values as last read from or written to the database. Save
        /// treats a field as changed only when its property differs from its cache, and
        /// ResetFromCached copies the cache back into the properties.
        /// </summary>
        private int _batchNum;
        private int _flag;
        private Date _batchDate;
        private Time _batchTime;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Every property and its cache start out equal, so a new object has no pending changes.
        /// BatchNum is 0, so ExistsInDatabase is false and Save will insert. AddOnInit gets true
        /// here and false in the other constructors.
        /// </summary>
        public JournalBatchCtrl()
        {
            BatchNum = _batchNum = 0;
            Flag = _flag = 0;
            BatchDate = _batchDate = null;
            BatchTime = _batchTime = null;
            InsertedBy = _insertedBy = string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// The copy is a new unsaved record by default: BatchNum stays 0, so Save inserts a new
        /// row. With clearPrimaryKey false it keeps the source's key, and Save would update that
        /// same row. The cache is filled too, so the copied values do not count as edits. With a
        /// null source the result is just the default object.
        /// </summary>
        public JournalBatchCtrl(JournalBatchCtrl journalbatchctrl, bool clearPrimaryKey = true)
            : this()
        {
            if (journalbatchctrl != null)
            {
                if (!clearPrimaryKey)
                {
                    BatchNum = _batchNum = journalbatchctrl.BatchNum;
                }
                Flag = _flag = journalbatchctrl.Flag;
                BatchDate = _batchDate = journalbatchctrl.BatchDate;
                BatchTime = _batchTime = journalbatchctrl.BatchTime;
                InsertedBy = _insertedBy = journalbatchctrl.InsertedBy;
                InsertedDateTime = _insertedDateTime = journalbatchctrl.InsertedDateTime;
                LastChangedBy = _lastChangedBy = journalbatchctrl.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = journalbatchctrl.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Expects a reader positioned on a row whose columns follow the order of BASE_QUERY.
        /// </summary>
        internal JournalBatchCtrl(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so columns 0 to 7 must stay in the same order as BASE_QUERY. Columns
        /// 2, 3, 4 and 6 use GetString, which throws on a database NULL; only 5 and 7 go through
        /// the nullable helper. Both the property and the cache are set, so nothing counts as
        /// changed after a load.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            BatchNum = _batchNum = rs.GetInt32(0);
            Flag = _flag = rs.GetInt32(1);
            BatchDate = _batchDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(2));
            BatchTime = _batchTime = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(3), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>
        /// Writes only into the properties and leaves the cache and BatchNum alone. A merged Flag,
        /// BatchDate or BatchTime that differs from the loaded row is therefore sent by the next
        /// Save. AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(JournalBatchCtrl journalbatchctrl)
        {
            if (journalbatchctrl != null)
            {
                Flag = journalbatchctrl.Flag;
                BatchDate = journalbatchctrl.BatchDate;
                BatchTime = journalbatchctrl.BatchTime;
                InsertedBy = journalbatchctrl.InsertedBy;
                InsertedDateTime = journalbatchctrl.InsertedDateTime;
                LastChangedBy = journalbatchctrl.LastChangedBy;
                LastChangedDateTime = journalbatchctrl.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /**************************************************************************************************
         * Public properties for the object being modeled
         *************************************************************************************************/

        public int BatchNum { get; internal set; }
        public static readonly int BATCHDATE_SIZE = 8;
        public static readonly int BATCHTIME_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        public int Flag { get; set; }

        public Date BatchDate { get; set; }

        public Time BatchTime { get; set; }

        /// <summary>
        /// Save never writes the audit fields. They change only through Refresh, Delete or
        /// ResetFromCached, and Save uses LastChangedDateTime to guard its UPDATE.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// See the base class comment.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                bool exists = false;
                // Stays true for any nonzero key, including one whose row has since been deleted
                // by someone else. Delete on this object resets the key to 0.
                if (BatchNum != 0)
                {
                    exists = true;
                }
                return exists;
            }
        }

        /// <summary>
        /// See the base class comment.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// See the base class comment.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return BatchNum.ToString();
            }
        }

        /// <summary>
        /// See the base class comment.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return JournalBatchCtrl.TABLE;
            }
        }

        /// <summary>
        /// Both branches follow the same order: create the response list, run PreSave, validate
        /// unless skipped, write only if there is still no error, then call PostSave. Exceptions
        /// are logged and recorded in the response instead of being thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList oResponseList = null;
            IDataValidator reportValidation = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        oResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(oResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            reportValidation = GetDataValidator();
                            oResponseList.Validation = reportValidation.Validate(ModelOperation.Update);
                        }
                        if (!oResponseList.IsError)
                        {
                            // firstField decides whether a comma goes before the next assignment.
                            // needToContinue records whether anything changed at all, because an
                            // UPDATE with an empty SET list is not valid SQL.
                            bool firstField = true;
                            bool needToContinue = false;

                            command.CommandText = "UPDATE [dbo].[JournalBatchCtrl] SET ";
                            // For example, if only Flag moved from 0 to 2, the command becomes
                            // UPDATE [dbo].[JournalBatchCtrl] SET [Flag]=@Flag WHERE
                            // [BatchNum]=@BatchNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            if (Flag != _flag)
                            {
                                command.CommandText += ((!firstField) ? "," : "") + "[Flag]=@Flag";
                                SqlHelper.AddWithValue(command, "@Flag", Flag);
                                needToContinue = true;
                                firstField = false;
                            }
                            if (BatchDate != _batchDate)
                            {
                                command.CommandText += ((!firstField) ? "," : "") + "[BatchDate]=@BatchDate";
                                SqlHelper.AddWithValue(command, "@BatchDate", BatchDate);
                                needToContinue = true;
                                firstField = false;
                            }
                            if (BatchTime != _batchTime)
                            {
                                command.CommandText += ((!firstField) ? "," : "") + "[BatchTime]=@BatchTime";
                                SqlHelper.AddWithValue(command, "@BatchTime", BatchTime);
                                needToContinue = true;
                                firstField = false;
                            }
                            // The update matches the row only if LastChangedDateTime still equals
                            // the value that was loaded. A row changed by another writer since the
                            // last read is therefore not overwritten.
                            command.CommandText += " WHERE [BatchNum]=@BatchNum ";
                            SqlHelper.AddWithValue(command, "@BatchNum", BatchNum);
                            // A NULL timestamp needs IS NULL, because NULL compared with = never
                            // matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, no SQL runs and no "Save" result is added, but
                            // PostSave is still called.
                            if (needToContinue)
                            {
                                SqlResponse oResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                oResponseList.AddResult("Save", oResponse);
                                if (!oResponse.IsError)
                                {
                                    // Reloading refreshes the cache and picks up the new
                                    // LastChangedDateTime. Without it the next Save would compare
                                    // against stale values and its timestamp guard would fail to
                                    // match.
                                    Refresh();
                                }
                            }
                            PostSave(oResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        oResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(oResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            reportValidation = GetDataValidator();
                            oResponseList.Validation = reportValidation.Validate(ModelOperation.Insert);
                        }
                        if (!oResponseList.IsError)
                        {
                            // BatchNum and the audit columns are not supplied here. The key comes
                            // back as the identity of the new row.
                            command.CommandText = "INSERT INTO [dbo].[JournalBatchCtrl] ([Flag],[BatchDate],[BatchTime]) VALUES (@Flag,@BatchDate,@BatchTime)";
                            SqlHelper.AddWithValue(command, "@Flag", Flag);
                            SqlHelper.AddWithValue(command, "@BatchDate", BatchDate);
                            SqlHelper.AddWithValue(command, "@BatchTime", BatchTime);
                            SqlResponse oResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            oResponseList.AddResult("Save", oResponse);
                            if (!oResponse.IsError)
                            {
                                // BatchNum has to be set before Refresh, because Refresh looks the
                                // row up by BatchNum.
                                BatchNum = oResponse.Identity;
                                Refresh();
                            }
                            PostSave(oResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (oResponseList == null)
                {
                    // Reached when the failure happens before a response list exists, for example
                    // while getting the command. The operation type is then chosen from
                    // ExistsInDatabase.
                    oResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                oResponseList.AddResult("Save", e);
            }
            return oResponseList;
        }

        /// <summary>
        /// Returns false when no row matches or the query throws. In both cases the object keeps
        /// its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool rVal = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [BatchNum]=@BatchNum";
                    SqlHelper.AddWithValue(command, "@BatchNum", BatchNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            rVal = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                rVal = false;
            }
            return rVal;
        }

        /// <summary>
        /// Returns a Zenlavo.Model.Common.JournalBatchCtrl.
        /// </summary>
        public static JournalBatchCtrl Get(int BatchNum)
        {
            JournalBatchCtrl rVal = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [BatchNum]=@BatchNum";
                    SqlHelper.AddWithValue(command, "@BatchNum", BatchNum);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            rVal = new JournalBatchCtrl(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                rVal = null;
            }
            return rVal;
        }

        /// <summary>
        /// Returns a list of Zenlavo.Model.Common.JournalBatchCtrl.
        /// </summary>
        public static List<JournalBatchCtrl> Get(List<int> BatchNum)
        {
            List<JournalBatchCtrl> rVal = new List<JournalBatchCtrl>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(command, "@Param", "[BatchNum]", BatchNum, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rVal.Add(new JournalBatchCtrl(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                rVal = new List<JournalBatchCtrl>();
            }
            return rVal;
        }

        /// <summary>
        /// Undoes unsaved edits, including ones made by Merge, by copying every cached value back
        /// into its property.
        /// </summary>
        public void ResetFromCached()
        {
            BatchNum = _batchNum;
            Flag = _flag;
            BatchDate = _batchDate;
            BatchTime = _batchTime;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, there is no PreDelete step. PostDelete runs whether or not the delete
        /// succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList oResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator reportValidation = null;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        reportValidation = GetDataValidator();
                        oResponseList.Validation = reportValidation.Validate(ModelOperation.Delete);
                    }
                    if (!oResponseList.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[JournalBatchCtrl] WHERE [BatchNum]=@BatchNum";
                        SqlHelper.AddWithValue(command, "@BatchNum", BatchNum);
                        SqlResponse oResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        oResponseList.AddResult("Delete", oResponse);
                        PostDelete(oResponseList);
                        if (!oResponse.IsError)
                        {
                            // Only the key and audit fields are cleared, while Flag, BatchDate and
                            // BatchTime are kept. Calling Save after a delete therefore inserts a
                            // new row with the same values and a new BatchNum.
                            BatchNum = _batchNum = 0;
                            InsertedBy = _insertedBy = string.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = string.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                oResponseList.AddResult("Delete", e);
            }
            return oResponseList;
        }

        public override string ToString()
        {
            // Returns the fixed type name, not the key; DefaultFriendlyIdentity gives the key.
            return "JournalBatchCtrl";
        }

        /// <summary>
        /// Identity is the key alone, so any two unsaved instances with BatchNum 0 are equal
        /// whatever their other fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                if (obj is JournalBatchCtrl)
                {
                    if (((JournalBatchCtrl)obj).BatchNum == BatchNum)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same key as Equals, so equal objects hash the same in sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return BatchNum.GetHashCode();
        }

        /// <summary>
        /// The base query for this object.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [JournalBatchCtrl].[BatchNum],[JournalBatchCtrl].[Flag],[JournalBatchCtrl].[BatchDate],[JournalBatchCtrl].[BatchTime],[JournalBatchCtrl].[InsertedBy],[JournalBatchCtrl].[InsertedDateTime],[JournalBatchCtrl].[LastChangedBy],[JournalBatchCtrl].[LastChangedDateTime] FROM [dbo].[JournalBatchCtrl] WITH(NOLOCK) ";
    }
}
