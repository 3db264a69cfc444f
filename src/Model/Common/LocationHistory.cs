using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// The model for the ZENLAVO.LocationHistory table
	/// </summary>
	public class LocationHistory : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(LocationHistory).FullName);
		/// <summary>
		/// RowVer is read as BIGINT and used as the record key, so it changes with every write to
		/// the row. WITH(NOLOCK) lets these reads return rows from transactions that have not
		/// committed yet.
		/// </summary>
		internal static string BASE_QUERY = "SELECT CONVERT(BIGINT, [LocationHistory].[RowVer])," +
            "[LocationHistory].[Pr_Code]," +
            "[LocationHistory].[InventorySeqNum]," +
            "[LocationHistory].[Location]," +
            "[LocationHistory].[LocationChangeUTCDateTime]," +
            "[LocationHistory].[InsertedBy]," +
            "[LocationHistory].[InsertedDateTime]," +
            "[LocationHistory].[LastChangedBy]," +
            "[LocationHistory].[LastChangedDateTime] " +
            "FROM [dbo].[LocationHistory] WITH(NOLOCK) ";

        /// <summary>
        /// The table name for LocationHistory
        /// </summary>
        public static readonly string TABLE = "LocationHistory";

        /// <summary>
        /// The column name for RowVer
        /// </summary>
        public static readonly string CN_RowVer = "RowVer";

        /// <summary>
        /// The column name for Pr_Code
        /// </summary>
        public static readonly string CN_Pr_Code = "Pr_Code";

        /// <summary>
        /// The column name for InventorySeqNum
        /// </summary>
        public static readonly string CN_InventorySeqNum = "InventorySeqNum";

        /// <summary>
        /// The column name for Location
        /// </summary>
        public static readonly string CN_Location = "Location";

        /// <summary>
        /// The column name for LocationChangeUTCDateTime
        /// </summary>
        public static readonly string CN_LocationChangeUTCDateTime = "LocationChangeUTCDateTime";

        /// <summary>
        /// The column name for InsertedBy
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The column name for InsertedDateTime
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The column name for LastChangedBy
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The column name for LastChangedDateTime
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// The allowed size for Pr_Code
        /// </summary>
        public static readonly int PR_CODE_SIZE = 2;

        /// <summary>
        /// The allowed size for Location
        /// </summary>
        public static readonly int LOCATION_SIZE = 12;

        /// <summary>
        /// The allowed size for InsertedBy
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// The allowed size for LastChangedBy
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

		private long _rowVer;
		private string _pr_Code;
		private int _inventorySeqNum;
		private string _location;
		private System.Nullable<DateTime> _locationChangeUTCDateTime;
		private string _insertedBy;
		private System.Nullable<DateTime> _insertedDateTime;
		private string _lastChangedBy;
		private System.Nullable<DateTime> _lastChangedDateTime;

		/// <summary>
		/// Default Constructor
		/// New unsaved instances of LocationHistory 
		/// </summary>
		public LocationHistory() : base()
		{
            // Properties and backing fields start equal, so a new instance has no pending changes
            // until a property is set. Save inserts it because RowVer is 0.
            RowVer = _rowVer = 0;
            Pr_Code = _pr_Code = "";
            InventorySeqNum = _inventorySeqNum = 0;
            Location = _location = "";
            LocationChangeUTCDateTime = _locationChangeUTCDateTime = null;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy Constructor
		/// Clones a new unsaved instance of LocationHistory based on a prototype object
		/// </summary>
		/// <param name="locationhistory">The prototype object</param>
		/// <param name="clearPrimaryKey">Clear the primary key? (Values will be zeroed)</param>
		public LocationHistory(LocationHistory locationhistory, bool clearPrimaryKey=true) : this()
		{
			if (locationhistory != null)
			{
                // RowVer is copied only when the caller keeps the key. With the default true, the
                // copy has RowVer 0 and saves as a new row.
                if(!clearPrimaryKey)
			    {
                    RowVer = _rowVer = locationhistory.RowVer;
                }

                Pr_Code = _pr_Code = locationhistory.Pr_Code;
                InventorySeqNum = _inventorySeqNum = locationhistory.InventorySeqNum;
                Location = _location = locationhistory.Location;
                LocationChangeUTCDateTime = _locationChangeUTCDateTime = locationhistory.LocationChangeUTCDateTime;
                InsertedBy = _insertedBy = locationhistory.InsertedBy;
                InsertedDateTime = _insertedDateTime = locationhistory.InsertedDateTime;
                LastChangedBy = _lastChangedBy = locationhistory.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = locationhistory.LastChangedDateTime;
			    AddOnInit(false);
			}
        }
		
		/// <summary>
		/// Constructor for instances populated from the DB
		/// </summary>
		/// <param name="rs">The SqlDataReader providing DB data</param>
		internal LocationHistory(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
        }
        
        /// <summary>
		/// Init/Refresh an existing instance of <c>LocationHistory</c> with data from the database
		/// </summary>
		/// <param name="rs">The SqlDataReader to drain</param>
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 8 follow the column order of BASE_QUERY, so a column added to or moved
			// in that query must be matched here. Each property and its backing field get the same
			// value, so after a load or refresh Save sees no pending changes.
			RowVer = _rowVer = Utilities.ConvertType<long>(rs.GetValue(0), 0L);
			// GetString is called without a null check, so these string columns are expected to be
			// non-null in the table. The date columns go through GetNullableDate instead.
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			InventorySeqNum = _inventorySeqNum = rs.GetInt32(2);
			Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			LocationChangeUTCDateTime = _locationChangeUTCDateTime = SqlHelper.GetNullableDate(rs, 4);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}

		/// <summary>
        /// Copies the values of another instance to this instance. This will also change this instance's 
        /// primary key to match the instance to be merged's primary key.
        /// 
        /// Warning - Once this instance is saved, if the key was changed it will become a new instance in the database
		/// </summary>
		/// <param name="locationhistory">The LocationHistory to merge</param>
		public void Merge(LocationHistory locationhistory)
		{
			if (locationhistory != null)
			{
                // RowVer is taken from the source as well, so this instance now points at the
                // other row. The backing fields are not touched, so every copied value that
                // differs from what this instance loaded is written on the next Save.
                RowVer = locationhistory.RowVer;
                Pr_Code = locationhistory.Pr_Code;
                InventorySeqNum = locationhistory.InventorySeqNum;
                Location = locationhistory.Location;
                LocationChangeUTCDateTime = locationhistory.LocationChangeUTCDateTime;
                InsertedBy = locationhistory.InsertedBy;
                InsertedDateTime = locationhistory.InsertedDateTime;
                LastChangedBy = locationhistory.LastChangedBy;
                LastChangedDateTime = locationhistory.LastChangedDateTime;
            }

            AddOnInit(false);
		}

		#region Accessors

		/// <summary>
		/// RowVer Accessor
		/// </summary>
		public long RowVer { get; internal set; }

		/// <summary>
		/// Pr_Code Accessor
		/// </summary>
		public string Pr_Code { get; set; }

		/// <summary>
		/// InventorySeqNum Accessor
		/// </summary>
		public int InventorySeqNum { get; set; }

		/// <summary>
		/// Location Accessor
		/// </summary>
		public string Location { get; set; }

		/// <summary>
		/// LocationChangeUTCDateTime Accessor
		/// </summary>
		public System.Nullable<DateTime> LocationChangeUTCDateTime { get; set; }

		/// <summary>
		/// InsertedBy Accessor
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// InsertedDateTime Accessor
		/// </summary>
		public System.Nullable<DateTime> InsertedDateTime { get; internal set; }

		/// <summary>
		/// LastChangedBy Accessor
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// LastChangedDateTime Accessor
		/// </summary>
		public System.Nullable<DateTime> LastChangedDateTime { get; internal set; }

		#endregion

		
		/// <summary>
		/// Is this Model instance an insert or an update?
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// A zero RowVer marks an unsaved instance. The default constructor, the copy
				// constructor with clearPrimaryKey, and a successful Delete all leave it at zero,
				// so the next Save inserts.
				return (RowVer != 0);
			}
		}

		/// <summary>
		/// Defines if this Model instance defines an insert
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return (!ExistsInDatabase);
			}
		}

		
		/// <summary>
		/// Save or update the instance values to the Database
		/// </summary>
		/// <param name="skipValidation">Skip validation?</param>
		/// <returns>OperationResponseList</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList OperationResponseList = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						OperationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(OperationResponseList, skipValidation);

						// Check data to be saved
						if(!skipValidation)
						{
							validator = this.GetDataValidator();
							OperationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!OperationResponseList.IsError)
						{
							// Prepare Query
							bool firstColumn = true;
							bool changesFound = false;
							sqlCommand.CommandText = "UPDATE [dbo].[LocationHistory] SET ";
							// Change detection compares each property with its backing field,
							// which holds the value last read from the database. Only columns that
							// differ are written, so a column someone else changed is left alone
							// unless it was changed here too.
							if (Pr_Code != _pr_Code)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(sqlCommand, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
								changesFound = true;
								firstColumn = false;
							}
							if (InventorySeqNum != _inventorySeqNum)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[InventorySeqNum]=@InventorySeqNum";
								SqlHelper.AddWithValue(sqlCommand, "@InventorySeqNum", InventorySeqNum);
								changesFound = true;
								firstColumn = false;
							}
							if (Location != _location)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Location]=@Location";
								SqlHelper.AddWithValue(sqlCommand, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, Location));
								changesFound = true;
								firstColumn = false;
							}
							if (LocationChangeUTCDateTime != _locationChangeUTCDateTime)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[LocationChangeUTCDateTime]=@LocationChangeUTCDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LocationChangeUTCDateTime", LocationChangeUTCDateTime);
								changesFound = true;
								firstColumn = false;
							}

							// The update matches only when both RowVer and LastChangedDateTime
							// still hold the values this instance last loaded. If another writer
							// changed the row in the meantime, no row matches, so a stale instance
							// cannot overwrite newer data.
							sqlCommand.CommandText += " WHERE [RowVer]=@RowVer ";
							SqlHelper.AddWithValue(sqlCommand, "@RowVer", RowVer);
							// A null LastChangedDateTime needs IS NULL, because "= NULL" never
							// matches in SQL and the update would never find the row.
							if (!LastChangedDateTime.HasValue)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// Execute the Query if there are changes
							if (changesFound)
							{
								SqlResponse response = SqlHelper.ExecuteInsertUpdateWithRowVerWithErrorReporting(sqlCommand);
								OperationResponseList.AddResult("Save", response);
								if(!response.IsError)
								{
									// RowVer is also the key, and the row's version changes on
									// every write. The new value has to be taken from the response
									// before Refresh, or Refresh would look up the old version and
									// find nothing.
									RowVer = response.LongIdentity;
									Refresh();
								}
							}

							PostSave(OperationResponseList, skipValidation);
						}
					}
					else
					{
						OperationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(OperationResponseList, skipValidation);

						// Check data to be saved
						if(!skipValidation)
						{
							validator = this.GetDataValidator();
							OperationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!OperationResponseList.IsError)
						{
							// Prepare Query
							sqlCommand.CommandText = "INSERT INTO [dbo].[LocationHistory] ([Pr_Code],[InventorySeqNum],[Location],[LocationChangeUTCDateTime]) VALUES (@Pr_Code,@InventorySeqNum,@Location,@LocationChangeUTCDateTime)";
							SqlHelper.AddWithValue(sqlCommand, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
							SqlHelper.AddWithValue(sqlCommand, "@InventorySeqNum", InventorySeqNum);
							SqlHelper.AddWithValue(sqlCommand, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, Location));
							SqlHelper.AddWithValue(sqlCommand, "@LocationChangeUTCDateTime", LocationChangeUTCDateTime);
							
							// Execute the Query
							SqlResponse response = SqlHelper.ExecuteInsertUpdateWithRowVerWithErrorReporting(sqlCommand);
							OperationResponseList.AddResult("Save", response);
							if(!response.IsError)
							{
								// The new row's RowVer comes back through the response and becomes
								// this instance's key before Refresh loads the stored values.
								RowVer = response.LongIdentity;
							    Refresh();
							}
						
							PostSave(OperationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				if (OperationResponseList == null) OperationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				OperationResponseList.AddResult("Save", e);
			}
			return OperationResponseList;
		}
		 

		/// <summary>
		/// Retrieve data from the database to this instance
		/// </summary>
		/// <returns>True if an instance was found for mapping</returns>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					// When no row matches, Init is not called and the instance keeps its current
					// values and backing fields, returning false.
					sqlCommand.CommandText = BASE_QUERY + "WHERE [RowVer]=@RowVer";
					SqlHelper.AddWithValue(sqlCommand, "@RowVer", RowVer);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			return success;
		}


		/// <summary>
		/// Retrieve an instance of LocationHistory from the database
		/// </summary>
		/// <param name="RowVer">Primary key for LocationHistory</param>
		/// <returns>An instance of LocationHistory</returns>
		public static LocationHistory Get(long RowVer)
		{
			// Returns null both when no row has this RowVer and when the query fails; the failure
			// is only logged.
			LocationHistory locationhistory = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [RowVer]=@RowVer";
					SqlHelper.AddWithValue(sqlCommand, "@RowVer", RowVer);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							locationhistory = new LocationHistory(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				locationhistory = null;
			}
			return locationhistory;
		}

		/// <summary>
		/// Retrieve an instance of LocationHistory from the database as a list
		/// </summary>
        /// <param name="RowVer">Primary key for LocationHistory</param>
		/// <returns>An instance of LocationHistory</returns>
		public static List<LocationHistory> Get(List<long> RowVer)
		{
			// Returns an empty list when the query fails, so a failure looks the same as no
			// matches.
			List<LocationHistory> locationhistorys = new List<LocationHistory>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[RowVer]", RowVer, false, false);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							locationhistorys.Add(new LocationHistory(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				locationhistorys = new List<LocationHistory>();
			}
			return locationhistorys;
		}

		/// <summary>
		/// Resets the properties on this instance to the values in the Database
		/// </summary>
		public void ResetFromCached()
		{
			// Restores the values from the last load or save and drops unsaved edits. RowVer is
			// included, so this also undoes a key change made by Merge.
			RowVer = _rowVer;
			Pr_Code = _pr_Code;
			InventorySeqNum = _inventorySeqNum;
			Location = _location;
			LocationChangeUTCDateTime = _locationChangeUTCDateTime;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Delete this instance from the DB
		/// </summary>
		/// <param name="skipValidation">Skip validation?</param>
		/// <returns>OperationResponseList</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList OperationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					// Validate changes
					if(!skipValidation)
					{
						validator = this.GetDataValidator();
						OperationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!OperationResponseList.IsError)
					{
						// Prepare Query
						sqlCommand.CommandText = "DELETE FROM [dbo].[LocationHistory] WHERE [RowVer]=@RowVer";
						SqlHelper.AddWithValue(sqlCommand, "@RowVer", RowVer);

						// Execute the Query
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						OperationResponseList.AddResult("Delete", response);

						PostDelete(OperationResponseList);
						if(!response.IsError)
						{
							// Only the key and the audit fields are cleared. The data fields keep
							// their values, so a later Save inserts them as a new row.
							RowVer = _rowVer = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}

				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				OperationResponseList.AddResult("Delete", ex);
			}
			return OperationResponseList;
		}

		/// <summary>
		/// ToString()
		/// </summary>
		public override string ToString()
		{
			return "LocationHistory";
		}

		/// <summary>
		/// Tests to see if the RowVer values are equal.
        /// 
        /// Warning - This method might produce an unwanted result if the instance has just been initialized (and thus has a zero key)
        /// compared to other zero keyed instances, when in fact none of the instances have even been saved yet.
        /// 
        /// In this situation you should check ExistsInDatabase, and convert a Copy()'d or Clone()'d instance to a real insert 
        /// instance using new <c>LocationHistory.LocationHistory(locationhistory)</c>
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>True if the RowVer values are equal</returns>
		public override bool Equals(object obj)
		{
			// Two unsaved instances both have RowVer 0 and so compare equal.
			return (	obj != null && 
						(obj) is LocationHistory && 
						(((LocationHistory)obj).RowVer == this.RowVer));
		}

		/// <summary>
		/// Gets the hashcode based on the RowVer
		/// </summary>
		public override int GetHashCode()
		{
			// The hash follows RowVer, which changes on every save, so an instance stored in a
			// hash-based collection cannot be found there after it is saved.
			return RowVer.GetHashCode();
		}



		#region AbstractModel Required Overrides



		/// <summary>
        /// The name of this instance's identity attribute. This attribute will most often be the Description 
        /// of its parent record Container. 
        /// For instance, the <b>DefaultIdentity</b> of LocationHistory would be <b><i>Location.Description</i></b> 
		/// (LocationHistory REFERENCES Location). 
		/// If the model doesn't have a Parent Model, then the value should be this instance's most descriptive attribute.
		/// this is useful for logging, constructing generic data views and defining friendly names.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get { return RowVer.ToString(); } }

		/// <summary>
		/// The name of this instance's model. For instance, the <b>DefaultFriendlyName</b> of InventoryChild
		/// would be <b><i>"Inventory Child"</i></b>  So the DefaultFriendlyIdentity would be something like 
		/// <b><i>Inventory Child: 123-456, CN TOP, Child 2</i></b>
		/// this is useful for logging, constructing generic data views and defining friendly names
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return LocationHistory.TABLE; }
		}



        #endregion



        /// <summary>
        /// This method is called at the end of the constructor calls.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
		{
		}

		/// <summary>
		/// This method is called at the end of the save method.
		/// </summary>
		protected override void PostSave(OperationResponseList OperationResponseList, bool skipValidation)
		{
        }
        
        /// <summary>
		/// Retrieve collection of LocationHistory instances from the database
		/// </summary>
		/// <param name="inPC">The Phys_Count.Pr_Code value</param>
		/// <param name="inSeqNum">The Phys_Count.SeqNum value</param>
		/// <returns>List of matching LocationHistory instances</returns>
		public static List<LocationHistory> List(string inPC, int inSeqNum)
        {
            // Unlike Get, this method does not catch exceptions, so query failures reach the
            // caller.
            List<LocationHistory> coll = new List<LocationHistory>();
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = BASE_QUERY + " Where [Pr_Code] = @P1 AND [InventorySeqNum] = @P2";
                SqlHelper.AddWithValue(sqlCommand, "@P1", inPC);
                SqlHelper.AddWithValue(sqlCommand, "@P2", inSeqNum);
                using (SqlDataReader rs = sqlCommand.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        coll.Add(new LocationHistory(rs));
                    }
                }
            }
            return coll;
        }
	}
}
