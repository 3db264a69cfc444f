/*
 * Maps rows of the XCRWOFF table to objects, reads crew and depot off days, and saves, refreshes
 * and deletes single rows. Each object keeps private cached fields beside its public properties.
 * Loading through BASE_QUERY and Init fills both with the same values, so Save can compare them
 * and send an UPDATE for only the changed columns. After a successful write, Refresh reloads the
 * row and re-caches it. CrewOffID is the identity: zero means not yet inserted, and Equals and
 * GetHashCode depend only on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Find;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Common;

using Zenlavo.Database;
using NLog;
using Zenlavo.Utility;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Model.Common
{
    // Publics
    public class XCRWOFF : AbstractModel
    {
        #region Constants
        /// <summary>
        /// Every method catches its own exceptions and logs them here instead of rethrowing, so
        /// callers see failures only as empty, null, false or error results.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(XCRWOFF).FullName);
        /// <summary>
        /// The column order here is fixed, because Init reads the row by ordinals 0 to 10. The
        /// trailing space lets callers append a WHERE clause directly. NOLOCK reads take no shared
        /// locks, so they can return uncommitted changes.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [XCRWOFF].[CrewOffID],[XCRWOFF].[OffType],[XCRWOFF].[DepotName],[XCRWOFF].[CrewName],[XCRWOFF].[OffDate],[XCRWOFF].[Description],[XCRWOFF].[Unused],[XCRWOFF].[InsertedBy],[XCRWOFF].[InsertedDateTime],[XCRWOFF].[LastChangedBy],[XCRWOFF].[LastChangedDateTime] " +
                                          @"FROM [dbo].[XCRWOFF] WITH(NOLOCK) ";

        public static readonly string TABLE = "XCRWOFF";

        /// <summary>
        /// Column-name constants, one for each of the eleven columns selected by BASE_QUERY.
        /// </summary>
        public static readonly string CN_CrewOffID = "CrewOffID";

        public static readonly string CN_OffType = "OffType";

        public static readonly string CN_DepotName = "DepotName";

        public static readonly string CN_CrewName = "CrewName";

        public static readonly string CN_OffDate = "OffDate";

        public static readonly string CN_Description = "Description";

        public static readonly string CN_Unused = "Unused";

        public static readonly string CN_InsertedBy = "InsertedBy";

        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        public static readonly string CN_LastChangedBy = "LastChangedBy";

        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int UNUSED_SIZE = 19;

        public static readonly int INSERTEDBY_SIZE = 100;

        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        // Private CrewOff Variables
        private Int32 _crewOffID;
        /// <summary>
        /// Cached copy of the values as last loaded, copied or reset. Save compares each property
        /// against its field to decide which columns go into the UPDATE, and ResetFromCached copies
        /// these back onto the properties.
        /// </summary>
        private Byte _offType;
        private String _depotName;
        private String _crewName;
        private Zenlavo.Model.Types.Date _offDate;
        private String _description;
        private String _unused;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Wraps the raw OffType byte. Setting it writes the cast byte into OffType, so Save's
        /// OffType comparison picks up the change.
        /// </summary>
        public CrewOffType CrewOffType { get { return Flags.CrewOffTypeHelper.Get(OffType); } set { OffType = (byte)value; } }

        /// <summary>
        /// Returns a crew's off-day records from today on, ordered by date, together with the
        /// records stored under the all-crews name. Errors are logged and give an empty or partial
        /// list.
        /// </summary>
        public static List<XCRWOFF> Get(string inCrewName)
        {

            List<XCRWOFF> results = new List<XCRWOFF>();

            try
            {

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {

                    // A row matches if it is stored under the given crew name or under the
                    // all-crews name. OffDate is compared as text against today's date string, so
                    // this filter and the ORDER BY depend on the Date string format sorting in
                    // date order.
                    sqlCommand.CommandText = XCRWOFF.BASE_QUERY + "WHERE ([CrewName]=@CrewName OR [CrewName]=@All) AND [OffDate] >= @Today ORDER BY [OffDate]";

                    SqlHelper.AddWithValue(sqlCommand, "@CrewName", inCrewName);
                    // Passed with its trailing spaces as written, to match the value stored in the
                    // fixed-width CrewName column.
                    SqlHelper.AddWithValue(sqlCommand, "@All", "ALL CREWS OFF                 ");
                    SqlHelper.AddWithValue(sqlCommand, "@Today", Date.Now.ToString());

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        while (reader.Read())
                            results.Add(new XCRWOFF(reader));

                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return results;
        }

        /// <summary>
        /// Maps each date in the inclusive range to one off-day record that applies to the crew.
        /// OffType 1 rows match whatever their names are. OffType 2 rows match when their DepotName
        /// equals the crew's depot looked up in XCREW. OffType 3 rows match the crew name itself.
        /// Errors are logged, and the rows added so far are returned.
        /// </summary>
        public static Dictionary<Date, XCRWOFF> GetCrewOffDaysinRange(string inCrewName, ValueRange<Date> inDateRange)
        {

            Dictionary<Date, XCRWOFF> offDays = new Dictionary<Date, XCRWOFF>();

            try
            {

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // If XCREW holds more than one row for the crew name, the scalar subquery
                    // fails at run time. The error is then logged and the dictionary is returned
                    // empty or partial.
                    sqlCommand.CommandText = XCRWOFF.BASE_QUERY + "WHERE OffDate between @Start and @End And (OffType = 1 Or (OffType = 2 And DepotName = (Select DepotName from XCREW Where CrewName = @CrewName)) Or (OffType = 3 And CrewName = @CrewName)) ORDER BY [OffDate]";

                    SqlHelper.AddWithValue(sqlCommand, "@CrewName", inCrewName);
                    SqlHelper.AddWithValue(sqlCommand, "@Start", inDateRange.From.ToString());
                    SqlHelper.AddWithValue(sqlCommand, "@End", inDateRange.To.ToString());

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())


                        while (reader.Read())
                        {
                            XCRWOFF offDay = new XCRWOFF(reader);

                            // Only the first row for each date is kept. For example, a type 1 and
                            // a type 3 row on the same date produce one entry. Because the query
                            // orders only by OffDate, it does not fix which of the same-date rows
                            // comes first.
                            if (!offDays.ContainsKey(offDay.OffDate))
                            {
                                offDays.Add(offDay.OffDate, offDay);
                            }
                        }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return offDays;
        }

        /// <summary>
        /// Returns the set of dates in the range on which the depot is off, as a dictionary whose
        /// values are always true. Type 1 rows count here only when their DepotName is the
        /// all-depots name, unlike GetCrewOffDaysinRange. The result is null, not empty, when no
        /// rows are found or an error happens before the first row is read.
        /// </summary>
        public static Dictionary<Date, bool> GetDepotOffDays(string inDepotName, ValueRange<Date> inDateRange)
        {
            Dictionary<Date, bool> results = null;

            try
            {

                if (inDateRange == null)
                {
                    // With no range given, the range runs from new Date() to 27 days after it.
                    // Because between is inclusive, that covers 28 dates.
                    Date today = new Date();
                    Date end = new Date(today).AddDays(27);
                    inDateRange = new ValueRange<Date>(today, end);

                }

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = "SELECT [OffDate] FROM dbo.[XCRWOFF] WHERE (([OffType] = 1 AND [DepotName] = @All) OR ([OffType] = 2 AND [DepotName] = @DepotName)) AND [OffDate] between @Start and @End";
                    SqlHelper.AddWithValue(sqlCommand, "@DepotName", inDepotName);
                    SqlHelper.AddWithValue(sqlCommand, "@All", "ALL DEPOTS OFF");
                    SqlHelper.AddWithValue(sqlCommand, "@Start", inDateRange.From.ToString());
                    SqlHelper.AddWithValue(sqlCommand, "@End", inDateRange.To.ToString());

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())

                        while (reader.Read())
                        {
                            // Created only when the first row arrives, which is why a query with
                            // no rows leaves the result null.
                            if (results == null)
                            {
                                results = new Dictionary<Date, bool>();
                            }

                            // Uses the indexer instead of Add, so a date returned by both a type 1
                            // and a type 2 row overwrites its entry instead of throwing.
                            results[new Date(reader.GetString(0))] = true;
                        }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }

            return results;
        }

        // Constructor for new object
        public XCRWOFF()
        {
            // Each property and its cached field get the same default, so a fresh object has no
            // pending differences. CrewOffID 0 makes ExistsInDatabase false, and Save will insert
            // the object.
            CrewOffID = _crewOffID = 0;
            OffType = _offType = 0;
            DepotName = _depotName = "";
            CrewName = _crewName = "";
            OffDate = _offDate = null;
            Description = _description = "";
            Unused = _unused = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The parameterless constructor passes true to AddOnInit. The copy, reader and Merge
            // paths pass false.
            AddOnInit(true);
        }

        // Constructor for copy of xcrwoff
        public XCRWOFF(XCRWOFF xcrwoff, bool clearPrimaryKey = true) : this()
        {
            // With a null source, the object keeps the defaults from this(). By default the key
            // stays 0, so saving the copy inserts a new row. Passing clearPrimaryKey false makes
            // the copy share the id, and so makes it Equal to the source.
            if (xcrwoff != null)
            {
                if (!clearPrimaryKey)
                {
                    CrewOffID = _crewOffID = xcrwoff.CrewOffID;
                }
                // The caches are filled from the source's current property values, not from its
                // cached fields. Unsaved edits on the source therefore count as unchanged in the
                // copy, and Save will not send them.
                OffType = _offType = xcrwoff.OffType;
                DepotName = _depotName = xcrwoff.DepotName;
                CrewName = _crewName = xcrwoff.CrewName;
                OffDate = _offDate = xcrwoff.OffDate;
                Description = _description = xcrwoff.Description;
                Unused = _unused = xcrwoff.Unused;
                InsertedBy = _insertedBy = xcrwoff.InsertedBy;
                InsertedDateTime = _insertedDateTime = xcrwoff.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xcrwoff.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xcrwoff.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        // Constructor for loading from a result set
        internal XCRWOFF(SqlDataReader rs) : this()
        {
            // Runs after this() has already called AddOnInit(true), so both calls happen for
            // reader-built objects.
            Init(rs);
            AddOnInit(false);
        }

        // internal init
        private void Init(SqlDataReader rs)
        {
            // Ordinals follow BASE_QUERY. Every value goes into both the property and its cache,
            // so a freshly loaded or refreshed object has no pending changes. Refresh reuses this
            // method, which means it also overwrites any unsaved edits. Only the two date-time
            // columns go through a null-aware read.
            CrewOffID = _crewOffID = rs.GetInt32(0);
            OffType = _offType = rs.GetByte(1);
            DepotName = _depotName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            CrewName = _crewName = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            OffDate = _offDate = Date.DateFromString(rs.GetString(4));
            Description = _description = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Unused = _unused = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        // Merge
        public void Merge(XCRWOFF xcrwoff)
        {
            // Copies every value except CrewOffID onto the properties only, leaving the caches as
            // they are. The merged values therefore count as changes in the next UPDATE.
            // AddOnInit(false) runs even when the source is null.
            if (xcrwoff != null)
            {
                OffType = xcrwoff.OffType;
                DepotName = xcrwoff.DepotName;
                CrewName = xcrwoff.CrewName;
                OffDate = xcrwoff.OffDate;
                Description = xcrwoff.Description;
                Unused = xcrwoff.Unused;
                InsertedBy = xcrwoff.InsertedBy;
                InsertedDateTime = xcrwoff.InsertedDateTime;
                LastChangedBy = xcrwoff.LastChangedBy;
                LastChangedDateTime = xcrwoff.LastChangedDateTime;
            }

            AddOnInit(false);
        }

        // PROPERTIES

        public Int32 CrewOffID { get; internal set; }
        /// <summary>
        /// OffType and the other settable properties are what Save compares with the caches.
        /// CrewOffID and the audit properties have internal setters.
        /// </summary>
        public Byte OffType { get; set; }
        public String DepotName { get; set; }
        public String CrewName { get; set; }
        public Zenlavo.Model.Types.Date OffDate { get; set; }
        public String Description { get; set; }
        public String Unused { get; set; }
        /// <summary>
        /// Save never writes these four audit values. They come back from the database through
        /// Refresh. LastChangedDateTime also serves as the concurrency check in the UPDATE.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Zero means not yet inserted. A successful Delete sets it back to zero, which turns the
        /// object into an insert candidate again.
        /// </summary>
        public override bool ExistsInDatabase { get { return CrewOffID != 0; } }

        public override bool IsInsert { get { return !ExistsInDatabase; } }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return CrewOffID.ToString();
            }
        }

        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. It then runs PreSave, runs validation
        /// unless skipped, writes only if the operation list has no error, refreshes on success,
        /// and calls PostSave. Exceptions are logged and recorded, and the returned list is never
        /// null.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationList = null;

            IDataValidator dataValidator = null;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        PreSave(operationList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!operationList.IsError)
                        {
                            // first decides whether a comma goes before the next assignment.
                            // doCommand records whether any column changed at all.
                            Boolean first = true;
                            Boolean doCommand = false;

                            sqlCommand.CommandText = "UPDATE [dbo].[XCRWOFF] SET ";

                            if (OffType != _offType)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[OffType]=@OffType";
                                SqlHelper.AddWithValue(sqlCommand, "@OffType", OffType);

                                doCommand = true;
                                first = false;
                            }

                            if (DepotName != _depotName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[DepotName]=@DepotName";
                                // String parameters use fixed widths: 30 for DepotName and
                                // CrewName, 50 for Description, and UNUSED_SIZE for Unused. These
                                // match the INSERT below.
                                SqlHelper.AddWithValue(sqlCommand, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));

                                doCommand = true;
                                first = false;
                            }

                            if (CrewName != _crewName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[CrewName]=@CrewName";
                                SqlHelper.AddWithValue(sqlCommand, "@CrewName", SqlDbType.Char, 30, EvalSqlString(false, true, CrewName));

                                doCommand = true;
                                first = false;
                            }

                            if (OffDate != _offDate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[OffDate]=@OffDate";
                                SqlHelper.AddWithValue(sqlCommand, "@OffDate", OffDate);

                                doCommand = true;
                                first = false;
                            }

                            if (Description != _description)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(sqlCommand, "@Description", SqlDbType.Char, 50, EvalSqlString(false, true, Description));

                                doCommand = true;
                                first = false;
                            }

                            if (Unused != _unused)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(sqlCommand, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));

                                doCommand = true;
                                first = false;
                            }

                            // The WHERE clause is appended even when no column changed; in that
                            // case the command is simply never executed.
                            sqlCommand.CommandText += " WHERE [CrewOffID]=@CrewOffID ";
                            SqlHelper.AddWithValue(sqlCommand, "@CrewOffID", CrewOffID);

                            // The row is updated only if its LastChangedDateTime still equals the
                            // value this object loaded, or is still NULL. If another save changed
                            // the row in between, the WHERE matches no row.
                            if (LastChangedDateTime == null)
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed column, no SQL runs, no Save result is added and no
                            // Refresh happens, but PostSave still runs.
                            if (doCommand)
                            {
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                operationList.AddResult("Save", sqlResponse);

                                if (!sqlResponse.IsError)
                                {
                                    // Reloading re-caches the saved values and picks up the audit
                                    // columns that the database side set.
                                    Refresh();
                                }
                            }

                            PostSave(operationList, skipValidation);
                        }
                    }
                    else
                    {
                        // INSERT
                        operationList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(operationList, skipValidation);

                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!operationList.IsError)
                        {
                            // CrewOffID and the audit columns are left out; the identity value
                            // comes back from the insert helper.
                            sqlCommand.CommandText = "INSERT INTO [dbo].[XCRWOFF] ([OffType],[DepotName],[CrewName],[OffDate],[Description],[Unused]) " +
                                                                           "VALUES (@OffType,@DepotName,@CrewName,@OffDate,@Description,@Unused)";

                            SqlHelper.AddWithValue(sqlCommand, "@OffType", OffType);
                            SqlHelper.AddWithValue(sqlCommand, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                            SqlHelper.AddWithValue(sqlCommand, "@CrewName", SqlDbType.Char, 30, EvalSqlString(false, true, CrewName));
                            SqlHelper.AddWithValue(sqlCommand, "@OffDate", OffDate);
                            SqlHelper.AddWithValue(sqlCommand, "@Description", SqlDbType.Char, 50, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(sqlCommand, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));

                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            operationList.AddResult("Save", sqlResponse);

                            if (!sqlResponse.IsError)
                            {
                                // CrewOffID must be set before Refresh, because Refresh looks the
                                // row up by CrewOffID and would otherwise search for 0.
                                CrewOffID = sqlResponse.Identity;
                                Refresh();
                            }

                            PostSave(operationList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Covers exceptions thrown before either branch created the list, such as a
                // failure while getting the command. The operation kind is inferred from the key
                // at that moment.
                if (operationList == null) operationList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationList.AddResult("Save", e);
            }

            return operationList;
        }

        /// <summary>
        /// Re-reads the row by CrewOffID and overwrites both properties and caches. Returns false
        /// and leaves the object untouched when no row matches, for example for id 0 or a deleted
        /// row, or when an error occurs.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;

            try
            {

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [CrewOffID]=@CrewOffID";

                    SqlHelper.AddWithValue(sqlCommand, "@CrewOffID", CrewOffID);

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        if (reader.Read())
                        {
                            Init(reader);

                            result = true;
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

        /// <summary>
        /// Returns null both when no row has this id and when the query fails.
        /// </summary>
        public static XCRWOFF Get(Int32 CrewOffID)
        {
            XCRWOFF result = null;

            try
            {

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [CrewOffID]=@CrewOffID";

                    SqlHelper.AddWithValue(sqlCommand, "@CrewOffID", CrewOffID);

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        if (reader.Read())
                        {
                            result = new XCRWOFF(reader);
                        }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Unlike Get(string), a failure here discards any rows already read and returns an empty
        /// list.
        /// </summary>
        public static List<XCRWOFF> Get(List<int> CrewOffID)
        {
            List<XCRWOFF> results = new List<XCRWOFF>();

            try
            {

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[CrewOffID]", CrewOffID, false, false);

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        while (reader.Read())
                        {
                            results.Add(new XCRWOFF(reader));
                        }
                }

            }
            catch (Exception e)
            {
                LOG.Error(e);
                results = new List<XCRWOFF>();
            }

            return results;
        }

        /// <summary>
        /// Discards unsaved edits by copying the cached fields back, which restores the state of
        /// the last load, copy, refresh or successful delete.
        /// </summary>
        public void ResetFromCached()
        {
            CrewOffID = _crewOffID;
            OffType = _offType;
            DepotName = _depotName;
            CrewName = _crewName;
            OffDate = _offDate;
            Description = _description;
            Unused = _unused;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, there is no PreSave step. PostDelete runs whenever validation passes,
        /// whether or not the DELETE succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator dataValidator = null;

            try
            {

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!operationList.IsError)
                    {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[XCRWOFF] " +
                                                 "WHERE [CrewOffID]=@CrewOffID";

                        SqlHelper.AddWithValue(sqlCommand, "@CrewOffID", CrewOffID);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        operationList.AddResult("Delete", sqlResponse);

                        PostDelete(operationList);

                        if (!sqlResponse.IsError)
                        {
                            // After a successful delete, the key and audit values are cleared in
                            // both properties and caches, while the other values stay. A later
                            // Save would therefore insert them as a new row.
                            CrewOffID = _crewOffID = 0;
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
                operationList.AddResult("Delete", e);
            }

            return operationList;
        }

        public override string ToString()
        {
            // Returns the table name, not the key, so all instances print the same.
            return TABLE;
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on CrewOffID, so all unsaved objects with id 0 are equal to
            // each other. The hash code changes when Save assigns the identity, so an object
            // placed in a hash-based collection before insert can no longer be found there
            // afterwards.
            return obj != null && obj is XCRWOFF && ((XCRWOFF)obj).CrewOffID == CrewOffID;
        }

        public override int GetHashCode()
        {
            return CrewOffID.GetHashCode();
        }
    }
}
