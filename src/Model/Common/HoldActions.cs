/*
 * Maps rows of dbo.HoldActions to objects and keeps the loaded rows in a static dictionary keyed
 * by SeqNum, guarded by LOCK. List fills or rebuilds that cache. It passes the cached
 * LastChangedDateTime values to AbstractModel.NeedToRefreshStaticList to decide whether to query
 * again, and both Get overloads read only from the cache. Each instance pairs its properties with
 * underscore snapshot fields. Save updates only a changed HoldType or HoldAction, guarded by
 * LastChangedDateTime, or inserts when SeqNum is 0, and then reloads through Refresh. A successful
 * Delete drops the whole cache so the next read rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Instances from List and Get are the objects held in CACHE_TABLE, not copies. A caller's
	/// edits to them are visible to every other caller until the cache is rebuilt.
	/// </summary>
	public class HoldActions : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HoldActions).FullName);
		
		// Column constants
		private static object LOCK = new Object();
		/// <summary>
		/// Null means not loaded. List builds the dictionary, and ClearCachedData or a successful
		/// Delete sets it back to null. Keys are SeqNum values.
		/// </summary>
		private static Dictionary<int,HoldActions> CACHE_TABLE = null; 
		
		public static readonly string TABLE = "HoldActions";
	    public static readonly string CN_SeqNum = "SeqNum";
	    public static readonly string CN_HoldType = "HoldType";
	    public static readonly string CN_HoldAction = "HoldAction";
	    public static readonly string CN_InsertedBy = "InsertedBy";
	    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	    public static readonly string CN_LastChangedBy = "LastChangedBy";
	    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int HOLDACTION_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
	    /// <summary>
	    /// The column order fixes the ordinals that Init reads, from 0 for SeqNum to 6 for
	    /// LastChangedDateTime, so adding a column means changing Init too. WITH(NOLOCK) lets these
	    /// reads, including the cache load, see rows that are not yet committed.
	    /// </summary>
	    internal static string BASE_QUERY = "SELECT [HoldActions]." +
	        "[SeqNum],[HoldActions].[HoldType],[HoldActions].[HoldAction],[HoldActions].[InsertedBy],[HoldActions].[InsertedDateTime],[HoldActions]." +
	        "[LastChangedBy],[HoldActions].[LastChangedDateTime] " +
	        "FROM [dbo].[HoldActions] WITH(NOLOCK) ";

	    /// <summary>
	    /// Snapshot of the last committed values. Save compares HoldType and HoldAction against
	    /// these to decide which columns to write, and ResetFromCached restores from them. The
	    /// property setters and Merge leave them untouched.
	    /// </summary>
	    private int _seqNum;
	    private string _holdType;
	    private string _holdAction;
	    private string _insertedBy;
	    private DateTime? _insertedDateTime;
	    private string _lastChangedBy;
	    private DateTime? _lastChangedDateTime;
            
        /// <summary>
        /// Starts unsaved with SeqNum 0, so the first Save inserts a row. Strings start empty
        /// rather than null.
        /// </summary>
        public HoldActions()
        {
			this.SeqNum = _seqNum = 0;
			this.HoldType = _holdType = "";
			this.HoldAction = _holdAction = "";
			this.InsertedBy = _insertedBy = "";
			this.InsertedDateTime = _insertedDateTime = null;
			this.LastChangedBy = _lastChangedBy = "";
			this.LastChangedDateTime = _lastChangedDateTime = null;
			this.AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy inserts a
        /// new row rather than changing the source row. A null source leaves the defaults from
        /// this().
        /// </summary>
        public HoldActions(HoldActions holdactions, bool clearPrimaryKey = true) : this()
        {
            if (holdactions != null)
            {
                if (!clearPrimaryKey)
                {
                	this.SeqNum = _seqNum = holdactions.SeqNum;
                }
            	this.HoldType = _holdType = holdactions.HoldType;
            	this.HoldAction = _holdAction = holdactions.HoldAction;
            	this.InsertedBy = _insertedBy = holdactions.InsertedBy;
            	this.InsertedDateTime = _insertedDateTime = holdactions.InsertedDateTime;
            	this.LastChangedBy = _lastChangedBy = holdactions.LastChangedBy;
            	this.LastChangedDateTime = _lastChangedDateTime = holdactions.LastChangedDateTime;
				this.AddOnInit(false);
            }
        }

		/// <summary>
		/// Used by List to turn each row into a cached instance. The reader must already be on a
		/// row.
		/// </summary>
		internal HoldActions(SqlDataReader rs) : this()
        {
			this.Init(rs);
			this.AddOnInit(false);
        }

		/// <summary>
		/// Sets each property and its snapshot together, so a freshly loaded instance has no dirty
		/// columns. The string columns are read with GetString, which requires non-NULL values.
		/// </summary>
		private void Init(SqlDataReader rs)
        {
			this.SeqNum = _seqNum = rs.GetInt32(0); //SeqNum
			this.HoldType = _holdType = Utilities.EvalStringIgnoreTab(rs.GetString(1)); //HoldType
			this.HoldAction = _holdAction = Utilities.EvalStringIgnoreTab(rs.GetString(2)); //HoldAction
			this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3)); //InsertedBy
			this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4); //InsertedDateTime
			this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5)); //LastChangedBy
			this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6); //LastChangedDateTime
        }

        // Merges a HoldActions. Does not merge convertible and non-writeable properties. Includes primary key.
        public void Merge(HoldActions holdactions)
        {
            // Copies values into the properties only, so a later Save treats any differing
            // HoldType or HoldAction as changed. SeqNum is not copied. AddOnInit runs even when
            // the source is null.
            if (holdactions != null) 
            {
            	this.HoldType = holdactions.HoldType;
            	this.HoldAction = holdactions.HoldAction;
            	this.InsertedBy = holdactions.InsertedBy;
            	this.InsertedDateTime = holdactions.InsertedDateTime;
            	this.LastChangedBy = holdactions.LastChangedBy;
            	this.LastChangedDateTime = holdactions.LastChangedDateTime;
            }
			this.AddOnInit(false);
        }
                      
        // Gets SeqNum
        public Int32 SeqNum {get; internal set;}
            
        // Gets or sets HoldType
        public String HoldType {get; set;}
            
        // Gets or sets HoldAction
        public String HoldAction {get; set;}
            
        // Gets InsertedBy
        public String InsertedBy {get; internal set;}
            
        // Gets InsertedDateTime
        public DateTime? InsertedDateTime {get; internal set;}
            
        // Gets LastChangedBy
        public String LastChangedBy {get; internal set;}
            
        // Gets LastChangedDateTime
        public DateTime? LastChangedDateTime {get; internal set;}
            
		// Indicates if this object exists physically in the database
		public override bool ExistsInDatabase{ get {
            // SeqNum 0 marks an unsaved or deleted object and sends Save down the insert path.
            return this.SeqNum != 0;
        }}

		// Indicates if this object is an insert (NOT exsts physically in the database)
		public override bool IsInsert{ get {
			return !this.ExistsInDatabase;
		}}

		// Returns a decent identity of the model
		public override string DefaultFriendlyIdentity{ get {
			return this.SeqNum.ToString();
		}}
       	
		// Returns a decent name of the model
		public override string DefaultFriendlyName{ get {
			return TABLE;
		}}

        // Save this HoldActions. Returns result.
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch creates the list. The catch block uses this to know
            // whether to build one.
            OperationResponseList result = null;
            // Using data validator
            IDataValidator validator = null;
            try 
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Update path. If result.IsError is set after PreSave and validation, nothing
                    // is written and PostSave is skipped.
                    if (this.ExistsInDatabase) 
                    { 
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }
                           
                        if (!result.IsError)
                        {
                            // isFirst controls the comma between SET items. For example, if both
                            // columns changed, the text is SET
                            // [HoldType]=@HoldType,[HoldAction]=@HoldAction. If only HoldAction
                            // changed, it is SET [HoldAction]=@HoldAction. If neither changed,
                            // dirty stays false and the command is never run.
                            bool isFirst = true;
                            bool dirty = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[HoldActions] SET ";
                                
                        	if (this.HoldType != _holdType)
                        	{
                        		sqlCommand.CommandText += (isFirst ? "" : ",") + "[HoldType]=@HoldType";
                        		// HoldType is sent as a single character.
                        		SqlHelper.AddWithValue(sqlCommand, "@HoldType", SqlDbType.Char, 1, EvalSqlString(false, true, this.HoldType));
                        		dirty = true;
                        		isFirst = false;
                        	}
                        	// Compared with the snapshot by string value, so setting the same text
                        	// back does not mark the column dirty.
                        	if (this.HoldAction != _holdAction)
                        	{
                        		sqlCommand.CommandText += (isFirst ? "" : ",") + "[HoldAction]=@HoldAction";
                        		SqlHelper.AddWithValue(sqlCommand, "@HoldAction", SqlDbType.VarChar, HOLDACTION_SIZE, EvalSqlString(false, true, this.HoldAction));
                        		dirty = true;
                        		isFirst = false;
                        	}
                            // The SeqNum test is appended in every case, but without a dirty
                            // column the command is discarded unused.
                            sqlCommand.CommandText = sqlCommand.CommandText + " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
                            // Optimistic concurrency check: the update matches only while the
                            // row's LastChangedDateTime equals the value this object loaded. A row
                            // changed elsewhere since then is not updated. NULL needs IS NULL
                            // because = never matches NULL.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            if (dirty)
                            {
                                // On success, Refresh reloads values and snapshots, including the
                                // new LastChangedDateTime. Save does not reset CACHE_TABLE. A
                                // saved change reaches cached reads only when
                                // NeedToRefreshStaticList asks for a reload or the cache is
                                // cleared.
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                result.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    this.Refresh();
                                }
                            }
                            this.PostSave(result, skipValidation);
                        }
                    } 
                    else 
                    {
                        // The insert path runs the same PreSave and validation steps and writes
                        // only if no error was recorded.
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(result, skipValidation);
                            
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!result.IsError)
                        {
                            // Build SQL
                            sqlCommand.CommandText = "INSERT INTO [dbo].[HoldActions] ([HoldType],[HoldAction]) VALUES (@HoldType,@HoldAction)";
                            // Only HoldType and HoldAction are inserted. SeqNum comes back as the
                            // identity value, and the audit columns are not in the column list.
                            SqlHelper.AddWithValue(sqlCommand, "@HoldType", SqlDbType.Char, 1, EvalSqlString(false, true, this.HoldType));
                            SqlHelper.AddWithValue(sqlCommand, "@HoldAction", SqlDbType.VarChar, HOLDACTION_SIZE, EvalSqlString(false, true, this.HoldAction));
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            result.AddResult("Save", resp);
                            if (!resp.IsError)
                            {
                                // The identity must be set before Refresh, which selects by
                                // SeqNum. Setting it also flips ExistsInDatabase, so the next Save
                                // updates.
                                this.SeqNum = resp.Identity;
                                // Refresh this object now that a Save has occured
                                this.Refresh();
                            }
                            this.PostSave(result, skipValidation);
                        }
                    }
                }
            } 
            catch (Exception ex) 
            {
                // Exceptions are logged and returned inside the result instead of being thrown.
                LOG.Error(ex);                
                // If the exception comes before result is assigned, a list is created here to
                // carry it.
                if (result == null) result = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", ex);
            }
            return result;
        }

		// Refreshes the models data object from the database
		public override bool Refresh()
		{
			// Returns false when no row has this SeqNum or the query throws. In either case the
			// current values and snapshots are kept.
			bool refreshed = false;
			try {
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
				}
			} catch (Exception ex) {
				LOG.Error(ex);
				refreshed = false;
			}
			return refreshed;
		}

        // Gets the all static records
        public static List<HoldActions> List() 
		{ 
			// The whole method runs under LOCK, so rebuilding the cache and copying it out cannot
			// interleave with another thread.
			lock(LOCK) 
			{
				// Collects the LastChangedDateTime of each cached row for the refresh check. With
				// no cache the list stays empty, and the query runs anyway because CACHE_TABLE is
				// null.
				var lastChangedDates = new List<DateTime?> ();
				if (CACHE_TABLE != null) 
				{
					foreach (var key in CACHE_TABLE.Keys)
					{
						lastChangedDates.Add(CACHE_TABLE[key].LastChangedDateTime);
					}
				}
	            
	            // Only query db if data different
	            if (CACHE_TABLE == null || AbstractModel.NeedToRefreshStaticList(TABLE, lastChangedDates))
	            {
		            // The new, empty dictionary replaces the old one before the query runs. If the
		            // query throws, the cache holds whatever was read before the exception,
		            // possibly nothing, and is not null. Later calls then query again only when
		            // NeedToRefreshStaticList asks for it.
		            CACHE_TABLE = new Dictionary<int, HoldActions>();
		            
		            try 
		            {
		                using (SqlCommand sqlCommand = DbLogon.SqlCommand) 
		                {
		                    // Rows come back sorted by HoldAction but are stored in a Dictionary.
		                    // The returned list follows the dictionary's enumeration order, which
		                    // the Dictionary type does not promise to match insertion order.
		                    sqlCommand.CommandText = BASE_QUERY + " ORDER BY [HoldAction] ASC";
		                    using (SqlDataReader rs = sqlCommand.ExecuteReader()) 
		                    {
		                        while (rs.Read())
		                        {
		                            var item = new HoldActions(rs);
		                            // Dictionary.Add throws on a repeated SeqNum. The catch below
		                            // logs it and keeps the rows added so far.
		                            CACHE_TABLE.Add(item.SeqNum, item);
		                        }
		                    }
		                }
		            } 
		            catch (Exception ex) 
		            {
		                LOG.Error(ex);
		            }
			    }

				// A new list is built on each call, so callers can add or remove entries without
				// touching the cache. The items themselves are still the shared cached instances.
				var retList = new List<HoldActions>();

				foreach (var key in CACHE_TABLE.Keys)
				{
					retList.Add(CACHE_TABLE[key]);
				}
	            return retList;
			}
        }

        // Gets the record represented by the primary key data. Null if not found
        public static HoldActions Get(int seqNum)
        {
            HoldActions instance = null;

			// Reads the cached data, let's make sure it's populated
            lock(LOCK)
            {
				// Called only to load or refresh CACHE_TABLE; its returned list is ignored.
				// Returns null for an unknown seqNum, including when the load failed or read
				// nothing.
				List();
                if (CACHE_TABLE.ContainsKey(seqNum))
                {
                    instance = CACHE_TABLE[seqNum];
                }
            }
            return instance;
        }

		// Gets the records represented by the primary key data
        public static List<HoldActions> Get(List<int> seqNums)
        {
            var instances = new List<HoldActions>();
			// Reads the cached data, let's make sure it's populated
            lock(LOCK)
            {
				List();
                // Results follow the input order. Unknown keys are skipped, and a repeated key
                // adds the same cached instance again. An empty input gives an empty list.
                foreach (var seqNum in seqNums)
				{
				    if (CACHE_TABLE.ContainsKey(seqNum))
				    {
				        instances.Add(CACHE_TABLE[seqNum]);
				    }
				}
            }
            return instances;
		}

		// Resets the data of the model to the last commit (save or refresh)
		public void ResetFromCached()
        {
        	// Discards unsaved edits by copying every snapshot back. Neither the database nor the
        	// cache is read.
        	this.SeqNum = _seqNum;
        	this.HoldType = _holdType;
        	this.HoldAction = _holdAction;
        	this.InsertedBy = _insertedBy;
        	this.InsertedDateTime = _insertedDateTime;
        	this.LastChangedBy = _lastChangedBy;
        	this.LastChangedDateTime = _lastChangedDateTime;
        }
		
		// Clears the entire collection of cached data
		public static void ClearCachedData()
		{ 
			// Only drops the reference, and the next List or Get reloads from the database.
			// Instances already handed out stay usable but are no longer the ones in the cache.
			lock(LOCK) 
			{
				CACHE_TABLE = null;
			}
        }
		
		// Deletes this model
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try block so that the catch can always add the exception to it.
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
			try 
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }
                       
                    if (!result.IsError)
                    {
						sqlCommand.CommandText = "DELETE FROM [dbo].[HoldActions] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						result.AddResult("Delete", resp);
                        // PostDelete runs whether or not the delete succeeded, and before the
                        // fields are reset.
                        this.PostDelete(result);
                        if (!resp.IsError)
                        {
                            // The object becomes unsaved again, but HoldType, HoldAction and their
                            // snapshots are kept. A later Save would therefore insert a new row
                            // with the same values.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
							// Dropping the cache makes the next List or Get reload, so the deleted
							// row no longer appears in cached reads.
							lock(LOCK) 
							{
								CACHE_TABLE = null;
							}
                        }
				 	}
				}
			} 
			catch (Exception ex) 
			{
				LOG.Error(ex);
				result.AddResult("Delete", ex);
			}
			return result;
        }   
  		
		// Returns the text that represents this object.
		public override string ToString()
		{
			// Returns the type name only. DefaultFriendlyIdentity gives the SeqNum.
			return "HoldActions";
		}
     
		// Equality
		public override bool Equals(object obj) {
			// Compares keys only, so two unsaved instances with SeqNum 0 are equal. GetHashCode
			// uses the same key, which keeps hashed collections consistent with Equals.
			return (obj != null) && (obj is HoldActions) && (((HoldActions)obj).SeqNum == this.SeqNum);
		}

		// Hash code
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}
    	
    }
}
