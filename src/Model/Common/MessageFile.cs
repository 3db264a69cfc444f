/*
 * Maps one row of the dbo MessageFile table to an object that can load, save and delete itself
 * through SqlCommand objects. The row holds a numbered message with a single Line of text plus
 * insert and change audit columns. Each value is held twice: a public property the caller edits,
 * and a private underscore field with the value last read from the database, which Save compares
 * against and ResetFromCached restores. Rows are read by Init in the column order of BASE_QUERY,
 * both from the static Get methods and from Refresh after a successful write. A record counts as
 * existing when MessageNo is nonzero, and that choice decides between insert and update in Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Represents the MessageFile record
    /// </summary>
    public class MessageFile : AbstractModel
    {
        /// <summary>
        /// Logger used by the catch blocks of Save, Refresh, both Get overloads and Delete;
        /// GetMessage has no catch and does not log.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(MessageFile).FullName);

        #region Constants

        /// <summary>
        /// TABLE and the CN_ names are spliced straight into SQL text, so changing one changes the
        /// table or column name in every query built from it, BASE_QUERY included.
        /// </summary>
        public static readonly string TABLE = "MessageFile";
        public static readonly string CN_MessageNo = "MessageNo";
        public static readonly string CN_Line = "Line";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        #region Member Variables

        /// <summary>
        /// Cached copies of the values as last read from or written to the database; the matching
        /// properties hold the current, possibly edited values.
        /// </summary>
        private int _messageNo;
        private string _line;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public MessageFile()
            : base()
        {
            // Property and cached field start equal, so a new record has no pending change;
            // MessageNo 0 makes ExistsInDatabase false, so its first Save takes the insert path.
            MessageNo = _messageNo = 0;
            Line = _line = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy-constructor
        /// </summary>
        /// <param name="messagefile">The instance to copy</param>
        /// <param name="clearPrimaryKey">Clear primary key</param>
        public MessageFile(MessageFile messagefile, bool clearPrimaryKey = true)
            : this()
        {
            // A null source keeps the defaults set by this() and skips AddOnInit(false). With
            // clearPrimaryKey true, the default, MessageNo stays 0, so the copy reads as not in
            // the database and saving it inserts a new row under a new key.
            if (messagefile != null)
            {
                if (!clearPrimaryKey)
                {
                    // Leave primary key alone
                    MessageNo = _messageNo = messagefile.MessageNo;
                }
                // The remaining values go into both property and cached field, so the copy starts
                // with no pending changes relative to what was copied.
                Line = _line = messagefile.Line;
                InsertedBy = _insertedBy = messagefile.InsertedBy;
                InsertedDateTime = _insertedDateTime = messagefile.InsertedDateTime;
                LastChangedBy = _lastChangedBy = messagefile.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = messagefile.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Create an instance based on an active result set
        /// This method is marked internal to ensure that the data level objects are never
        /// exposed to an external package.
        /// </summary>
        /// <param name="rs">An active result set containing the proper columns. 
        /// Does NOT call rs.Read()</param>
        internal MessageFile(SqlDataReader rs)
            : this()
        {
            // The reader must already sit on a row; the callers here call rs.Read() before
            // constructing.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so positions 0 to 5 must match the column order of BASE_QUERY:
        /// MessageNo, Line, InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime. Each
        /// value is written to both property and cached field, which discards any unsaved edits and
        /// leaves the record unchanged.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            MessageNo = _messageNo = rs.GetInt32(0);
            Line = _line = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
        }

        /// <summary>
        /// Merges in another instance into this one
        /// </summary>
        /// <param name="messagefile">The instance to merge in</param>
        public void Merge(MessageFile messagefile)
        {
            // Copies into the properties only, leaving the cached fields and MessageNo as they
            // were, so a later Save treats a differing Line as a change and updates this record's
            // own row. A null argument changes nothing, though AddOnInit(false) still runs.
            if (messagefile != null)
            {
                Line = messagefile.Line;
                InsertedBy = messagefile.InsertedBy;
                InsertedDateTime = messagefile.InsertedDateTime;
                LastChangedBy = messagefile.LastChangedBy;
                LastChangedDateTime = messagefile.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Properties

        /// <summary>The MessageFile's MessageNo</summary>
        public int MessageNo { get; internal set; }
        
        /// <summary>The MessageFile's Line</summary>
        public string Line { get; set; }
        
        /// <summary>The MessageFile's InsertedBy</summary>
        public string InsertedBy { get; internal set; }
        
        /// <summary>The MessageFile's InsertedDateTime</summary>
        public DateTime? InsertedDateTime { get; internal set; }
        
        /// <summary>The MessageFile's LastChangedBy</summary>
        public string LastChangedBy { get; internal set; }
        
        /// <summary>The MessageFile's LastChangedDateTime</summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Returns true if this is an insert into the database
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// The key as text, which reads "0" for a record that has not been saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return MessageNo.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Save the record's changes to the database, performing an insert if this record does not exist.
        /// </summary>
        /// <returns>The result of the operation</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the two branches starts; the catch block relies on this to
            // build a response list only when none exists yet.
            OperationResponseList results = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(results, skipValidation);
                        // Validation runs after PreSave, so it sees whatever PreSave set; a
                        // validation error makes results.IsError true and skips both the SQL and
                        // PostSave.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!results.IsError)
                        {
                            //----------------------------------------------
                            //--------------- Update Query -----------------
                            //----------------------------------------------

                            bool firstColumn = true;
                            // Only Line is compared with its cached copy, and it is the only
                            // column this update can write; the audit columns are never set here.
                            // firstColumn controls the comma between SET items.
                            bool hasChanges = false;
                            cmd.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
                            if (Line != _line)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Line]=@Line";
                                // Line is sent as a Char parameter of size 255, the same way the
                                // insert sends it.
                                SqlHelper.AddWithValue(cmd, "@Line", SqlDbType.Char, 255, EvalSqlString(false, true, Line));
                                hasChanges = true;
                                firstColumn = false;
                            }

                            //----------------------------------------------
                            //-------------- where clause ------------------
                            //----------------------------------------------
                            cmd.CommandText += " WHERE [MessageNo]=@MessageNo ";
                            SqlHelper.AddWithValue(cmd, "@MessageNo", MessageNo);
                            // The row is matched on MessageNo and on the LastChangedDateTime this
                            // object holds, with NULL handled by IS NULL, so if that column has
                            // changed in the row since this record was read, no row matches.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When Line equals its cached value no SQL runs and no Save result is
                            // added, but PostSave still runs. For example, loading a row and
                            // saving it untouched sends nothing to the database.
                            if (hasChanges)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                results.AddResult("Save", response);
                                // Refresh reloads all six columns, audit columns included, as they
                                // now stand in the row and resets the cached fields, so an
                                // immediate second Save finds no change.
                                if (!response.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(results, skipValidation);
                        }
                    }
                    else
                    {
                        results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(results, skipValidation);
                        //-------------------------------------------------------------
                        //---------------------- Data Validation ----------------------
                        //-------------------------------------------------------------
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!results.IsError)
                        {
                            // Only MessageNo and Line are written by this statement; the audit
                            // values this object then holds come from the Refresh after a
                            // successful insert.
                            cmd.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ([" + CN_MessageNo + "],[" + CN_Line + "])" +
                                               " VALUES (@MessageNo,@Line)";

                            // The key is fetched only after validation passes and just before the
                            // insert. Validators therefore see MessageNo as 0, and if the insert
                            // fails MessageNo goes back to 0, so the next Save inserts again.
                            MessageNo = (int)GetNextIdentity();
                            SqlHelper.AddWithValue(cmd, "@MessageNo", MessageNo);
                            SqlHelper.AddWithValue(cmd, "@Line", SqlDbType.Char, 255, EvalSqlString(false, true, Line));

                            SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            results.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                Refresh();
                            }
                            else
                            {
                                MessageNo = 0;
                            }

                            PostSave(results, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and recorded as a Save result instead of propagating.
                // results is built here only when the failure came before either branch created
                // it, with the operation type taken from ExistsInDatabase at that moment.
                LOG.Error(ex);
                if (results == null)
                    results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                results.AddResult("Save", ex);
            }
            return results;
        }

        /// <summary>
        /// Refreshes the record's data from the database
        /// </summary>
        /// <returns>True for success, false otherwise</returns>
        public override bool Refresh()
        {
            // Returns false both when no row has this MessageNo and when an exception occurs; in
            // either case the object keeps its current values.
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //----------------------------------------------
                    //--------------- Main Query -------------------
                    //----------------------------------------------
                    cmd.CommandText = BASE_QUERY + "WHERE [MessageNo]=@MessageNo";
                    SqlHelper.AddWithValue(cmd, "@MessageNo", MessageNo);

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
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = false;
            }
            return retVal;
        }
        #endregion

        #region Database Load (Static)

        /// <summary>
        /// Populates an instance of the MessageFile class from the database.
        /// </summary>
        /// <param name="MessageNo">The MessageNo field</param>
        /// <returns>An instance of MessageFile with the requested query, null if not found or upon error</returns>
        public static MessageFile Get(int MessageNo)
        {
            // Returns null rather than throwing whether the key is not found or the query fails,
            // so callers cannot tell the two apart from the result.
            MessageFile retVal = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //------------------------------------------------
                    //------------ Generated query -------------------
                    //------------------------------------------------
                    cmd.CommandText = BASE_QUERY + "WHERE [MessageNo]=@MessageNo";
                    SqlHelper.AddWithValue(cmd, "@MessageNo", MessageNo);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            retVal = new MessageFile(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Populates a list of instances of the MessageFile class from the database.
        /// </summary>
        /// <param name="MessageNo">A list of MessageNo fields</param>
        /// <returns>A list of MessageFile instances. The list will be empty if no records were found or upon error.</returns>
        public static List<MessageFile> Get(List<int> MessageNo)
        {
            // The text after WHERE comes from SqlHelper.AddSqlInClause with the MessageNo column
            // and the given list. Each row read becomes a new MessageFile in reader order, and
            // keys with no row are simply absent, so the result can be shorter than the input.
            List<MessageFile> retVal = new List<MessageFile>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //-------------------------------
                    //----- Automatic Query ---------
                    //-------------------------------
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[" + CN_MessageNo + "]", MessageNo, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            retVal.Add(new MessageFile(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                // On error any rows already read are dropped and an empty list is returned.
                LOG.Error(ex);
                retVal = new List<MessageFile>();
            }
            return retVal;
        }

        #endregion

        #region Cached Value Methods
        /// <summary>
        /// Resets the record's values to those when the record was last retrieved from the database
        /// </summary>
        public void ResetFromCached()
        {
            // Discards unsaved edits by copying each cached field back into its property; no
            // database access is made.
            MessageNo = _messageNo;
            Line = _line;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion

        #region Database Delete Method
        /// <summary>
        /// Deletes this record from the database
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try so the catch block can always add to it.
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //-------------------------------------------------------------
                    //---------------------- Data Validation ----------------------
                    //-------------------------------------------------------------
                    if (!skipValidation)
                    {
                        // A validation error skips the delete and PostDelete. Otherwise the DELETE
                        // is keyed on MessageNo alone, without the LastChangedDateTime check that
                        // Save uses.
                        validator = GetDataValidator();
                        results.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!results.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [MessageNo]=@MessageNo";
                        SqlHelper.AddWithValue(cmd, "@MessageNo", MessageNo);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        results.AddResult("Delete", response);
                        // PostDelete runs after the result is added, whether or not the delete
                        // itself reported an error.
                        PostDelete(results);

                        if (!response.IsError)
                        {
                            // Clearing MessageNo makes ExistsInDatabase false. Line is kept in
                            // both property and cache, so calling Save afterwards inserts the same
                            // text as a new row under a new key.
                            MessageNo = _messageNo = 0;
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
                results.AddResult("Delete", ex);
            }
            return results;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return "MessageFile";
        }

        /// <summary>
        /// Equality rests on the key alone: two MessageFile objects with the same MessageNo are
        /// equal whatever their Line or audit values, which matches GetHashCode below.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is MessageFile && ((MessageFile)obj).MessageNo == MessageNo)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return MessageNo.GetHashCode();
        }
        #endregion

        #region Abstract Overrides

        /// <summary>
        /// Ends with a space so callers can append a WHERE clause directly; Init's ordinals depend
        /// on the column order here.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [MessageFile].[MessageNo],[MessageFile].[Line],[MessageFile].[InsertedBy]," +
                                            "[MessageFile].[InsertedDateTime],[MessageFile].[LastChangedBy],[MessageFile].[LastChangedDateTime] " +
                                            "FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";

        /// <summary>
        /// A record not yet inserted, or one just deleted, has MessageNo 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (MessageNo != 0);
            }
        }

        /// <summary>
        /// The next key is one more than the largest MessageNo in the table; with rows 1, 2 and 7
        /// the new record gets 8, and the gap from 3 to 6 is not reused.
        /// </summary>
        protected override object GetNextIdentity()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT MAX([" + MessageFile.CN_MessageNo + "])+1 FROM [dbo].[" +
                                                 MessageFile.TABLE + "] WITH(NOLOCK)";
                return SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
        }

        /// <summary>
        /// Reads just the Line text for a message number without building a MessageFile; unlike Get
        /// it has no try/catch, so database errors reach the caller.
        /// </summary>
        public static string GetMessage(int messageNumber)
        {
            string retVal = "";
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [Line] FROM [dbo].[MessageFile] WITH(NOLOCK) WHERE [MessageNo]=@MessageNo";
                SqlHelper.AddWithValue(cmd, "@MessageNo", messageNumber);
                retVal = SqlHelper.ExecuteScalar<string>(cmd, "");
            }
            return retVal;
        }
        #endregion
    }
}
