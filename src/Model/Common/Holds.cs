using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{


	/// <summary>
	///		Represents row in Holds table of database, and allows for all basic CRUD operations
	/// </summary>
	public class Holds : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Holds).FullName);

		/// <summary>
		///		The name of the database table that these Holds objects are persisted to
		/// </summary>
		public static readonly string TABLE = "Holds";

		/// <summary>
		///		The name of the SeqNum column
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		///		The name of the Description column
		/// </summary>
		public static readonly string CN_Description = "Description";

		/// <summary>
		///		The name of the HoldType column
		/// </summary>
		public static readonly string CN_HoldType = "HoldType";

		/// <summary>
		///		The name of the DisplayColor column
		/// </summary>
		public static readonly string CN_DisplayColor = "DisplayColor";

		/// <summary>
		///		The name of the InsertedBy column
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		///		The name of the InsertedDateTime column
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		///		The name of the LastChangedBy column
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		///		The name of the LastChangedDateTime column
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// LOCK guards CACHE_TABLE. The cache is shared by the whole process and keyed by SeqNum.
		/// Null means it has not been loaded yet or was cleared.
		/// </summary>
		private static object LOCK = new object();
		private static Dictionary<int, Holds> CACHE_TABLE = null;

		/// <summary>
		///		Constant containing the max character size of the Description column
		/// </summary>
		public static readonly int DESCRIPTION_SIZE = 80;

		/// <summary>
		///		Constant containing the max character size of the DisplayColor column
		/// </summary>
		public static readonly int DISPLAYCOLOR_SIZE = 25;

		/// <summary>
		///		Constant containing the max character size of the InsertedBy column
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		///		Constant containing the max character size of the LastChangedBy column
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		///		The base select query used to read rows of this table
		/// </summary>
		internal static string BASE_QUERY = "SELECT [Holds].[SeqNum],[Holds].[Description],[Holds].[HoldType],[Holds].[DisplayColor],[Holds].[InsertedBy],[Holds].[InsertedDateTime],[Holds].[LastChangedBy],[Holds].[LastChangedDateTime] FROM [dbo].[Holds] WITH(NOLOCK) ";

		private int _seqNum;
		private string _description;
		private string _holdType;
		private string _displayColor;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		///		Default constructor
		/// </summary>
		public Holds()
			: base()
		{
			// Property and snapshot start equal, so a new instance has nothing to update. SeqNum 0
			// marks it as not yet inserted.
			SeqNum = _seqNum = 0;
			Description = _description = "";
			HoldType = _holdType = "";
			DisplayColor = _displayColor = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);

		}

		/// <summary>
		/// Copy constructor.  Creates a new instance which we be a shallow copy of the
		/// holds that is passed in.
		/// </summary>
		/// <param name="holds">The holds we are copying.</param>
		/// <param name="clearPrimaryKey">True to clear the primary key when doing the copy, otherwise we will also copy the primary key</param>
		public Holds(Holds holds, bool clearPrimaryKey = true)
			: this()
		{
			if (holds != null)
			{
				// With the default clearPrimaryKey the copy keeps SeqNum 0 and is inserted as a
				// new row when saved.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = holds.SeqNum;
				}
				Description = _description = holds.Description;
				HoldType = _holdType = holds.HoldType;
				DisplayColor = _displayColor = holds.DisplayColor;
				InsertedBy = _insertedBy = holds.InsertedBy;
				InsertedDateTime = _insertedDateTime = holds.InsertedDateTime;
				LastChangedBy = _lastChangedBy = holds.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = holds.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		///		Generates a new instance of this class populated from the provided SqlDataReader.  The SqlDataReader is assumed to
		///		contain properly named columns of data with which to populate this instance.
		/// </summary>
		/// <param name="rs">A SqlDataReader containing one record of Holds data from which to populate this instance</param>
		internal Holds(SqlDataReader rs)
			: this()
		{
			this.Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		///		Initializes the local values from the provided SqlDataReader.  The SqlDataReader is assumed to
		///		contain properly named columns of data with which to populate this instance.
		/// </summary>
		/// <param name="rs">A SqlDataReader containing Holds data from which to populate this instance</param>
		private void Init(SqlDataReader rs)
		{
			// Ordinals follow the column order of BASE_QUERY. Every text column here is read with
			// GetString, so it must not be NULL in the row. Values go to both property and
			// snapshot.
			SeqNum = _seqNum = rs.GetInt32(0);
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			HoldType = _holdType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			DisplayColor = _displayColor = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		/// <summary>
		///		Assigns values from a given Holds instance to the current instance, while
		///		overriding all values (except for the SeqNum) on the current instance with the values on 
		///		the params instance.  This allows for partial
		///		instances to be populated, which is used during the duplicate record resovler.
		/// </summary>
		/// <param name="holds">Holds instance containing the values to be merged into the current instance</param>
		public void Merge(Holds holds)
		{
			// Only the properties are set, so merged values count as changes on the next Save.
			// SeqNum is left as it is.
			if (holds != null)
			{
				Description = holds.Description;
				HoldType = holds.HoldType;
				DisplayColor = holds.DisplayColor;
				InsertedBy = holds.InsertedBy;
				InsertedDateTime = holds.InsertedDateTime;
				LastChangedBy = holds.LastChangedBy;
				LastChangedDateTime = holds.LastChangedDateTime;
			}
			AddOnInit(false);
		}



		/// <summary>
		///		The SeqNum is a 1 up number that increments by 1 for each Holds created within the database.  It is the primary key of the Holds table.
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		///		A user defined description of the 'hold' type, used by the UI.  Maximum length of the data stored in this property must fall within the character limit of this field as specified by its' corresponding public constant: Holds.DESCRIPTION_SIZE
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		///		The single character type code of this hold.
		/// </summary>
		public string HoldType { get; set; }

		/// <summary>
		///		The color used to indicate this flag.  Maximum length of the data stored in this property must fall within the character limit of this field as specified by its' corresponding public constant: Holds.DISPLAYCOLOR_SIZE
		/// </summary>
		public string DisplayColor { get; set; }

		/// <summary>
		///		The InsertedBy field is a human-readable text field that indicates which operator created the data in the 
		///		database.  This value is automatically set when the record is created, and cannot be modified.
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		///		The InsertedDateTime field contains the Date and Time that the data was added to the database.  This field
		///		is automatically populated with the current Date and Time the record is created, and cannot be modified.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		///		The LastChangedBy field is a human-readable text field that indicates which operator last modified the data in the 
		///		database.  This value is automatically set each time the record is saved, and cannot be modified.
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		///		The LastChangedDateTime field contains the Date and Time that the data was last modified within the database.  This field
		///		is automatically populated with the current Date and Time each time the record is saved, and cannot be modified by the client.
		///		It is worthy to note that this value is checked to prevent the data from being written to the database if the value in
		///		the database has been changed since the time the object was instantiated.  In this way, the library manages
		///		concurrency violations by preventing changes from being made to data that the operator is viewing after another
		///		operator has changed the same data.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }



		/// <summary>
		///		Returns 'true' if this object has been persisted to the database (i.e. has been inserted), false otherwise
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum 0 is the marker for an unsaved row. Delete resets it to 0.
				return SeqNum != 0;
			}
		}

		/// <summary>
		///		Returns true if this object has not yet been persisted to the DB (i.e. if the object represents a new row that needs to be inserted someday)
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return (!ExistsInDatabase);
			}
		}





		/// <summary>
		///		Returns a user friendly text 'identity' for this instance.  Used in logging.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		///		Returns the user friendly text name for the table that this class maps to.  Used in logging.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return Holds.TABLE;
			}
		}


		/// <summary>
		/// 	Saves the data in this instance
		/// </summary>
		/// <param name="skipValidation">True to skip validation, false otherwise</param>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList myResults = null;
			Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						myResults = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(myResults, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							myResults.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!myResults.IsError)
						{

							// update existing row
							bool first = true;
							bool needToUpdate = false;
							s.CommandText = "UPDATE " + "[dbo].[Holds]" + " SET ";
							// Only changed columns are written. Parameters are typed to the column
							// sizes: Description VarChar 80 (DESCRIPTION_SIZE), HoldType Char 1,
							// DisplayColor VarChar 25 (DISPLAYCOLOR_SIZE). With Description and
							// DisplayColor changed, the SET list is
							// "[Description]=@Description,[DisplayColor]=@DisplayColor".
							if (this.Description != _description) {
								s.CommandText += ((!first) ? "," : "") + "[Description]=@Description";
								SqlHelper.AddWithValue(s, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
								needToUpdate = true;
								first = false;
							}
							if (this.HoldType != _holdType) {
								s.CommandText += ((!first) ? "," : "") + "[HoldType]=@HoldType";
								SqlHelper.AddWithValue(s, "@HoldType", SqlDbType.Char,1, EvalSqlString(false, true, this.HoldType));
								needToUpdate = true;
								first = false;
							}
							if (this.DisplayColor != _displayColor) {
								s.CommandText += ((!first) ? "," : "") + "[DisplayColor]=@DisplayColor";
								SqlHelper.AddWithValue(s, "@DisplayColor", SqlDbType.VarChar, DISPLAYCOLOR_SIZE, EvalSqlString(false, true, this.DisplayColor));
								needToUpdate = true;
								first = false;
							}

							s.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(s, "@SeqNum", this.SeqNum);
							// Optimistic concurrency: the row must still carry the
							// LastChangedDateTime read last. A null timestamp is matched with IS
							// NULL, because "= NULL" never matches under the default ANSI_NULLS
							// setting.
							if (this.LastChangedDateTime == null) {
								s.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								s.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(s, "@LastChangedDateTime", ((DateTime)this.LastChangedDateTime));
							}

							// With no changed column the statement is never sent. PostSave still
							// runs.
							if (needToUpdate)
							{
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(s, 1);
								myResults.AddResult("Save", r);
								// The re-read resets the snapshot and picks up the row's current
								// audit values, so the next update's WHERE clause carries the
								// timestamp the row now holds.
								if (!r.IsError)
								{
									// fetch the row after the update - to make sure dates an such are all the same
									Refresh();
								}
							}
							PostSave(myResults, skipValidation);
						}
					}
					else
					{
						myResults = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(myResults, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							myResults.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!myResults.IsError)
						{
							// Insert a new row
							s.CommandText = @"INSERT INTO [dbo].[Holds] ([Description],[HoldType],[DisplayColor]) VALUES (@Description,@HoldType,@DisplayColor)";
							// The same sized parameters are used on insert. The audit columns are
							// left to the database and are read back by Refresh.
							SqlHelper.AddWithValue(s, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
							SqlHelper.AddWithValue(s, "@HoldType", SqlDbType.Char, 1, EvalSqlString(false, true, this.HoldType));
							SqlHelper.AddWithValue(s, "@DisplayColor", SqlDbType.VarChar, DISPLAYCOLOR_SIZE, EvalSqlString(false, true, this.DisplayColor));

							SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(s);
							myResults.AddResult("Save", r);
							if (!r.IsError)
							{
								// The identity must be set before Refresh, which looks the row up
								// by SeqNum.
								this.SeqNum = r.Identity;
								// fetch the row after the insert - to make sure dates and such are all the same
								Refresh();
							}
							PostSave(myResults, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				if (myResults == null) myResults = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				myResults.AddResult("Save", e);
			}
			return myResults;
		}


		/// <summary>
		///		Refreshes this instance from the database using the primary key
		/// </summary>
		/// <returns>Returns true if the refresh succeeded, false if the primary key was not found (indicating this record has been deleted)</returns>
		public override bool Refresh()
		{
			bool ok = false;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					s.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(s, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = s.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							ok = true;
						}
					}	
				}
			}
			catch (Exception e)
			{
				// Returns false both when the row is gone and when the read fails. The instance
				// keeps its current values either way.
				LOG.Error(e);
				ok = false;
			}
			return ok;
		}


		/// <summary>
		///		Returns all instances of the Holds class.  Data is cached locally, which will
		///		improve performance on subsequent loads of the table.
		/// </summary>
		/// <returns>A List of all Holds instances.</returns>
		public static List<Holds> List()
		{
			// The lock is held across the database read, so concurrent callers wait for one load
			// instead of each loading the table.
			lock (LOCK)
			{
				// The cached rows' LastChangedDateTime values are handed to
				// NeedToRefreshStaticList, which decides whether the cached copy must be reloaded.
				List<DateTime?> lastLastChangedDateTime = new List<DateTime?>();
				if (CACHE_TABLE != null)
				{
					foreach (KeyValuePair<int, Holds> kv in CACHE_TABLE)
					{
						lastLastChangedDateTime.Add(kv.Value.LastChangedDateTime);
					}
				}

				if (CACHE_TABLE == null || AbstractModel.NeedToRefreshStaticList(TABLE, lastLastChangedDateTime))
				{
					// The old cache is replaced before the query runs. If the read throws, the
					// error is only logged and the cache keeps whatever rows were read so far.
					// Since the cache is no longer null, a reload then depends on
					// NeedToRefreshStaticList or ClearCachedData.
					CACHE_TABLE = new Dictionary<int, Holds>();
					try
					{
						using (SqlCommand s = DbLogon.SqlCommand)
						{
							// Rows are read in Description order and added to the dictionary in
							// that order.
							s.CommandText = BASE_QUERY + " ORDER BY [Description] ASC";
							using (SqlDataReader rs = s.ExecuteReader())
							{
								// Each row is keyed by its primary key. Add throws on a repeated
								// key, which would end the load through the catch below.
								while (rs.Read())
								{
									// allocate a new instance
									Holds i = new Holds(rs);
									// add to cache
									CACHE_TABLE.Add(i.SeqNum, i);
								}
							}
						}
					}
					catch (Exception e)
					{
						LOG.Error(e);
					}
				}

				List<Holds> ret = new List<Holds>();
				// The list holds the cached instances themselves, not copies. Changing a returned
				// object changes it for every caller until the cache is rebuilt.
				foreach (KeyValuePair<int, Holds> kv in CACHE_TABLE)
				{
					// don't clone for now - it seems to make dropdown lists and filters act wonky
					ret.Add(kv.Value);
				}
				return ret;
			}
		}

		/// <summary>
		///		Returns the instance of Holds matching the given unique parameters.
		///		Is served from the local cache.  Returns null if no matching instance is found.
		/// </summary>
		/// <param name="seqNum"></param>
		/// <returns>The requested Holds instance, or null if it was not found</returns>
		public static Holds Get(int seqNum)
		{
			Holds ret = null;
			// Called for its side effect of loading or refreshing the cache. The lookup returns the
			// shared cached instance.
			lock (LOCK)
			{
				List();
				if (CACHE_TABLE.ContainsKey(seqNum))
				{
					ret = CACHE_TABLE[seqNum];
				}
			}
			return ret;
		}

		/// <summary>
		///		Returns the instances of Holds matching the given unique parameters.
		///		Is served from the local cache.  Any items not found
		///		are ignored, and therefore may not be found in the result.
		/// </summary>
		/// <param name="seqNums"></param>
		/// <returns>The requested Holds instances that matched the given parameters</returns>
		public static List<Holds> Get(List<int> seqNums)
		{
			List<Holds> ret = new List<Holds>();
			lock (LOCK)
			{
				List();
				// seqNums must not be null. The result follows the input order, missing keys are
				// skipped, and a repeated key yields the same instance twice.
				foreach (int seqNum in seqNums)
				{
					if (CACHE_TABLE.ContainsKey(seqNum))
					{
						ret.Add(CACHE_TABLE[seqNum]);
					}
				}
			}
			return ret;
		}


		/// <summary>
		///		Resets this objects values back to their original state as of the last time this object was populated from the database.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Description = _description;
			HoldType = _holdType;
			DisplayColor = _displayColor;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}



		/// <summary>
		///		Clears any currently cached data that this class would otherwise use when
		///		querying static instances or tables.  Useful for forcing new data to be 
		///		pulled from the database.
		/// </summary>
		public static void ClearCachedData()
		{
			lock (LOCK)
			{
				// The next List or Get call reloads the table from the database.
				CACHE_TABLE = null;
			}
		}



		/// <summary>
		///		Deletes the instance of Holds from the table that corresponds to the values in this instance.  Returns the results
		///		of the operation.  If the delete succeeded, then any decendant data that has cascading delete relations defined in the database was deleted, and this instance
		///		has become invalid and should no longer be used.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList myResults = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						myResults.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!myResults.IsError)
					{
						s.CommandText = "DELETE FROM " + "[dbo].[Holds]" + " WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(s, "@SeqNum", this.SeqNum);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(s);
						myResults.AddResult("Delete", r);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(myResults);
						if (!r.IsError)
						{
							// Key and audit values are cleared in both property and snapshot, so
							// ExistsInDatabase turns false. The data columns are kept, so a later
							// Save would insert them as a new row.
							this.SeqNum = _seqNum = 0;
							this._insertedBy = this.InsertedBy = "";
							this._insertedDateTime = this.InsertedDateTime = null;
							this._lastChangedBy = this.LastChangedBy = "";
							this._lastChangedDateTime = this.LastChangedDateTime = null;
							// A successful delete drops the cache so that the next List re-reads
							// the table without this row.
							lock (LOCK)
							{
								CACHE_TABLE = null;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				myResults.AddResult("Delete", e);
			}
			return myResults;
		}






		/// <summary>
		///		Returns a string representation of the object.  This can be overridden to provide a more 'user facing' name of the object, which
		///		can be used by controls and in other cases to display the text of this object.  Implementors should override this to provide
		///		a better 'long description' of the item in the list, as this description may be used in text boxes and other information 
		///		complete areas of the UX.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			return "Holds";
		}

		/// <summary>
		///		Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// Equality and the hash use SeqNum only. Unsaved instances are all equal, and the hash
			// changes once an insert assigns the key.
			return (obj != null && obj is Holds && ((Holds)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		///		Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code for the current object.</returns>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}




		/// <summary>
		/// The getter builds a new Types.Color from the stored text on every read. The setter
		/// stores value.ZenlavoColor.ToString(), and a null value stores "0".
		/// </summary>
		public Types.Color ZenlavoDisplayColor
		{
			get
			{
				return new Types.Color(this.DisplayColor);
			}

			set
			{
				if(value != null)
				{
					this.DisplayColor = value.ZenlavoColor.ToString();
				}
				else
				{
					this.DisplayColor = "0";
				}
			}
		}



		/// <summary>
		/// Reads the database directly, bypassing the cache and without NOLOCK. There is no
		/// try/catch here, so database errors reach the caller, unlike the other readers in this
		/// class.
		/// </summary>
		public static string GetHoldDescription(int holdSeqNum)
		{
			string ret = "";
			using (SqlCommand s = DbLogon.SqlCommand)
			{
				s.CommandText = @"SELECT [Description] FROM [dbo].[Holds] WHERE [SeqNum]=@SeqNum";
				SqlHelper.AddWithValue(s, "@SeqNum", holdSeqNum);
				ret = SqlHelper.ExecuteScalar<string>(s, "");
			}
			return ret;
		}

	}

}
