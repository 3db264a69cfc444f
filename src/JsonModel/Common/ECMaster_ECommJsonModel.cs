using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Class for ECMaster_EComm JSON data model.
    /// </summary>
    [JsonObject]
    public class ECMaster_ECommJsonModel
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        [JsonConstructor]
        private ECMaster_ECommJsonModel()
        {
            // Every string starts as empty and both audit timestamps as null, so a JSON document
            // that omits a field leaves that default in place instead of null.
            SQLSeqNum = 0;
            SupplierName = "";
            Server = "";
            UserName = "";
            Password = "";
            DownloadPath = "";
            UploadPath = "";
            Rec810 = false;
            Rec832 = false;
            Snd850 = 0;
            Active = false;
            SeqNum = 0;
            FTPPort = 0;
            SCAC = "";
            ShipVia = "";
            Rec856 = false;
            Filler = "";
            ClientPhone = "";
            InsertedBy = "";
            // Null here means no insert time is known; the model-based constructor overwrites it
            // with the record's own value, which may also be null.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SFTP = false;
            SFTPSSHHostKeyFingerprint = "";
            SFTPServerName = "";
            SFTPPort = 0;
            SFTPUserName = "";
            SFTPPassword = "";
            SFTPDownloadPath = "";
            SFTPUploadPath = "";
        }

        /// <summary>
        /// Constructor with Model.
        /// </summary>
        /// <param name="ecmaster_ecomm">The ecmaster_ecomm.</param>
        public ECMaster_ECommJsonModel(Zenlavo.Model.Common.ECMaster_EComm ecmaster_ecomm) : this()
        {
            // A null record yields an object holding only the defaults above, with SQLSeqNum 0, so
            // GenerateModel later looks up number 0.
            if (ecmaster_ecomm != null)
            {
                SQLSeqNum = ecmaster_ecomm.SQL_SeqNum;
                SupplierName = ecmaster_ecomm.Supp_Name;
                Server = ecmaster_ecomm.Server;
                UserName = ecmaster_ecomm.UserName;
                // Both passwords are copied as they are into this object, so they appear in any
                // JSON written from it.
                Password = ecmaster_ecomm.Password;
                DownloadPath = ecmaster_ecomm.DownloadPath;
                UploadPath = ecmaster_ecomm.UploadPath;
                Rec810 = ecmaster_ecomm.Rec810;
                Rec832 = ecmaster_ecomm.Rec832;
                // Snd850 is a byte rather than a flag like Rec810, so any value from 0 to 255
                // passes through unchanged.
                Snd850 = ecmaster_ecomm.Snd850;
                Active = ecmaster_ecomm.Active;
                SeqNum = ecmaster_ecomm.Seq_Num;
                FTPPort = ecmaster_ecomm.FTP_Port;
                SCAC = ecmaster_ecomm.SCAC;
                ShipVia = ecmaster_ecomm.Ship_Via;
                Rec856 = ecmaster_ecomm.Rec856;
                Filler = ecmaster_ecomm.Filler;
                ClientPhone = ecmaster_ecomm.ClientPhone;
                InsertedBy = ecmaster_ecomm.InsertedBy;
                // The audit fields are copied here and written back in GenerateModel, so a client
                // that sends them can set them to any value.
                InsertedDateTime = ecmaster_ecomm.InsertedDateTime;
                LastChangedBy = ecmaster_ecomm.LastChangedBy;
                LastChangedDateTime = ecmaster_ecomm.LastChangedDateTime;
                SFTP = ecmaster_ecomm.SFTP;
                SFTPSSHHostKeyFingerprint = ecmaster_ecomm.SFTP_SshHostKeyFingerprint;
                SFTPServerName = ecmaster_ecomm.SFTP_ServerName;
                SFTPPort = ecmaster_ecomm.SFTP_Port;
                SFTPUserName = ecmaster_ecomm.SFTP_UserName;
                SFTPPassword = ecmaster_ecomm.SFTP_Password;
                SFTPDownloadPath = ecmaster_ecomm.SFTP_DownloadPath;
                SFTPUploadPath = ecmaster_ecomm.SFTP_UploadPath;
            }
        }

        /// <summary>
        /// Gets or sets the SQL seq num.
        /// </summary>
        /// <value>The sql seq num.</value>
        [JsonProperty]
        public int SQLSeqNum { get; set; }

        /// <summary>
        /// Gets or sets the name of the supplier.
        /// </summary>
        /// <value>The name of the supplier.</value>
        [JsonProperty]
        public string SupplierName { get; set; }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>The server.</value>
        [JsonProperty]
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [JsonProperty]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        [JsonProperty]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the download path.
        /// </summary>
        /// <value>The download path.</value>
        [JsonProperty]
        public string DownloadPath { get; set; }

        /// <summary>
        /// Gets or sets the upload path.
        /// </summary>
        /// <value>The upload path.</value>
        [JsonProperty]
        public string UploadPath { get; set; }

        /// <summary>
        /// Gets or sets the rec810.
        /// </summary>
        /// <value>The rec810.</value>
        [JsonProperty]
        public bool Rec810 { get; set; }

        /// <summary>
        /// Gets or sets the rec832.
        /// </summary>
        /// <value>The rec832.</value>
        [JsonProperty]
        public bool Rec832 { get; set; }

        /// <summary>
        /// Gets or sets the SND850.
        /// </summary>
        /// <value>The SND850.</value>
        [JsonProperty]
        public byte Snd850 { get; set; }

        /// <summary>
        /// Gets or sets the active.
        /// </summary>
        /// <value>The active.</value>
        [JsonProperty]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the seq num.
        /// </summary>
        /// <value>The seq num.</value>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or sets the FTP port.
        /// </summary>
        /// <value>The FTP port.</value>
        [JsonProperty]
        public int FTPPort { get; set; }

        /// <summary>
        /// Gets or sets the SCAC.
        /// </summary>
        /// <value>The SCAC.</value>
        [JsonProperty]
        public string SCAC { get; set; }

        /// <summary>
        /// Gets or sets the ship via.
        /// </summary>
        /// <value>The ship via.</value>
        [JsonProperty]
        public string ShipVia { get; set; }

        /// <summary>
        /// Gets or sets the rec856.
        /// </summary>
        /// <value>The rec856.</value>
        [JsonProperty]
        public bool Rec856 { get; set; }

        /// <summary>
        /// Gets or sets the filler.
        /// </summary>
        /// <value>The filler.</value>
        [JsonProperty]
        public string Filler { get; set; }

        /// <summary>
        /// Gets or sets the client phone.
        /// </summary>
        /// <value>The client phone.</value>
        [JsonProperty]
        public string ClientPhone { get; set; }

        /// <summary>
        /// Gets or sets the inserted by.
        /// </summary>
        /// <value>The inserted by.</value>
        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// Gets or sets the inserted date time.
        /// </summary>
        /// <value>The inserted date time.</value>
        [JsonProperty]
        public System.DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the last changed by.
        /// </summary>
        /// <value>The last changed by.</value>
        [JsonProperty]
        public string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or sets the last changed date time.
        /// </summary>
        /// <value>The last changed date time.</value>
        [JsonProperty]
        public System.DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Gets or sets the SFTP.
        /// </summary>
        /// <value>The SFTP.</value>
        [JsonProperty]
        public bool SFTP { get; set; }

        /// <summary>
        /// Gets or sets the SFTP ssh host key fingerprint.
        /// </summary>
        /// <value>The SFTP ssh host key fingerprint.</value>
        [JsonProperty]
        public string SFTPSSHHostKeyFingerprint { get; set; }

        /// <summary>
        /// Gets or sets the name of the SFTP server.
        /// </summary>
        /// <value>The name of the SFTP server.</value>
        [JsonProperty]
        public string SFTPServerName { get; set; }

        /// <summary>
        /// Gets or sets the SFTP port.
        /// </summary>
        /// <value>The SFTP port.</value>
        [JsonProperty]
        public int SFTPPort { get; set; }

        /// <summary>
        /// Gets or sets the name of the SFTP user.
        /// </summary>
        /// <value>The name of the SFTP user.</value>
        [JsonProperty]
        public string SFTPUserName { get; set; }

        /// <summary>
        /// Gets or sets the SFTP password.
        /// </summary>
        /// <value>The SFTP password.</value>
        [JsonProperty]
        public string SFTPPassword { get; set; }

        /// <summary>
        /// Gets or sets the SFTP download path.
        /// </summary>
        /// <value>The SFTP download path.</value>
        [JsonProperty]
        public string SFTPDownloadPath { get; set; }

        /// <summary>
        /// Gets or sets the SFTP upload path.
        /// </summary>
        /// <value>The SFTP upload path.</value>
        [JsonProperty]
        public string SFTPUploadPath { get; set; }

        /// <summary>
        /// Generates the model.
        /// </summary>
        /// <returns>ECMaster_EComm.</returns>
        public Zenlavo.Model.Common.ECMaster_EComm GenerateModel()
        {
            // The record with this number is loaded first so that the assignments below change it
            // in place; if none is found, a new record is created and filled instead.
            Zenlavo.Model.Common.ECMaster_EComm ret = Zenlavo.Model.Common.ECMaster_EComm.Get(SQLSeqNum);
            if (ret == null)
            {
                // A new record takes every field from this object, including SQLSeqNum; whether a
                // number of 0 is replaced on save depends on the model's own code.
                ret = new Zenlavo.Model.Common.ECMaster_EComm();
            }

            // Every property is assigned, so a field missing from the incoming JSON overwrites the
            // stored value with its default: empty string, 0, false or null.
            ret.SQL_SeqNum = SQLSeqNum;
            ret.Supp_Name = SupplierName;
            ret.Server = Server;
            ret.UserName = UserName;
            ret.Password = Password;
            ret.DownloadPath = DownloadPath;
            ret.UploadPath = UploadPath;
            ret.Rec810 = Rec810;
            ret.Rec832 = Rec832;
            ret.Snd850 = Snd850;
            ret.Active = Active;
            ret.Seq_Num = SeqNum;
            ret.FTP_Port = FTPPort;
            ret.SCAC = SCAC;
            ret.Ship_Via = ShipVia;
            ret.Rec856 = Rec856;
            ret.Filler = Filler;
            ret.ClientPhone = ClientPhone;
            // The SFTP settings are kept apart from the plain FTP server, user, password, port and
            // paths; both sets are written back whatever the SFTP flag says.
            ret.SFTP = SFTP;
            ret.SFTP_SshHostKeyFingerprint = SFTPSSHHostKeyFingerprint;
            ret.SFTP_ServerName = SFTPServerName;
            ret.SFTP_Port = SFTPPort;
            ret.SFTP_UserName = SFTPUserName;
            ret.SFTP_Password = SFTPPassword;
            ret.SFTP_DownloadPath = SFTPDownloadPath;
            ret.SFTP_UploadPath = SFTPUploadPath;
            // The audit fields are copied last, in the same way as the others, so the values sent
            // by the client are what the record keeps.
            ret.InsertedBy = InsertedBy;
            ret.InsertedDateTime = InsertedDateTime;
            ret.LastChangedBy = LastChangedBy;
            ret.LastChangedDateTime = LastChangedDateTime;
            return ret;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // This returns only the type name, so a log line cannot tell two instances apart and
            // shows no field values.
            return "ECMaster_ECommJsonModel";
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality looks only at SQLSeqNum; two new objects that both hold 0 compare equal
            // even when every other field differs.
            return (obj != null && obj is ECMaster_ECommJsonModel && ((ECMaster_ECommJsonModel)obj).SQLSeqNum == SQLSeqNum);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashing the same key Equals compares keeps equal objects in the same hash bucket;
            // changing SQLSeqNum while the object sits in a set or dictionary makes it unreachable
            // there.
            return SQLSeqNum.GetHashCode();
        }
    }
}
