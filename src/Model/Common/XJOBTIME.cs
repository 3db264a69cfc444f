/*
 * Maps one row of the XJOBTIME table to an object and runs its select, insert, update and delete
 * through parameterized SQL. Each column has a public property plus a private cached field holding
 * the value last loaded or saved. Init fills both from a reader, and Save compares them so that
 * only changed columns are written. Save inserts when SeqNum is 0 and updates otherwise, then
 * calls Refresh to reload the row, which also resets the cache. The shown methods catch
 * exceptions, log them, and report them through the returned result object or as null, false or an
 * empty list.
 */
using System;
using NLog;
using System.Data;
using System.Collections.Generic;
using Zenlavo.Utility;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Holds no open connection between calls; every database method takes a fresh command from
	/// DbLogon.SqlCommand and disposes it when done.
	/// </summary>
	public class XJOBTIME : AbstractModel
	{
		#region Constants
	    private static readonly Logger LOG = LogManager.GetLogger(typeof(XJOBTIME).FullName);
	    /// <summary>
	    /// Also returned as DefaultFriendlyName.
	    /// </summary>
	    public static readonly string TABLE = "XJOBTIME"; 

	    // Column Names
	    public static readonly string CN_SeqNum = "SeqNum";
	    public static readonly string CN_JobID = "JobID";
	    public static readonly string CN_CrewName = "CrewName";
	    public static readonly string CN_JobStatus = "JobStatus";
	    public static readonly string CN_Message = "Message";
	    public static readonly string CN_Date = "Date";
	    public static readonly string CN_Time = "Time";
	    public static readonly string CN_Timestamp = "Timestamp";
	    public static readonly string CN_Posted = "Posted";
	    public static readonly string CN_EndDate = "EndDate";
	    public static readonly string CN_EndTime = "EndTime";
	    public static readonly string CN_Parent = "Parent";
	    public static readonly string CN_InsertedBy = "InsertedBy";
	    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	    public static readonly string CN_LastChangedBy = "LastChangedBy";
	    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
	    
	    /// <summary>
	    /// Maximum lengths given to the VarChar parameters for CrewName, Message and Posted when
	    /// Save binds them.
	    /// </summary>
	    public static readonly int CREWNAME_SIZE = 255;
        public static readonly int MESSAGE_SIZE = 255;
        public static readonly int DATE_SIZE = 8;
        public static readonly int TIME_SIZE = 8;
        public static readonly int POSTED_SIZE = 8;
        public static readonly int ENDDATE_SIZE = 8;
        public static readonly int ENDTIME_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
	    
	    /// <summary>
	    /// Init reads columns by position, so this column order must match the ordinals it uses.
	    /// NOLOCK reads without shared locks and can return uncommitted rows. The trailing space
	    /// lets callers append a WHERE clause directly.
	    /// </summary>
	    internal static string BASE_QUERY = "SELECT "
			+ "[XJOBTIME].[SeqNum],"
			+ "[XJOBTIME].[JobID],"
			+ "[XJOBTIME].[CrewName],"
			+ "[XJOBTIME].[JobStatus],"
			+ "[XJOBTIME].[Message],"
			+ "[XJOBTIME].[Date],"
			+ "[XJOBTIME].[Time],"
			+ "[XJOBTIME].[Timestamp],"
			+ "[XJOBTIME].[Posted],"
			+ "[XJOBTIME].[EndDate],"
			+ "[XJOBTIME].[EndTime],"
			+ "[XJOBTIME].[Parent],"
			+ "[XJOBTIME].[InsertedBy],"
			+ "[XJOBTIME].[InsertedDateTime],"
			+ "[XJOBTIME].[LastChangedBy],"
			+ "[XJOBTIME].[LastChangedDateTime] "
			+ "FROM [dbo].[XJOBTIME] WITH(NOLOCK) ";
        #endregion

		#region Fields
		/// <summary>
		/// Cached copy of each column as last read or written. Save diffs the properties against
		/// these to build its UPDATE, and ResetFromCached copies them back over the properties.
		/// </summary>
		private int _seqNum;
		private int _jobID;
		private string _crewName;
		private int _jobStatus;
		private string _message;
		private Zenlavo.Model.Types.Date _date;
		private Zenlavo.Model.Types.Time _time;
		private DateTime? _timestamp;
		private string _posted;
		private Zenlavo.Model.Types.Date _endDate;
		private Zenlavo.Model.Types.Time _endTime;
		private int _parent;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Constructors
		/// <summary>
		/// Sets each property and its cached field to the same default, so a new instance has no
		/// changed columns, and SeqNum 0 makes ExistsInDatabase false. AddOnInit(true) runs only
		/// after every default is in place.
		/// </summary>
		public XJOBTIME()
        {
			// Server Generated on Auto-Increment SeqNum
			SeqNum = _seqNum = 0; 

			// Foreign Key in XJOB
			JobID = _jobID = 0; 

			// CrewName
			CrewName = _crewName = "";
			// Load Normal/Default Values for Rest of Columns
			// JobStatus
			JobStatus = _jobStatus = 0;
			// Message
			Message = _message = "";
			// Date
			Date = _date = null;
			// Time
			Time = _time = null;
			// Timestamp
			Timestamp = _timestamp = null;
			// Posted
			Posted = _posted = "";
			// EndDate
			EndDate = _endDate = null;
			// EndTime
			EndTime = _endTime = null;
			// Parent
			Parent = _parent = 0;

			// InsertedBy
			InsertedBy = _insertedBy = "";
			// InsertedDateTime
			InsertedDateTime = _insertedDateTime = null;
			// LastChangedBy
			LastChangedBy = _lastChangedBy = "";
			// LastChangedDateTime
			LastChangedDateTime = _lastChangedDateTime = null;
			// AddOnInit extension point for AddOn Software Solutions
			AddOnInit(true);
        }
		
		/// <summary>
		/// With clearPrimaryKey true the copy keeps SeqNum 0, so saving it inserts a new row.
		/// Because each cached field is set equal to its property, a copy that keeps the key and is
		/// saved unchanged issues no UPDATE.
		/// </summary>
		public XJOBTIME(XJOBTIME xjobtime, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults from this(), and AddOnInit(false) is not called.
			if(xjobtime != null)
			{
				if(!clearPrimaryKey) {SeqNum = _seqNum = xjobtime.SeqNum;}

				JobID = _jobID = xjobtime.JobID;

				CrewName = _crewName = xjobtime.CrewName;

				JobStatus = _jobStatus = xjobtime.JobStatus;

				Message = _message = xjobtime.Message;

				Date = _date = xjobtime.Date;

				Time = _time = xjobtime.Time;

				Timestamp = _timestamp = xjobtime.Timestamp;

				Posted = _posted = xjobtime.Posted;

				EndDate = _endDate = xjobtime.EndDate;

				EndTime = _endTime = xjobtime.EndTime;

				Parent = _parent = xjobtime.Parent;

				// Audit values are copied as well. Their properties have internal setters, and
				// Save never writes them.
				InsertedBy = _insertedBy = xjobtime.InsertedBy;
				InsertedDateTime = _insertedDateTime = xjobtime.InsertedDateTime;
				LastChangedBy = _lastChangedBy = xjobtime.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = xjobtime.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// this() runs first, so Init overwrites the defaults, and AddOnInit(false) sees the loaded
		/// values.
		/// </summary>
		internal XJOBTIME(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Reads a row shaped like BASE_QUERY by ordinal, 0 through 15, and sets both the property
		/// and its cached field. After this call nothing counts as changed.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			JobID = _jobID = rs.GetInt32(1);
			CrewName = _crewName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			JobStatus = _jobStatus = rs.GetInt32(3);
			Message = _message = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// Date and EndDate are read as strings and parsed into the model's Date type.
			Date = _date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));
			// The time columns are also stored as strings and are converted through
			// TimeOrNullFromDatabase.
			Time = _time = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(6), false);
			// Timestamp and the two audit times are read through SqlHelper.GetNullableDate, so
			// each may come back null.
			Timestamp = _timestamp = SqlHelper.GetNullableDate(rs, 7);
			Posted = _posted = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			EndDate = _endDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(9));
			EndTime = _endTime = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(10), false);
			Parent = _parent = rs.GetInt32(11);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
		}
        #endregion

		#region Merge/Copy from XJOBTIME
		/// <summary>
		/// Copies values onto the properties only, leaving the cached fields alone. As a result,
		/// the next Save sees each differing value as changed and writes it. SeqNum is not copied,
		/// so the target keeps its own identity.
		/// </summary>
		public void Merge(XJOBTIME xjobtime)
		{
			if(xjobtime != null)
			{
				JobID = xjobtime.JobID;

				CrewName = xjobtime.CrewName;

				JobStatus = xjobtime.JobStatus;

				Message = xjobtime.Message;

				Date = xjobtime.Date;

				Time = xjobtime.Time;

				Timestamp = xjobtime.Timestamp;

				Posted = xjobtime.Posted;

				EndDate = xjobtime.EndDate;

				EndTime = xjobtime.EndTime;

				Parent = xjobtime.Parent;

				InsertedBy = xjobtime.InsertedBy;
				// Copying LastChangedDateTime changes the concurrency value that Save puts in its
				// UPDATE WHERE clause.
				InsertedDateTime = xjobtime.InsertedDateTime;
				LastChangedBy = xjobtime.LastChangedBy;
				LastChangedDateTime = xjobtime.LastChangedDateTime;
			}
			// Runs even when the argument is null.
			AddOnInit(false);
		}
        #endregion
        #region Properties
        /// <summary>
        /// Non-zero only after a row is loaded or inserted. Outside callers cannot set it.
        /// </summary>
        public int SeqNum { get; internal set;} 
		public int JobID { get; set; }
		public string CrewName { get; set; }
		public int JobStatus { get; set; }
		public string Message { get; set; }
		public Zenlavo.Model.Types.Date Date { get; set; }
		public Zenlavo.Model.Types.Time Time { get; set;}
		public DateTime? Timestamp { get; set; }
		public string Posted { get; set; }
		public Zenlavo.Model.Types.Date EndDate { get; set; }
		public Zenlavo.Model.Types.Time EndTime { get; set;}
		public int Parent { get; set; }
		public string InsertedBy { get; internal set;}
		public DateTime? InsertedDateTime { get; internal set;}
		public string LastChangedBy { get; internal set;}
		public DateTime? LastChangedDateTime { get; internal set;}
		
		/// <summary>
		/// A SeqNum of 0 means the row has not been inserted. Save uses this to choose between
		/// INSERT and UPDATE.
		/// </summary>
		public override Boolean ExistsInDatabase { get { return SeqNum != 0; } }
		public override Boolean IsInsert { get { return !ExistsInDatabase; } }
		public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }
		public override string DefaultFriendlyName { get { return TABLE; } }
		#endregion

		#region Save/Insert/Update
		/// <summary>
		/// Returns an OperationResponseList for either the insert or the update path. Validation
		/// and PreSave errors stop the SQL, and a thrown exception is recorded in the result
		/// instead of being raised.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
            IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
		            if (ExistsInDatabase)
		            {
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// Pre Save Extension Point for AddOn Software
						PreSave(result, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}
						// An error from PreSave or validation skips the SQL and PostSave.
						if(!result.IsError)
						{
		                    // first controls the comma: the first changed column is appended bare,
		                    // and each later one gets a leading comma.
		                    bool first = true;
		                    Boolean dirty = false;
							cmd.CommandText = "UPDATE [dbo].[XJOBTIME] SET ";

                            // Each block appends a column only when its property differs from the
                            // cached value. For example, if only Message changed, the SET clause
                            // is just [Message]=@Message.
                            if(JobID != _jobID)
                            {
                                cmd.CommandText += (first?"":",")+"[JobID]=@JobID";
                                SqlHelper.AddWithValue(cmd, "@JobID", JobID);
                                dirty = true;
                                first = false;
                            }
                            if(CrewName != _crewName)
                            {
                                cmd.CommandText += (first?"":",")+"[CrewName]=@CrewName";
                                SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.VarChar, CREWNAME_SIZE, EvalSqlString(false, true, CrewName));
                                dirty = true;
                                first = false;
                            }
                            if(JobStatus != _jobStatus)
                            {
                                cmd.CommandText += (first?"":",")+"[JobStatus]=@JobStatus";
                                SqlHelper.AddWithValue(cmd, "@JobStatus", JobStatus);
                                dirty = true;
                                first = false;
                            }
                            if(Message != _message)
                            {
                                cmd.CommandText += (first?"":",")+"[Message]=@Message";
                                SqlHelper.AddWithValue(cmd, "@Message", SqlDbType.VarChar, MESSAGE_SIZE, EvalSqlString(false, true, Message));
                                dirty = true;
                                first = false;
                            }
                            if(Date != _date)
                            {
                                cmd.CommandText += (first?"":",")+"[Date]=@Date";
                                SqlHelper.AddWithValue(cmd, "@Date", Date);
                                dirty = true;
                                first = false;
                            }
                            if(Time != _time)
                            {
                                cmd.CommandText += (first?"":",")+"[Time]=@Time";
                                SqlHelper.AddWithValue(cmd, "@Time", Time);
                                dirty = true;
                                first = false;
                            }
                            if(Timestamp != _timestamp)
                            {
                                cmd.CommandText += (first?"":",")+"[Timestamp]=@Timestamp";
                                SqlHelper.AddWithValue(cmd, "@Timestamp", Timestamp);
                                dirty = true;
                                first = false;
                            }
                            if(Posted != _posted)
                            {
                                cmd.CommandText += (first?"":",")+"[Posted]=@Posted";
                                SqlHelper.AddWithValue(cmd, "@Posted", SqlDbType.VarChar, POSTED_SIZE, EvalSqlString(false, true, Posted));
                                dirty = true;
                                first = false;
                            }
                            if(EndDate != _endDate)
                            {
                                cmd.CommandText += (first?"":",")+"[EndDate]=@EndDate";
                                SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
                                dirty = true;
                                first = false;
                            }
                            if(EndTime != _endTime)
                            {
                                cmd.CommandText += (first?"":",")+"[EndTime]=@EndTime";
                                SqlHelper.AddWithValue(cmd, "@EndTime", EndTime);
                                dirty = true;
                                first = false;
                            }
                            if(Parent != _parent)
                            {
                                cmd.CommandText += (first?"":",")+"[Parent]=@Parent";
                                SqlHelper.AddWithValue(cmd, "@Parent", Parent);
                                dirty = true;
                                first = false;
                            }
							// The row is matched by SeqNum plus the LastChangedDateTime last
							// loaded. If the row was changed elsewhere since then, the WHERE finds
							// no row.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // A null value needs IS NULL, because = NULL never matches in SQL.
                            if(LastChangedDateTime == null) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                            else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
                            // When no column changed, the statement holds an empty SET list and is
                            // never executed.
                            if(dirty)
                            {
                            	// Passes 1 to the helper as its second argument alongside the
                            	// command.
                            	SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								result.AddResult("Save", response);
								// Reloading updates every property and cached field from the row,
								// including the audit columns that this class never writes.
								if(!response.IsError) { Refresh(); }
                            }
							// Post Save Extension Point for AddOn Software
							PostSave(result, skipValidation);
						}
		            }
		            else
		            {
				        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						// Pre Save Extension Point for AddOn Software
						PreSave(result, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}
						if(!result.IsError)
						{
							// SeqNum Auto-Increment on Insert, Initialized from Database
							cmd.CommandText = @"INSERT INTO [dbo].[XJOBTIME] ([JobID],[CrewName],[JobStatus],[Message],[Date],[Time],[Timestamp],[Posted],[EndDate],[EndTime],[Parent]) VALUES (@JobID,@CrewName,@JobStatus,@Message,@Date,@Time,@Timestamp,@Posted,@EndDate,@EndTime,@Parent)";
							SqlHelper.AddWithValue(cmd, "@JobID", JobID);
							SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.VarChar, CREWNAME_SIZE, EvalSqlString(false, true, CrewName));
							SqlHelper.AddWithValue(cmd, "@JobStatus", JobStatus);
							SqlHelper.AddWithValue(cmd, "@Message", SqlDbType.VarChar, MESSAGE_SIZE, EvalSqlString(false, true, Message));
							SqlHelper.AddWithValue(cmd, "@Date", Date);
							SqlHelper.AddWithValue(cmd, "@Time", Time);
							SqlHelper.AddWithValue(cmd, "@Timestamp", Timestamp);
							SqlHelper.AddWithValue(cmd, "@Posted", SqlDbType.VarChar, POSTED_SIZE, EvalSqlString(false, true, Posted));
							SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
							SqlHelper.AddWithValue(cmd, "@EndTime", EndTime);
							SqlHelper.AddWithValue(cmd, "@Parent", Parent);

							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							result.AddResult("Save", response);
							// SeqNum must be set before Refresh, since Refresh selects by SeqNum.
							if(!response.IsError) { SeqNum=response.Identity; Refresh(); }
							// Post Save Extension Point for AddOn Software
							PostSave(result, skipValidation);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				// The result is null when the exception happened before it was created, for
				// example while getting the command. The operation is then chosen from the current
				// key.
				if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				result.AddResult("Save", ex);
			}
			return result;
		}
		#endregion

		#region Refresh
        /// <summary>
        /// Refresh the data from the database for XJOBTIME objects that don't have all the details.
        /// </summary>
		public override Boolean Refresh()
		{
	        // Returns true only when a row with the current SeqNum was found and loaded. With
	        // SeqNum 0 on an unsaved instance, the lookup usually finds nothing and the properties
	        // stay as they were.
	        Boolean result = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Init replaces the cached fields as well, so any pending edits are
						// overwritten by the database values.
						if(rs.Read()) { Init(rs); result = true; }
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				result = false;
			}
			return result;
		}
		#endregion
		
		#region Get
	    #region Get Single XJOBTIME
	    /// <summary>
	    /// Returns null both when no row has this SeqNum and when the query fails. The failure is
	    /// only logged.
	    /// </summary>
	    public static XJOBTIME Get(int SeqNum)
		{
			XJOBTIME result = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row is read; SeqNum is the key being matched.
						if(rs.Read()) { result = new XJOBTIME(rs); }
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				result = null;
			}
			return result;
		}
        #endregion

        #region Get List of XJOBTIME
        /// <summary>
        /// Loads every row whose SeqNum is in the list. The result order follows the reader, not
        /// the input list.
        /// </summary>
        public static List<XJOBTIME> Get(List<int> SeqNum)
        {
            List<XJOBTIME> result = new List<XJOBTIME>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
					// Appends the [SeqNum] condition built from the list to the WHERE that was
					// started above.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while(rs.Read()) { result.Add(new XJOBTIME(rs)); }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On failure, rows already read are discarded and an empty list is returned, so an
                // empty result can mean either no matches or an error.
                result = new List<XJOBTIME>();
            }
            return result;
        }
		#endregion
		#endregion

        #region ResetFromCached
        /// <summary>
        /// Throws away unsaved property edits by restoring the values last loaded or saved,
        /// including SeqNum and the audit values. After this, Save finds nothing changed.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            JobID = _jobID;
            CrewName = _crewName;
            JobStatus = _jobStatus;
            Message = _message;
            Date = _date;
            Time = _time;
            Timestamp = _timestamp;
            Posted = _posted;
            EndDate = _endDate;
            EndTime = _endTime;
            Parent = _parent;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion
        
		#region Delete
		/// <summary>
		/// Validates, then deletes by SeqNum. There is no LastChangedDateTime check here. No
		/// pre-delete hook runs; PostDelete runs after the statement, even when it failed.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList returnResult = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						returnResult.Validation = validator.Validate(ModelOperation.Delete);
					}
					if(!returnResult.IsError)
					{
						// An unsaved instance has SeqNum 0, so this statement targets SeqNum 0.
						cmd.CommandText = "DELETE FROM [dbo].[XJOBTIME] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						returnResult.AddResult("Delete", response);
						// Post Delete Extension Point for Addon Software
						PostDelete(returnResult);
						if (!response.IsError)
						{
							// Clearing the key makes ExistsInDatabase false, so a later Save on
							// this instance inserts a new row using the column values still held.
							// The audit values are cleared because they belonged to the deleted
							// row.
							SeqNum = _seqNum = 0; 
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				returnResult.AddResult("Delete", ex);
			}
			return returnResult;
		}
	    #endregion
	    #region ToString
	    /// <summary>
	    /// Returns the table name only; it never includes the key or column values.
	    /// </summary>
	    public override string ToString()
	    {
		    return "XJOBTIME";
	    }
	    #endregion
	    #region Equals
	    /// <summary>
	    /// Identity is SeqNum alone. For example, two unsaved instances both have SeqNum 0 and
	    /// therefore compare equal, whatever their other values.
	    /// </summary>
	    public override bool Equals(object obj)
	    {
		    return obj!=null 
		    && obj is XJOBTIME 
	            && ((XJOBTIME)obj).SeqNum == SeqNum
		    ;
	    }
	    #endregion
	    #region GetHashCode
	    /// <summary>
	    /// Hashes the same single value that Equals compares. Inserting an object changes its
	    /// SeqNum, so it should not be in a hashed collection at that time.
	    /// </summary>
	    public override int GetHashCode()
	    {
		    return SeqNum.GetHashCode();
	    }
		#endregion
	}
}
