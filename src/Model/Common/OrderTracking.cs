/*
 * Maps one row of the OrderTracking table to an object that can be loaded, inserted, updated,
 * deleted and looked up; each row links a source record to a destination record by byte codes,
 * table codes and numeric ids. Every column has a public property and a private cached copy.
 * Loading sets both, callers edit the properties, and Save compares the two to build an UPDATE
 * that holds only the changed columns, then calls Refresh to reload both. An object with a blank
 * TrackID is treated as new, so Save inserts it under a key built from the user name, the clock
 * and a random number. The static Get overloads run queries built on BASE_QUERY and create
 * instances through the reader constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model.Types;
using System.ServiceProcess;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Save, Delete, Refresh, IsInsert, ExistsInDatabase, the friendly-name members, AddOnInit,
    /// PreSave and GetNextIdentity override AbstractModel members. PostSave, PostDelete,
    /// GetDataValidator and EvalSqlString are called unqualified without being defined here, so
    /// they come from the base class.
    /// </summary>
    public class OrderTracking : AbstractModel 
    {
        #region Private Fields
        /// <summary>
        /// The logger is named after the class's full type name. Every catch block in this class
        /// logs its exception here and then turns it into a return value instead of rethrowing it.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(OrderTracking).FullName);
        /// <summary>
        /// These fields are cached copies of the column values as last read by Init or set by a
        /// constructor. Save compares each property with its cached copy to decide which columns go
        /// into an UPDATE, and ResetFromCached copies them back. Merge and plain property sets
        /// leave them untouched.
        /// </summary>
        private string _trackID;
        private Date _dateCreated;
        private Time _timeCreated;
        private byte _type;
        private byte _source;
        private byte _sourceTable;
        private int _sourceID;
        private string _sourceDescription;
        private string _sourceMachineName;
        private string _sourceUserName;
        private byte _destination;
        private byte _destinationTable;
        private int _destinationID;
        private string _destinationDescription;
        private string _insertedBy;
        /// <summary>
        /// The audit values are cached as well, so Delete can clear them and ResetFromCached can
        /// restore them. Save never compares them and never writes them.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// This field is held only in memory. It is not a mapped column, Init never sets it and
        /// ResetFromCached does not restore it, so a record loaded from the database reports the
        /// enum's default value here.
        /// </summary>
        private OrderTrackingSourceDescription _sourceDescriptionFlag;

        #endregion

        #region Public Fields
        /// <summary>
        /// This is the table name. DefaultFriendlyName also returns it.
        /// </summary>
        public static readonly string TABLE = "OrderTracking";
        #endregion

        #region Column Names
        /// <summary>
        /// These names match the bracketed column names in the SQL text below. That SQL is written
        /// out literally rather than built from these constants, so renaming a column means
        /// changing both.
        /// </summary>
        public static readonly string CN_TrackID = "TrackID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_Type = "Type";
        public static readonly string CN_Source = "Source";
        public static readonly string CN_SourceTable = "SourceTable";
        public static readonly string CN_SourceID = "SourceID";
        public static readonly string CN_SourceDescription = "SourceDescription";
        public static readonly string CN_SourceMachineName = "SourceMachineName";
        public static readonly string CN_SourceUserName = "SourceUserName";
        public static readonly string CN_Destination = "Destination";
        public static readonly string CN_DestinationTable = "DestinationTable";
        public static readonly string CN_DestinationID = "DestinationID";
        public static readonly string CN_DestinationDescription = "DestinationDescription";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region Field Lengths
        /// <summary>
        /// These are character lengths, passed as the size of the VarChar parameters for the string
        /// columns. Keys built by GetNextIdentity are sent with the 499 size.
        /// </summary>
        public static readonly int TRACKID_SIZE = 499;
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int TIMECREATED_SIZE = 8;
        public static readonly int SOURCEDESCRIPTION_SIZE = 500;
        public static readonly int SOURCEMACHINENAME_SIZE = 500;
        public static readonly int SOURCEUSERNAME_SIZE = 500;
        public static readonly int DESTINATIONDESCRIPTION_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        /// <summary>
        /// The column order fixes the ordinals that Init reads, from 0 for TrackID to 17 for
        /// LastChangedDateTime, so adding or moving a column means renumbering Init. WITH(NOLOCK)
        /// reads without taking shared locks and can return uncommitted rows. The trailing space
        /// lets callers append a WHERE clause directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT "
            + "[OrderTracking].[TrackID],[OrderTracking].[DateCreated],[OrderTracking].[TimeCreated],[OrderTracking].[Type],[OrderTracking].[Source],[OrderTracking].[SourceTable],[OrderTracking].[SourceID],[OrderTracking].[SourceDescription],[OrderTracking].[SourceMachineName],[OrderTracking].[SourceUserName],[OrderTracking].[Destination],[OrderTracking].[DestinationTable],[OrderTracking].[DestinationID],[OrderTracking].[DestinationDescription],[OrderTracking].[InsertedBy],[OrderTracking].[InsertedDateTime],[OrderTracking].[LastChangedBy],[OrderTracking].[LastChangedDateTime] "
            + "FROM [dbo].[OrderTracking] WITH(NOLOCK) ";

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public OrderTracking()
            : base()
        {
            //Set primary key to empty string
            TrackID = _trackID = string.Empty;

            //Set default values
            DateCreated = _dateCreated = null;
            TimeCreated = _timeCreated = null;
            Type = _type =  (byte)0;
            Source = _source = (byte)0;
            SourceTable = _sourceTable = (byte)0;
            SourceID = _sourceID = 0;
            SourceDescription = _sourceDescription = string.Empty;
            SourceMachineName = _sourceMachineName = string.Empty;
            SourceUserName = _sourceUserName = string.Empty;
            Destination = _destination = (byte)0;
            DestinationTable = _destinationTable = (byte)0;
            DestinationID = _destinationID = 0;
            DestinationDescription = _destinationDescription = string.Empty;
            InsertedBy = _insertedBy = string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            // This call runs after the defaults are set. A default-constructed object therefore
            // has SourceUserName set to DbLogon.Username while its cached copy stays empty. Every
            // other constructor chains through here first and then overwrites SourceUserName: Init
            // does so from the row, and the copy constructor does so from a non-null source.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="ordertracking">The object to copy</param>
        /// <param name="clearPrimaryKey">If true, do not copy the primary key.  Default is true</param>
        public OrderTracking(OrderTracking ordertracking, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the object exactly as the default constructor built it, with an
            // empty key and the logon user name.
            if (ordertracking != null)
            {
                // With the default of true, the copy has an empty TrackID. ExistsInDatabase is
                // then false, so Save inserts the copy as a new row under a freshly generated key.
                if (!clearPrimaryKey)
                {
                    TrackID = _trackID = ordertracking.TrackID;
                }

                // Both the property and the cached field receive the source's current property
                // values, not its cached ones. Any unsaved edits on the source therefore become
                // the copy's baseline, and an update Save on a copy that kept the key would not
                // send them.
                DateCreated = _dateCreated = ordertracking.DateCreated;
                TimeCreated = _timeCreated = ordertracking.TimeCreated;
                Type = _type = ordertracking.Type;
                Source = _source = ordertracking.Source;
                SourceTable = _sourceTable = ordertracking.SourceTable;
                SourceID = _sourceID = ordertracking.SourceID;
                SourceDescription = _sourceDescription = ordertracking.SourceDescription;
                SourceMachineName = _sourceMachineName = ordertracking.SourceMachineName;
                SourceUserName = _sourceUserName = ordertracking.SourceUserName;
                Destination = _destination = ordertracking.Destination;
                DestinationTable = _destinationTable = ordertracking.DestinationTable;
                DestinationID = _destinationID = ordertracking.DestinationID;
                DestinationDescription = _destinationDescription = ordertracking.DestinationDescription;
                InsertedBy = _insertedBy = ordertracking.InsertedBy;
                InsertedDateTime = _insertedDateTime = ordertracking.InsertedDateTime;
                LastChangedBy = _lastChangedBy = ordertracking.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = ordertracking.LastChangedDateTime;

                // AddOnInit(true) already ran in the chained default constructor, and passing
                // false makes no further change, so the copied SourceUserName stands.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Query Constructor - only visible to Model
        /// </summary>
        /// <param name="rs">The SqlDataReader</param>
        internal OrderTracking(SqlDataReader rs) : this()
        {
            // Init fills the properties and cached fields from the current row, so the new object
            // starts with no pending changes. The caller must already have called Read and
            // received true.
            Init(rs);
            AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Each column is read by ordinal in BASE_QUERY's column order. Each assignment sets
            // the property and its cached field together, which is how Refresh clears pending
            // changes.
            TrackID = _trackID = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
            TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(2), false);
            Type = _type = rs.GetByte(3);
            Source = _source = rs.GetByte(4);
            SourceTable = _sourceTable = rs.GetByte(5);
            SourceID = _sourceID = rs.GetInt32(6);
            SourceDescription = _sourceDescription = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            SourceMachineName = _sourceMachineName = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            SourceUserName = _sourceUserName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Destination = _destination = rs.GetByte(10);
            DestinationTable = _destinationTable = rs.GetByte(11);
            DestinationID = _destinationID = rs.GetInt32(12);
            DestinationDescription = _destinationDescription = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            // GetNullableDate is used only for the two audit times, which may be NULL. The other
            // columns go through SqlDataReader.GetString, GetByte or GetInt32, which throw on a
            // database NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 15);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 17);
        }

        /// <summary>
        /// Merges updatable fields of another meta instance into this instance
        /// NOTE:
        /// This does NOT merge the primary key.
        /// </summary>
        /// <param name="ordertracking">The instance to merge.</param>
        public void Merge(OrderTracking ordertracking)
        {
            if (ordertracking != null)
            {
                // Only the properties change and the cached fields keep their old values, so every
                // merged value that differs becomes part of the next UPDATE. LastChangedDateTime
                // is merged too, and Save matches on it in its WHERE clause, so the update then
                // expects the other instance's change time.
                DateCreated = ordertracking.DateCreated;
                TimeCreated = ordertracking.TimeCreated;
                Type = ordertracking.Type;
                Source = ordertracking.Source;
                SourceTable = ordertracking.SourceTable;
                SourceID = ordertracking.SourceID;
                SourceDescription = ordertracking.SourceDescription;
                SourceMachineName = ordertracking.SourceMachineName;
                SourceUserName = ordertracking.SourceUserName;
                Destination = ordertracking.Destination;
                DestinationTable = ordertracking.DestinationTable;
                DestinationID = ordertracking.DestinationID;
                DestinationDescription = ordertracking.DestinationDescription;
                InsertedBy = ordertracking.InsertedBy;
                InsertedDateTime = ordertracking.InsertedDateTime;
                LastChangedBy = ordertracking.LastChangedBy;
                LastChangedDateTime = ordertracking.LastChangedDateTime;
            }

            // This call sits outside the null check, but AddOnInit(false) changes nothing in this
            // class.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Primary key
        /// </summary>
        public string TrackID { get; internal set; }
        /// <summary>
        /// Field
        /// </summary>
        public Date DateCreated { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public Time TimeCreated { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public byte Type { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public byte Source { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public byte SourceTable { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public int SourceID { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public string SourceDescription { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public string SourceMachineName { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public string SourceUserName { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public byte Destination { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public byte DestinationTable { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public int DestinationID { get; set; }
        /// <summary>
        /// Field
        /// </summary>
        public string DestinationDescription { get; set; }
        /// <summary>
        /// Field, set by SQL
        /// </summary>
        public string InsertedBy { get; internal set; }
        /// <summary>
        /// Field, set by SQL
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// Field, set by SQL
        /// </summary>
        public string LastChangedBy { get; internal set; }
        /// <summary>
        /// Field, set by SQL
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Determines if record should be inserted or updated on Save()
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // A record counts as new whenever its key is blank, so this is the inverse of
                // ExistsInDatabase.
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Gets the default friendly identity.
        /// </summary>
        /// <value>
        /// The default friendly identity.
        /// </value>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string ret = string.Empty;
                // TrackID has an internal setter, so it could be null; for a new record this
                // returns the empty string.
                if (TrackID != null)
                {
                    ret = TrackID.ToString();
                }
                return ret;
            }
        }

        /// <summary>
        /// Gets the default friendly name.
        /// </summary>
        /// <value>
        /// The default friendly name.
        /// </value>
        public override string DefaultFriendlyName
        {
            get 
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Save to database
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ret stays null until one of the two branches creates it. The catch block relies on
            // this to tell whether a response already exists.
            OperationResponseList ret = null;
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand qc = DbLogon.SqlCommand)
                {
                    // The branch depends only on whether TrackID is blank, not on a database
                    // lookup. An object whose key matches no row still takes the update path.
                    if (ExistsInDatabase)
                    {
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // Overridden AbstractModel - Does not throw cached database exceptions (and can not be set)
                        PreSave(ret, skipValidation);

                        // Validation runs after PreSave, so the validator sees SourceUserName
                        // already replaced by the uppercased logon name. A failed validation makes
                        // IsError true, which skips both the UPDATE and PostSave.
                        if (!skipValidation)
                        {
                            /* Validate */
                            dataValidator = GetDataValidator();
                            ret.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        if (!ret.IsError)
                        {
                            /******************************************
                            * UPDATE
                            ******************************************/
                            bool isFirst = true;
                            bool isChange = false; // Only save if there are changes
                            // Each changed column is appended with a leading comma, except the
                            // first one, which isFirst tracks. For example, if only Type and
                            // SourceID differ from their cached values, the text becomes UPDATE
                            // [dbo].[OrderTracking] SET [Type]=@Type,[SourceID]=@SourceID. Only
                            // the thirteen columns from DateCreated to DestinationDescription are
                            // considered. TrackID and the four audit columns are never written
                            // here.
                            qc.CommandText = "UPDATE [dbo].[OrderTracking] SET ";
                            if (DateCreated != _dateCreated)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(qc, "@DateCreated", DateCreated);
                                isChange = true;
                                isFirst = false;
                            }
                            if (TimeCreated != _timeCreated)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[TimeCreated]=@TimeCreated";
                                SqlHelper.AddWithValue(qc, "@TimeCreated", TimeCreated);
                                isChange = true;
                                isFirst = false;
                            }
                            if (Type != _type)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[Type]=@Type";
                                SqlHelper.AddWithValue(qc, "@Type", Type);
                                isChange = true;
                                isFirst = false;
                            }
                            if (Source != _source)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[Source]=@Source";
                                SqlHelper.AddWithValue(qc, "@Source", Source);
                                isChange = true;
                                isFirst = false;
                            }
                            if (SourceTable != _sourceTable)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[SourceTable]=@SourceTable";
                                SqlHelper.AddWithValue(qc, "@SourceTable", SourceTable);
                                isChange = true;
                                isFirst = false;
                            }
                            if (SourceID != _sourceID)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[SourceID]=@SourceID";
                                SqlHelper.AddWithValue(qc, "@SourceID", SourceID);
                                isChange = true;
                                isFirst = false;
                            }
                            // The string != operator compares by value, so replacing a description
                            // with identical text does not count as a change.
                            if (SourceDescription != _sourceDescription)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[SourceDescription]=@SourceDescription";
                                SqlHelper.AddWithValue(qc, "@SourceDescription", System.Data.SqlDbType.VarChar, SOURCEDESCRIPTION_SIZE, EvalSqlString(false, false, SourceDescription));
                                isChange = true;
                                isFirst = false;
                            }
                            if (SourceMachineName != _sourceMachineName)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[SourceMachineName]=@SourceMachineName";
                                SqlHelper.AddWithValue(qc, "@SourceMachineName", System.Data.SqlDbType.VarChar, SOURCEMACHINENAME_SIZE, EvalSqlString(false, false, SourceMachineName));
                                isChange = true;
                                isFirst = false;
                            }
                            // PreSave has just set this property to the uppercased logon name, so
                            // any stored value that differs gets rewritten. For example, stored
                            // abc with the current logon abc becomes ABC, which differs, so
                            // SourceUserName joins the SET list. isChange turns true even when
                            // nothing else was edited.
                            if (SourceUserName != _sourceUserName)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[SourceUserName]=@SourceUserName";
                                SqlHelper.AddWithValue(qc, "@SourceUserName", System.Data.SqlDbType.VarChar, SOURCEUSERNAME_SIZE, EvalSqlString(false, false, SourceUserName));
                                isChange = true;
                                isFirst = false;
                            }
                            if (Destination != _destination)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[Destination]=@Destination";
                                SqlHelper.AddWithValue(qc, "@Destination", Destination);
                                isChange = true;
                                isFirst = false;
                            }
                            if (DestinationTable != _destinationTable)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[DestinationTable]=@DestinationTable";
                                SqlHelper.AddWithValue(qc, "@DestinationTable", DestinationTable);
                                isChange = true;
                                isFirst = false;
                            }
                            if (DestinationID != _destinationID)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[DestinationID]=@DestinationID";
                                SqlHelper.AddWithValue(qc, "@DestinationID", DestinationID);
                                isChange = true;
                                isFirst = false;
                            }
                            if (DestinationDescription != _destinationDescription)
                            {
                                qc.CommandText += (isFirst ? "" : ",") + "[DestinationDescription]=@DestinationDescription";
                                SqlHelper.AddWithValue(qc, "@DestinationDescription", System.Data.SqlDbType.VarChar, DESTINATIONDESCRIPTION_SIZE, EvalSqlString(false, false, DestinationDescription));
                                isChange = true;
                                isFirst = false;
                            }
                            

                            /* WHERE CLAUSE */
                            qc.CommandText += " WHERE [TrackID]=@TrackID ";
                            // The WHERE text starts with a space, and the trailing space after
                            // @TrackID separates it from the AND appended next. It is appended
                            // even when nothing changed; in that case isChange keeps the command
                            // from running at all.
                            SqlHelper.AddWithValue(qc, "@TrackID", System.Data.SqlDbType.VarChar, TRACKID_SIZE, EvalSqlString(false, false, TrackID));

                            /* PREVENT TIMING CONFLICTS */
                            if (LastChangedDateTime == null)
                            {
                                // Matching on the change time held since the last load means the
                                // update hits no row if the row's LastChangedDateTime has changed
                                // in the meantime. In SQL, = never matches NULL, so a row never
                                // changed is matched with IS NULL instead. The result reads WHERE
                                // [TrackID]=@TrackID AND [LastChangedDateTime] IS NULL.
                                qc.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                qc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(qc, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (isChange)
                            {
                                // How a zero-row result, such as a lost change-time match, is
                                // reported is up to SqlHelper. The returned SqlResponse is stored
                                // under Save, and only a response without an error triggers
                                // Refresh.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(qc, 1);
                                ret.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Reloading replaces the properties and cached fields with the
                                    // stored row, including the audit columns. The next Save then
                                    // starts with no pending changes and the new
                                    // LastChangedDateTime. Refresh's return value is not checked.
                                    Refresh();
                                }
                            }

                            // PostSave runs whenever validation passed, whether or not any row was
                            // written.
                            PostSave(ret, skipValidation);
                        }
                    }
                    else
                    {
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            /* Validate */
                            dataValidator = GetDataValidator();
                            ret.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        // On a validation error nothing is inserted, no key is generated and
                        // PostSave is skipped. Otherwise the INSERT names fourteen columns:
                        // TrackID plus the thirteen an update can change. The four audit columns
                        // are not written, and whatever values they get reach this object only
                        // through the Refresh that follows.
                        if (!ret.IsError)
                        {
                            /******************************************
                            * INSERT
                            ******************************************/
                            qc.CommandText = "INSERT INTO [dbo].[OrderTracking] "
                                   + "([TrackID],[DateCreated],[TimeCreated],[Type],[Source],[SourceTable],[SourceID],[SourceDescription],[SourceMachineName],[SourceUserName],[Destination],[DestinationTable],[DestinationID],[DestinationDescription]) "
                                   + "VALUES (@TrackID,@DateCreated,@TimeCreated,@Type,@Source,@SourceTable,@SourceID,@SourceDescription,@SourceMachineName,@SourceUserName,@Destination,@DestinationTable,@DestinationID,@DestinationDescription)";

                            // The key is generated here, after PreSave has set SourceUserName,
                            // which GetNextIdentity reads through Username. If the insert reports
                            // an error, TrackID is emptied again so a later Save inserts.
                            TrackID = (string)GetNextIdentity();
                            // Unlike the update path, every column is sent whatever its cached
                            // value, so defaults such as a null DateCreated go out as they stand.
                            // How a null becomes a parameter value is decided by SqlHelper.
                            SqlHelper.AddWithValue(qc, "@TrackID", System.Data.SqlDbType.VarChar, TRACKID_SIZE, EvalSqlString(false, false, TrackID));
                            SqlHelper.AddWithValue(qc, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(qc, "@TimeCreated", TimeCreated);
                            SqlHelper.AddWithValue(qc, "@Type", Type);
                            SqlHelper.AddWithValue(qc, "@Source", Source);
                            SqlHelper.AddWithValue(qc, "@SourceTable", SourceTable);
                            SqlHelper.AddWithValue(qc, "@SourceID", SourceID);
                            SqlHelper.AddWithValue(qc, "@SourceDescription", System.Data.SqlDbType.VarChar, SOURCEDESCRIPTION_SIZE, EvalSqlString(false, false, SourceDescription));
                            SqlHelper.AddWithValue(qc, "@SourceMachineName", System.Data.SqlDbType.VarChar, SOURCEMACHINENAME_SIZE, EvalSqlString(false, false, SourceMachineName));
                            SqlHelper.AddWithValue(qc, "@SourceUserName", System.Data.SqlDbType.VarChar, SOURCEUSERNAME_SIZE, EvalSqlString(false, false, SourceUserName));
                            SqlHelper.AddWithValue(qc, "@Destination", Destination);
                            SqlHelper.AddWithValue(qc, "@DestinationTable", DestinationTable);
                            SqlHelper.AddWithValue(qc, "@DestinationID", DestinationID);
                            SqlHelper.AddWithValue(qc, "@DestinationDescription", System.Data.SqlDbType.VarChar, DESTINATIONDESCRIPTION_SIZE, EvalSqlString(false, false, DestinationDescription));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithErrorReporting(qc);
                            ret.AddResult("Save", sr);

                            if (!sr.IsError)
                            {
                                // On success, Refresh loads the new row by the generated key,
                                // which fills the cached fields and the audit columns. If the row
                                // cannot be read back, Refresh returns false, and that result is
                                // not checked here.
                                Refresh();
                            }
                            else
                            {
                                TrackID = string.Empty;
                            }

                            PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // ret is null only when the exception came before either branch created it, for
                // example while obtaining the command. The operation recorded is then chosen from
                // the key as it stands at that moment.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception goes into the response instead of being rethrown, so callers must
                // inspect the returned list to learn of failures.
                ret.AddResult("Save", e);
            }

            return ret;
        }

        /// <summary>
        /// Refresh contents based on the same primary key as it currently has.
        /// Any in-memory changes to this instance will be superseded by the call.
        /// </summary>
        /// <returns>True if the item was found in the table.  False otherwise.</returns>
        public override bool Refresh()
        {
            // The method returns false both when no row has the current key and when the query
            // throws. When no row matches, the object is left untouched.
            bool ret = false;

            try
            {
                using (SqlCommand qc = DbLogon.SqlCommand)
                {
                    qc.CommandText = BASE_QUERY + "WHERE [TrackID]=@TrackID";
                    SqlHelper.AddWithValue(qc, "@TrackID", System.Data.SqlDbType.VarChar, TRACKID_SIZE, EvalSqlString(false, false, TrackID));

                    using (SqlDataReader rs = qc.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // Init overwrites every property and cached field, discarding unsaved
                            // edits. SourceDescriptionFlag is not part of the row and keeps its
                            // value.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = false;
            }


            return ret;
        }

        /// <summary>
        /// Gets an instance from the database according to the primary key.  Returns null if not found.
        /// </summary>
        /// <param name="TrackID"></param>
        /// <returns></returns>
        public static OrderTracking Get(string TrackID)
        {
            // The method returns null both for a missing row and for a logged database error, so
            // callers cannot tell the two apart from the result.
            OrderTracking ret = null;

            try
            {
                using (SqlCommand qc = DbLogon.SqlCommand)
                {
                    qc.CommandText = BASE_QUERY + "WHERE [TrackID]=@TrackID";
                    SqlHelper.AddWithValue(qc, "@TrackID", System.Data.SqlDbType.VarChar, TRACKID_SIZE, EvalSqlString(false, false, TrackID));

                    using (SqlDataReader rs = qc.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new OrderTracking(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Gets all instances from the database according to a list of identities.  Returns new, empty list if table is empty.
        /// </summary>
        /// <param name="TrackID">A List of identities.</param>
        /// <returns></returns>
        public static List<OrderTracking> Get(List<string> TrackID)
        {
            // An error and a list with no matches both produce an empty list.
            List<OrderTracking> ret = new List<OrderTracking>();

            try
            {
                using (SqlCommand qc = DbLogon.SqlCommand)
                {
                    qc.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause appends the IN condition and its parameters, named
                    // from the @Param prefix. How an empty or null list is handled is decided
                    // there.
                    SqlHelper.AddSqlInClause(qc, "@Param", "[TrackID]", TrackID, false, false);

                    using (SqlDataReader rs = qc.ExecuteReader())
                    {
                        // Rows come back in whatever order the server returns them, not in the
                        // order of the input keys. Keys with no row are simply absent.
                        while (rs.Read())
                        {
                            ret.Add(new OrderTracking(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<OrderTracking>();
            }

            return ret;
        }

        /// <summary>
        /// Copying every cached field back, key included, discards edits made since the last
        /// constructor, Init or Refresh. For a default-constructed object this empties
        /// SourceUserName, because its cached copy was never set. SourceDescriptionFlag is left as
        /// it is.
        /// </summary>
        public void ResetFromCached()
        {
            TrackID = _trackID;
            DateCreated = _dateCreated;
            TimeCreated = _timeCreated;
            Type = _type;
            Source = _source;
            SourceTable = _sourceTable;
            SourceID = _sourceID;
            SourceDescription = _sourceDescription;
            SourceMachineName = _sourceMachineName;
            SourceUserName = _sourceUserName;
            Destination = _destination;
            DestinationTable = _destinationTable;
            DestinationID = _destinationID;
            DestinationDescription = _destinationDescription;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Delete from database
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created up front, so, unlike in Save, the catch block always has one
            // to add to.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand qc = DbLogon.SqlCommand)
                {
                    // Deletion goes by key only. There is no change-time check as on the update
                    // path, so a row changed elsewhere since loading is still deleted.
                    if (!skipValidation)
                    {
                        /* Validate */
                        dataValidator = GetDataValidator();
                        ret.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        qc.CommandText = "DELETE FROM [dbo].[OrderTracking] WHERE [TrackID]=@TrackID";
                        SqlHelper.AddWithValue(qc, "@TrackID", System.Data.SqlDbType.VarChar, TRACKID_SIZE, EvalSqlString(false, false, TrackID));

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(qc);
                        ret.AddResult("Delete", sr);

                        // PostDelete runs before the result is checked, so it is also called for
                        // failed deletions.
                        PostDelete(ret);

                        if (!sr.IsError)
                        {
                            // Clearing the key in both copies makes ExistsInDatabase false, so a
                            // later Save inserts the remaining values as a new row under a new
                            // key. The other column values and their cached copies are kept.
                            _trackID = string.Empty;
                            TrackID = string.Empty;
                            _insertedBy = string.Empty;
                            InsertedBy = string.Empty;
                            _insertedDateTime = null;
                            InsertedDateTime = null;
                            _lastChangedBy = string.Empty;
                            LastChangedBy = string.Empty;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret.AddResult("Delete", e);
            }

            return ret;
        }
        #endregion

        #region To/From String
        /// <summary>
        /// Returns the table name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This returns the same text as TABLE, not any field values.
            return "OrderTracking";
        }
        #endregion

        #region Equals & GetHashCode
        /// <summary>
        /// Equal operator
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Identity rests on the key alone: two unsaved records, each with an empty TrackID,
            // compare equal whatever their other values. GetHashCode hashes the same key, so the
            // two agree.
            return (obj != null) && (obj is OrderTracking) && ((OrderTracking)obj).TrackID == this.TrackID;
        }

        /// <summary>
        /// GetHashCode operator
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash changes when Save assigns a key or Delete clears one. An instance held in a
            // hash-based collection across those calls would no longer be found under its old
            // hash.
            return this.TrackID.GetHashCode();
        }
        #endregion

        #region Username
        /// <summary>
        /// Only the default constructor passes true. Every other caller passes false, which does
        /// nothing here.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            // Default Constructor Adds
            if (isDefaultConstructor)
            {
                // Username writes through to SourceUserName, so a new object starts out with the
                // logon name as given, without the upper-casing that PreSave applies.
                Username = DbLogon.Username;
            }
        }

        /// <summary>
        /// Overridable - Called within a try catch of Save() before record is inserted or updated
        /// Does not throw CachedDatabaseExceptions (can not be set).
        /// </summary>
        /// <param name="operationResponseList">List of Result</param>
        /// <param name="skipValidation">True to skip validation</param>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // This runs before validation on both update and insert, replacing whatever a
            // constructor or caller put in SourceUserName. GetNextIdentity then builds the insert
            // key from this uppercased value. A null logon name would throw here, inside Save's
            // try block, and come back as an error in the response.
            SourceUserName = DbLogon.Username.ToUpper(); // always set on save
        }

        /// <summary>
        /// Constructor with site information
        /// </summary>
        /// <param name="sourceMachineName">The machine name of the computer writing to the database</param>
        /// <param name="sourceUserName">The server version username</param>
        public OrderTracking(string sourceMachineName, string sourceUserName) : this()
        {
            // Only the properties are set and the cached fields keep their defaults. The object
            // has no key, so Save inserts it. PreSave replaces the given user name at save time,
            // and a null name throws from ToUpper right here.
            SourceMachineName = sourceMachineName;
            SourceUserName = sourceUserName.ToUpper();
            // The creation date and time come from the local clock when the object is constructed,
            // not when it is saved.
            DateCreated = Date.Now;
            TimeCreated = Time.Now;
        }
        #endregion

        #region Toolkit Flags

        /// <summary>
        /// These turn the raw byte codes into display text through helper classes. Source and
        /// Destination share one helper, and the two table codes share another.
        /// </summary>
        public string Source_Display => OrderTrackingSourceDestinationHelpter.OrderTrackingToString(Source);
        public string SourceTable_Display => SourceDestinationHelper.SourceToString(SourceTable);

        public string Destination_Display => OrderTrackingSourceDestinationHelpter.OrderTrackingToString(Destination);
        public string DestinationTable_Display => SourceDestinationHelper.SourceToString(DestinationTable);

        /// <summary>
        /// This finds the most recently inserted tracking row for a destination table and id, then
        /// loads it with a second query through Get(string). There is no try/catch here, so errors
        /// from the first query reach the caller. The second query logs its errors and returns null
        /// instead.
        /// </summary>
        public static OrderTracking Get(SourceDestinationTable inDestTable, int inID)
        {
            OrderTracking ret = null;

            using (SqlCommand qc = DbLogon.SqlCommand)
            {
                // TOP 1 with ORDER BY InsertedDateTime DESC picks the newest row. In SQL Server,
                // rows whose InsertedDateTime is NULL sort last in descending order.
                qc.CommandText = "Select top 1 TrackID From dbo.[OrderTracking] with (NOLOCK) where [DestinationTable] = @P1 and [DestinationID] = @P2 Order By InsertedDateTime Desc";
                SqlHelper.AddWithValue(qc, "@P1", (int)inDestTable);
                SqlHelper.AddWithValue(qc, "@P2", inID);
                string strID = SqlHelper.ExecuteScalar<string>(qc, "");
                // The result is compared with the same empty string passed to ExecuteScalar. When
                // they are equal, no second query runs and null is returned.
                if (strID != "")
                {
                    ret = Get(strID);
                }
            }

            return ret;
        }

        /// <summary>
        /// This loads the records for the given keys. When ShowExtendedView is set, it also loads
        /// every row that refers to a loaded record's source table and id, on either that row's
        /// source side or its destination side.
        /// </summary>
        public static List<OrderTracking> Get(List<string> TrackID, bool ShowExtendedView)
        {
            List<OrderTracking> ret = new List<OrderTracking>();
            List<OrderTracking> otSrc = new List<OrderTracking>();

            try
            {
                using (SqlCommand qc = DbLogon.SqlCommand)
                {
                    qc.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(qc, "@Param", "[TrackID]", TrackID, false, false);

                    using (SqlDataReader rs = qc.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new OrderTracking(rs));
                        }
                    }

                    // Related rows go into otSrc rather than ret, because adding to ret while the
                    // foreach enumerates it would throw InvalidOperationException.
                    if (ShowExtendedView)
                    {
                        foreach (OrderTracking order in ret)
                        {
                            // The command is reused, so the IN-clause parameters and the previous
                            // iteration's @Table and @ID must be cleared before the new ones are
                            // added.
                            qc.Parameters.Clear();
                            // The same pair fills both sides. For a record with SourceTable 3 and
                            // SourceID 42, rows with 3 and 42 as source or as destination come
                            // back. The record itself has 3 and 42 as its source, so its own query
                            // returns it again.
                            qc.CommandText = BASE_QUERY + "WHERE ([SourceTable] = @Table and [SourceID] = @ID) OR ([DestinationTable] = @Table and [DestinationID] = @ID)";
                            SqlHelper.AddWithValue(qc, "@Table", order.SourceTable);
                            SqlHelper.AddWithValue(qc, "@ID", order.SourceID);
                            SqlHelper.DumpSqlCommand(qc, false);
                            // The reader is disposed at the end of each iteration, before the next
                            // ExecuteReader on the same connection. A connection refuses a second
                            // open reader unless multiple active result sets are enabled.
                            using (SqlDataReader rs = qc.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    // The test reads the outer record, not the row just read, so
                                    // it gives the same answer for every row of one query. A
                                    // record with zero in both pairs contributes nothing. A record
                                    // whose source pair is 0 and 0 but whose destination pair is
                                    // set still passes, and its query returns every row with 0 and
                                    // 0 on either side.
                                    if ((order.SourceTable != 0 && order.SourceID != 0) || (order.DestinationTable != 0 && order.DestinationID != 0))
                                    {
                                        OrderTracking ot = new OrderTracking(rs);
                                        otSrc.Add(ot);
                                    }
                                }
                            }
                        }

                        //This may contain the same entry twice.
                        if (otSrc.Count > 0)
                        {
                            ret.AddRange(otSrc);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one during the extended queries, discards everything
                // already loaded and returns an empty list.
                LOG.Error(e);
                ret = new List<OrderTracking>();
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Username is an alias for SourceUserName. AddOnInit and GetNextIdentity go through this
        /// name, and PreSave writes SourceUserName directly, so all of them work on the same value.
        /// </summary>
        public string Username
        {
            get
            {
                return SourceUserName;
            }
            set
            {
                SourceUserName = value; 
            }
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // Presence in the database is inferred from a non-blank key without any query. A
                // whitespace-only TrackID counts as new, so Save would insert.
                return !(string.IsNullOrWhiteSpace(TrackID));
            }
        }


        #region Helper - Type
        /// <summary>
        /// These are typed views over the stored byte. The getter casts any byte, even one with no
        /// named enum member, and the setter stores the enum value cast back to a byte.
        /// </summary>
        public OrderTrackingType TypeFlag
        {
            get { return (OrderTrackingType)Type; }
            set { Type = (byte)value; }
        }
        #endregion

        #region Helpers - Source
        public OrderTrackingSourceDestination SourceFlag
        {
            get { return (OrderTrackingSourceDestination)Source; }
            set { Source = (byte)value; }
        }
        public SourceDestinationTable SourceTableFlag
        {
            get { return (SourceDestinationTable)SourceTable; }
            set { SourceTable = (byte)value; }
        }
        /// <summary>
        /// The getter returns the stored flag, not one derived from SourceDescription. Setting the
        /// flag also writes a fixed text into SourceDescription, which is the value that gets
        /// saved. A value with no case below still changes the flag but leaves SourceDescription as
        /// it was.
        /// </summary>
        public OrderTrackingSourceDescription SourceDescriptionFlag
        {
            get
            {
                return _sourceDescriptionFlag;
            }
            set
            {
                _sourceDescriptionFlag = value;
                // Every text here is well under the 500-character SOURCEDESCRIPTION_SIZE. For
                // example, setting AddNewQuote gives the SourceDescription Add New Quote. An
                // update on a loaded record then sends it, provided it differs from the cached
                // text.
                switch (_sourceDescriptionFlag)
                {
                    case OrderTrackingSourceDescription.AddClaimforExistingOrder:
                        SourceDescription = "Add Claim for Existing Order";
                        break;
                    case OrderTrackingSourceDescription.AddExistingOrdertoBillingGroup:
                        SourceDescription = "Add Existing Order to Billing Group";
                        break;
                    case OrderTrackingSourceDescription.AddExistingOrdertoNewBillingGroup:
                        SourceDescription = "Add Existing Order to New Billing Group";
                        break;
                    case OrderTrackingSourceDescription.AddNewBillingGroupOrder:
                        SourceDescription = "Add New Billing Group Order";
                        break;
                    case OrderTrackingSourceDescription.AddNewOrder:
                        SourceDescription = "Add New Order";
                        break;
                    case OrderTrackingSourceDescription.AddNewOrdertoBillingGroup:
                        SourceDescription = "Add New Order to Billing Group";
                        break;
                    case OrderTrackingSourceDescription.AddNewQuote:
                        SourceDescription = "Add New Quote";
                        break;
                    case OrderTrackingSourceDescription.AppendBidProEstimateLinestoExistingOrder:
                        SourceDescription = "Append BidPro Estimate Lines to Existing Order";
                        break;
                    case OrderTrackingSourceDescription.AppendQuoteLinestoExistingOrder:
                        SourceDescription = "Append Quote Lines to Existing Order";
                        break;
                    case OrderTrackingSourceDescription.CopyBidProEstimatetoNewEstimate:
                        SourceDescription = "Copy BidPro Estimate to New Estimate";
                        break;
                    case OrderTrackingSourceDescription.CopyBidProEstimatetoNewSubEstimate:
                        SourceDescription = "Copy BidPro Estimate to New Sub Estimate";
                        break;
                    case OrderTrackingSourceDescription.CopyEstimateLinestoExistingEstimate:
                        SourceDescription = "Copy Estimate Lines to Existing Estimate";
                        break;
                    case OrderTrackingSourceDescription.CopyQuotetoNewQuote:
                        SourceDescription = "Copy Quote to New Quote";
                        break;
                    case OrderTrackingSourceDescription.CreateNewOverageOrderForOrder:
                        SourceDescription = "Create New Overage Order For Order";
                        break;
                    case OrderTrackingSourceDescription.CreateNewRecordFromCMMProject:
                        SourceDescription = "Create New Record From CMM Project";
                        break;
                    case OrderTrackingSourceDescription.CreateNewRecordFromSalesLead:
                        SourceDescription = "Create New Record From Sales Lead";
                        break;
                    case OrderTrackingSourceDescription.CreateNewRecordFromUp:
                        SourceDescription = "Create New Record From Up";
                        break;
                    case OrderTrackingSourceDescription.ExportBidProEstimatetoNewOrder:
                        SourceDescription = "Export BidPro Estimate to New Order";
                        break;
                    case OrderTrackingSourceDescription.ExportQuotetoNewOrder:
                        SourceDescription = "Export Quote to New Order";
                        break;
                    case OrderTrackingSourceDescription.EXPORTTONEWESTIMATE:
                        SourceDescription = "EXPORT TO NEW ESTIMATE";
                        break;
                    case OrderTrackingSourceDescription.EXPORTTONEWORDER:
                        SourceDescription = "EXPORT TO NEW ORDER";
                        break;
                    case OrderTrackingSourceDescription.ImportNewOrderfromNHMS:
                        SourceDescription = "Import New Order from NHMS";
                        break;
                    case OrderTrackingSourceDescription.ImportSalesLeadintoQuote:
                        SourceDescription = "Import Sales Lead into Quote";
                        break;
                    case OrderTrackingSourceDescription.InsertNewBillingGroupOrder:
                        SourceDescription = "Insert New Billing Group Order";
                        break;
                    case OrderTrackingSourceDescription.InsertNewClaim:
                        SourceDescription = "Insert New Claim";
                        break;
                    case OrderTrackingSourceDescription.InsertNewOverageOrder:
                        SourceDescription = "Insert New Overage Order";
                        break;
                    case OrderTrackingSourceDescription.ManuallyInsertNewBidProEstimate:
                        SourceDescription = "Manually Insert New BidPro Estimate";
                        break;
                    case OrderTrackingSourceDescription.ManuallyInsertNewEstimate:
                        SourceDescription = "Manually Insert New Estimate";
                        break;
                    case OrderTrackingSourceDescription.MovedEstimateLinestoExistingEstimate:
                        SourceDescription = "Moved Estimate Lines to Existing Estimate";
                        break;
                    case OrderTrackingSourceDescription.MovedEstimateLinestoNewEstimate:
                        SourceDescription = "Moved Estimate Lines to New Estimate";
                        break;
                    case OrderTrackingSourceDescription.RelateSalesLeadtoExistingEstimate:
                        SourceDescription = "Relate Sales Lead to Existing Estimate";
                        break;
                    case OrderTrackingSourceDescription.RelateSalesLeadtoExistingOrder:
                        SourceDescription = "Relate Sales Lead to Existing Order";
                        break;
                    case OrderTrackingSourceDescription.RelateSalesLeadtoExistingQuote:
                        SourceDescription = "Relate Sales Lead to Existing Quote";
                        break;
                    case OrderTrackingSourceDescription.RelateSalesLeadtoExistingRecord:
                        SourceDescription = "Relate Sales Lead to Existing Record";
                        break;
                    case OrderTrackingSourceDescription.RelateSalesLeadtoOrder:
                        SourceDescription = "Relate Sales Lead to Order";
                        break;
                    case OrderTrackingSourceDescription.RelateUptoExistingRecord:
                        SourceDescription = "Relate Up to Existing Record";
                        break;
                    case OrderTrackingSourceDescription.ZENLAVOLinkExport:
                        SourceDescription = "ZENLAVO Link Export";
                        break;
                    case OrderTrackingSourceDescription.UpdateHomeBuyersQtys:
                        SourceDescription = "Update Home Buyers Qtys";
                        break;
                    case OrderTrackingSourceDescription.Unknown:
                        SourceDescription = "Unknown";
                        break;
                }
            }
        }
        #endregion

        #region Helpers - Destination
        /// <summary>
        /// These map the destination side the same way the source helpers do, using the same two
        /// enum types.
        /// </summary>
        public OrderTrackingSourceDestination DestinationFlag
        {
            get { return (OrderTrackingSourceDestination)Destination; }
            set { Destination = (byte)value; }
        }
        public SourceDestinationTable DestinationTableFlag
        {
            get { return (SourceDestinationTable)DestinationTable; }
            set { DestinationTable = (byte)value; }
        }
        #endregion

        /// <summary>
        /// The insert key is the uppercased Username, then Date.Now as text, then the local time as
        /// HH:mm:ss, then a random number. Random.Next(1, 999999999) excludes its upper bound, so
        /// the suffix runs from 1 to 999999998 without padding. For example, user ABC at 14:05:09
        /// gives ABC, the date text, 14:05:09, and digits such as 123456789. A null Username throws
        /// here.
        /// </summary>
        protected override object GetNextIdentity()
        {
            Random rnd = new Random();
            return Username.ToUpper() + Date.Now.ToString() + DateTime.Now.ToString("HH:mm:ss") + rnd.Next(1, 999999999).ToString();
        }

        /// <summary>
        /// This returns the SourceID of the tracking row whose destination is Up in the Quote table
        /// with DestinationID equal to seqNum, and whose source is Up or WebOrderEntry in the
        /// WebOrderEntryQuotes table.
        /// </summary>
        public static int GetUpIdForQuote(int seqNum)
        {
            int ret = 0;
            
            using (SqlCommand qc = DbLogon.SqlCommand)
            {
                qc.CommandText = "SELECT [SourceID] FROM [dbo].[OrderTracking] WITH(NOLOCK) WHERE ([Source]=@Source OR [Source]=@SourceWeb) AND [SourceTable]=@SourceTable AND [Destination]=@Destination AND [DestinationTable]=@DestinationTable AND [DestinationID]=@DestinationId";
                // The enum members are cast to byte so the parameters match the byte columns they
                // are compared with.
                SqlHelper.AddWithValue(qc, "@Source", (byte)OrderTrackingSourceDestination.Up);
                SqlHelper.AddWithValue(qc, "@SourceWeb", (byte)OrderTrackingSourceDestination.WebOrderEntry);
                SqlHelper.AddWithValue(qc, "@SourceTable", (byte)SourceDestinationTable.WebOrderEntryQuotes);
                SqlHelper.AddWithValue(qc, "@Destination", (byte)OrderTrackingSourceDestination.Up);
                SqlHelper.AddWithValue(qc, "@DestinationTable", (byte)SourceDestinationTable.Quote);
                SqlHelper.AddWithValue(qc, "@DestinationId", seqNum);
                // There is no try/catch here, so database errors reach the caller. The query has
                // no ORDER BY, so if several rows match, it does not determine whose SourceID
                // comes back.
                ret = SqlHelper.ExecuteScalar<int>(qc, 0);
            }

            return ret;
        }
    }
}
