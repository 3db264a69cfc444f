/*
 * Maps one row of the APTime table to an object that loads, inserts, updates and deletes itself
 * through parameterized SQL. Each column has a public property holding the current value and a
 * private underscore field holding the value last read from or written to the database. Init sets
 * both, and Save compares them so that an update writes only the columns that changed. The static
 * Get methods build instances from BASE_QUERY rows, Refresh reloads one by SeqNum, and
 * ResetFromCached discards unsaved edits. A SeqNum of 0 marks an unsaved row; Save uses it to
 * choose between INSERT and UPDATE, and Equals uses it to compare instances.
 */
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public class APTime : AbstractModel
    {
        // -----------------------------------------------------
        // Local Class Variables
        // -----------------------------------------------------
        private static readonly Logger LOG = LogManager.GetLogger( typeof( APTime ).FullName );

        /// <summary>
        /// Table and column names exposed for use outside this class. The SQL below spells the
        /// names out literally, so renaming a constant here does not change any query.
        /// </summary>
        public static readonly string TABLE = "APTime";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ID = "ID";
        public static readonly string CN_TheUser = "TheUser";
        public static readonly string CN_ClockTick = "ClockTick";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths, passed as the VarChar parameter sizes when Save binds the text columns.
        /// </summary>
        public static readonly int ID_SIZE = 10;
        public static readonly int THEUSER_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals Init reads, from 0 for SeqNum through 7 for
        /// LastChangedDateTime, so adding or reordering columns needs the same change in Init.
        /// WITH(NOLOCK) reads without taking shared locks, so a row another transaction is still
        /// writing can be seen before it commits.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [APTime].[SeqNum],[APTime].[ID],[APTime].[TheUser],[APTime].[ClockTick],[APTime].[InsertedBy],[APTime].[InsertedDateTime],[APTime].[LastChangedBy],[APTime].[LastChangedDateTime] FROM [dbo].[APTime] WITH(NOLOCK) ";

        // -----------------------------------------------------
        // Database fields
        // -----------------------------------------------------
        private int _seqNum = 0;
        /// <summary>
        /// Snapshot of the last loaded or saved values. Save compares the properties against these
        /// fields, and ResetFromCached copies them back.
        /// </summary>
        private string _iD = "";
        private string _theUser = "";
        private int _clockTick = 0;
        private string _insertedBy = "";
        private System.Nullable<DateTime> _insertedDateTime = null;
        private string _lastChangedBy = "";
        private System.Nullable<DateTime> _lastChangedDateTime = null;

        // -----------------------------------------------------
        // Initializer
        // -----------------------------------------------------
        public APTime()
        : base()
        {
            // The property and the snapshot start equal, so a fresh object has no pending changes.
            // SeqNum 0 makes ExistsInDatabase false, so the first Save is an insert.
            SeqNum = _seqNum = 0;
            this.ID = _iD = "";
            this.TheUser = _theUser = "";
            this.ClockTick = _clockTick = 0;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit( true );
        }

        /// <summary>
        /// Copies another instance into both the properties and the snapshot. With clearPrimaryKey
        /// left true, SeqNum stays 0, so saving the copy inserts a new row instead of updating the
        /// source's row. A null source leaves the defaults set by the parameterless constructor.
        /// </summary>
        public APTime(APTime aptime, bool clearPrimaryKey = true)
        : this()
        {
            if( aptime != null )
            {
                if( !clearPrimaryKey )
                {
                    this.SeqNum = _seqNum = aptime.SeqNum;
                }
                this.ID = _iD = aptime.ID;
                this.TheUser = _theUser = aptime.TheUser;
                this.ClockTick = _clockTick = aptime.ClockTick;
                this.InsertedBy = _insertedBy = aptime.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = aptime.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = aptime.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = aptime.LastChangedDateTime;

                AddOnInit( false );
            }
        }

        // -----------------------------------------------------
        // Pull from database Constructor
        // -----------------------------------------------------
        internal APTime(SqlDataReader rs)
        : this()
        {
            Init( rs );
            AddOnInit( false );
        }

        /// <summary>
        /// Reads the columns by ordinal in BASE_QUERY order and stores each one in both the
        /// property and the snapshot, discarding any unsaved edits. The text columns use GetString,
        /// so a NULL in any of them makes the read throw. The two audit dates go through
        /// GetNullableDate and may be null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32( 0 );
            this.ID = _iD = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
            this.TheUser = _theUser = Utilities.EvalStringIgnoreTab( rs.GetString( 2 ) );
            this.ClockTick = _clockTick = rs.GetInt32( 3 );
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 5 );
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 7 );
        }

        /// <summary>
        /// Copies values into the properties only, not the snapshot. Any merged value that differs
        /// from what was loaded therefore becomes a pending change for the next Save. SeqNum is not
        /// copied, so this instance still points at the same row.
        /// </summary>
        public void Merge(APTime aptime)
        {
            if (aptime != null)
            {

                this.ID = aptime.ID;
                this.TheUser = aptime.TheUser;
                this.ClockTick = aptime.ClockTick;
                this.InsertedBy = aptime.InsertedBy;
                this.InsertedDateTime = aptime.InsertedDateTime;
                this.LastChangedBy = aptime.LastChangedBy;
                this.LastChangedDateTime = aptime.LastChangedDateTime;
            }
            AddOnInit( false );
        }

        /// <summary>
        /// SeqNum and the four audit properties have internal setters, and Save never sends them,
        /// so after construction they change only through Init or Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string ID { get; set; }
        public string TheUser { get; set; }
        public int ClockTick { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Identity values returned by the insert are taken as non-zero, so 0 means the row was
        /// never saved or has been deleted.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return ! ExistsInDatabase;
            }
        }

        public override String DefaultFriendlyIdentity
        {
            get {  return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get  {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns the response list holding the validation and execution results. Any exception is
        /// logged and recorded in the list as a "Save" result, so callers check IsError on the list
        /// instead of catching. If the list reports an error after PreSave and validation, no SQL
        /// runs and PostSave is skipped.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand) // PreSave and SqlResponse all need cmd
                {
                    if( ExistsInDatabase )
                    {
                        operationResponseList = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        PreSave(operationResponseList, skipValidation);
                        if ( ! skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate( ModelOperation.Update );
                        }

                        if( ! operationResponseList.IsError)
                        {
                            bool first = true;
                            bool doSave = false;

                            // The SET clause is built from only the changed editable columns, with
                            // a comma before each one after the first. For example, changing only
                            // TheUser produces "UPDATE [dbo].[APTime] SET [TheUser]=@TheUser WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[APTime] SET ";
                            if( ID != _iD  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ID]=@ID";
                                SqlHelper.AddWithValue( cmd, "@ID", SqlDbType.VarChar, ID_SIZE, EvalSqlString( false, true, ID ));

                                doSave = true;
                                first = false;
                            }
                            if( TheUser != _theUser  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TheUser]=@TheUser";
                                SqlHelper.AddWithValue( cmd, "@TheUser", SqlDbType.VarChar, THEUSER_SIZE, EvalSqlString( false, true, TheUser ));

                                doSave = true;
                                first = false;
                            }
                            if( ClockTick != _clockTick  )
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ClockTick]=@ClockTick";
                                SqlHelper.AddWithValue( cmd, "@ClockTick", ClockTick );

                                doSave = true;
                                first = false;
                            }

                            // Matching on the LastChangedDateTime that was loaded means the
                            // statement affects no row if the stored value has changed since. The
                            // IS NULL branch is needed because "= NULL" never matches in SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
                            }

                            // When nothing changed, doSave stays false: the unfinished "SET
                            // WHERE" text is never executed and no "Save" result is added, but
                            // PostSave still runs.
                            if( doSave )
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
                                operationResponseList.AddResult( "Save", response );

                                if( ! response.IsError)
                                {
                                    // Reloads the row so the audit columns and the snapshot
                                    // reflect the database after the write. A failed reload is
                                    // only logged and leaves the edited values in place.
                                    Refresh();
                                }
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponseList = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        PreSave(operationResponseList, skipValidation);
                        if ( ! skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponseList.Validation = dataValidator.Validate( ModelOperation.Insert );
                        }

                        if( ! operationResponseList.IsError)
                        {
                            // Only the three editable columns are sent. SeqNum comes back as the
                            // identity value, and the audit columns are read by the Refresh that
                            // follows.
                            cmd.CommandText = "INSERT INTO [dbo].[APTime] ([ID],[TheUser],[ClockTick]) "
                                + "VALUES (@ID,@TheUser,@ClockTick)";
                            SqlHelper.AddWithValue( cmd, "@ID", SqlDbType.VarChar, ID_SIZE, EvalSqlString( false, true, ID ));
                            SqlHelper.AddWithValue( cmd, "@TheUser", SqlDbType.VarChar, THEUSER_SIZE, EvalSqlString( false, true, TheUser ));
                            SqlHelper.AddWithValue( cmd, "@ClockTick", ClockTick );

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
                            operationResponseList.AddResult( "Save", response );
                            if( ! response.IsError)
                            {
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e); // Log the error and return failure
                if( operationResponseList == null )
                {
                    // An exception can occur before a list was created, for example while getting
                    // the command, so one is made here to carry the error.
                    operationResponseList = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                }
                operationResponseList.AddResult( "Save", e );
            }

            return operationResponseList;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum was found and loaded. If no row
        /// exists or the query throws, it returns false and the object keeps its current values.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = false;
            try
            {
                using( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e); // Log the error and return cached version
                refreshed = false;
            }

            return refreshed;
        }

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails, so callers
        /// cannot tell the two cases apart from the result.
        /// </summary>
        public static APTime Get(int SeqNum)
        {
            APTime model = null;

            try
            {
                using( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = APTime.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        if( rs.Read() )
                        {
                            model = new APTime(rs);
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                model = null;
            }

            return model;
        }

        /// <summary>
        /// Rows come back in whatever order the database returns them, since the query has no ORDER
        /// BY, and SeqNums with no matching row are left out. Any failure returns an empty list,
        /// dropping any rows already read.
        /// </summary>
        public static List<APTime> Get(List<int> SeqNum)
        {
            List<APTime> list = new List<APTime>();

            try
            {
                using( SqlCommand cmd = Database.DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause( cmd, "@Param", "[SeqNum]", SeqNum, false, false );

                    using( SqlDataReader rs = cmd.ExecuteReader() )
                    {
                        while( rs.Read() )
                        {
                            list.Add( new APTime( rs ));
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LOG.Error(e);
                list = new List<APTime>();
            }

            return list;
        }

        /// <summary>
        /// Copies the snapshot back into every property, undoing edits made since the last load or
        /// save, including those made by Merge.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.ID = _iD;
            this.TheUser = _theUser;
            this.ClockTick = _clockTick;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates, then deletes the row by SeqNum alone, without the LastChangedDateTime check
        /// that Save uses. PostDelete runs whether or not the DELETE reported an error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if ( ! skipValidation)
                     {
                         dataValidator = GetDataValidator();
                         operationResponseList.Validation = dataValidator.Validate( ModelOperation.Delete );
                     }

                     if( ! operationResponseList.IsError)
                     {
                        cmd.CommandText = "DELETE FROM [dbo].[APTime] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
                        operationResponseList.AddResult( "Delete", response );

                        PostDelete(operationResponseList);

                        if( ! response.IsError)
                        {
                            // Clears the key and audit values in both the properties and the
                            // snapshot so the object reads as unsaved. ID, TheUser and ClockTick
                            // are kept, so a later Save inserts them as a new row.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e); // Log the error and return failure
                operationResponseList.AddResult( "Delete", e );
            }

            return operationResponseList;
        }

        public override string ToString()
        {
            return "APTime";
        }

        /// <summary>
        /// Identity is SeqNum alone. Two instances of the same row are equal whatever their field
        /// values, and every unsaved instance (SeqNum 0) equals every other. GetHashCode uses the
        /// same key so the two stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is APTime && ((APTime)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    }
}
