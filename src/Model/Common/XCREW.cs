/*
 * Maps rows of the XCREW table to objects and writes them back. BASE_QUERY and Init load a row,
 * setting each public property and a matching private field to the same value; those private
 * fields are the baseline that Save compares against. Save sends an UPDATE of only the changed
 * columns when SeqNum is non-zero, and otherwise an INSERT of every editable column; after a
 * successful write it calls Refresh, which reloads the row and resets the baseline. Get and List
 * go through the private Query helper, and Delete removes the row by key and makes the object
 * unsaved again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one SchedulePro installation crew: its depot, contact details, working days and the
    /// personnel or supplier record behind it. Status set means the crew is inactive.
    /// </summary>
    public class XCREW : AbstractModel
    {
        /// <summary>
        /// Used only in the catch blocks of Save, Refresh, Query and Delete, which log the
        /// exception instead of passing it on to the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XCREW).FullName);

        /// <summary>
        /// TABLE also serves as DefaultFriendlyName. The SQL text in this class spells every column
        /// name out literally rather than using these constants, so a column rename has to change
        /// both places.
        /// </summary>
        public static readonly string TABLE = "XCREW";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CrewName = "CrewName";
        public static readonly string CN_DepotName = "DepotName";
        public static readonly string CN_CrewDescription = "CrewDescription";
        public static readonly string CN_Telephone1 = "Telephone1";
        public static readonly string CN_Telephone1Descrip = "Telephone1Descrip";
        public static readonly string CN_Telephone2 = "Telephone2";
        public static readonly string CN_Telephone2Descrip = "Telephone2Descrip";
        public static readonly string CN_Address1 = "Address1";
        public static readonly string CN_Address2 = "Address2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_WorkDays1 = "WorkDays1";
        public static readonly string CN_WorkDays2 = "WorkDays2";
        public static readonly string CN_WorkDays3 = "WorkDays3";
        public static readonly string CN_WorkDays4 = "WorkDays4";
        public static readonly string CN_WorkDays5 = "WorkDays5";
        public static readonly string CN_WorkDays6 = "WorkDays6";
        public static readonly string CN_WorkDays7 = "WorkDays7";
        public static readonly string CN_PerSeqNum = "PerSeqNum";
        public static readonly string CN_SupSeqNum = "SupSeqNum";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_CrewNickname = "CrewNickname";
        public static readonly string CN_ZENLAVOCrewName = "ZENLAVOCrewName";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Unused = "Unused";
        public static readonly string CN_Switch1 = "Switch1";
        public static readonly string CN_Username = "Username";
        public static readonly string CN_Password = "Password";
        public static readonly string CN_Email = "Email";
        public static readonly string CN_JobId = "JobId";
        public static readonly string CN_JobStatus = "JobStatus";
        public static readonly string CN_IPM_CanAccept = "IPM_CanAccept";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These are passed as the VarChar parameter lengths in Save. The numbers match the column
        /// order only by name, so a column resized in the database needs its constant changed here
        /// too.
        /// </summary>
        public static readonly int CREWNAME_SIZE = 30;
        public static readonly int DEPOTNAME_SIZE = 30;
        public static readonly int CREWDESCRIPTION_SIZE = 100;
        public static readonly int TELEPHONE1_SIZE = 12;
        public static readonly int TELEPHONE1DESCRIP_SIZE = 10;
        public static readonly int TELEPHONE2_SIZE = 12;
        public static readonly int TELEPHONE2DESCRIP_SIZE = 10;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 30;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int CREWNICKNAME_SIZE = 30;
        public static readonly int ZENLAVOCREWNAME_SIZE = 30;
        public static readonly int UNUSED_SIZE = 20;
        public static readonly int USERNAME_SIZE = 50;
        public static readonly int PASSWORD_SIZE = 64;
        public static readonly int EMAIL_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The backing fields are not behind the properties. They hold the values as last loaded by
        /// Init or set by a constructor, and Save writes a column only when its property differs
        /// from its field here.
        /// </summary>
        private int _seqNum;
        private string _crewName;
        private string _depotName;
        private string _crewDescription;
        private string _telephone1;
        private string _telephone1Descrip;
        private string _telephone2;
        private string _telephone2Descrip;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private bool _workDays1;
        private bool _workDays2;
        private bool _workDays3;
        private bool _workDays4;
        private bool _workDays5;
        private bool _workDays6;
        private bool _workDays7;
        private int _perSeqNum;
        private int _supSeqNum;
        private byte _supplier;
        private string _crewNickname;
        private string _zENLAVOCrewName;
        private bool _status;
        private string _unused;
        private bool _switch1;
        private string _username;
        private string _password;
        private string _email;
        private int _jobId;
        private int _jobStatus;
        private bool _iPM_CanAccept;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its baseline field to the same default: an empty string, false,
        /// 0 or a null date. A SeqNum of 0 makes ExistsInDatabase false, so the first Save of a new
        /// object inserts a row. AddOnInit(true) is the last step, after all values are set.
        /// </summary>
        public XCREW()
        {
            SeqNum = _seqNum = 0;
            CrewName = _crewName = "";
            DepotName = _depotName = "";
            CrewDescription = _crewDescription = "";
            Telephone1 = _telephone1 = "";
            Telephone1Descrip = _telephone1Descrip = "";
            Telephone2 = _telephone2 = "";
            Telephone2Descrip = _telephone2Descrip = "";
            Address1 = _address1 = "";
            Address2 = _address2 = "";
            City = _city = "";
            State = _state = "";
            Zip = _zip = "";
            WorkDays1 = _workDays1 = false;
            WorkDays2 = _workDays2 = false;
            WorkDays3 = _workDays3 = false;
            WorkDays4 = _workDays4 = false;
            WorkDays5 = _workDays5 = false;
            WorkDays6 = _workDays6 = false;
            WorkDays7 = _workDays7 = false;
            PerSeqNum = _perSeqNum = 0;
            SupSeqNum = _supSeqNum = 0;
            Supplier = _supplier = 0;
            CrewNickname = _crewNickname = "";
            ZENLAVOCrewName = _zENLAVOCrewName = "";
            Status = _status = false;
            Unused = _unused = "";
            Switch1 = _switch1 = false;
            Username = _username = "";
            Password = _password = "";
            Email = _email = "";
            JobId = _jobId = 0;
            JobStatus = _jobStatus = 0;
            IPM_CanAccept = _iPM_CanAccept = false;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Because of this(), the defaults and AddOnInit(true) run first; Init then overwrites
        /// every value from the current row, and AddOnInit(false) follows. The reader must already
        /// be on a row whose columns are in BASE_QUERY order.
        /// </summary>
        internal XCREW(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so the column positions in BASE_QUERY must not change without this
        /// method changing with them. GetString, GetInt32 and GetByte throw on a database NULL, so
        /// every column except the two dates at 35 and 37 is expected to be non-null. Each property
        /// and its baseline field receive the same value, so a freshly loaded object shows no
        /// pending changes.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            // Every text column passes through Utilities.EvalStringIgnoreTab before it is stored.
            // The baseline therefore holds the converted text, and Save compares later edits
            // against that text.
            CrewName = _crewName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            DepotName = _depotName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            CrewDescription = _crewDescription = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Telephone1 = _telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Telephone1Descrip = _telephone1Descrip = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Telephone2 = _telephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Telephone2Descrip = _telephone2Descrip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Address1 = _address1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Address2 = _address2 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            // The flag columns are read as a single byte and converted to bool with
            // Utilities.ConvertType, with false as the fallback argument. The same handling
            // applies to Status, Switch1 and IPM_CanAccept.
            WorkDays1 = _workDays1 = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            WorkDays2 = _workDays2 = Utilities.ConvertType<bool>(rs.GetByte(14), false);
            WorkDays3 = _workDays3 = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            WorkDays4 = _workDays4 = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            WorkDays5 = _workDays5 = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            WorkDays6 = _workDays6 = Utilities.ConvertType<bool>(rs.GetByte(18), false);
            WorkDays7 = _workDays7 = Utilities.ConvertType<bool>(rs.GetByte(19), false);
            PerSeqNum = _perSeqNum = rs.GetInt32(20);
            SupSeqNum = _supSeqNum = rs.GetInt32(21);
            Supplier = _supplier = rs.GetByte(22);
            CrewNickname = _crewNickname = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            ZENLAVOCrewName = _zENLAVOCrewName = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            Status = _status = Utilities.ConvertType<bool>(rs.GetByte(25), false);
            Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Switch1 = _switch1 = Utilities.ConvertType<bool>(rs.GetByte(27), false);
            Username = _username = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            Password = _password = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Email = _email = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            JobId = _jobId = rs.GetInt32(31);
            JobStatus = _jobStatus = rs.GetInt32(32);
            IPM_CanAccept = _iPM_CanAccept = Utilities.ConvertType<bool>(rs.GetByte(33), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            // The two audit dates may be NULL, so they go through SqlHelper.GetNullableDate
            // instead of a typed getter. LastChangedDateTime read here is the value Save later
            // matches in its WHERE clause.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 35);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 37);
        }

        /// <summary>
        /// Copies the public values only, so they count as changes on the next Save.
        /// </summary>
        public void Merge(XCREW xcrew)
        {
            // With a null argument nothing is copied, but AddOnInit(false) below still runs.
            // SeqNum and the four audit properties are never copied, so merging crew 12's values
            // into a loaded crew 7 changes crew 7's own row when Save runs.
            if (xcrew != null)
            {
                CrewName = xcrew.CrewName;
                DepotName = xcrew.DepotName;
                CrewDescription = xcrew.CrewDescription;
                Telephone1 = xcrew.Telephone1;
                Telephone1Descrip = xcrew.Telephone1Descrip;
                Telephone2 = xcrew.Telephone2;
                Telephone2Descrip = xcrew.Telephone2Descrip;
                Address1 = xcrew.Address1;
                Address2 = xcrew.Address2;
                City = xcrew.City;
                State = xcrew.State;
                Zip = xcrew.Zip;
                WorkDays1 = xcrew.WorkDays1;
                WorkDays2 = xcrew.WorkDays2;
                WorkDays3 = xcrew.WorkDays3;
                WorkDays4 = xcrew.WorkDays4;
                WorkDays5 = xcrew.WorkDays5;
                WorkDays6 = xcrew.WorkDays6;
                WorkDays7 = xcrew.WorkDays7;
                PerSeqNum = xcrew.PerSeqNum;
                SupSeqNum = xcrew.SupSeqNum;
                Supplier = xcrew.Supplier;
                CrewNickname = xcrew.CrewNickname;
                ZENLAVOCrewName = xcrew.ZENLAVOCrewName;
                Status = xcrew.Status;
                Unused = xcrew.Unused;
                Switch1 = xcrew.Switch1;
                Username = xcrew.Username;
                Password = xcrew.Password;
                Email = xcrew.Email;
                JobId = xcrew.JobId;
                JobStatus = xcrew.JobStatus;
                IPM_CanAccept = xcrew.IPM_CanAccept;
            }
            // Runs whether or not anything was merged.
            AddOnInit(false);
        }

        /// <summary>
        /// The identity key. Zero means the row has not been saved yet, and only this class sets
        /// it: after an insert, in Init, and back to 0 after Delete.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string CrewName { get; set; }
        public string DepotName { get; set; }
        public string CrewDescription { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone1Descrip { get; set; }
        public string Telephone2 { get; set; }
        public string Telephone2Descrip { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public bool WorkDays1 { get; set; }
        public bool WorkDays2 { get; set; }
        public bool WorkDays3 { get; set; }
        public bool WorkDays4 { get; set; }
        public bool WorkDays5 { get; set; }
        public bool WorkDays6 { get; set; }
        public bool WorkDays7 { get; set; }
        public int PerSeqNum { get; set; }
        public int SupSeqNum { get; set; }
        public byte Supplier { get; set; }
        public string CrewNickname { get; set; }
        public string ZENLAVOCrewName { get; set; }
        public bool Status { get; set; }
        public string Unused { get; set; }
        public bool Switch1 { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public int JobId { get; set; }
        public int JobStatus { get; set; }
        public bool IPM_CanAccept { get; set; }
        /// <summary>
        /// The audit values have internal setters and never appear in Save's SQL. They come only
        /// from the database through Init, which is why Save calls Refresh after a write.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// The object's saved state rests only on a non-zero key. An object whose row was deleted
        /// elsewhere still reports true, and its next Save attempts an UPDATE.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, so an unsaved crew reports "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed here, before the write, from whether SeqNum is set. After an
            // insert, ores still says Insert even though SeqNum has since become non-zero.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command collects every parameter for the statement and is disposed when Save
                // ends, whether it succeeds or throws.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so values it changes are the ones that get
                    // validated. Passing skipValidation leaves ores.Validation unset and goes
                    // straight to the write.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // A validation error skips the SQL, the Refresh and PostSave. The caller sees
                    // only the validation result in ores.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and adds its parameter.
                            // For example, if only CrewName and City changed, set becomes
                            // ",[CrewName]=@CrewName,[City]=@City", and Substring(1) below drops
                            // the leading comma.
                            string set = "";
                            // The string != operator compares values, not references, so assigning
                            // the same text again does not count as a change. Text values pass
                            // through EvalSqlString with the column's size before they are bound.
                            if (CrewName != _crewName) { set += ",[CrewName]=@CrewName"; SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.VarChar, CREWNAME_SIZE, EvalSqlString(false, true, CrewName)); }
                            if (DepotName != _depotName) { set += ",[DepotName]=@DepotName"; SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.VarChar, DEPOTNAME_SIZE, EvalSqlString(false, true, DepotName)); }
                            if (CrewDescription != _crewDescription) { set += ",[CrewDescription]=@CrewDescription"; SqlHelper.AddWithValue(cmd, "@CrewDescription", SqlDbType.VarChar, CREWDESCRIPTION_SIZE, EvalSqlString(false, true, CrewDescription)); }
                            if (Telephone1 != _telephone1) { set += ",[Telephone1]=@Telephone1"; SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1)); }
                            if (Telephone1Descrip != _telephone1Descrip) { set += ",[Telephone1Descrip]=@Telephone1Descrip"; SqlHelper.AddWithValue(cmd, "@Telephone1Descrip", SqlDbType.VarChar, TELEPHONE1DESCRIP_SIZE, EvalSqlString(false, true, Telephone1Descrip)); }
                            if (Telephone2 != _telephone2) { set += ",[Telephone2]=@Telephone2"; SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2)); }
                            if (Telephone2Descrip != _telephone2Descrip) { set += ",[Telephone2Descrip]=@Telephone2Descrip"; SqlHelper.AddWithValue(cmd, "@Telephone2Descrip", SqlDbType.VarChar, TELEPHONE2DESCRIP_SIZE, EvalSqlString(false, true, Telephone2Descrip)); }
                            if (Address1 != _address1) { set += ",[Address1]=@Address1"; SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1)); }
                            if (Address2 != _address2) { set += ",[Address2]=@Address2"; SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2)); }
                            if (City != _city) { set += ",[City]=@City"; SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City)); }
                            if (State != _state) { set += ",[State]=@State"; SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State)); }
                            if (Zip != _zip) { set += ",[Zip]=@Zip"; SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip)); }
                            // Flag, number and byte values use the overload without an explicit
                            // type or size.
                            if (WorkDays1 != _workDays1) { set += ",[WorkDays1]=@WorkDays1"; SqlHelper.AddWithValue(cmd, "@WorkDays1", WorkDays1); }
                            if (WorkDays2 != _workDays2) { set += ",[WorkDays2]=@WorkDays2"; SqlHelper.AddWithValue(cmd, "@WorkDays2", WorkDays2); }
                            if (WorkDays3 != _workDays3) { set += ",[WorkDays3]=@WorkDays3"; SqlHelper.AddWithValue(cmd, "@WorkDays3", WorkDays3); }
                            if (WorkDays4 != _workDays4) { set += ",[WorkDays4]=@WorkDays4"; SqlHelper.AddWithValue(cmd, "@WorkDays4", WorkDays4); }
                            if (WorkDays5 != _workDays5) { set += ",[WorkDays5]=@WorkDays5"; SqlHelper.AddWithValue(cmd, "@WorkDays5", WorkDays5); }
                            if (WorkDays6 != _workDays6) { set += ",[WorkDays6]=@WorkDays6"; SqlHelper.AddWithValue(cmd, "@WorkDays6", WorkDays6); }
                            if (WorkDays7 != _workDays7) { set += ",[WorkDays7]=@WorkDays7"; SqlHelper.AddWithValue(cmd, "@WorkDays7", WorkDays7); }
                            if (PerSeqNum != _perSeqNum) { set += ",[PerSeqNum]=@PerSeqNum"; SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum); }
                            if (SupSeqNum != _supSeqNum) { set += ",[SupSeqNum]=@SupSeqNum"; SqlHelper.AddWithValue(cmd, "@SupSeqNum", SupSeqNum); }
                            if (Supplier != _supplier) { set += ",[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", Supplier); }
                            if (CrewNickname != _crewNickname) { set += ",[CrewNickname]=@CrewNickname"; SqlHelper.AddWithValue(cmd, "@CrewNickname", SqlDbType.VarChar, CREWNICKNAME_SIZE, EvalSqlString(false, true, CrewNickname)); }
                            if (ZENLAVOCrewName != _zENLAVOCrewName) { set += ",[ZENLAVOCrewName]=@ZENLAVOCrewName"; SqlHelper.AddWithValue(cmd, "@ZENLAVOCrewName", SqlDbType.VarChar, ZENLAVOCREWNAME_SIZE, EvalSqlString(false, true, ZENLAVOCrewName)); }
                            if (Status != _status) { set += ",[Status]=@Status"; SqlHelper.AddWithValue(cmd, "@Status", Status); }
                            if (Unused != _unused) { set += ",[Unused]=@Unused"; SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused)); }
                            if (Switch1 != _switch1) { set += ",[Switch1]=@Switch1"; SqlHelper.AddWithValue(cmd, "@Switch1", Switch1); }
                            // Username, Password and Email call EvalSqlString with false as the
                            // second argument, where the other text columns pass true. Keep that
                            // difference when adding a column to either group.
                            if (Username != _username) { set += ",[Username]=@Username"; SqlHelper.AddWithValue(cmd, "@Username", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, false, Username)); }
                            if (Password != _password) { set += ",[Password]=@Password"; SqlHelper.AddWithValue(cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString(false, false, Password)); }
                            if (Email != _email) { set += ",[Email]=@Email"; SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, false, Email)); }
                            if (JobId != _jobId) { set += ",[JobId]=@JobId"; SqlHelper.AddWithValue(cmd, "@JobId", JobId); }
                            if (JobStatus != _jobStatus) { set += ",[JobStatus]=@JobStatus"; SqlHelper.AddWithValue(cmd, "@JobStatus", JobStatus); }
                            if (IPM_CanAccept != _iPM_CanAccept) { set += ",[IPM_CanAccept]=@IPM_CanAccept"; SqlHelper.AddWithValue(cmd, "@IPM_CanAccept", IPM_CanAccept); }
                            // When nothing changed, no SQL runs and res stays null. No "Save"
                            // result is added and no Refresh happens, but PostSave below still
                            // runs.
                            if (set.Length > 0)
                            {
                                // The row must match both the key and the LastChangedDateTime
                                // loaded with it. A null value needs IS NULL, because "= NULL"
                                // never matches in SQL. If the row was saved elsewhere since it
                                // was loaded, the stored date differs and no row is updated.
                                cmd.CommandText = "UPDATE [dbo].[XCREW] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // @LastChangedDateTime is bound only in the branch that names it
                                // in the WHERE clause; the IS NULL form needs no parameter.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // SeqNum and the four audit columns are left out of the INSERT. The
                            // database supplies them, and the Refresh that follows a successful
                            // insert loads them into the object.
                            cmd.CommandText = "INSERT INTO [dbo].[XCREW] ([CrewName],[DepotName],[CrewDescription],[Telephone1],[Telephone1Descrip],[Telephone2],[Telephone2Descrip],[Address1],[Address2],[City],[State],[Zip],[WorkDays1],[WorkDays2],[WorkDays3],[WorkDays4],[WorkDays5],[WorkDays6],[WorkDays7],[PerSeqNum],[SupSeqNum],[Supplier],[CrewNickname],[ZENLAVOCrewName],[Status],[Unused],[Switch1],[Username],[Password],[Email],[JobId],[JobStatus],[IPM_CanAccept]) VALUES (@CrewName,@DepotName,@CrewDescription,@Telephone1,@Telephone1Descrip,@Telephone2,@Telephone2Descrip,@Address1,@Address2,@City,@State,@Zip,@WorkDays1,@WorkDays2,@WorkDays3,@WorkDays4,@WorkDays5,@WorkDays6,@WorkDays7,@PerSeqNum,@SupSeqNum,@Supplier,@CrewNickname,@ZENLAVOCrewName,@Status,@Unused,@Switch1,@Username,@Password,@Email,@JobId,@JobStatus,@IPM_CanAccept)";
                            SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.VarChar, CREWNAME_SIZE, EvalSqlString(false, true, CrewName));
                            SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.VarChar, DEPOTNAME_SIZE, EvalSqlString(false, true, DepotName));
                            SqlHelper.AddWithValue(cmd, "@CrewDescription", SqlDbType.VarChar, CREWDESCRIPTION_SIZE, EvalSqlString(false, true, CrewDescription));
                            SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));
                            SqlHelper.AddWithValue(cmd, "@Telephone1Descrip", SqlDbType.VarChar, TELEPHONE1DESCRIP_SIZE, EvalSqlString(false, true, Telephone1Descrip));
                            SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));
                            SqlHelper.AddWithValue(cmd, "@Telephone2Descrip", SqlDbType.VarChar, TELEPHONE2DESCRIP_SIZE, EvalSqlString(false, true, Telephone2Descrip));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@WorkDays1", WorkDays1);
                            SqlHelper.AddWithValue(cmd, "@WorkDays2", WorkDays2);
                            SqlHelper.AddWithValue(cmd, "@WorkDays3", WorkDays3);
                            SqlHelper.AddWithValue(cmd, "@WorkDays4", WorkDays4);
                            SqlHelper.AddWithValue(cmd, "@WorkDays5", WorkDays5);
                            SqlHelper.AddWithValue(cmd, "@WorkDays6", WorkDays6);
                            SqlHelper.AddWithValue(cmd, "@WorkDays7", WorkDays7);
                            SqlHelper.AddWithValue(cmd, "@PerSeqNum", PerSeqNum);
                            SqlHelper.AddWithValue(cmd, "@SupSeqNum", SupSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Supplier", Supplier);
                            SqlHelper.AddWithValue(cmd, "@CrewNickname", SqlDbType.VarChar, CREWNICKNAME_SIZE, EvalSqlString(false, true, CrewNickname));
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOCrewName", SqlDbType.VarChar, ZENLAVOCREWNAME_SIZE, EvalSqlString(false, true, ZENLAVOCrewName));
                            SqlHelper.AddWithValue(cmd, "@Status", Status);
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                            SqlHelper.AddWithValue(cmd, "@Switch1", Switch1);
                            // The INSERT applies the same EvalSqlString flags per column as the
                            // UPDATE branch above, so a given value is stored the same way on
                            // either path.
                            SqlHelper.AddWithValue(cmd, "@Username", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, false, Username));
                            SqlHelper.AddWithValue(cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString(false, false, Password));
                            SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, false, Email));
                            SqlHelper.AddWithValue(cmd, "@JobId", JobId);
                            SqlHelper.AddWithValue(cmd, "@JobStatus", JobStatus);
                            SqlHelper.AddWithValue(cmd, "@IPM_CanAccept", IPM_CanAccept);
                            // Only the property receives the new key. _seqNum and the other
                            // baselines are brought up to date by Init when Refresh reads the row
                            // back.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only for an update with nothing to write; both SQL paths
                        // otherwise set it.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading resets every baseline to the stored values, so an
                                // immediate second Save finds no changes. It also picks up the new
                                // LastChangedDateTime, so the next update matches the row.
                                // Refresh's return value is not checked, and a failed Refresh
                                // leaves the old baselines in place.
                                Refresh();
                            }
                        }
                        // Runs once validation has passed, whether the write succeeded, failed or
                        // was not needed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those from PreSave, PostSave and validation, are logged
                // and recorded in ores instead of thrown, so callers must inspect the returned
                // list.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads by the current SeqNum. It returns true only when a row was found; on a missing
        /// row or an exception it returns false and leaves every property and baseline unchanged.
        /// On an unsaved object it looks for SeqNum 0.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so appending a WHERE clause directly gives
                    // valid SQL.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static XCREW Get(int seqNum)
        {
            // The key is bound as @P0 by Query. FirstOrDefault returns null for an empty list,
            // which also covers a failed query.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<XCREW> Query(string sql, params object[] values)
        {
            List<XCREW> list = new List<XCREW>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameters are named by position, so the n-th value must match @Pn in the
                    // SQL. For example, values {5, "A"} bind @P0=5 and @P1="A".
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, so every object
                            // returned here has run AddOnInit(true) and then AddOnInit(false).
                            list.Add(new XCREW(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception occurs partway through reading, the objects already added stay
                // in the list, so the result can be partial rather than empty.
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Delete has no PreSave step; validation runs with the Delete operation unless
            // skipValidation is set.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[XCREW] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        // Matches on the key alone, with no LastChangedDateTime check, so a row
                        // changed elsewhere since it was loaded is still deleted.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs after the result is recorded and before the key is
                        // cleared, whether or not the delete succeeded, so it can still read
                        // SeqNum.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and audit values are reset. The other baselines keep
                            // their loaded values, which does not matter for the insert a later
                            // Save performs, since an insert binds every editable column.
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
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// Null when no crew has this name.
        /// </summary>
        public static XCREW Get(string crewName)
        {
            // A null name is searched as an empty string instead of being passed through as NULL.
            return Query(BASE_QUERY + "WHERE [CrewName]=@P0", crewName ?? "").FirstOrDefault();
        }

        /// <summary>
        /// The crews by name; with activeOnly, those whose Status is clear.
        /// </summary>
        public static List<XCREW> List(bool activeOnly)
        {
            // The WHERE clause ends with a space, so ORDER BY follows correctly. Without
            // activeOnly, ORDER BY is appended straight after BASE_QUERY's trailing space.
            return Query(BASE_QUERY + (activeOnly ? "WHERE [Status]=0 " : "") + "ORDER BY [CrewName]");
        }

        public override string ToString()
        {
            // Returns the table name for every instance; the key is not included.
            return "XCREW";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The SeqNum values are boxed and compared with object.Equals, which compares the int
            // values.
            return obj is XCREW && Equals(((XCREW)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only the key. A successful insert changes SeqNum from 0
            // and with it the hash, so an unsaved object placed in a hash-based collection cannot
            // be found there after Save.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[XCREW].[SeqNum]," + //0
            "[XCREW].[CrewName]," + //1
            "[XCREW].[DepotName]," + //2
            "[XCREW].[CrewDescription]," + //3
            "[XCREW].[Telephone1]," + //4
            "[XCREW].[Telephone1Descrip]," + //5
            "[XCREW].[Telephone2]," + //6
            "[XCREW].[Telephone2Descrip]," + //7
            "[XCREW].[Address1]," + //8
            "[XCREW].[Address2]," + //9
            "[XCREW].[City]," + //10
            "[XCREW].[State]," + //11
            "[XCREW].[Zip]," + //12
            "[XCREW].[WorkDays1]," + //13
            "[XCREW].[WorkDays2]," + //14
            "[XCREW].[WorkDays3]," + //15
            "[XCREW].[WorkDays4]," + //16
            "[XCREW].[WorkDays5]," + //17
            "[XCREW].[WorkDays6]," + //18
            "[XCREW].[WorkDays7]," + //19
            "[XCREW].[PerSeqNum]," + //20
            "[XCREW].[SupSeqNum]," + //21
            "[XCREW].[Supplier]," + //22
            "[XCREW].[CrewNickname]," + //23
            "[XCREW].[ZENLAVOCrewName]," + //24
            "[XCREW].[Status]," + //25
            "[XCREW].[Unused]," + //26
            "[XCREW].[Switch1]," + //27
            "[XCREW].[Username]," + //28
            "[XCREW].[Password]," + //29
            "[XCREW].[Email]," + //30
            "[XCREW].[JobId]," + //31
            "[XCREW].[JobStatus]," + //32
            "[XCREW].[IPM_CanAccept]," + //33
            "[XCREW].[InsertedBy]," + //34
            "[XCREW].[InsertedDateTime]," + //35
            "[XCREW].[LastChangedBy]," + //36
            "[XCREW].[LastChangedDateTime] " + //37
            "FROM [dbo].[XCREW] WITH(NOLOCK) ";
    }
}
