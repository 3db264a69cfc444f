/*
 * Maps one row of the EBUSI table to an object and reads, inserts, updates and deletes it through
 * parameterized SQL. Each column has a public property holding the current value and a private
 * field holding the value last read; the constructors, Init and Delete always set both together.
 * Save compares each pair so an update writes only edited columns, then calls Refresh, which runs
 * Init again and makes the stored row the new baseline. Get, Query and Refresh all read through
 * BASE_QUERY, whose column order Init depends on. A SeqNum of zero marks an unsaved object and
 * decides between insert and update.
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
    /// Model for one EFT (ACH) business information row: the company bank account that direct-deposit
    /// files draw on and the header values written into those files.
    /// </summary>
    public class EBUSI : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EBUSI).FullName);

        /// <summary>
        /// Used as DefaultFriendlyName; each SQL string below spells the table name itself, so
        /// changing this value does not change any query.
        /// </summary>
        public static readonly string TABLE = "EBUSI";
        /// <summary>
        /// The SQL in this class writes column names literally rather than through these constants,
        /// so renaming a column means editing Save, Delete and BASE_QUERY as well as the constant
        /// here.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ActDesc = "ActDesc";
        public static readonly string CN_ActNumber = "ActNumber";
        public static readonly string CN_ActType = "ActType";
        public static readonly string CN_BankName = "BankName";
        public static readonly string CN_BankTR = "BankTR";
        public static readonly string CN_ACHAccessNumber = "ACHAccessNumber";
        public static readonly string CN_BalancedFile = "BalancedFile";
        public static readonly string CN_AccessType = "AccessType";
        public static readonly string CN_DataBits = "DataBits";
        public static readonly string CN_Parity = "Parity";
        public static readonly string CN_StopBits = "StopBits";
        public static readonly string CN_Baud = "Baud";
        public static readonly string CN_ImmDest = "ImmDest";
        public static readonly string CN_ImmOrigin = "ImmOrigin";
        public static readonly string CN_ImmDestName = "ImmDestName";
        public static readonly string CN_ImmOriginName = "ImmOriginName";
        public static readonly string CN_RefCode = "RefCode";
        public static readonly string CN_CompanyName = "CompanyName";
        public static readonly string CN_CompanyDescretionary = "CompanyDescretionary";
        public static readonly string CN_CompanyID = "CompanyID";
        public static readonly string CN_StandardEntryCode = "StandardEntryCode";
        public static readonly string CN_CompanyEntryDesc = "CompanyEntryDesc";
        public static readonly string CN_ACHRecSep = "ACHRecSep";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Sizes given to the VarChar parameters in both the insert and update paths of Save, so
        /// both paths apply the same limit to each column; integer, bool and date columns have no
        /// entry because their parameters are added without a size.
        /// </summary>
        public static readonly int ACTDESC_SIZE = 30;
        public static readonly int ACTNUMBER_SIZE = 17;
        public static readonly int ACTTYPE_SIZE = 1;
        public static readonly int BANKNAME_SIZE = 30;
        public static readonly int BANKTR_SIZE = 9;
        public static readonly int ACHACCESSNUMBER_SIZE = 100;
        public static readonly int PARITY_SIZE = 1;
        public static readonly int IMMDEST_SIZE = 10;
        public static readonly int IMMORIGIN_SIZE = 10;
        public static readonly int IMMDESTNAME_SIZE = 23;
        public static readonly int IMMORIGINNAME_SIZE = 23;
        public static readonly int REFCODE_SIZE = 8;
        public static readonly int COMPANYNAME_SIZE = 16;
        public static readonly int COMPANYDESCRETIONARY_SIZE = 20;
        public static readonly int COMPANYID_SIZE = 10;
        public static readonly int STANDARDENTRYCODE_SIZE = 3;
        public static readonly int COMPANYENTRYDESC_SIZE = 10;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last loaded, or the constructor defaults for a new object.
        /// Save's update compares every property against its field here, so any code that reloads a
        /// property must set the matching field in the same step or the column will look edited.
        /// </summary>
        private int _seqNum;
        private string _actDesc;
        private string _actNumber;
        private string _actType;
        private string _bankName;
        private string _bankTR;
        private string _aCHAccessNumber;
        private bool _balancedFile;
        private int _accessType;
        private int _dataBits;
        private string _parity;
        private int _stopBits;
        private int _baud;
        private string _immDest;
        private string _immOrigin;
        private string _immDestName;
        private string _immOriginName;
        private string _refCode;
        private string _companyName;
        private string _companyDescretionary;
        private string _companyID;
        private string _standardEntryCode;
        private string _companyEntryDesc;
        private int _aCHRecSep;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new validator wraps this object on each call; Save passes it Insert or Update and
        /// Delete passes Delete, so one validator type serves all three operations.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            return new EBUSIValidator(this);
        }

        /// <summary>
        /// Sets every property and its snapshot to the same empty, zero or null value, so a new
        /// object has SeqNum 0, reports ExistsInDatabase as false and shows no pending edits.
        /// AddOnInit runs only after all defaults are in place.
        /// </summary>
        public EBUSI()
        {
            SeqNum = _seqNum = 0;
            ActDesc = _actDesc = "";
            ActNumber = _actNumber = "";
            ActType = _actType = "";
            BankName = _bankName = "";
            BankTR = _bankTR = "";
            ACHAccessNumber = _aCHAccessNumber = "";
            BalancedFile = _balancedFile = false;
            AccessType = _accessType = 0;
            DataBits = _dataBits = 0;
            Parity = _parity = "";
            StopBits = _stopBits = 0;
            Baud = _baud = 0;
            ImmDest = _immDest = "";
            ImmOrigin = _immOrigin = "";
            ImmDestName = _immDestName = "";
            ImmOriginName = _immOriginName = "";
            RefCode = _refCode = "";
            CompanyName = _companyName = "";
            CompanyDescretionary = _companyDescretionary = "";
            CompanyID = _companyID = "";
            StandardEntryCode = _standardEntryCode = "";
            CompanyEntryDesc = _companyEntryDesc = "";
            ACHRecSep = _aCHRecSep = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Chaining to the default constructor means AddOnInit runs twice for a loaded row: first
        /// with true on the defaults, then with false once Init has copied the row in.
        /// </summary>
        internal EBUSI(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so each index must match the column's position in BASE_QUERY.
        /// SqlDataReader.GetString and GetInt32 throw on a database NULL, so the string and integer
        /// columns must hold values. Only the two date columns are read through GetNullableDate,
        /// which lets them come back as null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ActDesc = _actDesc = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ActNumber = _actNumber = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ActType = _actType = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            BankName = _bankName = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            BankTR = _bankTR = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ACHAccessNumber = _aCHAccessNumber = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // This column is read as a byte and turned into a bool through ConvertType, with false
            // as the fallback it is given.
            BalancedFile = _balancedFile = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            AccessType = _accessType = rs.GetInt32(8);
            DataBits = _dataBits = rs.GetInt32(9);
            Parity = _parity = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            StopBits = _stopBits = rs.GetInt32(11);
            Baud = _baud = rs.GetInt32(12);
            ImmDest = _immDest = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            ImmOrigin = _immOrigin = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            ImmDestName = _immDestName = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            ImmOriginName = _immOriginName = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            RefCode = _refCode = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            CompanyName = _companyName = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            CompanyDescretionary = _companyDescretionary = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            CompanyID = _companyID = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            StandardEntryCode = _standardEntryCode = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            CompanyEntryDesc = _companyEntryDesc = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            ACHRecSep = _aCHRecSep = rs.GetInt32(23);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 25);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 27);
        }

        /// <summary>
        /// The key can be set only inside the assembly. Zero means the object is unsaved; Save
        /// assigns it from the inserted identity and a successful Delete sets it back to zero.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string ActDesc { get; set; }
        public string ActNumber { get; set; }
        public string ActType { get; set; }
        public string BankName { get; set; }
        public string BankTR { get; set; }
        public string ACHAccessNumber { get; set; }
        public bool BalancedFile { get; set; }
        public int AccessType { get; set; }
        public int DataBits { get; set; }
        public string Parity { get; set; }
        public int StopBits { get; set; }
        public int Baud { get; set; }
        public string ImmDest { get; set; }
        public string ImmOrigin { get; set; }
        public string ImmDestName { get; set; }
        public string ImmOriginName { get; set; }
        public string RefCode { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDescretionary { get; set; }
        public string CompanyID { get; set; }
        public string StandardEntryCode { get; set; }
        public string CompanyEntryDesc { get; set; }
        public int ACHRecSep { get; set; }
        /// <summary>
        /// Neither the INSERT nor the UPDATE in Save lists these four audit columns, so their
        /// values here come only from reading the row. LastChangedDateTime also serves as the
        /// concurrency token in Save's WHERE clause.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Looks only at the key and never queries the table, so a row deleted by other code still
        /// reports true here until this object's SeqNum is reset.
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
        /// For an unsaved object this yields "0".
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
            // The operation is fixed from ExistsInDatabase before PreSave runs, and that same
            // value is what validation is later given.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs before validation, so anything it changes is what gets
                    // validated and written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // If PreSave or validation has marked the response as an error, no SQL runs
                    // and PostSave is not called.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and adds its parameter at
                            // the same time, so the command's parameters always match the SET
                            // text; Substring(1) later drops the leading comma.
                            string set = "";
                            // The string comparisons are by value, so null and "" count as
                            // different and mark the column as changed.
                            if (ActDesc != _actDesc) { set += ",[ActDesc]=@ActDesc"; SqlHelper.AddWithValue(cmd, "@ActDesc", SqlDbType.VarChar, ACTDESC_SIZE, EvalSqlString(false, true, ActDesc)); }
                            if (ActNumber != _actNumber) { set += ",[ActNumber]=@ActNumber"; SqlHelper.AddWithValue(cmd, "@ActNumber", SqlDbType.VarChar, ACTNUMBER_SIZE, EvalSqlString(false, true, ActNumber)); }
                            if (ActType != _actType) { set += ",[ActType]=@ActType"; SqlHelper.AddWithValue(cmd, "@ActType", SqlDbType.VarChar, ACTTYPE_SIZE, EvalSqlString(false, true, ActType)); }
                            if (BankName != _bankName) { set += ",[BankName]=@BankName"; SqlHelper.AddWithValue(cmd, "@BankName", SqlDbType.VarChar, BANKNAME_SIZE, EvalSqlString(false, true, BankName)); }
                            if (BankTR != _bankTR) { set += ",[BankTR]=@BankTR"; SqlHelper.AddWithValue(cmd, "@BankTR", SqlDbType.VarChar, BANKTR_SIZE, EvalSqlString(false, true, BankTR)); }
                            // This column is the only string passed to EvalSqlString with false as
                            // its second argument; every other string column passes true, so the
                            // two paths handle this value differently.
                            if (ACHAccessNumber != _aCHAccessNumber) { set += ",[ACHAccessNumber]=@ACHAccessNumber"; SqlHelper.AddWithValue(cmd, "@ACHAccessNumber", SqlDbType.VarChar, ACHACCESSNUMBER_SIZE, EvalSqlString(false, false, ACHAccessNumber)); }
                            // Non-string columns are added without an explicit SqlDbType or size,
                            // leaving the parameter type to SqlHelper.
                            if (BalancedFile != _balancedFile) { set += ",[BalancedFile]=@BalancedFile"; SqlHelper.AddWithValue(cmd, "@BalancedFile", BalancedFile); }
                            if (AccessType != _accessType) { set += ",[AccessType]=@AccessType"; SqlHelper.AddWithValue(cmd, "@AccessType", AccessType); }
                            if (DataBits != _dataBits) { set += ",[DataBits]=@DataBits"; SqlHelper.AddWithValue(cmd, "@DataBits", DataBits); }
                            if (Parity != _parity) { set += ",[Parity]=@Parity"; SqlHelper.AddWithValue(cmd, "@Parity", SqlDbType.VarChar, PARITY_SIZE, EvalSqlString(false, true, Parity)); }
                            if (StopBits != _stopBits) { set += ",[StopBits]=@StopBits"; SqlHelper.AddWithValue(cmd, "@StopBits", StopBits); }
                            if (Baud != _baud) { set += ",[Baud]=@Baud"; SqlHelper.AddWithValue(cmd, "@Baud", Baud); }
                            if (ImmDest != _immDest) { set += ",[ImmDest]=@ImmDest"; SqlHelper.AddWithValue(cmd, "@ImmDest", SqlDbType.VarChar, IMMDEST_SIZE, EvalSqlString(false, true, ImmDest)); }
                            if (ImmOrigin != _immOrigin) { set += ",[ImmOrigin]=@ImmOrigin"; SqlHelper.AddWithValue(cmd, "@ImmOrigin", SqlDbType.VarChar, IMMORIGIN_SIZE, EvalSqlString(false, true, ImmOrigin)); }
                            if (ImmDestName != _immDestName) { set += ",[ImmDestName]=@ImmDestName"; SqlHelper.AddWithValue(cmd, "@ImmDestName", SqlDbType.VarChar, IMMDESTNAME_SIZE, EvalSqlString(false, true, ImmDestName)); }
                            if (ImmOriginName != _immOriginName) { set += ",[ImmOriginName]=@ImmOriginName"; SqlHelper.AddWithValue(cmd, "@ImmOriginName", SqlDbType.VarChar, IMMORIGINNAME_SIZE, EvalSqlString(false, true, ImmOriginName)); }
                            if (RefCode != _refCode) { set += ",[RefCode]=@RefCode"; SqlHelper.AddWithValue(cmd, "@RefCode", SqlDbType.VarChar, REFCODE_SIZE, EvalSqlString(false, true, RefCode)); }
                            if (CompanyName != _companyName) { set += ",[CompanyName]=@CompanyName"; SqlHelper.AddWithValue(cmd, "@CompanyName", SqlDbType.VarChar, COMPANYNAME_SIZE, EvalSqlString(false, true, CompanyName)); }
                            if (CompanyDescretionary != _companyDescretionary) { set += ",[CompanyDescretionary]=@CompanyDescretionary"; SqlHelper.AddWithValue(cmd, "@CompanyDescretionary", SqlDbType.VarChar, COMPANYDESCRETIONARY_SIZE, EvalSqlString(false, true, CompanyDescretionary)); }
                            if (CompanyID != _companyID) { set += ",[CompanyID]=@CompanyID"; SqlHelper.AddWithValue(cmd, "@CompanyID", SqlDbType.VarChar, COMPANYID_SIZE, EvalSqlString(false, true, CompanyID)); }
                            if (StandardEntryCode != _standardEntryCode) { set += ",[StandardEntryCode]=@StandardEntryCode"; SqlHelper.AddWithValue(cmd, "@StandardEntryCode", SqlDbType.VarChar, STANDARDENTRYCODE_SIZE, EvalSqlString(false, true, StandardEntryCode)); }
                            if (CompanyEntryDesc != _companyEntryDesc) { set += ",[CompanyEntryDesc]=@CompanyEntryDesc"; SqlHelper.AddWithValue(cmd, "@CompanyEntryDesc", SqlDbType.VarChar, COMPANYENTRYDESC_SIZE, EvalSqlString(false, true, CompanyEntryDesc)); }
                            if (ACHRecSep != _aCHRecSep) { set += ",[ACHRecSep]=@ACHRecSep"; SqlHelper.AddWithValue(cmd, "@ACHRecSep", ACHRecSep); }
                            // When nothing has changed, no SQL runs and res stays null, so no
                            // "Save" result is added and Refresh is skipped, but PostSave still
                            // runs.
                            if (set.Length > 0)
                            {
                                // Example: if only BankName and Baud changed, the text is "UPDATE
                                // [dbo].[EBUSI] SET [BankName]=@BankName,[Baud]=@Baud WHERE
                                // [SeqNum]=@SeqNum AND
                                // [LastChangedDateTime]=@LastChangedDateTime". The IS NULL branch
                                // is needed because an equality test against NULL never matches in
                                // SQL.
                                cmd.CommandText = "UPDATE [dbo].[EBUSI] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // This parameter is added only when the WHERE text refers to it,
                                // so the IS NULL form leaves no unused parameter on the command.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Lists every editable column but omits SeqNum and the four audit
                            // columns; the key comes back as the inserted identity.
                            cmd.CommandText = "INSERT INTO [dbo].[EBUSI] ([ActDesc],[ActNumber],[ActType],[BankName],[BankTR],[ACHAccessNumber],[BalancedFile],[AccessType],[DataBits],[Parity],[StopBits],[Baud],[ImmDest],[ImmOrigin],[ImmDestName],[ImmOriginName],[RefCode],[CompanyName],[CompanyDescretionary],[CompanyID],[StandardEntryCode],[CompanyEntryDesc],[ACHRecSep]) VALUES (@ActDesc,@ActNumber,@ActType,@BankName,@BankTR,@ACHAccessNumber,@BalancedFile,@AccessType,@DataBits,@Parity,@StopBits,@Baud,@ImmDest,@ImmOrigin,@ImmDestName,@ImmOriginName,@RefCode,@CompanyName,@CompanyDescretionary,@CompanyID,@StandardEntryCode,@CompanyEntryDesc,@ACHRecSep)";
                            SqlHelper.AddWithValue(cmd, "@ActDesc", SqlDbType.VarChar, ACTDESC_SIZE, EvalSqlString(false, true, ActDesc));
                            SqlHelper.AddWithValue(cmd, "@ActNumber", SqlDbType.VarChar, ACTNUMBER_SIZE, EvalSqlString(false, true, ActNumber));
                            SqlHelper.AddWithValue(cmd, "@ActType", SqlDbType.VarChar, ACTTYPE_SIZE, EvalSqlString(false, true, ActType));
                            SqlHelper.AddWithValue(cmd, "@BankName", SqlDbType.VarChar, BANKNAME_SIZE, EvalSqlString(false, true, BankName));
                            SqlHelper.AddWithValue(cmd, "@BankTR", SqlDbType.VarChar, BANKTR_SIZE, EvalSqlString(false, true, BankTR));
                            // As in the update path, this column alone passes false as the second
                            // EvalSqlString argument.
                            SqlHelper.AddWithValue(cmd, "@ACHAccessNumber", SqlDbType.VarChar, ACHACCESSNUMBER_SIZE, EvalSqlString(false, false, ACHAccessNumber));
                            SqlHelper.AddWithValue(cmd, "@BalancedFile", BalancedFile);
                            SqlHelper.AddWithValue(cmd, "@AccessType", AccessType);
                            SqlHelper.AddWithValue(cmd, "@DataBits", DataBits);
                            SqlHelper.AddWithValue(cmd, "@Parity", SqlDbType.VarChar, PARITY_SIZE, EvalSqlString(false, true, Parity));
                            SqlHelper.AddWithValue(cmd, "@StopBits", StopBits);
                            SqlHelper.AddWithValue(cmd, "@Baud", Baud);
                            SqlHelper.AddWithValue(cmd, "@ImmDest", SqlDbType.VarChar, IMMDEST_SIZE, EvalSqlString(false, true, ImmDest));
                            SqlHelper.AddWithValue(cmd, "@ImmOrigin", SqlDbType.VarChar, IMMORIGIN_SIZE, EvalSqlString(false, true, ImmOrigin));
                            SqlHelper.AddWithValue(cmd, "@ImmDestName", SqlDbType.VarChar, IMMDESTNAME_SIZE, EvalSqlString(false, true, ImmDestName));
                            SqlHelper.AddWithValue(cmd, "@ImmOriginName", SqlDbType.VarChar, IMMORIGINNAME_SIZE, EvalSqlString(false, true, ImmOriginName));
                            SqlHelper.AddWithValue(cmd, "@RefCode", SqlDbType.VarChar, REFCODE_SIZE, EvalSqlString(false, true, RefCode));
                            SqlHelper.AddWithValue(cmd, "@CompanyName", SqlDbType.VarChar, COMPANYNAME_SIZE, EvalSqlString(false, true, CompanyName));
                            SqlHelper.AddWithValue(cmd, "@CompanyDescretionary", SqlDbType.VarChar, COMPANYDESCRETIONARY_SIZE, EvalSqlString(false, true, CompanyDescretionary));
                            SqlHelper.AddWithValue(cmd, "@CompanyID", SqlDbType.VarChar, COMPANYID_SIZE, EvalSqlString(false, true, CompanyID));
                            SqlHelper.AddWithValue(cmd, "@StandardEntryCode", SqlDbType.VarChar, STANDARDENTRYCODE_SIZE, EvalSqlString(false, true, StandardEntryCode));
                            SqlHelper.AddWithValue(cmd, "@CompanyEntryDesc", SqlDbType.VarChar, COMPANYENTRYDESC_SIZE, EvalSqlString(false, true, CompanyEntryDesc));
                            SqlHelper.AddWithValue(cmd, "@ACHRecSep", ACHRecSep);
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            // SeqNum is set only when the insert succeeds, which flips
                            // ExistsInDatabase and gives Refresh the key it looks up. A failed
                            // insert leaves it at 0, so the object stays unsaved.
                            if (!res.IsError)
                            {
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // Refresh reloads both the properties and the snapshot, so pending edits
                        // clear and the new LastChangedDateTime becomes the value the next update
                        // matches on. Its bool result is ignored, so a failed reload leaves the
                        // values that were saved.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                Refresh();
                            }
                        }
                        // PostSave runs whether or not the write reported an error, but not when
                        // an exception skipped it.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere, including one thrown by PreSave, validation or PostSave,
                // is logged and recorded in the response rather than thrown to the caller.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads by the current SeqNum through BASE_QUERY and returns true only when a row was
        /// found. If no row matches, Init is not called and the object keeps its values; exceptions
        /// are logged and give false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after the table hint, so the WHERE text can be
                    // appended directly.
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
        public static EBUSI Get(int seqNum)
        {
            // The key is passed as the single value, so Query binds it to @P0. FirstOrDefault
            // returns null for the empty list that comes back both when no row matches and when
            // the query fails.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<EBUSI> Query(string sql, params object[] values)
        {
            List<EBUSI> list = new List<EBUSI>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Values are bound by position: values[0] becomes @P0, values[1] becomes @P1,
                    // so the SQL text must use those names in that order.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Each row becomes a new object through the reader constructor. If a row
                        // fails partway through, the rows already added are still returned,
                        // because the catch below keeps the list.
                        while (rs.Read())
                        {
                            list.Add(new EBUSI(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Runs validation for Delete unless it is skipped, then deletes by key. A validation error
        /// stops the delete, and exceptions are logged and recorded in the response rather than
        /// thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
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
                        cmd.CommandText = "DELETE FROM [dbo].[EBUSI] WHERE [SeqNum]=@SeqNum";
                        // For an unsaved object SeqNum is 0, so the statement matches a row only
                        // if one has key 0.
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs after the result is recorded, whether or not the delete
                        // reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and the audit values are reset. The other properties
                            // and snapshots keep the deleted row's values, which a later insert
                            // writes out in full anyway.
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
        /// Both directions convert through DirectDepositDepositTypeHelper and store the result only
        /// in ActType, so setting this property shows up in Save as a change to ActType.
        /// </summary>
        public DirectDepositDepositType AccountType
        {
            get { return DirectDepositDepositTypeHelper.GetDepositType(ActType); }
            set { ActType = DirectDepositDepositTypeHelper.GetDepositType(value); }
        }

        public override string ToString()
        {
            // Returns the same text for every instance and does not include the key.
            return "EBUSI";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equals(object, object) boxes both ints and compares their values, so objects are
            // equal exactly when their SeqNum values match.
            return obj is EBUSI && Equals(((EBUSI)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Because an insert changes SeqNum, an unsaved
            // object used as a hash key or set member will no longer be found there after it is
            // saved.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[EBUSI].[SeqNum]," + //0
            "[EBUSI].[ActDesc]," + //1
            "[EBUSI].[ActNumber]," + //2
            "[EBUSI].[ActType]," + //3
            "[EBUSI].[BankName]," + //4
            "[EBUSI].[BankTR]," + //5
            "[EBUSI].[ACHAccessNumber]," + //6
            "[EBUSI].[BalancedFile]," + //7
            "[EBUSI].[AccessType]," + //8
            "[EBUSI].[DataBits]," + //9
            "[EBUSI].[Parity]," + //10
            "[EBUSI].[StopBits]," + //11
            "[EBUSI].[Baud]," + //12
            "[EBUSI].[ImmDest]," + //13
            "[EBUSI].[ImmOrigin]," + //14
            "[EBUSI].[ImmDestName]," + //15
            "[EBUSI].[ImmOriginName]," + //16
            "[EBUSI].[RefCode]," + //17
            "[EBUSI].[CompanyName]," + //18
            "[EBUSI].[CompanyDescretionary]," + //19
            "[EBUSI].[CompanyID]," + //20
            "[EBUSI].[StandardEntryCode]," + //21
            "[EBUSI].[CompanyEntryDesc]," + //22
            "[EBUSI].[ACHRecSep]," + //23
            "[EBUSI].[InsertedBy]," + //24
            "[EBUSI].[InsertedDateTime]," + //25
            "[EBUSI].[LastChangedBy]," + //26
            "[EBUSI].[LastChangedDateTime] " + //27
            "FROM [dbo].[EBUSI] WITH(NOLOCK) ";
    }
}
