using Zenlavo.Database;
using Zenlavo.Model.Validation;
using NLog;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Creates a reference for one salesman.
	/// </summary>
	public class SlmnMast : AbstractModel
	{
		#region Constants

		/// <summary>
		/// Logger instance for class.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(SlmnMast).FullName);

		/// <summary>
		/// Table name in the database.
		/// </summary>
		public static readonly string TABLE = "SlmnMast";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_Salesman = "Salesman";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_Comm_Schd = "Comm_Schd";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_Over_Ride = "Over_Ride";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_Inactive = "Inactive";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_Email = "Email";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_MobilePhone = "MobilePhone";

		/// <summary>
		/// Column name in the database.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		#endregion Constants

		#region Static Members

		/// <summary>
		/// Base query used in other query methods to ensure column order is consistent.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			"[SlmnMast].[Salesman]," +
			"[SlmnMast].[Comm_Schd]," +
			"[SlmnMast].[Over_Ride]," +
			"[SlmnMast].[Inactive]," +
			"[SlmnMast].[InsertedBy]," +
			"[SlmnMast].[InsertedDateTime]," +
			"[SlmnMast].[LastChangedBy]," +
			"[SlmnMast].[LastChangedDateTime]," +
			"[SlmnMast].[Email]," +
			"[SlmnMast].[MobilePhone]," +
			"[SlmnMast].[SeqNum] " +
			"FROM [dbo].[SlmnMast] WITH(NOLOCK) ";

		/// <summary>
		/// Dummy object for thread safe lock.
		/// </summary>
		private static object LOCK = new object();

		/// <summary>
		/// In memory cached table of original refreshed data.
		/// NOTE: Should be of read only type, thus should not
		/// be changable after retrieval from the database.
		/// </summary>
		private static Dictionary<int, SlmnMast> CACHE_TABLE = null;

		public static readonly int SALESMAN_SIZE = 25;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int EMAIL_SIZE = 100;
		public static readonly int MOBILEPHONE_SIZE = 12;

		#endregion Static Members

		#region Variables

		private string _salesman;
		private string _comm_Schd;
		private bool _over_Ride;
		private bool _inactive;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private string _email;
		private string _mobilePhone;
		private int _seqNum;

		#endregion Variables

		#region Constructors

		/// <summary>
		/// Constructor for an empty initialization of an object.
		/// </summary>
		public SlmnMast()
		{
			// Each property is set together with its snapshot field, so a new object starts with
			// no pending changes.
			this.Salesman = this._salesman = string.Empty;
			this.Comm_Schd = this._comm_Schd = string.Empty;
			this.Over_Ride = this._over_Ride = false;
			this.Inactive = this._inactive = false;
			this.InsertedBy = this._insertedBy = string.Empty;
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = string.Empty;
			this.LastChangedDateTime = this._lastChangedDateTime = null;
			this.Email = this._email = string.Empty;
			this.MobilePhone = this._mobilePhone = string.Empty;
			this.SeqNum = this._seqNum = 0;
			AddOnInit(true);
		}

		/// <summary>
		/// Constructor for a shallow copy with exclusions.
		/// </summary>
		/// <param name="slmnmast">Object to be copied.</param>
		/// <param name="clearPrimaryKey">True to keep the primary key of the source object, false to reset the key to the default of the class.</param>
		public SlmnMast(SlmnMast slmnmast, bool clearPrimaryKey = true)
			: this()
		{
			if (slmnmast != null)
			{
				this.Salesman = this._salesman = slmnmast.Salesman;
				this.Comm_Schd = this._comm_Schd = slmnmast.Comm_Schd;
				this.Over_Ride = this._over_Ride = slmnmast.Over_Ride;
				this.Inactive = this._inactive = slmnmast.Inactive;
				this.InsertedBy = this._insertedBy = slmnmast.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = slmnmast.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = slmnmast.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = slmnmast.LastChangedDateTime;
				this.Email = this._email = slmnmast.Email;
				this.MobilePhone = this._mobilePhone = slmnmast.MobilePhone;
				// With the default, the key stays 0, so the copy saves as a new row rather than
				// overwriting the source.
				if (!clearPrimaryKey)
					this.SeqNum = this._seqNum = slmnmast.SeqNum;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// INTERNAL: Constructor based on sql data reader -- used for general purpose queries
		/// based on the defined base query in the class which ensures the order of the columns is
		/// explicit to match the readers access by index.
		/// </summary>
		/// <param name="rs">Sql data reader.</param>
		internal SlmnMast(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Initialization method of values for this object by a sql data reader.
		/// </summary>
		/// <param name="rs">Sql data reader.</param>
		private void Init(SqlDataReader rs)
		{
			// Columns are read by index, so they must stay in BASE_QUERY order. Strings read with
			// GetString cannot be NULL in the database, or this throws.
			this.Salesman = this._salesman = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			this.Comm_Schd = this._comm_Schd = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			// The flags are stored as a byte and converted to bool, defaulting to false.
			this.Over_Ride = this._over_Ride = Utilities.ConvertType<bool>(rs.GetByte(2), false);
			this.Inactive = this._inactive = Utilities.ConvertType<bool>(rs.GetByte(3), false);
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
			this.Email = this._email = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.MobilePhone = this._mobilePhone = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.SeqNum = this._seqNum = rs.GetInt32(10);
		}

		/// <summary>
		/// Merges the given object's public properties into this instance.
		/// The merge will be a one directional merge in that the target instance will
		/// take on changed values from the source instance passed to this method, but
		/// only the internal properties from the target will be transferred back to the
		/// source instance.  E.g. source.Merge(target) results in the source object's values
		/// changing based on any differing values in the target passed to this method, but
		/// then only the target's timestamp values are applied back to the source object
		/// to further sequential merges or save operations.
		/// </summary>
		/// <param name="slmnmast">Object to merge into this instance.</param>
		public void Merge(SlmnMast slmnmast)
		{
			// Only the public values are copied. The snapshot and SeqNum keep this object's own
			// state, so a later Save writes just the differences from the merged object.
			if (slmnmast != null)
			{
				this.Salesman = slmnmast.Salesman;
				this.Comm_Schd = slmnmast.Comm_Schd;
				this.Over_Ride = slmnmast.Over_Ride;
				this.Inactive = slmnmast.Inactive;
				this.InsertedBy = slmnmast.InsertedBy;
				this.InsertedDateTime = slmnmast.InsertedDateTime;
				this.LastChangedBy = slmnmast.LastChangedBy;
				this.LastChangedDateTime = slmnmast.LastChangedDateTime;
				this.Email = slmnmast.Email;
				this.MobilePhone = slmnmast.MobilePhone;
			}
			AddOnInit(false);
		}

		#endregion Constructors

		#region Database Columns

		public string Salesman { get; set; } //LOOKUP?? [SlmnSlmn] LOOKUP type.

		public string Comm_Schd { get; set; } //LOOKUP?? [Comm] LOOKUP type.

		public bool Over_Ride { get; set; } //BYTE(boolean)

		public bool Inactive { get; set; } //BYTE(boolean)

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		public string Email { get; set; }

		public string MobilePhone { get; set; }

		public int SeqNum { get; internal set; }

		#endregion Database Columns

		#region Public Properties

		/// <summary>
		/// Indicates state of object existence in the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum 0 is reserved for a row not yet saved; identity values from the database
				// are expected to be nonzero.
				return (this.SeqNum != 0);
			}
		}

		/// <summary>
		/// State property - if true means this object does not exist in the database and would be inserted
		/// as an insert operation with a call to Save() - otherwise the object exists in the database.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return (!this.ExistsInDatabase);
			}
		}

		/// <summary>
		/// Friendly identity string/name of the object, used for indicating object identity
		/// to users (e.g. in confirmation messages) without revealing database specific keys.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				string id = string.Empty;
				id += this.SeqNum;
				return id;
			}
		}

		/// <summary>
		/// Friendly name of record (for task/function naming purposes).
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Data Commit method.  Inserts/Updates the data in this object to the database.
		/// </summary>
		/// <returns>Response list holding the validation and the results of the operation.</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				// The command is disposed on every path, including early validation failures.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)	// UPDATE //
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// Set to true until the first changed column is appended, so only
							// later columns get a leading comma.
							bool first = true;
							bool changed = false;
							cmd.CommandText = "UPDATE [dbo].[SlmnMast] SET ";
							// Each column is compared with the snapshot taken at load or last
							// save, so only columns the caller changed are written. Audit columns
							// and SeqNum are never written here.
							if (this.Salesman != this._salesman)  //LOOKUP: type=SlmnSlmn, cachecompare=true
							{
								cmd.CommandText += (!first ? "," : "") + "[Salesman]=@Salesman";
								SqlHelper.AddWithValue(cmd, "@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesman));
								changed = true;
								first = false;
							}
							if (this.Comm_Schd != this._comm_Schd)  //LOOKUP: type=Comm, cachecompare=true
							{
								cmd.CommandText += (!first ? "," : "") + "[Comm_Schd]=@Comm_Schd";
								SqlHelper.AddWithValue(cmd, "@Comm_Schd", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Comm_Schd));
								changed = true;
								first = false;
							}
							if (this.Over_Ride != this._over_Ride)  //BYTE(boolean)
							{
								cmd.CommandText += (!first ? "," : "") + "[Over_Ride]=@Over_Ride";
								SqlHelper.AddWithValue(cmd, "@Over_Ride", this.Over_Ride);
								changed = true;
								first = false;
							}
							if (this.Inactive != this._inactive)  //BYTE(boolean)
							{
								cmd.CommandText += (!first ? "," : "") + "[Inactive]=@Inactive";
								SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
								changed = true;
								first = false;
							}
							if (this.Email != this._email)  //PreComparison by native type.
							{
								cmd.CommandText += (!first ? "," : "") + "[Email]=@Email";
								SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Email));
								changed = true;
								first = false;
							}
							if (this.MobilePhone != this._mobilePhone)  //PreComparison by native type.
							{
								cmd.CommandText += (!first ? "," : "") + "[MobilePhone]=@MobilePhone";
								SqlHelper.AddWithValue(cmd, "@MobilePhone", SqlDbType.VarChar, MOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobilePhone));
								changed = true;
								first = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// Optimistic concurrency: the row must still carry the
							// LastChangedDateTime this object last read. If another user saved in
							// between, no row matches, and the update expects exactly one, so the
							// stale edit is refused.
							if (!this.LastChangedDateTime.HasValue)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							// When nothing changed, the SET clause is empty and the statement
							// would be invalid SQL. It is built but never run, and the object is
							// not refreshed.
							if (changed) //only update if there was at least one change.
							{
								//Exactly one match is expected (with called throw an exception to cause a transaction rollback).
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", result);
								if (!result.IsError)
								{ //DESIGNER NOTE: Insert and updates are bascially the same functionally wise - only the re-creation of object on insert is missing on the update where the structure is already intact.
									// Reloading from the row replaces both the properties and the
									// snapshot, so a second Save with no edits writes nothing. It
									// also picks up audit values the database set.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else	// INSERT //
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							cmd.CommandText = "INSERT INTO [dbo].[SlmnMast] " +
								"([Salesman]," +
								"[Comm_Schd]," +
								"[Over_Ride]," +
								"[Inactive]," +
								"[Email]," +
								"[MobilePhone]) " +
								"VALUES " +
								"(@Salesman," +
								"@Comm_Schd," +
								"@Over_Ride," +
								"@Inactive," +
								"@Email," +
								"@MobilePhone)";
							SqlHelper.AddWithValue(cmd, "@Salesman", SqlDbType.VarChar, SALESMAN_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesman));
							SqlHelper.AddWithValue(cmd, "@Comm_Schd", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.Comm_Schd));
							SqlHelper.AddWithValue(cmd, "@Over_Ride", this.Over_Ride);
							SqlHelper.AddWithValue(cmd, "@Inactive", this.Inactive);
							SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Email));
							SqlHelper.AddWithValue(cmd, "@MobilePhone", SqlDbType.VarChar, MOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobilePhone));
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", result);
							if (!result.IsError)
							{ //DESIGNER NOTE: Insert and updates are bascially the same functionally wise - only the re-creation of object on insert is missing on the update where the structure is already intact.
								// SeqNum must be set before Refresh, which reads the row by this
								// key. After this the object counts as existing and later saves
								// become updates.
								this.SeqNum = result.Identity;
								Refresh();
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the exception is thrown before the response is created, one is created
				// here to carry it.
				if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}
			return response;
		}

		/// <summary>
		/// Refresh object from the database by clearing all properties and loading them from the sql table.
		/// </summary>
		/// <returns>False if an exception occurred during processing true otherwise.</returns>
		public override bool Refresh() //Primary key refresh only.
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
					// If no row has this key, the object is left unchanged and false is returned.
					using (SqlDataReader rs = cmd.ExecuteReader())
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

		#endregion Public Methods

		#region Static Methods

		/// <summary>
		/// Retrieve all entries in the database as a list.
		/// This method uses an in memory cache table until the last changed date of
		/// any of the records stored in cache (by primary key) differ signifying that
		/// the data has changed and therefore must be refreshed.
		/// Base Query Used: SELECT * FROM [this.TABLE] ORDER BY [{0}] ASC
		/// </summary>
		/// <param name="activeOnly">Executes filtering of list based on active status indicators,
		/// if applicable (otherwise no active status filtering is performed).</param>
		/// <returns>Populated list or an empty list.</returns>
		public static List<SlmnMast> List(bool activeOnly = true)
		{
			lock (LOCK)
			{ //LOCKED: LOCK OPERATIONS INVOLVING CACHE TABLE.
				//This code will check to see if any changed data exists on the list of entries
				//in cache - if this is the case the database will be re-retrieved.
				//DESIGN NOTE: This type of operation should be similar to how ASP.NET Cache works.
				//WARNING: RE-RETRIEVAL MUST BE ABLE TO CLEAR CACHE IF RECORDS NO LONGER EXIST AS
				//THIS IS BASED ON 3 FACTORS - RECORDS ADDED, RECORDS EDITED, RECORDS DELETED.
				//If all 3 factor are not met by the routine then the cache could grow stale!
				//This will require the list to store newly added data keys as well (one potential
				//method of doing so would be to set the last changed date to minimum value).

				List<DateTime?> lastChanged = new List<DateTime?>();
				// The last changed stamps of the cached rows are handed over so the cache is
				// rebuilt when any row differs. A null cache always forces a reload.
				if (CACHE_TABLE != null)
				{
					foreach (KeyValuePair<int, SlmnMast> kvp in CACHE_TABLE)
					{
						lastChanged.Add(kvp.Value.LastChangedDateTime);
					}
				}
				if (CACHE_TABLE == null || NeedToRefreshStaticList(TABLE, lastChanged))
				{
					// The dictionary is replaced before the query runs. If the query fails, the
					// cache stays empty until the next refresh check instead of keeping old rows.
					CACHE_TABLE = new Dictionary<int, SlmnMast>();
					try
					{
						using (SqlCommand cmd = DbLogon.SqlCommand)
						{
							cmd.CommandText = BASE_QUERY + " ORDER BY [Salesman] ASC";
							using (SqlDataReader rs = cmd.ExecuteReader())
							{
								while (rs.Read())
								{
									SlmnMast slmnmast = new SlmnMast(rs);
									// Keyed by SeqNum, which is unique, so Add does not collide.
									// Cached objects are shared with every caller and must not be
									// edited in place.
									CACHE_TABLE.Add(slmnmast.SeqNum, slmnmast);
								}
							}
						}
					}
					catch (Exception e)
					{
						LOG.Error(e);
					}
				}
				var list = new List<SlmnMast>();
				// The Inactive filter is applied in memory, so one cache serves both kinds of
				// call.
				foreach (KeyValuePair<int, SlmnMast> kvp in CACHE_TABLE)
				{
					if (activeOnly)
					{
						if (!kvp.Value.Inactive)
							list.Add(kvp.Value);
					}
					else
						list.Add(kvp.Value);
				}
				return list;
			}
		}

		/// <summary>
		/// Get the entry for the given primary key.
		/// </summary>
		/// <param name="seqNum">Primary key to retrieve.</param>
		/// <returns>Null if there is no match to the key provided, the matching entry otherwise.</returns>
		public static SlmnMast Get(int seqNum)
		{
			SlmnMast cacheValue = null;
			// List(false) and this read of the dictionary both run under the lock.
			lock (LOCK)
			{
				SlmnMast.List(false); //refresh the list as needed (active or not).
				if (CACHE_TABLE.ContainsKey(seqNum))
					cacheValue = CACHE_TABLE[seqNum];
			}
			return cacheValue;
		}

		/// <summary>
		/// Get a list of entries from the given primary keys provided.
		/// </summary>
		/// <param name="seqNums">Listing of primary keys to retrieve.</param>
		/// <returns>Empty list if there are no entries or no match to the keys provided, a populated list otherwise.</returns>
		public static List<SlmnMast> Get(List<int> seqNums)
		{
			List<SlmnMast> slmnmasts = new List<SlmnMast>();
			lock (LOCK)
			{
				SlmnMast.List(false); //refresh the list as needed (active or not).
				// A null list of keys throws here. Duplicate keys return the same object more than
				// once.
				foreach (int lookup in seqNums)
					if (CACHE_TABLE.ContainsKey(lookup))
						slmnmasts.Add(CACHE_TABLE[lookup]);
			}
			return slmnmasts;
		}

		/// <summary>
		/// Discards any change made to this object and sets the properties back to what they
		/// were as last retrieved/saved from/to the database.
		/// </summary>
		public void ResetFromCached()
		{
			// The key is restored too, so after a failed insert or a delete the object state
			// follows the snapshot.
			this.Salesman = this._salesman;
			this.Comm_Schd = this._comm_Schd;
			this.Over_Ride = this._over_Ride;
			this.Inactive = this._inactive;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
			this.Email = this._email;
			this.MobilePhone = this._mobilePhone;
			this.SeqNum = this._seqNum;
		}

		/// <summary>
		/// Utility method to clear the cache table if used (otherwise no effect).
		/// </summary>
		public static void ClearCachedData()
		{
			lock (LOCK)
			{ //LOCKED: LOCK OPERATIONS INVOLVING CACHE TABLE.
				CACHE_TABLE = null;
			}
		}

		#endregion Static Methods

		#region Delete Methods

		/// <summary>
		/// Deletes the object from the database.
		/// </summary>
		/// <returns>Response list holding the validation and the results of the operation.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[SlmnMast] WHERE [SeqNum]=@SeqNum";
						// No stale check is made here; the row is deleted whatever its last
						// changed time.
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", result);
						PostDelete(response);
						if (!result.IsError)
						{ //Nullify/default out all data.
							// Only the key and audit values are reset. The business values stay,
							// so saving this object again inserts a new row.
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = string.Empty;
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = string.Empty;
							this.LastChangedDateTime = this._lastChangedDateTime = null;
							lock (LOCK)
							{ //LOCKED: LOCK OPERATIONS INVOLVING CACHE TABLE.
								// The next List call reloads, because the stamp comparison would
								// not notice a removed row.
								CACHE_TABLE = null; //clear cache as needed.
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				response.AddResult("Delete", e);
			}
			return response;
		}

		#endregion Delete Methods

		#region Object Overrides

		/// <summary>
		/// Display string of the object (note that this is used in grid binding and auto select).
		/// </summary>
		/// <returns>Readable display string that may be used in listing controls to show the text name value.</returns>
		public override string ToString()
		{
			return "SlmnMast";
		}

		/// <summary>
		/// Default equals overridden to state/define when this object will be considered equal to another object
		/// for equality operations (add this item into a non-duplicate list type for example).
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>True if equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			// Identity is by key alone, so all unsaved objects (SeqNum 0) are equal to each other.
			return ((obj != null) &&
					(obj is SlmnMast) &&
					(((SlmnMast)obj).SeqNum == this.SeqNum));
		}

		/// <summary>
		/// Required by using overriden equals operation.
		/// </summary>
		/// <returns>The hashcode of the unqiue data stored by this object.</returns>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		#endregion Object Overrides

		#region Special Properties

		public int CommSeqNum
		{
			get
			{
				// The stored schedule is one below the key, so a Comm_Schd of "0" gives key 1. A
				// value that does not convert gives -1 + 1 = 0, which matches no saved record
				// because saved keys are nonzero.
				return Utilities.ConvertType<int>(this.Comm_Schd, -1) + 1;
			}
			set
			{
				// This writes Comm_Schd, so Save sees it differ from the snapshot and writes the
				// new value. Key 3 stores "2".
				this.Comm_Schd = Utilities.ConvertType<string>(value - 1, "0");
			}
		}

		public static List<SlmnMast> GetByLastChangedDate()   //for polling purposes only.
		{
			List<SlmnMast> rslist = new List<SlmnMast>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Unlike List, this bypasses the cache and always queries the database,
					// returning active rows only.
					cmd.CommandText = BASE_QUERY + " where [Inactive] = 0  order by salesman";
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							rslist.Add(new SlmnMast(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}
			return rslist;
		}

		#endregion Special Properties

		#region Related Objects

		public Comm Comm_SchdObject //LOOKUP: type=Comm, RELATION TYPE: BELONGS_TO
		{
			get
			{
				return Comm.Get(this.CommSeqNum);
			}
			set
			{
				if (value != null)
					this.CommSeqNum = value.SeqNum;
				else
					this.CommSeqNum = 1;
			}
		}

		#endregion Related Objects

		#region Validation

		public static bool IsValidSalesman(string salesman)
		{
			bool valid = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{ //WITH (NOLOCK) IS OPTIMISTIC LOCKING
					// Only active salesmen count. Any database error reports the name as invalid.
					cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[SlmnMast] WITH(NOLOCK) WHERE [Salesman]=@Salesman AND [Inactive]=0";
					SqlHelper.AddWithValue(cmd, "@Salesman", salesman);
					valid = (SqlHelper.ExecuteScalar<int>(cmd, 0) > 0);
				}
			}
			catch (Exception)
			{
				valid = false;
			}
			return valid;
		}

		#endregion Validation

		#region List All Salesmen
		public static List<string> ListAll()
		{
			List<string> list = new List<string>();

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// No error handling here; database exceptions reach the caller. Inactive rows are
				// included, and the query gives no ordering.
				cmd.CommandText = "Select [Salesman] From [SlmnMast]";

				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						list.Add(rs.GetString(0));
					}
				}
			}
			return list;
		}

		#endregion

	}
}
