/*
 * Maps rows of the [dbo].[Comments] table to an object that keeps each column twice: a public
 * property the caller edits and a private field holding the value last loaded from the database.
 * Instances come from the static Get overloads or the reader constructor, and both run Init over
 * the column order of BASE_QUERY. Save picks delete, update or insert from SeqNum and
 * CommentBuffer, sends only changed columns on update, and calls Refresh after success to reload
 * the cached fields. Updates match on LastChangedDateTime as well as SeqNum, so a row changed
 * since it was read is left alone. GetCommentType separately turns a file code and an
 * additional-info string into a display label.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Types;
using Flags = Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Communication.Center
{
    /// <summary>
    /// Stores any comments related to a record in the system. Certain file codes are assigned different comment
    /// types. Refer to the File Code's UDF section to confirm which are applicable.
    /// </summary>
    public class Comments
    {
        #region Constructors
        /// <summary>
        /// Creates a new comment from scratch with default values
        /// </summary>
        public Comments()
        {
            // Sets each property and its cached field to the same default, so a fresh instance
            // starts with nothing that Save would see as changed.
            CommentBuffer = _commentBuffer = null;
            FileCode = _fileCode = "";
            Control = _control = "";
            CreateDate = _createDate = null;
            CreateTime = _createTime = null;
            CreatorName = _creatorName = "";
            LastEditDate = _lastEditDate = null;
            LastEditTime = _lastEditTime = null;
            LastEditorName = _lastEditorName = "";
            // A SeqNum of 0 makes ExistsInDatabase false, so the first Save on a new instance goes
            // to the insert branch.
            SeqNum = _seqNum = 0;
            RecSeqNum = _recSeqNum = 0;
            AddlInfo = _addlInfo = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
        }

        /// <summary>
        /// Used by the Get overloads while the reader sits on a row. Chaining to the parameterless
        /// constructor sets the defaults first, and Init then overwrites every property and cached
        /// field.
        /// </summary>
        internal Comments(SqlDataReader rs) : this()
        {
            Init(rs);
        }

        /// <summary>
        /// Reads the current row by column ordinal, so positions 0 through 15 must stay in the
        /// exact order that BASE_QUERY selects them; reordering or adding a column in that query
        /// shifts every value below. Both the property and its cached field get each value, and
        /// that pair is the baseline Save compares against.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Only the comment text and the two audit timestamps go through nullable readers;
            // every other column is read with GetString or GetInt32 directly.
            CommentBuffer = _commentBuffer = rs.GetNullableString(0);
            FileCode = _fileCode = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Control = _control = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // The create and last-edit dates are read as strings and converted by
            // Date.DateFromString, while the matching times come from integer columns through
            // Time.TimeOrNullFromDatabase.
            CreateDate = _createDate = Date.DateFromString(rs.GetString(3));
            CreateTime = _createTime = Time.TimeOrNullFromDatabase(rs.GetInt32(4));
            CreatorName = _creatorName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastEditDate = _lastEditDate = Date.DateFromString(rs.GetString(6));
            LastEditTime = _lastEditTime = Time.TimeOrNullFromDatabase(rs.GetInt32(7));
            LastEditorName = _lastEditorName = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // This is the identity column, and a nonzero value here marks the loaded instance as
            // already stored.
            SeqNum = _seqNum = rs.GetInt32(9);
            RecSeqNum = _recSeqNum = rs.GetInt32(10);
            AddlInfo = _addlInfo = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(13);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(15);
        }
        #endregion
        //Private set on id, insert datetime, insert user, last change user, last change datetime
        #region Properties

        public string CommentBuffer { get; set; }

        public string FileCode { get; set; }

        public string Control { get; set; }

        /// <summary>
        /// The create and edit stamps use the model's Date and Time types, while the audit
        /// timestamps further down are nullable DateTime values.
        /// </summary>
        public Date CreateDate { get; set; }

        public Time CreateTime { get; set; }

        public string CreatorName { get; set; }

        public Date LastEditDate { get; set; }

        public Time LastEditTime { get; set; }

        public string LastEditorName { get; set; }

        /// <summary>
        /// The row's identity, settable only inside the assembly. A value of 0 means the instance
        /// has no row, and Delete resets it to 0 after a successful delete.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Together with FileCode and AddlInfo this forms the lookup used by
        /// AlreadyHasDatabaseEntry and the three-argument Get. With FileCode alone it selects the
        /// list returned by Get(string, int).
        /// </summary>
        public int RecSeqNum { get; set; }

        public string AddlInfo { get; set; }

        /// <summary>
        /// Save never writes InsertedBy, InsertedDateTime, LastChangedBy or LastChangedDateTime.
        /// They change only through Init or the reset in Delete, and LastChangedDateTime also
        /// serves as the concurrency check in the update statement.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Returns true/false if this model already exists in the database
        /// </summary>
        public bool ExistsInDatabase
        {
            // Everything in Save keys off this test: a nonzero SeqNum means update or delete, and
            // 0 means insert.
            get { return SeqNum != 0; }
        }
        /// <summary>
        /// Returns true/false if we will invoke an insert on this model
        /// </summary>
        public bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        /// <summary>
        /// Returns true/false if we will invoke a delete on this model
        /// </summary>
        public bool IsDelete
        {
            // A null or empty CommentBuffer counts as a request to remove the comment. Save
            // deletes a stored row in this state and refuses to insert a new one.
            get { return string.IsNullOrEmpty(CommentBuffer); }
        }
        /// <summary>
        /// Returns a friendly identity for logging purposes
        /// </summary>
        public string DefaultFriendlyIdentity
        {
            // Unsaved instances report "0".
            get { return SeqNum.ToString(); }
        }

        /// <summary>
        /// Returns a friendly identity for logging purposes
        /// </summary>
        public string DefaultFriendlyName
        {
            get { return "Comments"; }
        }

        /// <summary>
        /// Check if a record already exists in the database given the FileCode, AdditionalInfo, and RecSeqNum (if it's an insert)
        /// </summary>
        public bool AlreadyHasDatabaseEntry
        {
            get
            {
                bool result = false;
                // Stored instances skip the query and report false, so this check only stops a new
                // instance from duplicating an existing FileCode, AddlInfo and RecSeqNum
                // combination.
                if (!ExistsInDatabase)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The count is only compared against zero, so one matching row and several
                        // matching rows give the same answer.
                        cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [AddlInfo]=@AddlInfo AND [RecSeqNum]=@RecSeqNum";
                        cmd.AddWithValue("@FileCode", FileCode);
                        cmd.AddWithValue("@AddlInfo", AddlInfo);
                        cmd.AddWithValue("@RecSeqNum", RecSeqNum);
                        result = cmd.ExecuteScalar<int>(0) > 0;
                    }
                }
                return result;
            }
        }

        #endregion

        #region Save/Refresh
        /// <summary>
        /// Saves the model to the database
        /// </summary>
        public OperationResponseList Save()
        {
            // Stays null until a branch assigns it. The catch block builds a list if an exception
            // is thrown before that, for example from the AlreadyHasDatabaseEntry query.
            OperationResponseList results = null;
            try
            {
                // The update and insert branches build their statements on this command. The
                // delete branch calls Delete, which opens its own command.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //Perform a delete or update if we have a database entry
                    if (ExistsInDatabase && IsDelete)
                    {
                        //Perform a delete
                        results = this.Delete();
                    }
                    else if (ExistsInDatabase && !IsDelete)
                    {
                        //Perform an update
                        results = new OperationResponseList(ModelOperation.Update, true, this);

                        // first decides whether a comma goes before the next SET item, and
                        // anyChanged records whether any item was added at all.
                        bool first = true;
                        bool anyChanged = false;
                        //Update the modifier attributes if necessary
                        Control = "";
                        LastEditDate = Date.Now;
                        LastEditTime = Time.Now;
                        LastEditorName = DbLogon.Username;
                        // Each changed column appends one item. For example, if CommentBuffer and
                        // AddlInfo differ and the stamps differ from their cache, the text becomes
                        // UPDATE [dbo].[Comments] SET
                        // [CommentBuffer]=@CommentBuffer,[LastEditDate]=@LastEditDate,[LastEditTime]=@LastEditTime,[LastEditorName]=@LastEditorName,[AddlInfo]=@AddlInfo,
                        // followed by the WHERE clause.
                        cmd.CommandText = @"UPDATE [dbo].[Comments] SET ";
                        // Each comparison is against the cached field that Init loaded, so a
                        // property set back to its loaded value is not sent.
                        if (CommentBuffer != _commentBuffer)
                        {
                            cmd.CommandText += (first ? "" : ",") + "[CommentBuffer]=@CommentBuffer";
                            // The comment text is sent with size -1, while the other text columns
                            // use fixed lengths of 3, 30 and 50.
                            cmd.AddWithValue("@CommentBuffer", SqlDbType.VarChar, -1, CommentBuffer);
                            anyChanged = true;
                            first = false;
                        }
                        if (FileCode != _fileCode)
                        {
                            cmd.CommandText += (first?"":",")+"[FileCode]=@FileCode";
                            // FileCode and AddlInfo pass through AbstractBaseModel.EvalSqlString
                            // both here and in the insert, so both paths store them the same way.
                            cmd.AddWithValue("@FileCode", SqlDbType.VarChar, 3, AbstractBaseModel.EvalSqlString(false, true, FileCode));
                            anyChanged = true;
                            first = false;
                        }
                        if (CreateDate != _createDate)
                        {
                            cmd.CommandText += (first?"":",")+"[CreateDate]=@CreateDate";
                            cmd.AddWithValue("@CreateDate", CreateDate);
                            anyChanged = true;
                            first = false;
                        }
                        if (CreateTime != _createTime)
                        {
                            cmd.CommandText += (first?"":",")+"[CreateTime]=@CreateTime";
                            cmd.AddWithValue("@CreateTime", CreateTime);
                            anyChanged = true;
                            first = false;
                        }
                        if (CreatorName != _creatorName)
                        {
                            cmd.CommandText += (first?"":",")+"[CreatorName]=@CreatorName";
                            cmd.AddWithValue("@CreatorName", SqlDbType.VarChar, 50, CreatorName);
                            anyChanged = true;
                            first = false;
                        }
                        if (LastEditDate != _lastEditDate)
                        {
                            cmd.CommandText += (first?"":",")+"[LastEditDate]=@LastEditDate";
                            cmd.AddWithValue("@LastEditDate", LastEditDate);
                            anyChanged = true;
                            first = false;
                        }
                        if (LastEditTime != _lastEditTime)
                        {
                            cmd.CommandText += (first?"":",")+"[LastEditTime]=@LastEditTime";
                            cmd.AddWithValue("@LastEditTime", LastEditTime);
                            anyChanged = true;
                            first = false;
                        }
                        if (LastEditorName != _lastEditorName)
                        {
                            cmd.CommandText += (first?"":",")+"[LastEditorName]=@LastEditorName";
                            cmd.AddWithValue("@LastEditorName", SqlDbType.VarChar, 50, LastEditorName);
                            anyChanged = true;
                            first = false;
                        }
                        if (RecSeqNum != _recSeqNum)
                        {
                            cmd.CommandText += (first?"":",")+"[RecSeqNum]=@RecSeqNum";
                            cmd.AddWithValue("@RecSeqNum", RecSeqNum);
                            anyChanged = true;
                            first = false;
                        }
                        if (AddlInfo != _addlInfo)
                        {
                            cmd.CommandText += (first?"":",")+"[AddlInfo]=@AddlInfo";
                            cmd.AddWithValue("@AddlInfo", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, AddlInfo));
                            anyChanged = true;
                            first = false;
                        }

                        // The WHERE clause is appended even when nothing changed. In that case the
                        // text has no SET items, and it stays harmless only because the anyChanged
                        // guard below keeps it from running.
                        cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                        cmd.AddWithValue("@SeqNum", SeqNum);
                        
                        // Matching on LastChangedDateTime means the update only hits the row if it
                        // still has the value this instance loaded. IS NULL is needed because =
                        // never matches a NULL column.
                        if (!LastChangedDateTime.HasValue) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                        else
                        {
                            cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                        }


                        //Only update if we've had a change
                        if (anyChanged)
                        {
                            // Reached only when at least one column differs; otherwise results is
                            // returned with no Save entry. If the stored LastChangedDateTime has
                            // moved on since loading, the filter matches no row and nothing is
                            // written.
                            SqlResponse result = cmd.ExecuteUpdateWithErrorReporting(1);
                            results.AddResult("Save", result);
                            //if we were able to update oke, then update cached values
                            if (!result.IsError)
                            {
                                // Reloading replaces every cached field, including
                                // LastChangedDateTime, so the next update compares against and
                                // filters on current database values. The return value of Refresh
                                // is not checked.
                                Refresh();
                            }
                        }
                    }
                    else if (!AlreadyHasDatabaseEntry && !ExistsInDatabase && !IsDelete)
                    {
                        //Perform an insert
                        results = new OperationResponseList(ModelOperation.Insert, true, this);

                        //Update the modifier attributes if necessary
                        Control = "";
                        // A new row gets identical create and edit stamps, taken from the clock
                        // and the logged-on user rather than from anything the caller set.
                        CreateDate = LastEditDate = Date.Now;
                        CreateTime = LastEditTime = Time.Now;
                        CreatorName = LastEditorName = DbLogon.Username;
                        // SeqNum is not listed because the database assigns it, and the four audit
                        // columns are also left out of the column list.
                        cmd.CommandText = @"INSERT INTO [dbo].[Comments] ([CommentBuffer],[FileCode],[Control],[CreateDate],[CreateTime],[CreatorName],[LastEditDate],[LastEditTime],[LastEditorName],[RecSeqNum],[AddlInfo]) VALUES (@CommentBuffer,@FileCode,@Control,@CreateDate,@CreateTime,@CreatorName,@LastEditDate,@LastEditTime,@LastEditorName,@RecSeqNum,@AddlInfo)";
                        cmd.AddWithValue("@CommentBuffer", SqlDbType.VarChar, -1, CommentBuffer);
                        cmd.AddWithValue("@FileCode", SqlDbType.VarChar, 3, AbstractBaseModel.EvalSqlString(false, true, FileCode));
                        // Control is always stored as an empty string for new rows, whatever the
                        // property held.
                        cmd.AddWithValue("@Control", SqlDbType.VarChar, 500, "");
                        cmd.AddWithValue("@CreateDate", CreateDate);
                        cmd.AddWithValue("@CreateTime", CreateTime);
                        cmd.AddWithValue("@CreatorName", SqlDbType.VarChar, 50, CreatorName);
                        cmd.AddWithValue("@LastEditDate", LastEditDate);
                        cmd.AddWithValue("@LastEditTime", LastEditTime);
                        cmd.AddWithValue("@LastEditorName", SqlDbType.VarChar, 50, 	    LastEditorName);
                        cmd.AddWithValue("@RecSeqNum", RecSeqNum);
                        cmd.AddWithValue("@AddlInfo", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, AddlInfo));

                        // Runs the insert and returns the generated identity in result.Identity
                        // when it succeeds.
                        SqlResponse result = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                        results.AddResult("Save", result);
                        if (!result.IsError)
                        {
                            // SeqNum must be set before Refresh, because Refresh selects the row
                            // by SeqNum. Refresh then fills the cached fields and any audit values
                            // the database supplied.
                            SeqNum = result.Identity;
                            Refresh();
                        }
                    }
                    else
                    {
                        //handle if the model tries to insert a record that already exists
                        results = new OperationResponseList(ModelOperation.Insert, true, this);
                        // Reached for an unsaved instance whose CommentBuffer is empty, or when a
                        // row with the same FileCode, AddlInfo and RecSeqNum already exists.
                        // Nothing is written, and the caller gets only this message.
                        results.AddResult("Save", "Could not save the note");
                        //We don't alter the info here since we technically didn't invoke any database operation on the model
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, including one from the duplicate-check query, are logged and returned
                // inside the result list rather than rethrown.
                LOG.Error(ex);
                if (results == null)
                {
                    // IsInsert reflects SeqNum at the moment of failure. An exception during an
                    // update is labelled Update, and one before an insert assigned its identity is
                    // labelled Insert.
                    results = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, true, this);
                }
                results.AddResult("Save", ex);
            }
            return results;
        }

        /// <summary>
        /// Refreshes the model from the database, returning true/false if we were successful
        /// </summary>
        public bool Refresh()
        {
            bool result = false;
            try
            {
                // Selects by the current SeqNum, so this only finds a row after SeqNum holds a
                // stored identity.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, the method returns false and leaves every property
                        // and cached field as it was.
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false. Any values Init had already assigned
                // before the error stay in place.
                LOG.Error(ex);
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Returns a Model instance given the specified SeqNum as the primary key
        /// </summary>
        /// <returns>null if the record is not found.</returns>
        public static Comments Get(int SeqNum)
        {
            Comments result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new Comments(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing row and a database error both give null, so the return value alone
                // cannot distinguish them.
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns a model instance given the specified FileCode, AdditionalInfo and RecSeqNum as the primary key
        /// </summary>
        /// <returns>null if the record is not found.</returns>
        public static Comments Get(string fileCode, string additionalInfo, int recSeqNum)
        {
            Comments result = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // If several rows share this FileCode, AddlInfo and RecSeqNum, only the first
                    // one read is returned. The query has no ORDER BY, so which row that is is not
                    // fixed.
                    cmd.CommandText = BASE_QUERY + @"WHERE [FileCode]=@FileCode AND [AddlInfo]=@AddInfo AND [RecSeqNum]=@RecSeqNum";
                    cmd.AddWithValue("@FileCode", fileCode);
                    cmd.AddWithValue("@AddInfo", additionalInfo);
                    cmd.AddWithValue("@RecSeqNum", recSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new Comments(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns a list of model instances given the specified FileCode and RecSeqNum as the primary key
        /// </summary>
        /// <returns>an empty list if no records are found.</returns>
        public static List<Comments> Get(string fileCode, int recSeqNum)
        {
            List<Comments> result = new List<Comments>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [FileCode]=@FileCode AND [RecSeqNum]=@RecSeqNum";
                    cmd.AddWithValue("@FileCode", fileCode);
                    cmd.AddWithValue("@RecSeqNum", recSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new Comments(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error partway through discards the rows already read and returns an empty
                // list, which looks the same as no match.
                LOG.Error(ex);
                result = new List<Comments>();
            }
            return result;
        }

        /// <summary>
        /// Returns a list of model instances given the specified FileCode and RecSeqNums (if provided) as the primary key
        /// </summary>
        /// <returns>an empty list if no records are found.</returns>
        public static List<Comments> Get(string fileCode, List<int> recSeqNums)
        {
            List<Comments> result = new List<Comments>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [FileCode]=@FileCode";
                    cmd.AddWithValue("@FileCode", fileCode);
                    // A null or empty list adds no filter, so every comment with the file code is
                    // returned rather than none.
                    if (recSeqNums != null && recSeqNums.Count > 0)
                    {
                        // Adds the [RecSeqNum] restriction and its @RecSeqNum parameters to the
                        // command before it runs.
                        cmd.AddSqlInClause("@RecSeqNum", "[RecSeqNum]", recSeqNums, true, false);
                    }

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new Comments(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = new List<Comments>();
            }
            return result;
        }

        

        /// <summary>
        /// Resets all values within the model to the cached values last recieved from the database, discarding any local/backing property changes
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back to its property, including SeqNum and the audit
            // fields. After this call, Save's update branch finds no differing column except the
            // edit stamps it sets itself.
            CommentBuffer = _commentBuffer;
            FileCode = _fileCode;
            Control = _control;
            CreateDate = _createDate;
            CreateTime = _createTime;
            CreatorName = _creatorName;
            LastEditDate = _lastEditDate;
            LastEditTime = _lastEditTime;
            LastEditorName = _lastEditorName;
            SeqNum = _seqNum;
            RecSeqNum = _recSeqNum;
            AddlInfo = _addlInfo;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion

        #region Delete
        /// <summary>
        /// Deletes a particular record within the database given the SeqNum
        /// </summary>
        public OperationResponseList Delete()
        {
            // Built before any database work, so it exists to carry the error if the command
            // throws.
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, true, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!results.IsError)
                    {
                        // Removes the row by SeqNum alone, without the LastChangedDateTime check
                        // that the update uses.
                        cmd.CommandText = @"DELETE FROM [dbo].[Comments] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);
                        SqlResponse result = cmd.ExecuteDeleteWithErrorReporting();
                        results.AddResult("Delete", result);
                        if (!result.IsError)
                        {
                            // On success only SeqNum and the audit values are cleared, along with
                            // their caches. The comment text, file code and other fields stay, so
                            // ExistsInDatabase turns false and a later Save with a non-empty
                            // CommentBuffer takes the insert path again.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = string.Empty;
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = string.Empty;
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                results.AddResult("Delete", ex);
            }
            return results;
        }

        #endregion

        #region Misc Functions

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Every instance returns the same fixed text, with no SeqNum; DefaultFriendlyIdentity
            // provides the number.
            return "Comments";
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object">Object</see> is equal to the current <see cref="System.Object">Object</see>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object">Object</see> to compare with the current <see cref="System.Object">Object</see>.</param>
        /// <returns>true if the specified <see cref="System.Object">Object</see> is equal to the current <see cref="System.Object">Object</see>; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Equality rests on SeqNum only. Two different unsaved instances, both with SeqNum 0,
            // compare equal, and an instance's equality changes when Save assigns SeqNum or Delete
            // clears it.
            return obj != null && (obj as Comments) != null && (obj as Comments).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="System.Object">Object</see>.</returns>
        public override int GetHashCode()
        {
            // Consistent with Equals. Because Save and Delete change SeqNum, the hash changes too,
            // which matters for instances held in hashed collections across those calls.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Gives the equivalent of the comment type field for display as a UI field name -- given the passed in file code/add info.
        /// </summary>
        /// <param name="fileCode"></param>
        /// <param name="addInfo"></param>
        /// <returns></returns>
        public static string GetCommentType(Flags.FileCode fileCode, string addInfo)
        {
            // Falls back to Unknown for any file code not listed and for any addInfo a case does
            // not recognise. The string comparisons are exact and case-sensitive.
            string result = "Unknown";
            switch(fileCode)
            {
                case Flags.FileCode._001:
                    if(addInfo == "A/P")
                    {
                        result = "AP Internal";
                    }
                    else if(addInfo == "REMIT")
                    {
                        result = "AP Remittance";
                    }
                    break;
                case Flags.FileCode._003:
                    // Here null, empty and whitespace-only addInfo all count as blank, while the
                    // cases that test addInfo == "" (_029, _041, _070, _072) send null or
                    // whitespace to Unknown. For example, _003 with null gives Order Internal, but
                    // _029 with null gives Unknown.
                    if(string.IsNullOrWhiteSpace(addInfo))
                    {
                        result = "Order Internal";
                    }
                    else if(addInfo == "IC")
                    {
                        result = "Order Custom";
                    }
                    else if(addInfo == "ISTANDARD")
                    {
                        result = "Order Standard";
                    }
                    else if(addInfo == "PWOC")
                    {
                        result = "Work Order Custom";
                    }
                    else if(addInfo == "WOSTDMSG")
                    {
                        result = "Standard Work Order Message";
                    }
                    else if (addInfo == "D")
                    {
                        result = "Delivery Ticket";
                    }
                    else if (addInfo == "P")
                    {
                        result = "Picking Ticket";
                    }
                    else if (addInfo == "BC")
                    {
                        result = "Billing Notice Custom Message";
                    }
                    break;
                case Flags.FileCode._014:
                    result = "Roll Inventory";
                    break;
                // Only blank versus non-blank matters here: any non-blank addInfo, recognised or
                // not, gives Order Line Internal. _071 and _073 follow the same pattern.
                case Flags.FileCode._019:
                    if (string.IsNullOrWhiteSpace(addInfo))
                    {
                        result = "Order Line Custom";
                    }
                    else
                    {
                        result = "Order Line Internal";
                    }
                    break;
                case Flags.FileCode._022:
                    result = "Supplier";
                    break;
                case Flags.FileCode._026:
                    result = "Item Inventory";
                    break;
                case Flags.FileCode._029:
                    if(addInfo == "")
                    {
                        result = "Purchase Order";
                    }
                    else if (addInfo == "POSTANDARD1")
                    {
                        result = "Purchase Order Standard Note 1";
                    }
                    else if (addInfo == "POSTANDARD2")
                    {
                        result = "Purchase Order Standard Note 2";
                    }
                    else if (addInfo == "POSTANDARD3")
                    {
                        result = "Purchase Order Standard Note 3";
                    }
                    else if (addInfo == "POSTANDARD4")
                    {
                        result = "Purchase Order Standard Note 4";
                    }
                    break;
                case Flags.FileCode._039:
                    result = "Customer";
                    break;
                case Flags.FileCode._041:
                    if(addInfo == "")
                    {
                        result = "Product";
                    }
                    else if(addInfo == "WARRANTY")
                    {
                        result = "Product Warranty";
                    }
                    break;
                case Flags.FileCode._051:
                    result = "Work Order Line";
                    break;
                // File codes _051 and _052 both produce Work Order Line.
                case Flags.FileCode._052:
                    result = "Work Order Line";
                    break;
                case Flags.FileCode._060:
                    result = "Manufacturer";
                    break;
                case Flags.FileCode._061:
                    result = "Scheduled Job";
                    break;
                case Flags.FileCode._062:
                    result = "Scheduled Job Line";
                    break;
                case Flags.FileCode._054:
                    if(addInfo == "A/P")
                    {
                        result = "Recur AP Internal";
                    }
                    else if(addInfo == "REMIT")
                    {
                        result = "Recur AP Remittance";
                    }
                    break;
                case Flags.FileCode._070:
                    if(addInfo == "")
                    {
                        result = "Quote Header Internal";
                    }
                    else if(addInfo == "IC")
                    {
                        result = "Quote Header Custom";
                    }
                    else if (addInfo == "ISTANDARD")
                    {
                        result = "Quote Standard Message";
                    }
                    else if (addInfo == "PWOC")
                    {
                        result = "Quote Work Order Custom Message";
                    }
                    break;
                case Flags.FileCode._071:
                    if(string.IsNullOrWhiteSpace(addInfo))
                    {
                        result = "Quote Line Custom";
                    }
                    else
                    {
                        result = "Quote Line Internal";
                    }
                    break;
                case Flags.FileCode._072:
                    if (addInfo == "")
                    {
                        result = "Claim Header Internal";
                    }
                    else if (addInfo == "IC")
                    {
                        result = "Claim Header Custom";
                    }
                    else if (addInfo == "ISTANDARD")
                    {
                        result = "Claims Standard Message";
                    }
                    else if (addInfo == "PWOC")
                    {
                        result = "Claims Work Order Standard Message";
                    }
                    break;
                case Flags.FileCode._073:
                    if (string.IsNullOrWhiteSpace(addInfo))
                    {
                        result = "Claim Line Custom";
                    }
                    else
                    {
                        result = "Claim Line Internal";
                    }
                    break;
                // BC also appears under _003 with a different label, so the label depends on the
                // file code as well as the addInfo.
                case Flags.FileCode._074:
                    if (addInfo == "BS")
                    {
                        result = "BidPro Standard Notes";
                    }
                    else if (addInfo == "BC")
                    {
                        result = "BidPro Custom";
                    }
                    else if (addInfo == "N")
                    {
                        result = "BidPro Internal Note";
                    }
                    break;
                // This mapping runs the other way from _019, _071 and _073: blank addInfo gives
                // the Internal label, and any other value gives the Custom one.
                case Flags.FileCode._075:
                    if(string.IsNullOrWhiteSpace(addInfo))
                    {
                        result = "BidPro Line Internal";
                    }
                    else
                    {
                        result = "BidPro Line Custom";
                    }
                    break;
                case Flags.FileCode._076:
                    result = "Customer Ship To";
                    break;
                case Flags.FileCode._077:
                    if(addInfo == "I")
                    {
                        result = "Recurring A/R Internal";
                    }
                    else if(addInfo == "C")
                    {
                        result = "Recurring A/R Custom";
                    }
                    break;
                case Flags.FileCode._083:
                    result = "Check";
                    break;
                case Flags.FileCode._104:
                    result = "Contact";
                    break;
                case Flags.FileCode._200:
                    result = "Roll Color";
                    break;
                case Flags.FileCode._201:
                    result = "Item Color";
                    break;
                case Flags.FileCode._202:
                    result = "Journal Entry";
                    break;
            }
            return result;
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Cached copies of the properties as last loaded from the database. The constructors, Init
        /// and Delete write them, Save compares against them, and ResetFromCached copies them back.
        /// </summary>
        private string _commentBuffer;
        private string _fileCode;
        private string _control;
        private Date _createDate;
        private Time _createTime;
        private string _creatorName;
        private Date _lastEditDate;
        private Time _lastEditTime;
        private string _lastEditorName;
        private int _seqNum;
        private int _recSeqNum;
        private string _addlInfo;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Logger
        /// <summary>
        /// One logger for the class, named after its full type name and used by every catch block.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Comments).FullName);
        #endregion
        #region Constants
        /// <summary>
        /// Ends with a space so callers can append a WHERE clause directly. Its column order is the
        /// ordinal contract that Init reads by, and the NOLOCK hint lets reads proceed without
        /// waiting on other transactions' locks.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [Comments].[CommentBuffer],[Comments].[FileCode],[Comments].[Control],[Comments].[CreateDate],[Comments].[CreateTime],[Comments].[CreatorName],[Comments].[LastEditDate],[Comments].[LastEditTime],[Comments].[LastEditorName],[Comments].[SeqNum],[Comments].[RecSeqNum],[Comments].[AddlInfo],[Comments].[InsertedBy],[Comments].[InsertedDateTime],[Comments].[LastChangedBy],[Comments].[LastChangedDateTime] FROM [dbo].[Comments] WITH(NOLOCK) ";
        
        #endregion
    }
}
