/*
 * Maps one row of [dbo].[ControlTable] to an object and runs its reads and writes through
 * SqlHelper and the DbLogon command. Each column is held twice: a public property the caller
 * edits, and a private field with the value last loaded. Save compares the two so that an update
 * writes only the changed columns. Save inserts when SeqNum is 0 and otherwise updates under a
 * LastChangedDateTime check, then calls Refresh, whose Init resets both copies from the stored
 * row. Failures are logged and returned as null, false, an empty list or an entry in the
 * OperationResponseList rather than thrown.
 */
using Zenlavo.Database;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// SeqNum is the record's identity, and 0 marks a record not yet stored; ExistsInDatabase,
    /// IsInsert, Equals and GetHashCode all derive from it.
    /// </summary>
    public class ControlTable : AbstractModel
    {
        /// <summary>
        /// Receives every exception caught by Save, Refresh, both Get overloads and Delete, since
        /// those methods report failure through their return values instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ControlTable).FullName);
        
        /// <summary>
        /// Also returned as DefaultFriendlyName and by nothing else in this class.
        /// </summary>
        public static readonly string TABLE = "ControlTable";

        /// <summary>
        /// Column names matching the bracketed names hard-coded in BASE_QUERY and in the INSERT,
        /// UPDATE and DELETE text; renaming a column means changing both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_FileCode = "FileCode";
        public static readonly string CN_FSeqNum = "FSeqNum";
        public static readonly string CN_Control = "Control";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int CONTROL_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        /// <summary>
        /// The column order here fixes the ordinals Init reads (SeqNum at 0 through
        /// LastChangedDateTime at 7), so adding or reordering columns must be matched there. The
        /// trailing space lets callers append a WHERE clause directly. WITH(NOLOCK) reads without
        /// taking shared locks, so rows written by uncommitted transactions can be returned.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [ControlTable].[SeqNum],[ControlTable].[FileCode],[ControlTable].[FSeqNum],[ControlTable].[Control],[ControlTable].[InsertedBy],[ControlTable].[InsertedDateTime],[ControlTable].[LastChangedBy],[ControlTable].[LastChangedDateTime] FROM [dbo].[ControlTable] WITH(NOLOCK) ";

        /// <summary>
        /// Snapshot of each column as last loaded, copied or reset; Save compares the properties
        /// against these to choose the SET columns, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        private int _fileCode;
        private int _fSeqNum;
        private string _control;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets each property and its snapshot to the same default, so a fresh instance has no
        /// pending changes; Control starts as null while the two audit names start as empty
        /// strings.
        /// </summary>
        public ControlTable()
        {
                this.SeqNum = this._seqNum = 0;
                this.FileCode = this._fileCode = 0;
                this.FSeqNum = this._fSeqNum = 0;
                this.Control = this._control = null;
                this.InsertedBy = this._insertedBy = "";
                this.InsertedDateTime = this._insertedDateTime = null;
                this.LastChangedBy = this._lastChangedBy = "";
                this.LastChangedDateTime = this._lastChangedDateTime = null;
            this.AddOnInit(true);
        
        }

        
        /// <summary>
        /// Copy Constructor
        /// </summary>
        public ControlTable(ControlTable controltable, bool clearPrimaryKey = true) : this()
        {
	    // With the default clearPrimaryKey of true, SeqNum stays 0 from this(), so the copy counts
	    // as new and its Save inserts a fresh row. Because the snapshot fields are copied as well,
	    // a copy that keeps the key has no differences to write: its Save builds an UPDATE but
	    // never executes it. A null source leaves the plain defaults.
	    if (controltable != null)
            {
                if (!clearPrimaryKey)
                {
                    this.SeqNum = this._seqNum = controltable.SeqNum;
                }
                this.FileCode = this._fileCode = controltable.FileCode;
                this.FSeqNum = this._fSeqNum = controltable.FSeqNum;
                this.Control = this._control = controltable.Control;
                this.InsertedBy = this._insertedBy = controltable.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = controltable.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = controltable.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = controltable.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Load constructor
        /// </summary>
        internal ControlTable(SqlDataReader rs) : this()
        {
            // Init fills both the properties and the snapshot from the reader's current row, so a
            // loaded object starts with nothing to update; the reader must already be positioned
            // by Read().
            this.Init(rs);
            this.AddOnInit(false);
        }
        
        /// <summary>
        /// Initialize all database fields
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Reads by ordinal, so the reader must come from a query selecting the columns in
            // BASE_QUERY's order. GetInt32 and GetString throw on a NULL value, so SeqNum,
            // FileCode, FSeqNum, InsertedBy and LastChangedBy must be non-null; only Control and
            // the two dates go through the nullable helpers.
            SeqNum = _seqNum = rs.GetInt32(0);
            FileCode = _fileCode = rs.GetInt32(1);
            FSeqNum = _fSeqNum = rs.GetInt32(2);
            Control = _control = (string)SqlHelper.GetNullableString(rs,3);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,7);
        }
        
        /// <summary>
        /// Merge the properties of another ControlTable object into this instance
        /// </summary>
        public void Merge(ControlTable controltable)
        {
            // Copies the other record's values into the properties only, leaving SeqNum and the
            // snapshot untouched, so a later Save on a stored record writes whichever of FileCode,
            // FSeqNum and Control now differ. LastChangedDateTime is copied too, so that Save's
            // concurrency check compares against the other record's timestamp.
            if (controltable != null)
            {
                this.FileCode = controltable.FileCode;
                this.FSeqNum = controltable.FSeqNum;
                this.Control = controltable.Control;
                this.InsertedBy = controltable.InsertedBy;
                this.InsertedDateTime = controltable.InsertedDateTime;
                this.LastChangedBy = controltable.LastChangedBy;
                this.LastChangedDateTime = controltable.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        
        /// <summary> Gets the SeqNum property for this ControlTable instance.</summary>
        public int SeqNum { 
            // Assigned from the identity on insert and reset to 0 by Delete; code outside the
            // assembly can only read it.
            get; internal set;
        }
        /// <summary> Gets or sets the FileCode property for this ControlTable instance.</summary>
        public int FileCode { 
            get; set;
        }
        /// <summary> Gets or sets the FSeqNum property for this ControlTable instance.</summary>
        public int FSeqNum { 
            get; set;
        }
        /// <summary> Gets or sets the Control property for this ControlTable instance.</summary>
        public string Control { 
            get; set;
        }
        /// <summary> Gets or sets the InsertedBy property for this ControlTable instance.</summary>
        public string InsertedBy { 
            // Save never sends the four audit values; they reach this object only through Init or
            // a copy or merge.
            get; internal set;
        }
        /// <summary> Gets or sets the InsertedDateTime property for this ControlTable instance.</summary>
        public DateTime? InsertedDateTime { 
            get; internal set;
        }
        /// <summary> Gets or sets the LastChangedBy property for this ControlTable instance.</summary>
        public string LastChangedBy { 
            get; internal set;
        }
        /// <summary> Gets or sets the LastChangedDateTime property for this ControlTable instance.</summary>
        public DateTime? LastChangedDateTime { 
            get; internal set;
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // For example, a new instance, or one just deleted, has SeqNum 0 and reports
                // false, which sends Save down the insert path.
                return this.SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase; ;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved record gives "0".
                return this.SeqNum.ToString();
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
        /// PreSave runs before validation, and PostSave runs after the write attempt whether or not
        /// the SQL reported an error, but is skipped when validation left an error.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList mr = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        //Update
                        mr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(mr,skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            mr.Validation = validator.Validate(ModelOperation.Update);
                        }
                        
                        if (!mr.IsError)
                        {
                            
                            // firstField decides whether a comma is needed and isUpdate records
                            // whether any column changed. Trace: if only FSeqNum and Control
                            // changed, the text becomes UPDATE [dbo].[ControlTable] SET
                            // [FSeqNum]=@FSeqNum,[Control]=@Control followed by the WHERE clause.
                            bool firstField = true;
                            bool isUpdate = false;
                            command.CommandText = "UPDATE [dbo].[ControlTable] SET ";
                            
                            //Only update if the new value does not equal to the current;
                            if (this.FileCode != _fileCode)
                            {
                                command.CommandText += (firstField ? "" : ",") + "[FileCode]=@FileCode";
                                SqlHelper.AddWithValue(command, "@FileCode", this.FileCode);
                                isUpdate = true;
                                firstField = false;
                            }
                            
                            //Only update if the new value does not equal to the current;
                            if (this.FSeqNum != _fSeqNum)
                            {
                                command.CommandText += (firstField ? "" : ",") + "[FSeqNum]=@FSeqNum";
                                SqlHelper.AddWithValue(command, "@FSeqNum", this.FSeqNum);
                                isUpdate = true;
                                firstField = false;
                            }
                            
                            //Only update if the new value does not equal to the current;
                            if (this.Control != _control)
                            {
                                command.CommandText += (firstField ? "" : ",") + "[Control]=@Control";
                                SqlHelper.AddWithValue(command, "@Control", System.Data.SqlDbType.VarChar, CONTROL_SIZE, EvalSqlString(true, true, this.Control));
                                isUpdate = true;
                                firstField = false;
                            }
                            
                            
                            // The WHERE text and @SeqNum are appended even when no column changed;
                            // in that case the command is built but never run.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                            
                            //If using Optimistic Concurrency then set Action for the WHERE clause
                            if (this.LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                             
                            // With no changed columns, nothing is executed, no result is added and
                            // Refresh is skipped, but PostSave still runs.
                            if (isUpdate)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                mr.AddResult("Save", sr);

                                // Refresh reruns Init, which copies the stored row into both the
                                // properties and the snapshot, so the next Save sees no
                                // differences and carries the new timestamp for its concurrency
                                // check.
                                if (!sr.IsError) 
                                {
                                    //reload to get new lastchanged date
                                    this.Refresh();
                                }
                            }
                            PostSave(mr, skipValidation);
                        }
                    }
                    else
                    {
                        //Insert
                        mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this) ;
                        PreSave(mr, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            mr.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        
                        if (!mr.IsError)
                        {
                            // Only FileCode, FSeqNum and Control are inserted; SeqNum comes back
                            // as the identity, and the audit columns are read back by the Refresh
                            // after a successful insert.
                            command.CommandText = "INSERT INTO [dbo].[ControlTable] ([FileCode],[FSeqNum],[Control]) " +
                                                    "VALUES (@FileCode,@FSeqNum,@Control)";
                            SqlHelper.AddWithValue(command, "@FileCode", this.FileCode);
                            SqlHelper.AddWithValue(command, "@FSeqNum", this.FSeqNum);
                            SqlHelper.AddWithValue(command, "@Control", System.Data.SqlDbType.VarChar, CONTROL_SIZE, EvalSqlString(true, true, this.Control));
                            
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            mr.AddResult("Save", sr);

                            if (!sr.IsError) 
                            {
                                // The identity must be set before Refresh, which looks the row up
                                // by SeqNum; if that Refresh fails, the snapshot still holds the
                                // pre-insert values, and the update on the next Save writes any
                                // column that differs from them.
                                this.SeqNum = (int)sr.Identity;

                                //reload to get new lastchanged date
                                this.Refresh();
                            }
                            PostSave(mr, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // mr is still null if the exception came from getting the command before mr was
                // assigned, so it is created here.
                if (mr == null)
                {
                    mr = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                // The exception is recorded in the response and not rethrown, so callers must
                // inspect the result to detect a failure.
                mr.AddResult("Save", e);
            }
            
            return mr;
        }
        
        
        
        /// <summary>
        /// Reloads the row for the current SeqNum. It returns false and leaves every value as it
        /// was when no row matches, for instance after the row was deleted, or when the query
        /// throws.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                
                    SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                    
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                success = false;
            }
            
            return success;
        }
        
        /// <summary>
        /// Retrieve a single ControlTable object 
        /// </summary>
        /// <param name="SeqNum">Primary Key</param>
        public static ControlTable Get(int SeqNum)
        {
            // Returns null both when no row has that key and when the query fails; the two cases
            // can be told apart only through the log.
            ControlTable item = null;
    
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
            
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            item = new ControlTable(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = null;
            }
            
            return item;
        }
    
        /// <summary>
        /// Retrieve a list of ControlTable objects by primary key
        /// </summary>
        /// <param name="SeqNum">Primary Key</param>
        public static List<ControlTable> Get(List<int> SeqNum)
        {
            // Keys with no row are simply missing, so the result can be shorter than the input,
            // and rows come back in the server's order. Any failure yields an empty list, the same
            // as no matches.
            List<ControlTable> records = new List<ControlTable>();
    
            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    
                    // The condition on [SeqNum] for the listed keys goes straight after the
                    // trailing WHERE, so the text must end with it.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
            
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while(rs.Read())
                        {
                            records.Add(new ControlTable(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                records = new List<Zenlavo.Model.Common.ControlTable>();
            }
            
            return records;
        }
        
        /// <summary>
        /// Discards unsaved edits by copying the snapshot back into every property, SeqNum
        /// included; after a Merge, for example, this restores the values as last loaded.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = this._seqNum;
            this.FileCode = this._fileCode;
            this.FSeqNum = this._fSeqNum;
            this.Control = this._control;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }
        
        /// <summary>
        /// Validation runs first, and the DELETE runs only if it left no error. PostDelete is
        /// called after the result is added but before the keys are reset, so an override still
        /// sees the deleted SeqNum.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        mr.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    
                    if (!mr.IsError)
                    {
                        //Perform actual delete
                        command.CommandText = "DELETE FROM [dbo].[ControlTable] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);
                        
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        mr.AddResult("Delete", sr);
                        PostDelete(mr);
                        
                        // Only SeqNum and the audit values are cleared; FileCode, FSeqNum and
                        // Control keep their values, so a later Save inserts them as a new row.
                        if (!sr.IsError)
                        {
                            //Reset the keys
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // As in Save, the exception goes into the response and is not rethrown.
                mr.AddResult("Delete", e);
            }
            
            return mr;
        }
        
        public override String ToString()
        {
            return "ControlTable";
        }
        
        /// <summary>
        /// Two instances are equal when both are ControlTable and share SeqNum, so any two unsaved
        /// records, with SeqNum 0, compare equal whatever their other values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                return obj is ControlTable && ((ControlTable)obj).SeqNum == this.SeqNum;
            }
        }
        
        /// <summary>
        /// Hashes SeqNum alone to agree with Equals; since an insert and a Delete change SeqNum,
        /// the hash changes with them, so an instance held in a hash-based collection across those
        /// calls is no longer found under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
    }
}
