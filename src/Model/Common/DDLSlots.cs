using System;
using System.Web;
using System.Data;
using System.Web.SessionState;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;
using System.Web.Security;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    ///  This code was generated a tool and is subject to re-generation.  If modifications need to be
    ///  made to this code, please create and/or modify the code in 
    ///  [ClassName]Extension.cs
    /// </summary>
    public class DDLSlots : AbstractModel
    {
        #region Member Data

        /// <summary>
        /// One logger is shared by every instance; errors caught in Save, Refresh, Get and Delete
        /// are written here instead of being thrown to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(DDLSlots).FullName);

        /// <summary>
        /// The table name associated with this database model
        /// </summary>
        public static readonly string TABLE = "DDLSlots";
        /// <summary>
        /// SeqNum is the primary key column.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column names are exposed as constants so callers can build their own queries without
        /// repeating the literal names.
        /// </summary>
        public static readonly string CN_RXE_DisplaySeqNum = "RXE_DisplaySeqNum";
        /// <summary>
        /// SlotName must allow for NULL values.
        /// </summary>
        public static readonly string CN_SlotName = "SlotName";
        public static readonly string CN_CCA = "CCA";
        public static readonly string CN_DisplayID = "DisplayID";
        public static readonly string CN_SlotID = "SlotID";
        /// <summary>
        /// InsertedBy must allow for NULL values.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// LastChangedBy must allow for NULL values.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The corresponding length of the 'SlotName' which allows nulls.
        /// </summary>
        public static readonly int SLOTNAME_SIZE = 50; // SlotName

        /// <summary>
        /// Matches the VARCHAR(100) width of InsertedBy; values are read back from the database and
        /// are never written by this class.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100; // InsertedBy

        public static readonly int LASTCHANGEDBY_SIZE = 100; // LastChangedBy

        /// <summary>
        /// Column order here fixes the ordinals read in Init (0 = SeqNum through 9 =
        /// LastChangedDateTime), so adding or reordering a column means changing both. WITH(NOLOCK)
        /// lets reads proceed without waiting on other sessions' locks. The trailing space lets
        /// callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [DDLSlots].[SeqNum],[DDLSlots].[RXE_DisplaySeqNum],[DDLSlots].[SlotName],[DDLSlots].[CCA],[DDLSlots].[DisplayID],[DDLSlots].[SlotID],[DDLSlots].[InsertedBy],[DDLSlots].[InsertedDateTime],[DDLSlots].[LastChangedBy],[DDLSlots].[LastChangedDateTime] FROM [dbo].[DDLSlots] WITH(NOLOCK) ";

        /// <summary>
        /// These fields hold the values as last loaded or saved. Save compares the public
        /// properties against them to decide which columns go into the UPDATE, and ResetFromCached
        /// copies them back.
        /// </summary>
        private int _seqNum;
        private int _rXE_DisplaySeqNum;
        private string _slotName;
        private int _cCA;
        private int _displayID;
        private int _slotID;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        /// <summary>
        /// A new record has SeqNum 0, which ExistsInDatabase treats as "not yet inserted", so the
        /// first Save issues an INSERT. Both the property and its cached copy are set so that
        /// nothing starts out marked as changed.
        /// </summary>
        public DDLSlots() : base()
        {
            SeqNum = _seqNum = 0;
            RXE_DisplaySeqNum = _rXE_DisplaySeqNum = 0;
            SlotName = _slotName = "";
            CCA = _cCA = 0;
            DisplayID = _displayID = 0;
            SlotID = _slotID = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            
            AddOnInit(true);
        }
  
        /// <summary>
        /// Create a new database object that is a clone of the specified object.
        /// </summary>
        /// <param name="ddlslots">the DDLSlots to clone
        /// </param>
        public DDLSlots(DDLSlots ddlslots, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips AddOnInit(false),
            // so the new object behaves as a fresh record.
            if (ddlslots != null)
            {
                // By default the key stays 0, so saving the copy inserts a new row rather than
                // updating the source's row. Pass false to keep the key and treat the copy as the
                // same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ddlslots.SeqNum;
                }
                // Cached fields are set together with the properties, so the copy starts with no
                // pending changes, even where the source had unsaved edits.
                RXE_DisplaySeqNum = _rXE_DisplaySeqNum = ddlslots.RXE_DisplaySeqNum;
                SlotName = _slotName = ddlslots.SlotName;
                CCA = _cCA = ddlslots.CCA;
                DisplayID = _displayID = ddlslots.DisplayID;
                SlotID = _slotID = ddlslots.SlotID;
                InsertedBy = _insertedBy = ddlslots.InsertedBy;
                InsertedDateTime = _insertedDateTime = ddlslots.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ddlslots.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ddlslots.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Internal object creation support function that will initialize this object from the
        /// supplied SQL-RESULT-SET value.  Internal use only.
        /// </summary>
        /// <param name="rs">the SQL value to get DDLSlots data from.
        /// </param>
        internal DDLSlots(SqlDataReader rs) : this()
        {
            // Init fills both properties and cached fields from the current reader row. The caller
            // must already have called Read() and positioned the reader on that row.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Function that will initialize this object from the
        /// supplied SQL-RESULT-SET value. 
        /// </summary>
        /// <param name="rs">the SQL value to get DDLSlots data from.
        /// </param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals follow the column order of BASE_QUERY. GetInt32 throws on a NULL
            // column, so this method relies on the queried integer values not being NULL at these
            // positions; the nullable string columns are read with GetString(i, "").
            SeqNum = _seqNum = rs.GetInt32(0);
            RXE_DisplaySeqNum = _rXE_DisplaySeqNum = rs.GetInt32(1);
            // A NULL SlotName in the row is loaded as an empty string, matching the constructor
            // default.
            SlotName = _slotName = Utilities.EvalStringIgnoreTab(rs.GetString(2, ""));
            CCA = _cCA = rs.GetInt32(3);
            DisplayID = _displayID = rs.GetInt32(4);
            SlotID = _slotID = rs.GetInt32(5);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6, ""));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8, ""));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
        }

        /// <summary>
        /// Copies data from ddlslots into 'this'.
        /// </summary>
        /// <param name="ddlslots">The DDLSlots object to copy data from.
        /// </param>
        public void Merge(DDLSlots ddlslots)
        {
            // Only the properties are copied; the cached fields keep their loaded values, so
            // whatever differs from them is written by the next Save. SeqNum is not copied, so
            // this record keeps its own identity. A null argument copies nothing, but
            // AddOnInit(false) still runs.
            if (ddlslots != null)
            {
                RXE_DisplaySeqNum = ddlslots.RXE_DisplaySeqNum;
                SlotName = ddlslots.SlotName;
                CCA = ddlslots.CCA;
                DisplayID = ddlslots.DisplayID;
                SlotID = ddlslots.SlotID;
                InsertedBy = ddlslots.InsertedBy;
                InsertedDateTime = ddlslots.InsertedDateTime;
                LastChangedBy = ddlslots.LastChangedBy;
                LastChangedDateTime = ddlslots.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum and the audit properties have internal setters. Outside this assembly they change
        /// only through loading, Save and Delete.
        /// </summary>
        public int SeqNum { get; internal set; } // INT
        public int RXE_DisplaySeqNum { get; set; } // INT
        public string SlotName { get; set; } // VARCHAR[50]
        public int CCA { get; set; } // INT
        public int DisplayID { get; set; } // INT
        public int SlotID { get; set; } // INT
        public string InsertedBy { get; internal set; } // VARCHAR[100]
        public DateTime? InsertedDateTime { get; internal set; } // DATETIME
        public string LastChangedBy { get; internal set; } // VARCHAR[100]
        public DateTime? LastChangedDateTime { get; internal set; } // DATETIME

        /// <summary>
        /// Returns 'true' if this object currently exists in the database.  If 'False' is returned then
        /// calling 'Save()' will issue an SQL "INSERT" statement, else it will issue an 'UPDATE' 'SQL statement.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // 0 is the "not saved" marker: it is set by the constructors and by a successful
            // Delete, and it is replaced by the identity after an INSERT.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Convenience method for detecting that a model is an insert vs. an update.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Returns a friendly identity shortname that can be used for the identity of a display ojbect.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Builds the identity text from the key alone, for example "42"; an unsaved record
                // gives "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns a 'friendly' name for the specific database object type.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }


        /// <summary>
        /// If a DDLSlots is new then this function behaves as 'Insert' otherwise
        /// it performs an update.  This function is executed over the next thread value from the DbLogon queue
        /// which means that there is a slight chance that this method could throw an exception.  This exception is logged.
        /// Check for SqlError on the return value.
        /// </summary>
        /// <param name="skipValidation">[parameter denotes whether or not
        /// 'save' behavior is UI like, that is providing warnings back to the user, as it is here.</param>
        /// <returns>a list of OperationResponses that will indicate important side-effects or errors.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until the insert-or-update branch is chosen, so the catch block builds a
            // list itself if the failure came earlier.
            OperationResponseList responses = null; // OperationResponseList is a LIST of what happened, not just Response for one thing.
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                // ok, create an SQL connection and command to execute the update or insert
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // True only when at least one writable column differs from its cached value.
                    // With no difference, no UPDATE is sent, no refresh is done, and PostSave
                    // still runs.
                    bool localChange;

                    // check to see if we are doing an insert or update
                    if (ExistsInDatabase)
                    {
                        responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // call any pre-save behavior
                        PreSave(responses, skipValidation);

                        // validate the DDLSlots for all fields - if not just saving locally
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Validation or PreSave errors stop the write completely, and PostSave is
                        // not called in that case.
                        if (!responses.IsError)
                        {
                            // perform the SQL UPDATE
                            bool isFirst = true;

                            localChange = false;

                            cmd.CommandText = "UPDATE [dbo].[DDLSlots] SET ";

                            // Only changed columns are added to the SET list, so columns that
                            // another session changed and this object did not touch are left
                            // alone. Example: if only CCA and SlotID changed, the text becomes
                            // "SET [CCA]=@CCA,[SlotID]=@SlotID".
                            if (RXE_DisplaySeqNum != _rXE_DisplaySeqNum)
                            {
                                // The comma goes before every column except the first. Without it,
                                // two changed columns would produce invalid SQL.
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[RXE_DisplaySeqNum]=@RXE_DisplaySeqNum";
                                cmd.AddWithValue("@RXE_DisplaySeqNum", RXE_DisplaySeqNum);
                                localChange = true;
                                isFirst = false;
                            }

                            // Strings are compared by value with the string operator, so
                            // reassigning the same text does not count as a change.
                            if (SlotName != _slotName)
                            {
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[SlotName]=@SlotName";
                                // The parameter is typed as VarChar(50) to match the column. The
                                // value first passes through EvalSqlString with the same arguments
                                // the INSERT uses, so both paths store the text the same way.
                                cmd.AddWithValue("@SlotName", SqlDbType.VarChar, 50, EvalSqlString(false, true, SlotName));
                                localChange = true;
                                isFirst = false;
                            }

                            if (CCA != _cCA)
                            {
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[CCA]=@CCA";
                                cmd.AddWithValue("@CCA", CCA);
                                localChange = true;
                                isFirst = false;
                            }

                            if (DisplayID != _displayID)
                            {
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[DisplayID]=@DisplayID";
                                cmd.AddWithValue("@DisplayID", DisplayID);
                                localChange = true;
                                isFirst = false;
                            }

                            if (SlotID != _slotID)
                            {
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[SlotID]=@SlotID";
                                cmd.AddWithValue("@SlotID", SlotID);
                                localChange = true;
                                isFirst = false;
                            }

                            // The leading space separates the WHERE from the SET list, and the
                            // trailing space separates it from the "AND" added next.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue("@SeqNum", SeqNum);

                            // This is the concurrency guard: the row must still carry the
                            // LastChangedDateTime this object has. If another session has changed
                            // it, no row matches and nothing is updated. A NULL column has to be
                            // tested with IS NULL, because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (localChange)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responses.AddResult("Save", sqlResponse);

                                // refresh if this was a good update
                                if (!sqlResponse.IsError)
                                {
                                    // The row is re-read so the audit columns and the cached
                                    // values reflect the saved state. This also means the next
                                    // Save compares against, and guards on, the new
                                    // LastChangedDateTime.
                                    Refresh();
                                }
                            }

                            // ok, lets call any post-save behavior
                            PostSave(responses, skipValidation);
                        }
                    }
                    else
                    {
                        responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // call any pre-save behavior
                        PreSave(responses, skipValidation);

                        // validate the DDLSlots for all fields - if not just saving locally
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // perform the SQL INSERT
                            cmd.CommandText = "INSERT INTO [dbo].[DDLSlots] ([RXE_DisplaySeqNum],[SlotName],[CCA],[DisplayID],[SlotID]) VALUES (@RXE_DisplaySeqNum,@SlotName,@CCA,@DisplayID,@SlotID)";
                            cmd.AddWithValue("@RXE_DisplaySeqNum", RXE_DisplaySeqNum);
                            cmd.AddWithValue("@SlotName", SqlDbType.VarChar, 50, EvalSqlString(false, true, SlotName));
                            cmd.AddWithValue("@CCA", CCA);
                            cmd.AddWithValue("@DisplayID", DisplayID);
                            cmd.AddWithValue("@SlotID", SlotID);

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responses.AddResult("Save", sqlResponse);
                            
                            // set the model identity and refresh
                            if (!sqlResponse.IsError)
                            {
                                // The identity has to be assigned before Refresh, because Refresh
                                // looks the row up by SeqNum.
                                SeqNum = sqlResponse.Identity;
                                Refresh();
                            }

                            // ok, lets call any post-save behavior
                            PostSave(responses, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (responses == null)
                {
                    // When the failure happened before the branch was taken, the operation is
                    // inferred from the current key. Callers always get a non-null list that
                    // carries the exception.
                    responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                responses.AddResult("Save", ex);
            }

            return responses;
        }

        /// <summary>
        /// Causes the caller to refresh itself from the database.
        /// </summary>
        /// <returns>true if the object could re-load itself from the database, false if the object no longer exists on the database.</returns>
        public override bool Refresh()
        {
            // Returns false both when no row matches and when the query throws. Either way the
            // object keeps its current values.
            bool refreshed = false;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // customize our base query
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    // Only the first row is read; SeqNum is the primary key, so at most one row
                    // can match.
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                refreshed = false;
            }

            return refreshed;
        }

        /// <summary>
        /// Returns a DDLSlots object 'given' a seqNum
        /// </summary>
        /// <param name="seqNum">the seqNum to retrieve a record for.</param>
        /// <returns>a valid DDLSlots object, or null if not found, or an internal exception occured - one or more parameters are out-of-range.
        /// </returns>
        public static DDLSlots Get(int SeqNum)
        {
            // Returns null both for "no such row" and for any exception; the exception is only
            // logged.
            DDLSlots model = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // customize our base query
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            model = new DDLSlots(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                model = null;
            }

            return model;
        }


        /// <summary>
        /// Returns a List<DDLSlots> object 'given' a list of SeqNums.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns>a valid List<DDLSlots> object which may be empty.
        /// </returns>
        public static List<DDLSlots> Get(List<int> SeqNum)
        {
            // The list is recreated in the catch block, so a failure part-way through the reader
            // returns an empty list rather than a partial one.
            List<DDLSlots> list = new List<DDLSlots>();

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // customize our base query
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    // The helper appends the IN clause on [SeqNum] after "WHERE " and adds
                    // parameters prefixed "@Param". Rows come back in whatever order the database
                    // returns them, not in the order of the input list.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new DDLSlots(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<DDLSlots>();
            }

            return list;
        }

        /// <summary>
        /// Causes this DDLSlots object to reset all changes made to it.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, the key included, to the values cached at the last load or
            // save, so Save afterwards finds nothing to write.
            this.SeqNum = this._seqNum;
            this.RXE_DisplaySeqNum = this._rXE_DisplaySeqNum;
            this.SlotName = this._slotName;
            this.CCA = this._cCA;
            this.DisplayID = this._displayID;
            this.SlotID = this._slotID;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the record that has the specified SeqNum. If the record does not exist, then we silently fail.
        /// </summary>
        /// <param name="skipValidation">[parameter denotes whether or not
        /// 'delete' behavior is UI like, that is providing warnings back to the user, as it is NOT here.</param>
        /// <returns>a list of OperationResponses containing the error/warning information if something fails</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response list is created up front, so the catch block can add to it
            // directly.
            OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // validate the DDLSlots for all fields - if not just saving locally
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // The DELETE matches on the key only, not on LastChangedDateTime, so there is
                    // no concurrency guard here as there is in Save.
                    if (!responses.IsError)
                    {
                        // delete the record
                        cmd.CommandText = "DELETE FROM [dbo].[DDLSlots] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", sqlResponse);

                        // PostDelete runs whether or not the DELETE reported an error.
                        PostDelete(responses);

                        // we need to reset this object back to "new" so that they can re-save
                        if (!sqlResponse.IsError)
                        {
                            // Only the key and the audit columns are reset. RXE_DisplaySeqNum,
                            // SlotName, CCA, DisplayID and SlotID keep their values, so a
                            // following Save inserts a new row with the same data.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                responses.AddResult("Delete", ex);
            }

            return responses;
        }

        /// <summary>
        /// Returns the string representation of this object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            return "DDLSlots";
        }

        /// <summary>
        /// Override of <see cref="object.Equals(object)"/> that evaluates equivalence using the primary key:
        /// Objects must have same type, and contain the same primary key values.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>True if the compared objects are equal; False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Equality uses the key alone, so two unsaved records, both with SeqNum 0, compare
            // equal.
            return ( obj == null || !(obj is DDLSlots) ) ? false : ((DDLSlots)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Override of <see cref="object.GetHashCode()"/> that has a value consistent with <see cref="#Equals(object)"/>.
        /// </summary>
        /// <returns>Object hash code.</returns>
        public override int GetHashCode()
        {
            // This hash is derived from SeqNum, which changes on insert and delete. An instance
            // held in a hashed collection while it is saved or deleted will no longer be found
            // there.
            return SeqNum.GetHashCode();
        }
    }
}
