/*
 * Maps one row of the dbo.CMLTTRS table, a record with sender, recipient address, body,
 * salutation, closing, reminder and status columns, onto an object that can be loaded, inserted,
 * updated, deleted and reloaded. Each column has two copies: a private underscore field holding
 * the last state read from or written to the database, and a public property holding the current,
 * possibly edited, value. Constructors, Init and Delete set both copies together, while callers
 * and Merge change only the properties. Save compares each property with its cached field to build
 * an UPDATE that sets only changed columns, and after a successful write it calls Refresh, whose
 * Init resets both copies from the row. Reads use BASE_QUERY, whose column order fixes the
 * ordinals Init reads by.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// [CMLTTRS] - View/Add/Edit Letters
	/// </summary>
	public class CMLTTRS : AbstractModel
	{
		#region Constants

		// LOG
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CMLTTRS).FullName);

		// The following is a constant so that other processes can easily pick this class up and perform the Database
		// Management processes that must be done when this class is changed (Database Create, Upgrade, etc).
		public static readonly String TABLE = "CMLTTRS";

		#region Field List Constants
		/// <summary>
		/// Column names for the table, one per column read by BASE_QUERY; they are public so code
		/// outside this class can refer to columns without repeating the literal names.
		/// </summary>
		public static readonly String CN_LetterID = "LetterID";
		public static readonly String CN_DateCreated = "DateCreated";
		public static readonly String CN_CreatedBy = "CreatedBy";
		public static readonly String CN_DateEdited = "DateEdited";
		public static readonly String CN_EditedBy = "EditedBy";
		public static readonly String CN_ViewingRights = "ViewingRights";
		public static readonly String CN_RelatedTable = "RelatedTable";
		public static readonly String CN_RelatedTableID = "RelatedTableID";
		public static readonly String CN_Status = "Status";
		public static readonly String CN_Type = "Type";
		public static readonly String CN_Salutation = "Salutation";
		public static readonly String CN_Regarding = "Regarding";
		public static readonly String CN_LetterDate = "LetterDate";
		public static readonly String CN_SentBy = "SentBy";
		public static readonly String CN_SentByTitle = "SentByTitle";
		public static readonly String CN_CC = "CC";
		public static readonly String CN_Recurring = "Recurring";
		public static readonly String CN_Content = "Content";
		public static readonly String CN_Completed = "Completed";
		public static readonly String CN_Closing = "Closing";
		public static readonly String CN_Title = "Title";
		public static readonly String CN_HeaderNotes = "HeaderNotes";
		public static readonly String CN_Attention = "Attention";
		public static readonly String CN_PSNotes = "PSNotes";
		public static readonly String CN_ToCompany = "ToCompany";
		public static readonly String CN_ToContact = "ToContact";
		public static readonly String CN_ToAddress1 = "ToAddress1";
		public static readonly String CN_ToAddress2 = "ToAddress2";
		public static readonly String CN_ToCity = "ToCity";
		public static readonly String CN_ToState = "ToState";
		public static readonly String CN_ToZip = "ToZip";
		public static readonly String CN_TimeCreated = "TimeCreated";
		public static readonly String CN_TimeEdited = "TimeEdited";
		public static readonly String CN_AssignedTo = "AssignedTo";
		public static readonly String CN_AssignedToStatus = "AssignedToStatus";
		public static readonly String CN_DueDate = "DueDate";
		public static readonly String CN_Priority = "Priority";
		public static readonly String CN_Reminder = "Reminder";
		public static readonly String CN_ReminderDate = "ReminderDate";
		public static readonly String CN_ReminderTime = "ReminderTime";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion

		#region Field Size Constants
		public static readonly int DATECREATED_SIZE = 8;
		public static readonly int CREATEDBY_SIZE = 100;
		public static readonly int DATEEDITED_SIZE = 8;
		public static readonly int EDITEDBY_SIZE = 100;
		public static readonly int SALUTATION_SIZE = 100;
		public static readonly int REGARDING_SIZE = 100;
		public static readonly int LETTERDATE_SIZE = 8;
		public static readonly int SENTBY_SIZE = 100;
		public static readonly int SENTBYTITLE_SIZE = 100;
		public static readonly int CC_SIZE = 100;
		public static readonly int CONTENT_SIZE = -1;
		public static readonly int CLOSING_SIZE = 100;
		public static readonly int TITLE_SIZE = 100;
		public static readonly int HEADERNOTES_SIZE = 2000;
		public static readonly int ATTENTION_SIZE = 100;
		public static readonly int PSNOTES_SIZE = 2000;
		public static readonly int TOCOMPANY_SIZE = 50;
		public static readonly int TOCONTACT_SIZE = 50;
		public static readonly int TOADDRESS1_SIZE = 50;
		public static readonly int TOADDRESS2_SIZE = 50;
		public static readonly int TOCITY_SIZE = 30;
		public static readonly int TOSTATE_SIZE = 5;
		public static readonly int TOZIP_SIZE = 10;
		public static readonly int TIMECREATED_SIZE = 8;
		public static readonly int TIMEEDITED_SIZE = 8;
		public static readonly int ASSIGNEDTO_SIZE = 100;
		public static readonly int DUEDATE_SIZE = 8;
		public static readonly int REMINDERDATE_SIZE = 8;
		public static readonly int REMINDERTIME_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		#endregion

		#region Query
		// The following is an internal static so that static methods in this class can use the same query.
		internal static String BASE_QUERY = @"SELECT [CMLTTRS].[LetterID],[CMLTTRS].[DateCreated],[CMLTTRS].[CreatedBy],[CMLTTRS].[DateEdited],[CMLTTRS].[EditedBy],[CMLTTRS].[ViewingRights],[CMLTTRS].[RelatedTable],[CMLTTRS].[RelatedTableID],[CMLTTRS].[Status],[CMLTTRS].[Type],[CMLTTRS].[Salutation],[CMLTTRS].[Regarding],[CMLTTRS].[LetterDate],[CMLTTRS].[SentBy],[CMLTTRS].[SentByTitle],[CMLTTRS].[CC],[CMLTTRS].[Recurring],[CMLTTRS].[Content],[CMLTTRS].[Completed],[CMLTTRS].[Closing],[CMLTTRS].[Title],[CMLTTRS].[HeaderNotes],[CMLTTRS].[Attention],[CMLTTRS].[PSNotes],[CMLTTRS].[ToCompany],[CMLTTRS].[ToContact],[CMLTTRS].[ToAddress1],[CMLTTRS].[ToAddress2],[CMLTTRS].[ToCity],[CMLTTRS].[ToState],[CMLTTRS].[ToZip],[CMLTTRS].[TimeCreated],[CMLTTRS].[TimeEdited],[CMLTTRS].[AssignedTo],[CMLTTRS].[AssignedToStatus],[CMLTTRS].[DueDate],[CMLTTRS].[Priority],[CMLTTRS].[Reminder],[CMLTTRS].[ReminderDate],[CMLTTRS].[ReminderTime],[CMLTTRS].[InsertedBy],[CMLTTRS].[InsertedDateTime],[CMLTTRS].[LastChangedBy],[CMLTTRS].[LastChangedDateTime] FROM [dbo].[CMLTTRS] WITH(NOLOCK) ";
		#endregion

		#region Fields
		/// <summary>
		/// Cached copies of the last known database values. Save's update branch treats a column as
		/// changed only when its property differs from the matching field here, so these must be
		/// reset whenever the object is known to match the row.
		/// </summary>
		private int _letterID;
		private Date _dateCreated;
		private string _createdBy;
		private Date _dateEdited;
		private string _editedBy;
		private byte _viewingRights;
		private byte _relatedTable;
		private int _relatedTableID;
		private Boolean _status;
		private int _type;
		private string _salutation;
		private string _regarding;
		private Date _letterDate;
		private string _sentBy;
		private string _sentByTitle;
		private string _cC;
		private Boolean _recurring;
		private string _content;
		private Boolean _completed;
		private string _closing;
		private string _title;
		private string _headerNotes;
		private string _attention;
		private string _pSNotes;
		private string _toCompany;
		private string _toContact;
		private string _toAddress1;
		private string _toAddress2;
		private string _toCity;
		private string _toState;
		private string _toZip;
		private Time _timeCreated;
		private Time _timeEdited;
		private string _assignedTo;
		private Boolean _assignedToStatus;
		private Date _dueDate;
		private Boolean _priority;
		private Boolean _reminder;
		private Date _reminderDate;
		private Time _reminderTime;

		/// <summary>
		/// Audit columns are loaded and cached here but never written by Save; only Init, the copy
		/// constructor and Delete set these fields.
		/// </summary>
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion  // Fields

		#region Constructors
		/// <summary>
		/// Creates a new CMLTTRS with all properties set to their default value.
		/// </summary>
		public CMLTTRS() : base()
		{
			// Every column gets a default in both its cached field and its property, so a fresh
			// object has LetterID 0 (and so counts as not yet in the database) and no column looks
			// changed relative to its cache.
			_letterID = 0;
			LetterID = _letterID;
			_dateCreated = null;
			DateCreated = _dateCreated;
			_createdBy = "";
			CreatedBy = _createdBy;
			_dateEdited = null;
			DateEdited = _dateEdited;
			_editedBy = "";
			EditedBy = _editedBy;
			_viewingRights = 0;
			ViewingRights = _viewingRights;
			_relatedTable = 0;
			RelatedTable = _relatedTable;
			_relatedTableID = 0;
			RelatedTableID = _relatedTableID;
			_status = false;
			Status = _status;
			_type = 0;
			Type = _type;
			_salutation = "";
			Salutation = _salutation;
			_regarding = "";
			Regarding = _regarding;
			_letterDate = null;
			LetterDate = _letterDate;
			_sentBy = "";
			SentBy = _sentBy;
			_sentByTitle = "";
			SentByTitle = _sentByTitle;
			_cC = "";
			CC = _cC;
			_recurring = false;
			Recurring = _recurring;
			// Content is the one string column that defaults to null instead of an empty string,
			// which matches Init reading it with a nullable helper.
			_content = null;
			Content = _content;
			_completed = false;
			Completed = _completed;
			_closing = "";
			Closing = _closing;
			_title = "";
			Title = _title;
			_headerNotes = "";
			HeaderNotes = _headerNotes;
			_attention = "";
			Attention = _attention;
			_pSNotes = "";
			PSNotes = _pSNotes;
			_toCompany = "";
			ToCompany = _toCompany;
			_toContact = "";
			ToContact = _toContact;
			_toAddress1 = "";
			ToAddress1 = _toAddress1;
			_toAddress2 = "";
			ToAddress2 = _toAddress2;
			_toCity = "";
			ToCity = _toCity;
			_toState = "";
			ToState = _toState;
			_toZip = "";
			ToZip = _toZip;
			_timeCreated = null;
			TimeCreated = _timeCreated;
			_timeEdited = null;
			TimeEdited = _timeEdited;
			_assignedTo = "";
			AssignedTo = _assignedTo;
			_assignedToStatus = false;
			AssignedToStatus = _assignedToStatus;
			_dueDate = null;
			DueDate = _dueDate;
			_priority = false;
			Priority = _priority;
			_reminder = false;
			Reminder = _reminder;
			_reminderDate = null;
			ReminderDate = _reminderDate;
			_reminderTime = null;
			ReminderTime = _reminderTime;

			_insertedBy = "";
			InsertedBy = _insertedBy;
			_insertedDateTime = null;
			InsertedDateTime = _insertedDateTime;
			_lastChangedBy = "";
			LastChangedBy = _lastChangedBy;
			_lastChangedDateTime = null;
			LastChangedDateTime = _lastChangedDateTime;

			// Runs after all defaults are set; the true argument marks the plain constructor,
			// while the copy, reader and Merge paths pass false.
			AddOnInit(true);
		}

		/// <summary>
		///  For Serialization, all Abstract Models need a copy constructor.
		/// </summary>
		/// <param name="cmlttrs"></param>
		/// <param name="clearPrimaryKey"></param>
		public CMLTTRS(CMLTTRS cmlttrs, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the object exactly as the default constructor left it,
			// including that constructor's AddOnInit(true) call, and AddOnInit(false) is not
			// called.
			if (cmlttrs != null)
			{
				// With the default clearPrimaryKey of true the copy keeps LetterID 0, so
				// ExistsInDatabase is false and Save on the copy inserts a new row. Passing false
				// makes the copy address the same row as the source.
				if (!clearPrimaryKey)
				{
					_letterID = cmlttrs.LetterID;
					LetterID = _letterID;
				}
				// The cache here takes the source's current property values, not its cached
				// fields, so edits still pending on the source count as unchanged in this copy,
				// and an update saved from it sends only edits made after copying.
				_dateCreated = cmlttrs.DateCreated;
				DateCreated = _dateCreated;
				_createdBy = cmlttrs.CreatedBy;
				CreatedBy = _createdBy;
				_dateEdited = cmlttrs.DateEdited;
				DateEdited = _dateEdited;
				_editedBy = cmlttrs.EditedBy;
				EditedBy = _editedBy;
				_viewingRights = cmlttrs.ViewingRights;
				ViewingRights = _viewingRights;
				_relatedTable = cmlttrs.RelatedTable;
				RelatedTable = _relatedTable;
				_relatedTableID = cmlttrs.RelatedTableID;
				RelatedTableID = _relatedTableID;
				_status = cmlttrs.Status;
				Status = _status;
				_type = cmlttrs.Type;
				Type = _type;
				_salutation = cmlttrs.Salutation;
				Salutation = _salutation;
				_regarding = cmlttrs.Regarding;
				Regarding = _regarding;
				_letterDate = cmlttrs.LetterDate;
				LetterDate = _letterDate;
				_sentBy = cmlttrs.SentBy;
				SentBy = _sentBy;
				_sentByTitle = cmlttrs.SentByTitle;
				SentByTitle = _sentByTitle;
				_cC = cmlttrs.CC;
				CC = _cC;
				_recurring = cmlttrs.Recurring;
				Recurring = _recurring;
				_content = cmlttrs.Content;
				Content = _content;
				_completed = cmlttrs.Completed;
				Completed = _completed;
				_closing = cmlttrs.Closing;
				Closing = _closing;
				_title = cmlttrs.Title;
				Title = _title;
				_headerNotes = cmlttrs.HeaderNotes;
				HeaderNotes = _headerNotes;
				_attention = cmlttrs.Attention;
				Attention = _attention;
				_pSNotes = cmlttrs.PSNotes;
				PSNotes = _pSNotes;
				_toCompany = cmlttrs.ToCompany;
				ToCompany = _toCompany;
				_toContact = cmlttrs.ToContact;
				ToContact = _toContact;
				_toAddress1 = cmlttrs.ToAddress1;
				ToAddress1 = _toAddress1;
				_toAddress2 = cmlttrs.ToAddress2;
				ToAddress2 = _toAddress2;
				_toCity = cmlttrs.ToCity;
				ToCity = _toCity;
				_toState = cmlttrs.ToState;
				ToState = _toState;
				_toZip = cmlttrs.ToZip;
				ToZip = _toZip;
				_timeCreated = cmlttrs.TimeCreated;
				TimeCreated = _timeCreated;
				_timeEdited = cmlttrs.TimeEdited;
				TimeEdited = _timeEdited;
				_assignedTo = cmlttrs.AssignedTo;
				AssignedTo = _assignedTo;
				_assignedToStatus = cmlttrs.AssignedToStatus;
				AssignedToStatus = _assignedToStatus;
				_dueDate = cmlttrs.DueDate;
				DueDate = _dueDate;
				_priority = cmlttrs.Priority;
				Priority = _priority;
				_reminder = cmlttrs.Reminder;
				Reminder = _reminder;
				_reminderDate = cmlttrs.ReminderDate;
				ReminderDate = _reminderDate;
				_reminderTime = cmlttrs.ReminderTime;
				ReminderTime = _reminderTime;

				// The audit values are copied too, including LastChangedDateTime, so a copy that
				// keeps the key carries the source's concurrency value into Save's WHERE clause.
				_insertedBy = cmlttrs.InsertedBy;
				InsertedBy = _insertedBy;
				_insertedDateTime = cmlttrs.InsertedDateTime;
				InsertedDateTime = _insertedDateTime;
				_lastChangedBy = cmlttrs.LastChangedBy;
				LastChangedBy = _lastChangedBy;
				_lastChangedDateTime = cmlttrs.LastChangedDateTime;
				LastChangedDateTime = _lastChangedDateTime;

				// Called only on the copy path that actually had a source.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor that requires a SqlDataReader ready to provide expected fields.
		/// </summary>
		/// <param name="rs"></param>
		internal CMLTTRS(SqlDataReader rs) : this()
		{
			// Builds an object straight from the reader's current row; the reader must already be
			// positioned on a row with the BASE_QUERY column layout, as Get does after rs.Read().
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Private constructor convenience method used to initalizet the state of objects from a data source.
		/// </summary>
		/// <param name="rs"></param>
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 43 follow the column order of BASE_QUERY exactly, for example ordinal
			// 17 is Content and 40 to 43 are the four audit columns. Reordering or inserting a
			// column in that query without changing these indexes makes every later read take the
			// wrong column or throw on a type mismatch.
			_letterID = rs.GetInt32(0);
			LetterID = _letterID;
			// Date columns are read as text and parsed by Date.DateFromString, so they are not
			// database date types as far as this class is concerned.
			_dateCreated = Date.DateFromString(rs.GetString(1));
			DateCreated = _dateCreated;
			// SqlDataReader.GetString cannot read a database NULL, so every column read this way
			// must hold a non-null value. Only Content and the two audit date-times go through the
			// nullable helpers.
			_createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			CreatedBy = _createdBy;
			_dateEdited = Date.DateFromString(rs.GetString(3));
			DateEdited = _dateEdited;
			_editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			EditedBy = _editedBy;
			_viewingRights = rs.GetByte(5);
			ViewingRights = _viewingRights;
			_relatedTable = rs.GetByte(6);
			RelatedTable = _relatedTable;
			_relatedTableID = rs.GetInt32(7);
			RelatedTableID = _relatedTableID;
			// Flag columns are read as a single byte and converted to Boolean, with false as the
			// fallback value given to ConvertType.
			_status = Utilities.ConvertType<Boolean>(rs.GetByte(8),false);
			Status = _status;
			_type = rs.GetInt32(9);
			Type = _type;
			_salutation = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Salutation = _salutation;
			_regarding = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Regarding = _regarding;
			_letterDate = Date.DateFromString(rs.GetString(12));
			LetterDate = _letterDate;
			_sentBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			SentBy = _sentBy;
			_sentByTitle = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			SentByTitle = _sentByTitle;
			_cC = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			CC = _cC;
			_recurring = Utilities.ConvertType<Boolean>(rs.GetByte(16),false);
			Recurring = _recurring;
			// Content is read by ordinal through SqlHelper.GetNullableString, so a NULL body
			// becomes a null string instead of failing the read.
			_content = SqlHelper.GetNullableString(rs, 17);
			Content = _content;
			_completed = Utilities.ConvertType<Boolean>(rs.GetByte(18),false);
			Completed = _completed;
			_closing = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			Closing = _closing;
			_title = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Title = _title;
			_headerNotes = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			HeaderNotes = _headerNotes;
			_attention = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			Attention = _attention;
			_pSNotes = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			PSNotes = _pSNotes;
			_toCompany = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			ToCompany = _toCompany;
			_toContact = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			ToContact = _toContact;
			_toAddress1 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			ToAddress1 = _toAddress1;
			_toAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			ToAddress2 = _toAddress2;
			_toCity = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			ToCity = _toCity;
			_toState = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			ToState = _toState;
			_toZip = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			ToZip = _toZip;
			// Time columns are also stored as text and converted by Time.TimeOrNullFromDatabase,
			// so the result may be null, which is why Save compares these fields by reference.
			_timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(31), false);
			TimeCreated = _timeCreated;
			_timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(32), false);
			TimeEdited = _timeEdited;
			_assignedTo = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			AssignedTo = _assignedTo;
			_assignedToStatus = Utilities.ConvertType<Boolean>(rs.GetByte(34),false);
			AssignedToStatus = _assignedToStatus;
			_dueDate = Date.DateFromString(rs.GetString(35));
			DueDate = _dueDate;
			_priority = Utilities.ConvertType<Boolean>(rs.GetByte(36),false);
			Priority = _priority;
			_reminder = Utilities.ConvertType<Boolean>(rs.GetByte(37),false);
			Reminder = _reminder;
			_reminderDate = Date.DateFromString(rs.GetString(38));
			ReminderDate = _reminderDate;
			_reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(39), false);
			ReminderTime = _reminderTime;

			_insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(40));
			InsertedBy = _insertedBy;
			// InsertedDateTime and LastChangedDateTime come back as nullable values; a null
			// LastChangedDateTime later makes Save's update filter on IS NULL.
			_insertedDateTime = SqlHelper.GetNullableDate(rs, 41);
			InsertedDateTime = _insertedDateTime;
			_lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			LastChangedBy = _lastChangedBy;
			_lastChangedDateTime = SqlHelper.GetNullableDate(rs, 43);
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Overwrites the current property values with another instance's values but leaves every
		/// cached field and LetterID alone. Any merged value that differs from this object's cache
		/// becomes a pending change for the next update Save.
		/// </summary>
		public void Merge(CMLTTRS cmlttrs)
		{
			if (cmlttrs == null)
			{
				// do nothing
			}
			else
			{
				// Because only properties are assigned, ResetFromCached still undoes a merge, and
				// Refresh discards it.
				DateCreated = cmlttrs.DateCreated;
				CreatedBy = cmlttrs.CreatedBy;
				DateEdited = cmlttrs.DateEdited;
				EditedBy = cmlttrs.EditedBy;
				ViewingRights = cmlttrs.ViewingRights;
				RelatedTable = cmlttrs.RelatedTable;
				RelatedTableID = cmlttrs.RelatedTableID;
				Status = cmlttrs.Status;
				Type = cmlttrs.Type;
				Salutation = cmlttrs.Salutation;
				Regarding = cmlttrs.Regarding;
				LetterDate = cmlttrs.LetterDate;
				SentBy = cmlttrs.SentBy;
				SentByTitle = cmlttrs.SentByTitle;
				CC = cmlttrs.CC;
				Recurring = cmlttrs.Recurring;
				Content = cmlttrs.Content;
				Completed = cmlttrs.Completed;
				Closing = cmlttrs.Closing;
				Title = cmlttrs.Title;
				HeaderNotes = cmlttrs.HeaderNotes;
				Attention = cmlttrs.Attention;
				PSNotes = cmlttrs.PSNotes;
				ToCompany = cmlttrs.ToCompany;
				ToContact = cmlttrs.ToContact;
				ToAddress1 = cmlttrs.ToAddress1;
				ToAddress2 = cmlttrs.ToAddress2;
				ToCity = cmlttrs.ToCity;
				ToState = cmlttrs.ToState;
				ToZip = cmlttrs.ToZip;
				TimeCreated = cmlttrs.TimeCreated;
				TimeEdited = cmlttrs.TimeEdited;
				AssignedTo = cmlttrs.AssignedTo;
				AssignedToStatus = cmlttrs.AssignedToStatus;
				DueDate = cmlttrs.DueDate;
				Priority = cmlttrs.Priority;
				Reminder = cmlttrs.Reminder;
				ReminderDate = cmlttrs.ReminderDate;
				ReminderTime = cmlttrs.ReminderTime;

				InsertedBy = cmlttrs.InsertedBy;
				// Merging LastChangedDateTime replaces the value Save puts in its WHERE clause, so
				// the update then succeeds only if the row's stored value matches the merged one.
				InsertedDateTime = cmlttrs.InsertedDateTime;
				LastChangedBy = cmlttrs.LastChangedBy;
				LastChangedDateTime = cmlttrs.LastChangedDateTime;
			}
			// Runs even when the argument is null and nothing was merged.
			AddOnInit(false);
		}
		#endregion


		#region Properties
		/// <summary>
		/// The setter is internal so only this assembly assigns the key; within this file that
		/// happens in Save after an insert, in Delete, in Init, and in the constructors.
		/// </summary>
		public int LetterID { get; internal set; }
		public Date DateCreated { get; set; }
		public string CreatedBy { get; set; }
		public Date DateEdited { get; set; }
		public string EditedBy { get; set; }
		public byte ViewingRights { get; set; }
		public byte RelatedTable { get; set; }
		public int RelatedTableID { get; set; }
		public Boolean Status { get; set; }
		public int Type { get; set; }
		public string Salutation { get; set; }
		public string Regarding { get; set; }
		public Date LetterDate { get; set; }
		public string SentBy { get; set; }
		public string SentByTitle { get; set; }
		public string CC { get; set; }
		public Boolean Recurring { get; set; }
		public string Content { get; set; }
		public Boolean Completed { get; set; }
		public string Closing { get; set; }
		public string Title { get; set; }
		public string HeaderNotes { get; set; }
		public string Attention { get; set; }
		public string PSNotes { get; set; }
		public string ToCompany { get; set; }
		public string ToContact { get; set; }
		public string ToAddress1 { get; set; }
		public string ToAddress2 { get; set; }
		public string ToCity { get; set; }
		public string ToState { get; set; }
		public string ToZip { get; set; }
		public Time TimeCreated { get; set; }
		public Time TimeEdited { get; set; }
		public string AssignedTo { get; set; }
		public Boolean AssignedToStatus { get; set; }
		public Date DueDate { get; set; }
		public Boolean Priority { get; set; }
		public Boolean Reminder { get; set; }
		public Date ReminderDate { get; set; }
		public Time ReminderTime { get; set; }
		/// <summary>
		/// The audit properties can only be set inside the assembly; Save never sends them, so
		/// their values come from the database through Init.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion  // Properties

		#region Methods

		/// <summary>
		/// Returns true if this object currently exists in persistent storage, false otherwise.
		/// </summary>
		public override bool ExistsInDatabase
		{
			// A LetterID of 0 is the marker for "no row yet": the default and key-clearing copy
			// constructors produce it, and a successful Delete sets it back.
			get { return LetterID != 0; }
		}

		/// <summary>
		/// Whether or not a call to Save will result in an insert or update.
		/// </summary>
		public override bool IsInsert
		{
			// Save uses ExistsInDatabase for the same choice between UPDATE and INSERT.
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Returns a string suitable for friendly identification of this object in log or user messages.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Only the key is used, so every unsaved instance reports "0".
				return LetterID.ToString();
			}
		}

		/// <summary>
		/// Returns a string suitable for friendly displaying the name of this type name in log or user messages.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return CMLTTRS.TABLE; }
		}

		/// <summary>
		/// Saves the state of this object to persistent storage.  
		/// </summary>
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			// Stays null until one of the branches creates it; the catch block relies on that to
			// know whether it must build a response itself.
			OperationResponseList response = null;
			try
			{
				// One command serves the whole call; parameters are added to it as the statement
				// text is built, and it is disposed on leaving the block.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					IDataValidator validator = null;
					// The branch is chosen once, before PreSave runs, so PreSave's own
					// ExistsInDatabase check agrees with the branch taken.
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave stamps EditedBy and DateEdited before validation, so the
						// validator and the change comparisons below both see the stamped values.
						PreSave(response, skipValidation);

						// Perform validation
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						// When validation reports an error the statement is never built, and
						// PostSave is not called either.
						if (!response.IsError)
						{
							// first decides whether a comma precedes the next assignment, and
							// updated records that at least one column changed. For example, if
							// only Title and ToCity differ from their cache the text becomes
							// "UPDATE [dbo].[CMLTTRS] SET [Title]=@Title,[ToCity]=@ToCity" before
							// the WHERE part is added.
							Boolean first = true;
							Boolean updated = false;
							cmd.CommandText = "UPDATE [dbo].[CMLTTRS] SET ";
							// Date columns are compared with whatever != operator the Date type
							// provides, and the value is passed to AddWithValue without a type or
							// size.
							if (DateCreated != _dateCreated)
							{
								cmd.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
								updated = true;
								first = false;
							}	
							// C# string inequality compares contents, so reassigning an equal
							// string does not count as a change, while null versus "" does.
							if (CreatedBy != _createdBy)
							{
								cmd.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
								// String columns are passed as VarChar with the declared width and
								// the value run through EvalSqlString with false, true as its
								// flags.
								SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
								updated = true;
								first = false;
							}	
							if (DateEdited != _dateEdited)
							{
								cmd.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
								updated = true;
								first = false;
							}	
							if (EditedBy != _editedBy)
							{
								cmd.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
								updated = true;
								first = false;
							}	
							// Byte, int and Boolean columns are compared by value and passed
							// without an explicit type or size.
							if (ViewingRights != _viewingRights)
							{
								cmd.CommandText += (first ? "" : ",") + "[ViewingRights]=@ViewingRights";
								SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
								updated = true;
								first = false;
							}	
							if (RelatedTable != _relatedTable)
							{
								cmd.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable";
								SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
								updated = true;
								first = false;
							}	
							if (RelatedTableID != _relatedTableID)
							{
								cmd.CommandText += (first ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
								SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
								updated = true;
								first = false;
							}	
							if (Status != _status)
							{
								cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", Status);
								updated = true;
								first = false;
							}	
							if (Type != _type)
							{
								cmd.CommandText += (first ? "" : ",") + "[Type]=@Type";
								SqlHelper.AddWithValue(cmd, "@Type", Type);
								updated = true;
								first = false;
							}	
							if (Salutation != _salutation)
							{
								cmd.CommandText += (first ? "" : ",") + "[Salutation]=@Salutation";
								SqlHelper.AddWithValue(cmd, "@Salutation", SqlDbType.VarChar, SALUTATION_SIZE, EvalSqlString(false, true, Salutation));
								updated = true;
								first = false;
							}	
							if (Regarding != _regarding)
							{
								cmd.CommandText += (first ? "" : ",") + "[Regarding]=@Regarding";
								SqlHelper.AddWithValue(cmd, "@Regarding", SqlDbType.VarChar, REGARDING_SIZE, EvalSqlString(false, true, Regarding));
								updated = true;
								first = false;
							}	
							if (LetterDate != _letterDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[LetterDate]=@LetterDate";
								SqlHelper.AddWithValue(cmd, "@LetterDate", LetterDate);
								updated = true;
								first = false;
							}	
							if (SentBy != _sentBy)
							{
								cmd.CommandText += (first ? "" : ",") + "[SentBy]=@SentBy";
								SqlHelper.AddWithValue(cmd, "@SentBy", SqlDbType.VarChar, SENTBY_SIZE, EvalSqlString(false, true, SentBy));
								updated = true;
								first = false;
							}	
							if (SentByTitle != _sentByTitle)
							{
								cmd.CommandText += (first ? "" : ",") + "[SentByTitle]=@SentByTitle";
								SqlHelper.AddWithValue(cmd, "@SentByTitle", SqlDbType.VarChar, SENTBYTITLE_SIZE, EvalSqlString(false, true, SentByTitle));
								updated = true;
								first = false;
							}	
							if (CC != _cC)
							{
								cmd.CommandText += (first ? "" : ",") + "[CC]=@CC";
								SqlHelper.AddWithValue(cmd, "@CC", SqlDbType.VarChar, CC_SIZE, EvalSqlString(false, true, CC));
								updated = true;
								first = false;
							}	
							if (Recurring != _recurring)
							{
								cmd.CommandText += (first ? "" : ",") + "[Recurring]=@Recurring";
								SqlHelper.AddWithValue(cmd, "@Recurring", Recurring);
								updated = true;
								first = false;
							}	
							if (Content != _content)
							{
								cmd.CommandText += (first ? "" : ",") + "[Content]=@Content";
								// Content differs from the other string columns: the length passed
								// is -1 and EvalSqlString gets true as its first flag.
								SqlHelper.AddWithValue(cmd, "@Content", SqlDbType.VarChar, -1, EvalSqlString(true, true, Content));
								updated = true;
								first = false;
							}	
							if (Completed != _completed)
							{
								cmd.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(cmd, "@Completed", Completed);
								updated = true;
								first = false;
							}	
							if (Closing != _closing)
							{
								cmd.CommandText += (first ? "" : ",") + "[Closing]=@Closing";
								SqlHelper.AddWithValue(cmd, "@Closing", SqlDbType.VarChar, CLOSING_SIZE, EvalSqlString(false, true, Closing));
								updated = true;
								first = false;
							}	
							if (Title != _title)
							{
								cmd.CommandText += (first ? "" : ",") + "[Title]=@Title";
								SqlHelper.AddWithValue(cmd, "@Title", SqlDbType.VarChar, TITLE_SIZE, EvalSqlString(false, true, Title));
								updated = true;
								first = false;
							}	
							if (HeaderNotes != _headerNotes)
							{
								cmd.CommandText += (first ? "" : ",") + "[HeaderNotes]=@HeaderNotes";
								SqlHelper.AddWithValue(cmd, "@HeaderNotes", SqlDbType.VarChar, HEADERNOTES_SIZE, EvalSqlString(false, true, HeaderNotes));
								updated = true;
								first = false;
							}	
							if (Attention != _attention)
							{
								cmd.CommandText += (first ? "" : ",") + "[Attention]=@Attention";
								SqlHelper.AddWithValue(cmd, "@Attention", SqlDbType.VarChar, ATTENTION_SIZE, EvalSqlString(false, true, Attention));
								updated = true;
								first = false;
							}	
							if (PSNotes != _pSNotes)
							{
								cmd.CommandText += (first ? "" : ",") + "[PSNotes]=@PSNotes";
								SqlHelper.AddWithValue(cmd, "@PSNotes", SqlDbType.VarChar, PSNOTES_SIZE, EvalSqlString(false, true, PSNotes));
								updated = true;
								first = false;
							}	
							if (ToCompany != _toCompany)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToCompany]=@ToCompany";
								SqlHelper.AddWithValue(cmd, "@ToCompany", SqlDbType.VarChar, TOCOMPANY_SIZE, EvalSqlString(false, true, ToCompany));
								updated = true;
								first = false;
							}	
							if (ToContact != _toContact)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToContact]=@ToContact";
								SqlHelper.AddWithValue(cmd, "@ToContact", SqlDbType.VarChar, TOCONTACT_SIZE, EvalSqlString(false, true, ToContact));
								updated = true;
								first = false;
							}	
							if (ToAddress1 != _toAddress1)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToAddress1]=@ToAddress1";
								SqlHelper.AddWithValue(cmd, "@ToAddress1", SqlDbType.VarChar, TOADDRESS1_SIZE, EvalSqlString(false, true, ToAddress1));
								updated = true;
								first = false;
							}	
							if (ToAddress2 != _toAddress2)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToAddress2]=@ToAddress2";
								SqlHelper.AddWithValue(cmd, "@ToAddress2", SqlDbType.VarChar, TOADDRESS2_SIZE, EvalSqlString(false, true, ToAddress2));
								updated = true;
								first = false;
							}	
							if (ToCity != _toCity)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToCity]=@ToCity";
								SqlHelper.AddWithValue(cmd, "@ToCity", SqlDbType.VarChar, TOCITY_SIZE, EvalSqlString(false, true, ToCity));
								updated = true;
								first = false;
							}	
							if (ToState != _toState)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToState]=@ToState";
								SqlHelper.AddWithValue(cmd, "@ToState", SqlDbType.VarChar, TOSTATE_SIZE, EvalSqlString(false, true, ToState));
								updated = true;
								first = false;
							}	
							if (ToZip != _toZip)
							{
								cmd.CommandText += (first ? "" : ",") + "[ToZip]=@ToZip";
								SqlHelper.AddWithValue(cmd, "@ToZip", SqlDbType.VarChar, TOZIP_SIZE, EvalSqlString(false, true, ToZip));
								updated = true;
								first = false;
							}	
							// Casting both sides to object forces a reference comparison, so a
							// different Time instance counts as a change even if it holds the same
							// time, and reassigning the same instance does not.
							if ((object)TimeCreated != (object)_timeCreated)
							{
								cmd.CommandText += (first ? "" : ",") + "[TimeCreated]=@TimeCreated";
								SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
								updated = true;
								first = false;
							}	
							if ((object)TimeEdited != (object)_timeEdited)
							{
								cmd.CommandText += (first ? "" : ",") + "[TimeEdited]=@TimeEdited";
								SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
								updated = true;
								first = false;
							}	
							if (AssignedTo != _assignedTo)
							{
								cmd.CommandText += (first ? "" : ",") + "[AssignedTo]=@AssignedTo";
								SqlHelper.AddWithValue(cmd, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString(false, true, AssignedTo));
								updated = true;
								first = false;
							}	
							if (AssignedToStatus != _assignedToStatus)
							{
								cmd.CommandText += (first ? "" : ",") + "[AssignedToStatus]=@AssignedToStatus";
								SqlHelper.AddWithValue(cmd, "@AssignedToStatus", AssignedToStatus);
								updated = true;
								first = false;
							}	
							if (DueDate != _dueDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[DueDate]=@DueDate";
								SqlHelper.AddWithValue(cmd, "@DueDate", DueDate);
								updated = true;
								first = false;
							}	
							if (Priority != _priority)
							{
								cmd.CommandText += (first ? "" : ",") + "[Priority]=@Priority";
								SqlHelper.AddWithValue(cmd, "@Priority", Priority);
								updated = true;
								first = false;
							}	
							if (Reminder != _reminder)
							{
								cmd.CommandText += (first ? "" : ",") + "[Reminder]=@Reminder";
								SqlHelper.AddWithValue(cmd, "@Reminder", Reminder);
								updated = true;
								first = false;
							}	
							if (ReminderDate != _reminderDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[ReminderDate]=@ReminderDate";
								SqlHelper.AddWithValue(cmd, "@ReminderDate", ReminderDate);
								updated = true;
								first = false;
							}	
							if ((object)ReminderTime != (object)_reminderTime)
							{
								cmd.CommandText += (first ? "" : ",") + "[ReminderTime]=@ReminderTime";
								SqlHelper.AddWithValue(cmd, "@ReminderTime", ReminderTime);
								updated = true;
								first = false;
							}	
							// The key filter is appended even when no column changed; the text is
							// only executed when updated is true, because "SET" followed directly
							// by "WHERE" would not be valid SQL.
							cmd.CommandText += " WHERE [LetterID]=@LetterID ";
							SqlHelper.AddWithValue(cmd, "@LetterID", LetterID);
							// The row is updated only if its LastChangedDateTime still equals the
							// value this object loaded, so a row changed elsewhere since the last
							// Init matches nothing.
							if (!LastChangedDateTime.HasValue)
							{
								// A separate IS NULL test is needed because in SQL a comparison
								// with NULL using = never matches.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With nothing changed no statement runs and no "Save" result is
							// added, but PostSave below still runs.
							if (updated)
							{
								SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", updateResponse);

								// Refresh this model to make sure that certain calculated/defaulted fields are refreshed.
								// Example: DateLastEdited (datetime default GetUTCDate()), LastModifiedBy (if done via cross reference triggers)
								// We want these values to be set if there is no further interaction with the object
								if (!updateResponse.IsError)
								{
									// Refresh goes through Init, which resets every cached field
									// to the stored row, so a second Save with no further edits
									// finds no changed columns other than any that PreSave stamps
									// differently.
									Refresh();
								}
							}
							// Reached whether or not an update ran, and even when the update
							// reported an error.
							PostSave(response, skipValidation);
						}
					}
					else
					{
						// The insert path stamps, validates and writes in the same order as the
						// update path.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);

						// Perform validation
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{
							// Every editable column is sent, changed or not; LetterID is left to
							// the database to generate, and the four audit columns are left out.
							cmd.CommandText = @"INSERT INTO [dbo].[CMLTTRS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[Type],[Salutation],[Regarding],[LetterDate],[SentBy],[SentByTitle],[CC],[Recurring],[Content],[Completed],[Closing],[Title],[HeaderNotes],[Attention],[PSNotes],[ToCompany],[ToContact],[ToAddress1],[ToAddress2],[ToCity],[ToState],[ToZip],[TimeCreated],[TimeEdited],[AssignedTo],[AssignedToStatus],[DueDate],[Priority],[Reminder],[ReminderDate],[ReminderTime]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@Type,@Salutation,@Regarding,@LetterDate,@SentBy,@SentByTitle,@CC,@Recurring,@Content,@Completed,@Closing,@Title,@HeaderNotes,@Attention,@PSNotes,@ToCompany,@ToContact,@ToAddress1,@ToAddress2,@ToCity,@ToState,@ToZip,@TimeCreated,@TimeEdited,@AssignedTo,@AssignedToStatus,@DueDate,@Priority,@Reminder,@ReminderDate,@ReminderTime)";
							SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
							SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
							SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
							SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
							SqlHelper.AddWithValue(cmd, "@ViewingRights", ViewingRights);
							SqlHelper.AddWithValue(cmd, "@RelatedTable", RelatedTable);
							SqlHelper.AddWithValue(cmd, "@RelatedTableID", RelatedTableID);
							SqlHelper.AddWithValue(cmd, "@Status", Status);
							SqlHelper.AddWithValue(cmd, "@Type", Type);
							SqlHelper.AddWithValue(cmd, "@Salutation", SqlDbType.VarChar, SALUTATION_SIZE, EvalSqlString(false, true, Salutation));
							SqlHelper.AddWithValue(cmd, "@Regarding", SqlDbType.VarChar, REGARDING_SIZE, EvalSqlString(false, true, Regarding));
							SqlHelper.AddWithValue(cmd, "@LetterDate", LetterDate);
							SqlHelper.AddWithValue(cmd, "@SentBy", SqlDbType.VarChar, SENTBY_SIZE, EvalSqlString(false, true, SentBy));
							SqlHelper.AddWithValue(cmd, "@SentByTitle", SqlDbType.VarChar, SENTBYTITLE_SIZE, EvalSqlString(false, true, SentByTitle));
							SqlHelper.AddWithValue(cmd, "@CC", SqlDbType.VarChar, CC_SIZE, EvalSqlString(false, true, CC));
							SqlHelper.AddWithValue(cmd, "@Recurring", Recurring);
							SqlHelper.AddWithValue(cmd, "@Content", SqlDbType.VarChar, -1, EvalSqlString(true, true, Content));
							SqlHelper.AddWithValue(cmd, "@Completed", Completed);
							SqlHelper.AddWithValue(cmd, "@Closing", SqlDbType.VarChar, CLOSING_SIZE, EvalSqlString(false, true, Closing));
							SqlHelper.AddWithValue(cmd, "@Title", SqlDbType.VarChar, TITLE_SIZE, EvalSqlString(false, true, Title));
							SqlHelper.AddWithValue(cmd, "@HeaderNotes", SqlDbType.VarChar, HEADERNOTES_SIZE, EvalSqlString(false, true, HeaderNotes));
							SqlHelper.AddWithValue(cmd, "@Attention", SqlDbType.VarChar, ATTENTION_SIZE, EvalSqlString(false, true, Attention));
							SqlHelper.AddWithValue(cmd, "@PSNotes", SqlDbType.VarChar, PSNOTES_SIZE, EvalSqlString(false, true, PSNotes));
							SqlHelper.AddWithValue(cmd, "@ToCompany", SqlDbType.VarChar, TOCOMPANY_SIZE, EvalSqlString(false, true, ToCompany));
							SqlHelper.AddWithValue(cmd, "@ToContact", SqlDbType.VarChar, TOCONTACT_SIZE, EvalSqlString(false, true, ToContact));
							SqlHelper.AddWithValue(cmd, "@ToAddress1", SqlDbType.VarChar, TOADDRESS1_SIZE, EvalSqlString(false, true, ToAddress1));
							SqlHelper.AddWithValue(cmd, "@ToAddress2", SqlDbType.VarChar, TOADDRESS2_SIZE, EvalSqlString(false, true, ToAddress2));
							SqlHelper.AddWithValue(cmd, "@ToCity", SqlDbType.VarChar, TOCITY_SIZE, EvalSqlString(false, true, ToCity));
							SqlHelper.AddWithValue(cmd, "@ToState", SqlDbType.VarChar, TOSTATE_SIZE, EvalSqlString(false, true, ToState));
							SqlHelper.AddWithValue(cmd, "@ToZip", SqlDbType.VarChar, TOZIP_SIZE, EvalSqlString(false, true, ToZip));
							SqlHelper.AddWithValue(cmd, "@TimeCreated", TimeCreated);
							SqlHelper.AddWithValue(cmd, "@TimeEdited", TimeEdited);
							SqlHelper.AddWithValue(cmd, "@AssignedTo", SqlDbType.VarChar, ASSIGNEDTO_SIZE, EvalSqlString(false, true, AssignedTo));
							SqlHelper.AddWithValue(cmd, "@AssignedToStatus", AssignedToStatus);
							SqlHelper.AddWithValue(cmd, "@DueDate", DueDate);
							SqlHelper.AddWithValue(cmd, "@Priority", Priority);
							SqlHelper.AddWithValue(cmd, "@Reminder", Reminder);
							SqlHelper.AddWithValue(cmd, "@ReminderDate", ReminderDate);
							SqlHelper.AddWithValue(cmd, "@ReminderTime", ReminderTime);

							// The helper is relied on to run the insert and return the generated
							// key in Identity.
							SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", insertResponse);

							if (!insertResponse.IsError)
							{
								// Only the property is set here; Refresh then reads the row by
								// this key and Init sets _letterID along with the audit columns.
								// If the insert fails, LetterID stays 0 and the object still
								// counts as unsaved.
								LetterID = insertResponse.Identity;

								// Refresh this model to make sure that certain calculated/defaulted fields are refreshed.
								// Example: DateLastEdited (datetime default GetUTCDate()), LastModifiedBy (if done via cross reference triggers)
								// We want these values to be set if there is no further interaction with the object
								Refresh();
							}
							// Called after a failed insert as well as after a successful one, once
							// validation has passed.
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including from building the command or from Refresh, is logged
				// and returned in the response instead of being thrown to the caller.
				LOG.Error(ex);
				// If the exception is thrown before response is assigned, a response is created
				// here so the error can still be reported.
				if (response == null)
				{
					// The operation is chosen again from ExistsInDatabase, so an exception after a
					// successful insert set LetterID is reported as an Update.
					response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", ex);
			}
			// May be a response with only validation results, a statement outcome, or an exception
			// result.
			return response;
		}

		/// <summary>
		/// Attempts to refresh the state of the object from persistent storage.
		/// </summary>
		/// <returns></returns>
		public override Boolean Refresh()
		{
			// True only when a row with the current LetterID was found and loaded.
			Boolean updated = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [LetterID]=@LetterID";
					SqlHelper.AddWithValue(cmd, "@LetterID", LetterID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init overwrites both the properties and the cached fields, so any
							// unsaved edits on this object are discarded.
							Init(rs);
							updated = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A missing row and a failed query both return false, and the object's state is
				// left unchanged in either case.
				LOG.Error(ex);
				updated = false;
			}

			return updated;
		}

		/// <summary>
		/// Returns a CMLTTRS that reflects the current state of the data in the database with the specified unique key,
		/// null if not found.
		/// </summary>
		/// <returns></returns>
		public static CMLTTRS Get(int LetterID)
		{
			// Returns null both when no row has the key and when the query throws, so callers
			// cannot tell the two apart from the result.
			CMLTTRS cmlttrs = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [LetterID]=@LetterID";
					SqlHelper.AddWithValue(cmd, "@LetterID", LetterID);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							cmlttrs = new CMLTTRS(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Any partly built object is dropped, so an exception always yields null.
				cmlttrs = null;
			}

			return cmlttrs;
		}

		/// <summary>
		/// Loads every row whose key appears in the list; ids with no row are simply absent, and
		/// results come in reader order rather than list order.
		/// </summary>
		public static List<CMLTTRS> Get(List<int> LetterID)
		{
			List<CMLTTRS> rval = new List<CMLTTRS>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The command text ends at "WHERE ", so AddSqlInClause is relied on to
					// complete the condition on [LetterID] from the list, naming its parameters
					// from the "@Param" prefix.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[LetterID]", LetterID, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Each row read becomes its own instance through the reader constructor,
						// so each result has its own cached state.
						while (rs.Read())
						{
							rval.Add(new CMLTTRS(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any exception the partial results are dropped and an empty list is returned,
				// the same result as when no ids match.
				rval = new List<CMLTTRS>();
			}

			return rval;
		}

		/// <summary>
		/// Method used to reset the state of this object to the last known state.
		/// </summary>
		public void ResetFromCached()
		{
			// Copies every cached field back into its property, undoing edits and merges made
			// since the last load, save or delete. LetterID and the audit properties are restored
			// too.
			LetterID = _letterID;
			DateCreated = _dateCreated;
			CreatedBy = _createdBy;
			DateEdited = _dateEdited;
			EditedBy = _editedBy;
			ViewingRights = _viewingRights;
			RelatedTable = _relatedTable;
			RelatedTableID = _relatedTableID;
			Status = _status;
			Type = _type;
			Salutation = _salutation;
			Regarding = _regarding;
			LetterDate = _letterDate;
			SentBy = _sentBy;
			SentByTitle = _sentByTitle;
			CC = _cC;
			Recurring = _recurring;
			Content = _content;
			Completed = _completed;
			Closing = _closing;
			Title = _title;
			HeaderNotes = _headerNotes;
			Attention = _attention;
			PSNotes = _pSNotes;
			ToCompany = _toCompany;
			ToContact = _toContact;
			ToAddress1 = _toAddress1;
			ToAddress2 = _toAddress2;
			ToCity = _toCity;
			ToState = _toState;
			ToZip = _toZip;
			TimeCreated = _timeCreated;
			TimeEdited = _timeEdited;
			AssignedTo = _assignedTo;
			AssignedToStatus = _assignedToStatus;
			DueDate = _dueDate;
			Priority = _priority;
			Reminder = _reminder;
			ReminderDate = _reminderDate;
			ReminderTime = _reminderTime;

			// The audit properties are restored from the cache as well, so a changed
			// LastChangedDateTime is put back before the next Save builds its WHERE clause.
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Attempts to delete this from the database.
		/// </summary>
		/// <returns></returns>
		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			// Unlike Save, the response exists before the try block, so the catch block can always
			// add to it.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			try
			{
				IDataValidator validator = null;
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Perform validation
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					// As in Save, a validation error stops the delete before any statement is
					// built.
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[CMLTTRS] WHERE [LetterID]=@LetterID";
						SqlHelper.AddWithValue(cmd, "@LetterID", LetterID);

						SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", deleteResponse);
						// PostDelete runs with the response whether the delete succeeded or
						// reported an error.
						PostDelete(response);

						if (!deleteResponse.IsError)
						{
							// Clearing both the property and the cached key makes ExistsInDatabase
							// false, so a later Save inserts a new row from the remaining values.
							LetterID = _letterID = 0;

							// Only the key and the four audit values are cleared; the other
							// columns keep both their properties and their cached fields.
							_insertedBy = "";
							InsertedBy = _insertedBy;
							_insertedDateTime = null;
							InsertedDateTime = _insertedDateTime;
							_lastChangedBy = "";
							LastChangedBy = _lastChangedBy;
							_lastChangedDateTime = null;
							LastChangedDateTime = _lastChangedDateTime;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and returned in the response rather than thrown.
				LOG.Error(ex);
				response.AddResult("Delete", ex);
			}
			return response;
		}

		public override string ToString()
		{
			// Returns only the table name, not any of the row's values.
			return "CMLTTRS";
		}

		/// <summary>
		/// Equals defined such that two objects are equal if they represent the same unique set of data.
		/// For example, two instances that represent the same object in the database (there should only be one instance as per the constructor design).
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Equality rests on LetterID alone, so two different rows never compare equal, while
			// any two unsaved instances, both with LetterID 0, do.
			return (obj != null 
				&& obj is CMLTTRS 
				&& ((CMLTTRS)obj).LetterID == LetterID);
		}

		public override int GetHashCode()
		{
			// Matches Equals by hashing only the key. Save changes the key from 0 after an insert
			// and Delete sets it back to 0, and either changes the hash of an instance already
			// held in a hash-based collection.
			return LetterID.GetHashCode();
		}

		protected override void PreSave(OperationResponseList operationResponseList, Boolean skipValidation)
		{
			// Each save records the current logon user and the current date as the editor,
			// overwriting whatever the caller set.
			EditedBy = DbLogon.Username;
			DateEdited = Date.Now;

			// On the insert path the creator fields take the same stamp, so a new row starts with
			// matching created and edited values; on update the creator fields are left alone.
			if (!ExistsInDatabase)
			{
				CreatedBy = EditedBy;
				DateCreated = DateEdited;
			}
		}
		#endregion  // Methods
	}	// End Class CMLTTRS
}  // End namespace
