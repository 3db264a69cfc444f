/*
 * Maps one row of the CMREGION table to an object that can be loaded, inserted, updated, reloaded
 * and deleted through SqlCommand objects taken from DbLogon. Each column is kept twice: in a
 * public property the caller edits, and in a private field that holds the value last read from or
 * written to the database. Init fills both copies from a reader whose column order is fixed by
 * BASE_QUERY. Save compares the two copies so an update writes only changed columns, guards the
 * update with the stored LastChangedDateTime, then calls Refresh so both copies match the row
 * again. A RegionID of 0 marks an object not yet stored, and that single test chooses between
 * insert and update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    public class CMREGION : AbstractModel
    {
        #region Member Variables

        /// <summary>
        /// These private fields hold the last loaded or saved values. Save compares each editable
        /// property against its field to decide which columns go into the UPDATE, and
        /// ResetFromCached copies them back to undo edits.
        /// </summary>
        private int _regionID;
        private Date _dateCreated;
        private string _createdBy;
        private string _regionName;
        private string _zipCodes;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        public CMREGION() : base()
        {
            // Every property and its cached field start out equal, so a new object reports no
            // pending changes. RegionID 0 makes ExistsInDatabase false, which sends the first Save
            // down the insert path.
            RegionID = _regionID = 0;
            DateCreated = _dateCreated = null;
            CreatedBy = _createdBy = "";
            RegionName = _regionName = "";
            ZipCodes = _zipCodes = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, RegionID stays 0, so saving the copy inserts a
        /// new row rather than updating the source row. Passing false keeps the source id, so the
        /// copy updates that same row. A null source leaves the defaults set by this().
        /// </summary>
        public CMREGION(CMREGION cmregion, bool clearPrimaryKey = true) : this()
        {
            if (cmregion != null)
            {
                if(!clearPrimaryKey)
                {
                    RegionID = _regionID = cmregion.RegionID;
                }
                // The cached fields are set too, so the copy starts with no pending changes
                // relative to the source's current property values.
                DateCreated = _dateCreated = cmregion.DateCreated;
                CreatedBy = _createdBy = cmregion.CreatedBy;
                RegionName = _regionName = cmregion.RegionName;
                ZipCodes = _zipCodes = cmregion.ZipCodes;
                InsertedBy = _insertedBy = cmregion.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmregion.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmregion.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmregion.LastChangedDateTime;

                AddOnInit(false);
            }
        }
        /// <summary>
        /// Expects the reader to be positioned on a row of BASE_QUERY. Refresh and both Get
        /// overloads call Read before using this constructor.
        /// </summary>
        internal CMREGION(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }


        /// <summary>
        /// Column indexes 0 to 8 follow the SELECT list in BASE_QUERY, so reordering that query
        /// without changing these indexes would load values into the wrong properties. Setting both
        /// the property and its cached field is what clears pending changes after a Refresh.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            RegionID = _regionID = rs.GetInt32(0);
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            CreatedBy = _createdBy = rs.GetString(2).EvalStringIgnoreTab();
            RegionName = _regionName = rs.GetString(3).EvalStringIgnoreTab();
            ZipCodes = _zipCodes = rs.GetString(4).EvalStringIgnoreTab();
            InsertedBy = _insertedBy = rs.GetString(5).EvalStringIgnoreTab();
            // The two audit timestamps may be null in the row, which is why they use
            // GetNullableDate and nullable DateTime fields.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(6);
            LastChangedBy = _lastChangedBy = rs.GetString(7).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(8);
        }

        #endregion

        #region Merge
        /// <summary>
        /// Copies values into the properties only, not into the cached fields, so the next Save
        /// writes every merged editable column that differs from what was last loaded. RegionID is
        /// left unchanged, so the merge applies to this object's own row.
        /// </summary>
        public void Merge(CMREGION cmregion)
        {
            if (cmregion != null)
            {
                DateCreated = cmregion.DateCreated;
                CreatedBy = cmregion.CreatedBy;
                RegionName = cmregion.RegionName;
                ZipCodes = cmregion.ZipCodes;
                InsertedBy = cmregion.InsertedBy;
                InsertedDateTime = cmregion.InsertedDateTime;
                LastChangedBy = cmregion.LastChangedBy;
                LastChangedDateTime = cmregion.LastChangedDateTime;
            }

            // Runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// RegionID and the audit columns have internal setters. Save never writes the audit
        /// columns; their values come only from the database through Init.
        /// </summary>
        public int RegionID { get; internal set; }
        public Date DateCreated { get; set; }
        public string CreatedBy { get; set; }
        public string RegionName { get; set; }
        public string ZipCodes { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        // convenience properties to check state of the object

        public override bool ExistsInDatabase
        {
            // An id of 0 is treated as never stored. A successful insert assigns the identity
            // value, and a successful Delete sets it back to 0.
            get { return RegionID != 0; }
        }
        // determine if this an insert or update operation
        // should be used in one place to determine if insert or update, default is to call ExistsInDatabase, but object
        // can override this property if needed

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        #endregion

        #region Default Friendly Name
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns the id as text, so every unsaved object yields "0".
                return RegionID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Returns a response list in every case. Validation errors, SQL errors and exceptions are
        /// recorded in it and are not thrown to the caller. PreSave runs before validation, so
        /// values it sets are seen by the validator.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponse = null;
            IDataValidator dataValidator = null;

            try
            {
                // The using block disposes the command whether or not the statement runs.
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(operationResponse, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!operationResponse.IsError)
                        {
                            // first decides whether a comma goes before each SET item. For
                            // example, if only RegionName changed, the statement becomes UPDATE
                            // [dbo].[CMREGION] SET [RegionName]=@RegionName WHERE
                            // [RegionID]=@RegionID AND [LastChangedDateTime]=@LastChangedDateTime.
                            Boolean first = true;
                            Boolean somethingChanged = false;

                            command.CommandText = "UPDATE [dbo].[CMREGION] SET ";
                            if (DateCreated != _dateCreated)
                            {
                                command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
                                command.AddWithValue("@DateCreated", DateCreated);
                                somethingChanged = true;
                                first = false;
                            }
                            if (CreatedBy != _createdBy)
                            {
                                command.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                // The varchar lengths 100, 50 and 5000 match CREATEDBY_SIZE,
                                // REGIONNAME_SIZE and ZIPCODES_SIZE below.
                                command.AddWithValue("@CreatedBy", SqlDbType.VarChar, 100, EvalSqlString(false, true, CreatedBy));
                                somethingChanged = true;
                                first = false;
                            }
                            if (RegionName != _regionName)
                            {
                                command.CommandText += (first ? "" : ",") + "[RegionName]=@RegionName";
                                command.AddWithValue("@RegionName", SqlDbType.VarChar, 50, EvalSqlString(false, true, RegionName));
                                somethingChanged = true;
                                first = false;
                            }
                            if (ZipCodes != _zipCodes)
                            {
                                command.CommandText += (first ? "" : ",") + "[ZipCodes]=@ZipCodes";
                                command.AddWithValue("@ZipCodes", SqlDbType.VarChar, 5000, EvalSqlString(false, true, ZipCodes));
                                somethingChanged = true;
                                first = false;
                            }
                            command.CommandText += " WHERE [RegionID]=@RegionID ";
                            command.AddWithValue("@RegionID", RegionID);
                            // The timestamp read at load time is part of the WHERE clause. If the
                            // row's LastChangedDateTime has changed since this object was loaded,
                            // the UPDATE matches no row. SQL equality never matches NULL, so a
                            // null timestamp needs IS NULL instead.
                            if (LastChangedDateTime == null)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The cast is valid because the null case was handled in the
                                // branch above.
                                command.AddWithValue("@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // When no editable column differs, no SQL is sent and Refresh is
                            // skipped, but PostSave still runs.
                            if (somethingChanged)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                operationResponse.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Reloading resets the cached fields to the saved values and
                                    // picks up the new LastChangedDateTime for the next update's
                                    // check. Without it, a second Save would rewrite the same
                                    // columns and compare against a stale timestamp.
                                    Refresh();
                                }
                            }

                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationResponse, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponse.IsError)
                        {
                            // Only the four editable columns are inserted. RegionID comes back as
                            // the identity value, and the audit columns are read back by Refresh.
                            command.CommandText = "INSERT INTO [dbo].[CMREGION] ";
                            command.CommandText += "([DateCreated],[CreatedBy],[RegionName],[ZipCodes])";
                            command.CommandText += " VALUES (@DateCreated,@CreatedBy,@RegionName,@ZipCodes)";
                            command.AddWithValue("@DateCreated", DateCreated);
                            command.AddWithValue("@CreatedBy", SqlDbType.VarChar, 100, EvalSqlString(false, true, CreatedBy));
                            command.AddWithValue("@RegionName", SqlDbType.VarChar, 50, EvalSqlString(false, true, RegionName));
                            command.AddWithValue("@ZipCodes", SqlDbType.VarChar, 5000, EvalSqlString(false, true, ZipCodes));

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            operationResponse.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // Assigning the identity before Refresh is required, because
                                // Refresh looks the row up by RegionID.
                                RegionID = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(operationResponse, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                if (operationResponse == null)
                {
                    // Covers an exception thrown before the response list was created, for example
                    // while getting the command. The insert or update choice uses the same
                    // ExistsInDatabase test as above.
                    operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationResponse.AddResult("Save", exc);
            }

            return operationResponse;
        }

        #endregion

        #region Refresh

        /// <summary>
        /// Returns false when no row has this RegionID or when an exception is logged. In both
        /// cases the properties and cached fields keep their previous values.
        /// </summary>
        public override bool Refresh()
        {
            bool rc = false;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY+"WHERE [RegionID]=@RegionID";
                    command.AddWithValue("@RegionID", RegionID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            rc = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                rc = false;
            }

            return rc;
        }

        #endregion

        #region Static Get

        /// <summary>
        /// Returns null both when the id is not found and when the query throws, so the two cases
        /// look the same to the caller.
        /// </summary>
        public static CMREGION Get(int RegionID)
        {
            CMREGION instance = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY+"WHERE [RegionID]=@RegionID";
                    command.AddWithValue("@RegionID", RegionID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            instance = new CMREGION(rs);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                instance = null;
            }

            return instance;
        }
        /// <summary>
        /// Ids with no matching row are left out of the result, so the list can be shorter than the
        /// input. An exception discards any rows already read and returns an empty list.
        /// </summary>
        public static List<CMREGION> Get(List<int> RegionID)
        {
            List<CMREGION> list = new List<CMREGION>();
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY+"WHERE ";
                    // The IN condition is appended after the "WHERE " text set on the line above.
                    command.AddSqlInClause("@Param", "[RegionID]", RegionID, false, false);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new CMREGION(rs));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                list = new List<CMREGION>();
            }

            return list;
        }
        #endregion

        #region ResetFromCached
        /// <summary>
        /// Throws away unsaved edits by restoring every property, including RegionID, to the last
        /// loaded or saved value.
        /// </summary>
        public void ResetFromCached()
        {
            RegionID = _regionID;
            DateCreated = _dateCreated;
            CreatedBy = _createdBy;
            RegionName = _regionName;
            ZipCodes = _zipCodes;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion
        #region Delete

        /// <summary>
        /// Validation failure skips the DELETE. PostDelete runs after the statement whether it
        /// succeeded or failed.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!operationResponse.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[CMREGION] WHERE [RegionID]=@RegionID";
                        command.AddWithValue("@RegionID", RegionID);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        operationResponse.AddResult("Delete", sqlResponse);
                        PostDelete(operationResponse);

                        // After a successful delete, RegionID 0 makes ExistsInDatabase false, so a
                        // later Save inserts the remaining editable values as a new row. The audit
                        // fields are cleared because they described the removed row.
                        if (!sqlResponse.IsError)
                        {
                            RegionID = _regionID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LOG.Error(exc);
                operationResponse.AddResult("Delete", exc);
            }

            return operationResponse;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Yes, this is a stupid implementation, but we
        /// have to be able to override this method.
        /// </summary>
        /// <returns>friendly name of object</returns>
        public override string ToString()
        {
            return "CMREGION";
        }

        /// <summary>
        /// Equality depends only on RegionID, so any two unsaved instances (both id 0) compare
        /// equal. GetHashCode uses the same id to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is CMREGION) && (((CMREGION)obj).RegionID == RegionID);
        }
        public override int GetHashCode()
        {
            return RegionID.GetHashCode();
        }
        #endregion

        #region Pre Save
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Only new objects get the creator and creation date, from the logged-on user and the
            // current date. Updates keep whatever values were loaded.
            if (!this.ExistsInDatabase)
            {
                CreatedBy = DbLogon.Username;
                DateCreated = Date.Now;
            }
        }
        #endregion

        #region Static

        #region Static Member Variables

        private static readonly Logger LOG = LogManager.GetLogger(typeof(CMREGION).FullName);
        #endregion

        #region Constant Variables
        public static readonly string TABLE = "CMREGION";
        public static readonly string CN_RegionID = "RegionID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_RegionName = "RegionName";
        public static readonly string CN_ZipCodes = "ZipCodes";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These lengths define the column sizes. The three varchar sizes are repeated as literals
        /// in Save's parameters.
        /// </summary>
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int REGIONNAME_SIZE = 50;
        public static readonly int ZIPCODES_SIZE = 5000;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        /// <summary>
        /// The trailing space lets callers append "WHERE ..." directly. The order of the SELECT
        /// list is what Init's column indexes depend on.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [CMREGION].[RegionID],[CMREGION].[DateCreated],[CMREGION].[CreatedBy],[CMREGION].[RegionName],[CMREGION].[ZipCodes],[CMREGION].[InsertedBy],[CMREGION].[InsertedDateTime],[CMREGION].[LastChangedBy],[CMREGION].[LastChangedDateTime] FROM [dbo].[CMREGION] WITH(NOLOCK) ";

        #endregion
    }
}
