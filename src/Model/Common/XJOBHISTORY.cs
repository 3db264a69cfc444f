using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    //
    // This is the model object for the XJOBHISTORY table. You typically
    // obtain instances of this class using the static methods Get(), but to save
    // a newly created instance you call Save(). To update the values of an instance
    // call the Refresh() method, and to Delete and instance call Delete(). Note
    // that this class does not permit a recreation of a previously deleted record,
    // you must get a new instance and call Save.
    //
    // This sql 2008 was used to create this table:
    //
    //  CREATE TABLE [dbo].[XJOBHISTORY] (
    //      [JobHistoryID]  COUNTER         NOT NULL,
    //      [JobID]         INT             NOT NULL,
    //      [EditBy]        NVARCHAR(100)   NOT NULL CONSTRAINT [_XJOBHISTORY_EditBy_DF]   DEFAULT (''),
    //      [EditReason]    NVARCHAR(100)   NOT NULL CONSTRAINT [_XJOBHISTORY_EditReason_DF]   DEFAULT (''),
    //      [EditDate]      [date]          NOT NULL,
    //      [EditTime]      [time]          NULL,
    //      [EditField]     NVARCHAR(100)   NOT NULL CONSTRAINT [_XJOBHISTORY__EditField_DF]  DEFAULT (''),
    //      [OldVal]        NVARCHAR(200)   NOT NULL CONSTRAINT [_XJOBHISTORY__OldVal_DF]     DEFAULT (''),
    //      [NewVal]        NVARCHAR(200)   NOT NULL CONSTRAINT [_XJOBHISTORY__NewVal_DF]     DEFAULT (''),
    //      [InsertedBy]    NVARCHAR(100)   NOT NULL CONSTRAINT [_XJOBHISTORY_InsertedBy_DF] DEFAULT (''),
    //      [InsertedDateTime] [datetime] NULL,
    //      [LastChangedBy] NVARCHAR(100)   NOT NULL CONSTRAINT [_XJOBHISTORY_LastChangedBy_DF] DEFAULT (''),
    //      [LastChangedDateTime] [datetime] NULL,
    //      CONSTRAINT  [_XJOBHISTORY_PK] PRIMARY KEY CLUSTERED ([JobHistoryID] ASC)
    //  )
    //
    public class XJOBHISTORY : AbstractModel
	{
        #region Logging
        /// <summary>
        /// One logger shared by every instance; Save, Refresh, Get and Delete log each caught
        /// exception here before returning their failure value.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XJOBHISTORY).FullName); 
        #endregion
        
		#region Constants
        public static readonly String TABLE                = "XJOBHISTORY";

        public static readonly String CN_JobHistoryID      = "JobHistoryID";
        public static readonly String CN_JobID             = "JobID";
        public static readonly String CN_EditBy            = "EditBy";
        public static readonly String CN_EditReason        = "EditReason";
        public static readonly String CN_EditDate          = "EditDate";
        public static readonly String CN_EditTime          = "EditTime";
        public static readonly String CN_EditField         = "EditField";
        public static readonly String CN_OldVal            = "OldVal";
        public static readonly String CN_NewVal            = "NewVal";
        public static readonly String CN_InsertedBy        = "InsertedBy";
        public static readonly String CN_InsertedDateTime  = "InsertedDateTime";
        public static readonly String CN_LastChangedBy     = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int   EDITBY_SIZE           = 29;                       // NVARCHAR(100)
        public static readonly int   EDITREASON_SIZE       = 29;                       // NVARCHAR(100)
        public static readonly int   EDITDATE_SIZE         = 8;                        // DATE
        public static readonly int   EDITTIME_SIZE         = 8;                        // TIME
        public static readonly int   EDITFIELD_SIZE        = 29;                       // NVARCHAR(100)
        public static readonly int   OLDVAL_SIZE           = 39;                       // NVARCHAR(200)
        public static readonly int   NEWVAL_SIZE           = 39;                       // NVARCHAR(200)
        public static readonly int   INSERTEDBY_SIZE       = 100;                      // NVARCHAR(100)
        public static readonly int   LASTCHANGEDBY_SIZE    = 100;                      // NVARCHAR(100)
        #endregion
        
        #region Static Fields
        /// <summary>
        /// The column order here must match the ordinals read in Init (0 = JobHistoryID through 12
        /// = LastChangedDateTime). Inserting or reordering a column shifts every index after it.
        /// </summary>
        internal static String BASE_QUERY =
            "SELECT " +
                "[XJOBHISTORY].[JobHistoryID]," +
                "[XJOBHISTORY].[JobID]," +
                "[XJOBHISTORY].[EditBy]," +
                "[XJOBHISTORY].[EditReason]," +
                "[XJOBHISTORY].[EditDate]," +
                "[XJOBHISTORY].[EditTime]," +
                "[XJOBHISTORY].[EditField]," +
                "[XJOBHISTORY].[OldVal]," +
                "[XJOBHISTORY].[NewVal]," +
                "[XJOBHISTORY].[InsertedBy]," +
                "[XJOBHISTORY].[InsertedDateTime]," +
                "[XJOBHISTORY].[LastChangedBy]," +
                "[XJOBHISTORY].[LastChangedDateTime] " +
            "FROM [dbo].[XJOBHISTORY] WITH(NOLOCK) ";								// Each time this changes AND WHENEVER REFRESH IS CHANGED, update the LoadHint in the Data Layer Cache
		#endregion
		
		#region Fields
        /// <summary>
        /// Each underscore field holds the value as last loaded or saved. Save compares it with the
        /// matching public property to decide which columns go into an UPDATE.
        /// </summary>
        private Int32 _jobHistoryID               = 0;
        private Int32 _jobID;
        private String _editBy;
        private String _editReason;
        private Zenlavo.Model.Types.Date _editDate;
        private Zenlavo.Model.Types.Time _editTime;
        private String _editField;
        private String _oldVal;
        private String _newVal;
        private String _insertedBy                = "";
        private DateTime? _insertedDateTime       = null;
        private String _lastChangedBy             = "";
        private DateTime? _lastChangedDateTime    = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Full constructor. Sets all fields to their defaults.
        /// </summary>
        public XJOBHISTORY() : base()												// For Data Layer. Need empty constructor since model provides another constructor
        {
            // Setting the property and the cached field to the same value means a new instance
            // starts with no pending changes. JobHistoryID 0 marks it as not yet in the database.
            this.JobHistoryID = _jobHistoryID   = 0;                        // COUNTER
            this.JobID = _jobID                 = 0;                        // INT //!< Defaulted to 0
            this.EditBy = _editBy               = "";                      // NVARCHAR
            this.EditReason = _editReason       = "";                      // NVARCHAR
            this.EditDate = _editDate           = null;                      // DATE
            this.EditTime = _editTime           = null;                      // TIME
            this.EditField = _editField         = "";                      // NVARCHAR
            this.OldVal = _oldVal               = "";                      // NVARCHAR
            this.NewVal = _newVal               = "";                      // NVARCHAR
            this.InsertedBy = _insertedBy       = "";                      // NVARCHAR
            this.InsertedDateTime = _insertedDateTime = null;                     // DATETIME
            this.LastChangedBy = _lastChangedBy = "";                      // NVARCHAR
            this.LastChangedDateTime = _lastChangedDateTime = null;                    // DATETIME
            
            // true marks this instance as newly created, not loaded from a row.
            AddOnInit(true);
        }

        /// <summary>
		/// Copy constructor. This copies all values from the input model into the newly created model. You can indicate
        /// whether the copy is just that, an exact copy, in which case clearPrimaryKey should not be set, or if it is
        /// to become a new record, and thus have its primary key cleared or reset to blank.
		/// </summary>
        /// <param name="xjobhistory">The model to copy from</param>
        /// <param name="clearPrimaryKey">If true the jobHistoryID is not copied</param>
        public XJOBHISTORY( XJOBHISTORY xjobhistory, bool clearPrimaryKey = true ) : this()
        {
            if ( xjobhistory != null )
            {
                // When the key is cleared, JobHistoryID stays 0 from this(), so ExistsInDatabase
                // is false and Save takes the INSERT path.
                if ( !clearPrimaryKey )
                {
                    this.JobHistoryID = _jobHistoryID     = xjobhistory.JobHistoryID;
                }
                this.JobID                  = _jobID                  = xjobhistory.JobID;
                this.EditBy                 = _editBy                 = xjobhistory.EditBy;
                this.EditReason             = _editReason             = xjobhistory.EditReason;
                this.EditDate               = _editDate               = xjobhistory.EditDate;
                this.EditTime               = _editTime               = xjobhistory.EditTime;
                this.EditField              = _editField              = xjobhistory.EditField;
                this.OldVal                 = _oldVal                 = xjobhistory.OldVal;
                this.NewVal                 = _newVal                 = xjobhistory.NewVal;
                this.InsertedBy             = _insertedBy             = xjobhistory.InsertedBy;
                this.InsertedDateTime       = _insertedDateTime       = xjobhistory.InsertedDateTime;
                this.LastChangedBy          = _lastChangedBy          = xjobhistory.LastChangedBy;
                this.LastChangedDateTime    = _lastChangedDateTime    = xjobhistory.LastChangedDateTime;

                // Runs only when a source was given. With a null source, the instance keeps the
                // defaults and the AddOnInit(true) call from this().
                AddOnInit(false);
            }
        }
		
		/// <summary>
		/// Internal constructor used for SQL queries. This creates  a model instance based on the
        /// current row of the given SQLReader.
		/// </summary>
		/// <param name="rs">The SQLReader that has the necessary data.</param>
		internal XJOBHISTORY( SqlDataReader rs ) : this()
        {
            // Both properties and cached fields are filled from the row, so a freshly read
            // instance has nothing to update until a property is changed.
            Init( rs );
            AddOnInit( false );
        }
		
		/// <summary>
		/// Does the actual read from the database and sets the data in the instance.
		/// </summary>
		/// <param name="rs">The SQLReader that has the necessary data. Assumed to be set properly to a valid row.</param>
        private void Init( SqlDataReader rs )
        {
            // Ordinals follow the SELECT list in BASE_QUERY. NOT NULL columns are read directly,
            // and the NULL-able datetime columns go through SqlHelper.GetNullableDate.
            this.JobHistoryID             = _jobHistoryID             = rs.GetInt32          ( 0);       // JobHistoryID, COUNTER(                     // NOT NULL
            this.JobID                    = _jobID                    = rs.GetInt32          ( 1);       // JobID, INT(                                // NOT NULL
            this.EditBy                   = _editBy                   = Utilities.EvalStringIgnoreTab( rs.GetString( 2));      // EditBy, NVARCHAR(100)(                     // NOT NULL
            this.EditReason               = _editReason               = Utilities.EvalStringIgnoreTab( rs.GetString( 3));     // EditReason, NVARCHAR(100)(                     // NOT NULL
            this.EditDate                 = _editDate                 = Types.Date.DateFromString( rs.GetString( 4));       // EditDate, DATE(                            // NOT NULL
            this.EditTime                 = _editTime                 = Types.Time.TimeOrNullFromDatabase( rs.GetString( 5), false); // EditTime, TIME(                            // NULL
            this.EditField                = _editField                = Utilities.EvalStringIgnoreTab( rs.GetString( 6));     // EditField, NVARCHAR(100)(                  // NOT NULL
            this.OldVal                   = _oldVal                   = Utilities.EvalStringIgnoreTab( rs.GetString( 7));     // OldVal, NVARCHAR(200)(                     // NOT NULL
            this.NewVal                   = _newVal                   = Utilities.EvalStringIgnoreTab( rs.GetString( 8));     // NewVal, NVARCHAR(200)(                     // NOT NULL
            this.InsertedBy               = _insertedBy               = Utilities.EvalStringIgnoreTab( rs.GetString( 9));     // InsertedBy, NVARCHAR(100)(                 // NOT NULL
            this.InsertedDateTime         = _insertedDateTime         = SqlHelper.GetNullableDate( rs, 10);       // InsertedDateTime, DATETIME(                // NULL
            this.LastChangedBy            = _lastChangedBy            = Utilities.EvalStringIgnoreTab( rs.GetString( 11));     // LastChangedBy, NVARCHAR(100)(              // NOT NULL
            this.LastChangedDateTime      = _lastChangedDateTime      = SqlHelper.GetNullableDate( rs, 12);       // LastChangedDateTime, DATETIME(             // NULL
        }

        #endregion

        #region Models
        ///
		/// Merges values from the provided object into this object, without checking
		/// for a match on key(s).
		///
		/// Precondition: none
		/// Postcondition: properties will change to the given values
		///
        /// <param name="xjobhistory"> XJOBHISTORY to merge </param>
		public void Merge( XJOBHISTORY xjobhistory )
		{
			// Only the public properties change, never the cached fields or the key. Save
			// therefore sees every merged value that differs as a change to write. A null argument
			// changes nothing but still reaches AddOnInit.
			if ( xjobhistory != null )
			{
                // JobHistoryID is left alone, so merging never moves this instance to another row.
                this.JobID = xjobhistory.JobID;                                                        // JobID INT NOT NULL
                this.EditBy = xjobhistory.EditBy;                                                      // EditBy NVARCHAR( 100) NOT NULL
                this.EditReason = xjobhistory.EditReason;                                              // EditReason NVARCHAR( 100) NOT NULL
                this.EditDate = xjobhistory.EditDate;                                                  // EditDate DATE NOT NULL
                this.EditTime = xjobhistory.EditTime;                                                  // EditTime TIME
                this.EditField = xjobhistory.EditField;                                                // EditField NVARCHAR( 100) NOT NULL
                this.OldVal = xjobhistory.OldVal;                                                      // OldVal NVARCHAR( 200) NOT NULL
                this.NewVal = xjobhistory.NewVal;                                                      // NewVal NVARCHAR( 200) NOT NULL
                this.InsertedBy = xjobhistory.InsertedBy;                                              // InsertedBy NVARCHAR( 100) NOT NULL
                this.InsertedDateTime = xjobhistory.InsertedDateTime;                                  // InsertedDateTime DATETIME NULL
                this.LastChangedBy = xjobhistory.LastChangedBy;                                        // LastChangedBy NVARCHAR( 100) NOT NULL
                this.LastChangedDateTime = xjobhistory.LastChangedDateTime;                            // LastChangedDateTime DATETIME NULL
            }
            
            AddOnInit( false );									// This is here so that CMD Pattern DataLayer will know what type of operation is being performed
		}
        #endregion
        
        #region Property Definitions with Column Info
        /// <summary>getter: Gets the field
        ///    JobHistoryID       : COUNTER      NOT NULL</summary>
        public Int32 JobHistoryID { get; internal set; }
        
        /// <summary>getter: Gets the field
        ///    JobID              : INT          NOT NULL
        /// setter: Sets the field
        ///    JobID              : INT          NOT NULL</summary>
        public Int32 JobID { get; set; }
        
        /// <summary>getter: Gets the field
        ///    EditBy             : NVARCHAR(100) NOT NULL
        /// setter: Sets the field
        ///    EditBy             : NVARCHAR(100) NOT NULL</summary>
        public String EditBy { get; set; }
        
        /// <summary>getter: Gets the field
        ///    EditReason         : NVARCHAR(100) NOT NULL
        /// setter: Sets the field
        ///    EditReason         : NVARCHAR(100) NOT NULL</summary>
        public String EditReason { get; set; }
        
        /// <summary>getter: Gets the field
        ///    EditDate           : DATE         NOT NULL
        /// setter: Sets the field
        ///    EditDate           : DATE         NOT NULL</summary>
        public Zenlavo.Model.Types.Date EditDate { get; set; }
        
        /// <summary>getter: Gets the field
        ///    EditTime           : TIME         NULL
        /// setter: Sets the field
        ///    EditTime           : TIME         NULL</summary>
        public Zenlavo.Model.Types.Time EditTime { get; set; }
        
        /// <summary>getter: Gets the field
        ///    EditField          : NVARCHAR(100) NOT NULL
        /// setter: Sets the field
        ///    EditField          : NVARCHAR(100) NOT NULL</summary>
        public String EditField { get; set; }
        
        /// <summary>getter: Gets the field
        ///    OldVal             : NVARCHAR(200) NOT NULL
        /// setter: Sets the field
        ///    OldVal             : NVARCHAR(200) NOT NULL</summary>
        public String OldVal { get; set; }
        
        /// <summary>getter: Gets the field
        ///    NewVal             : NVARCHAR(200) NOT NULL
        /// setter: Sets the field
        ///    NewVal             : NVARCHAR(200) NOT NULL</summary>
        public String NewVal { get; set; }
        
        /// <summary>getter: Gets the field
        ///    InsertedBy         : NVARCHAR(100) NOT NULL</summary>
        public String InsertedBy { get; internal set; }
        
        /// <summary>getter: Gets the field
        ///    InsertedDateTime   : DATETIME     NULL</summary>
        public DateTime? InsertedDateTime { get; internal set; }
        
        /// <summary>getter: Gets the field
        ///    LastChangedBy      : NVARCHAR(100) NOT NULL</summary>
        public String LastChangedBy { get; internal set; }
        
        /// <summary>getter: Gets the field
        ///    LastChangedDateTime : DATETIME     NULL</summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion
        
        #region Custom Properties
        /// <summary>
        /// A key of 0 means the row was never inserted, or was deleted through Delete. Any nonzero
        /// key is treated as an existing row.
        /// </summary>
        public override bool ExistsInDatabase { get { return JobHistoryID != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }

        public override String DefaultFriendlyIdentity
        {
            get
            {
                // For example, a key of 42 gives "42", and an unsaved instance gives "0".
                return JobHistoryID.ToString();
            }
        }

        public override String DefaultFriendlyName { get { return TABLE; } }
       
        #endregion

        #region Public Methods

        ///
		/// This method is used to save the record (instance) to the database. If the record
		/// is new a SQL INSERT is executed. If the record already existed a SQL UPDATE is
		/// executed. Only primitive fields (and the boolean) are saved. You typically call
		/// this method after you new an instance, or to save changes after you call
		/// Refresh().
		///
		/// Precondition: none
		/// Postcondition: record in database is synched with model values
		///
		/// <returns> List of responses containing operation type and SQLResponse  </returns>
		///
        public override OperationResponseList Save( bool skipValidation = false )
		{
    	    OperationResponseList responses = null;
    	    IDataValidator validator = null;
            try
            {
                using ( SqlCommand cm = DbLogon.SqlCommand )
                {
                    // The branch depends only on the key. An instance copied with its key kept
                    // takes the UPDATE path even if its values were never loaded from that row.
                    if ( ExistsInDatabase ) 		// do an update
                    {
                        responses = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        PreSave( responses, skipValidation );
                        if ( !skipValidation )
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate( ModelOperation.Update );
                        }
                        // Validation errors and PreSave errors recorded in responses stop the
                        // write. PostSave is also skipped on this path.
                        if ( !responses.IsError ) 
                        {
    						// firstval decides whether a comma goes before the next assignment.
    						// update records whether any column differs from its cached value.
    						bool firstval       = true;
    						bool update         = false;
    						cm.CommandText      = "UPDATE [dbo].[" + TABLE + "] SET ";
    						// Only columns whose property differs from the cached value are added.
    						// For example, if only OldVal changed, the statement becomes "UPDATE
    						// ... SET [OldVal]=@OldVal WHERE ...".
    						if ( JobID != _jobID )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_JobID + "]=@" + CN_JobID;
                                SqlHelper.AddWithValue( cm, "@" + CN_JobID, JobID );
                                update = true;    firstval = false;
                            }
                            if ( EditBy != _editBy )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_EditBy + "]=@" + CN_EditBy;
                                SqlHelper.AddWithValue( cm, "@" + CN_EditBy, SqlDbType.VarChar, EDITBY_SIZE, EvalSqlString(false,true,EditBy) );
                                update = true;    firstval = false;
                            }
                            if ( EditReason != _editReason )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_EditReason + "]=@" + CN_EditReason;
                                SqlHelper.AddWithValue( cm, "@" + CN_EditReason, SqlDbType.VarChar, EDITREASON_SIZE, EvalSqlString(false,true,EditReason) );
                                update = true;    firstval = false;
                            }
                            if ( EditDate != _editDate )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_EditDate + "]=@" + CN_EditDate;
                                SqlHelper.AddWithValue( cm, "@" + CN_EditDate, EditDate );
                                update = true;    firstval = false;
                            }
                            if ( (object)EditTime != (object)_editTime )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_EditTime + "]=@" + CN_EditTime;
                                SqlHelper.AddWithValue( cm, "@" + CN_EditTime, EditTime );
                                update = true;    firstval = false;
                            }
                            if ( EditField != _editField )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_EditField + "]=@" + CN_EditField;
                                SqlHelper.AddWithValue( cm, "@" + CN_EditField, SqlDbType.VarChar, EDITFIELD_SIZE, EvalSqlString(false,true,EditField) );
                                update = true;    firstval = false;
                            }
                            if ( OldVal != _oldVal )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_OldVal + "]=@" + CN_OldVal;
                                SqlHelper.AddWithValue( cm, "@" + CN_OldVal, SqlDbType.VarChar, OLDVAL_SIZE, EvalSqlString(false,true,OldVal) );
                                update = true;    firstval = false;
                            }
                            if ( NewVal != _newVal )
                            {
                                cm.CommandText = cm.CommandText + (firstval ? "" : ",") + "[" + CN_NewVal + "]=@" + CN_NewVal;
                                SqlHelper.AddWithValue( cm, "@" + CN_NewVal, SqlDbType.VarChar, NEWVAL_SIZE, EvalSqlString(false,true,NewVal) );
                                update = true;    firstval = false;
                            }
                            
							// The key and the optimistic-concurrency check are always appended,
							// even when nothing differs. In that case the statement is built but
							// not run.
							cm.CommandText += " WHERE [JobHistoryID]=@JobHistoryID ";
							SqlHelper.AddWithValue( cm, "@JobHistoryID", JobHistoryID );
							// The row must still carry the LastChangedDateTime this instance last
							// loaded. SQL equality never matches NULL, so a null value needs IS
							// NULL instead of a parameter.
							if ( LastChangedDateTime == null )
							{
								cm.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cm, "@LastChangedDateTime", (DateTime)LastChangedDateTime );
							}

                            // When no column changed, no SQL runs and no "Save" result is added,
                            // but PostSave still runs.
                            if ( update )
                            {
								// The expected count of 1 means the save succeeded only if exactly
								// one row matched both the key and the LastChangedDateTime check.
								// A row changed elsewhere in the meantime matches zero rows.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting( cm, 1 );
    							responses.AddResult( "Save", response );
                                if ( response.IsError == false )
                                {
    							    // Reloading resets the cached fields to the stored row,
    							    // including any audit values the database now holds. The next
    							    // Save then compares against the new state.
    							    Refresh();
                                }
                            }
                            PostSave( responses, skipValidation ); 
                        }
                    }
                    else	// do an insert
                    {
                        responses = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        PreSave( responses, skipValidation );
                        if ( !skipValidation )
                        {
                            validator = GetDataValidator();
                            responses.Validation = validator.Validate( ModelOperation.Insert );
                        }
                        if ( !responses.IsError ) 
                        {
                            // The key is left out because the table assigns it. The audit columns
                            // are also left out and are filled by the database, by defaults or
                            // otherwise.
                            cm.CommandText = "INSERT INTO [dbo].[" + TABLE + "] (" +
                                "[JobID],[EditBy],[EditReason],[EditDate],[EditTime],[EditField],[OldVal],[NewVal]" +
                                ") VALUES (" +
                                "@JobID,@EditBy,@EditReason,@EditDate,@EditTime,@EditField,@OldVal,@NewVal" +
                                ")";
                            SqlHelper.AddWithValue( cm, "@JobID", JobID );
                            SqlHelper.AddWithValue( cm, "@EditBy", SqlDbType.VarChar, EDITBY_SIZE, EvalSqlString(false,true,EditBy) );
                            SqlHelper.AddWithValue( cm, "@EditReason", SqlDbType.VarChar, EDITREASON_SIZE, EvalSqlString(false,true,EditReason) );
                            SqlHelper.AddWithValue( cm, "@EditDate", EditDate );
                            SqlHelper.AddWithValue( cm, "@EditTime", EditTime );
                            SqlHelper.AddWithValue( cm, "@EditField", SqlDbType.VarChar, EDITFIELD_SIZE, EvalSqlString(false,true,EditField) );
                            SqlHelper.AddWithValue( cm, "@OldVal", SqlDbType.VarChar, OLDVAL_SIZE, EvalSqlString(false,true,OldVal) );
                            SqlHelper.AddWithValue( cm, "@NewVal", SqlDbType.VarChar, NEWVAL_SIZE, EvalSqlString(false,true,NewVal) );
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cm );
							responses.AddResult( "Save", response );
                            if ( response.IsError == false )
                            {
                                // The new key must be set before Refresh, because Refresh selects
                                // by JobHistoryID.
                                JobHistoryID = response.Identity;
    							Refresh();
                            }
                            PostSave( responses, skipValidation ); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception happened before responses was assigned, a list is created here
                // to carry it.
                LOG.Error(ex);
                if ( responses == null ) responses = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                responses.AddResult( "Save", ex ); 
            }
            // Callers inspect the responses for errors; Save does not rethrow.
            return responses;
        }
        
        ///
		/// This method is used to refresh the record (instance) from the database. It 
		/// effectively reloads all fields from the Db row. This method will overwrite
        /// any changes you have made to the instance if you have not saved them.
		///
		/// Precondition: Record already exists in Db
		/// Postcondition: all fields are loaded from Db
		///
		/// <returns> boolean indication of success  </returns>
		///
        public override bool Refresh()
        {
            // Returns false both when no row has this key and when the query throws. Callers
            // cannot tell these cases apart.
            bool found = false;

            try
            {
                using ( SqlCommand cm = DbLogon.SqlCommand )
                {
                    cm.CommandText = BASE_QUERY + "WHERE [JobHistoryID]=@JobHistoryID";
                    SqlHelper.AddWithValue( cm, "@JobHistoryID", JobHistoryID );
                    using ( SqlDataReader rs = cm.ExecuteReader() )
                    {
                        // If the row is gone, the instance keeps its current property and cached
                        // values unchanged.
                        if ( rs.Read() )
                        {
                            // Init overwrites both the properties and the cached fields, so any
                            // unsaved edits are discarded.
                            Init( rs );
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = false;
            }
            return found;
        }
        
        ///
		/// This is a static method used to obtain a instance of a this model class. It
		/// uses the given JobHistoryID to query the table.
		///
		/// Precondition: DbLogon.InitDatabase()
		/// Postcondition: An instance of this model class populated from the database
		///
		/// <param name="JobHistoryID"> int to search for. </param>
		///
		/// <returns>  A XJOBHISTORY with values loaded from the database records.</returns>
		///
        public static XJOBHISTORY Get( Int32 JobHistoryID )
        {
            // Returns null both when no row matches and when the query fails.
            XJOBHISTORY xjobhistory = null;
            try
            {
                using ( SqlCommand cm = DbLogon.SqlCommand )
                {
                    cm.CommandText = BASE_QUERY + "WHERE [JobHistoryID]=@JobHistoryID";
                    SqlHelper.AddWithValue( cm, "@JobHistoryID", JobHistoryID );

                    using ( SqlDataReader rs = cm.ExecuteReader() )
                    {
                        if ( rs.Read() )
                        {
                            xjobhistory = new XJOBHISTORY( rs );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                xjobhistory = null;
            }
            return xjobhistory;
        }
		
		///
		/// This is a static method used to obtain a List of this model classes. It
		/// uses the given JobHistoryID to query.
		///
		/// Precondition: DbLogon.InitDatabase()
		/// Postcondition: An List of this model class populated from the database
		///
		/// <param name="JobHistoryID"> List of int to search for. </param>
		///
		/// <returns>  A List of XJOBHISTORY with values loaded from the database records.</returns>
		///
        public static List< XJOBHISTORY > Get( List< Int32 > JobHistoryID )
        {
            List< XJOBHISTORY > xjobhistoryList = new List< XJOBHISTORY >();

            try
            {
                using ( SqlCommand cm = DbLogon.SqlCommand )
                {
                    cm.CommandText = BASE_QUERY + "WHERE ";
                    // The IN clause over the given keys is appended after "WHERE ", so the
                    // statement depends on what AddSqlInClause writes for the list. Rows come back
                    // in the order the server returns them, not in list order.
                    SqlHelper.AddSqlInClause<Int32>( cm, "@Param", "[JobHistoryID]", JobHistoryID, false, false );
                    
                    using ( SqlDataReader rs = cm.ExecuteReader() )
                    {
                        while ( rs.Read() )
                        {
                            xjobhistoryList.Add( new XJOBHISTORY( rs ) );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any failure, callers get an empty list rather than a partial one or an
                // exception.
                xjobhistoryList = new List< XJOBHISTORY >();
            }

            return xjobhistoryList;
        }
        
        ///
        /// This will restore the cached fields to be the same as what is on the
        /// database.  Note that all changed fields will be lost when executing
        /// this operation.
        ///
        public void ResetFromCached()
        {
            // Copies the cached values back into the properties, so the next Save finds no
            // differences. The key is restored too, which reverses any internal change made to
            // JobHistoryID.
            JobHistoryID            = _jobHistoryID;
            JobID                   = _jobID;
            EditBy                  = _editBy;
            EditReason              = _editReason;
            EditDate                = _editDate;
            EditTime                = _editTime;
            EditField               = _editField;
            OldVal                  = _oldVal;
            NewVal                  = _newVal;
            InsertedBy              = _insertedBy;
            InsertedDateTime        = _insertedDateTime;
            LastChangedBy           = _lastChangedBy;
            LastChangedDateTime     = _lastChangedDateTime;
        }
        
        ///
		/// This method is used to delete the record (instance) from the database. Once you
		/// delete the model it cannot be undeleted and put back into the database. However,
		/// you can of course create a new copy of it (putting it back into the database).
		///
		/// Precondition: The record exists in the Db.
        /// Postcondition: The record is removed from the Db (the model can no longer be used).
		///
		/// <returns> List OperationOperationResponseList with type and SQLResponse  </returns>
		///
        public override OperationResponseList Delete( bool skipValidation = false )
        {
            OperationResponseList responses = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            IDataValidator validator = null;
            try
            {
                using ( SqlCommand cm = DbLogon.SqlCommand )
                {
                    // Unlike Save, Delete calls no PreDelete step before validation.
                    if ( !skipValidation )
                    {
                        validator = GetDataValidator();
                        responses.Validation = validator.Validate( ModelOperation.Delete );
                    }
                    if ( !responses.IsError ) 
                    {
                        cm.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [JobHistoryID]=@JobHistoryID";
                        SqlHelper.AddWithValue( cm, "@JobHistoryID", JobHistoryID );
                        
                        // PostDelete runs whether or not the delete reported an error.
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting( cm );
                        responses.AddResult( "Delete", response );
                        
                        PostDelete( responses );

                        if ( response.IsError == false )
                        {
                            // Clear our unique owning key(s).
                            
                            this.JobHistoryID               = _jobHistoryID               = 0;      // Rendering the model not to be able to savable. You need to create a new model.
							// With the key back at 0, ExistsInDatabase becomes false. The audit
							// fields are cleared, so a later Save on this instance goes down the
							// INSERT path instead of updating a missing row.
							this.InsertedBy                 = _insertedBy                 = "";
							this.InsertedDateTime           = _insertedDateTime           = null;
							this.LastChangedBy              = _lastChangedBy              = "";
							this.LastChangedDateTime        = _lastChangedDateTime        = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded in the same response list that was created before the
                // try, so it is never null here.
                LOG.Error(ex);
                responses.AddResult( "Delete", ex );
            }
            
            return responses;
        }
        
        ///
		/// Called when the object needs its string value. This will return the table name.
		///
        public override String ToString()
		{
			return "XJOBHISTORY";
		}

        ///
		/// This is an equality test which will compare the unique keys of the given object.
		///
		/// Note that it is NOT necessarily a full and complete equality test where every field
		/// is compared. It only compares the "unique" (owning) fields of this model.
		///
		/// <param name="obj"> Object to be compared for equality. </param>
		///
        public override bool Equals( Object obj )
		{
			// Only the key is compared. Two unsaved instances both have key 0, so they compare
			// equal even when every other field differs.
			return obj != null && obj is XJOBHISTORY && ((XJOBHISTORY)obj).JobHistoryID == JobHistoryID;
		}
		
		///
		/// returns the hashcode based on the unique (owning) fields of the model.
		///
        public override int GetHashCode()
        {
            // Based upon the Unique/Primary Key(s), not the entire contents of the model.
            
            return JobHistoryID.GetHashCode();
        }
        #endregion
        
    }
}
