/*
 * Carries one vendor record in and out of JSON through Json.NET. The public constructor copies a
 * domain ECMaster_Vendor into this flat shape, and the private constructor gives the serializer an
 * instance with defaults to fill. GenerateModel goes the other way: it looks up a domain object by
 * SeqNum, or creates one, then writes every property onto it. SeqNum is the only identity:
 * equality, hashing and that lookup all use it alone.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ECMaster_VendorJsonModel
    {
        /// <summary>
        /// Json.NET calls this private parameterless constructor when it reads JSON, then sets only
        /// the properties present in the input. Any property absent from the JSON keeps the default
        /// set here: an empty string, zero, false or null. It does not keep the CLR default, which
        /// would be null for strings.
        /// </summary>
        [JsonConstructor]
        private ECMaster_VendorJsonModel()
        {
            #region "[CLS][CON][PRIV]"

            SeqNum = 0;
            VendorName = "";
            Active = false;
            ServerName = "";
            DownloadPath = "";
            UploadPath = "";
            Doc810 = 0;
            Doc832 = 0;
            Doc850 = 0;
            Doc856 = 0;
            WebService = false;
            FTPPort = 0;
            SenderIDQualifier = "";
            SenderID = "";
            ReceiverIDQualifier = "";
            ReceiverID = "";
            DefaultUser = "";
            DefaultPword = "";
            Contact1 = "";
            ContactEmail1 = "";
            ContactPhone1 = "";
            Contact2 = "";
            ContactEmail2 = "";
            ContactPhone2 = "";
            WebService_WebAddress = "";
            InsertedBy = "";
            // The audit timestamps start as null rather than a placeholder date, so a record with
            // no stamps serializes them as JSON null.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            SFTP = false;
            SFTP_SshHostKeyFingerprint = "";
            SFTP_ServerName = "";
            SFTP_Port = 0;
            SFTP_DownloadPath = "";
            SFTP_UploadPath = "";
            #endregion
        }

        /// <summary>
        ///		This constructor copies an instance of <see cref="ECMaster_Vendor"/> to
        ///		a new instance of <see cref="ECMaster_VendorJsonModel"/> using similar
        ///		property names.
        /// </summary>
        /// <param name="ecmaster_vendor">
        ///		The <see cref="ECMaster_Vendor"/> model to copy.
        /// </param>
        public ECMaster_VendorJsonModel(Zenlavo.Model.Common.ECMaster_Vendor ecmaster_vendor)
            : this()
        {
            // A null source is not an error: the object keeps every default from this(), so it has
            // SeqNum 0 and empty strings.
            if (ecmaster_vendor != null)
            {
                #region "[PROP][MTH][RO] Copy Properties"

                SeqNum = ecmaster_vendor.SeqNum;
                VendorName = ecmaster_vendor.VendorName;
                Active = ecmaster_vendor.Active;
                ServerName = ecmaster_vendor.ServerName;
                DownloadPath = ecmaster_vendor.DownloadPath;
                UploadPath = ecmaster_vendor.UploadPath;
                Doc810 = ecmaster_vendor.Doc810;
                Doc832 = ecmaster_vendor.Doc832;
                Doc850 = ecmaster_vendor.Doc850;
                Doc856 = ecmaster_vendor.Doc856;
                WebService = ecmaster_vendor.WebService;
                FTPPort = ecmaster_vendor.FTPPort;
                SenderIDQualifier = ecmaster_vendor.SenderIDQualifier;
                SenderID = ecmaster_vendor.SenderID;
                ReceiverIDQualifier = ecmaster_vendor.ReceiverIDQualifier;
                ReceiverID = ecmaster_vendor.ReceiverID;
                DefaultUser = ecmaster_vendor.DefaultUser;
                DefaultPword = ecmaster_vendor.DefaultPword;
                Contact1 = ecmaster_vendor.Contact1;
                ContactEmail1 = ecmaster_vendor.ContactEmail1;
                ContactPhone1 = ecmaster_vendor.ContactPhone1;
                Contact2 = ecmaster_vendor.Contact2;
                ContactEmail2 = ecmaster_vendor.ContactEmail2;
                ContactPhone2 = ecmaster_vendor.ContactPhone2;
                WebService_WebAddress = ecmaster_vendor.WebService_WebAddress;
                InsertedBy = ecmaster_vendor.InsertedBy;
                // The audit names and timestamps are copied like the other fields, so they
                // round-trip through JSON unchanged.
                InsertedDateTime = ecmaster_vendor.InsertedDateTime;
                LastChangedBy = ecmaster_vendor.LastChangedBy;
                LastChangedDateTime = ecmaster_vendor.LastChangedDateTime;
                SFTP = ecmaster_vendor.SFTP;
                SFTP_SshHostKeyFingerprint = ecmaster_vendor.SFTP_SshHostKeyFingerprint;
                SFTP_ServerName = ecmaster_vendor.SFTP_ServerName;
                SFTP_Port = ecmaster_vendor.SFTP_Port;
                SFTP_DownloadPath = ecmaster_vendor.SFTP_DownloadPath;
                SFTP_UploadPath = ecmaster_vendor.SFTP_UploadPath;
                #endregion

            }
        }

        #region "[PROP][MTH][RO] Properties and Methods"
        #region Properties
		/// <summary>
		/// SeqNum drives Equals, GetHashCode and the Get lookup in GenerateModel. Changing it on an
		/// instance changes which record GenerateModel writes onto.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public string VendorName { get; set; }
		[JsonProperty]
		public bool Active { get; set; }
		[JsonProperty]
		public string ServerName { get; set; }
		[JsonProperty]
		public string DownloadPath { get; set; }
		[JsonProperty]
		public string UploadPath { get; set; }
		/// <summary>
		/// The four document fields are bytes, so each holds a value from 0 to 255. They are copied
		/// to and from the model without conversion.
		/// </summary>
		[JsonProperty]
		public byte Doc810 { get; set; }
		[JsonProperty]
		public byte Doc832 { get; set; }
		[JsonProperty]
		public byte Doc850 { get; set; }
		[JsonProperty]
		public byte Doc856 { get; set; }
		[JsonProperty]
		public bool WebService { get; set; }
		[JsonProperty]
		public int FTPPort { get; set; }
		[JsonProperty]
		public string SenderIDQualifier { get; set; }
		[JsonProperty]
		public string SenderID { get; set; }
		[JsonProperty]
		public string ReceiverIDQualifier { get; set; }
		[JsonProperty]
		public string ReceiverID { get; set; }
		[JsonProperty]
		public string DefaultUser { get; set; }
		[JsonProperty]
		public string DefaultPword { get; set; }
		[JsonProperty]
		public string Contact1 { get; set; }
		[JsonProperty]
		public string ContactEmail1 { get; set; }
		[JsonProperty]
		public string ContactPhone1 { get; set; }
		[JsonProperty]
		public string Contact2 { get; set; }
		[JsonProperty]
		public string ContactEmail2 { get; set; }
		[JsonProperty]
		public string ContactPhone2 { get; set; }
		[JsonProperty]
		public string WebService_WebAddress { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		/// <summary>
		/// Nullable, so a missing timestamp stays null through serialization instead of becoming
		/// DateTime.MinValue.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		[JsonProperty]
		public bool SFTP { get; set; }
		[JsonProperty]
		public string SFTP_SshHostKeyFingerprint { get; set; }
		[JsonProperty]
		public string SFTP_ServerName { get; set; }
		[JsonProperty]
		public int SFTP_Port { get; set; }
		[JsonProperty]
		public string SFTP_DownloadPath { get; set; }
		[JsonProperty]
		public string SFTP_UploadPath { get; set; }
        #endregion

        /// <summary>
        ///		This method copies an instance of this
        ///		to a new instance of the <see cref="ECMaster_Vendor"/>
        ///		model using similar property names.
        /// </summary>
        /// <returns>
        ///		Returns a new instance of the <see cref="ECMaster_Vendor"/>
        ///		model with the same values in it as this.
        /// </returns>
        public ECMaster_Vendor GenerateModel()
        {
            // The lookup uses SeqNum as it stands. An instance built from JSON that has no SeqNum
            // carries the default 0, so the lookup is Get(0).
            ECMaster_Vendor ecmaster_vendor = Zenlavo.Model.Common.ECMaster_Vendor.Get(SeqNum);
            // When Get finds nothing and returns null, a fresh model is used instead. Either way
            // the caller gets a non-null object.
            if (ecmaster_vendor == null) ecmaster_vendor = new Zenlavo.Model.Common.ECMaster_Vendor();
            // Every property is then overwritten from this instance, including SeqNum itself.
            // Values fetched by Get survive only if they equal what this object holds. A field
            // absent from the incoming JSON still carries its constructor default, for example "",
            // and that default replaces the fetched value.
            ecmaster_vendor.SeqNum = SeqNum;
            ecmaster_vendor.VendorName = VendorName;
            ecmaster_vendor.Active = Active;
            ecmaster_vendor.ServerName = ServerName;
            ecmaster_vendor.DownloadPath = DownloadPath;
            ecmaster_vendor.UploadPath = UploadPath;
            ecmaster_vendor.Doc810 = Doc810;
            ecmaster_vendor.Doc832 = Doc832;
            ecmaster_vendor.Doc850 = Doc850;
            ecmaster_vendor.Doc856 = Doc856;
            ecmaster_vendor.WebService = WebService;
            ecmaster_vendor.FTPPort = FTPPort;
            ecmaster_vendor.SenderIDQualifier = SenderIDQualifier;
            ecmaster_vendor.SenderID = SenderID;
            ecmaster_vendor.ReceiverIDQualifier = ReceiverIDQualifier;
            ecmaster_vendor.ReceiverID = ReceiverID;
            ecmaster_vendor.DefaultUser = DefaultUser;
            ecmaster_vendor.DefaultPword = DefaultPword;
            ecmaster_vendor.Contact1 = Contact1;
            ecmaster_vendor.ContactEmail1 = ContactEmail1;
            ecmaster_vendor.ContactPhone1 = ContactPhone1;
            ecmaster_vendor.Contact2 = Contact2;
            ecmaster_vendor.ContactEmail2 = ContactEmail2;
            ecmaster_vendor.ContactPhone2 = ContactPhone2;
            ecmaster_vendor.WebService_WebAddress = WebService_WebAddress;
            ecmaster_vendor.SFTP = SFTP;
            ecmaster_vendor.SFTP_SshHostKeyFingerprint = SFTP_SshHostKeyFingerprint;
            ecmaster_vendor.SFTP_ServerName = SFTP_ServerName;
            ecmaster_vendor.SFTP_Port = SFTP_Port;
            ecmaster_vendor.SFTP_DownloadPath = SFTP_DownloadPath;
            ecmaster_vendor.SFTP_UploadPath = SFTP_UploadPath;
            // The audit fields are assigned like the rest. Whatever user and timestamps this
            // object carries replace those on the returned model.
            ecmaster_vendor.InsertedBy = InsertedBy;
            ecmaster_vendor.InsertedDateTime = InsertedDateTime;
            ecmaster_vendor.LastChangedBy = LastChangedBy;
            ecmaster_vendor.LastChangedDateTime = LastChangedDateTime;
            return ecmaster_vendor;
        }

        /// <summary>
        ///		This method returns a readable textual representation
        ///		of this.
        /// </summary>
        /// <returns>
        ///		Returns a human readable textual representation of this.
        /// </returns>
        public override string ToString()
        {
            // Returns a fixed string with no field values in it, so every instance prints the same
            // regardless of its data.
            return "ECMaster_VendorJsonModel";
        }

        /// <summary>
        ///		This method checks if a given object represents the same
        ///		instance of <see cref="ECMaster_VendorJsonModel"/> as this instance.
        /// </summary>
        /// <param name="obj">
        ///		The object to compare to.
        /// </param>
        /// <returns>
        ///		Returns true if the object represents the same instance of
        ///		<see cref="ECMaster_VendorJsonModel"/> as this instance, otherwise
        ///		returns false.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // Only SeqNum is compared. Two instances with SeqNum 5 but different VendorName are
            // equal. Every instance left at the default SeqNum 0 equals every other such instance.
            // An object of another type, including ECMaster_Vendor itself, is never equal.
            return (obj != null
                && (obj is ECMaster_VendorJsonModel)
                && (((ECMaster_VendorJsonModel) obj).SeqNum == SeqNum));
        }

        /// <summary>
        ///		This method return the hash code for this
        ///		<see cref="ECMaster_VendorJsonModel"/> instance which is the same
        ///		as the database hash code for the instance.
        /// </summary>
        /// <returns>
        ///		Returns the database hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing only SeqNum keeps GetHashCode consistent with Equals, so equal instances
            // land in the same hash bucket. Int32.GetHashCode returns the value itself, so SeqNum
            // 42 hashes to 42.
            return SeqNum.GetHashCode();
        }
        #endregion

    }
}
