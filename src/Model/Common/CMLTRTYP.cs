/*
 * Maps rows of the CMLTRTYP table to objects and reads, inserts, updates and deletes them. Each
 * column has a public property for the current value and a private field holding the value last
 * loaded, copied or saved. Save compares the two to build an UPDATE that sets only changed
 * columns. It guards the UPDATE with the row's LastChangedDateTime, then calls Refresh, which
 * re-reads the row and resets both the properties and the fields. ResetFromCached drops unsaved
 * edits by copying the fields back into the properties.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Table of correspondence types
    /// </summary>
    public class CMLTRTYP
        : AbstractModel
    {
        /// <summary>
        /// Shared by every instance; Save, Refresh, Get, Delete and List log caught exceptions here
        /// before returning their fallback result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( CMLTRTYP ).FullName );

        /// <summary>
        /// Table and column names, used by callers building their own SQL; the SQL text in this
        /// class spells the names out instead.
        /// </summary>
        public static readonly string TABLE = "CMLTRTYP";
        public static readonly string CN_TypeID = "TypeID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_LetterType = "LetterType";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Parameter lengths for the VarChar columns; Save passes CREATEDBY_SIZE, EDITEDBY_SIZE and
        /// LETTERTYPE_SIZE when it binds those columns.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int LETTERTYPE_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals Init reads, 0 for TypeID through 10 for
        /// LastChangedDateTime, so reordering or adding columns means changing Init too. The
        /// trailing space lets callers append WHERE or ORDER BY directly. NOLOCK reads can return
        /// uncommitted data.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CMLTRTYP].[TypeID],[CMLTRTYP].[DateCreated],[CMLTRTYP].[CreatedBy],[CMLTRTYP].[DateEdited],[CMLTRTYP].[EditedBy],[CMLTRTYP].[Status],[CMLTRTYP].[LetterType],[CMLTRTYP].[InsertedBy],[CMLTRTYP].[InsertedDateTime],[CMLTRTYP].[LastChangedBy],[CMLTRTYP].[LastChangedDateTime] FROM [dbo].[CMLTRTYP] WITH(NOLOCK) ";

        /// <summary>
        /// Snapshot of each column as last loaded, copied or saved; Save compares each property
        /// with its field to find changed columns.
        /// </summary>
        private int _typeID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        private bool _status;
        private string _letterType;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public CMLTRTYP()
            : base()
        {
            // Each chained assignment sets the property and its snapshot field together, so a new
            // object starts with no pending changes.
            TypeID =
            _typeID = 0;

            DateCreated =
            _dateCreated = null;

            CreatedBy =
            _createdBy = "";

            DateEdited =
            _dateEdited = null;

            EditedBy =
            _editedBy = "";

            Status =
            _status = false;

            LetterType =
            _letterType =
            InsertedBy =
            _insertedBy =
            LastChangedBy =
            _lastChangedBy = "";

            InsertedDateTime =
            _insertedDateTime =
            LastChangedDateTime =
            _lastChangedDateTime = null;

            // Only this constructor passes true; the copy and reader constructors call it again
            // with false after this() has already run it with true.
            AddOnInit( true );
        }


        /// <summary>
        /// With the default clearPrimaryKey of true, TypeID stays 0, so the copy counts as not yet
        /// in the database and its Save inserts a new row. Passing false keeps the source's TypeID,
        /// so Save updates that row.
        /// </summary>
        public CMLTRTYP( CMLTRTYP cmltrtyp, bool clearPrimaryKey = true ) : this()
        {
            if( cmltrtyp != null )
            {
                // Both the property and the snapshot get the source's current property values, so
                // the copy starts with no pending changes, even for edits the source had not
                // saved.
                if( !clearPrimaryKey )
                { TypeID = _typeID = cmltrtyp.TypeID; }

                DateCreated =
                _dateCreated = cmltrtyp.DateCreated;

                CreatedBy =
                _createdBy = cmltrtyp.CreatedBy;

                DateEdited =
                _dateEdited = cmltrtyp.DateEdited;

                EditedBy =
                _editedBy = cmltrtyp.EditedBy;

                Status =
                _status = cmltrtyp.Status;

                LetterType =
                _letterType = cmltrtyp.LetterType;

                InsertedBy =
                _insertedBy = cmltrtyp.InsertedBy;

                InsertedDateTime =
                _insertedDateTime = cmltrtyp.InsertedDateTime;

                LastChangedBy =
                _lastChangedBy = cmltrtyp.LastChangedBy;

                LastChangedDateTime =
                _lastChangedDateTime = cmltrtyp.LastChangedDateTime;

                // Runs only for a non-null source; with null, the object keeps the defaults and
                // only the AddOnInit(true) from the default constructor.
                AddOnInit( false );
            }
        }

        #endregion

        /// <summary>
        /// Initialize from a data reader row
        /// </summary>
        /// <param name="rs"></param>
        internal CMLTRTYP( SqlDataReader rs )
            : this()
        {
            // this() has already set the defaults, so Init overwrites every property and snapshot
            // field with the row's values.
            Init( rs );

            AddOnInit( false );
        }

        /// <summary>
        /// Initialize with a data reader
        /// </summary>
        /// <param name="rs"></param>
        private void Init( SqlDataReader rs )
        {
            // GetString, GetInt32 and GetByte throw on a NULL column. Only ordinals 8 and 10 go
            // through GetNullableDate, so the other columns must be non-null in every row read.
            TypeID =
            _typeID = rs.GetInt32( 0 );

            DateCreated =
            _dateCreated = Date.DateFromString( rs.GetString( 1 ) );

            CreatedBy =
            _createdBy = Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );

            DateEdited =
            _dateEdited = Date.DateFromString( rs.GetString( 3 ) );

            EditedBy =
            _editedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );

            // Status is stored as a byte and converted, with false as the fallback ConvertType is
            // given.
            Status =
            _status = Utilities.ConvertType<bool>( rs.GetByte( 5 ), false );

            LetterType =
            _letterType = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );

            InsertedBy =
            _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) );

            InsertedDateTime =
            _insertedDateTime = SqlHelper.GetNullableDate( rs, 8 );

            LastChangedBy =
            _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 9 ) );

            LastChangedDateTime =
            _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 10 );
        }

        /// <summary>
        /// Copies only the properties, not TypeID or the snapshot fields, so each copied value that
        /// differs from this row's snapshot becomes a pending change for the next Save.
        /// AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge( CMLTRTYP cmltrtyp )
        {
            if( cmltrtyp != null )
            {
                DateCreated = cmltrtyp.DateCreated;
                CreatedBy = cmltrtyp.CreatedBy;
                DateEdited = cmltrtyp.DateEdited;
                EditedBy = cmltrtyp.EditedBy;
                Status = cmltrtyp.Status;
                LetterType = cmltrtyp.LetterType;
                InsertedBy = cmltrtyp.InsertedBy;
                InsertedDateTime = cmltrtyp.InsertedDateTime;
                LastChangedBy = cmltrtyp.LastChangedBy;
                LastChangedDateTime = cmltrtyp.LastChangedDateTime;
            }

            AddOnInit( false );
        }

        #region Auto-Increment Primary Key (TypeID)

        /// <summary>
        /// Set only by Init, the constructors, the identity returned on insert, ResetFromCached and
        /// Delete. A value of 0 means the row is not in the database.
        /// </summary>
        public int TypeID
        {
            get;
            internal set;
        }

        #endregion

        public Date DateCreated
        {
            get;
            set;
        }

        public string CreatedBy
        {
            get;
            set;
        }

        public Date DateEdited
        {
            get;
            set;
        }

        public string EditedBy
        {
            get;
            set;
        }

        public bool Status
        {
            get;
            set;
        }

        public string LetterType
        {
            get;
            set;
        }

        /// <summary>
        /// The four audit properties are never written to the table by Save. They change only when
        /// a row is read, copied, reset or deleted.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public string LastChangedBy
        {
            get;
            internal set;
        }

        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        #region Identity/Misc Implementations

        /// <summary>
        /// Decides between INSERT and UPDATE in Save, based only on TypeID being non-zero.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return TypeID != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return TypeID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion

        #region Database Operations

        /// <summary>
        /// Stamps the edit fields, validates unless skipValidation is set, then runs an UPDATE or
        /// an INSERT. Exceptions are caught and logged, then added to the returned list as a "Save"
        /// result, so the method returns a result list instead of throwing.
        /// </summary>
        public override OperationResponseList Save( bool skipValidation = false )
        {
            OperationResponseList results = null;
            Validation.IDataValidator validator = null;

            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    if( ExistsInDatabase )
                    {
                        results = new OperationResponseList( ModelOperation.Update, skipValidation, this );

                        // PreSave runs before validation, so the validator sees the new EditedBy
                        // and DateEdited, and these are compared with their snapshots like any
                        // other column.
                        PreSave( results, skipValidation );

                        if( !skipValidation )
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate( ModelOperation.Update );
                        }

                        if( !results.IsError )
                        {
                            // isFirst puts commas between assignments, and hasUpdate records
                            // whether any column changed. For example, if only EditedBy and
                            // LetterType changed and LastChangedDateTime has a value, the text
                            // becomes "UPDATE [dbo].[CMLTRTYP] SET
                            // [EditedBy]=@EditedBy,[LetterType]=@LetterType WHERE [TypeID]=@TypeID
                            // AND [LastChangedDateTime]=@LastChangedDateTime".
                            bool isFirst = true, hasUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[CMLTRTYP] SET ";

                            if( DateCreated != _dateCreated )
                            {
                                cmd.CommandText += ( !isFirst ? "," : "" ) + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue( cmd, "@DateCreated", DateCreated );
                                hasUpdate = true;
                                isFirst = false;
                            }

                            if( CreatedBy != _createdBy )
                            {
                                cmd.CommandText += ( !isFirst ? "," : "" ) + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue( cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString( allowNull : false, true, CreatedBy ) );
                                hasUpdate = true;
                                isFirst = false;
                            }

                            if( DateEdited != _dateEdited )
                            {
                                cmd.CommandText += ( !isFirst ? "," : "" ) + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue( cmd, "@DateEdited", DateEdited );
                                hasUpdate = true;
                                isFirst = false;
                            }

                            if( EditedBy != _editedBy )
                            {
                                cmd.CommandText += ( !isFirst ? "," : "" ) + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue( cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString( allowNull : false, true,  EditedBy ) );
                                hasUpdate = true;
                                isFirst = false;
                            }

                            if( Status != _status )
                            {
                                cmd.CommandText += ( !isFirst ? "," : "" ) + "[Status]=@Status";
                                SqlHelper.AddWithValue( cmd, "@Status", Status );
                                hasUpdate = true;
                                isFirst = false;
                            }

                            if( LetterType != _letterType )
                            {
                                cmd.CommandText += ( !isFirst ? "," : "" ) + "[LetterType]=@LetterType";
                                SqlHelper.AddWithValue( cmd, "@LetterType", SqlDbType.VarChar, LETTERTYPE_SIZE, EvalSqlString( allowNull : false, true,  LetterType ) );
                                hasUpdate = true;
                                isFirst = false;
                            }

                            // The WHERE clause is added even when nothing changed, but the command
                            // only runs if hasUpdate is true.
                            cmd.CommandText += " WHERE [TypeID]=@TypeID ";
                            SqlHelper.AddWithValue( cmd, "@TypeID", TypeID );

                            //Check row timestamp for concurrency...If not matched, then concurrency error
                            if( !LastChangedDateTime.HasValue )
                            { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
                            }

                            // When no column differs from its snapshot, no statement runs, no
                            // "Save" result is added and PostSave still runs.
                            if( hasUpdate )
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );

                                results.AddResult( "Save", resp );

                                if( !resp.IsError )
                                {
                                    // Re-reads the row so the snapshot matches the stored values
                                    // and LastChangedDateTime is current for the next concurrency
                                    // check.
                                    Refresh();
                                }
                            }

                            PostSave( results, skipValidation );
                        }
                    }
                    else
                    {
                        results = new OperationResponseList( ModelOperation.Insert, skipValidation, this );

                        PreSave( results, skipValidation );

                        if( !skipValidation )
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate( ModelOperation.Insert );
                        }

                        if( !results.IsError )
                        {
                            // Only the six editable columns are written. TypeID comes back as the
                            // identity, and the audit columns are not written here.
                            cmd.CommandText = "INSERT INTO [dbo].[CMLTRTYP] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[LetterType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@LetterType)";

                            SqlHelper.AddWithValue( cmd, "@DateCreated", DateCreated );
                            SqlHelper.AddWithValue( cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString( allowNull : false, true, CreatedBy ) );
                            SqlHelper.AddWithValue( cmd, "@DateEdited", DateEdited );
                            SqlHelper.AddWithValue( cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString( allowNull : false, true,  EditedBy ) );
                            SqlHelper.AddWithValue( cmd, "@Status", Status );
                            SqlHelper.AddWithValue( cmd, "@LetterType", SqlDbType.VarChar, LETTERTYPE_SIZE, EvalSqlString( allowNull : false, true,  LetterType ) );

                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );

                            results.AddResult( "Save", resp );

                            if( !resp.IsError )
                            {
                                // TypeID is set before Refresh because Refresh selects by TypeID;
                                // it also makes ExistsInDatabase true, so the next Save updates
                                // the row.
                                TypeID = resp.Identity;
                                Refresh();
                            }

                            PostSave( results, skipValidation );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                // results is null only if the exception came before the response list was created,
                // for example while obtaining the command. The operation is then chosen from the
                // current TypeID.
                if( results == null )
                { results = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this ); }
                results.AddResult( "Save", e );
            }

            return results;
        }

        /// <summary>
        /// Returns false when no row has the current TypeID or on an exception, leaving the object
        /// unchanged. On success, Init overwrites properties and snapshot alike, so unsaved edits
        /// are lost.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue( cmd, "@TypeID", TypeID );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            Init( rs );

                            success = true;
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails, so callers cannot tell
        /// the two apart from the result.
        /// </summary>
        public static CMLTRTYP Get( int TypeID )
        {
            CMLTRTYP cmltrtyp = null;

            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
                    SqlHelper.AddWithValue( cmd, "@TypeID", TypeID );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                            cmltrtyp = new CMLTRTYP( rs );
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                cmltrtyp = null;
            }

            return cmltrtyp;
        }

        /// <summary>
        /// The IN clause over the given ids is added by AddSqlInClause after the "WHERE " prefix.
        /// There is no ORDER BY, so result order is not fixed, and ids with no row are skipped.
        /// </summary>
        public static List<CMLTRTYP> Get( List<int> TypeID )
        {
            List<CMLTRTYP> cmltrtyp_list = new List<CMLTRTYP>();

            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause( cmd, "@Param", "[TypeID]", TypeID );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        while( rs.Read() )
                            cmltrtyp_list.Add( new CMLTRTYP( rs ) );
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                // On any failure, rows already read are discarded and an empty list is returned.
                cmltrtyp_list = new List<CMLTRTYP>();
            }

            return cmltrtyp_list;
        }

        /// <summary>
        /// Restores every property, including TypeID and the audit values, from the snapshot,
        /// undoing changes made since the last load, copy or save.
        /// </summary>
        public void ResetFromCached()
        {
            TypeID = _typeID;

            DateCreated = _dateCreated;

            CreatedBy = _createdBy;

            DateEdited = _dateEdited;

            EditedBy = _editedBy;

            Status = _status;

            LetterType = _letterType;

            InsertedBy = _insertedBy;

            InsertedDateTime = _insertedDateTime;

            LastChangedBy = _lastChangedBy;

            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validation runs before the DELETE, and a validation error skips it. PostDelete runs
        /// whether or not the DELETE reported an error.
        /// </summary>
        public override OperationResponseList Delete( bool skipValidation = false )
        {
            OperationResponseList results = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            Validation.IDataValidator validator = null;
            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    if( !skipValidation )
                    {
                        validator = GetDataValidator();
                        results.Validation = validator.Validate( ModelOperation.Delete );
                    }

                    if( !results.IsError )
                    {
 
                        cmd.CommandText = "DELETE FROM [dbo].[CMLTRTYP] WHERE [TypeID]=@TypeID";
                        SqlHelper.AddWithValue( cmd, "@TypeID", TypeID );

                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );

                        results.AddResult( "Delete", resp );

                        PostDelete( results );

                        if( !resp.IsError )
                        {
                            // After a successful delete, the key and audit values are cleared in
                            // both the properties and the snapshot. The editable properties keep
                            // their values, so a later Save would insert them as a new row.
                            TypeID =
                            _typeID = 0;

                            InsertedBy =
                            _insertedBy =
                            LastChangedBy =
                            _lastChangedBy = "";

                            InsertedDateTime =
                            _insertedDateTime =
                            LastChangedDateTime =
                            _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                results.AddResult( "Delete", e );
            }
            return results;
        }

        #endregion

        public override string ToString()
        {
            return "CMLTRTYP";
        }

        /// <summary>
        /// Equality and hashing use only TypeID, so all unsaved instances, with TypeID 0, are equal
        /// to one another. The hash changes when an insert assigns TypeID, so an instance should
        /// not sit in a hashed collection across Save.
        /// </summary>
        public override bool Equals( object obj )
        {
            return
                obj != null &&
                obj is CMLTRTYP &&
                ( (CMLTRTYP)obj ).TypeID == this.TypeID;
        }

        public override int GetHashCode()
        {
            return
                this.TypeID.GetHashCode();
        }

        /// <summary>
        /// Called by Save before validation on both paths. It always stamps the current user and
        /// date as the editor. On insert only, it copies them into CreatedBy and DateCreated, so a
        /// new row has matching created and edited values.
        /// </summary>
        protected override void PreSave( OperationResponseList operationResponseList, bool skipValidation )
        {
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            if( !ExistsInDatabase )
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        /// <summary>
        /// Get a list of all correspondence types
        /// </summary>
        /// <returns>List of CMLTRTYP records</returns>
        public static List<CMLTRTYP> List( bool activeOnly = true )
        {
            // activeOnly keeps only rows whose stored Status is 0. Results are sorted by
            // LetterType. On error the list returned is empty.
            List<CMLTRTYP> cmltr_list = new List<CMLTRTYP>();

            try
            {
                using( SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY;
                    if( activeOnly )
                    {
                        cmd.CommandText = cmd.CommandText + " WHERE [Status]=0 ";
                    }

                    cmd.CommandText = cmd.CommandText + " ORDER BY [LetterType] ASC";

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        while( rs.Read() )
                            cmltr_list.Add( new CMLTRTYP( rs ) );
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error( e );
                cmltr_list = new List<CMLTRTYP>();
            }

            return cmltr_list;
        }
    }
}
