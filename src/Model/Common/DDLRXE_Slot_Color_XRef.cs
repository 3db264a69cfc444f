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
    public class DDLRXE_Slot_Color_XRef : AbstractModel
    {
        #region Member Data

        /// <summary>
        /// One logger is shared by every instance; errors caught in Save, Refresh, Get and Delete
        /// are written here instead of being thrown to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(DDLRXE_Slot_Color_XRef).FullName);

        /// <summary>
        /// The table name associated with this database model
        /// </summary>
        public static readonly string TABLE = "DDLRXE_Slot_Color_XRef";
        /// <summary>
        /// SeqNum is the primary key column.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// Column names are exposed as constants so callers can build their own queries without
        /// repeating the literal names.
        /// </summary>
        public static readonly string CN_RXE_SlotSeqNum = "RXE_SlotSeqNum";
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";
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
        /// Matches the VARCHAR(100) width of InsertedBy; values are read back from the database and
        /// are never written by this class.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100; // InsertedBy

        public static readonly int LASTCHANGEDBY_SIZE = 100; // LastChangedBy

        /// <summary>
        /// Column order here fixes the ordinals read in Init (0 = SeqNum through 6 =
        /// LastChangedDateTime), so adding or reordering a column means changing both. WITH(NOLOCK)
        /// lets reads proceed without waiting on other sessions' locks. The trailing space lets
        /// callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [DDLRXE_Slot_Color_XRef].[SeqNum],[DDLRXE_Slot_Color_XRef].[RXE_SlotSeqNum],[DDLRXE_Slot_Color_XRef].[ColorSeqNum],[DDLRXE_Slot_Color_XRef].[InsertedBy],[DDLRXE_Slot_Color_XRef].[InsertedDateTime],[DDLRXE_Slot_Color_XRef].[LastChangedBy],[DDLRXE_Slot_Color_XRef].[LastChangedDateTime] FROM [dbo].[DDLRXE_Slot_Color_XRef] WITH(NOLOCK) ";

        /// <summary>
        /// These fields hold the values as last loaded or saved. Save compares the public
        /// properties against them to decide which columns go into the UPDATE, and ResetFromCached
        /// copies them back.
        /// </summary>
        private int _seqNum;
        private int _rXE_SlotSeqNum;
        private int _colorSeqNum;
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
        public DDLRXE_Slot_Color_XRef() : base()
        {
            SeqNum = _seqNum = 0;
            RXE_SlotSeqNum = _rXE_SlotSeqNum = 0;
            ColorSeqNum = _colorSeqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            
            AddOnInit(true);
        }
  
        /// <summary>
        /// Create a new database object that is a clone of the specified object.
        /// </summary>
        /// <param name="ddlrxe_slot_color_xref">the DDLRXE_Slot_Color_XRef to clone
        /// </param>
        public DDLRXE_Slot_Color_XRef(DDLRXE_Slot_Color_XRef ddlrxe_slot_color_xref, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips AddOnInit(false),
            // so the new object behaves as a fresh record.
            if (ddlrxe_slot_color_xref != null)
            {
                // By default the key stays 0, so saving the copy inserts a new row rather than
                // updating the source's row. Pass false to keep the key and treat the copy as the
                // same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = ddlrxe_slot_color_xref.SeqNum;
                }
                // Cached fields are set together with the properties, so the copy starts with no
                // pending changes, even where the source had unsaved edits.
                RXE_SlotSeqNum = _rXE_SlotSeqNum = ddlrxe_slot_color_xref.RXE_SlotSeqNum;
                ColorSeqNum = _colorSeqNum = ddlrxe_slot_color_xref.ColorSeqNum;
                InsertedBy = _insertedBy = ddlrxe_slot_color_xref.InsertedBy;
                InsertedDateTime = _insertedDateTime = ddlrxe_slot_color_xref.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ddlrxe_slot_color_xref.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ddlrxe_slot_color_xref.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Internal object creation support function that will initialize this object from the
        /// supplied SQL-RESULT-SET value.  Internal use only.
        /// </summary>
        /// <param name="rs">the SQL value to get DDLRXE_Slot_Color_XRef data from.
        /// </param>
        internal DDLRXE_Slot_Color_XRef(SqlDataReader rs) : this()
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
        /// <param name="rs">the SQL value to get DDLRXE_Slot_Color_XRef data from.
        /// </param>
        private void Init(SqlDataReader rs)
        {
            // The ordinals follow the column order of BASE_QUERY. GetInt32 throws on a NULL
            // column, so this method relies on the queried integer values not being NULL at these
            // positions.
            SeqNum = _seqNum = rs.GetInt32(0);
            RXE_SlotSeqNum = _rXE_SlotSeqNum = rs.GetInt32(1);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(2);
            // InsertedBy and LastChangedBy allow NULL; a NULL value is loaded as an empty string,
            // as in a new record.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3, ""));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5, ""));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Copies data from ddlrxe_slot_color_xref into 'this'.
        /// </summary>
        /// <param name="ddlrxe_slot_color_xref">The DDLRXE_Slot_Color_XRef object to copy data from.
        /// </param>
        public void Merge(DDLRXE_Slot_Color_XRef ddlrxe_slot_color_xref)
        {
            // Only the properties are copied; the cached fields keep their loaded values, so
            // whatever differs from them is written by the next Save. SeqNum is not copied, so
            // this record keeps its own identity. A null argument copies nothing, but
            // AddOnInit(false) still runs.
            if (ddlrxe_slot_color_xref != null)
            {
                RXE_SlotSeqNum = ddlrxe_slot_color_xref.RXE_SlotSeqNum;
                ColorSeqNum = ddlrxe_slot_color_xref.ColorSeqNum;
                InsertedBy = ddlrxe_slot_color_xref.InsertedBy;
                InsertedDateTime = ddlrxe_slot_color_xref.InsertedDateTime;
                LastChangedBy = ddlrxe_slot_color_xref.LastChangedBy;
                LastChangedDateTime = ddlrxe_slot_color_xref.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum, InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have
        /// internal setters. Outside this assembly they change only through loading, Save and
        /// Delete.
        /// </summary>
        public int SeqNum { get; internal set; } // INT
        public int RXE_SlotSeqNum { get; set; } // INT
        public int ColorSeqNum { get; set; } // INT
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
        /// If a DDLRXE_Slot_Color_XRef is new then this function behaves as 'Insert' otherwise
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

                        // validate the DDLRXE_Slot_Color_XRef for all fields - if not just saving locally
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

                            cmd.CommandText = "UPDATE [dbo].[DDLRXE_Slot_Color_XRef] SET ";

                            // Only changed columns are added to the SET list, so columns that
                            // another session changed and this object did not touch are left
                            // alone. Example: if only ColorSeqNum changed, the text becomes
                            // "UPDATE ... SET [ColorSeqNum]=@ColorSeqNum WHERE ...".
                            if (RXE_SlotSeqNum != _rXE_SlotSeqNum)
                            {
                                // The comma goes before every column except the first. Without it,
                                // two changed columns would produce invalid SQL.
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[RXE_SlotSeqNum]=@RXE_SlotSeqNum";
                                cmd.AddWithValue("@RXE_SlotSeqNum", RXE_SlotSeqNum);
                                localChange = true;
                                isFirst = false;
                            }

                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += ((!isFirst) ? "," : "") + "[ColorSeqNum]=@ColorSeqNum";
                                cmd.AddWithValue("@ColorSeqNum", ColorSeqNum);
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

                        // validate the DDLRXE_Slot_Color_XRef for all fields - if not just saving locally
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!responses.IsError)
                        {
                            // perform the SQL INSERT
                            cmd.CommandText = "INSERT INTO [dbo].[DDLRXE_Slot_Color_XRef] ([RXE_SlotSeqNum],[ColorSeqNum]) VALUES (@RXE_SlotSeqNum,@ColorSeqNum)";
                            cmd.AddWithValue("@RXE_SlotSeqNum", RXE_SlotSeqNum);
                            cmd.AddWithValue("@ColorSeqNum", ColorSeqNum);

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
        /// Returns a DDLRXE_Slot_Color_XRef object 'given' a seqNum
        /// </summary>
        /// <param name="seqNum">the seqNum to retrieve a record for.</param>
        /// <returns>a valid DDLRXE_Slot_Color_XRef object, or null if not found, or an internal exception occured - one or more parameters are out-of-range.
        /// </returns>
        public static DDLRXE_Slot_Color_XRef Get(int SeqNum)
        {
            // Returns null both for "no such row" and for any exception; the exception is only
            // logged.
            DDLRXE_Slot_Color_XRef model = null;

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
                            model = new DDLRXE_Slot_Color_XRef(rs);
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
        /// Returns a List<DDLRXE_Slot_Color_XRef> object 'given' a list of SeqNums.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns>a valid List<DDLRXE_Slot_Color_XRef> object which may be empty.
        /// </returns>
        public static List<DDLRXE_Slot_Color_XRef> Get(List<int> SeqNum)
        {
            // The list is recreated in the catch block, so a failure part-way through the reader
            // returns an empty list rather than a partial one.
            List<DDLRXE_Slot_Color_XRef> list = new List<DDLRXE_Slot_Color_XRef>();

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
                            list.Add(new DDLRXE_Slot_Color_XRef(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<DDLRXE_Slot_Color_XRef>();
            }

            return list;
        }

        /// <summary>
        /// Causes this DDLRXE_Slot_Color_XRef object to reset all changes made to it.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, the key included, to the values cached at the last load or
            // save, so Save afterwards finds nothing to write.
            this.SeqNum = this._seqNum;
            this.RXE_SlotSeqNum = this._rXE_SlotSeqNum;
            this.ColorSeqNum = this._colorSeqNum;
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
                    // validate the DDLRXE_Slot_Color_XRef for all fields - if not just saving locally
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
                        cmd.CommandText = "DELETE FROM [dbo].[DDLRXE_Slot_Color_XRef] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responses.AddResult("Delete", sqlResponse);

                        // PostDelete runs whether or not the DELETE reported an error.
                        PostDelete(responses);

                        // we need to reset this object back to "new" so that they can re-save
                        if (!sqlResponse.IsError)
                        {
                            // Only the key and the audit columns are reset. RXE_SlotSeqNum and
                            // ColorSeqNum keep their values, so a following Save inserts a new row
                            // with the same references.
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
            return "DDLRXE_Slot_Color_XRef";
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
            return ( obj == null || !(obj is DDLRXE_Slot_Color_XRef) ) ? false : ((DDLRXE_Slot_Color_XRef)obj).SeqNum == SeqNum;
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
