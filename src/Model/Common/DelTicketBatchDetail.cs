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
    /// DelTicketBatchDetail
    /// </summary>
    public class DelTicketBatchDetail : AbstractModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof( DelTicketBatchDetail ).FullName);

        /// <summary>
        /// table name
        /// </summary>
        public static readonly string TABLE = "DelTicketBatchDetail";

        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_BatchNum = "BatchNum";
        /// <summary>
        /// 
        /// </summary>
        public static readonly string CN_CustLineSeqNum = "CustLineSeqNum";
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
        public static readonly int INSERTEDBY_SIZE = 100 ;
        /// <summary>
        /// 
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100 ;
        /// <summary>
        /// Init reads these seven columns by position, so their order must match the ordinals used
        /// there. WITH(NOLOCK) can return rows that have not been committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [DelTicketBatchDetail].[SeqNum],[DelTicketBatchDetail].[BatchNum],[DelTicketBatchDetail].[CustLineSeqNum],[DelTicketBatchDetail].[InsertedBy],[DelTicketBatchDetail].[InsertedDateTime],[DelTicketBatchDetail].[LastChangedBy],[DelTicketBatchDetail].[LastChangedDateTime] FROM [dbo].[DelTicketBatchDetail] WITH(NOLOCK) ";

        /// <summary>
        /// The underscore fields keep the values as last loaded. Save compares BatchNum and
        /// CustLineSeqNum against them to build the UPDATE, and ResetFromCached restores every
        /// property from them.
        /// </summary>
        private int _seqNum = default(int);
        private int _batchNum = default(int);
        private int _custLineSeqNum = default(int);
        private string _insertedBy = default(string);
        private DateTime? _insertedDateTime = default(DateTime?);
        private string _lastChangedBy = default(string);
        private DateTime? _lastChangedDateTime = default(DateTime?);

        /// <summary>
        /// Construct a new (empty) model
        /// </summary>
        public DelTicketBatchDetail() : base()
        {
            // SeqNum 0 means the row is not stored yet, so Save will insert.
            SeqNum = _seqNum = default(int);
            BatchNum = _batchNum = default(int);
            CustLineSeqNum = _custLineSeqNum = default(int);
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="delticketbatchdetail"></param>
        public DelTicketBatchDetail(DelTicketBatchDetail delticketbatchdetail, bool clearPrimaryKey = true) : this()
        {
            if (delticketbatchdetail != null)
            {
                // When the key is cleared, SeqNum stays 0 and a Save inserts a new line with the
                // same BatchNum and CustLineSeqNum.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = delticketbatchdetail.SeqNum;
                }
                // The cached fields are copied as well, so a copy that keeps its key sees no
                // pending change until it is edited.
                BatchNum = _batchNum = delticketbatchdetail.BatchNum;
                CustLineSeqNum = _custLineSeqNum = delticketbatchdetail.CustLineSeqNum;
                InsertedBy = _insertedBy = delticketbatchdetail.InsertedBy;
                InsertedDateTime = _insertedDateTime = delticketbatchdetail.InsertedDateTime;
                LastChangedBy = _lastChangedBy = delticketbatchdetail.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = delticketbatchdetail.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// The reader must already be on a row that was selected with BASE_QUERY.
        /// </summary>
        internal DelTicketBatchDetail(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 to 6 follow the column order in BASE_QUERY. GetString throws on a NULL in
            // InsertedBy or LastChangedBy.
            SeqNum = _seqNum = rs.GetInt32(0);
            BatchNum = _batchNum = rs.GetInt32(1);
            CustLineSeqNum = _custLineSeqNum = rs.GetInt32(2);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(6);
        }

        /// <summary>
        /// Copys fields from the supplied model to this one
        /// </summary>
        /// <param name="delticketbatchdetail">any model that can be cast to a DelTicketBatchDetail</param>
        public void Merge(DelTicketBatchDetail delticketbatchdetail)
        {
            // Only the properties are changed, so differences in BatchNum or CustLineSeqNum
            // against the loaded values are written by the next Save. SeqNum is never merged.
            if (delticketbatchdetail != null)
            {
                BatchNum = delticketbatchdetail.BatchNum;
                CustLineSeqNum = delticketbatchdetail.CustLineSeqNum;
                InsertedBy = delticketbatchdetail.InsertedBy;
                InsertedDateTime = delticketbatchdetail.InsertedDateTime;
                LastChangedBy = delticketbatchdetail.LastChangedBy;
                LastChangedDateTime = delticketbatchdetail.LastChangedDateTime;
            }
            // This runs even when the source is null.
            AddOnInit(false);
        }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public int BatchNum { get; set; }

        /// <summary>
        /// Gets or Sets
        /// </summary>
        public int CustLineSeqNum { get; set; }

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
        /// Gets WHETHER or not this model exists in the database.
        /// This is NOT the same as IsInsert. Combined with IsInsert, you can determine whether calling
        /// save will result in an insert, update, or exception.
        /// </summary>
        override public bool ExistsInDatabase
        {
            get
            {
                // A line with SeqNum 0 is treated as never stored.
                bool temp = (SeqNum != 0);          // please leave the "temp=" in this line!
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
                return SeqNum.ToString();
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
        /// If this model was retrieved from a DelTicketBatchDetail.Get method, then the underlying data will be updated.
        /// Otherwise, a new DelTicketBatchDetail will be inserted and the StatusBO properties of this model will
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
                            // Only BatchNum and CustLineSeqNum can be updated. firstChange puts a
                            // comma between the two SET items when both have changed.
                            bool firstChange = true;
                            bool makeChange = false;
                            cmd.CommandText = "UPDATE [dbo].[DelTicketBatchDetail] SET ";
                            if( BatchNum != _batchNum )
                            {
                                cmd.CommandText += ( firstChange ? "" : "," ) + "[BatchNum]=@BatchNum";
                                cmd.AddWithValue( "@BatchNum", BatchNum );
                                makeChange = true;
                                firstChange = false;
                            }
                            if( CustLineSeqNum != _custLineSeqNum )
                            {
                                cmd.CommandText += ( firstChange ? "" : "," ) + "[CustLineSeqNum]=@CustLineSeqNum";
                                cmd.AddWithValue( "@CustLineSeqNum", CustLineSeqNum );
                                makeChange = true;
                                firstChange = false;
                            }
                            // The WHERE clause is appended even when no SET item was added. That
                            // text is only executed when makeChange is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue( "@SeqNum", SeqNum );
                            // This is an optimistic concurrency check. The row is written only if
                            // LastChangedDateTime is unchanged since it was read. A stale model
                            // matches no rows, and the expected count of 1 makes that an error.
                            if( LastChangedDateTime == null ) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; cmd.AddWithValue( "@LastChangedDateTime", LastChangedDateTime.Value ); }
                            if( makeChange )
                            {
                                SqlResponse result = cmd.ExecuteUpdateWithErrorReporting( 1 );
                                retVal.AddResult( "Save", result );
                                if( !result.IsError )
                                {
                                    // Refresh reloads the row and resets the cached fields. A
                                    // failed refresh is not reported in retVal.
                                    Refresh();
                                }
                            }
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
                            cmd.CommandText = "INSERT INTO [dbo].[DelTicketBatchDetail] ([BatchNum],[CustLineSeqNum]) VALUES (@BatchNum,@CustLineSeqNum)";
                            cmd.AddWithValue( "@BatchNum", BatchNum );
                            cmd.AddWithValue( "@CustLineSeqNum", CustLineSeqNum );
                            SqlResponse result = cmd.ExecuteInsertWithIdentityWithErrorReporting();
                            retVal.AddResult( "Save", result );
                            if( !result.IsError )
                            {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum.
                                SeqNum = result.Identity;
                                Refresh();
                            }
                            PostSave( retVal, skipValidation );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                // retVal is null if the exception happens before the OperationResponseList is
                // created, so one is created here to carry the error.
                LOG.Error( e );
                if( retVal == null )
                {
                    retVal = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                }
                retVal.AddResult( "Save", e );
            }
            return retVal;
        }

        /// <summary>
        /// Refresh this DelTicketBatchDetail's values from the database.
        /// Returns SUCCESS if the current values are replaced with fields grabbed from the database.
        /// </summary>
        /// <returns></returns>
        override public bool Refresh()
        {
            // This returns false both when no row has this SeqNum and when an error occurs. The
            // model's values are left as they were.
            bool retVal = false;
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue( "@SeqNum", SeqNum );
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
        static public DelTicketBatchDetail Get(
            int SeqNum
            )
        {
            DelTicketBatchDetail result = null;
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue( "@SeqNum", SeqNum );
                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            result = new DelTicketBatchDetail( rs );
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
        /// On any error this returns an empty list. Rows come back in the order the server returns
        /// them.
        /// </summary>
        static public List<DelTicketBatchDetail> Get( List<int> SeqNum )
        {
            List<DelTicketBatchDetail> items = new List<DelTicketBatchDetail>();
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause<int>( "@Param", "[SeqNum]", SeqNum, false, false );
                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        while( rs.Read() )
                        {
                            items.Add( new DelTicketBatchDetail( rs ) );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                items = new List<DelTicketBatchDetail>();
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
            // This only restores the cached values. The database is not read.
            SeqNum = _seqNum;
            BatchNum = _batchNum;
            CustLineSeqNum = _custLineSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Attempts to delete the DelTicketBatchDetail identified by this model from the underlying database.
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
                        // This deletes by key only, without the LastChangedDateTime check that
                        // Save uses.
                        cmd.CommandText = "DELETE FROM [dbo].[DelTicketBatchDetail] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue( "@SeqNum", SeqNum );

                        SqlResponse result = cmd.ExecuteDeleteWithErrorReporting();
                        retVal.AddResult( "Delete", result );
                        PostDelete( retVal );
                        if( !result.IsError )
                        {
                            // Resetting SeqNum to 0 makes a later Save insert a new row. BatchNum
                            // and CustLineSeqNum are kept, so such a Save re-creates the same
                            // line.
                            SeqNum = _seqNum = default(int);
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
            return "DelTicketBatchDetail";
        }

        /// <summary>
        /// Equality depends on SeqNum alone, so every unsaved line is equal to every other unsaved
        /// line.
        /// </summary>
        override public bool Equals(Object obj)
        {
            bool retVal =
                ( ( obj != null ) &&
                  ( obj is DelTicketBatchDetail ) &&
                  ( ( ( DelTicketBatchDetail )obj ).SeqNum == SeqNum ) );
            return retVal;
        }

        override public int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        override protected void AddOnInit( bool isDefaultConstructor )
        {

        }

        override protected void PostSave( OperationResponseList OperationResponseList, bool skipValidation )
        {

        }

        /// <summary>
        /// This lists every line whose BatchNum matches the header's BatchNum. A null header
        /// throws, because the dereference happens outside the try block. A header that has not
        /// been saved uses BatchNum 0. Query errors are logged, and a partial or empty list is
        /// returned.
        /// </summary>
        static public List<DelTicketBatchDetail> List( DelTicketBatch inBatchHeader )
        {
            List<DelTicketBatchDetail> returnValue = new List<DelTicketBatchDetail>();
            using( SqlCommand cmd = DbLogon.SqlCommand )
            {
                // BASE_QUERY already ends in a space. The column name here is not qualified with
                // the table, which works because only one table is in the query.
                cmd.CommandText = BASE_QUERY + " Where BatchNum = @BatchNum";
                cmd.AddWithValue( "@BatchNum", inBatchHeader.BatchNum );
                try
                {
                    using( SqlDataReader rs = SqlHelper.ExecuteReader( cmd ) )
                    {
                        while( rs.Read() )
                        {
                            returnValue.Add( new DelTicketBatchDetail( rs ) );
                        }
                    }
                }
                catch( Exception error )
                {
                    LOG.Error( error );
                }
            }
            return returnValue;
        }
    }
}
