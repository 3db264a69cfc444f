#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// DelTicketBatch
    /// </summary>
    public class DelTicketBatch : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof( DelTicketBatch ).FullName);

        /// <summary>
        /// table name
        /// </summary>
        public static readonly string TABLE = "DelTicketBatch";

        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_BatchNum = "BatchNum";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_Scanned = "Scanned";
        /// <summary>
        /// 
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100 ;
        /// <summary>
        /// 
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100 ;
        /// <summary>
        /// Every statement built on this text expects the six columns in exactly this order,
        /// because Init reads them by position. Adding, removing or reordering a column here means
        /// changing the ordinals in Init to match. WITH(NOLOCK) lets the read return rows from
        /// transactions that have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [DelTicketBatch].[BatchNum],[DelTicketBatch].[InsertedBy],[DelTicketBatch].[InsertedDateTime],[DelTicketBatch].[LastChangedBy],[DelTicketBatch].[LastChangedDateTime],[DelTicketBatch].[Scanned] FROM [dbo].[DelTicketBatch] WITH(NOLOCK) ";

        /// <summary>
        /// The underscore fields hold the values as last loaded, copied or reset. Save compares
        /// Scanned against _scanned to decide what to update, and ResetFromCached restores every
        /// property from these fields.
        /// </summary>
        private int _batchNum = default(int);
        private string _insertedBy = default(string);
        private DateTime? _insertedDateTime = default(DateTime?);
        private string _lastChangedBy = default(string);
        private DateTime? _lastChangedDateTime = default(DateTime?);
        private byte _scanned = default(byte);

        /// <summary>
        /// Construct a new (empty) model
        /// </summary>
        public DelTicketBatch() : base()
        {
            // Each property and its cached field are set together, so a new model starts with
            // nothing pending. BatchNum 0 makes ExistsInDatabase false, so the first Save inserts
            // a new row.
            BatchNum = _batchNum = default(int);
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            Scanned = _scanned = 0;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="delticketbatch"></param>
        public DelTicketBatch(DelTicketBatch delticketbatch, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the second
            // AddOnInit call.
            if (delticketbatch != null)
            {
                // By default the key stays 0, so saving the copy inserts a new row instead of
                // updating the source row.
                if (!clearPrimaryKey)
                {
                    BatchNum = _batchNum = delticketbatch.BatchNum;
                }
                // The cached fields are set as well, so the copy treats the source's values as its
                // loaded state. A Save straight after copying with the key kept finds no change in
                // Scanned and issues no UPDATE.
                InsertedBy = _insertedBy = delticketbatch.InsertedBy;
                InsertedDateTime = _insertedDateTime = delticketbatch.InsertedDateTime;
                LastChangedBy = _lastChangedBy = delticketbatch.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = delticketbatch.LastChangedDateTime;
                Scanned = _scanned = delticketbatch.Scanned;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used by Get and Refresh paths. The reader must already be on a row that was selected
        /// with BASE_QUERY.
        /// </summary>
        internal DelTicketBatch(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 5 follow the column order in BASE_QUERY. GetString throws on a NULL in
            // InsertedBy or LastChangedBy. Only the two date columns are read as nullable.
            BatchNum = _batchNum = rs.GetInt32(0);
            // Every read overwrites both the property and its cached field, so Refresh throws away
            // any unsaved edits.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(2);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(4);
            Scanned = _scanned = rs.GetByte(5);
        }

        /// <summary>
        /// Copys fields from the supplied model to this one
        /// </summary>
        /// <param name="delticketbatch">any model that can be cast to a DelTicketBatch</param>
        public void Merge(DelTicketBatch delticketbatch)
        {
            // Only the properties change, not the cached fields, so a later Save still sees a
            // difference in Scanned against the loaded value. BatchNum is never merged, so the
            // model keeps its own row identity.
            if (delticketbatch != null)
            {
                InsertedBy = delticketbatch.InsertedBy;
                InsertedDateTime = delticketbatch.InsertedDateTime;
                LastChangedBy = delticketbatch.LastChangedBy;
                LastChangedDateTime = delticketbatch.LastChangedDateTime;
                Scanned = delticketbatch.Scanned;
            }
            // This runs even when the source is null.
            AddOnInit(false);
        }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public int BatchNum { get; internal set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public byte Scanned { get; set; }

        /// <summary>
        /// Gets WHETHER or not this model exists in the database.
        /// This is NOT the same as IsInsert. Combined with IsInsert, you can determine whether calling
        /// save will result in an insert, update, or exception.
        /// </summary>
        override public bool ExistsInDatabase
        {
            get
            {
                // Identity values are taken to be non-zero. A model with BatchNum 0 is always
                // treated as not yet stored.
                bool temp = (BatchNum != 0);          // please leave the "temp=" in this line!
                return temp;
            }
        }

        /// <summary>
        /// Gets whether calling save without skipping validation will result in an Insert.
        /// If calling save actually results in an insert may depend on whether the validation was skipped.
        /// For instance, now an unsaved model may have a primary key already set, such as a sequence generated GUID
        /// By skipping validation, one could immediately call save with an unsaved model with a primary key and successfully
        /// going forward as though it had been loaded from the database.
        /// </summary>
        override public bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Gets a default "nice name" for this model.
        /// This is not guaranteed to be unique across builds in the database.
        /// </summary>
        override public string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved model gives "0".
                return BatchNum.ToString();
            }
        }

        /// <summary>
        /// Gets the name of the table which is used for Save functions.
        /// This property can be overriden if a derived class (child class) wants to save to a different table.
        /// </summary>
        override public string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Attempts to update or insert this model to its primary table source. 
        /// If this model was retrieved from a DelTicketBatch.Get method, then the underlying data will be updated.
        /// Otherwise, a new DelTicketBatch will be inserted and the StatusBO properties of this model will
        /// be set on success.
        /// Returns SUCCESS if values pass underlying model validation and SQL insert success.
        /// </summary>
        /// <param name="skipValidation">Whether to skip the validation step while saving.</param>
        /// <returns>SUCCESS if values pass underlying model validation and SQL insert success. Records errors otherwise.</returns>
        override public OperationResponseList Save( bool skipValidation = false )
        {
            OperationResponseList retVal = null;
            IDataValidator validator = null;
            try
            {
                // The command is disposed when the block ends. Save and Refresh each build their
                // own command.
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    if( ExistsInDatabase )
                    {
                        retVal = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        PreSave( retVal, skipValidation );
                        if( !skipValidation )
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate( ModelOperation.Update );
                        }
                        if( !retVal.IsError )
                        {
                            // Scanned is the only column this UPDATE can change. Changes made to
                            // other properties through internal setters are never written.
                            bool firstChange = true;
                            bool makeChange = false;
                            cmd.CommandText = "UPDATE [dbo].[DelTicketBatch] SET ";
                            if( Scanned != _scanned )
                            {
                                cmd.CommandText += ( firstChange ? "" : "," ) + "[Scanned]=@Scanned";
                                cmd.AddWithValue( "@Scanned", Scanned );
                                makeChange = true;
                                firstChange = false;
                            }
                            // The WHERE clause is appended even when no SET item was added. That
                            // text is only executed when makeChange is true, because "SET  WHERE"
                            // would be invalid SQL.
                            cmd.CommandText += " WHERE [BatchNum]=@BatchNum ";
                            cmd.AddWithValue( "@BatchNum", BatchNum );
                            // This is an optimistic concurrency check. The row is updated only if
                            // LastChangedDateTime still equals the loaded value, or if both are
                            // null. If another writer has changed the row, no rows match, and the
                            // expected count of 1 passed to ExecuteUpdateWithErrorReporting is not
                            // met.
                            if( LastChangedDateTime == null ) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; cmd.AddWithValue( "@LastChangedDateTime", LastChangedDateTime.Value ); }
                            if( makeChange )
                            {
                                SqlResponse result = cmd.ExecuteUpdateWithErrorReporting( 1 );
                                retVal.AddResult( "Save", result );
                                if( !result.IsError )
                                {
                                    // Refresh reloads the row, including the new
                                    // LastChangedDateTime and the cached fields, so the next Save
                                    // compares against the stored state. A failed refresh is not
                                    // reported in retVal.
                                    Refresh();
                                }
                            }
                            // PostSave runs whether or not an UPDATE was issued. It is skipped
                            // when validation fails.
                            PostSave( retVal, skipValidation );
                        }
                    }
                    else
                    {
                        retVal = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        PreSave( retVal, skipValidation );
                        if( !skipValidation )
                        {
                            validator = GetDataValidator();
                            retVal.Validation = validator.Validate( ModelOperation.Insert );
                        }
                        if( !retVal.IsError )
                        {
                            // Only Scanned is supplied. BatchNum comes from the identity, and any
                            // audit columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[DelTicketBatch] ([Scanned]) VALUES (@Scanned)";
                            cmd.AddWithValue( "@Scanned", Scanned );
                            SqlResponse result = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                            retVal.AddResult( "Save", result );
                            if( !result.IsError )
                            {
                                // The key must be set before Refresh, because Refresh selects by
                                // BatchNum.
                                BatchNum = result.Identity;
                                Refresh();
                            }
                            PostSave( retVal, skipValidation );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                // retVal is still null if the exception happens before the OperationResponseList
                // is created, for example inside DbLogon.SqlCommand, and then it is created here.
                LOG.Error( e );
                if( retVal == null ) { retVal = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this ); }
                retVal.AddResult( "Save", e );
            }
            return retVal;
        }

        /// <summary>
        /// Refresh this DelTicketBatch's values from the database.
        /// Returns SUCCESS if the current values are replaced with fields grabbed from the database.
        /// </summary>
        /// <returns></returns>
        override public bool Refresh()
        {
            // This returns false both when no row has this BatchNum and when an error occurs. In
            // either case the model is left unchanged.
            bool retVal = false;
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [BatchNum]=@BatchNum";
                    cmd.AddWithValue( "@BatchNum", BatchNum );
                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            Init( rs );
                            retVal = true;
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// This returns null both when no row matches and when the query fails. The exception is
        /// only logged.
        /// </summary>
        static public DelTicketBatch Get(
            int BatchNum
            )
        {
            DelTicketBatch result = null;
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [BatchNum]=@BatchNum";
                    cmd.AddWithValue( "@BatchNum", BatchNum );
                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            result = new DelTicketBatch( rs );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The WHERE clause is completed by AddSqlInClause. On any error this returns an empty
        /// list, so a failure cannot be told apart from no matches. Rows come back in the order the
        /// server returns them, not in the order of the input list.
        /// </summary>
        static public List<DelTicketBatch> Get( List<int> BatchNum )
        {
            List<DelTicketBatch> items = new List<DelTicketBatch>();
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause<int>( "@Param", "[BatchNum]", BatchNum, false, false );
                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        while( rs.Read() )
                        {
                            items.Add( new DelTicketBatch( rs ) );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                items = new List<DelTicketBatch>();
            }
            return items;
        }

        /// <summary>
        /// This function will "reset" this model object from cached values.
        /// When loading from the database, this model object is cloned to set aside the values at the time of creation.
        /// If this model is out of sync with other models, then this function can get it back to the original value.
        /// NOTE: Use Refresh() if you REALLY want to go back to the database and make sure this model is up-to-date.
        /// </summary>
        public void ResetFromCached()
        {
            // This only copies the cached fields back into the properties. The database is not
            // read.
            BatchNum = _batchNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            Scanned = _scanned;
        }

        /// <summary>
        /// Attempts to delete the DelTicketBatch identified by this model from the underlying database.
        /// </summary>
        /// <param name="skipValidation">Whether to skip the validation step while saving.</param>
        /// <returns>SUCCESS if able to delete from the database, records errors otherwise (such as if not in the DB, or if in use).</returns>
        override public OperationResponseList Delete( bool skipValidation = false )
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    if( !skipValidation )
                    {
                        validator = GetDataValidator();
                        retVal.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if( !retVal.IsError )
                    {
                        // This deletes by key only. There is no LastChangedDateTime check here,
                        // unlike Save.
                        cmd.CommandText = "DELETE FROM [dbo].[DelTicketBatch] WHERE [BatchNum]=@BatchNum";
                        cmd.AddWithValue( "@BatchNum", BatchNum );

                        SqlResponse result = cmd.ExecuteDeleteWithErrorReporting();
                        retVal.AddResult( "Delete", result );
                        // PostDelete runs before the fields are cleared, so it still sees the
                        // deleted row's values.
                        PostDelete( retVal );
                        if( !result.IsError )
                        {
                            // Setting BatchNum to 0 makes the model count as unsaved, so a later
                            // Save inserts a new row. Scanned is kept.
                            BatchNum = _batchNum = default(int);
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                retVal.AddResult( "Delete", e );
            }
            return retVal;
        }

        override public String ToString()
        {
            return "DelTicketBatch";
        }

        /// <summary>
        /// Equality and the hash depend only on the key, so all unsaved models with key 0 are equal
        /// to one another. The key changes after an insert or a delete, so a model should not be
        /// kept in a hash set or used as a dictionary key across those calls.
        /// </summary>
        override public bool Equals(Object obj)
        {
            bool retVal =
                ( ( obj != null ) &&
                  ( obj is DelTicketBatch ) &&
                  ( ( ( DelTicketBatch )obj ).BatchNum == BatchNum ) );
            return retVal;
        }

        override public int GetHashCode()
        {
            return BatchNum.GetHashCode();
        }

        override protected void AddOnInit( bool isDefaultConstructor )
        {

        }

        override protected void PostSave( OperationResponseList OperationResponseList, bool skipValidation )
        {

        }
    }
}
