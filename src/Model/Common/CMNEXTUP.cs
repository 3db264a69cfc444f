/*
 * Maps one row of the CMNEXTUP table to an object and reads, inserts, updates and deletes that row
 * through SqlCommand objects taken from DbLogon. Each column has a public property plus a private
 * field that holds the value last loaded or saved. Save compares the two to build an UPDATE that
 * sets only the edited columns, and ResetFromCached copies the fields back to undo edits. A
 * NextUpID of zero marks an object not yet in the table, so Save inserts it. Once a write
 * succeeds, Refresh re-reads the row through Init, which resets every property and private field
 * from the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Active-record style model. Object identity, equality and the insert-or-update choice all
    /// rest on NextUpID.
    /// </summary>
    public class CMNEXTUP: AbstractModel
    {


        /// <summary>
        /// Every database call in this class catches its exception and logs it here instead of
        /// throwing. Callers learn of failures only through a returned response list, a false
        /// result, a null or an empty list.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMNEXTUP).FullName);

        /// <summary>
        /// The name of this table in the database.
        /// <para>Value: CMNEXTUP</para>
        /// </summary>
        public static readonly String TABLE = "CMNEXTUP";

        /// <summary>
        /// The name of NextUpID in the database.
        /// <para>Type: int</para>
        /// </summary>
        public static readonly String CN_NextUpID = "NextUpID";

        /// <summary>
        /// The name of DateCreated in the database.
        /// <para>Type: string</para>
        /// </summary>
        public static readonly String CN_DateCreated = "DateCreated";

        /// <summary>
        /// The name of CreatedBy in the database.
        /// <para>Type: string</para>
        /// </summary>
        public static readonly String CN_CreatedBy = "CreatedBy";

        /// <summary>
        /// The name of Status in the database.
        /// <para>Type: bool</para>
        /// </summary>
        public static readonly String CN_Status = "Status";

        /// <summary>
        /// The name of LocationID in the database.
        /// <para>Type: int</para>
        /// </summary>
        public static readonly String CN_LocationID = "LocationID";

        /// <summary>
        /// The name of Salesperson in the database.
        /// <para>Type: string</para>
        /// </summary>
        public static readonly String CN_Salesperson = "Salesperson";

        /// <summary>
        /// The name of CurrentPlace in the database.
        /// <para>Type: int</para>
        /// </summary>
        public static readonly String CN_CurrentPlace = "CurrentPlace";

        /// <summary>
        /// The name of ResumePlace in the database.
        /// <para>Type: int</para>
        /// </summary>
        public static readonly String CN_ResumePlace = "ResumePlace";

        /// <summary>
        /// The name of ResumePlace2 in the database.
        /// <para>Type: string</para>
        /// </summary>
        public static readonly String CN_ResumePlace2 = "ResumePlace2";

        /// <summary>
        /// The name of InsertedBy in the database.
        /// <para>Type: string</para>
        /// </summary>
        public static readonly String CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The name of InsertedDateTime in the database.
        /// <para>Type: DateTime?</para>
        /// </summary>
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The name of LastChangedBy in the database.
        /// <para>Type: string</para>
        /// </summary>
        public static readonly String CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The name of LastChangedDateTime in the database.
        /// <para>Type: DateTime?</para>
        /// </summary>
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These are the column widths.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>
        /// These widths are passed as the VarChar parameter size when CreatedBy, Salesperson and
        /// ResumePlace2 are written in Save.
        /// </summary>
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int SALESPERSON_SIZE = 25;
        public static readonly int RESUMEPLACE2_SIZE = 25;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals that Init reads, from 0 for NextUpID to 12 for
        /// LastChangedDateTime, so a column added or moved here must also change in Init.
        /// WITH(NOLOCK) lets these reads see uncommitted rows. The trailing space lets callers
        /// append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " + 
        "[CMNEXTUP].[NextUpID]," + 
        "[CMNEXTUP].[DateCreated]," + 
        "[CMNEXTUP].[CreatedBy]," + 
        "[CMNEXTUP].[Status]," + 
        "[CMNEXTUP].[LocationID]," + 
        "[CMNEXTUP].[Salesperson]," + 
        "[CMNEXTUP].[CurrentPlace]," + 
        "[CMNEXTUP].[ResumePlace]," + 
        "[CMNEXTUP].[ResumePlace2]," + 
        "[CMNEXTUP].[InsertedBy]," + 
        "[CMNEXTUP].[InsertedDateTime]," + 
        "[CMNEXTUP].[LastChangedBy]," + 
        "[CMNEXTUP].[LastChangedDateTime] " + 
        "FROM [dbo].[CMNEXTUP] WITH(NOLOCK) ";

        /// <summary>
        /// <para>Type: Primary Key, int</para>
        /// </summary>
        public int NextUpID
        {
            // Only code in this assembly can set the key. Save sets it from the identity returned
            // on insert, and Delete sets it back to 0.
            get;
            internal set;
        }

        /// <summary>
        /// Each private field beside a property holds the value last read from or written to the
        /// database. Save compares the property against it to decide which columns go into the
        /// UPDATE, and ResetFromCached restores the property from it.
        /// </summary>
        private int _nextUpID;

        /// <summary>
        /// <para>Type: string</para>
        /// </summary>
        public Date DateCreated
        {
            get;
            set;
        }

        /// <summary>
        /// DateCreated is stored in the table as a string; Init parses it with Date.DateFromString.
        /// </summary>
        private Date _dateCreated;

        /// <summary>
        /// <para>Type: string</para>
        /// </summary>
        public string CreatedBy
        {
            get;
            set;
        }

        private string _createdBy;

        /// <summary>
        /// <para>Type: bool</para>
        /// </summary>
        public bool Status
        {
            get;
            set;
        }

        private bool _status;

        /// <summary>
        /// <para>Type: int</para>
        /// </summary>
        public int LocationID
        {
            get;
            set;
        }

        private int _locationID;

        /// <summary>
        /// <para>Type: string</para>
        /// </summary>
        public string Salesperson
        {
            get;
            set;
        }

        private string _salesperson;

        /// <summary>
        /// <para>Type: int</para>
        /// </summary>
        public int CurrentPlace
        {
            get;
            set;
        }

        private int _currentPlace;

        /// <summary>
        /// <para>Type: int</para>
        /// </summary>
        public int ResumePlace
        {
            get;
            set;
        }

        private int _resumePlace;

        /// <summary>
        /// <para>Type: string</para>
        /// </summary>
        public string ResumePlace2
        {
            get;
            set;
        }

        private string _resumePlace2;

        /// <summary>
        /// <para>Type: string,NotNull</para>
        /// </summary>
        public string InsertedBy
        {
            // The four audit properties can be set only inside this assembly and are never written
            // by Save. They get values only from database reads through Init, so values copied in
            // by Merge or the copy constructor are not saved.
            get;
            internal set;
        }

        private string _insertedBy;

        /// <summary>
        /// <para>Type: DateTime?,NotNull</para>
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        private DateTime? _insertedDateTime;

        /// <summary>
        /// <para>Type: string,NotNull</para>
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }

        private string _lastChangedBy;

        /// <summary>
        /// <para>Type: DateTime?,NotNull</para>
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        private DateTime? _lastChangedDateTime;

        public CMNEXTUP()
        {
            // Each property and its private field start with the same value, so a fresh object
            // shows no pending changes. Its key of 0 makes Save take the insert path.
            NextUpID = this._nextUpID = 0;
            DateCreated = this._dateCreated = (Date)null;
            CreatedBy = this._createdBy = "";
            Status = this._status = false;
            LocationID = this._locationID = 0;
            Salesperson = this._salesperson = "";
            CurrentPlace = this._currentPlace = 0;
            ResumePlace = this._resumePlace = 0;
            ResumePlace2 = this._resumePlace2 = "";
            InsertedBy = this._insertedBy = "";
            InsertedDateTime = this._insertedDateTime = (DateTime?)null;
            LastChangedBy = this._lastChangedBy = "";
            LastChangedDateTime = this._lastChangedDateTime = (DateTime?)null;

            this.AddOnInit(true);
        }

        /// <summary>
        /// With clearPrimaryKey left at its default of true, the copy keeps NextUpID 0, so saving
        /// it inserts a new row. Passing false gives an object that updates the same row as the
        /// source.
        /// </summary>
        public CMNEXTUP( CMNEXTUP cmnextup, bool clearPrimaryKey = true ) : this()
        {
            // A null source leaves a default object. AddOnInit(true) has already run through
            // this(), and AddOnInit(false) is skipped.
            if( cmnextup == null ) return;

            if( !clearPrimaryKey )
            {
                NextUpID = this._nextUpID = cmnextup.NextUpID;
            }

            // Copying into both property and private field means the copy starts with no pending
            // changes against the source's values.
            DateCreated = this._dateCreated = cmnextup.DateCreated;
            CreatedBy = this._createdBy = cmnextup.CreatedBy;
            Status = this._status = cmnextup.Status;
            LocationID = this._locationID = cmnextup.LocationID;
            Salesperson = this._salesperson = cmnextup.Salesperson;
            CurrentPlace = this._currentPlace = cmnextup.CurrentPlace;
            ResumePlace = this._resumePlace = cmnextup.ResumePlace;
            ResumePlace2 = this._resumePlace2 = cmnextup.ResumePlace2;
            InsertedBy = this._insertedBy = cmnextup.InsertedBy;
            InsertedDateTime = this._insertedDateTime = cmnextup.InsertedDateTime;
            LastChangedBy = this._lastChangedBy = cmnextup.LastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime = cmnextup.LastChangedDateTime;

            this.AddOnInit(false);
        }

        /// <summary>
        /// this() sets the defaults first, then Init overwrites every column from the current
        /// reader row. The reader must already be positioned on a row, as Get does after rs.Read().
        /// </summary>
        internal CMNEXTUP( SqlDataReader rs ) : this()
        {
            this.Init(rs);

            this.AddOnInit(false);
        }

        /// <summary>
        /// Sets property and private field together for every column, so any unsaved edits are lost
        /// and the object then matches the row exactly. The ordinals follow the column order of
        /// BASE_QUERY. The string columns are read with GetString, which throws on a database NULL,
        /// so only the two date columns may be NULL.
        /// </summary>
        private void Init( SqlDataReader rs )
        {
            NextUpID = this._nextUpID = rs.GetInt32(0);
            DateCreated = this._dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = this._createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Status is read as a byte and converted to bool, with false as the fallback value
            // passed to ConvertType.
            Status = this._status = Utilities.ConvertType<bool>(rs.GetByte(3),false);
            LocationID = this._locationID = rs.GetInt32(4);
            Salesperson = this._salesperson = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            CurrentPlace = this._currentPlace = rs.GetInt32(6);
            ResumePlace = this._resumePlace = rs.GetInt32(7);
            ResumePlace2 = this._resumePlace2 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            // The two audit timestamps go through SqlHelper.GetNullableDate, so a NULL in either
            // becomes a null DateTime?.
            InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
        }

        /// <summary>
        /// Sets only the properties, not the private fields, so each copied value that differs
        /// becomes a pending change for the next Save. NextUpID is not copied, so the merged values
        /// go to this object's own row. Of the copied values, only DateCreated through ResumePlace2
        /// are ever written. With a null argument, nothing is copied but AddOnInit(false) still
        /// runs.
        /// </summary>
        public void Merge(CMNEXTUP cmnextup)
        {
            if( cmnextup != null )
            {
                DateCreated = cmnextup.DateCreated;
                CreatedBy = cmnextup.CreatedBy;
                Status = cmnextup.Status;
                LocationID = cmnextup.LocationID;
                Salesperson = cmnextup.Salesperson;
                CurrentPlace = cmnextup.CurrentPlace;
                ResumePlace = cmnextup.ResumePlace;
                ResumePlace2 = cmnextup.ResumePlace2;
                InsertedBy = cmnextup.InsertedBy;
                InsertedDateTime = cmnextup.InsertedDateTime;
                LastChangedBy = cmnextup.LastChangedBy;
                LastChangedDateTime = cmnextup.LastChangedDateTime;
            }

            this.AddOnInit(false);
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // Identity values come from the database on insert, so 0 means the object has not
                // been saved, or its row was deleted through Delete.
                return (this.NextUpID != 0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return NextUpID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return CMNEXTUP.TABLE;
            }
        }

        /// <summary>
        /// Takes the update path when NextUpID is non-zero and the insert path otherwise. Both
        /// paths run PreSave, then validation unless it is skipped, then the SQL only if the
        /// response list holds no error, then PostSave. Database errors are returned inside the
        /// list, not thrown.
        /// </summary>
        public override OperationResponseList Save( bool skipValidation = false )
        {
            OperationResponseList responseList = null;
            IDataValidator validator = null;

            try
            {
                using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                {
                    if( this.ExistsInDatabase )
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees any values PreSave
                        // sets. On this update path the PreSave shown here changes nothing.
                        this.PreSave(responseList, skipValidation);

                        if( !skipValidation )
                        {
                            validator = this.GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A validation error skips the SQL and also PostSave, so PostSave runs
                        // only when the statement was at least considered.
                        if( !responseList.IsError )
                        {
                            bool first = true;
                            bool isSomethingChanged = false;

                            // Each block below appends one assignment and its parameter for a
                            // column whose property differs from its private field, with a comma
                            // before every one but the first. For example, if only Status and
                            // LocationID were edited, the text becomes "UPDATE [dbo].[CMNEXTUP]
                            // SET [Status]=@Status,[LocationID]=@LocationID" before the WHERE
                            // clause. Only DateCreated through ResumePlace2 are considered; the
                            // key and audit columns are never set here.
                            sqlCommand.CommandText = "UPDATE [dbo].[CMNEXTUP] SET ";

                            if( DateCreated != this._dateCreated )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( CreatedBy != this._createdBy )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // String values are passed through EvalSqlString and sent as
                                // VarChar parameters sized by the width constants above.
                                SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( Status != this._status )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( LocationID != this._locationID )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[LocationID]=@LocationID";
                                SqlHelper.AddWithValue(sqlCommand, "@LocationID", LocationID);
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( Salesperson != this._salesperson )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Salesperson]=@Salesperson";
                                SqlHelper.AddWithValue(sqlCommand, "@Salesperson", System.Data.SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson));
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( CurrentPlace != this._currentPlace )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[CurrentPlace]=@CurrentPlace";
                                SqlHelper.AddWithValue(sqlCommand, "@CurrentPlace", CurrentPlace);
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( ResumePlace != this._resumePlace )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ResumePlace]=@ResumePlace";
                                SqlHelper.AddWithValue(sqlCommand, "@ResumePlace", ResumePlace);
                                isSomethingChanged = true;
                                first = false;
                            }

                            if( ResumePlace2 != this._resumePlace2 )
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ResumePlace2]=@ResumePlace2";
                                SqlHelper.AddWithValue(sqlCommand, "@ResumePlace2", System.Data.SqlDbType.VarChar, RESUMEPLACE2_SIZE, EvalSqlString(false, true, ResumePlace2));
                                isSomethingChanged = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when nothing changed, but the
                            // statement runs only if isSomethingChanged is true.
                            sqlCommand.CommandText += " WHERE [NextUpID]=@NextUpID ";
                            SqlHelper.AddWithValue(sqlCommand, "@NextUpID", NextUpID);
                            // Optimize for optimistic concurrency (i.e. only update record if data hasn't be updated since we fetched it).
                            if( !LastChangedDateTime.HasValue )
                            {
                                // If the loaded row had a NULL LastChangedDateTime, the update
                                // matches only while it is still NULL. A row that was changed
                                // elsewhere after the load no longer matches.
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // LastChangedDateTime is the value from the last load, so the
                                // update finds no row when the stored timestamp has moved on since
                                // then.
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column differs, no statement runs, no "Save" result is added
                            // and Refresh is skipped, but PostSave below still runs.
                            if( isSomethingChanged )
                            {
                                // The 1 passed here goes with the single row the key and timestamp
                                // condition can match.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                responseList.AddResult("Save", sqlResponse);

                                if( !sqlResponse.IsError )
                                {
                                    // Re-reading the row resets all private fields to the stored
                                    // values and picks up the audit columns, so a second Save with
                                    // no further edits sends nothing.
                                    this.Refresh();
                                }
                            }


                            this.PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(responseList, skipValidation);

                        if( !skipValidation )
                        {
                            validator = this.GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if( !responseList.IsError )
                        {
                            // The insert writes only the eight data columns. NextUpID comes from
                            // the database identity, and the audit columns are left to the
                            // database.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[CMNEXTUP] ([DateCreated],[CreatedBy],[Status],[LocationID],[Salesperson],[CurrentPlace],[ResumePlace],[ResumePlace2]) VALUES (@DateCreated,@CreatedBy,@Status,@LocationID,@Salesperson,@CurrentPlace,@ResumePlace,@ResumePlace2)";
                            SqlHelper.AddWithValue(sqlCommand, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(sqlCommand, "@CreatedBy", System.Data.SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(sqlCommand, "@Status", Status);
                            SqlHelper.AddWithValue(sqlCommand, "@LocationID", LocationID);
                            SqlHelper.AddWithValue(sqlCommand, "@Salesperson", System.Data.SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson));
                            SqlHelper.AddWithValue(sqlCommand, "@CurrentPlace", CurrentPlace);
                            SqlHelper.AddWithValue(sqlCommand, "@ResumePlace", ResumePlace);
                            SqlHelper.AddWithValue(sqlCommand, "@ResumePlace2", System.Data.SqlDbType.VarChar, RESUMEPLACE2_SIZE, EvalSqlString(false, true, ResumePlace2));

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            responseList.AddResult("Save", sqlResponse);

                            if( !sqlResponse.IsError )
                            {
                                // NextUpID must be set before Refresh, because Refresh selects the
                                // row by the current NextUpID. That read also sets the private key
                                // field.
                                NextUpID = sqlResponse.Identity;
                                this.Refresh();
                            }

                            this.PostSave(responseList, skipValidation);

                        }
                    }

                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                // responseList is still null if the exception is thrown before it is assigned, for
                // example while getting the command from DbLogon, so it is created here.
                if( responseList == null )
                {
                    responseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                responseList.AddResult("Save", e);
            }

            return responseList;
        }
        
        /// <summary>
        /// This method refreshes the current instance of CMNEXTUP from the database table.
        /// </summary>
        /// <returns>true if successful, false otherwise.</returns>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [NextUpID]=@NextUpID";
                    SqlHelper.AddWithValue(sqlCommand, "@NextUpID", NextUpID);

                    using( SqlDataReader rs = sqlCommand.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            this.Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws. The exception is
        /// only logged, so callers cannot tell the two cases apart.
        /// </summary>
        public static CMNEXTUP Get(int NextUpID)
        {
            CMNEXTUP data = null;

            try
            {
                using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [NextUpID]=@NextUpID";
                    SqlHelper.AddWithValue(sqlCommand, "@NextUpID", NextUpID);

                    using( SqlDataReader rs = sqlCommand.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            data = new CMNEXTUP(rs);
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                data = null;
            }

            return data;
        }

        public static List<CMNEXTUP> Get(List<int> NextUpID)
        {
            List<CMNEXTUP> dataList = new List<CMNEXTUP>();

            try
            {
                using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(sqlCommand, "@Param", "[NextUpID]", NextUpID, false, false);

                    using( SqlDataReader rs = sqlCommand.ExecuteReader() )
                    {
                        while( rs.Read() )
                        {
                            dataList.Add(new CMNEXTUP(rs));
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                dataList = new List<CMNEXTUP>();
            }

            return dataList;
        }

        /// <summary>
        /// Undoes edits made since the last load or save by copying every private field back into
        /// its property, the key included. Afterwards Save finds no changed columns.
        /// </summary>
        public void ResetFromCached()
        {
            this.NextUpID = this._nextUpID;
            this.DateCreated = this._dateCreated;
            this.CreatedBy = this._createdBy;
            this.Status = this._status;
            this.LocationID = this._locationID;
            this.Salesperson = this._salesperson;
            this.CurrentPlace = this._currentPlace;
            this.ResumePlace = this._resumePlace;
            this.ResumePlace2 = this._resumePlace2;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, the response list is created first, so the catch block can always add the
        /// exception to it. The delete runs only when validation passes or is skipped.
        /// </summary>
        public override OperationResponseList Delete( bool skipValidation = false )
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using( SqlCommand sqlCommand = DbLogon.SqlCommand )
                {
                    if( !skipValidation )
                    {
                        validator = this.GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if( !responseList.IsError )
                    {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[CMNEXTUP] WHERE [NextUpID]=@NextUpID";
                        SqlHelper.AddWithValue(sqlCommand, "@NextUpID", NextUpID);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        responseList.AddResult("Delete", sqlResponse);

                        // PostDelete runs after the statement whether or not it reported an error.
                        this.PostDelete(responseList);

                        if( !sqlResponse.IsError )
                        {
                            // After a successful delete, only the key and audit values are
                            // cleared. The data properties keep their values, so a later Save
                            // inserts them as a new row, and PreSave sets CreatedBy and
                            // DateCreated again.
                            this.NextUpID = this._nextUpID = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = (DateTime?)null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = (DateTime?)null;
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                responseList.AddResult("Delete", e);
            }

            return responseList;
        }

        public override string ToString()
        {
            // Returns the table name for every instance; DefaultFriendlyIdentity gives the per-row
            // key text.
            return "CMNEXTUP";
        }

        public override bool Equals(Object obj)
        {
            bool equals = false;

            if( obj != null )
            {
                if( obj is CMNEXTUP )
                {
                    CMNEXTUP compareTo = (CMNEXTUP)obj;

                    // Equality uses only NextUpID. Two different unsaved objects, both with key 0,
                    // compare equal, while objects with keys 5 and 5 compare equal whatever their
                    // other values.
                    equals = (compareTo.NextUpID == this.NextUpID);
                }
            }

            return equals;
        }

        public override int GetHashCode()
        {
            // The hash is based on the key alone to match Equals. Saving a new object changes its
            // key from 0, so it will not be found under its old hash in a set or dictionary that
            // held it before the save.
            return this.NextUpID.GetHashCode();
        }

        protected override void PreSave( OperationResponseList operationResponseList, bool skipValidation )
        {
            // Only on insert does this set CreatedBy to the logged-on user name and DateCreated to
            // now, overwriting any values the caller set. On update both are left unchanged.
            if( !this.ExistsInDatabase )
            {
                CreatedBy = DbLogon.Username;
                DateCreated = Date.Now;
            }
        }


    }
}
