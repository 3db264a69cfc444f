/*
 * Maps one row of the ECMaster_EComm table, which holds FTP and SFTP connection settings,
 * credentials, paths and per-document flags, to an object and back. Rows are read through
 * BASE_QUERY and Init, which fill each property together with a private copy of its loaded value,
 * turning the flag columns from bytes into bools. Save builds an UPDATE of only the columns whose
 * property differs from that copy, guarded by LastChangedDateTime, or an INSERT of all editable
 * columns when the key is zero, and then calls Refresh so the copies and the audit columns match
 * the stored row. Delete removes the row by key and resets the key and the audit values.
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
    /// Master copy of a client's EComm row (a trading partner's FTP/SFTP connection and the EDI
    /// documents exchanged), told apart by ClientPhone.
    /// </summary>
    public class ECMaster_EComm : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, Query and Delete catch their exceptions and write them to this logger
        /// instead of throwing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECMaster_EComm).FullName);

        /// <summary>
        /// Used for DefaultFriendlyName only; every SQL statement below writes the table name out
        /// in full, so a rename means editing both.
        /// </summary>
        public static readonly string TABLE = "ECMaster_EComm";
        /// <summary>
        /// Each CN_ value is the same text as a bracketed column name in BASE_QUERY and in the
        /// INSERT and UPDATE statements.
        /// </summary>
        public static readonly string CN_SQL_SeqNum = "SQL_SeqNum";
        public static readonly string CN_Supp_Name = "Supp_Name";
        public static readonly string CN_Server = "Server";
        public static readonly string CN_UserName = "UserName";
        public static readonly string CN_Password = "Password";
        public static readonly string CN_DownloadPath = "DownloadPath";
        public static readonly string CN_UploadPath = "UploadPath";
        public static readonly string CN_Rec810 = "Rec810";
        public static readonly string CN_Rec832 = "Rec832";
        public static readonly string CN_Snd850 = "Snd850";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_Seq_Num = "Seq_Num";
        public static readonly string CN_FTP_Port = "FTP_Port";
        public static readonly string CN_SCAC = "SCAC";
        public static readonly string CN_Ship_Via = "Ship_Via";
        public static readonly string CN_Rec856 = "Rec856";
        public static readonly string CN_Filler = "Filler";
        public static readonly string CN_ClientPhone = "ClientPhone";
        public static readonly string CN_SFTP = "SFTP";
        public static readonly string CN_SFTP_SshHostKeyFingerprint = "SFTP_SshHostKeyFingerprint";
        public static readonly string CN_SFTP_ServerName = "SFTP_ServerName";
        public static readonly string CN_SFTP_Port = "SFTP_Port";
        public static readonly string CN_SFTP_UserName = "SFTP_UserName";
        public static readonly string CN_SFTP_Password = "SFTP_Password";
        public static readonly string CN_SFTP_DownloadPath = "SFTP_DownloadPath";
        public static readonly string CN_SFTP_UploadPath = "SFTP_UploadPath";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Sizes of the VarChar parameters in Save: the server, credential, path and SFTP text
        /// columns use 100, Supp_Name, SCAC, Ship_Via and Filler use 50, and ClientPhone uses 14. A
        /// change in a column's width in the database needs the matching constant changed here.
        /// </summary>
        public static readonly int SUPP_NAME_SIZE = 50;
        public static readonly int SERVER_SIZE = 100;
        public static readonly int USERNAME_SIZE = 100;
        public static readonly int PASSWORD_SIZE = 100;
        public static readonly int DOWNLOADPATH_SIZE = 100;
        public static readonly int UPLOADPATH_SIZE = 100;
        public static readonly int SCAC_SIZE = 50;
        public static readonly int SHIP_VIA_SIZE = 50;
        public static readonly int FILLER_SIZE = 50;
        public static readonly int CLIENTPHONE_SIZE = 14;
        public static readonly int SFTP_SSHHOSTKEYFINGERPRINT_SIZE = 100;
        public static readonly int SFTP_SERVERNAME_SIZE = 100;
        public static readonly int SFTP_USERNAME_SIZE = 100;
        public static readonly int SFTP_PASSWORD_SIZE = 100;
        public static readonly int SFTP_DOWNLOADPATH_SIZE = 100;
        public static readonly int SFTP_UPLOADPATH_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last set by the constructor or Init; Save treats a property
        /// that differs from its snapshot as edited. Only the constructors, Init and Delete write
        /// these fields.
        /// </summary>
        private int _sQL_SeqNum;
        private string _supp_Name;
        private string _server;
        private string _userName;
        private string _password;
        private string _downloadPath;
        private string _uploadPath;
        /// <summary>
        /// The five flags (Rec810, Rec832, Active, Rec856, SFTP) are bools in memory, though Init
        /// reads their columns with GetByte.
        /// </summary>
        private bool _rec810;
        private bool _rec832;
        /// <summary>
        /// Snd850 keeps the raw byte rather than a bool, so any value from 0 to 255 survives a load
        /// and a save unchanged.
        /// </summary>
        private byte _snd850;
        private bool _active;
        /// <summary>
        /// Seq_Num is an ordinary editable column, separate from the key SQL_SeqNum; changing it
        /// does not change which row an update targets.
        /// </summary>
        private int _seq_Num;
        private int _fTP_Port;
        private string _sCAC;
        private string _ship_Via;
        private bool _rec856;
        private string _filler;
        private string _clientPhone;
        private bool _sFTP;
        private string _sFTP_SshHostKeyFingerprint;
        private string _sFTP_ServerName;
        private int _sFTP_Port;
        private string _sFTP_UserName;
        private string _sFTP_Password;
        private string _sFTP_DownloadPath;
        private string _sFTP_UploadPath;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// A new object starts with every property equal to its snapshot and with key 0, so nothing
        /// counts as edited and the first Save inserts.
        /// </summary>
        public ECMaster_EComm()
        {
            SQL_SeqNum = _sQL_SeqNum = 0;
            Supp_Name = _supp_Name = "";
            Server = _server = "";
            UserName = _userName = "";
            Password = _password = "";
            DownloadPath = _downloadPath = "";
            UploadPath = _uploadPath = "";
            Rec810 = _rec810 = false;
            Rec832 = _rec832 = false;
            Snd850 = _snd850 = 0;
            Active = _active = false;
            Seq_Num = _seq_Num = 0;
            FTP_Port = _fTP_Port = 0;
            SCAC = _sCAC = "";
            Ship_Via = _ship_Via = "";
            Rec856 = _rec856 = false;
            Filler = _filler = "";
            ClientPhone = _clientPhone = "";
            SFTP = _sFTP = false;
            SFTP_SshHostKeyFingerprint = _sFTP_SshHostKeyFingerprint = "";
            SFTP_ServerName = _sFTP_ServerName = "";
            SFTP_Port = _sFTP_Port = 0;
            SFTP_UserName = _sFTP_UserName = "";
            SFTP_Password = _sFTP_Password = "";
            SFTP_DownloadPath = _sFTP_DownloadPath = "";
            SFTP_UploadPath = _sFTP_UploadPath = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // For a row loaded through the reader constructor this runs first with true, through
            // the chained this(), and then again with false after Init.
            AddOnInit(true);
        }

        /// <summary>
        /// Expects a reader positioned on a row in BASE_QUERY's column order; the defaults set by
        /// this() are overwritten by Init.
        /// </summary>
        internal ECMaster_EComm(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads by ordinal, so it depends on BASE_QUERY's column order. GetString, GetByte and
        /// GetInt32 throw on a SQL NULL, so only the two date columns, read through
        /// GetNullableDate, may be NULL. Setting each property and its snapshot together marks all
        /// columns as unchanged, which is how Refresh resets change tracking after a save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SQL_SeqNum = _sQL_SeqNum = rs.GetInt32(0);
            Supp_Name = _supp_Name = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Server = _server = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Password = _password = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            DownloadPath = _downloadPath = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            UploadPath = _uploadPath = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // GetByte needs the column to hold a byte value; ConvertType<bool> turns that byte
            // into the property's bool, with false passed as its second argument.
            Rec810 = _rec810 = Utilities.ConvertType<bool>(rs.GetByte(7), false);
            Rec832 = _rec832 = Utilities.ConvertType<bool>(rs.GetByte(8), false);
            // Read straight into the byte property with no conversion, unlike the neighbouring
            // flags.
            Snd850 = _snd850 = rs.GetByte(9);
            Active = _active = Utilities.ConvertType<bool>(rs.GetByte(10), false);
            Seq_Num = _seq_Num = rs.GetInt32(11);
            // FTP_Port here and SFTP_Port below are read with GetInt32, so both columns must be
            // int and not NULL.
            FTP_Port = _fTP_Port = rs.GetInt32(12);
            SCAC = _sCAC = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Ship_Via = _ship_Via = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            Rec856 = _rec856 = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            Filler = _filler = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            ClientPhone = _clientPhone = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            SFTP = _sFTP = Utilities.ConvertType<bool>(rs.GetByte(18), false);
            // The SFTP text fields come from their own columns and are kept apart from Server,
            // UserName, Password and the two FTP paths above.
            SFTP_SshHostKeyFingerprint = _sFTP_SshHostKeyFingerprint = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            SFTP_ServerName = _sFTP_ServerName = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            SFTP_Port = _sFTP_Port = rs.GetInt32(21);
            SFTP_UserName = _sFTP_UserName = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            SFTP_Password = _sFTP_Password = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            SFTP_DownloadPath = _sFTP_DownloadPath = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            SFTP_UploadPath = _sFTP_UploadPath = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            // The audit columns are never sent by Save and their setters are internal, so they
            // reach the object only from a read row or from the resets in the constructor and
            // Delete.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 27);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            // The value read here is what the next update compares against in its WHERE clause.
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 29);
        }

        /// <summary>
        /// The row key; 0 stands for a row not yet stored, and the internal setter keeps code
        /// outside the assembly from changing it.
        /// </summary>
        public int SQL_SeqNum { get; internal set; }
        public string Supp_Name { get; set; }
        public string Server { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DownloadPath { get; set; }
        public string UploadPath { get; set; }
        public bool Rec810 { get; set; }
        public bool Rec832 { get; set; }
        public byte Snd850 { get; set; }
        public bool Active { get; set; }
        public int Seq_Num { get; set; }
        public int FTP_Port { get; set; }
        public string SCAC { get; set; }
        public string Ship_Via { get; set; }
        public bool Rec856 { get; set; }
        public string Filler { get; set; }
        public string ClientPhone { get; set; }
        public bool SFTP { get; set; }
        public string SFTP_SshHostKeyFingerprint { get; set; }
        public string SFTP_ServerName { get; set; }
        public int SFTP_Port { get; set; }
        public string SFTP_UserName { get; set; }
        public string SFTP_Password { get; set; }
        public string SFTP_DownloadPath { get; set; }
        public string SFTP_UploadPath { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // An insert that returned 0 as its identity would leave the row looking unsaved, so
            // this test relies on stored keys being non-zero.
            get { return SQL_SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // An unsaved object reports "0".
            get { return SQL_SeqNum + ""; }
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
            // Insert or Update is chosen here from the key as it stands on entry, and validation
            // is run for that same operation.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Runs before validation and before the change comparison, so any value it
                    // sets on the object is validated and, on an update, counted as an edit.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // With skipValidation, Validation is left unset and only errors already
                        // recorded in ores can stop the write.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // On an error no statement runs and PostSave is skipped.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each edited column appends ",[Col]=@Col" and adds its parameter;
                            // Substring(1) below drops the leading comma. Example: turning Active
                            // on and changing SFTP_Port gives
                            // ",[Active]=@Active,[SFTP_Port]=@SFTP_Port", so the statement reads
                            // SET [Active]=@Active,[SFTP_Port]=@SFTP_Port.
                            string set = "";
                            // String != compares ordinally and case-sensitively, so a change only
                            // in letter case still counts as an edit.
                            if (Supp_Name != _supp_Name) { set += ",[Supp_Name]=@Supp_Name"; SqlHelper.AddWithValue(cmd, "@Supp_Name", SqlDbType.VarChar, SUPP_NAME_SIZE, EvalSqlString(false, true, Supp_Name)); }
                            // Server, the credentials, the paths and the SFTP text fields pass
                            // false as EvalSqlString's second argument, while Supp_Name, SCAC,
                            // Ship_Via, Filler and ClientPhone pass true. The insert branch uses
                            // the same flag for each column, and the two branches should stay in
                            // step.
                            if (Server != _server) { set += ",[Server]=@Server"; SqlHelper.AddWithValue(cmd, "@Server", SqlDbType.VarChar, SERVER_SIZE, EvalSqlString(false, false, Server)); }
                            if (UserName != _userName) { set += ",[UserName]=@UserName"; SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, false, UserName)); }
                            if (Password != _password) { set += ",[Password]=@Password"; SqlHelper.AddWithValue(cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString(false, false, Password)); }
                            if (DownloadPath != _downloadPath) { set += ",[DownloadPath]=@DownloadPath"; SqlHelper.AddWithValue(cmd, "@DownloadPath", SqlDbType.VarChar, DOWNLOADPATH_SIZE, EvalSqlString(false, false, DownloadPath)); }
                            if (UploadPath != _uploadPath) { set += ",[UploadPath]=@UploadPath"; SqlHelper.AddWithValue(cmd, "@UploadPath", SqlDbType.VarChar, UPLOADPATH_SIZE, EvalSqlString(false, false, UploadPath)); }
                            // Bools, Snd850 and the int columns go in as plain values without type
                            // or size; Init reads the flag columns back with GetByte.
                            if (Rec810 != _rec810) { set += ",[Rec810]=@Rec810"; SqlHelper.AddWithValue(cmd, "@Rec810", Rec810); }
                            if (Rec832 != _rec832) { set += ",[Rec832]=@Rec832"; SqlHelper.AddWithValue(cmd, "@Rec832", Rec832); }
                            if (Snd850 != _snd850) { set += ",[Snd850]=@Snd850"; SqlHelper.AddWithValue(cmd, "@Snd850", Snd850); }
                            if (Active != _active) { set += ",[Active]=@Active"; SqlHelper.AddWithValue(cmd, "@Active", Active); }
                            if (Seq_Num != _seq_Num) { set += ",[Seq_Num]=@Seq_Num"; SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num); }
                            if (FTP_Port != _fTP_Port) { set += ",[FTP_Port]=@FTP_Port"; SqlHelper.AddWithValue(cmd, "@FTP_Port", FTP_Port); }
                            if (SCAC != _sCAC) { set += ",[SCAC]=@SCAC"; SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.VarChar, SCAC_SIZE, EvalSqlString(false, true, SCAC)); }
                            if (Ship_Via != _ship_Via) { set += ",[Ship_Via]=@Ship_Via"; SqlHelper.AddWithValue(cmd, "@Ship_Via", SqlDbType.VarChar, SHIP_VIA_SIZE, EvalSqlString(false, true, Ship_Via)); }
                            if (Rec856 != _rec856) { set += ",[Rec856]=@Rec856"; SqlHelper.AddWithValue(cmd, "@Rec856", Rec856); }
                            if (Filler != _filler) { set += ",[Filler]=@Filler"; SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.VarChar, FILLER_SIZE, EvalSqlString(false, true, Filler)); }
                            if (ClientPhone != _clientPhone) { set += ",[ClientPhone]=@ClientPhone"; SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, CLIENTPHONE_SIZE, EvalSqlString(false, true, ClientPhone)); }
                            if (SFTP != _sFTP) { set += ",[SFTP]=@SFTP"; SqlHelper.AddWithValue(cmd, "@SFTP", SFTP); }
                            if (SFTP_SshHostKeyFingerprint != _sFTP_SshHostKeyFingerprint) { set += ",[SFTP_SshHostKeyFingerprint]=@SFTP_SshHostKeyFingerprint"; SqlHelper.AddWithValue(cmd, "@SFTP_SshHostKeyFingerprint", SqlDbType.VarChar, SFTP_SSHHOSTKEYFINGERPRINT_SIZE, EvalSqlString(false, false, SFTP_SshHostKeyFingerprint)); }
                            if (SFTP_ServerName != _sFTP_ServerName) { set += ",[SFTP_ServerName]=@SFTP_ServerName"; SqlHelper.AddWithValue(cmd, "@SFTP_ServerName", SqlDbType.VarChar, SFTP_SERVERNAME_SIZE, EvalSqlString(false, false, SFTP_ServerName)); }
                            if (SFTP_Port != _sFTP_Port) { set += ",[SFTP_Port]=@SFTP_Port"; SqlHelper.AddWithValue(cmd, "@SFTP_Port", SFTP_Port); }
                            if (SFTP_UserName != _sFTP_UserName) { set += ",[SFTP_UserName]=@SFTP_UserName"; SqlHelper.AddWithValue(cmd, "@SFTP_UserName", SqlDbType.VarChar, SFTP_USERNAME_SIZE, EvalSqlString(false, false, SFTP_UserName)); }
                            if (SFTP_Password != _sFTP_Password) { set += ",[SFTP_Password]=@SFTP_Password"; SqlHelper.AddWithValue(cmd, "@SFTP_Password", SqlDbType.VarChar, SFTP_PASSWORD_SIZE, EvalSqlString(false, false, SFTP_Password)); }
                            if (SFTP_DownloadPath != _sFTP_DownloadPath) { set += ",[SFTP_DownloadPath]=@SFTP_DownloadPath"; SqlHelper.AddWithValue(cmd, "@SFTP_DownloadPath", SqlDbType.VarChar, SFTP_DOWNLOADPATH_SIZE, EvalSqlString(false, false, SFTP_DownloadPath)); }
                            if (SFTP_UploadPath != _sFTP_UploadPath) { set += ",[SFTP_UploadPath]=@SFTP_UploadPath"; SqlHelper.AddWithValue(cmd, "@SFTP_UploadPath", SqlDbType.VarChar, SFTP_UPLOADPATH_SIZE, EvalSqlString(false, false, SFTP_UploadPath)); }
                            // When nothing was edited, no statement runs, res stays null, nothing
                            // is added to ores and there is no reload, but PostSave still runs.
                            if (set.Length > 0)
                            {
                                // Uses the LastChangedDateTime property, which only Init and
                                // Delete set, so it holds the value from the last load. SQL
                                // equality never matches NULL, which is why a row with no stamp
                                // needs the IS NULL form.
                                cmd.CommandText = "UPDATE [dbo].[ECMaster_EComm] SET " + set.Substring(1) + " WHERE [SQL_SeqNum]=@SQL_SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                // A stale timestamp makes the WHERE match no row; the expected
                                // count of 1 passed here is what turns that into an error in res.
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // Sends all twenty-five editable columns; SQL_SeqNum and the four
                            // audit columns are not part of the INSERT and are read back by
                            // Refresh below.
                            cmd.CommandText = "INSERT INTO [dbo].[ECMaster_EComm] ([Supp_Name],[Server],[UserName],[Password],[DownloadPath],[UploadPath],[Rec810],[Rec832],[Snd850],[Active],[Seq_Num],[FTP_Port],[SCAC],[Ship_Via],[Rec856],[Filler],[ClientPhone],[SFTP],[SFTP_SshHostKeyFingerprint],[SFTP_ServerName],[SFTP_Port],[SFTP_UserName],[SFTP_Password],[SFTP_DownloadPath],[SFTP_UploadPath]) VALUES (@Supp_Name,@Server,@UserName,@Password,@DownloadPath,@UploadPath,@Rec810,@Rec832,@Snd850,@Active,@Seq_Num,@FTP_Port,@SCAC,@Ship_Via,@Rec856,@Filler,@ClientPhone,@SFTP,@SFTP_SshHostKeyFingerprint,@SFTP_ServerName,@SFTP_Port,@SFTP_UserName,@SFTP_Password,@SFTP_DownloadPath,@SFTP_UploadPath)";
                            SqlHelper.AddWithValue(cmd, "@Supp_Name", SqlDbType.VarChar, SUPP_NAME_SIZE, EvalSqlString(false, true, Supp_Name));
                            SqlHelper.AddWithValue(cmd, "@Server", SqlDbType.VarChar, SERVER_SIZE, EvalSqlString(false, false, Server));
                            SqlHelper.AddWithValue(cmd, "@UserName", SqlDbType.VarChar, USERNAME_SIZE, EvalSqlString(false, false, UserName));
                            SqlHelper.AddWithValue(cmd, "@Password", SqlDbType.VarChar, PASSWORD_SIZE, EvalSqlString(false, false, Password));
                            SqlHelper.AddWithValue(cmd, "@DownloadPath", SqlDbType.VarChar, DOWNLOADPATH_SIZE, EvalSqlString(false, false, DownloadPath));
                            SqlHelper.AddWithValue(cmd, "@UploadPath", SqlDbType.VarChar, UPLOADPATH_SIZE, EvalSqlString(false, false, UploadPath));
                            SqlHelper.AddWithValue(cmd, "@Rec810", Rec810);
                            SqlHelper.AddWithValue(cmd, "@Rec832", Rec832);
                            SqlHelper.AddWithValue(cmd, "@Snd850", Snd850);
                            SqlHelper.AddWithValue(cmd, "@Active", Active);
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);
                            SqlHelper.AddWithValue(cmd, "@FTP_Port", FTP_Port);
                            SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.VarChar, SCAC_SIZE, EvalSqlString(false, true, SCAC));
                            SqlHelper.AddWithValue(cmd, "@Ship_Via", SqlDbType.VarChar, SHIP_VIA_SIZE, EvalSqlString(false, true, Ship_Via));
                            SqlHelper.AddWithValue(cmd, "@Rec856", Rec856);
                            SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.VarChar, FILLER_SIZE, EvalSqlString(false, true, Filler));
                            SqlHelper.AddWithValue(cmd, "@ClientPhone", SqlDbType.VarChar, CLIENTPHONE_SIZE, EvalSqlString(false, true, ClientPhone));
                            SqlHelper.AddWithValue(cmd, "@SFTP", SFTP);
                            SqlHelper.AddWithValue(cmd, "@SFTP_SshHostKeyFingerprint", SqlDbType.VarChar, SFTP_SSHHOSTKEYFINGERPRINT_SIZE, EvalSqlString(false, false, SFTP_SshHostKeyFingerprint));
                            SqlHelper.AddWithValue(cmd, "@SFTP_ServerName", SqlDbType.VarChar, SFTP_SERVERNAME_SIZE, EvalSqlString(false, false, SFTP_ServerName));
                            SqlHelper.AddWithValue(cmd, "@SFTP_Port", SFTP_Port);
                            SqlHelper.AddWithValue(cmd, "@SFTP_UserName", SqlDbType.VarChar, SFTP_USERNAME_SIZE, EvalSqlString(false, false, SFTP_UserName));
                            SqlHelper.AddWithValue(cmd, "@SFTP_Password", SqlDbType.VarChar, SFTP_PASSWORD_SIZE, EvalSqlString(false, false, SFTP_Password));
                            SqlHelper.AddWithValue(cmd, "@SFTP_DownloadPath", SqlDbType.VarChar, SFTP_DOWNLOADPATH_SIZE, EvalSqlString(false, false, SFTP_DownloadPath));
                            SqlHelper.AddWithValue(cmd, "@SFTP_UploadPath", SqlDbType.VarChar, SFTP_UPLOADPATH_SIZE, EvalSqlString(false, false, SFTP_UploadPath));
                            // The identity must be stored before Refresh, which looks the row up
                            // by SQL_SeqNum.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // From here on ExistsInDatabase is true, so calling Save again on
                                // this object runs an update.
                                SQL_SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only for an update with no edited columns.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // The reload sets every snapshot to the stored values, so the next
                                // Save sees no edits, and brings in the audit columns. Its bool
                                // result is ignored; if it fails, the object keeps the snapshots
                                // it had before the save.
                                Refresh();
                            }
                        }
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from PreSave, validation or PostSave, is added to
                // the response, so callers learn of failures from ores and not from a throw.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Overwrites every property and snapshot with the stored row, discarding unsaved edits.
        /// Returns false when no row has the key, as for an unsaved object with key 0, or when the
        /// query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SQL_SeqNum]=@SQL_SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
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
        public static ECMaster_EComm Get(int sQL_SeqNum)
        {
            // The single key becomes @P0 through Query's positional naming.
            return Query(BASE_QUERY + "WHERE [SQL_SeqNum]=@P0", sQL_SeqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<ECMaster_EComm> Query(string sql, params object[] values)
        {
            // values[0] becomes @P0, values[1] becomes @P1 and so on, so the SQL must use exactly
            // those names. If an exception is thrown after some rows have been read, those rows
            // remain in the returned list.
            List<ECMaster_EComm> list = new List<ECMaster_EComm>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row builds a new object through the reader constructor, so
                            // every result starts with no edits pending.
                            list.Add(new ECMaster_EComm(rs));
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
        /// Deletes by key alone, without the LastChangedDateTime condition that Save's update uses,
        /// so the row goes even if it changed after this object loaded it.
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
                        cmd.CommandText = "DELETE FROM [dbo].[ECMaster_EComm] WHERE [SQL_SeqNum]=@SQL_SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SQL_SeqNum", SQL_SeqNum);
                        // PostDelete is called after the result is added and whether or not the
                        // delete succeeded, so the outcome can be read from ores.
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SQL_SeqNum = _sQL_SeqNum = 0;
                            // Editable properties, their snapshots and the connection settings are
                            // kept, so saving after a delete inserts a row with the same settings
                            // under a new key.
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



        public override string ToString()
        {
            // Gives only the type name, not the key or any setting.
            return "ECMaster_EComm";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // object.Equals on the two boxed ints compares values, so separately loaded objects
            // for the same row are equal.
            return obj is ECMaster_EComm && Equals(((ECMaster_EComm)obj).SQL_SeqNum, SQL_SeqNum);
        }

        public override int GetHashCode()
        {
            // Hashes the key alone, matching Equals; the first Save of a new object changes the
            // key and so also changes the hash code.
            return SQL_SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[ECMaster_EComm].[SQL_SeqNum]," + //0
            "[ECMaster_EComm].[Supp_Name]," + //1
            "[ECMaster_EComm].[Server]," + //2
            "[ECMaster_EComm].[UserName]," + //3
            "[ECMaster_EComm].[Password]," + //4
            "[ECMaster_EComm].[DownloadPath]," + //5
            "[ECMaster_EComm].[UploadPath]," + //6
            "[ECMaster_EComm].[Rec810]," + //7
            "[ECMaster_EComm].[Rec832]," + //8
            "[ECMaster_EComm].[Snd850]," + //9
            "[ECMaster_EComm].[Active]," + //10
            "[ECMaster_EComm].[Seq_Num]," + //11
            "[ECMaster_EComm].[FTP_Port]," + //12
            "[ECMaster_EComm].[SCAC]," + //13
            "[ECMaster_EComm].[Ship_Via]," + //14
            "[ECMaster_EComm].[Rec856]," + //15
            "[ECMaster_EComm].[Filler]," + //16
            "[ECMaster_EComm].[ClientPhone]," + //17
            "[ECMaster_EComm].[SFTP]," + //18
            "[ECMaster_EComm].[SFTP_SshHostKeyFingerprint]," + //19
            "[ECMaster_EComm].[SFTP_ServerName]," + //20
            "[ECMaster_EComm].[SFTP_Port]," + //21
            "[ECMaster_EComm].[SFTP_UserName]," + //22
            "[ECMaster_EComm].[SFTP_Password]," + //23
            "[ECMaster_EComm].[SFTP_DownloadPath]," + //24
            "[ECMaster_EComm].[SFTP_UploadPath]," + //25
            "[ECMaster_EComm].[InsertedBy]," + //26
            "[ECMaster_EComm].[InsertedDateTime]," + //27
            "[ECMaster_EComm].[LastChangedBy]," + //28
            "[ECMaster_EComm].[LastChangedDateTime] " + //29
            "FROM [dbo].[ECMaster_EComm] WITH(NOLOCK) ";
    }
}
