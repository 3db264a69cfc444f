using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
    public class CMLOCS : AbstractModel
    {
        // GENERATED CODE - DO NOT ALTER!
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CMLOCS).FullName);
    
        /// <summary>The name of the database table this model represents.</summary>
        public static readonly String TABLE = "CMLOCS";

        /// <summary>LocationID</summary>
        public static readonly String CN_LocationID = "LocationID";
        /// <summary>DateCreated</summary>
        public static readonly String CN_DateCreated = "DateCreated";
        /// <summary>CreatedBy</summary>
        public static readonly String CN_CreatedBy = "CreatedBy";
        /// <summary>Location</summary>
        public static readonly String CN_Location = "Location";
        /// <summary>InsertedBy</summary>
        public static readonly String CN_InsertedBy = "InsertedBy";
        /// <summary>InsertedDateTime</summary>
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>LastChangedBy</summary>
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        /// <summary>LastChangedDateTime</summary>
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>8</summary>
        public static readonly int DATECREATED_SIZE = 8;
        /// <summary>100</summary>
        public static readonly int CREATEDBY_SIZE = 100;
        /// <summary>30</summary>
        public static readonly int LOCATION_SIZE = 30;
        /// <summary>100</summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>100</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// NOLOCK reads can return uncommitted or in-flight rows. Because Refresh uses this query,
        /// a Refresh right after a save can observe such data too.
        /// </summary>
        internal static String BASE_QUERY = "SELECT " +
              "[CMLOCS].[LocationID]," +
              "[CMLOCS].[DateCreated]," +
              "[CMLOCS].[CreatedBy]," +
              "[CMLOCS].[Location]," +
              "[CMLOCS].[InsertedBy]," +
              "[CMLOCS].[InsertedDateTime]," +
              "[CMLOCS].[LastChangedBy]," +
              "[CMLOCS].[LastChangedDateTime] " +
            "FROM [dbo].[CMLOCS] WITH(NOLOCK) ";
        
        // END GENERATED CODE

        /// <summary>LocationID</summary>
        public int LocationID { get; internal set; }

        /// <summary>
        /// Each underscore field holds the value as last loaded or saved. Save diffs against it and
        /// ResetFromCached restores from it.
        /// </summary>
        private int _locationID = 0; // stores the initial value

        /// <summary>DateCreated</summary>
        public Date DateCreated { get; set; }

        private Zenlavo.Model.Types.Date _dateCreated = null; // stores the initial value

        /// <summary>CreatedBy</summary>
        public String CreatedBy { get; set; }

        private String _createdBy = String.Empty; // stores the initial value

        /// <summary>Location</summary>
        public String Location { get; set; }

        private String _location = String.Empty; // stores the initial value

        /// <summary>InsertedBy</summary>
        public String InsertedBy { get; internal set; }

        private String _insertedBy = String.Empty; // stores the initial value

        /// <summary>InsertedDateTime</summary>
        public Nullable<DateTime> InsertedDateTime { get; internal set; }

        private Nullable<DateTime> _insertedDateTime = null; // stores the initial value

        /// <summary>LastChangedBy</summary>
        public String LastChangedBy { get; internal set; }

        private String _lastChangedBy = String.Empty; // stores the initial value

        /// <summary>LastChangedDateTime</summary>
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        private Nullable<DateTime> _lastChangedDateTime = null; // stores the initial value

        /// <summary>
        /// Constructor - initializes all properties to the default value.
        /// </summary>
        public CMLOCS() : base()
        {
            // Each property and its snapshot are set together, so a new instance reports no
            // changes until a property is edited.
            LocationID = _locationID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = String.Empty;
            Location = _location = String.Empty;
            InsertedBy = _insertedBy = String.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = String.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            // The default constructor alone passes true. Every other constructor, and Merge,
            // passes false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor - copies all properties from another instance of this model into this instance.
        /// </summary>
        /// <param name="cmlocs">The instance to copy</param>
        /// <param name="clearPrimaryKey">True to reset the primary key of this instance, false to trigger an update instead of an insert.</param>
        public CMLOCS(CMLOCS cmlocs, bool clearPrimaryKey=true) : this()
        {
            if (cmlocs != null)
            {
                if (!clearPrimaryKey)
                {
                    // Keeping the key makes the copy exist in the database, so its Save runs an
                    // UPDATE against the same row. That update uses the copied LastChangedDateTime
                    // for the concurrency check.
                    LocationID = _locationID = cmlocs.LocationID;
                }
                // The snapshot fields are set too, so the copy starts with no pending changes.
                DateCreated = _dateCreated = cmlocs.DateCreated;
                CreatedBy = _createdBy = cmlocs.CreatedBy;
                Location = _location = cmlocs.Location;
                InsertedBy = _insertedBy = cmlocs.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmlocs.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmlocs.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmlocs.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Query constructor - Initializes all properties from the values in the reader.
        /// </summary>
        /// <param name="rs">A SqlDataReader containing the values for this instance.</param>
        internal CMLOCS(SqlDataReader rs) : this()
        {
            Init(rs);

            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Ordinals follow the column order of BASE_QUERY, so the two must change together.
            // Columns 1 to 4 and 6 are read with GetString, which throws on a database NULL. Only
            // columns 5 and 7 are read as nullable.
            LocationID = _locationID = rs.GetInt32(0);
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
        }

        /// <summary>Merges a destination model instance that was changed to the original model instance.</summary>
        /// <param name="cmlocs">The destination model instance</param>
        public void Merge(CMLOCS cmlocs)
        {
            // LocationID and the snapshot fields are not copied. Merged values therefore count as
            // changes on the next Save of this instance. A null argument changes nothing except
            // AddOnInit.
            if (cmlocs != null)
            {
                DateCreated = cmlocs.DateCreated;
                CreatedBy = cmlocs.CreatedBy;
                Location = cmlocs.Location;
                InsertedBy = cmlocs.InsertedBy;
                InsertedDateTime = cmlocs.InsertedDateTime;
                LastChangedBy = cmlocs.LastChangedBy;
                LastChangedDateTime = cmlocs.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        /// <summary>True if this model record exists in the Database</summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Zero marks a record not yet inserted. It is the default, and Delete resets to
                // it, so Save treats either as an insert.
                return LocationID != 0;
            }
        }

        /// <summary>True if this save operation will be considered an insert</summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>A string that uniquely identifies this model, used for the default friendly name used in emails.</summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return LocationID.ToString();
            }
        }

        /// <summary>A friendly name that idenfies this model, used for the default friendly identity used in emails.</summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #region Save

        /// <summary>
        /// For internal use only.  Updates inserts if not ExistsInDatabase, updates based on changes otherwise.  Will throw an exception when dirty.
        /// </summary>
        /// <param name="skipValidation">If true, skips all validation.</param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // This stays null until one of the branches creates it. The catch below creates it
            // when an exception is thrown before that.
            OperationResponseList responseList = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        
                        PreSave(responseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();

                            responseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!responseList.IsError)
                        {
                            bool first = true;
                            bool updated = false;

                            cmd.CommandText = "UPDATE [dbo].[CMLOCS] SET ";

                            // Change detection compares each live property with the snapshot taken
                            // at load time. Only DateCreated, CreatedBy and Location can ever be
                            // written. Edits to the other properties are never sent.
                            if (DateCreated != _dateCreated)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                                updated = true;
                                first = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                updated = true;
                                first = false;
                            }
                            if (Location != _location)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Location]=@Location";
                                SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, Location));
                                updated = true;
                                first = false;
                            }

                            // LocationID is always the first key condition. The concurrency
                            // condition is appended right after it, and both follow the SET list
                            // built above.
                            cmd.CommandText += " WHERE [LocationID]=@LocationID ";
                            SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);
                            // The WHERE clause carries the LastChangedDateTime read at load time.
                            // If another writer changed the row meanwhile, the stored value
                            // differs and no row matches. An unsaved value is matched with IS
                            // NULL, because "= NULL" never matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing differs from the snapshot, no statement is sent and no
                            // Refresh happens, yet PostSave still runs.
                            if (updated)
                            {
                                // The 1 is passed along with the command, which can match at most
                                // one row through LocationID plus LastChangedDateTime. When no row
                                // matched because the record changed meanwhile, that outcome comes
                                // back through the response, not as an exception.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                responseList.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    // Refresh reloads the row and resets the snapshot fields.
                                    // Later saves then compare against the stored values and carry
                                    // the new LastChangedDateTime for the concurrency check.
                                    Refresh();
                                }
                            }

                            PostSave(responseList, skipValidation);
                        }
                    }
                    else
                    {
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responseList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            
                            responseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!responseList.IsError)
                        {
                            // Only the three writable columns are inserted. InsertedBy,
                            // InsertedDateTime and the LastChanged columns are filled by the
                            // database, and Refresh reads them back.
                            cmd.CommandText = "INSERT INTO [dbo].[CMLOCS] " +
                                "([DateCreated],[CreatedBy],[Location]) " +
                                "VALUES " +
                                "(@DateCreated,@CreatedBy,@Location)";
                            SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, Location));

                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            responseList.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // The identity must be assigned before Refresh, because Refresh
                                // looks the row up by LocationID.
                                LocationID = response.Identity;

                                Refresh();
                            }

                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and recorded on the response list instead of rethrown, so
                // callers must inspect the returned list.
                LOG.Error(ex);

                if (responseList == null)
                    responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responseList.AddResult("Save", ex);
            }

            return responseList;
        }

        #endregion

        #region Refresh, Get, GetAll & ExistsById

        /// <summary>
        /// Reloads this instance with the values in the database, only meant for immediate refresh.
        /// Useful for getting columns assigned values from computed columns or default values and getting LastChangedDateTime.
        /// </summary>
        /// <returns>Returns false if no matching record is found in the database.</returns>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [LocationID]=@LocationID";
                    SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            //Init instance from values from the database
                            Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);

                // A database error reports false, the same as a missing row, and leaves the
                // instance unchanged.
                found = false;
            }

            return found;
        }

        /// <summary>
        /// Gets a model instance that matches the supplied ID.
        /// </summary>
        /// <param name="LocationID">The id.</param>
        /// <returns>Null if not found.</returns>
        public new static CMLOCS Get(int LocationID)
        {
            CMLOCS ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [LocationID]=@LocationID";
                    SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            //Construct model instance with values from the database
                            ret = new CMLOCS(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A database error returns null, the same as when no record is found.
                LOG.Error(ex);

                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Gets a list of CMLOCS filter by a list of LocationID. 
        /// </summary>
        /// <param name="LocationID">List of LocationID</param>
        /// <returns>Empty list if none found.</returns>
        public new static List<CMLOCS> Get(List<int> LocationID)
        {
            List<CMLOCS> ret = new List<CMLOCS>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // The IN clause is built from the list with one parameter per id. Matching
                    // rows come back in database order, not list order, and ids with no row are
                    // skipped.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[LocationID]", LocationID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                        while (rs.Read())
                            ret.Add(new CMLOCS(rs));
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);

                // On error any partly read rows are dropped, so callers get an empty list
                // indistinguishable from "none found".
                ret = new List<CMLOCS>();
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// To be used by the DAL.  Discards any changes to this model and resets it from the cache.
        /// </summary>
        public void ResetFromCached()
        {
            // Copy cached memory back to live memory
            LocationID = _locationID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            Location = _location;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this record from the database.
        /// </summary>
        /// <param name="skipValidation">If true, skips all validation.</param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response list is created before the try, so an exception can always be recorded
            // on it.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();

                        responseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!responseList.IsError)
                    {
                        // No LastChangedDateTime condition applies here, so a delete removes the
                        // row even if it changed after loading.
                        cmd.CommandText = "DELETE FROM [dbo].[CMLOCS] WHERE [LocationID]=@LocationID";
                        SqlHelper.AddWithValue(cmd, "@LocationID", LocationID);

                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        responseList.AddResult("Delete", response);

                        // PostDelete runs whether or not the delete succeeded, so it must check
                        // the response itself.
                        PostDelete(responseList);

                        // After a successful delete the key returns to 0, so a later Save inserts
                        // a fresh row. DateCreated, CreatedBy and Location are kept, although
                        // PreSave restamps the first two on that insert.
                        if (!response.IsError)
                        {
                            // Doesn't exist in db anymore
                            LocationID = _locationID = 0;
                            InsertedBy = _insertedBy = String.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = String.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);

                responseList.AddResult("Delete", ex);
            }

            return responseList;
        }

        /// <summary>For debugging purposes.</summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "CMLOCS";
        }

        /// <summary>Checks the pk fields for equality</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Equality uses only the key, so any two unsaved instances, both with key 0, compare
            // equal.
            return obj != null
                && (obj is CMLOCS)
                && ((CMLOCS)obj).LocationID == this.LocationID;
        }

        /// <summary>Uses the hashcode of the pk as the hashcode for this object.</summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            //Using the hashcode of the pk.
            return LocationID.GetHashCode();
        }

        /// <summary>
        /// Is called by the Save method after validation, before the save query.
        /// Can perform additional validation logic during saves. Be sure to check the type of operation before executing.
        /// </summary>
        /// <param name="operationResponseList">New logic will be added to this object if needed</param>
        /// <param name="skipValidation">If true we are skipping the built in validation (if any).</param>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Called from Save, before the save executes

            if (!ExistsInDatabase)
            {
                // On insert this overwrites any caller-set CreatedBy and DateCreated. Save calls
                // PreSave before validation, so validators see the stamped values.
                CreatedBy = DbLogon.Username;
                DateCreated = Date.Now;
            }
        }
    }
}
