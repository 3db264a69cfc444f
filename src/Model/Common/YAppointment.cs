// NOTE: Automatically generated Zenlavo.Model.Common.YAppointment model
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Row model for the [dbo].[YAppointment] table. Each column lives twice: once in a public
    /// property that callers edit, and once in a private underscore field holding the value last
    /// loaded from or written to the database. Save compares the two sets to decide what to write.
    /// Refresh and Init reset both sets from the database, and ResetFromCached copies the stored
    /// set back over the edited one.
    /// </summary>
    public class YAppointment : AbstractModel
    {
        //
        //  Class Constants
        //
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(YAppointment).FullName);
        /// <summary>
        /// Returned by DefaultFriendlyName. The SQL strings below spell the table name out
        /// literally, so renaming the table means changing both.
        /// </summary>
        public static readonly System.String TABLE = "YAppointment";
        /// <summary>
        /// Column-name constants. The SQL in this class writes column names literally rather than
        /// building them from these, so a rename must be made in both places.
        /// </summary>
        public static readonly System.String CN_AppointmentID = "AppointmentID";
        public static readonly System.String CN_HomeBuyerID = "HomeBuyerID";
        public static readonly System.String CN_DesignConsultant = "DesignConsultant";
        public static readonly System.String CN_DesignCenter = "DesignCenter";
        public static readonly System.String CN_Date = "Date";
        public static readonly System.String CN_StartTime = "StartTime";
        public static readonly System.String CN_EndTime = "EndTime";
        public static readonly System.String CN_Details = "Details";
        public static readonly System.String CN_ApptNumber = "ApptNumber";
        public static readonly System.String CN_Cancelled = "Cancelled";
        public static readonly System.String CN_Confirmed = "Confirmed";
        public static readonly System.String CN_Print = "Print";
        public static readonly System.String CN_DropIn = "DropIn";
        public static readonly System.String CN_Type = "Type";
        public static readonly System.String CN_UnusedString = "UnusedString";
        public static readonly System.String CN_InsertedBy = "InsertedBy";
        public static readonly System.String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly System.String CN_LastChangedBy = "LastChangedBy";
        public static readonly System.String CN_LastChangedDateTime = "LastChangedDateTime";
        //
        //  Size Constants
        //
        public static readonly int DESIGNCONSULTANT_SIZE = 50;
        /// <summary>
        /// Sizes passed as the parameter length for the VarChar columns in Save. DATE_SIZE,
        /// STARTTIME_SIZE and ENDTIME_SIZE are not passed to any parameter here, because Date,
        /// StartTime and EndTime are added without an explicit type or size.
        /// </summary>
        public static readonly int DESIGNCENTER_SIZE = 50;
        public static readonly int DATE_SIZE = 9;
        public static readonly int STARTTIME_SIZE = 8;
        public static readonly int ENDTIME_SIZE = 8;
        public static readonly int DETAILS_SIZE = 254;
        public static readonly int TYPE_SIZE = 25;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals that Init reads, so adding, removing or
        /// reordering a column means changing the indexes in Init to match. It ends in a space so
        /// that callers can append "WHERE ..." directly. WITH(NOLOCK) lets these reads see
        /// uncommitted data from other transactions.
        /// </summary>
        internal static System.String BASE_QUERY = "SELECT [YAppointment].[AppointmentID],[YAppointment].[HomeBuyerID],[YAppointment].[DesignConsultant],[YAppointment].[DesignCenter],[YAppointment].[Date],[YAppointment].[StartTime],[YAppointment].[EndTime],[YAppointment].[Details],[YAppointment].[ApptNumber],[YAppointment].[Cancelled],[YAppointment].[Confirmed],[YAppointment].[Print],[YAppointment].[DropIn],[YAppointment].[Type],[YAppointment].[UnusedString],[YAppointment].[InsertedBy],[YAppointment].[InsertedDateTime],[YAppointment].[LastChangedBy],[YAppointment].[LastChangedDateTime] FROM [dbo].[YAppointment] WITH(NOLOCK) ";

        //
        //	Members
        //
        private int _appointmentID;
        /// <summary>
        /// The underscore fields are the stored snapshot. They are set together with the properties
        /// in the constructors, Init and Delete, but not in Merge or by property setters. Save
        /// writes a column only when its property differs from its field here.
        /// </summary>
        private int? _homeBuyerID;
        private System.String _designConsultant;
        private System.String _designCenter;
        private Zenlavo.Model.Types.Date _date;
        private Zenlavo.Model.Types.Time _startTime;
        private Zenlavo.Model.Types.Time _endTime;
        private System.String _details;
        private bool _apptNumber;
        private bool _cancelled;
        private bool _confirmed;
        private bool _print;
        private bool _dropIn;
        private System.String _type;
        private System.String _unusedString;
        private System.String _insertedBy;
        private DateTime? _insertedDateTime;
        private System.String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // CONSTRUCTORS
        public YAppointment()
        {
            // Both property and snapshot start at the same defaults, so a fresh object reports no
            // changes. A key of 0 makes ExistsInDatabase false, and the first Save will insert.
            AppointmentID = _appointmentID = 0;
            HomeBuyerID = _homeBuyerID = null;
            DesignConsultant = _designConsultant = "";
            DesignCenter = _designCenter = "";
            Date = _date = null;
            StartTime = _startTime = null;
            EndTime = _endTime = null;
            Details = _details = "";
            ApptNumber = _apptNumber = false;
            Cancelled = _cancelled = false;
            Confirmed = _confirmed = false;
            Print = _print = false;
            DropIn = _dropIn = false;
            Type = _type = "";
            UnusedString = _unusedString = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Called with true only from this constructor. The copy and database constructors run
            // this one first and then call AddOnInit again with false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies another appointment's values into both the properties and the snapshot. With the
        /// default clearPrimaryKey of true, the key stays 0, so saving the copy inserts a new row
        /// rather than updating the source row.
        /// </summary>
        public YAppointment(YAppointment yappointment, bool clearPrimaryKey = true) : this()
        {
            // With a null source, the object keeps only the defaults from the chained constructor,
            // and AddOnInit(false) is not called.
            if (yappointment != null)
            {
                if (!clearPrimaryKey)
                {
                    // Keeping the key makes this copy target the same row. Because
                    // LastChangedDateTime is copied too, its update is checked against the same
                    // concurrency value as the source.
                    AppointmentID = _appointmentID = yappointment.AppointmentID;
                }
                HomeBuyerID = _homeBuyerID = yappointment.HomeBuyerID;
                DesignConsultant = _designConsultant = yappointment.DesignConsultant;
                DesignCenter = _designCenter = yappointment.DesignCenter;
                Date = _date = yappointment.Date;
                StartTime = _startTime = yappointment.StartTime;
                EndTime = _endTime = yappointment.EndTime;
                Details = _details = yappointment.Details;
                ApptNumber = _apptNumber = yappointment.ApptNumber;
                Cancelled = _cancelled = yappointment.Cancelled;
                Confirmed = _confirmed = yappointment.Confirmed;
                Print = _print = yappointment.Print;
                DropIn = _dropIn = yappointment.DropIn;
                Type = _type = yappointment.Type;
                UnusedString = _unusedString = yappointment.UnusedString;
                InsertedBy = _insertedBy = yappointment.InsertedBy;
                InsertedDateTime = _insertedDateTime = yappointment.InsertedDateTime;
                LastChangedBy = _lastChangedBy = yappointment.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = yappointment.LastChangedDateTime;
                AddOnInit(false);
            }
        }

         // Database Constructor
        internal YAppointment(SqlDataReader rs) : this()
        {
            // Loads the current row of an already-positioned reader. Get calls this only after
            // rs.Read() has returned true.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads columns by position in BASE_QUERY order and sets each property and its snapshot
        /// field to the same value, so after a load or Refresh, Save sees no pending changes. Only
        /// columns 1, 16 and 18 go through the SqlHelper nullable readers. The others are read with
        /// GetString, GetInt32 or GetByte, which throw if the column holds database NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            AppointmentID = _appointmentID = rs.GetInt32(0);
            HomeBuyerID = _homeBuyerID = SqlHelper.GetNullableInt(rs, 1);
            DesignConsultant = _designConsultant = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DesignCenter = _designCenter = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            // Date, StartTime and EndTime are stored as text and parsed into the Zenlavo date and
            // time types here. Save passes the typed objects back as parameters without a declared
            // SQL type.
            Date = _date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(4));
            StartTime = _startTime = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(5), false);
            EndTime = _endTime = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(6), false);
            Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            // The five flag columns are read as bytes and converted to bool through
            // Utilities.ConvertType, with false as the default argument.
            ApptNumber = _apptNumber = Utilities.ConvertType(rs.GetByte(8), default(bool));
            Cancelled = _cancelled = Utilities.ConvertType(rs.GetByte(9), default(bool));
            Confirmed = _confirmed = Utilities.ConvertType(rs.GetByte(10), default(bool));
            Print = _print = Utilities.ConvertType(rs.GetByte(11), default(bool));
            DropIn = _dropIn = Utilities.ConvertType(rs.GetByte(12), default(bool));
            Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 16);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 18);
        }

        /// <summary>
        /// Copies every value except the key into the properties only, leaving the snapshot
        /// untouched. A Save after Merge therefore writes each column whose merged value differs
        /// from the stored one. The audit properties are copied as well. Save never writes those
        /// columns, but the copied LastChangedDateTime does become the value the UPDATE checks for
        /// concurrency.
        /// </summary>
        public void Merge(YAppointment yappointment)
        {
            if (yappointment != null)
            {
                HomeBuyerID = yappointment.HomeBuyerID;
                DesignConsultant = yappointment.DesignConsultant;
                DesignCenter = yappointment.DesignCenter;
                Date = yappointment.Date;
                StartTime = yappointment.StartTime;
                EndTime = yappointment.EndTime;
                Details = yappointment.Details;
                ApptNumber = yappointment.ApptNumber;
                Cancelled = yappointment.Cancelled;
                Confirmed = yappointment.Confirmed;
                Print = yappointment.Print;
                DropIn = yappointment.DropIn;
                Type = yappointment.Type;
                UnusedString = yappointment.UnusedString;
                InsertedBy = yappointment.InsertedBy;
                InsertedDateTime = yappointment.InsertedDateTime;
                LastChangedBy = yappointment.LastChangedBy;
                LastChangedDateTime = yappointment.LastChangedDateTime;
            }

            // Runs even when the source is null.
            AddOnInit(false);
        }

        // SETTERS
        public int AppointmentID { get; internal set; }

        // SETTERS
        public int? HomeBuyerID { get; set; }

        // SETTERS
        public System.String DesignConsultant { get; set; }

        // SETTERS
        public System.String DesignCenter { get; set; }

        // SETTERS
        public Zenlavo.Model.Types.Date Date { get; set; }

        // SETTERS
        public Zenlavo.Model.Types.Time StartTime { get; set; }

        // SETTERS
        public Zenlavo.Model.Types.Time EndTime { get; set; }

        // SETTERS
        public System.String Details { get; set; }

        // SETTERS
        public bool ApptNumber { get; set; }

        // SETTERS
        public bool Cancelled { get; set; }

        // SETTERS
        public bool Confirmed { get; set; }

        // SETTERS
        public bool Print { get; set; }

        // SETTERS
        public bool DropIn { get; set; }

        // SETTERS
        public System.String Type { get; set; }

        // SETTERS
        public System.String UnusedString { get; set; }

        // SETTERS
        public System.String InsertedBy { get; internal set; }

        // SETTERS
        public DateTime? InsertedDateTime { get; internal set; }

        // SETTERS
        public System.String LastChangedBy { get; internal set; }

        // SETTERS
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A key of 0 is the only test for whether the row is stored. Delete resets the key to 0,
        /// so a later Save on the same object inserts a fresh row.
        /// </summary>
        public override bool ExistsInDatabase => (AppointmentID != 0);
        public override bool IsInsert => !ExistsInDatabase;

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives "0" for an appointment that has not been saved yet.
                return AppointmentID.ToString();
            }
        }

        public override string DefaultFriendlyName => TABLE;

        /// <summary>
        /// Inserts or updates depending on ExistsInDatabase. PreSave runs first, then validation
        /// unless skipValidation is set. If results then report an error, no SQL runs and PostSave
        /// is skipped. Exceptions are logged and added to results instead of being thrown, so
        /// callers must inspect the returned list.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList results = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(results, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!results.IsError)
                        {
                            // firstSqlParameter controls the comma between SET items, and
                            // haveValues records whether any column changed.
                            bool firstSqlParameter = true;
                            bool haveValues = false;
                            cmd.CommandText = "UPDATE [dbo].[YAppointment] SET ";
                            // One test per writable column: a column is added to SET only when its
                            // property differs from the snapshot. Example: if only Cancelled went
                            // from false to true and LastChangedDateTime is set, the text becomes
                            // "UPDATE [dbo].[YAppointment] SET [Cancelled]=@Cancelled WHERE
                            // [AppointmentID]=@AppointmentID AND
                            // [LastChangedDateTime]=@LastChangedDateTime". The key and the four
                            // audit columns are never in this list.
                            if (HomeBuyerID != _homeBuyerID) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[HomeBuyerID]=@HomeBuyerID"; SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID); haveValues = true; firstSqlParameter = false; }
                            if (DesignConsultant != _designConsultant) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[DesignConsultant]=@DesignConsultant"; SqlHelper.AddWithValue(cmd, "@DesignConsultant", SqlDbType.VarChar, DESIGNCONSULTANT_SIZE, EvalSqlString(false, true, DesignConsultant)); haveValues = true; firstSqlParameter = false; }
                            if (DesignCenter != _designCenter) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[DesignCenter]=@DesignCenter"; SqlHelper.AddWithValue(cmd, "@DesignCenter", SqlDbType.VarChar, DESIGNCENTER_SIZE, EvalSqlString(false, true, DesignCenter)); haveValues = true; firstSqlParameter = false; }
                            // Date, StartTime and EndTime are compared with whatever != their
                            // types define, so whether a new but equal object counts as a change
                            // depends on those types.
                            if (Date != _date) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[Date]=@Date"; SqlHelper.AddWithValue(cmd, "@Date", Date); haveValues = true; firstSqlParameter = false; }
                            if (StartTime != _startTime) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[StartTime]=@StartTime"; SqlHelper.AddWithValue(cmd, "@StartTime", StartTime); haveValues = true; firstSqlParameter = false; }
                            if (EndTime != _endTime) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[EndTime]=@EndTime"; SqlHelper.AddWithValue(cmd, "@EndTime", EndTime); haveValues = true; firstSqlParameter = false; }
                            if (Details != _details) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[Details]=@Details"; SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details)); haveValues = true; firstSqlParameter = false; }
                            if (ApptNumber != _apptNumber) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[ApptNumber]=@ApptNumber"; SqlHelper.AddWithValue(cmd, "@ApptNumber", ApptNumber); haveValues = true; firstSqlParameter = false; }
                            if (Cancelled != _cancelled) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[Cancelled]=@Cancelled"; SqlHelper.AddWithValue(cmd, "@Cancelled", Cancelled); haveValues = true; firstSqlParameter = false; }
                            if (Confirmed != _confirmed) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[Confirmed]=@Confirmed"; SqlHelper.AddWithValue(cmd, "@Confirmed", Confirmed); haveValues = true; firstSqlParameter = false; }
                            if (Print != _print) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[Print]=@Print"; SqlHelper.AddWithValue(cmd, "@Print", Print); haveValues = true; firstSqlParameter = false; }
                            if (DropIn != _dropIn) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[DropIn]=@DropIn"; SqlHelper.AddWithValue(cmd, "@DropIn", DropIn); haveValues = true; firstSqlParameter = false; }
                            if (Type != _type) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[Type]=@Type"; SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type)); haveValues = true; firstSqlParameter = false; }
                            // This column is sent as a one-character Char.
                            if (UnusedString != _unusedString) { cmd.CommandText += (!firstSqlParameter ? "," : "") + "[UnusedString]=@UnusedString"; SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString)); haveValues = true; firstSqlParameter = false; }
                            // The trailing space before AND matters because the concurrency
                            // condition is appended straight after this text.
                            cmd.CommandText += " WHERE [AppointmentID]=@AppointmentID ";
                            SqlHelper.AddWithValue(cmd, "@AppointmentID", AppointmentID);
                            // The row must still carry the LastChangedDateTime this object holds.
                            // A null is matched with IS NULL, since "= NULL" never matches in SQL.
                            // If another writer changed the timestamp, the WHERE finds no row.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime) LastChangedDateTime);
                            }
                            // When nothing changed, the built UPDATE is never executed, yet
                            // PostSave below still runs.
                            if (haveValues)
                            {
                                // The expected value of 1 is handed to the helper together with
                                // the command, and the helper's SqlResponse is stored under
                                // "Save".
                                SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                results.AddResult("Save", res);
                                if (!res.IsError)
                                {
                                    // Reloads both properties and snapshot so that later Saves
                                    // compare against what is now stored, including audit columns
                                    // this class never writes. Refresh reports failure only
                                    // through its bool, which is ignored here.
                                    Refresh();
                                }
                            }

                            PostSave(results, skipValidation);
                        }
                    }
                    else
                    {
                        results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(results, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!results.IsError)
                        {
                            // The key and the audit columns are left out, so the insert supplies
                            // no value for them. Every writable column is sent, whether or not it
                            // changed.
                            cmd.CommandText = "INSERT INTO [dbo].[YAppointment] ([HomeBuyerID],[DesignConsultant],[DesignCenter],[Date],[StartTime],[EndTime],[Details],[ApptNumber],[Cancelled],[Confirmed],[Print],[DropIn],[Type],[UnusedString]) VALUES (@HomeBuyerID,@DesignConsultant,@DesignCenter,@Date,@StartTime,@EndTime,@Details,@ApptNumber,@Cancelled,@Confirmed,@Print,@DropIn,@Type,@UnusedString)";
                            SqlHelper.AddWithValue(cmd, "@HomeBuyerID", HomeBuyerID);
                            SqlHelper.AddWithValue(cmd, "@DesignConsultant", SqlDbType.VarChar, DESIGNCONSULTANT_SIZE, EvalSqlString(false, true, DesignConsultant));
                            SqlHelper.AddWithValue(cmd, "@DesignCenter", SqlDbType.VarChar, DESIGNCENTER_SIZE, EvalSqlString(false, true, DesignCenter));
                            SqlHelper.AddWithValue(cmd, "@Date", Date);
                            SqlHelper.AddWithValue(cmd, "@StartTime", StartTime);
                            SqlHelper.AddWithValue(cmd, "@EndTime", EndTime);
                            SqlHelper.AddWithValue(cmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                            SqlHelper.AddWithValue(cmd, "@ApptNumber", ApptNumber);
                            SqlHelper.AddWithValue(cmd, "@Cancelled", Cancelled);
                            SqlHelper.AddWithValue(cmd, "@Confirmed", Confirmed);
                            SqlHelper.AddWithValue(cmd, "@Print", Print);
                            SqlHelper.AddWithValue(cmd, "@DropIn", DropIn);
                            SqlHelper.AddWithValue(cmd, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));

                            {
                                // Runs the insert and returns the new identity value in
                                // res.Identity.
                                SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                                results.AddResult("Save", res);
                                if (!res.IsError)
                                {
                                    // Setting the key first is what lets Refresh find the new row.
                                    // After this, ExistsInDatabase is true and the next Save
                                    // updates.
                                    AppointmentID = res.Identity;
                                    Refresh();
                                }
                            }

                            PostSave(results, skipValidation);
                        }
                    }
                }
            } catch (Exception ex)
            {
                LOG.Error(ex);
                // results is still null if the exception came before an operation was chosen, for
                // example while obtaining the command. The operation type is then taken from the
                // key at that moment.
                if (results == null)
                {
                    results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                results.AddResult("Save", ex);
            }

            return results;
        }

        /// <summary>
        /// Re-reads the row by key into both properties and snapshot, discarding unsaved edits. It
        /// returns false, without changing anything, when no row matches or an exception is logged,
        /// so a key of 0 normally yields false.
        /// </summary>
        public override bool Refresh()
        {
            var isSuccess = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [AppointmentID]=@AppointmentID";
                    SqlHelper.AddWithValue(cmd, "@AppointmentID", AppointmentID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            isSuccess = true;
                        }
                    }
                }
            } catch (Exception ex)
            {
                LOG.Error(ex);
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns null both when no row has the key and when the query throws. The error is only
        /// logged, so callers cannot tell the two apart.
        /// </summary>
        public static YAppointment Get(int AppointmentID)
        {
            YAppointment ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [AppointmentID]=@AppointmentID";
                    SqlHelper.AddWithValue(cmd, "@AppointmentID", AppointmentID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ret = new YAppointment(rs);
                        }
                    }
                }
            } catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        public static List<YAppointment> Get(List<int> AppointmentID)
        {
            var ret = new List<YAppointment>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[AppointmentID]", AppointmentID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ret.Add(new YAppointment(rs));
                        }
                    }
                }
            } catch (Exception ex)
            {
                LOG.Error(ex);
                ret = new List<YAppointment>();
            }
            return ret;
        }

        /// <summary>
        /// Undoes unsaved edits by copying the snapshot back over every property, including the key
        /// and audit values. No database call is made.
        /// </summary>
        public void ResetFromCached()
        {
            AppointmentID = _appointmentID;
            HomeBuyerID = _homeBuyerID;
            DesignConsultant = _designConsultant;
            DesignCenter = _designCenter;
            Date = _date;
            StartTime = _startTime;
            EndTime = _endTime;
            Details = _details;
            ApptNumber = _apptNumber;
            Cancelled = _cancelled;
            Confirmed = _confirmed;
            Print = _print;
            DropIn = _dropIn;
            Type = _type;
            UnusedString = _unusedString;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row by key after optional validation. Unlike Save, there is no pre-hook.
        /// PostDelete runs after the delete is attempted, whether or not it succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        results.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!results.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[YAppointment] WHERE [AppointmentID]=@AppointmentID";
                        SqlHelper.AddWithValue(cmd, "@AppointmentID", AppointmentID);
                        // The result of the delete is added under "Delete". Its IsError decides
                        // below whether the object forgets its key.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        results.AddResult("Delete", res);
                        PostDelete(results);
                        if (!res.IsError)
                        {
                            // Only the key and audit values are cleared, in both properties and
                            // snapshot. The other columns keep their values, so a later Save
                            // inserts a new row holding the same data.
                            AppointmentID = _appointmentID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception ex)
            {
                LOG.Error(ex);
                // Exceptions are logged and recorded in results rather than thrown, just as in
                // Save.
                results.AddResult("Delete", ex);
            }
            return results;
        }

        public override string ToString()
        {
            // Returns the fixed table name, not the key or any field values.
            return "YAppointment";
        }

        public override bool Equals(object obj)
        {
            // Identity is the key alone. Two unsaved appointments both have key 0 and compare
            // equal, whatever their other fields.
            return (obj != null && obj is YAppointment && ((YAppointment)obj).AppointmentID == AppointmentID);
        }

        public override int GetHashCode()
        {
            // Follows Equals by hashing only the key. The hash changes when an insert assigns a
            // key or a delete clears it.
            return AppointmentID.GetHashCode();
        }
    }
}
