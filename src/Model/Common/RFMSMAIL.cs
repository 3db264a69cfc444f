/*
 * Maps rows of the RFMSMAIL table to objects and writes them back through SqlHelper commands. Each
 * instance keeps every column twice: a public property for callers and a private cached field
 * holding the value last loaded, saved or constructed. Init fills both copies from a reader. Save
 * compares the two to build an UPDATE of only the changed columns, and ResetFromCached copies the
 * cache back over the properties. Save inserts or updates depending on whether SeqNum is zero,
 * runs PreSave and the validator before any SQL, and finishes with Refresh so the properties, the
 * cache and the audit columns match the stored row. Static Get, Delete and NextMessageId work by
 * key, or over the whole table, without needing a loaded instance.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Data access class for RFMSMAIL
	/// </summary> 
	public class RFMSMAIL : AbstractModel
	{
		// ------------------------------------------------
        // STATIC INIT
        // ------------------------------------------------
		private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

		// Table and column names
        public static readonly string TABLE = "RFMSMAIL";
        /// <summary>
        /// These column names match the bracketed names written as literals in BASE_QUERY, Save and
        /// Delete. Those SQL strings do not read the constants, so renaming a column means changing
        /// both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_MessageID = "MessageID";
        public static readonly string CN_RequireReply = "RequireReply";
        public static readonly string CN_Dest = "Dest";
        public static readonly string CN_Source = "Source";
        public static readonly string CN_DestIsTable = "DestIsTable";
        public static readonly string CN_TableName = "TableName";
        public static readonly string CN_Key1 = "Key1";
        public static readonly string CN_Key2 = "Key2";
        public static readonly string CN_Key3 = "Key3";
        public static readonly string CN_Key4 = "Key4";
        public static readonly string CN_Subject = "Subject";
        public static readonly string CN_MessageType = "MessageType";
        public static readonly string CN_DateSent = "DateSent";
        public static readonly string CN_TimeSent = "TimeSent";
        public static readonly string CN_DateRead = "DateRead";
        public static readonly string CN_TimeRead = "TimeRead";
        public static readonly string CN_Priority = "Priority";
        public static readonly string CN_NeedToRead = "NeedToRead";
        public static readonly string CN_Message = "Message";
        public static readonly string CN_RelatedTableID = "RelatedTableID";
        public static readonly string CN_ReplyByDate = "ReplyByDate";
        public static readonly string CN_Reminder = "Reminder";
        public static readonly string CN_ReminderDate = "ReminderDate";
        public static readonly string CN_ReminderTime = "ReminderTime";
        /// <summary>
        /// Save never writes the four audit columns below. An instance gets them from a database
        /// row through Init, or copies them from another instance in the copy constructor or Merge.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		// Column sizes
        public static readonly int DEST_SIZE = 100;
        /// <summary>
        /// These lengths are passed with the VarChar parameters in Save for Dest, Source,
        /// TableName, Key1 to Key4, Subject and Message. MESSAGE_SIZE is the only one larger than
        /// 100.
        /// </summary>
        public static readonly int SOURCE_SIZE = 100;
        public static readonly int TABLENAME_SIZE = 100;
        public static readonly int KEY1_SIZE = 100;
        public static readonly int KEY2_SIZE = 100;
        public static readonly int KEY3_SIZE = 100;
        public static readonly int KEY4_SIZE = 100;
        public static readonly int SUBJECT_SIZE = 100;
        public static readonly int DATESENT_SIZE = 8;
        public static readonly int DATEREAD_SIZE = 100;
        public static readonly int MESSAGE_SIZE = 5000;
        public static readonly int REPLYBYDATE_SIZE = 8;
        public static readonly int REMINDERDATE_SIZE = 8;
        public static readonly int REMINDERTIME_SIZE = 8;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

		// Base query for all queries, must end with a space
		internal static string BASE_QUERY = "SELECT [RFMSMAIL].[SeqNum],[RFMSMAIL].[MessageID],[RFMSMAIL].[RequireReply],[RFMSMAIL].[Dest],[RFMSMAIL].[Source],[RFMSMAIL].[DestIsTable],[RFMSMAIL].[TableName],[RFMSMAIL].[Key1],[RFMSMAIL].[Key2],[RFMSMAIL].[Key3],[RFMSMAIL].[Key4],[RFMSMAIL].[Subject],[RFMSMAIL].[MessageType],[RFMSMAIL].[DateSent],[RFMSMAIL].[TimeSent],[RFMSMAIL].[DateRead],[RFMSMAIL].[TimeRead],[RFMSMAIL].[Priority],[RFMSMAIL].[NeedToRead],[RFMSMAIL].[Message],[RFMSMAIL].[RelatedTableID],[RFMSMAIL].[ReplyByDate],[RFMSMAIL].[Reminder],[RFMSMAIL].[ReminderDate],[RFMSMAIL].[ReminderTime],[RFMSMAIL].[InsertedBy],[RFMSMAIL].[InsertedDateTime],[RFMSMAIL].[LastChangedBy],[RFMSMAIL].[LastChangedDateTime] FROM [dbo].[RFMSMAIL] WITH(NOLOCK) ";

		// ------------------------------------------------
        // INSTANCE VARIABLE INIT
        // ------------------------------------------------
		/// <summary>Cached SeqNum for use with ResetFromCached()</summary>
		private int _seqNum = 0;
		/// <summary>Cached MessageID for use with ResetFromCached()</summary>
		private int _messageID = 0;
		/// <summary>Cached RequireReply for use with ResetFromCached()</summary>
		private bool _requireReply = false;
		/// <summary>Cached Dest for use with ResetFromCached()</summary>
		private string _dest = "";
		/// <summary>Cached Source for use with ResetFromCached()</summary>
		private string _source = "";
		/// <summary>Cached DestIsTable for use with ResetFromCached()</summary>
		private bool _destIsTable = false;
		/// <summary>Cached TableName for use with ResetFromCached()</summary>
		private string _tableName = "";
		/// <summary>Cached Key1 for use with ResetFromCached()</summary>
		private string _key1 = "";
		/// <summary>Cached Key2 for use with ResetFromCached()</summary>
		private string _key2 = "";
		/// <summary>Cached Key3 for use with ResetFromCached()</summary>
		private string _key3 = "";
		/// <summary>Cached Key4 for use with ResetFromCached()</summary>
		private string _key4 = "";
		/// <summary>Cached Subject for use with ResetFromCached()</summary>
		private string _subject = "";
		/// <summary>Cached MessageType for use with ResetFromCached()</summary>
		private byte _messageType = 0;
		/// <summary>Cached DateSent for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Date _dateSent = null;
		/// <summary>Cached TimeSent for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Time _timeSent = null;
		/// <summary>Cached DateRead for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Date _dateRead = null;
		/// <summary>Cached TimeRead for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Time _timeRead = null;
		/// <summary>Cached Priority for use with ResetFromCached()</summary>
		private int _priority = 0;
		/// <summary>Cached NeedToRead for use with ResetFromCached()</summary>
		private byte _needToRead = 0;
		/// <summary>Cached Message for use with ResetFromCached()</summary>
		private string _message = null;
		/// <summary>Cached RelatedTableID for use with ResetFromCached()</summary>
		private int _relatedTableID = 0;
		/// <summary>Cached ReplyByDate for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Date _replyByDate = null;
		/// <summary>Cached Reminder for use with ResetFromCached()</summary>
		private bool _reminder = false;
		/// <summary>Cached ReminderDate for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Date _reminderDate = null;
		/// <summary>Cached ReminderTime for use with ResetFromCached()</summary>
		private Zenlavo.Model.Types.Time _reminderTime = null;
		/// <summary>Cached InsertedBy for use with ResetFromCached()</summary>
		private string _insertedBy = "";
		/// <summary>Cached InsertedDateTime for use with ResetFromCached()</summary>
		private DateTime? _insertedDateTime = null;
		/// <summary>Cached LastChangedBy for use with ResetFromCached()</summary>
		private string _lastChangedBy = "";
		/// <summary>Cached LastChangedDateTime for use with ResetFromCached()</summary>
		private DateTime? _lastChangedDateTime = null;

        // ------------------------------------------------
        // DEFAULT CONSTRUCTOR
        // ------------------------------------------------
		public RFMSMAIL()
        {
			// Setting each property and its cached copy to the same default means a new instance
			// starts with no pending changes. AddOnInit(true) below then changes some properties
			// without touching the cache.
			this.SeqNum = this._seqNum = 0;
			this.MessageID = this._messageID = 0;
			this.RequireReply = this._requireReply = false;
			this.Dest = this._dest = "";
			this.Source = this._source = "";
			this.DestIsTable = this._destIsTable = false;
			this.TableName = this._tableName = "";
			this.Key1 = this._key1 = "";
			this.Key2 = this._key2 = "";
			this.Key3 = this._key3 = "";
			this.Key4 = this._key4 = "";
			this.Subject = this._subject = "";
			this.MessageType = this._messageType = 0;
			this.DateSent = this._dateSent = null;
			this.TimeSent = this._timeSent = null;
			this.DateRead = this._dateRead = null;
			this.TimeRead = this._timeRead = null;
			this.Priority = this._priority = 0;
			this.NeedToRead = this._needToRead = 0;
			this.Message = this._message = null;
			this.RelatedTableID = this._relatedTableID = 0;
			this.ReplyByDate = this._replyByDate = null;
			this.Reminder = this._reminder = false;
			this.ReminderDate = this._reminderDate = null;
			this.ReminderTime = this._reminderTime = null;
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;
			// AddOnInit(true) sets PriorityFlag, DestIsTable and MessageType on the properties
			// only, so Priority and MessageType already differ from their cached zeros. That
			// matters only for an update, because the insert path writes every column regardless.
			AddOnInit(true);
        }

        /// <summary>
        /// Chains to the default constructor first, so the defaults and a new empty
        /// SendingDestinations list are set, and the source's list is not copied. The cache is
        /// filled from the source's current properties, not from its cache, so edits the source has
        /// not saved are treated as already stored. With clearPrimaryKey true (the default), SeqNum
        /// stays 0, ExistsInDatabase is false, and Save inserts a new row. With false, the copy
        /// targets the same row.
        /// </summary>
        public RFMSMAIL(RFMSMAIL rfmsmail, bool clearPrimaryKey = true) : this()
        {
			// With a null source the instance keeps the default-constructed values, and
			// AddOnInit(false) is not called.
			if (rfmsmail != null)
			{
				if(!clearPrimaryKey) this.SeqNum = this._seqNum = rfmsmail.SeqNum;
				this.MessageID = this._messageID = rfmsmail.MessageID;
				this.RequireReply = this._requireReply = rfmsmail.RequireReply;
				this.Dest = this._dest = rfmsmail.Dest;
				this.Source = this._source = rfmsmail.Source;
				this.DestIsTable = this._destIsTable = rfmsmail.DestIsTable;
				this.TableName = this._tableName = rfmsmail.TableName;
				this.Key1 = this._key1 = rfmsmail.Key1;
				this.Key2 = this._key2 = rfmsmail.Key2;
				this.Key3 = this._key3 = rfmsmail.Key3;
				this.Key4 = this._key4 = rfmsmail.Key4;
				this.Subject = this._subject = rfmsmail.Subject;
				this.MessageType = this._messageType = rfmsmail.MessageType;
				this.DateSent = this._dateSent = rfmsmail.DateSent;
				this.TimeSent = this._timeSent = rfmsmail.TimeSent;
				this.DateRead = this._dateRead = rfmsmail.DateRead;
				this.TimeRead = this._timeRead = rfmsmail.TimeRead;
				this.Priority = this._priority = rfmsmail.Priority;
				this.NeedToRead = this._needToRead = rfmsmail.NeedToRead;
				this.Message = this._message = rfmsmail.Message;
				this.RelatedTableID = this._relatedTableID = rfmsmail.RelatedTableID;
				this.ReplyByDate = this._replyByDate = rfmsmail.ReplyByDate;
				this.Reminder = this._reminder = rfmsmail.Reminder;
				this.ReminderDate = this._reminderDate = rfmsmail.ReminderDate;
				this.ReminderTime = this._reminderTime = rfmsmail.ReminderTime;
				this.InsertedBy = this._insertedBy = rfmsmail.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = rfmsmail.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = rfmsmail.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = rfmsmail.LastChangedDateTime;
				// This class's AddOnInit acts only when passed true, so this call has no effect
				// unless a derived class overrides it.
				AddOnInit(false);
			}
        }

		/// <summary>
        /// Internal constructor, used with the given reader
        /// </summary>
        /// <param name="rs">Database reader</param>
		internal RFMSMAIL(SqlDataReader rs) : this()
		{
			// The reader must already be on a row. Get and Refresh call Read before getting here,
			// and Init then reads by ordinal.
			Init(rs);
			AddOnInit(false);
		}

        /// <summary>
        /// Reads ordinals 0 to 28 in the column order of BASE_QUERY, so adding, removing or
        /// reordering a column there means shifting these indexes. Each value goes into both the
        /// property and the cache, which is why a freshly read instance has no pending changes.
        /// SqlDataReader's typed getters throw on a database NULL and on a type mismatch.
        /// RequireReply is read as Int32, while DestIsTable and Reminder are read as Byte before
        /// becoming bool.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			this.MessageID = this._messageID = rs.GetInt32(1);
			this.RequireReply = this._requireReply = Utilities.ConvertType<bool>(rs.GetInt32(2), false);
			this.Dest = this._dest = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.Source = this._source = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.DestIsTable = this._destIsTable = Utilities.ConvertType<bool>(rs.GetByte(5), false);
			this.TableName = this._tableName = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.Key1 = this._key1 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			this.Key2 = this._key2 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.Key3 = this._key3 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			this.Key4 = this._key4 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			this.Subject = this._subject = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.MessageType = this._messageType = rs.GetByte(12);
			this.DateSent = this._dateSent = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(13));
			this.TimeSent = this._timeSent = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetInt32(14));
			this.DateRead = this._dateRead = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(15));
			this.TimeRead = this._timeRead = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetInt32(16));
			this.Priority = this._priority = rs.GetInt32(17);
			this.NeedToRead = this._needToRead = rs.GetByte(18);
			// Message is the one string column read through a nullable helper, so it can be null
			// here. Every other string column is read with GetString, which requires a non-NULL
			// value in the row.
			this.Message = this._message = SqlHelper.GetNullableString(rs, 19);
			this.RelatedTableID = this._relatedTableID = rs.GetInt32(20);
			this.ReplyByDate = this._replyByDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(21));
			this.Reminder = this._reminder = Utilities.ConvertType<bool>(rs.GetByte(22), false);
			this.ReminderDate = this._reminderDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(23));
			// ReminderTime goes through the string overload of TimeOrNullFromDatabase with an
			// extra false argument, whereas TimeSent and TimeRead are read as Int32. Ordinal 24
			// must therefore return a string, or GetString throws.
			this.ReminderTime = this._reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(24), false);
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 26);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 28);
        }

		/// <summary>
        /// Merge into this Model all properties found on the given RFMSMAIL.
        /// This method does NOT merge any properties that are considered to be Primary Keys.
        /// </summary>
        /// <param name="rfmsmail">The RFMSMAIL to merge into this one</param>
		public void Merge(RFMSMAIL rfmsmail)
		{
			// Copies into the properties only, leaving the cache as loaded, so every column that
			// differs afterwards is sent by the next Save. For example, if an instance was loaded
			// with Subject "A" and merges one holding "B", the update includes [Subject]=@Subject.
			// SeqNum and SendingDestinations are left alone. The audit columns are copied,
			// including LastChangedDateTime, which the update's WHERE clause uses. Merging a
			// different stamp therefore changes which stored version the update expects to find.
			if (rfmsmail != null)
			{
				this.MessageID = rfmsmail.MessageID;
				this.RequireReply = rfmsmail.RequireReply;
				this.Dest = rfmsmail.Dest;
				this.Source = rfmsmail.Source;
				this.DestIsTable = rfmsmail.DestIsTable;
				this.TableName = rfmsmail.TableName;
				this.Key1 = rfmsmail.Key1;
				this.Key2 = rfmsmail.Key2;
				this.Key3 = rfmsmail.Key3;
				this.Key4 = rfmsmail.Key4;
				this.Subject = rfmsmail.Subject;
				this.MessageType = rfmsmail.MessageType;
				this.DateSent = rfmsmail.DateSent;
				this.TimeSent = rfmsmail.TimeSent;
				this.DateRead = rfmsmail.DateRead;
				this.TimeRead = rfmsmail.TimeRead;
				this.Priority = rfmsmail.Priority;
				this.NeedToRead = rfmsmail.NeedToRead;
				this.Message = rfmsmail.Message;
				this.RelatedTableID = rfmsmail.RelatedTableID;
				this.ReplyByDate = rfmsmail.ReplyByDate;
				this.Reminder = rfmsmail.Reminder;
				this.ReminderDate = rfmsmail.ReminderDate;
				this.ReminderTime = rfmsmail.ReminderTime;
				this.InsertedBy = rfmsmail.InsertedBy;
				this.InsertedDateTime = rfmsmail.InsertedDateTime;
				this.LastChangedBy = rfmsmail.LastChangedBy;
				this.LastChangedDateTime = rfmsmail.LastChangedDateTime;
			}
			// This runs even when rfmsmail is null, and in this class AddOnInit(false) changes
			// nothing.
			AddOnInit(false);
		}

        // ------------------------------------------------
        // COLUMN PROPERTIES
        // ------------------------------------------------
		/// <summary>
        /// SeqNum - database column PRIMARY KEY
        /// </summary>
		public int SeqNum { get; internal set; }			
		/// <summary>
        /// MessageID - database column INT
        /// </summary>
		public int MessageID { get; set; }			
		/// <summary>
        /// RequireReply - database column INT
        /// </summary>
		public bool RequireReply { get; set; }			
		/// <summary>
        /// Dest - database column VARCHAR(100)
        /// </summary>
		public string Dest { get; set; }			
		/// <summary>
        /// Source - database column VARCHAR(100)
        /// </summary>
		public string Source { get; set; }			
		/// <summary>
        /// DestIsTable - database column TINYINT
        /// </summary>
		public bool DestIsTable { get; set; }			
		/// <summary>
        /// TableName - database column VARCHAR(100)
        /// </summary>
		public string TableName { get; set; }			
		/// <summary>
        /// Key1 - database column VARCHAR(100)
        /// </summary>
		public string Key1 { get; set; }			
		/// <summary>
        /// Key2 - database column VARCHAR(100)
        /// </summary>
		public string Key2 { get; set; }			
		/// <summary>
        /// Key3 - database column VARCHAR(100)
        /// </summary>
		public string Key3 { get; set; }			
		/// <summary>
        /// Key4 - database column VARCHAR(100)
        /// </summary>
		public string Key4 { get; set; }			
		/// <summary>
        /// Subject - database column VARCHAR(100)
        /// </summary>
		public string Subject { get; set; }			
		/// <summary>
        /// MessageType - database column TINYINT
        /// </summary>
		public byte MessageType { get; set; }			
		/// <summary>
        /// DateSent - database column CHAR(8)
        /// </summary>
		public Zenlavo.Model.Types.Date DateSent { get; set; }			
		/// <summary>
        /// TimeSent - database column INT
        /// </summary>
		public Zenlavo.Model.Types.Time TimeSent { get; set; }			
		/// <summary>
        /// DateRead - database column CHAR(8)
        /// </summary>
		public Zenlavo.Model.Types.Date DateRead { get; set; }			
		/// <summary>
        /// TimeRead - database column INT
        /// </summary>
		public Zenlavo.Model.Types.Time TimeRead { get; set; }			
		/// <summary>
        /// Priority - database column INT
        /// </summary>
		public int Priority { get; set; }			
		/// <summary>
        /// NeedToRead - database column TINYINT
        /// </summary>
		public byte NeedToRead { get; set; }			
		/// <summary>
        /// Message - database column VARCHAR(5000)
        /// </summary>
		public string Message { get; set; }			
		/// <summary>
        /// RelatedTableID - database column INT
        /// </summary>
		public int RelatedTableID { get; set; }			
		/// <summary>
        /// ReplyByDate - database column CHAR(8)
        /// </summary>
		public Zenlavo.Model.Types.Date ReplyByDate { get; set; }			
		/// <summary>
        /// Reminder - database column TINYINT
        /// </summary>
		public bool Reminder { get; set; }			
		/// <summary>
        /// ReminderDate - database column CHAR(8)
        /// </summary>
		public Zenlavo.Model.Types.Date ReminderDate { get; set; }			
		/// <summary>
        /// ReminderTime - database column INT
        /// </summary>
		public Zenlavo.Model.Types.Time ReminderTime { get; set; }			
		/// <summary>
        /// InsertedBy - database column VARCHAR(100)
        /// </summary>
		public string InsertedBy { get; internal set; }			
		/// <summary>
        /// InsertedDateTime - database column DATETIME
        /// </summary>
		public DateTime? InsertedDateTime { get; internal set; }			
		/// <summary>
        /// LastChangedBy - database column VARCHAR(100)
        /// </summary>
		public string LastChangedBy { get; internal set; }			
		/// <summary>
        /// LastChangedDateTime - database column DATETIME
        /// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }			

		// ------------------------------------------------
        // BASE OVERRIDES
        // ------------------------------------------------
        public override bool ExistsInDatabase => SeqNum != 0;
        /// <summary>
        /// Any nonzero SeqNum is treated as an existing row without asking the database. Zero means
        /// not yet stored, so Save inserts.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;
		/// <summary>
		/// Returns the key as text, which is "0" for an instance that has not been saved.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName => TABLE;

        // ------------------------------------------------
        // DATABASE OPERATIONS
        // ------------------------------------------------
		public override OperationResponseList Save(bool skipValidation = false)
        {
			// ret is created inside each branch, so an exception raised before that point, for
			// example while obtaining the command, leaves it null for the catch block. Both
			// branches follow the same order: PreSave, then validation unless skipped, then SQL
			// only while ret has no error. PostSave runs only on that last path, never after a
			// failed validation.
			OperationResponseList ret = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
                    // Update
                    if (this.ExistsInDatabase)
                    {
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and forces DestIsTable to false and
                        // MessageType to 1. Neither the validator nor the SQL ever sees other
                        // values a caller assigned.
                        PreSave(ret, skipValidation);
						
						// Validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!ret.IsError)
                        {
							// Start Query
                            bool first = true;
                            bool somethingToUpdate = false;
                            cmd.CommandText = "UPDATE [dbo].[RFMSMAIL] SET ";
							
							// Columns
							if (this.MessageID != this._messageID) { cmd.CommandText += ((!first) ? "," : "") + "[MessageID]=@MessageID"; SqlHelper.AddWithValue(cmd, "@MessageID", this.MessageID); somethingToUpdate = true; first = false; }
							// Each column is compared with its cached copy and appended only when
							// different; strings, bools and numbers compare by value. SeqNum and
							// the audit columns have no line here, so changes to them are never
							// sent by an update.
							if (this.RequireReply != this._requireReply) { cmd.CommandText += ((!first) ? "," : "") + "[RequireReply]=@RequireReply"; SqlHelper.AddWithValue(cmd, "@RequireReply", this.RequireReply); somethingToUpdate = true; first = false; }
							if (this.Dest != this._dest) { cmd.CommandText += ((!first) ? "," : "") + "[Dest]=@Dest"; SqlHelper.AddWithValue(cmd, "@Dest", SqlDbType.VarChar, DEST_SIZE, EvalSqlString(false, true, this.Dest)); somethingToUpdate = true; first = false; }
							if (this.Source != this._source) { cmd.CommandText += ((!first) ? "," : "") + "[Source]=@Source"; SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EvalSqlString(false, true, this.Source)); somethingToUpdate = true; first = false; }
							if (this.DestIsTable != this._destIsTable) { cmd.CommandText += ((!first) ? "," : "") + "[DestIsTable]=@DestIsTable"; SqlHelper.AddWithValue(cmd, "@DestIsTable", this.DestIsTable); somethingToUpdate = true; first = false; }
							if (this.TableName != this._tableName) { cmd.CommandText += ((!first) ? "," : "") + "[TableName]=@TableName"; SqlHelper.AddWithValue(cmd, "@TableName", SqlDbType.VarChar, TABLENAME_SIZE, EvalSqlString(false, true, this.TableName)); somethingToUpdate = true; first = false; }
							if (this.Key1 != this._key1) { cmd.CommandText += ((!first) ? "," : "") + "[Key1]=@Key1"; SqlHelper.AddWithValue(cmd, "@Key1", SqlDbType.VarChar, KEY1_SIZE, EvalSqlString(false, true, this.Key1)); somethingToUpdate = true; first = false; }
							if (this.Key2 != this._key2) { cmd.CommandText += ((!first) ? "," : "") + "[Key2]=@Key2"; SqlHelper.AddWithValue(cmd, "@Key2", SqlDbType.VarChar, KEY2_SIZE, EvalSqlString(false, true, this.Key2)); somethingToUpdate = true; first = false; }
							if (this.Key3 != this._key3) { cmd.CommandText += ((!first) ? "," : "") + "[Key3]=@Key3"; SqlHelper.AddWithValue(cmd, "@Key3", SqlDbType.VarChar, KEY3_SIZE, EvalSqlString(false, true, this.Key3)); somethingToUpdate = true; first = false; }
							if (this.Key4 != this._key4) { cmd.CommandText += ((!first) ? "," : "") + "[Key4]=@Key4"; SqlHelper.AddWithValue(cmd, "@Key4", SqlDbType.VarChar, KEY4_SIZE, EvalSqlString(false, true, this.Key4)); somethingToUpdate = true; first = false; }
							if (this.Subject != this._subject) { cmd.CommandText += ((!first) ? "," : "") + "[Subject]=@Subject"; SqlHelper.AddWithValue(cmd, "@Subject", SqlDbType.VarChar, SUBJECT_SIZE, EvalSqlString(false, true, this.Subject)); somethingToUpdate = true; first = false; }
							if (this.MessageType != this._messageType) { cmd.CommandText += ((!first) ? "," : "") + "[MessageType]=@MessageType"; SqlHelper.AddWithValue(cmd, "@MessageType", this.MessageType); somethingToUpdate = true; first = false; }
							// Date columns are compared with the Date type's own != operator. The
							// result therefore depends on how that type defines inequality.
							if (this.DateSent != this._dateSent) { cmd.CommandText += ((!first) ? "," : "") + "[DateSent]=@DateSent"; SqlHelper.AddWithValue(cmd, "@DateSent", this.DateSent); somethingToUpdate = true; first = false; }
							// The object casts make this a reference comparison. Assigning a
							// different Time object holding the same value still counts as a
							// change and is written. The same applies to TimeRead and
							// ReminderTime.
							if ((object)this.TimeSent != (object)this._timeSent) { cmd.CommandText += ((!first) ? "," : "") + "[TimeSent]=@TimeSent"; SqlHelper.AddWithValue(cmd, "@TimeSent", this.TimeSent); somethingToUpdate = true; first = false; }
							if (this.DateRead != this._dateRead) { cmd.CommandText += ((!first) ? "," : "") + "[DateRead]=@DateRead"; SqlHelper.AddWithValue(cmd, "@DateRead", this.DateRead); somethingToUpdate = true; first = false; }
							if ((object)this.TimeRead != (object)this._timeRead) { cmd.CommandText += ((!first) ? "," : "") + "[TimeRead]=@TimeRead"; SqlHelper.AddWithValue(cmd, "@TimeRead", this.TimeRead); somethingToUpdate = true; first = false; }
							if (this.Priority != this._priority) { cmd.CommandText += ((!first) ? "," : "") + "[Priority]=@Priority"; SqlHelper.AddWithValue(cmd, "@Priority", this.Priority); somethingToUpdate = true; first = false; }
							if (this.NeedToRead != this._needToRead) { cmd.CommandText += ((!first) ? "," : "") + "[NeedToRead]=@NeedToRead"; SqlHelper.AddWithValue(cmd, "@NeedToRead", this.NeedToRead); somethingToUpdate = true; first = false; }
							// Message uses MESSAGE_SIZE (5000) as its parameter length, and it is
							// the only column passed true as the first EvalSqlString argument.
							if (this.Message != this._message) { cmd.CommandText += ((!first) ? "," : "") + "[Message]=@Message"; SqlHelper.AddWithValue(cmd, "@Message", SqlDbType.VarChar, MESSAGE_SIZE, EvalSqlString(true, true, this.Message)); somethingToUpdate = true; first = false; }
							if (this.RelatedTableID != this._relatedTableID) { cmd.CommandText += ((!first) ? "," : "") + "[RelatedTableID]=@RelatedTableID"; SqlHelper.AddWithValue(cmd, "@RelatedTableID", this.RelatedTableID); somethingToUpdate = true; first = false; }
							if (this.ReplyByDate != this._replyByDate) { cmd.CommandText += ((!first) ? "," : "") + "[ReplyByDate]=@ReplyByDate"; SqlHelper.AddWithValue(cmd, "@ReplyByDate", this.ReplyByDate); somethingToUpdate = true; first = false; }
							if (this.Reminder != this._reminder) { cmd.CommandText += ((!first) ? "," : "") + "[Reminder]=@Reminder"; SqlHelper.AddWithValue(cmd, "@Reminder", this.Reminder); somethingToUpdate = true; first = false; }
							if (this.ReminderDate != this._reminderDate) { cmd.CommandText += ((!first) ? "," : "") + "[ReminderDate]=@ReminderDate"; SqlHelper.AddWithValue(cmd, "@ReminderDate", this.ReminderDate); somethingToUpdate = true; first = false; }
							if ((object)this.ReminderTime != (object)this._reminderTime) { cmd.CommandText += ((!first) ? "," : "") + "[ReminderTime]=@ReminderTime"; SqlHelper.AddWithValue(cmd, "@ReminderTime", this.ReminderTime); somethingToUpdate = true; first = false; }
							
							// WHERE
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// The key parameter is added after the column parameters. Each
							// parameter name appears at most once because each column has exactly
							// one comparison above.
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// The row must still carry the LastChangedDateTime this instance
							// loaded. A missing stamp needs IS NULL, because "= NULL" never
							// matches in SQL. If the stored stamp differs from the loaded one, the
							// UPDATE matches no row.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							
							// Only execute if there are really columns to update
							if (somethingToUpdate)
							{
								// Refresh runs only after a successful update, so the properties,
								// the cache and LastChangedDateTime match the stored row. Without
								// it, the cache would keep the old values, the next Save would
								// resend the same columns, and the WHERE clause would check the
								// old stamp. Refresh's return value is ignored: if it fails, the
								// cache keeps the pre-save values.
								SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1 );
								ret.AddResult("Save", updateResponse);
								if (!updateResponse.IsError) Refresh();
							}
							// Runs after a failed UPDATE as well, and also when nothing changed
							// and no SQL was executed. In that case ret has no "Save" result.
							PostSave(ret, skipValidation);
                        }
                    }
                    // Insert
                    else
                    {
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ret, skipValidation);

						// Validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ret.IsError)
                        {
                            // Writes the 24 columns other than SeqNum and the four audit columns,
                            // all of them regardless of the cache. Values bind by parameter name,
                            // so every name in VALUES needs a matching AddWithValue below.
                            cmd.CommandText = "INSERT INTO [dbo].[RFMSMAIL] ([MessageID],[RequireReply],[Dest],[Source],[DestIsTable],[TableName],[Key1],[Key2],[Key3],[Key4],[Subject],[MessageType],[DateSent],[TimeSent],[DateRead],[TimeRead],[Priority],[NeedToRead],[Message],[RelatedTableID],[ReplyByDate],[Reminder],[ReminderDate],[ReminderTime]) VALUES (@MessageID,@RequireReply,@Dest,@Source,@DestIsTable,@TableName,@Key1,@Key2,@Key3,@Key4,@Subject,@MessageType,@DateSent,@TimeSent,@DateRead,@TimeRead,@Priority,@NeedToRead,@Message,@RelatedTableID,@ReplyByDate,@Reminder,@ReminderDate,@ReminderTime)";
							SqlHelper.AddWithValue(cmd, "@MessageID", this.MessageID);
							SqlHelper.AddWithValue(cmd, "@RequireReply", this.RequireReply);
							SqlHelper.AddWithValue(cmd, "@Dest", SqlDbType.VarChar, DEST_SIZE, EvalSqlString(false, true, this.Dest));
							SqlHelper.AddWithValue(cmd, "@Source", SqlDbType.VarChar, SOURCE_SIZE, EvalSqlString(false, true, this.Source));
							SqlHelper.AddWithValue(cmd, "@DestIsTable", this.DestIsTable);
							SqlHelper.AddWithValue(cmd, "@TableName", SqlDbType.VarChar, TABLENAME_SIZE, EvalSqlString(false, true, this.TableName));
							SqlHelper.AddWithValue(cmd, "@Key1", SqlDbType.VarChar, KEY1_SIZE, EvalSqlString(false, true, this.Key1));
							SqlHelper.AddWithValue(cmd, "@Key2", SqlDbType.VarChar, KEY2_SIZE, EvalSqlString(false, true, this.Key2));
							SqlHelper.AddWithValue(cmd, "@Key3", SqlDbType.VarChar, KEY3_SIZE, EvalSqlString(false, true, this.Key3));
							SqlHelper.AddWithValue(cmd, "@Key4", SqlDbType.VarChar, KEY4_SIZE, EvalSqlString(false, true, this.Key4));
							SqlHelper.AddWithValue(cmd, "@Subject", SqlDbType.VarChar, SUBJECT_SIZE, EvalSqlString(false, true, this.Subject));
							SqlHelper.AddWithValue(cmd, "@MessageType", this.MessageType);
							SqlHelper.AddWithValue(cmd, "@DateSent", this.DateSent);
							SqlHelper.AddWithValue(cmd, "@TimeSent", this.TimeSent);
							SqlHelper.AddWithValue(cmd, "@DateRead", this.DateRead);
							SqlHelper.AddWithValue(cmd, "@TimeRead", this.TimeRead);
							SqlHelper.AddWithValue(cmd, "@Priority", this.Priority);
							SqlHelper.AddWithValue(cmd, "@NeedToRead", this.NeedToRead);
							SqlHelper.AddWithValue(cmd, "@Message", SqlDbType.VarChar, MESSAGE_SIZE, EvalSqlString(true, true, this.Message));
							SqlHelper.AddWithValue(cmd, "@RelatedTableID", this.RelatedTableID);
							SqlHelper.AddWithValue(cmd, "@ReplyByDate", this.ReplyByDate);
							SqlHelper.AddWithValue(cmd, "@Reminder", this.Reminder);
							SqlHelper.AddWithValue(cmd, "@ReminderDate", this.ReminderDate);
							SqlHelper.AddWithValue(cmd, "@ReminderTime", this.ReminderTime);
                            // The helper returns the new key in insertResponse.Identity. Setting
                            // SeqNum from it makes ExistsInDatabase true and lets Refresh load the
                            // row by key, which fills the audit columns and aligns the cache. A
                            // second Save on this instance therefore updates instead of inserting
                            // again.
                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", insertResponse);

                            if (!insertResponse.IsError)
                            {
                                this.SeqNum = insertResponse.Identity;
                                Refresh();
                            }
							PostSave(ret, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and recorded in ret instead of rethrown. ret is null only
                // when the failure came before either branch created it, and SeqNum has not
                // changed by then, so the chosen operation matches the path that would have run.
                LOG.Error(e);
                if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", e);
            }
            return ret;
        }

        /// <summary>
        /// Refresh the data from the database, fresh from the database.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {            
            // Reloads the row with key SeqNum into both the properties and the cache, discarding
            // unsaved edits. It returns false when no row matches, for example when SeqNum is 0 or
            // the row was deleted, and in that case nothing changes. It also returns false on a
            // logged exception, and one thrown inside Init can leave only some columns reloaded.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
                    // BASE_QUERY reads WITH(NOLOCK), so this and both Get methods can return
                    // values from transactions that have not committed.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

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
            catch (Exception e)
            {
                LOG.Error(e);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Get a specific RFMSMAIL of the given ID
        /// </summary>
		public static RFMSMAIL Get(int SeqNum)
        {
			// Returns null both when no row has this key and when an exception was logged, so
			// callers cannot tell the two cases apart.
			RFMSMAIL ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new RFMSMAIL(rs);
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
        /// Get a list of RFMSMAIL from the given List of SeqNum
        /// </summary>
		public static List<RFMSMAIL> Get(List<int> SeqNum)
        {
            // AddSqlInClause appends the key condition after "WHERE " and adds parameters named
            // from "@Param". There is no ORDER BY, so results come back in the order the database
            // returns rather than the order of the input list, and keys with no row are simply
            // absent. On an exception, any rows already read are discarded and an empty list is
            // returned.
            List<RFMSMAIL> ret = new List<RFMSMAIL>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new RFMSMAIL(rs));
						}
					}
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ret = new List<RFMSMAIL>();
            }
            return ret;
		}

		/// <summary>
		///  Revert values to original (or last saved/refreshed) state.
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every cached value back, including SeqNum and the audit columns, which undoes
			// edits and Merge results made since the last load, save or construction. If a row
			// loaded with Subject "A" is set to "B" and then reset, the next Save sends nothing
			// for Subject. On a new instance this also undoes AddOnInit's defaults, returning
			// Priority to 0. SendingDestinations is not touched.
			this.SeqNum = this._seqNum;
			this.MessageID = this._messageID;
			this.RequireReply = this._requireReply;
			this.Dest = this._dest;
			this.Source = this._source;
			this.DestIsTable = this._destIsTable;
			this.TableName = this._tableName;
			this.Key1 = this._key1;
			this.Key2 = this._key2;
			this.Key3 = this._key3;
			this.Key4 = this._key4;
			this.Subject = this._subject;
			this.MessageType = this._messageType;
			this.DateSent = this._dateSent;
			this.TimeSent = this._timeSent;
			this.DateRead = this._dateRead;
			this.TimeRead = this._timeRead;
			this.Priority = this._priority;
			this.NeedToRead = this._needToRead;
			this.Message = this._message;
			this.RelatedTableID = this._relatedTableID;
			this.ReplyByDate = this._replyByDate;
			this.Reminder = this._reminder;
			this.ReminderDate = this._reminderDate;
			this.ReminderTime = this._reminderTime;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

        /// <summary>
        /// Delete this instance from the database.
        /// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike Save, ret is created before the try, so the catch block can always add to it.
			// If validation reports an error, nothing is deleted and PostDelete is not called.
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
                    // Validate
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ret.IsError)
                    {
                        // Deletes by key alone, with no LastChangedDateTime condition, so the row
                        // is removed even if it changed after this instance loaded it.
                        cmd.CommandText = "DELETE FROM [dbo].[RFMSMAIL] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", deleteResponse);
						// PostDelete is called before deleteResponse is checked, so it also runs
						// for a failed delete and still sees the original SeqNum.
						PostDelete(ret);
                        if (!deleteResponse.IsError)
                        {
							// On success the key and audit columns are cleared in both the
							// property and the cache, so ExistsInDatabase becomes false. The other
							// columns keep their values, so a later Save inserts them as a new row
							// with a new SeqNum.
							this.SeqNum = this._seqNum = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;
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

        // ------------------------------------------------
        // OBJECT OVERRIDES
        // ------------------------------------------------
		public override string ToString() { return TABLE; }
		/// <summary>
		/// Equality looks only at SeqNum, and "is" also accepts derived types. Two instances loaded
		/// from the same row are equal even if edited differently, and every unsaved instance
		/// (SeqNum 0) equals every other one.
		/// </summary>
		public override bool Equals(object obj)
        {
            return obj != null && obj is RFMSMAIL && ((RFMSMAIL)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// The hash comes from SeqNum, which Save sets on insert and Delete resets to 0. An
        /// instance placed in a hash-based collection before either call is not found under its new
        /// hash afterwards, and unsaved instances collapse into a single entry.
        /// </summary>
        public override int GetHashCode() { return SeqNum.GetHashCode(); }

        /// <summary>
        /// True comes only from the default constructor, which every other constructor chains to,
        /// so these defaults are set before a copy or reader constructor overwrites the columns.
        /// SendingDestinations is never overwritten there and stays an empty list. Setting
        /// PriorityFlag stores a number in Priority through ZenlavoMailPriorityHelper.ToDatabase.
        /// DestIsTable and MessageType set here are set again by PreSave on every Save.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
			if( isDefaultConstructor )
			{
				PriorityFlag = ZenlavoMailPriority.Normal;
				SendingDestinations = new List<string>();
				DestIsTable = false;
			  MessageType = 1;
			}
        }

		/// <summary>
		/// Runs at the start of every Save, before validation, on both the insert and the update
		/// path. It overrides whatever the caller assigned. For a stored row loaded with a
		/// different MessageType, such as 3, any later update also rewrites that column to 1,
		/// because the value now differs from the cache.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			DestIsTable = false;
			MessageType = 1;
		}

		/// <summary>
		/// Not a table column. Init, Save, Merge, the copy constructor and ResetFromCached never
		/// read or write it; only the default constructor's AddOnInit gives it a new empty list.
		/// </summary>
		public List<string> SendingDestinations{ get; set; }
		
		/// <summary>
		/// Has no storage of its own and converts to and from Priority through the helper. Setting
		/// it marks Priority as changed for the next update whenever the converted number differs
		/// from the cached one.
		/// </summary>
		public Flags.ZenlavoMailPriority PriorityFlag
        {
            get => Flags.ZenlavoMailPriorityHelper.ToFlag( Priority );
			set => Priority = Flags.ZenlavoMailPriorityHelper.ToDatabase( value );
        }

		/// <summary>
		/// Works like PriorityFlag but over the NeedToRead byte, so setting it can add NeedToRead
		/// to the next update.
		/// </summary>
		public Flags.ZenlavoEmailNeedToRead NeedToReadFlag
		{
			get => Flags.ZenlavoEmailNeedToReadHelper.ToFlag(NeedToRead);
			set => NeedToRead =  Flags.ZenlavoEmailNeedToReadHelper.ToDatabase(value);
		}

        /// <summary>
        /// Get a validator for this instance
        /// </summary>
        /// <returns></returns>
        public override IDataValidator GetDataValidator()
        {
            // A new validator bound to this instance is built on each call. Save and Delete each
            // request one per operation unless validation is skipped.
            return new RFMSMAILValidator(this);
        }

        /// <summary>
        /// Delete a specific RFMSMAIL of the given ID
        /// </summary>
		public static OperationResponseList Delete(int seqnum)
        {
            // Deletes by key without validation, PreSave, PostDelete or a LastChangedDateTime
            // check. Exceptions are added to ret but not logged, unlike in the instance methods.
            // Instances already loaded with this key keep their SeqNum and still report
            // ExistsInDatabase.
            OperationResponseList ret = new OperationResponseList( ModelOperation.Delete, false, TABLE );
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand )
                {
					cmd.CommandText = "DELETE FROM [dbo].[RFMSMAIL] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);
                    SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    ret.AddResult("Delete", response);
                }
            }
            catch (Exception e)
            {
                ret.AddResult("Delete", e);
            }
            return ret;
        }

		/// <summary>
		/// Computes MAX(MessageID)+1 over the whole table, so a highest value of 41 gives 42. On an
		/// empty table MAX yields NULL, and the result is whatever ExecuteScalar returns for NULL
		/// with its second argument 0. This method has no try/catch, so database exceptions reach
		/// the caller. Save never calls it; MessageID is inserted as whatever the property holds.
		/// </summary>
		public static int NextMessageId()
        {
            int nextId = 0;
            using (SqlCommand cmd = DbLogon.SqlCommand )
            {
                cmd.CommandText = $"SELECT MAX(MessageID)+1 FROM [dbo].[{TABLE}] WITH(NOLOCK)";
                nextId = SqlHelper.ExecuteScalar(cmd, 0 );
            }
            return nextId;
        }

	}
}
