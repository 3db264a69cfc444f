/*
 * Maps one row of the dbo ECMaster_Vendor table to an editable object that can load, insert,
 * update, reload and delete itself through parameterised SQL. Each column has a public property
 * for the current value and a private underscore field holding the value last loaded or assigned
 * at construction; Save compares the two so that an UPDATE sets only changed columns. The reader
 * constructor and Refresh both go through Init, which reads columns by position, so Init and
 * BASE_QUERY must list the columns in the same order. Save runs PreSave, optional validation, the
 * SQL and then PostSave, and reloads the row after a successful write. Inserts are told apart from
 * updates only by whether SeqNum is zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Zenlavo.Model.Common{
	/// <summary>
	/// Each instance carries two copies of every column value: the properties, which callers edit,
	/// and the underscore fields, which record what was last read or copied. Only Init, the
	/// constructors, Delete and ResetFromCached write the underscore fields, and Merge and the
	/// property setters leave them alone. Because of this an edited instance can be diffed, saved
	/// or rolled back.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class ECMaster_Vendor : AbstractModel
	{
		#region Private Fields
		/// <summary>
		/// Snapshot fields, one per column and in column order. Save compares each property against
		/// its field here to decide which SET clauses to emit, and ResetFromCached copies these
		/// back into the properties. They are refreshed by Init after every successful load.
		/// </summary>
		private int _seqNum;
		private string _vendorName;
		private bool _active;
		private string _serverName;
		private string _downloadPath;
		private string _uploadPath;
		private byte _doc810;
		private byte _doc832;
		private byte _doc850;
		private byte _doc856;
		private bool _webService;
		private int _fTPPort;
		private string _senderIDQualifier;
		private string _senderID;
		private string _receiverIDQualifier;
		private string _receiverID;
		private string _defaultUser;
		private string _defaultPword;
		private string _contact1;
		private string _contactEmail1;
		private string _contactPhone1;
		private string _contact2;
		private string _contactEmail2;
		private string _contactPhone2;
		private string _webService_WebAddress;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private bool _sFTP;
		private string _sFTP_SshHostKeyFingerprint;
		private string _sFTP_ServerName;
		private int _sFTP_Port;
		private string _sFTP_DownloadPath;
		private string _sFTP_UploadPath;
        #endregion Private Fields
       	/// <summary>
       	/// Column names and sizes below mirror the table. The _SIZE values match the VarChar
       	/// lengths passed with the string parameters in Save.
       	/// </summary>
       	private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ECMaster_Vendor).FullName);

		/// <summary>
		/// Also returned by DefaultFriendlyName, so it doubles as the display name of the entity.
		/// </summary>
		public static readonly string TABLE = "ECMaster_Vendor";

		/// <summary>
		/// Column names for the table. They match the bracketed names used in BASE_QUERY and in the
		/// SQL text built by Save and Delete, so a renamed column has to be changed in all of those
		/// places.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_VendorName = "VendorName";
		public static readonly string CN_Active = "Active";
		public static readonly string CN_ServerName = "ServerName";
		public static readonly string CN_DownloadPath = "DownloadPath";
		public static readonly string CN_UploadPath = "UploadPath";
		public static readonly string CN_Doc810 = "Doc810";
		public static readonly string CN_Doc832 = "Doc832";
		public static readonly string CN_Doc850 = "Doc850";
		public static readonly string CN_Doc856 = "Doc856";
		public static readonly string CN_WebService = "WebService";
		public static readonly string CN_FTPPort = "FTPPort";
		public static readonly string CN_SenderIDQualifier = "SenderIDQualifier";
		public static readonly string CN_SenderID = "SenderID";
		public static readonly string CN_ReceiverIDQualifier = "ReceiverIDQualifier";
		public static readonly string CN_ReceiverID = "ReceiverID";
		public static readonly string CN_DefaultUser = "DefaultUser";
		public static readonly string CN_DefaultPword = "DefaultPword";
		public static readonly string CN_Contact1 = "Contact1";
		public static readonly string CN_ContactEmail1 = "ContactEmail1";
		public static readonly string CN_ContactPhone1 = "ContactPhone1";
		public static readonly string CN_Contact2 = "Contact2";
		public static readonly string CN_ContactEmail2 = "ContactEmail2";
		public static readonly string CN_ContactPhone2 = "ContactPhone2";
		public static readonly string CN_WebService_WebAddress = "WebService_WebAddress";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_SFTP = "SFTP";
		public static readonly string CN_SFTP_SshHostKeyFingerprint = "SFTP_SshHostKeyFingerprint";
		public static readonly string CN_SFTP_ServerName = "SFTP_ServerName";
		public static readonly string CN_SFTP_Port = "SFTP_Port";
		public static readonly string CN_SFTP_DownloadPath = "SFTP_DownloadPath";
		public static readonly string CN_SFTP_UploadPath = "SFTP_UploadPath";

		/// <summary>
		/// Maximum lengths for the string columns. Passing them as the VarChar size gives each
		/// parameter a fixed declared length, and a value longer than its size is cut to that
		/// length by the parameter.
		/// </summary>
		public static readonly int VENDORNAME_SIZE = 80;
		public static readonly int SERVERNAME_SIZE = 45;
		public static readonly int DOWNLOADPATH_SIZE = 200;
		public static readonly int UPLOADPATH_SIZE = 200;
		public static readonly int SENDERIDQUALIFIER_SIZE = 2;
		public static readonly int SENDERID_SIZE = 15;
		public static readonly int RECEIVERIDQUALIFIER_SIZE = 2;
		public static readonly int RECEIVERID_SIZE = 15;
		public static readonly int DEFAULTUSER_SIZE = 45;
		public static readonly int DEFAULTPWORD_SIZE = 45;
		public static readonly int CONTACT1_SIZE = 100;
		public static readonly int CONTACTEMAIL1_SIZE = 100;
		public static readonly int CONTACTPHONE1_SIZE = 10;
		public static readonly int CONTACT2_SIZE = 100;
		public static readonly int CONTACTEMAIL2_SIZE = 100;
		public static readonly int CONTACTPHONE2_SIZE = 10;
		public static readonly int WEBSERVICE_WEBADDRESS_SIZE = 1000;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int SFTP_SSHHOSTKEYFINGERPRINT_SIZE = 3072;
		public static readonly int SFTP_SERVERNAME_SIZE = 45;
		public static readonly int SFTP_DOWNLOADPATH_SIZE = 200;
		public static readonly int SFTP_UPLOADPATH_SIZE = 200;

		/// <summary>
		/// Column order here sets the ordinals that Init reads, with SeqNum at 0 and
		/// SFTP_UploadPath at 34. Adding, removing or reordering a column means changing Init to
		/// match. The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) lets
		/// reads go ahead without waiting on row locks held by other transactions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ECMaster_Vendor].[SeqNum],[ECMaster_Vendor].[VendorName],[ECMaster_Vendor].[Active],[ECMaster_Vendor].[ServerName],[ECMaster_Vendor].[DownloadPath],[ECMaster_Vendor].[UploadPath],[ECMaster_Vendor].[Doc810],[ECMaster_Vendor].[Doc832],[ECMaster_Vendor].[Doc850],[ECMaster_Vendor].[Doc856],[ECMaster_Vendor].[WebService],[ECMaster_Vendor].[FTPPort],[ECMaster_Vendor].[SenderIDQualifier],[ECMaster_Vendor].[SenderID],[ECMaster_Vendor].[ReceiverIDQualifier],[ECMaster_Vendor].[ReceiverID],[ECMaster_Vendor].[DefaultUser],[ECMaster_Vendor].[DefaultPword],[ECMaster_Vendor].[Contact1],[ECMaster_Vendor].[ContactEmail1],[ECMaster_Vendor].[ContactPhone1],[ECMaster_Vendor].[Contact2],[ECMaster_Vendor].[ContactEmail2],[ECMaster_Vendor].[ContactPhone2],[ECMaster_Vendor].[WebService_WebAddress],[ECMaster_Vendor].[InsertedBy],[ECMaster_Vendor].[InsertedDateTime],[ECMaster_Vendor].[LastChangedBy],[ECMaster_Vendor].[LastChangedDateTime],[ECMaster_Vendor].[SFTP],[ECMaster_Vendor].[SFTP_SshHostKeyFingerprint],[ECMaster_Vendor].[SFTP_ServerName],[ECMaster_Vendor].[SFTP_Port],[ECMaster_Vendor].[SFTP_DownloadPath],[ECMaster_Vendor].[SFTP_UploadPath] FROM [dbo].[ECMaster_Vendor] WITH(NOLOCK) ";

		#region Constructor
		/// <summary>
		/// Produces an unsaved instance. SeqNum is 0, so ExistsInDatabase is false and the first
		/// Save inserts. Strings start as empty strings rather than null, and the two dates start
		/// as null. Properties and snapshot fields are set to the same values, so an update would
		/// see no changes until a property is edited. AddOnInit is passed true only here.
		/// </summary>
		public ECMaster_Vendor () : base()
		{
			SeqNum = _seqNum = 0;
			VendorName = _vendorName = "";
			Active = _active = false;
			ServerName = _serverName = "";
			DownloadPath = _downloadPath = "";
			UploadPath = _uploadPath = "";
			Doc810 = _doc810 = 0;
			Doc832 = _doc832 = 0;
			Doc850 = _doc850 = 0;
			Doc856 = _doc856 = 0;
			WebService = _webService = false;
			FTPPort = _fTPPort = 0;
			SenderIDQualifier = _senderIDQualifier = "";
			SenderID = _senderID = "";
			ReceiverIDQualifier = _receiverIDQualifier = "";
			ReceiverID = _receiverID = "";
			DefaultUser = _defaultUser = "";
			DefaultPword = _defaultPword = "";
			Contact1 = _contact1 = "";
			ContactEmail1 = _contactEmail1 = "";
			ContactPhone1 = _contactPhone1 = "";
			Contact2 = _contact2 = "";
			ContactEmail2 = _contactEmail2 = "";
			ContactPhone2 = _contactPhone2 = "";
			WebService_WebAddress = _webService_WebAddress = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SFTP = _sFTP = false;
			SFTP_SshHostKeyFingerprint = _sFTP_SshHostKeyFingerprint = "";
			SFTP_ServerName = _sFTP_ServerName = "";
			SFTP_Port = _sFTP_Port = 0;
			SFTP_DownloadPath = _sFTP_DownloadPath = "";
			SFTP_UploadPath = _sFTP_UploadPath = "";
		AddOnInit(true);
		}
		
		/// <summary>
		/// Copies another instance. By default SeqNum stays 0, so saving the copy inserts a new
		/// row. With clearPrimaryKey false the copy keeps the key and updates the same row. Both
		/// properties and snapshot fields take the source's current property values, so the copy
		/// treats those values as unchanged. A null source leaves the defaults from this() and
		/// skips AddOnInit(false).
		/// </summary>
		public ECMaster_Vendor (ECMaster_Vendor ecmaster_vendor, bool clearPrimaryKey=true) : this()
		{
			if (ecmaster_vendor != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = ecmaster_vendor.SeqNum;
				}
				
				VendorName = _vendorName = ecmaster_vendor.VendorName;
				Active = _active = ecmaster_vendor.Active;
				ServerName = _serverName = ecmaster_vendor.ServerName;
				DownloadPath = _downloadPath = ecmaster_vendor.DownloadPath;
				UploadPath = _uploadPath = ecmaster_vendor.UploadPath;
				Doc810 = _doc810 = ecmaster_vendor.Doc810;
				Doc832 = _doc832 = ecmaster_vendor.Doc832;
				Doc850 = _doc850 = ecmaster_vendor.Doc850;
				Doc856 = _doc856 = ecmaster_vendor.Doc856;
				WebService = _webService = ecmaster_vendor.WebService;
				FTPPort = _fTPPort = ecmaster_vendor.FTPPort;
				SenderIDQualifier = _senderIDQualifier = ecmaster_vendor.SenderIDQualifier;
				SenderID = _senderID = ecmaster_vendor.SenderID;
				ReceiverIDQualifier = _receiverIDQualifier = ecmaster_vendor.ReceiverIDQualifier;
				ReceiverID = _receiverID = ecmaster_vendor.ReceiverID;
				DefaultUser = _defaultUser = ecmaster_vendor.DefaultUser;
				DefaultPword = _defaultPword = ecmaster_vendor.DefaultPword;
				Contact1 = _contact1 = ecmaster_vendor.Contact1;
				ContactEmail1 = _contactEmail1 = ecmaster_vendor.ContactEmail1;
				ContactPhone1 = _contactPhone1 = ecmaster_vendor.ContactPhone1;
				Contact2 = _contact2 = ecmaster_vendor.Contact2;
				ContactEmail2 = _contactEmail2 = ecmaster_vendor.ContactEmail2;
				ContactPhone2 = _contactPhone2 = ecmaster_vendor.ContactPhone2;
				WebService_WebAddress = _webService_WebAddress = ecmaster_vendor.WebService_WebAddress;
				InsertedBy = _insertedBy = ecmaster_vendor.InsertedBy;
				InsertedDateTime = _insertedDateTime = ecmaster_vendor.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ecmaster_vendor.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ecmaster_vendor.LastChangedDateTime;
				SFTP = _sFTP = ecmaster_vendor.SFTP;
				SFTP_SshHostKeyFingerprint = _sFTP_SshHostKeyFingerprint = ecmaster_vendor.SFTP_SshHostKeyFingerprint;
				SFTP_ServerName = _sFTP_ServerName = ecmaster_vendor.SFTP_ServerName;
				SFTP_Port = _sFTP_Port = ecmaster_vendor.SFTP_Port;
				SFTP_DownloadPath = _sFTP_DownloadPath = ecmaster_vendor.SFTP_DownloadPath;
				SFTP_UploadPath = _sFTP_UploadPath = ecmaster_vendor.SFTP_UploadPath;
			AddOnInit(false);
			}

		}
		
		/// <summary>
		/// Builds an instance from the reader's current row. The caller must already have called
		/// Read, and the reader must come from a query that uses BASE_QUERY's column order. this()
		/// runs first, then Init overwrites every value.
		/// </summary>
		internal ECMaster_Vendor (System.Data.SqlClient.SqlDataReader rs) : this()
		{
			Init(rs);
		AddOnInit(false);

		}
		/// <summary>
		/// Loads every property and snapshot field from the current reader row by ordinal, which
		/// makes the object match the database again. Strings, ints and bytes use typed getters
		/// that do not accept a NULL column. Only InsertedDateTime and LastChangedDateTime go
		/// through SqlHelper.GetNullableDate, which maps them to DateTime?.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			VendorName = _vendorName = Utilities.EvalStringIgnoreTab(rs.GetString(1)); ;
			// The Active, WebService and SFTP flags are read as bytes and then turned into bools
			// through Utilities.ConvertType, with false as the fallback argument.
			Active = _active = Utilities.ConvertType<bool>(rs.GetByte(2),false);
			ServerName = _serverName = Utilities.EvalStringIgnoreTab(rs.GetString(3)); ;
			DownloadPath = _downloadPath = Utilities.EvalStringIgnoreTab(rs.GetString(4)); ;
			UploadPath = _uploadPath = Utilities.EvalStringIgnoreTab(rs.GetString(5)); ;
			Doc810 = _doc810 = rs.GetByte(6);
			Doc832 = _doc832 = rs.GetByte(7);
			Doc850 = _doc850 = rs.GetByte(8);
			Doc856 = _doc856 = rs.GetByte(9);
			WebService = _webService = Utilities.ConvertType<bool>(rs.GetByte(10),false);
			FTPPort = _fTPPort = rs.GetInt32(11);
			SenderIDQualifier = _senderIDQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(12)); ;
			SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(13)); ;
			ReceiverIDQualifier = _receiverIDQualifier = Utilities.EvalStringIgnoreTab(rs.GetString(14)); ;
			ReceiverID = _receiverID = Utilities.EvalStringIgnoreTab(rs.GetString(15)); ;
			DefaultUser = _defaultUser = Utilities.EvalStringIgnoreTab(rs.GetString(16)); ;
			DefaultPword = _defaultPword = Utilities.EvalStringIgnoreTab(rs.GetString(17)); ;
			Contact1 = _contact1 = Utilities.EvalStringIgnoreTab(rs.GetString(18)); ;
			ContactEmail1 = _contactEmail1 = Utilities.EvalStringIgnoreTab(rs.GetString(19)); ;
			ContactPhone1 = _contactPhone1 = Utilities.EvalStringIgnoreTab(rs.GetString(20)); ;
			Contact2 = _contact2 = Utilities.EvalStringIgnoreTab(rs.GetString(21)); ;
			ContactEmail2 = _contactEmail2 = Utilities.EvalStringIgnoreTab(rs.GetString(22)); ;
			ContactPhone2 = _contactPhone2 = Utilities.EvalStringIgnoreTab(rs.GetString(23)); ;
			WebService_WebAddress = _webService_WebAddress = Utilities.EvalStringIgnoreTab(rs.GetString(24)); ;
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25)); ;
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 26);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27)); ;
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 28);
			SFTP = _sFTP = Utilities.ConvertType<bool>(rs.GetByte(29),false);
			SFTP_SshHostKeyFingerprint = _sFTP_SshHostKeyFingerprint = Utilities.EvalStringIgnoreTab(rs.GetString(30)); ;
			SFTP_ServerName = _sFTP_ServerName = Utilities.EvalStringIgnoreTab(rs.GetString(31)); ;
			SFTP_Port = _sFTP_Port = rs.GetInt32(32);
			SFTP_DownloadPath = _sFTP_DownloadPath = Utilities.EvalStringIgnoreTab(rs.GetString(33)); ;
			SFTP_UploadPath = _sFTP_UploadPath = Utilities.EvalStringIgnoreTab(rs.GetString(34)); ;
		}
		#endregion Constructor
		/// <summary>
		/// Copies every value except SeqNum from another instance onto this one's properties. It
		/// does not touch the snapshot fields. As a result, any value that differs from what was
		/// loaded shows up as a change on the next Save, which then updates this instance's own
		/// row. The audit properties are copied too, but Save never writes them. AddOnInit(false)
		/// runs even when the argument is null.
		/// </summary>
		public void Merge(ECMaster_Vendor ecmaster_vendor)
		{
			if (ecmaster_vendor != null)
			{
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
				InsertedDateTime = ecmaster_vendor.InsertedDateTime;
				LastChangedBy = ecmaster_vendor.LastChangedBy;
				LastChangedDateTime = ecmaster_vendor.LastChangedDateTime;
				SFTP = ecmaster_vendor.SFTP;
				SFTP_SshHostKeyFingerprint = ecmaster_vendor.SFTP_SshHostKeyFingerprint;
				SFTP_ServerName = ecmaster_vendor.SFTP_ServerName;
				SFTP_Port = ecmaster_vendor.SFTP_Port;
				SFTP_DownloadPath = ecmaster_vendor.SFTP_DownloadPath;
				SFTP_UploadPath = ecmaster_vendor.SFTP_UploadPath;
			}
		AddOnInit(false);
		}
			
		#region Public Properties
		/// <summary>
		/// Identity key. Zero means the object is not stored. The setter is internal, so outside
		/// this assembly only Save (from the insert identity) and Delete (back to 0) change it.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}
		
		public string VendorName
		{
			get;
			set;
		}
		
		public bool Active
		{
			get;
			set;
		}
		
		public string ServerName
		{
			get;
			set;
		}
		
		public string DownloadPath
		{
			get;
			set;
		}
		
		public string UploadPath
		{
			get;
			set;
		}
		
		public byte Doc810
		{
			get;
			set;
		}
		
		public byte Doc832
		{
			get;
			set;
		}
		
		public byte Doc850
		{
			get;
			set;
		}
		
		public byte Doc856
		{
			get;
			set;
		}
		
		public bool WebService
		{
			get;
			set;
		}
		
		public int FTPPort
		{
			get;
			set;
		}
		
		public string SenderIDQualifier
		{
			get;
			set;
		}
		
		public string SenderID
		{
			get;
			set;
		}
		
		public string ReceiverIDQualifier
		{
			get;
			set;
		}
		
		public string ReceiverID
		{
			get;
			set;
		}
		
		public string DefaultUser
		{
			get;
			set;
		}
		
		public string DefaultPword
		{
			get;
			set;
		}
		
		public string Contact1
		{
			get;
			set;
		}
		
		public string ContactEmail1
		{
			get;
			set;
		}
		
		public string ContactPhone1
		{
			get;
			set;
		}
		
		public string Contact2
		{
			get;
			set;
		}
		
		public string ContactEmail2
		{
			get;
			set;
		}
		
		public string ContactPhone2
		{
			get;
			set;
		}
		
		public string WebService_WebAddress
		{
			get;
			set;
		}
		
		/// <summary>
		/// These four audit values have internal setters, and Save never includes them in the
		/// INSERT column list or the SET clause. They change here only when Init reloads the row,
		/// when Delete blanks them, or through Merge or ResetFromCached.
		/// </summary>
		public string InsertedBy
		{
			get;
			internal set;
		}
		
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}
		
		public string LastChangedBy
		{
			get;
			internal set;
		}
		
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}
		
		public bool SFTP
		{
			get;
			set;
		}
		
		public string SFTP_SshHostKeyFingerprint
		{
			get;
			set;
		}
		
		public string SFTP_ServerName
		{
			get;
			set;
		}
		
		public int SFTP_Port
		{
			get;
			set;
		}
		
		public string SFTP_DownloadPath
		{
			get;
			set;
		}
		
		public string SFTP_UploadPath
		{
			get;
			set;
		}
		#endregion Public Properties
			

		#region Public Readonly Properties
		/// <summary>
		/// SeqNum is the only thing checked. A value of 0 means insert and any other value means
		/// update, which makes the key the deciding factor for Save.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
	      }

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
	      }

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// The key as text. For an unsaved instance this is "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}
		#endregion Public Readonly Properties
		
		#region Public Methods
		/// <summary>
		/// Saves by UPDATE when SeqNum is non-zero and by INSERT otherwise. Both paths run PreSave,
		/// then the validator unless skipValidation is set, and touch the database only if result
		/// reports no error. A failed validation returns without running any SQL or PostSave. On
		/// success the row is reloaded through Refresh, which also resets the snapshot fields.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList result = null;
			IDataValidator validator = null;	
			try
			{
				// A single command serves the whole save, and the using block disposes it whatever
				// path is taken.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						result = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(result, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!result.IsError)
						{
							// first decides whether a comma goes before the next SET item.
							// hasChanges decides whether the command runs at all. For example, if
							// only VendorName and FTPPort differ from their snapshots, the text
							// becomes "UPDATE [dbo].[ECMaster_Vendor] SET
							// [VendorName]=@VendorName,[FTPPort]=@FTPPort WHERE [SeqNum]=@SeqNum
							// AND [LastChangedDateTime]=@LastChangedDateTime".
							bool first = true;
							bool hasChanges = false;
							
							cmd.CommandText = "UPDATE [dbo].[ECMaster_Vendor] SET ";
							// String comparison with != is by value, so null and "" count as
							// different. Each changed string column is sent as a sized VarChar.
							// EvalSqlString is called with the same false,false arguments for
							// every column.
							if (this.VendorName != _vendorName) {
								cmd.CommandText += ((!first) ? "," : "") + "[VendorName]=@VendorName";
					     	SqlHelper.AddWithValue(cmd, "@VendorName", SqlDbType.VarChar,VENDORNAME_SIZE,AbstractBaseModel.EvalSqlString(false,false,VendorName));
								hasChanges = true;
								first = false;
							}
							if (this.Active != _active) {
								cmd.CommandText += ((!first) ? "," : "") + "[Active]=@Active";
					     	// Bools, bytes and ints use the unsized AddWithValue overload, so
					     	// their SQL type comes from the .NET value.
					     	SqlHelper.AddWithValue(cmd, "@Active", Active);
								hasChanges = true;
								first = false;
							}
							if (this.ServerName != _serverName) {
								cmd.CommandText += ((!first) ? "," : "") + "[ServerName]=@ServerName";
					     	SqlHelper.AddWithValue(cmd, "@ServerName", SqlDbType.VarChar,SERVERNAME_SIZE,AbstractBaseModel.EvalSqlString(false,false,ServerName));
								hasChanges = true;
								first = false;
							}
							if (this.DownloadPath != _downloadPath) {
								cmd.CommandText += ((!first) ? "," : "") + "[DownloadPath]=@DownloadPath";
					     	SqlHelper.AddWithValue(cmd, "@DownloadPath", SqlDbType.VarChar,DOWNLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,DownloadPath));
								hasChanges = true;
								first = false;
							}
							if (this.UploadPath != _uploadPath) {
								cmd.CommandText += ((!first) ? "," : "") + "[UploadPath]=@UploadPath";
					     	SqlHelper.AddWithValue(cmd, "@UploadPath", SqlDbType.VarChar,UPLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,UploadPath));
								hasChanges = true;
								first = false;
							}
							if (this.Doc810 != _doc810) {
								cmd.CommandText += ((!first) ? "," : "") + "[Doc810]=@Doc810";
					     	SqlHelper.AddWithValue(cmd, "@Doc810", Doc810);
								hasChanges = true;
								first = false;
							}
							if (this.Doc832 != _doc832) {
								cmd.CommandText += ((!first) ? "," : "") + "[Doc832]=@Doc832";
					     	SqlHelper.AddWithValue(cmd, "@Doc832", Doc832);
								hasChanges = true;
								first = false;
							}
							if (this.Doc850 != _doc850) {
								cmd.CommandText += ((!first) ? "," : "") + "[Doc850]=@Doc850";
					     	SqlHelper.AddWithValue(cmd, "@Doc850", Doc850);
								hasChanges = true;
								first = false;
							}
							if (this.Doc856 != _doc856) {
								cmd.CommandText += ((!first) ? "," : "") + "[Doc856]=@Doc856";
					     	SqlHelper.AddWithValue(cmd, "@Doc856", Doc856);
								hasChanges = true;
								first = false;
							}
							if (this.WebService != _webService) {
								cmd.CommandText += ((!first) ? "," : "") + "[WebService]=@WebService";
					     	SqlHelper.AddWithValue(cmd, "@WebService", WebService);
								hasChanges = true;
								first = false;
							}
							if (this.FTPPort != _fTPPort) {
								cmd.CommandText += ((!first) ? "," : "") + "[FTPPort]=@FTPPort";
					     	SqlHelper.AddWithValue(cmd, "@FTPPort", FTPPort);
								hasChanges = true;
								first = false;
							}
							if (this.SenderIDQualifier != _senderIDQualifier) {
								cmd.CommandText += ((!first) ? "," : "") + "[SenderIDQualifier]=@SenderIDQualifier";
					     	SqlHelper.AddWithValue(cmd, "@SenderIDQualifier", SqlDbType.VarChar,SENDERIDQUALIFIER_SIZE,AbstractBaseModel.EvalSqlString(false,false,SenderIDQualifier));
								hasChanges = true;
								first = false;
							}
							if (this.SenderID != _senderID) {
								cmd.CommandText += ((!first) ? "," : "") + "[SenderID]=@SenderID";
					     	SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar,SENDERID_SIZE,AbstractBaseModel.EvalSqlString(false,false,SenderID));
								hasChanges = true;
								first = false;
							}
							if (this.ReceiverIDQualifier != _receiverIDQualifier) {
								cmd.CommandText += ((!first) ? "," : "") + "[ReceiverIDQualifier]=@ReceiverIDQualifier";
					     	SqlHelper.AddWithValue(cmd, "@ReceiverIDQualifier", SqlDbType.VarChar,RECEIVERIDQUALIFIER_SIZE,AbstractBaseModel.EvalSqlString(false,false,ReceiverIDQualifier));
								hasChanges = true;
								first = false;
							}
							if (this.ReceiverID != _receiverID) {
								cmd.CommandText += ((!first) ? "," : "") + "[ReceiverID]=@ReceiverID";
					     	SqlHelper.AddWithValue(cmd, "@ReceiverID", SqlDbType.VarChar,RECEIVERID_SIZE,AbstractBaseModel.EvalSqlString(false,false,ReceiverID));
								hasChanges = true;
								first = false;
							}
							if (this.DefaultUser != _defaultUser) {
								cmd.CommandText += ((!first) ? "," : "") + "[DefaultUser]=@DefaultUser";
					     	SqlHelper.AddWithValue(cmd, "@DefaultUser", SqlDbType.VarChar,DEFAULTUSER_SIZE,AbstractBaseModel.EvalSqlString(false,false,DefaultUser));
								hasChanges = true;
								first = false;
							}
							if (this.DefaultPword != _defaultPword) {
								cmd.CommandText += ((!first) ? "," : "") + "[DefaultPword]=@DefaultPword";
					     	SqlHelper.AddWithValue(cmd, "@DefaultPword", SqlDbType.VarChar,DEFAULTPWORD_SIZE,AbstractBaseModel.EvalSqlString(false,false,DefaultPword));
								hasChanges = true;
								first = false;
							}
							if (this.Contact1 != _contact1) {
								cmd.CommandText += ((!first) ? "," : "") + "[Contact1]=@Contact1";
					     	SqlHelper.AddWithValue(cmd, "@Contact1", SqlDbType.VarChar,CONTACT1_SIZE,AbstractBaseModel.EvalSqlString(false,false,Contact1));
								hasChanges = true;
								first = false;
							}
							if (this.ContactEmail1 != _contactEmail1) {
								cmd.CommandText += ((!first) ? "," : "") + "[ContactEmail1]=@ContactEmail1";
					     	SqlHelper.AddWithValue(cmd, "@ContactEmail1", SqlDbType.VarChar,CONTACTEMAIL1_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactEmail1));
								hasChanges = true;
								first = false;
							}
							if (this.ContactPhone1 != _contactPhone1) {
								cmd.CommandText += ((!first) ? "," : "") + "[ContactPhone1]=@ContactPhone1";
					     	SqlHelper.AddWithValue(cmd, "@ContactPhone1", SqlDbType.VarChar,CONTACTPHONE1_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactPhone1));
								hasChanges = true;
								first = false;
							}
							if (this.Contact2 != _contact2) {
								cmd.CommandText += ((!first) ? "," : "") + "[Contact2]=@Contact2";
					     	SqlHelper.AddWithValue(cmd, "@Contact2", SqlDbType.VarChar,CONTACT2_SIZE,AbstractBaseModel.EvalSqlString(false,false,Contact2));
								hasChanges = true;
								first = false;
							}
							if (this.ContactEmail2 != _contactEmail2) {
								cmd.CommandText += ((!first) ? "," : "") + "[ContactEmail2]=@ContactEmail2";
					     	SqlHelper.AddWithValue(cmd, "@ContactEmail2", SqlDbType.VarChar,CONTACTEMAIL2_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactEmail2));
								hasChanges = true;
								first = false;
							}
							if (this.ContactPhone2 != _contactPhone2) {
								cmd.CommandText += ((!first) ? "," : "") + "[ContactPhone2]=@ContactPhone2";
					     	SqlHelper.AddWithValue(cmd, "@ContactPhone2", SqlDbType.VarChar,CONTACTPHONE2_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactPhone2));
								hasChanges = true;
								first = false;
							}
							if (this.WebService_WebAddress != _webService_WebAddress) {
								cmd.CommandText += ((!first) ? "," : "") + "[WebService_WebAddress]=@WebService_WebAddress";
					     	SqlHelper.AddWithValue(cmd, "@WebService_WebAddress", SqlDbType.VarChar,WEBSERVICE_WEBADDRESS_SIZE,AbstractBaseModel.EvalSqlString(false,false,WebService_WebAddress));
								hasChanges = true;
								first = false;
							}
							if (this.SFTP != _sFTP) {
								cmd.CommandText += ((!first) ? "," : "") + "[SFTP]=@SFTP";
					     	SqlHelper.AddWithValue(cmd, "@SFTP", SFTP);
								hasChanges = true;
								first = false;
							}
							if (this.SFTP_SshHostKeyFingerprint != _sFTP_SshHostKeyFingerprint) {
								cmd.CommandText += ((!first) ? "," : "") + "[SFTP_SshHostKeyFingerprint]=@SFTP_SshHostKeyFingerprint";
					     	SqlHelper.AddWithValue(cmd, "@SFTP_SshHostKeyFingerprint", SqlDbType.VarChar,SFTP_SSHHOSTKEYFINGERPRINT_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_SshHostKeyFingerprint));
								hasChanges = true;
								first = false;
							}
							if (this.SFTP_ServerName != _sFTP_ServerName) {
								cmd.CommandText += ((!first) ? "," : "") + "[SFTP_ServerName]=@SFTP_ServerName";
					     	SqlHelper.AddWithValue(cmd, "@SFTP_ServerName", SqlDbType.VarChar,SFTP_SERVERNAME_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_ServerName));
								hasChanges = true;
								first = false;
							}
							if (this.SFTP_Port != _sFTP_Port) {
								cmd.CommandText += ((!first) ? "," : "") + "[SFTP_Port]=@SFTP_Port";
					     	SqlHelper.AddWithValue(cmd, "@SFTP_Port", SFTP_Port);
								hasChanges = true;
								first = false;
							}
							if (this.SFTP_DownloadPath != _sFTP_DownloadPath) {
								cmd.CommandText += ((!first) ? "," : "") + "[SFTP_DownloadPath]=@SFTP_DownloadPath";
					     	SqlHelper.AddWithValue(cmd, "@SFTP_DownloadPath", SqlDbType.VarChar,SFTP_DOWNLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_DownloadPath));
								hasChanges = true;
								first = false;
							}
							if (this.SFTP_UploadPath != _sFTP_UploadPath) {
								cmd.CommandText += ((!first) ? "," : "") + "[SFTP_UploadPath]=@SFTP_UploadPath";
					     	SqlHelper.AddWithValue(cmd, "@SFTP_UploadPath", SqlDbType.VarChar,SFTP_UPLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_UploadPath));
								hasChanges = true;
								first = false;
							}
							
							// The key is added even when nothing changed. In that case the command
							// is built but never run.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							
							// The WHERE also matches LastChangedDateTime against the value loaded
							// into this instance. If the row's stored timestamp no longer equals
							// that value, the UPDATE matches no row. A null loaded value needs IS
							// NULL, because "= NULL" never matches in SQL.
							if (this.LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);	
							}
							
							// When no column differs from its snapshot, nothing is sent and no
							// "Save" result is added, but PostSave still runs. After a successful
							// update Refresh reloads the row, so the new values and the
							// LastChangedDateTime stored in the table become the baseline for the
							// next Save.
							if (hasChanges)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);						
								result.AddResult("Save", response);
								if (!response.IsError)
									this.Refresh();	
							}
							this.PostSave(result, skipValidation);				
						}										
					}
					else
					{
						result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(result, skipValidation);

						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Insert);
						}
	
						if (!result.IsError)
						{
							// SeqNum and the four audit columns are left out of the column list,
							// so the table must supply them. Every other column is always sent,
							// whatever the snapshots hold, and the parameter names must match the
							// VALUES list exactly.
							cmd.CommandText = "INSERT INTO [dbo].[ECMaster_Vendor] ([VendorName],[Active],[ServerName],[DownloadPath],[UploadPath],[Doc810],[Doc832],[Doc850],[Doc856],[WebService],[FTPPort],[SenderIDQualifier],[SenderID],[ReceiverIDQualifier],[ReceiverID],[DefaultUser],[DefaultPword],[Contact1],[ContactEmail1],[ContactPhone1],[Contact2],[ContactEmail2],[ContactPhone2],[WebService_WebAddress],[SFTP],[SFTP_SshHostKeyFingerprint],[SFTP_ServerName],[SFTP_Port],[SFTP_DownloadPath],[SFTP_UploadPath]) VALUES (@VendorName,@Active,@ServerName,@DownloadPath,@UploadPath,@Doc810,@Doc832,@Doc850,@Doc856,@WebService,@FTPPort,@SenderIDQualifier,@SenderID,@ReceiverIDQualifier,@ReceiverID,@DefaultUser,@DefaultPword,@Contact1,@ContactEmail1,@ContactPhone1,@Contact2,@ContactEmail2,@ContactPhone2,@WebService_WebAddress,@SFTP,@SFTP_SshHostKeyFingerprint,@SFTP_ServerName,@SFTP_Port,@SFTP_DownloadPath,@SFTP_UploadPath)";
							SqlHelper.AddWithValue(cmd, "@VendorName", SqlDbType.VarChar,VENDORNAME_SIZE,AbstractBaseModel.EvalSqlString(false,false,VendorName));
							SqlHelper.AddWithValue(cmd, "@Active", Active);
							SqlHelper.AddWithValue(cmd, "@ServerName", SqlDbType.VarChar,SERVERNAME_SIZE,AbstractBaseModel.EvalSqlString(false,false,ServerName));
							SqlHelper.AddWithValue(cmd, "@DownloadPath", SqlDbType.VarChar,DOWNLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,DownloadPath));
							SqlHelper.AddWithValue(cmd, "@UploadPath", SqlDbType.VarChar,UPLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,UploadPath));
							SqlHelper.AddWithValue(cmd, "@Doc810", Doc810);
							SqlHelper.AddWithValue(cmd, "@Doc832", Doc832);
							SqlHelper.AddWithValue(cmd, "@Doc850", Doc850);
							SqlHelper.AddWithValue(cmd, "@Doc856", Doc856);
							SqlHelper.AddWithValue(cmd, "@WebService", WebService);
							SqlHelper.AddWithValue(cmd, "@FTPPort", FTPPort);
							SqlHelper.AddWithValue(cmd, "@SenderIDQualifier", SqlDbType.VarChar,SENDERIDQUALIFIER_SIZE,AbstractBaseModel.EvalSqlString(false,false,SenderIDQualifier));
							SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar,SENDERID_SIZE,AbstractBaseModel.EvalSqlString(false,false,SenderID));
							SqlHelper.AddWithValue(cmd, "@ReceiverIDQualifier", SqlDbType.VarChar,RECEIVERIDQUALIFIER_SIZE,AbstractBaseModel.EvalSqlString(false,false,ReceiverIDQualifier));
							SqlHelper.AddWithValue(cmd, "@ReceiverID", SqlDbType.VarChar,RECEIVERID_SIZE,AbstractBaseModel.EvalSqlString(false,false,ReceiverID));
							SqlHelper.AddWithValue(cmd, "@DefaultUser", SqlDbType.VarChar,DEFAULTUSER_SIZE,AbstractBaseModel.EvalSqlString(false,false,DefaultUser));
							SqlHelper.AddWithValue(cmd, "@DefaultPword", SqlDbType.VarChar,DEFAULTPWORD_SIZE,AbstractBaseModel.EvalSqlString(false,false,DefaultPword));
							SqlHelper.AddWithValue(cmd, "@Contact1", SqlDbType.VarChar,CONTACT1_SIZE,AbstractBaseModel.EvalSqlString(false,false,Contact1));
							SqlHelper.AddWithValue(cmd, "@ContactEmail1", SqlDbType.VarChar,CONTACTEMAIL1_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactEmail1));
							SqlHelper.AddWithValue(cmd, "@ContactPhone1", SqlDbType.VarChar,CONTACTPHONE1_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactPhone1));
							SqlHelper.AddWithValue(cmd, "@Contact2", SqlDbType.VarChar,CONTACT2_SIZE,AbstractBaseModel.EvalSqlString(false,false,Contact2));
							SqlHelper.AddWithValue(cmd, "@ContactEmail2", SqlDbType.VarChar,CONTACTEMAIL2_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactEmail2));
							SqlHelper.AddWithValue(cmd, "@ContactPhone2", SqlDbType.VarChar,CONTACTPHONE2_SIZE,AbstractBaseModel.EvalSqlString(false,false,ContactPhone2));
							SqlHelper.AddWithValue(cmd, "@WebService_WebAddress", SqlDbType.VarChar,WEBSERVICE_WEBADDRESS_SIZE,AbstractBaseModel.EvalSqlString(false,false,WebService_WebAddress));
							SqlHelper.AddWithValue(cmd, "@SFTP", SFTP);
							SqlHelper.AddWithValue(cmd, "@SFTP_SshHostKeyFingerprint", SqlDbType.VarChar,SFTP_SSHHOSTKEYFINGERPRINT_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_SshHostKeyFingerprint));
							SqlHelper.AddWithValue(cmd, "@SFTP_ServerName", SqlDbType.VarChar,SFTP_SERVERNAME_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_ServerName));
							SqlHelper.AddWithValue(cmd, "@SFTP_Port", SFTP_Port);
							SqlHelper.AddWithValue(cmd, "@SFTP_DownloadPath", SqlDbType.VarChar,SFTP_DOWNLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_DownloadPath));
							SqlHelper.AddWithValue(cmd, "@SFTP_UploadPath", SqlDbType.VarChar,SFTP_UPLOADPATH_SIZE,AbstractBaseModel.EvalSqlString(false,false,SFTP_UploadPath));
							// On success the new identity becomes SeqNum, which makes
							// ExistsInDatabase true, and Refresh then pulls back the audit columns
							// and resets the snapshots. If Refresh cannot find the row it returns
							// false, and Save ignores that return value.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);		
							result.AddResult("Save", response);

							if (!response.IsError)
							{
								this.SeqNum = response.Identity;
								this.Refresh();	
							}
							this.PostSave(result, skipValidation);							
						}					
					}
				}
			}
			catch (Exception ex)
			{
				// An exception can come before result exists, for example while getting the
				// command or inside PreSave. In that case a result is created here, with the
				// operation worked out from the key. Either way the exception is recorded as the
				// "Save" result rather than thrown.
				LOG.Error(ex);
				if (result == null)
					result = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				result.AddResult("Save", ex);
			}
			return result;
		}
		
		/// <summary>
		/// Reloads this instance's row by key through Init, which overwrites properties and
		/// snapshot fields and so throws away unsaved edits. It returns false when SeqNum is not
		/// positive, when no row matches (values then stay unchanged), or when an exception is
		/// logged.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			if (SeqNum > 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; 
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						using (SqlDataReader rs = cmd.ExecuteReader()) 
						{
							if (rs.Read())
							{
								this.Init(rs);
								success = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
               LOG.Error(ex);
					success = false;
				}
			}
			return success;
		}
		
		/// <summary>
		/// Returns the row with this key, or null both when there is no match and when an exception
		/// is logged. The parameter shadows the instance property name, but the method is static,
		/// so there is no conflict.
		/// </summary>
		public static ECMaster_Vendor Get(int SeqNum)
		{
			ECMaster_Vendor result = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; 
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) 
					{
						if (rs.Read())
						{
							result = new ECMaster_Vendor(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = null;
			}
			return result;
		}
      public static List<ECMaster_Vendor> Get(List<int> SeqNum)
		{
         List<ECMaster_Vendor> list = new List<ECMaster_Vendor>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader()) 
					{
						while (rs.Read())
						{
							list.Add( new ECMaster_Vendor(rs) );
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
            list = new List<ECMaster_Vendor>();
			}
			return list;
		}
		
		/// <summary>
		/// Restores every property, SeqNum included, to the snapshot, which is the last loaded or
		/// constructed state. This undoes edits and Merge without a database round trip. After
		/// this, Save sees no changes.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			VendorName = _vendorName;
			Active = _active;
			ServerName = _serverName;
			DownloadPath = _downloadPath;
			UploadPath = _uploadPath;
			Doc810 = _doc810;
			Doc832 = _doc832;
			Doc850 = _doc850;
			Doc856 = _doc856;
			WebService = _webService;
			FTPPort = _fTPPort;
			SenderIDQualifier = _senderIDQualifier;
			SenderID = _senderID;
			ReceiverIDQualifier = _receiverIDQualifier;
			ReceiverID = _receiverID;
			DefaultUser = _defaultUser;
			DefaultPword = _defaultPword;
			Contact1 = _contact1;
			ContactEmail1 = _contactEmail1;
			ContactPhone1 = _contactPhone1;
			Contact2 = _contact2;
			ContactEmail2 = _contactEmail2;
			ContactPhone2 = _contactPhone2;
			WebService_WebAddress = _webService_WebAddress;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SFTP = _sFTP;
			SFTP_SshHostKeyFingerprint = _sFTP_SshHostKeyFingerprint;
			SFTP_ServerName = _sFTP_ServerName;
			SFTP_Port = _sFTP_Port;
			SFTP_DownloadPath = _sFTP_DownloadPath;
			SFTP_UploadPath = _sFTP_UploadPath;
		}

		/// <summary>
		/// Deletes only when SeqNum is non-zero. Otherwise it returns a Delete result with no
		/// validation and no SQL. PostDelete runs after the DELETE whether or not it reported an
		/// error. Exceptions are logged and added as the "Delete" result.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			if (this.SeqNum != 0)
			{
				try
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							result.Validation = validator.Validate(ModelOperation.Delete);
						}

						if (!result.IsError)
						{
							cmd.CommandText = "DELETE FROM [dbo].[ECMaster_Vendor] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							result.AddResult("Delete", response);
							PostDelete(result);
							
							// After a successful delete the key and audit values are cleared in
							// both properties and snapshots. The other columns are kept, so
							// calling Save on the same instance afterwards inserts them as a new
							// row.
							if (!response.IsError)
							{
								this.SeqNum = _seqNum = 0;
								this.InsertedBy = _insertedBy = "";
								this.InsertedDateTime = _insertedDateTime = null;
								this.LastChangedBy = _lastChangedBy = "";
								this.LastChangedDateTime = _lastChangedDateTime = null;
							}
						}
					}
				}
				catch (Exception ex)
				{
               LOG.Error(ex);
					result.AddResult("Delete", ex);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not any column value.
		/// </summary>
		public override string ToString()
		{
			return "ECMaster_Vendor";
		}

		/// <summary>
		/// Identity is by key only. Two instances of the same row are equal even if their other
		/// values differ, and any two unsaved instances (SeqNum 0) are equal to each other.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null && obj is ECMaster_Vendor && ((ECMaster_Vendor)obj).SeqNum == this.SeqNum;
		}
		
		/// <summary>
		/// Based on the same key as Equals, so equal instances hash alike. Save and Delete change
		/// SeqNum, which also changes the hash while the instance sits in a hashed collection.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion Public Methods
	}
}
