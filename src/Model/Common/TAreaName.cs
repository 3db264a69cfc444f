using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System.Data.SqlClient;
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Default model for the [TAreaName] database table.
	/// </summary>
    [Serializable]
    public class TAreaName : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TAreaName).FullName);

		/// <summary>
		/// Database table name
		/// </summary>
		public static readonly string TABLE = "TAreaName";

		/// <summary>
		/// Database column name for [AreaID]
		/// </summary>
		public static readonly string CN_AreaID = "AreaID";
		/// <summary>
		/// Database column name for [Area]
		/// </summary>
		public static readonly string CN_Area = "Area";
		/// <summary>
		/// Database column name for [UnusedString]
		/// </summary>
		public static readonly string CN_UnusedString = "UnusedString";
		/// <summary>
		/// Database column name for [InsertedBy]
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Database column name for [InsertedDateTime]
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Database column name for [LastChangedBy]
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Database column name for [LastChangedDateTime]
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Memory cache of <see cref="AreaID"/>
		/// </summary>
		private int _areaID;
		/// <summary>
		/// Memory cache of <see cref="Area"/>
		/// </summary>
		private string _area;
		/// <summary>
		/// Memory cache of <see cref="UnusedString"/>
		/// </summary>
		private string _unusedString;
		/// <summary>
		/// Memory cache of <see cref="InsertedBy"/>
		/// </summary>
		private string _insertedBy;
		/// <summary>
		/// Memory cache of <see cref="InsertedDateTime"/>
		/// </summary>
		private DateTime? _insertedDateTime;
		/// <summary>
		/// Memory cache of <see cref="LastChangedBy"/>
		/// </summary>
		private string _lastChangedBy;
		/// <summary>
		/// Memory cache of <see cref="LastChangedDateTime"/>
		/// </summary>
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Default constructor
		/// </summary>
		public TAreaName() : base()
		{
			// Every property starts equal to its cached copy, so a new model has no pending
			// changes and Save's per-column comparison finds nothing to write until a property is
			// set.
			AreaID = _areaID = 0;
			Area = _area = "";
			UnusedString = _unusedString = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// Called with true here and false from the copy, reader and merge paths; what the flag
			// changes is decided in the base class.
			AddOnInit(true);
		}

		/// <summary>
		/// Constructor - Create Object With Passed Reference
		/// </summary>
		/// <param name="tareaname">Object To Clone (required)</param>
		/// <param name="clearPrimaryKey">When true, all primary keys will be set to 0</param>
        public TAreaName(TAreaName tareaname, bool clearPrimaryKey = true) : this()
        {
            if (tareaname != null)
            {
                // By default the copy gets AreaID 0, so ExistsInDatabase is false and saving it
                // inserts a new row instead of updating the source row.
                if (!clearPrimaryKey)
                {
                    AreaID = _areaID = tareaname.AreaID;
                }
                // Both the property and its cached copy take the source values, so the copy starts
                // with no pending changes against itself.
                Area = _area = tareaname.Area;
                UnusedString = _unusedString = tareaname.UnusedString;
                InsertedBy = _insertedBy = tareaname.InsertedBy;
                InsertedDateTime = _insertedDateTime = tareaname.InsertedDateTime;
                LastChangedBy = _lastChangedBy = tareaname.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = tareaname.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor: Initialize From Database By Passed <see cref="SqlDataReader"/>
        /// </summary>
        /// <param name="rs">SqlDataReader Object With Requried Fields</param>
        internal TAreaName(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initialize From Database By Passed SqlDataReader
        /// </summary>
        /// <param name="rs">SqlDataReader Object With Requried Fields</param>
        private void Init(SqlDataReader rs)
        {
            // Reads by ordinal, so this relies on the column order of BASE_QUERY (AreaID, Area,
            // UnusedString, InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime);
            // reordering either side breaks the mapping.
            AreaID = _areaID = rs.GetInt32(0);
            Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /// <summary>
        /// Merges values from passed object into this object
        /// </summary>
        /// <param name="tareaname">The object to merge</param>
        public void Merge(TAreaName tareaname)
        {
            if (tareaname != null)
            {
                // Only the properties are overwritten and the cached fields keep their old values,
                // so merged values that differ from them count as changes on the next Save. AreaID
                // is never merged, so the row that gets updated does not change.
                Area = tareaname.Area;
                UnusedString = tareaname.UnusedString;
                InsertedBy = tareaname.InsertedBy;
                InsertedDateTime = tareaname.InsertedDateTime;
                LastChangedBy = tareaname.LastChangedBy;
                LastChangedDateTime = tareaname.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        #region Public Properties

        /// <summary>
        /// Gets the AreaID which acts as the unique identity in the database
        /// </summary>
        public int AreaID { get; internal set; }

        /// <summary>
        /// Gets or sets the Area which has a max field width of 50
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets the UnusedString
        /// </summary>
        public string UnusedString { get; set; }

        /// <summary>
        /// Gets the InsertedBy which has a max field width of 100
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Gets the InsertedDateTime
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Gets the LastChangedBy which has a max field width of 100
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Gets the LastChangedDateTime
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion //Public Properties

        #region Methods

		/// <summary>
		/// Returns value of <see cref="AreaID"/> != 0
		/// </summary>
		public override bool ExistsInDatabase { get { return AreaID != 0; } }

		/// <summary>
		/// Returns !<see cref="ExistsInDatabase"/>
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/// <summary>
		/// Returns the value of [AreaID]
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The identity is AreaID as text, so an unsaved model reports "0".
				return AreaID.ToString();
			}
		}

		/// <summary>
		/// Returns <see cref="TABLE"/>
		/// </summary>
		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Inserts or updates the current model in the database; the AreaID field is auto populated.
		/// </summary>
		/// <returns><see cref="OperationResponse"/></returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList oprs = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// AreaID decides the branch: 0 means insert, any other value means update,
					// whether or not that row still exists.
					if (this.ExistsInDatabase)
					{
						oprs = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(oprs, skipValidation);

						if (!skipValidation)
						{
							IDataValidator dv = GetDataValidator();
							oprs.Validation = dv.Validate(ModelOperation.Update);
						}

						if (!oprs.IsError)
						{
							// first controls the comma between SET items and addToUpdate records
							// whether any column changed. With no changed column the statement is
							// never run, because "UPDATE ... SET  WHERE" would not be valid SQL.
							bool first=true;
							bool addToUpdate=false;
							cmd.CommandText = "UPDATE [dbo].[TAreaName] SET ";

							// Only Area and UnusedString are written. A column goes into SET only
							// when its property differs from the cached value loaded with the row.
							if (this.Area != _area)
							{
								cmd.CommandText += (first ? "" : ",") + "[Area]=@Area";
								SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE , AbstractBaseModel.EvalSqlString(false, true, this.Area));
								addToUpdate=true;
								first=false;
							}

							if (this.UnusedString != _unusedString)
							{
								cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(cmd, "@UnusedString", System.Data.SqlDbType.Char, 1 , AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
								addToUpdate=true;
								first=false;
							}


							// The WHERE clause is added after the SET items because the text is
							// built by appending in order.
							cmd.CommandText += " WHERE [AreaID]=@AreaID ";
							SqlHelper.AddWithValue(cmd, "@AreaID", this.AreaID);

							//Compare to previous LastChangedDateTime
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							if (addToUpdate)
							{
								// The 1 passed here appears to be the expected row count, so a
								// conflict from the clause above shows up through the response
								// instead of being lost.
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

								oprs.AddResult("Save", r);

								// Reloading also resets the cached fields and picks up values that
								// the database set, such as LastChangedBy and LastChangedDateTime,
								// so the next Save compares against the new row.
								if (!r.IsError)
								{
									//just resets the model from the database.
									this.Refresh();
								}
							}

							// PostSave runs even when the write failed or was skipped, but not
							// when validation failed.
							PostSave(oprs, skipValidation);
						}
					}
					else //Insert
					{
						oprs = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(oprs, skipValidation);

						if (!skipValidation)
						{
							IDataValidator dv = GetDataValidator();
							oprs.Validation = dv.Validate(ModelOperation.Insert);
						}

						if (!oprs.IsError)
						{
							// The audit columns are not sent; they are filled in by the database
							// and read back by the Refresh below.
							cmd.CommandText = "INSERT INTO [dbo].[TAreaName] ([Area],[UnusedString]) VALUES (@Area,@UnusedString)"; 
							SqlHelper.AddWithValue(cmd, "@Area", System.Data.SqlDbType.VarChar, AREA_SIZE , AbstractBaseModel.EvalSqlString(false, true, this.Area));
							SqlHelper.AddWithValue(cmd, "@UnusedString", System.Data.SqlDbType.Char, 1 , AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
							SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

							oprs.AddResult("Save", r);

							if (!r.IsError)
							{
								// AreaID has to be set before Refresh, which looks the row up by
								// AreaID.
								this.AreaID = r.Identity;
								//just resets the model from the database.
								this.Refresh();
							}

							PostSave(oprs, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
                LOG.Error(ex);
                if (oprs == null) oprs = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                oprs.AddResult("Save", ex);
            }

			return oprs;
		}

		/// <summary>
		/// Refreshes the model from database
		/// </summary>
		/// <returns>True if found, false if not</returns>
		public override bool Refresh()
		{
			bool found = false;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [AreaID]=@AreaID";

					SqlHelper.AddWithValue(cmd, "@AreaID", this.AreaID);
					using (var rs = cmd.ExecuteReader())
					{
						// When no row is found, the model keeps its current values and the method
						// returns false. Exceptions are logged and also return false.
						if (rs.Read())
						{
							this.Init(rs);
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

		/// <summary>
		/// Returns populated model from the database based on the passed identity
		/// </summary>
		/// <param name="AreaID">PK value to fetch</param>
		/// <returns>If found returns model object, otherwise returns null</returns>
		public static TAreaName Get(int AreaID)
		{
			TAreaName model = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [AreaID]=@AreaID";

					SqlHelper.AddWithValue(cmd, "@AreaID", AreaID);
					using (var rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							model = new TAreaName(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				model = null;
			}
			return model;
		}

		/// <summary>
		/// Returns populated model list from the database based on the passed identity
		/// </summary>
		/// <param name="AreaID">PK value to fetch</param>
		/// <returns>Returns the list of found models, empty if none found</returns>
		public static List<TAreaName> Get(List<int> AreaID)
		{
			List<TAreaName> models = new List<TAreaName>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE ";

					// The WHERE clause and its parameters come from the helper, which appends the
					// IN list for the given IDs.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[AreaID]", AreaID, false, false);

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							models.Add(new TAreaName(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any failure the partial results are dropped, so the caller cannot tell an
				// error from no matches.
				models = new List<TAreaName>();
			}
			return models;
		}

        /// <summary>
        /// Resets the model from cached values
        /// </summary>
        public void ResetFromCached()
        {
            // Undoes unsaved edits by copying the values last loaded or saved back into the
            // properties.
            AreaID = _areaID;
            Area = _area;
            UnusedString = _unusedString;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

		/// <summary>
		/// Deletes the current model from the database.
		/// </summary>
		/// <returns><see cref="OperationResponseList"/></returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList oprs = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						IDataValidator dv = GetDataValidator();
						oprs.Validation = dv.Validate(ModelOperation.Delete);
					}

					if (!oprs.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[TAreaName] WHERE [AreaID]=@AreaID";
						SqlHelper.AddWithValue(cmd, "@AreaID", this.AreaID);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);

						oprs.AddResult("Delete", r);

						// PostDelete runs whether or not the delete succeeded.
						PostDelete(oprs);

						if (!r.IsError)
						{
							// Area and UnusedString are kept, so saving this model again inserts a
							// new row with the same values.
							this.AreaID = _areaID = 0;
							this.InsertedBy = _insertedBy = "";
							this.InsertedDateTime = _insertedDateTime = null;
							this.LastChangedBy = _lastChangedBy = "";
							this.LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				oprs.AddResult("Delete", ex);
			}

			return oprs;
		}

		public override string ToString() { return "TAreaName"; }

		public override bool Equals(object obj)
		{
			// Two unsaved models both have AreaID 0, so they compare as equal and share a hash
			// code.
			return obj != null && obj is TAreaName && ((TAreaName)obj).AreaID == this.AreaID;
		}

		public override int GetHashCode()
		{
			return this.AreaID.GetHashCode();
		}
		#endregion //Methods

		#region Static queries and querying options

		/// <summary>
		/// Base query used for all lookup methodology in this model.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [TAreaName].[AreaID],[TAreaName].[Area],[TAreaName].[UnusedString],[TAreaName].[InsertedBy],[TAreaName].[InsertedDateTime],[TAreaName].[LastChangedBy],[TAreaName].[LastChangedDateTime] FROM [dbo].[TAreaName] WITH(NOLOCK) ";


		/// <summary>
		/// Maximum field length for Area in the database.
		/// </summary>
		public static readonly int AREA_SIZE = 50;

		/// <summary>
		/// Maximum field length for InsertedBy in the database.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		/// Maximum field length for LastChangedBy in the database.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion //Static queries and querying options
	}
}
