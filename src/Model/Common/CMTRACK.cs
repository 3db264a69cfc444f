/*
 * Maps one row of the CMTRACK table to an object and reads, inserts, updates and deletes that row
 * through parameterized SqlCommands. Each column has a public property and a private cached field.
 * Constructors and Init set both, and Save compares the two so that an UPDATE sets only the
 * changed columns, guarded by TrackID and the row's LastChangedDateTime. Init reads columns by
 * position, so BASE_QUERY's column order must match its indices; Refresh and both Get overloads
 * are BASE_QUERY plus a WHERE clause. A nonzero TrackID marks a stored row: Save inserts when it
 * is zero, then stores the new identity and reloads the row, and a successful Delete sets it back
 * to zero. Save, Delete, Refresh and both Get overloads catch and log any exception, returning a
 * response entry, false, null or an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

/**********************************************************
 *
 * DataModel from AUTO CREATE
 *
 * Created : 6/27/2025 9:20:01 PM
 *
 * For: Zenlavo Model
 *
 *  WHENEVER YOU EDIT THE MODEL, ALWAYS ENSURE YOU ALSO UPDATE BASE QUERY!!!!
 *
 **********************************************************/

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Equality and hash code depend only on TrackID, so two instances count as the same record
    /// whatever their other values are.
    /// </summary>
    public class CMTRACK : AbstractModel
    {
        //
        // Private fields.
        //
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(CMTRACK).FullName);


        /// <summary>
        /// Cached copies of the values last loaded, copied or saved. Save treats a property as
        /// changed only when it differs from its field here, and ResetFromCached restores the
        /// properties from these fields.
        /// </summary>
        private int _trackID = 0;
        private Date _date = null;
        private Time _time = null;
        private string _userName = "";
        /// <summary>
        /// Holds the column read with GetByte, so its range is 0 to 255.
        /// </summary>
        private byte _relatedTable = 0;
        private int _relatedTableID = 0;
        /// <summary>
        /// Stored in the database as a byte; Init converts it to bool with false as the fallback.
        /// </summary>
        private bool _actionType = false;
        private string _description = "";
        private string _oldValue = "";
        private string _newValue = "";
        private string _insertedBy = "";
        /// <summary>
        /// The audit date-times are nullable because they are read through GetNullableDate.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = "";
        private DateTime? _lastChangedDateTime = null;

        //
        // Constants
        //
        public static readonly String TABLE = "CMTRACK";
        /// <summary>
        /// Column names as bare strings, matching the bracketed names used in BASE_QUERY and in the
        /// SQL that Save builds.
        /// </summary>
        public static readonly String CN_TrackID = "TrackID";
        public static readonly String CN_Date = "Date";
        public static readonly String CN_Time = "Time";
        public static readonly String CN_UserName = "UserName";
        public static readonly String CN_RelatedTable = "RelatedTable";
        public static readonly String CN_RelatedTableID = "RelatedTableID";
        public static readonly String CN_ActionType = "ActionType";
        public static readonly String CN_Description = "Description";
        public static readonly String CN_OldValue = "OldValue";
        public static readonly String CN_NewValue = "NewValue";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int DATE_SIZE = 8;
        public static readonly int TIME_SIZE = 8;
        /// <summary>
        /// Lengths given to the VarChar parameters that Save creates for UserName, Description,
        /// OldValue and NewValue.
        /// </summary>
        public static readonly int USERNAME_SIZE = 100;
        public static readonly int DESCRIPTION_SIZE = 100;
        public static readonly int OLDVALUE_SIZE = 100;
        public static readonly int NEWVALUE_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //
        // Base Query -- Pull Common code into Here
        //  THE ORDER HERE MUST CORRESPOND WITH THE INDICES USED BELOW IN INITIALIZE!!!!
        //  WATCH OUT FOR SQL KEYWORDS IN THE TABLE AND COLUMN NAMES
        //  IF YOU SEE [COLUMNNAME] AROUND A COLUMN IN A QUERY, THAT MEANS IT IS A SQL KEYWORD
        //  WHEN AUTO-GENERATING THE CLASS, IT DOES NOT CHECK FOR THOSE BECAUSE THE TEMPLATE DOES NOT KNOW WITH THE QUERY WILL BE
        //
        internal static string BASE_QUERY = "SELECT " +
                                            "[CMTRACK].[TrackID]," +
                                            "[CMTRACK].[Date]," +
                                            "[CMTRACK].[Time]," +
                                            "[CMTRACK].[UserName]," +
                                            "[CMTRACK].[RelatedTable]," +
                                            "[CMTRACK].[RelatedTableID]," +
                                            "[CMTRACK].[ActionType]," +
                                            "[CMTRACK].[Description]," +
                                            "[CMTRACK].[OldValue]," +
                                            "[CMTRACK].[NewValue]," +
                                            "[CMTRACK].[InsertedBy]," +
                                            "[CMTRACK].[InsertedDateTime]," +
                                            "[CMTRACK].[LastChangedBy]," +
                                            "[CMTRACK].[LastChangedDateTime] " +
                                            "FROM [dbo].[CMTRACK] WITH(NOLOCK) ";


        //
        // Constructors.
        //
        public CMTRACK()
        {
            // Each property and its cached field start with the same default, so a new instance
            // has no pending changes. Its TrackID of 0 sends Save down the insert path.
            TrackID = _trackID = 0;
            Date = _date = null;
            Time = _time = null;
            _userName = "";
            UserName = "";
            RelatedTable = _relatedTable = 0;
            RelatedTableID = _relatedTableID = 0;
            ActionType = _actionType = false;
            _description = "";
            Description = "";
            _oldValue = "";
            OldValue = "";
            _newValue = "";
            NewValue = "";
            _insertedBy = "";
            InsertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            _lastChangedBy = "";
            LastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Runs after every default is set. The copy and reader constructors call this
            // constructor first and then call AddOnInit again with false.
            AddOnInit(true);
        }

        /**
         * Copy Constructor
         */
        public CMTRACK(CMTRACK cmtrack, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves a plain default instance, and only the AddOnInit(true) call
            // from the default constructor runs.
            if (cmtrack != null)
            {
                // With the default clearPrimaryKey of true, TrackID stays 0, so saving the copy
                // inserts a new row. Passing false keeps the key, so saving the copy updates the
                // source's row.
                if (!clearPrimaryKey)
                {
                    TrackID = _trackID = cmtrack.TrackID;
                }
                // Cached fields are taken from the source's current property values, not from its
                // cached ones. Edits the source had not saved therefore become the copy's baseline
                // and are not seen as changes.
                Date = _date = cmtrack.Date;
                Time = _time = cmtrack.Time;
                UserName = _userName = cmtrack.UserName;
                RelatedTable = _relatedTable = cmtrack.RelatedTable;
                RelatedTableID = _relatedTableID = cmtrack.RelatedTableID;
                ActionType = _actionType = cmtrack.ActionType;
                Description = _description = cmtrack.Description;
                OldValue = _oldValue = cmtrack.OldValue;
                NewValue = _newValue = cmtrack.NewValue;
                InsertedBy = _insertedBy = cmtrack.InsertedBy;
                InsertedDateTime = _insertedDateTime = cmtrack.InsertedDateTime;
                LastChangedBy = _lastChangedBy = cmtrack.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = cmtrack.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /**
         * From Database Result Set
         */
        internal CMTRACK(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }


        /**
         * Initializes the class from a database result set.
         *
         * THE ORDER OF THE INDICES IN THE BASE QUERY MUST CORRESPOND WITH THIS!!!!
         */
        void Init(SqlDataReader rs)
        {
            // Reads positions 0 to 13 in BASE_QUERY's column order. Each value goes into both the
            // property and its cached field, which clears any pending changes.
            TrackID = _trackID = rs.GetInt32(0); // TrackID primaryKeyIdentity(True)
            // Date and Time are read as strings and parsed into the model's Date and Time types.
            Date = _date = Date.DateFromString(rs.GetString(1)); // Date 
            Time = _time = Time.TimeOrNullFromDatabase(rs.GetString(2),false); // Time 
            // GetString, GetInt32 and GetByte need non-NULL column values; only the two audit
            // date-times go through the nullable helper.
            UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(3)); // UserName 
            RelatedTable = _relatedTable = rs.GetByte(4); // RelatedTable 
            RelatedTableID = _relatedTableID = rs.GetInt32(5); // RelatedTableID 
            // The column is a byte; ConvertType turns it into a bool and falls back to false.
            ActionType = _actionType = Utilities.ConvertType<bool>(rs.GetByte(6), false); // ActionType 
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(7)); // Description 
            OldValue = _oldValue = Utilities.EvalStringIgnoreTab(rs.GetString(8)); // OldValue 
            NewValue = _newValue = Utilities.EvalStringIgnoreTab(rs.GetString(9)); // NewValue 
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10)); // InsertedBy 
            // A NULL LastChangedDateTime read here later makes Save's update match the row with IS
            // NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,11); // InsertedDateTime 
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12)); // LastChangedBy 
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,13); // LastChangedDateTime 
        }


        /**
         * COnvenience merge from Properties of another instance
         */
        public void Merge(CMTRACK cmtrack)
        {
            // Copies every property except TrackID and leaves the cached fields alone, so merged
            // values that differ from them are written by the next Save on this record. The audit
            // properties are copied too, but Save never writes them.
            if (cmtrack != null)
            {
                Date = cmtrack.Date;
                Time = cmtrack.Time;
                UserName = cmtrack.UserName;
                RelatedTable = cmtrack.RelatedTable;
                RelatedTableID = cmtrack.RelatedTableID;
                ActionType = cmtrack.ActionType;
                Description = cmtrack.Description;
                OldValue = cmtrack.OldValue;
                NewValue = cmtrack.NewValue;
                InsertedBy = cmtrack.InsertedBy;
                InsertedDateTime = cmtrack.InsertedDateTime;
                LastChangedBy = cmtrack.LastChangedBy;
                LastChangedDateTime = cmtrack.LastChangedDateTime;
            }
            // Runs whether or not the source was null.
            AddOnInit(false);
        }


        //
        // Identity properties.
        public int TrackID { get; internal set; }
        /// <summary>
        /// Public values that callers edit; Save compares each one against its cached field to
        /// decide what to write.
        /// </summary>
        public Model.Types.Date Date { get; set; }
        public Model.Types.Time Time { get; set; }
        public string UserName { get; set; }
        public byte RelatedTable { get; set; }
        public int RelatedTableID { get; set; }
        public bool ActionType { get; set; }
        public string Description { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        /// <summary>
        /// The audit properties are set only by database reads, copy, merge and Delete. Save never
        /// inserts or updates them and picks up their stored values through Refresh.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }


        /**
         * True if this object is representative of a database record
         */
        public override bool ExistsInDatabase
        {
            // TrackID is zero after the constructors, after a copy that clears the key and after a
            // successful Delete, and a zero TrackID makes Save insert rather than update.
            get { return (TrackID != 0); }
        }


        /**
         * Same as !ExistsInDatabase as an Explicit Property
         */
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }


        /**
         * Implements the Abstract Base Model's DefaultFriendlyIdentity method.
         */
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved instance reports "0".
                return TrackID.ToString();
            }
        }


        /**
         * Implements the Abstract Base Model's DefaultFriendlyName method.
         */
        public override string DefaultFriendlyName
        {
            // Returns the table name.
            get { return TABLE; }
        }


        /**
         * Override for saving the model
         *
         * @return a list of responses from the operation, including the operation and any validation (See class OperationResponseList)
         */
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // If an exception occurs before result is assigned, result is still null here and the
            // catch block creates it before recording the failure.
            OperationResponseList result = null;
            try
            {
                IDataValidator validator = null;
                // The command is disposed when the block ends, on both paths and also when an
                // exception is thrown.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // Update
                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so anything it changes is both validated
                        // and saved. Validation is skipped when skipValidation is true.
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // A validation error skips both the UPDATE and PostSave; result still
                        // carries the validation outcome.
                        if (!result.IsError)
                        {
                            // No Validation errors
                            bool first = true;
                            // first decides whether a comma goes before the next assignment, and
                            // needSave records whether any column changed. Example: if only
                            // UserName and NewValue differ, the text becomes UPDATE
                            // [dbo].[CMTRACK] SET [UserName]=@UserName,[NewValue]=@NewValue,
                            // followed by the WHERE clause.
                            bool needSave = false;
                            cmd.CommandText = "UPDATE [dbo].[CMTRACK] SET ";
                            if (Date != _date)
                            {
                                cmd.CommandText += (first ? "" : ",")
                                                  + "[Date]=@Date";
                                SqlHelper.AddWithValue(cmd, "@Date", Date);
                                needSave = true;
                                first = false;
                            }
                            // The cast to object makes this a reference comparison, so a different
                            // Time instance holding the same value still counts as changed and is
                            // written.
                            if ((object)Time != (object)_time)
                            {
                                cmd.CommandText += (first ? "" : ",")
                                                  + "[Time]=@Time";
                                SqlHelper.AddWithValue(cmd, "@Time", Time);
                                needSave = true;
                                first = false;
                            }
                            if (UserName != _userName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UserName]=@UserName";
                                // Strings pass through EvalSqlString and are sent as VarChar of
                                // the size set in the constants above.
                                SqlHelper.AddWithValue(cmd, "@UserName", System.Data.SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                                needSave = true;
                                first = false;
                            }
                            if (RelatedTable != _relatedTable)
                            {
                                cmd.CommandText += (first ? "" : ",")
                                                  + "[RelatedTable]=@RelatedTable";
                                SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
                                needSave = true;
                                first = false;
                            }
                            if (RelatedTableID != _relatedTableID)
                            {
                                cmd.CommandText += (first ? "" : ",")
                                                  + "[RelatedTableID]=@RelatedTableID";
                                SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
                                needSave = true;
                                first = false;
                            }
                            if (ActionType != _actionType)
                            {
                                cmd.CommandText += (first ? "" : ",")
                                                  + "[ActionType]=@ActionType";
                                SqlHelper.AddWithValue(cmd, "@ActionType", ActionType);
                                needSave = true;
                                first = false;
                            }
                            if (Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                needSave = true;
                                first = false;
                            }
                            if (OldValue != _oldValue)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[OldValue]=@OldValue";
                                SqlHelper.AddWithValue(cmd, "@OldValue", System.Data.SqlDbType.VarChar, OLDVALUE_SIZE, EvalSqlString(false, true, OldValue));
                                needSave = true;
                                first = false;
                            }
                            if (NewValue != _newValue)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[NewValue]=@NewValue";
                                SqlHelper.AddWithValue(cmd, "@NewValue", System.Data.SqlDbType.VarChar, NEWVALUE_SIZE, EvalSqlString(false, true, NewValue));
                                needSave = true;
                                first = false;
                            }

                            // WHERE
                            cmd.CommandText += " WHERE [TrackID]=@TrackID ";
                            // The WHERE clause and its parameter are added even when nothing
                            // changed, but in that case the statement is never run.
                            SqlHelper.AddWithValue(cmd, "@TrackID", TrackID);
                            // 
                            if (LastChangedDateTime == null)
                            {
                                // NULL never equals anything under =, so a row whose
                                // LastChangedDateTime is still NULL has to be matched with IS
                                // NULL.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The row must still carry the value loaded with this instance. If
                                // another save has changed it since then, the WHERE matches no row
                                // and the UPDATE changes nothing.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime) LastChangedDateTime);
                            }


                            // With no changed column the SET list would be empty and the SQL
                            // invalid, so nothing is executed and no Save entry is added to
                            // result.
                            if (needSave)
                            {
                                // On success Refresh reloads the row. That resets the cached
                                // fields, so the saved values no longer count as changes, and it
                                // picks up the stored LastChangedDateTime for the next update's
                                // check.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                result.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Success
                                    Refresh();
                                }
                            }
                            else
                            {
                                // Nothing to Save
                            }
                            // Runs whenever validation passed, whether the update succeeded,
                            // failed or was not needed.
                            PostSave(result, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert
                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(result, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!result.IsError)
                        {
                            //
                            cmd.CommandText = "INSERT INTO [dbo].[CMTRACK] ([Date],[Time],[UserName],[RelatedTable],[RelatedTableID],[ActionType],[Description],[OldValue],[NewValue]) VALUES (@Date,@Time,@UserName,@RelatedTable,@RelatedTableID,@ActionType,@Description,@OldValue,@NewValue)";
                            // The INSERT sends only nine columns. TrackID comes from the returned
                            // identity, and the audit columns are not sent; Refresh reads them
                            // back afterwards.
                            SqlHelper.AddWithValue(cmd, "@Date", Date);
                            SqlHelper.AddWithValue(cmd, "@Time", Time);
                            SqlHelper.AddWithValue(cmd, "@UserName", System.Data.SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, true, UserName));
                            SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
                            SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
                            SqlHelper.AddWithValue(cmd, "@ActionType", ActionType);
                            SqlHelper.AddWithValue(cmd, "@Description", System.Data.SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@OldValue", System.Data.SqlDbType.VarChar, OLDVALUE_SIZE, EvalSqlString(false, true, OldValue));
                            SqlHelper.AddWithValue(cmd, "@NewValue", System.Data.SqlDbType.VarChar, NEWVALUE_SIZE, EvalSqlString(false, true, NewValue));

                            // Execute
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            result.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // Setting TrackID before Refresh is what lets Refresh find the new
                                // row. If the insert failed, TrackID stays 0 and the next Save
                                // attempts an insert again.
                                TrackID = response.Identity;
                                Refresh();
                            }
                            // PostSave : : Do all things that happen after the save event
                            PostSave(result, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                if (result == null)
                {
                    // ExistsInDatabase is read at this point, so an insert that stored its
                    // identity before throwing is recorded as an Update.
                    result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                result.AddResult("Save", e);
            }
            return result;
        }

        /**
         * Refresh the Data from the Database
         */
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = CMTRACK.BASE_QUERY
                                      + "WHERE [TrackID]=@TrackID";
                    SqlHelper.AddWithValue(cmd, "@TrackID", TrackID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites both properties and cached fields, discarding any
                            // unsaved edits. When no row matches, the instance is left unchanged
                            // and false is returned.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = false;
            }
            return result;
        }


        /**
         * Retrieve this object from the database by its primary key
         */
        public static CMTRACK Get(int TrackID)
        {
            // Returns null both when no row has this key and when the query throws, so the return
            // value alone does not tell the two cases apart.
            CMTRACK item = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = CMTRACK.BASE_QUERY
                                      + "WHERE [TrackID]=@TrackID";
                    SqlHelper.AddWithValue(cmd, "@TrackID", TrackID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            item = new CMTRACK(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                item = null;
            }
            return item;
        }


        /**
         * Retrieves objects from the database by an array of Primary Keys
         */
        public static List<CMTRACK> Get(List<int> TrackID)
        {
            List<CMTRACK> list = new List<CMTRACK>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = CMTRACK.BASE_QUERY
                                      + "WHERE ";
                    // Builds the condition on [TrackID] from the list, with parameters named from
                    // the @Param prefix, directly after the WHERE.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[TrackID]", TrackID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // The query has no ORDER BY, so rows come back in whatever order the
                            // server returns them. Keys with no matching row are simply absent
                            // from the list.
                            list.Add(new CMTRACK(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An error discards any rows already read and returns an empty list rather than
                // null.
                list = new List<CMTRACK>();
            }
            return list;
        }


        //
        // Resets all the properties to the cached values
        //
        public void ResetFromCached()
        {
            // Undoes every edit made since the last load, copy or save, including edits to TrackID
            // and the audit properties.
            TrackID = _trackID;
            Date = _date;
            Time = _time;
            UserName = _userName;
            RelatedTable = _relatedTable;
            RelatedTableID = _relatedTableID;
            ActionType = _actionType;
            Description = _description;
            OldValue = _oldValue;
            NewValue = _newValue;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }



        /**
         * Override for Deleting the model from the database
         * Model MUST EXSIST IN DATABASE for this to work
         *
         * If (ExistsInDatabase == FALSE) then False is Guaranteed
         * else TRUE or FALSE depending on if the object is no longer found in database after deletion.
         */
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created before the try so the catch can always add to it.
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // No PreDelete Here
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    // A validation error returns the result without running the DELETE or
                    // PostDelete.
                    if (!result.IsError)
                    {
                        // No Validation errors
                        //
                        cmd.CommandText = "DELETE FROM [dbo].[CMTRACK] WHERE [TrackID]=@TrackID";
                        SqlHelper.AddWithValue(cmd, "@TrackID", TrackID);
                        // Execute
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        result.AddResult("Delete", response);
                        // PostDelete runs before the outcome is checked, so it sees failed deletes
                        // as well as successful ones.
                        PostDelete(result);
                        if (!response.IsError)
                        {
                            // Success
                            TrackID = _trackID = 0;

                            // Only the key and the audit values are cleared. The other properties
                            // keep their values, so a later Save inserts them as a new row.
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // After an exception the key and the cached values are left as they were.
                result.AddResult("Delete", e);
            }
            return result;
        }

        /// <summary>
        /// Returns only the table name, never any of the row's values.
        /// </summary>
        public override string ToString()
        {
            //Example: customize in subClass to give a more familiar name like CUSTOMER instead of TABLE
            //
            return TABLE;
        }


        public override bool Equals(object obj)
        {
            // Compares only TrackID. Two unsaved instances (both 0) are therefore equal, and a
            // record loaded twice compares equal even if one copy was edited.
            return obj != null && obj is CMTRACK && ((CMTRACK) obj).TrackID == TrackID;
        }

        public override int GetHashCode()
        {
            // Hashes TrackID alone, matching Equals. Save on insert and a successful Delete both
            // change TrackID, which changes the hash of an instance already held in a hash-based
            // collection.
            return TrackID.GetHashCode();
        }
    }
}
