/*
 * Maps one row of the Notification_SMSQueue table to an object and back. The static Get calls and
 * Refresh read rows through BASE_QUERY into Init, and Save and Delete write them with
 * parameterised SQL on a command from Database.DbLogon. Each column has a public property holding
 * the current value and a private field holding the value last loaded or saved. Save builds its
 * UPDATE only from properties that differ from their fields, and ResetFromCached copies the fields
 * back over the properties. A SeqNum of zero makes Save insert and any other value makes it
 * update, and a successful write re-reads the row so fields, properties, identity and audit
 * columns match the database. Errors are logged and handed back as an OperationResponseList entry,
 * a null, an empty list or false rather than thrown.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Row model for the SMS queue table; the paired field/property state below is what Save, Merge
    /// and ResetFromCached work on.
    /// </summary>
    public class Notification_SMSQueue : AbstractModel
    {
        #region Table Constants
        /// <summary>
        /// Name of the backing table, also returned as DefaultFriendlyName; the SQL text below
        /// spells the table out literally rather than using this constant.
        /// </summary>
        public static readonly String TABLE = "Notification_SMSQueue";
        #endregion
        #region Column Constants
        /// <summary>
        /// Column names as they appear in the table, matching the bracketed names used in
        /// BASE_QUERY and the INSERT and UPDATE text.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_From = "From";
        public static readonly String CN_To = "To";
        public static readonly String CN_DateTime = "DateTime";
        public static readonly String CN_Message = "Message";
        public static readonly String CN_Return = "Return";
        public static readonly String CN_IsSend = "IsSend";
        public static readonly String CN_IsError = "IsError";
        public static readonly String CN_Notification_SMSSeqNum = "Notification_SMSSeqNum";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion
        #region Column Size Constants
        /// <summary>
        /// Parameter sizes used when From and To are bound as VarChar in Save.
        /// </summary>
        public static readonly int FROM_SIZE = 32;
        public static readonly int TO_SIZE = 32;
        /// <summary>
        /// A size of -1 on a SqlClient VarChar parameter means varchar(max); Save passes a literal
        /// -1 for Message and Return rather than these constants.
        /// </summary>
        public static readonly int MESSAGE_SIZE = -1;
        public static readonly int RETURN_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        #region Static Data Members

        /// <summary>
        /// One logger for the class; every catch block below writes the exception here before
        /// turning it into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Notification_SMSQueue).FullName);
        #endregion
        #region Class Data Members
		#region Database columns
        /// <summary>
        /// Snapshot fields: the values as last read by Init or set by a constructor. Save compares
        /// each property against its field to decide which columns go into the UPDATE.
        /// </summary>
        private int _seqNum;
        private string _from;
        private string _to;
        private DateTime? _dateTime;
        private string _message;
        private string _return;
        private bool _isSend;
        private bool _isError;
        private int _notification_SMSSeqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion
        #endregion
        #region Constructor
        /// <summary>
        /// Starts a blank, unsaved row: SeqNum 0 makes ExistsInDatabase false, strings are empty
        /// rather than null and dates are null.
        /// </summary>
        public Notification_SMSQueue()
        {
            // Field and property are set together so a new object starts with no differences, and
            // a Save of it counts as an insert rather than an update.
            _seqNum = SeqNum = 0;
            _from = From = "";
            _to = To = "";
            _dateTime = DateTime = null;
            _message = Message = "";
            _return = Return = "";
            _isSend = IsSend = false;
            _isError = IsError = false;
            _notification_SMSSeqNum = Notification_SMSSeqNum = 0;
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;

            // The true here marks the new-object path; the copy, reader and merge paths pass
            // false.
            AddOnInit(true);
        }
        /// <summary>
        /// Copies another row's values into a new object. With clearPrimaryKey left true SeqNum
        /// stays 0, so saving the copy inserts a new row; with false the copy points at the same
        /// row and Save updates it. A null source leaves the blank state from this() and skips the
        /// AddOnInit(false) call.
        /// </summary>
        public Notification_SMSQueue(Notification_SMSQueue notification_smsqueue, bool clearPrimaryKey = true)
            : this()
        {
            if (notification_smsqueue != null)
            {
                // Only the key is optional; every other value, including the audit columns, is
                // copied into both the field and the property, so the copy starts with no pending
                // changes.
                if (!clearPrimaryKey)
                {
					SeqNum = _seqNum = notification_smsqueue.SeqNum;
                }
                From = _from = notification_smsqueue.From;
                To = _to = notification_smsqueue.To;
                DateTime = _dateTime = notification_smsqueue.DateTime;
                Message = _message = notification_smsqueue.Message;
                Return = _return = notification_smsqueue.Return;
                IsSend = _isSend = notification_smsqueue.IsSend;
                IsError = _isError = notification_smsqueue.IsError;
                Notification_SMSSeqNum = _notification_SMSSeqNum = notification_smsqueue.Notification_SMSSeqNum;
                InsertedBy = _insertedBy = notification_smsqueue.InsertedBy;
                InsertedDateTime = _insertedDateTime = notification_smsqueue.InsertedDateTime;
                LastChangedBy = _lastChangedBy = notification_smsqueue.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = notification_smsqueue.LastChangedDateTime;

                AddOnInit(false);
            }  
        } 
        /// <summary>
        /// Builds an object from the current row of an open reader; the reader must already be
        /// positioned by Read and its columns must be in BASE_QUERY order.
        /// </summary>
        internal Notification_SMSQueue(SqlDataReader rs)
            : this()
        {
            Init(rs);

            AddOnInit(false);
        }
        /// <summary>
        /// Loads every column by ordinal position, so the order here has to match the SELECT list
        /// in BASE_QUERY exactly; moving a column in one without the other reads the wrong values
        /// or throws on a type mismatch. Both field and property are set, which clears any pending
        /// changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32, GetString and GetBoolean are used directly on these columns, so a database
            // NULL in any of them makes SqlDataReader throw; only the three date columns go
            // through a null-aware helper.
            SeqNum = _seqNum = rs.GetInt32(          0);
            From = _from = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(          1));
            To = _to = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(          2));
            // The three date columns are read through SqlHelper.GetNullableDate, which is why
            // their properties and fields are DateTime?.
            DateTime = _dateTime = SqlHelper.GetNullableDate(          rs, 3);
            Message = _message = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(          4));
            Return = _return = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(          5));
            IsSend = _isSend = rs.GetBoolean(          6);
            IsError = _isError = rs.GetBoolean(          7);
            Notification_SMSSeqNum = _notification_SMSSeqNum = rs.GetInt32(          8);
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(          9));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(          rs, 10);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(          11));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(          rs, 12);
        }
        /// <summary>
        /// Copies another object's values into the properties only, leaving the snapshot fields
        /// unchanged, so every merged value that differs from the loaded one shows up as a change
        /// on the next Save. SeqNum is not copied, so the target keeps its own row identity. A null
        /// argument changes nothing but AddOnInit(false) is still called.
        /// </summary>
        public void Merge(Notification_SMSQueue notification_smsqueue) 
        {
            if (notification_smsqueue != null)
            {
                From = notification_smsqueue.From;
                To = notification_smsqueue.To;
                DateTime = notification_smsqueue.DateTime;
                Message = notification_smsqueue.Message;
                Return = notification_smsqueue.Return;
                IsSend = notification_smsqueue.IsSend;
                IsError = notification_smsqueue.IsError;
                Notification_SMSSeqNum = notification_smsqueue.Notification_SMSSeqNum;
                InsertedBy = notification_smsqueue.InsertedBy;
                InsertedDateTime = notification_smsqueue.InsertedDateTime;
                LastChangedBy = notification_smsqueue.LastChangedBy;
                LastChangedDateTime = notification_smsqueue.LastChangedDateTime;
            } 
            
            // Runs whether or not a source was given, unlike the copy constructor, which only
            // calls it for a non-null source.
            AddOnInit(false);
        }
        #endregion
        #region Data Member Properties
        /// <summary>
        /// The key can only be set inside the assembly; Save sets it from the identity returned by
        /// an insert and Delete resets it to 0.
        /// </summary>
        public int SeqNum 
        { 
            get; internal set; 
        }
        public string From 
        { 
            get; set; 
        }
        public string To 
        { 
            get; set; 
        }
        public DateTime? DateTime 
        { 
            get; set; 
        }
        public string Message 
        { 
            get; set; 
        }
        public string Return 
        { 
            get; set; 
        }
        public bool IsSend 
        { 
            get; set; 
        }
        public bool IsError 
        { 
            get; set; 
        }
        public int Notification_SMSSeqNum 
        { 
            get; set; 
        }
        /// <summary>
        /// The audit columns have internal setters and are never written by Save; their values only
        /// arrive from the database through Refresh or Get.
        /// </summary>
        public string InsertedBy 
        { 
            get; internal set; 
        }
        public DateTime? InsertedDateTime 
        { 
            get; internal set; 
        }
        public string LastChangedBy 
        { 
            get; internal set; 
        }
        public DateTime? LastChangedDateTime 
        { 
            get; internal set; 
        }
        #region Helper Properties
		/// <summary>
		/// A row is taken to exist once it has a non-zero key, which is how Save picks between
		/// UPDATE and INSERT.
		/// </summary>
		public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
		/// <summary>
		/// Display identity is just the key, so every unsaved row shows as "0".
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
            get { return TABLE; } 
        }
        #endregion
        #endregion
        #region Public Instance Methods
        /// <summary>
        /// Saves this model to the database. 
        /// 
        /// If the model has never been saved, insert will be performed with a successful operation resulting 
        /// in this model containing the new identity key assigned. 
        /// 
        /// If the model has been saved, an update will be performed.
        /// 
        /// This function can be overridden to add custom added business logic.
        /// </summary> 
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // r stays null until one of the branches below creates it; the catch block relies on
            // that to know whether it has to build one.
            OperationResponseList r = null;
            IDataValidator v = null; 
            try
            {
                // The command is disposed when the block ends, on success or when an exception
                // propagates to the catch below.
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    // Update path. PreSave runs before validation so any defaults it sets are what
                    // the validator sees.
                    if (ExistsInDatabase) //Check for update necessity
                    {
                        r = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        //Set any defaults before update.
						PreSave(r, skipValidation);

                        //Validation
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Update);
                        }

                        // Any validation error stops the save before SQL is built; PostSave is
                        // then not called either.
                        if (!r.IsError)
                        {
                            bool first = true;
                            bool updateNeeded = false;
                            // Dirty-field update: each changed property adds "[Col]=@Col" and its
                            // parameter. first starts true, so the first column gets no
                            // leading comma and later ones do. For example, changing only To and
                            // IsSend gives "SET [To]=@To,[IsSend]=@IsSend".
                            cmd.CommandText = "UPDATE [dbo].[Notification_SMSQueue] SET ";
                            
                            // Each comparison is against the snapshot field, so a value set back
                            // to what was loaded counts as unchanged; string comparison here is by
                            // value, and nullable dates compare equal when both are null.
                            if (From != _from) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[From]=@From";
                                SqlHelper.AddWithValue(cmd, "@From", SqlDbType.VarChar, FROM_SIZE, EvalSqlString(false, true, From));
                                updateNeeded = true;
                                first = false;
                            }
                            if (To != _to) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[To]=@To";
                                SqlHelper.AddWithValue(cmd, "@To", SqlDbType.VarChar, TO_SIZE, EvalSqlString(false, true, To));
                                updateNeeded = true;
                                first = false;
                            }
                            // Date and bool parameters use the overload without an explicit
                            // SqlDbType or size, leaving the helper to choose them.
                            if (DateTime != _dateTime) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateTime]=@DateTime";
                                SqlHelper.AddWithValue(cmd, "@DateTime", DateTime);
                                updateNeeded = true;
                                first = false;
                            }
                            if (Message != _message) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Message]=@Message";
                                // Message and Return are bound with size -1, so they go as
                                // varchar(max) regardless of length.
                                SqlHelper.AddWithValue(cmd, "@Message", SqlDbType.VarChar, -1, EvalSqlString(false, true, Message));
                                updateNeeded = true;
                                first = false;
                            }
                            if (Return != _return) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Return]=@Return";
                                SqlHelper.AddWithValue(cmd, "@Return", SqlDbType.VarChar, -1, EvalSqlString(false, true, Return));
                                updateNeeded = true;
                                first = false;
                            }
                            if (IsSend != _isSend) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[IsSend]=@IsSend";
                                SqlHelper.AddWithValue(cmd, "@IsSend", IsSend);
                                updateNeeded = true;
                                first = false;
                            }
                            if (IsError != _isError) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[IsError]=@IsError";
                                SqlHelper.AddWithValue(cmd, "@IsError", IsError);
                                updateNeeded = true;
                                first = false;
                            }
                            if (Notification_SMSSeqNum != _notification_SMSSeqNum) 
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Notification_SMSSeqNum]=@Notification_SMSSeqNum";
                                SqlHelper.AddWithValue(cmd, "@Notification_SMSSeqNum", Notification_SMSSeqNum);
                                updateNeeded = true;
                                first = false;
                            }

                            //Append WHERE for update based on primary key. 
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key parameter is always added, even when no column changed and
                            // the command is never executed.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            //Append WHERE for update based on timestamp 
                            if (LastChangedDateTime == null)
                            {
                                // A null timestamp needs IS NULL because "= NULL" never matches in
                                // SQL; without this branch a row that has never been changed could
                                // not be updated. Together with the key, this clause makes the
                                // UPDATE affect no row if someone else changed it since it was
                                // loaded.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The loaded timestamp must match exactly; after a successful save
                                // Refresh reloads it, so repeated saves on one object keep
                                // matching.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            //Execute query if required 
                            if (updateNeeded)
                            {
                                // The 1 is passed alongside a WHERE clause that can match at most
                                // one row, since SeqNum is the key.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                r.AddResult("Save", result);

                                if (!result.IsError)
                                {
                                    // Re-reading the row copies the saved values into the snapshot
                                    // fields, so the next Save sees no changes, and it picks up
                                    // the audit columns and new LastChangedDateTime.
                                    Refresh();
                                }
                            }

							// Reached even when nothing changed and no SQL ran, so PostSave logic
							// sees every update attempt that passed validation.
							PostSave(r, skipValidation);
                        }
                    }
                    else //Insert
                    {
                        // Insert path, taken whenever SeqNum is 0; validation runs with
                        // ModelOperation.Insert instead of Update.
                        r = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        //Set any defaults before insert.
						PreSave(r, skipValidation);

                        //Validation
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Insert);
                        }

                        // Unlike the update path, every data column is sent, not only the changed
                        // ones; the audit columns are left to the database.
                        if (!r.IsError)
                        {
                            //NOTE: SeqNum is not inserted directly since it is an identity column. 
                            cmd.CommandText = "INSERT INTO [dbo].[Notification_SMSQueue] ([From],[To],[DateTime],[Message],[Return],[IsSend],[IsError],[Notification_SMSSeqNum]) VALUES (@From,@To,@DateTime,@Message,@Return,@IsSend,@IsError,@Notification_SMSSeqNum)";
                            // Same bindings as the update path: From and To sized by their
                            // constants, Message and Return as varchar(max), dates and flags
                            // untyped.
                            SqlHelper.AddWithValue(cmd, "@From", SqlDbType.VarChar, FROM_SIZE, EvalSqlString(false, true, From));
                            SqlHelper.AddWithValue(cmd, "@To", SqlDbType.VarChar, TO_SIZE, EvalSqlString(false, true, To));
                            SqlHelper.AddWithValue(cmd, "@DateTime", DateTime);
                            SqlHelper.AddWithValue(cmd, "@Message", SqlDbType.VarChar, -1, EvalSqlString(false, true, Message));
                            SqlHelper.AddWithValue(cmd, "@Return", SqlDbType.VarChar, -1, EvalSqlString(false, true, Return));
                            SqlHelper.AddWithValue(cmd, "@IsSend", IsSend);
                            SqlHelper.AddWithValue(cmd, "@IsError", IsError);
                            SqlHelper.AddWithValue(cmd, "@Notification_SMSSeqNum", Notification_SMSSeqNum);

                            // The helper returns the identity value the database assigned to the
                            // new row, which becomes SeqNum below.
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            r.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                 // Setting the key first is needed: Refresh queries by SeqNum, and
                                 // with 0 it would find no row and leave the object looking
                                 // unsaved.
                                 SeqNum = result.Identity;
                                 //Set timestamps 
                                 Refresh();
                           }

							// PostSave runs after the insert whether or not the SQL succeeded, as
							// long as validation passed.
							PostSave(r, skipValidation);
                        }
                    } //End insert 
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then added to the result list, so callers see it in
                // the returned list rather than as a thrown error.
                LOG.Error(ex);
                // r can still be null here if the exception was thrown before r was assigned, for
                // example while getting the command; a list is then created to carry it.
                if (r == null) r = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                r.AddResult("Save", ex);
            } 

            // Never null on return: every path either built a list in a branch or created one in
            // the catch.
            return r; 
        }
        /// <summary>
        /// Re-queries this model. 
        /// </summary> 
        public override bool Refresh()
        {
            // Returns true only when a row with the current SeqNum was found and loaded; a missing
            // row or any exception gives false and leaves the object as it was.
            bool ok = false;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so appending the WHERE text directly still
                    // yields valid SQL.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Init overwrites both properties and fields, so any unsaved edits on this
                        // object are discarded.
                        if (rs.Read())
                        {
                            Init(rs);
                            ok = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ok = false;
            }
            return ok;
        }
        #endregion
        #region Public Static Methods
        /// <summary>
        /// Loads one row by key. Returns null both when no row has that key and when the query
        /// fails, so callers cannot tell the two apart from the result alone.
        /// </summary>
        public static Notification_SMSQueue Get(int SeqNum)
        {
            Notification_SMSQueue r = null;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // At most one row is read; the key makes a second match impossible.
                        if (rs.Read())
                        {
                            r = new Notification_SMSQueue(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                r = null;
            }
            return r;
        }
        /// <summary>
        /// Loads all rows whose keys are in the list through an IN clause built by SqlHelper. Keys
        /// with no row are simply absent from the result, and the result order is whatever the
        /// database returns, not the order of the input list.
        /// </summary>
        public static List<Notification_SMSQueue> Get(System.Collections.Generic.List<int> SeqNum)
        {
            List<Notification_SMSQueue> r = new List<Notification_SMSQueue>();
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The helper appends the "[SeqNum] IN (...)" condition and its parameters,
                    // named from the "@Param" prefix, after the WHERE already in the text.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            r.Add(new Notification_SMSQueue(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On failure any rows already read are dropped and an empty list is returned, so a
                // partial result is never returned.
                r = new List<Notification_SMSQueue>();
            }
            return r;
        }
        #endregion
        #region Public Static Helpers 
        /// <summary>
        /// Discards unsaved edits by copying the snapshot fields back into the properties,
        /// including the key and audit columns, which leaves Save with nothing to update.
        /// </summary>
        public void ResetFromCached()
        {
			SeqNum = _seqNum;
            From = _from;
            To = _to;
            DateTime = _dateTime;
            Message = _message;
            Return = _return;
            IsSend = _isSend;
            IsError = _isError;
            Notification_SMSSeqNum = _notification_SMSSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes this row by key. Validation can block it; PreDelete is not called, as the
        /// existing note explains.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try, unlike in Save, so the catch block can always add to it.
            OperationResponseList r = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator v = null;
            try
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    //Validation
                    if (!skipValidation)
                    {
                        v = GetDataValidator();
                        r.Validation = v.Validate(ModelOperation.Delete);
                    }

                    // Validation errors stop the delete before any SQL runs, and PostDelete is
                    // then not called.
                    if (!r.IsError)
                    {
                        //PreDelete is not called as the object
                        //is removed by the execution just below.
                        cmd.CommandText = "DELETE FROM [dbo].[Notification_SMSQueue] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // The delete uses the key only, with no timestamp check, so it removes the
                        // row even if it changed since this object loaded it.
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        r.AddResult("Delete", result);
                        // PostDelete runs before the success check, so it is called for failed
                        // deletes as well as successful ones.
                        PostDelete(r);

                        if (!result.IsError)
                        {
                            //Reset to cleared state. 
                            SeqNum = _seqNum = 0;
                            // Only the key and audit values are cleared; From, To, Message and the
                            // other data stay on the object, so a later Save would insert them as
                            // a new row with a new key.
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
                r.AddResult("Delete", ex);
            } 
            return r;
        }
        #endregion
        #region Query 
        /// <summary>
        /// Shared SELECT for Get and Refresh. The column order here is the ordinal order Init
        /// depends on. The WITH(NOLOCK) hint lets reads return rows from transactions that are not
        /// yet committed, and the trailing space lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Notification_SMSQueue].[SeqNum],[Notification_SMSQueue].[From],[Notification_SMSQueue].[To],[Notification_SMSQueue].[DateTime],[Notification_SMSQueue].[Message],[Notification_SMSQueue].[Return],[Notification_SMSQueue].[IsSend],[Notification_SMSQueue].[IsError],[Notification_SMSQueue].[Notification_SMSSeqNum],[Notification_SMSQueue].[InsertedBy],[Notification_SMSQueue].[InsertedDateTime],[Notification_SMSQueue].[LastChangedBy],[Notification_SMSQueue].[LastChangedDateTime] FROM [dbo].[Notification_SMSQueue] WITH(NOLOCK) ";
        #endregion
        #region Standard Methods
        public override string ToString()
        {
            // Returns the fixed type name, not any of the row's values.
            return "Notification_SMSQueue";
        }
        public override Boolean Equals(object obj)
        {
            // Equality is by key alone, so any two unsaved objects (both SeqNum 0) compare equal,
            // and two objects loaded from the same row are equal even if their unsaved edits
            // differ.
            return ( (obj != null) && (obj is Notification_SMSQueue) && ((Notification_SMSQueue)obj).SeqNum == this.SeqNum);
        }
        public override Int32 GetHashCode()
        {
            // Hash matches Equals by using only SeqNum; since Save and Delete change the key, an
            // object's hash changes across those calls.
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
