/*
 * Maps one row of the [dbo].[YRequest] table to an object and carries out its reads, inserts,
 * updates and deletes. Every column has a public property holding the current value and a private
 * underscore field holding the value as last loaded from or written to the database. Rows are read
 * through Init, which sets both copies. Save compares the two copies to build an UPDATE with only
 * the changed columns, or inserts when RequestID is 0. After a successful write it calls Refresh,
 * so database-assigned values such as the audit columns end up in both copies.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Each data column has a CN_ constant holding its column name. Text columns also have a _SIZE
	/// constant that Save passes as the VarChar parameter length.
	/// </summary>
	public class YRequest : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, Get and Delete catch exceptions and log them here instead of rethrowing.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(YRequest).FullName);
		public static readonly string TABLE = "YRequest";

		// simple index (int) properties
		public static readonly string CN_RequestID = "RequestID";
		/// <summary>
		/// The underscore fields are the snapshot of the last known database state. They are set
		/// only by the constructors, Init and Delete. Save compares each property against its field
		/// to decide which columns go into the UPDATE.
		/// </summary>
		private int _requestID = 0;

		public static readonly string CN_HomeBuyerID = "HomeBuyerID";
		private int _homeBuyerID = 0;

		// fixed length (string) properties
		public static readonly string CN_Type = "Type";
		/// <summary>
		/// Passed as the parameter size when Type is sent as VarChar. The other _SIZE constants
		/// used in Save work the same way.
		/// </summary>
		public static readonly int TYPE_SIZE = 1;
		private string _type = "";

		public static readonly string CN_Description = "Description";
		public static readonly int DESCRIPTION_SIZE = 30;
		private string _description = "";

		public static readonly string CN_AreaID = "AreaID";
		private int _areaID = 0;

		public static readonly string CN_CategoryID = "CategoryID";
		private int _categoryID = 0;

		// date/datetime (Zenlavo.Model.Types.Date) properties
		public static readonly string CN_DateEntered = "DateEntered";
		public static readonly int DATEENTERED_SIZE = 8;
		private Date _dateEntered = null;

		public static readonly string CN_DateDue = "DateDue";
		public static readonly int DATEDUE_SIZE = 8;
		private Date _dateDue = null;

		public static readonly string CN_DateCompleted = "DateCompleted";
		public static readonly int DATECOMPLETED_SIZE = 8;
		private Date _dateCompleted = null;

		// fixed length (string) properties
		public static readonly string CN_Estimator = "Estimator";
		public static readonly int ESTIMATOR_SIZE = 50;
		private string _estimator = "";

		// bool properties
		public static readonly string CN_DisclaimerRequired = "DisclaimerRequired";
		private bool _disclaimerRequired = false;

		public static readonly string CN_Completed = "Completed";
		private bool _completed = false;

		public static readonly string CN_Accepted = "Accepted";
		private bool _accepted = false;

		// fixed length (string) properties
		public static readonly string CN_Note = "Note";
		public static readonly int NOTE_SIZE = 200;
		private string _note = "";

		// bool properties
		public static readonly string CN_AddOn = "AddOn";
		private bool _addOn = false;

		// time (Zenlavo.Model.Types.Time) properties
		public static readonly string CN_TimeEntered = "TimeEntered";
		public static readonly int TIMEENTERED_SIZE = 8;
		/// <summary>
		/// Save compares the three Time fields with their properties after casting both to object.
		/// A different Time instance holding the same value therefore still counts as a change and
		/// is written.
		/// </summary>
		private Time _timeEntered = null;

		public static readonly string CN_TimeDue = "TimeDue";
		public static readonly int TIMEDUE_SIZE = 8;
		private Time _timeDue = null;

		public static readonly string CN_TimeCompleted = "TimeCompleted";
		public static readonly int TIMECOMPLETED_SIZE = 8;
		private Time _timeCompleted = null;

		// fixed length (string) properties
		public static readonly string CN_Elevation = "Elevation";
		public static readonly int ELEVATION_SIZE = 20;
		private string _elevation = "";

		public static readonly string CN_JobNumber = "JobNumber";
		public static readonly int JOBNUMBER_SIZE = 20;
		private string _jobNumber = "";

		public static readonly string CN_Area = "Area";
		public static readonly int AREA_SIZE = 50;
		private string _area = "";

		public static readonly string CN_Category = "Category";
		public static readonly int CATEGORY_SIZE = 50;
		private string _category = "";

		// bool properties
		public static readonly string CN_ScenarioNum = "ScenarioNum";
		private bool _scenarioNum = false;

		// fixed length (string) properties
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly int INSERTEDBY_SIZE = 100;
		private string _insertedBy = "";

		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Nullable because Init reads this column through SqlHelper.GetNullableDate. A null value
		/// also makes Save's UPDATE require a NULL LastChangedDateTime in the row.
		/// </summary>
		private DateTime? _insertedDateTime = null;

		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		private string _lastChangedBy = "";

		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		private DateTime? _lastChangedDateTime = null;

		// SELECT Query
		internal static string BASE_QUERY = "SELECT [YRequest].[RequestID],[YRequest].[HomeBuyerID],[YRequest].[Type],[YRequest].[Description],[YRequest].[AreaID],[YRequest].[CategoryID],[YRequest].[DateEntered],[YRequest].[DateDue],[YRequest].[DateCompleted],[YRequest].[Estimator],[YRequest].[DisclaimerRequired],[YRequest].[Completed],[YRequest].[Accepted],[YRequest].[Note],[YRequest].[AddOn],[YRequest].[TimeEntered],[YRequest].[TimeDue],[YRequest].[TimeCompleted],[YRequest].[Elevation],[YRequest].[JobNumber],[YRequest].[Area],[YRequest].[Category],[YRequest].[ScenarioNum],[YRequest].[InsertedBy],[YRequest].[InsertedDateTime],[YRequest].[LastChangedBy],[YRequest].[LastChangedDateTime] FROM [dbo].[YRequest] WITH(NOLOCK) ";

		/// <summary>
		/// Starts every property and its cached field at the same default: 0, empty string, null or
		/// false. With nothing differing, a fresh object has no pending changes, and because
		/// RequestID is 0 it is treated as an insert.
		/// </summary>
		public YRequest()
			: base()
		{
			RequestID = _requestID = 0;
			HomeBuyerID = _homeBuyerID = 0;
			Type = _type = "";
			Description = _description = "";
			AreaID = _areaID = 0;
			CategoryID = _categoryID = 0;
			DateEntered = _dateEntered = null;
			DateDue = _dateDue = null;
			DateCompleted = _dateCompleted = null;
			Estimator = _estimator = "";
			DisclaimerRequired = _disclaimerRequired = false;
			Completed = _completed = false;
			Accepted = _accepted = false;
			Note = _note = "";
			AddOn = _addOn = false;
			TimeEntered = _timeEntered = null;
			TimeDue = _timeDue = null;
			TimeCompleted = _timeCompleted = null;
			Elevation = _elevation = "";
			JobNumber = _jobNumber = "";
			Area = _area = "";
			Category = _category = "";
			ScenarioNum = _scenarioNum = false;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// The only call that passes true. The copy and SQL constructors chain here first, so
			// AddOnInit(true) runs and then their own AddOnInit(false) runs after it.
			AddOnInit(true);
		}

		// copy constructor
		public YRequest(YRequest yrequest, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults from the chained constructor, so the result is an
			// empty new request.
			if (yrequest == null)
			{
				return;
			}

			// With the default clearPrimaryKey = true, RequestID stays 0. The copy then reports
			// ExistsInDatabase false, and its Save inserts a new row instead of updating the
			// source's row.
			if (!clearPrimaryKey)
			{
				RequestID = _requestID = yrequest.RequestID;
			}

			// Copies into both the property and the cached field, so the copy starts with no
			// pending changes against the source's values. The audit columns are copied as well.
			HomeBuyerID = _homeBuyerID = yrequest.HomeBuyerID;
			Type = _type = yrequest.Type;
			Description = _description = yrequest.Description;
			AreaID = _areaID = yrequest.AreaID;
			CategoryID = _categoryID = yrequest.CategoryID;
			DateEntered = _dateEntered = yrequest.DateEntered;
			DateDue = _dateDue = yrequest.DateDue;
			DateCompleted = _dateCompleted = yrequest.DateCompleted;
			Estimator = _estimator = yrequest.Estimator;
			DisclaimerRequired = _disclaimerRequired = yrequest.DisclaimerRequired;
			Completed = _completed = yrequest.Completed;
			Accepted = _accepted = yrequest.Accepted;
			Note = _note = yrequest.Note;
			AddOn = _addOn = yrequest.AddOn;
			TimeEntered = _timeEntered = yrequest.TimeEntered;
			TimeDue = _timeDue = yrequest.TimeDue;
			TimeCompleted = _timeCompleted = yrequest.TimeCompleted;
			Elevation = _elevation = yrequest.Elevation;
			JobNumber = _jobNumber = yrequest.JobNumber;
			Area = _area = yrequest.Area;
			Category = _category = yrequest.Category;
			ScenarioNum = _scenarioNum = yrequest.ScenarioNum;
			InsertedBy = _insertedBy = yrequest.InsertedBy;
			InsertedDateTime = _insertedDateTime = yrequest.InsertedDateTime;
			LastChangedBy = _lastChangedBy = yrequest.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime = yrequest.LastChangedDateTime;

			AddOnInit(false);
		}

		// sql constructor
		internal YRequest(SqlDataReader rs)
			: this()
		{
			// Loads the current row of a reader that has already been advanced with Read. The
			// reader's columns must be in BASE_QUERY order.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal position, so ordinals 0 to 26 must match the column order of
		/// BASE_QUERY. Adding or reordering a column means changing both. It sets the property and
		/// the cached field together, which discards unsaved edits. GetInt32, GetString and GetByte
		/// throw on a database NULL; only the two DateTime audit columns are read with
		/// GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			RequestID = _requestID = rs.GetInt32(0);
			HomeBuyerID = _homeBuyerID = rs.GetInt32(1);
			// Text columns go through Utilities.EvalStringIgnoreTab before being stored.
			Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			AreaID = _areaID = rs.GetInt32(4);
			CategoryID = _categoryID = rs.GetInt32(5);
			// Dates are stored in the table as strings and parsed with Date.DateFromString.
			DateEntered = _dateEntered = Date.DateFromString(rs.GetString(6));
			DateDue = _dateDue = Date.DateFromString(rs.GetString(7));
			DateCompleted = _dateCompleted = Date.DateFromString(rs.GetString(8));
			Estimator = _estimator = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			// The flag columns are read as bytes and converted to bool through
			// Utilities.ConvertType, with false as the fallback value.
			DisclaimerRequired = _disclaimerRequired = Utilities.ConvertType<bool>(rs.GetByte(10), false);
			Completed = _completed = Utilities.ConvertType<bool>(rs.GetByte(11), false);
			Accepted = _accepted = Utilities.ConvertType<bool>(rs.GetByte(12), false);
			Note = _note = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			AddOn = _addOn = Utilities.ConvertType<bool>(rs.GetByte(14), false);
			// Time columns are also strings, turned into a Time object or null by
			// Time.TimeOrNullFromDatabase.
			TimeEntered = _timeEntered = Time.TimeOrNullFromDatabase(rs.GetString(15), false);
			TimeDue = _timeDue = Time.TimeOrNullFromDatabase(rs.GetString(16), false);
			TimeCompleted = _timeCompleted = Time.TimeOrNullFromDatabase(rs.GetString(17), false);
			Elevation = _elevation = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			JobNumber = _jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Category = _category = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			ScenarioNum = _scenarioNum = Utilities.ConvertType<bool>(rs.GetByte(22), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 24);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 26);
		}

		/// <summary>
		/// Copies another request's values into this object's properties only. RequestID and the
		/// cached fields are left untouched, so any merged value that differs from the cached one
		/// becomes a pending change for the next Save. A null source only runs AddOnInit(false).
		/// </summary>
		public void Merge(YRequest yrequest)
		{
			if (yrequest == null)
			{
				AddOnInit(false);
				return;
			}
			HomeBuyerID = yrequest.HomeBuyerID;
			Type = yrequest.Type;
			Description = yrequest.Description;
			AreaID = yrequest.AreaID;
			CategoryID = yrequest.CategoryID;
			DateEntered = yrequest.DateEntered;
			DateDue = yrequest.DateDue;
			DateCompleted = yrequest.DateCompleted;
			Estimator = yrequest.Estimator;
			DisclaimerRequired = yrequest.DisclaimerRequired;
			Completed = yrequest.Completed;
			Accepted = yrequest.Accepted;
			Note = yrequest.Note;
			AddOn = yrequest.AddOn;
			TimeEntered = yrequest.TimeEntered;
			TimeDue = yrequest.TimeDue;
			TimeCompleted = yrequest.TimeCompleted;
			Elevation = yrequest.Elevation;
			JobNumber = yrequest.JobNumber;
			Area = yrequest.Area;
			Category = yrequest.Category;
			ScenarioNum = yrequest.ScenarioNum;
			InsertedBy = yrequest.InsertedBy;
			// The audit properties are merged too. LastChangedDateTime feeds the concurrency
			// condition of Save's UPDATE, so after a merge that condition uses the source's
			// timestamp, not this object's.
			InsertedDateTime = yrequest.InsertedDateTime;
			LastChangedBy = yrequest.LastChangedBy;
			LastChangedDateTime = yrequest.LastChangedDateTime;
			AddOnInit(false);
		}

		// properties

		public int RequestID { get; internal set; }

		/// <summary>
		/// Plain auto-properties with no checks. Values go unvalidated until Save calls the data
		/// validator.
		/// </summary>
		public int HomeBuyerID { get; set; }

		public string Type { get; set; }

		public string Description { get; set; }

		public int AreaID { get; set; }

		public int CategoryID { get; set; }

		public Date DateEntered { get; set; }

		public Date DateDue { get; set; }

		public Date DateCompleted { get; set; }

		public string Estimator { get; set; }

		public bool DisclaimerRequired { get; set; }

		public bool Completed { get; set; }

		public bool Accepted { get; set; }

		public string Note { get; set; }

		public bool AddOn { get; set; }

		public Time TimeEntered { get; set; }

		public Time TimeDue { get; set; }

		public Time TimeCompleted { get; set; }

		public string Elevation { get; set; }

		public string JobNumber { get; set; }

		public string Area { get; set; }

		public string Category { get; set; }

		public bool ScenarioNum { get; set; }

		// InsertedBy
		//		Value saved when first inserted into database
		//		Stored as string (login ID for logged in user)
		//		Cannot use ValidBy, though, because logged in user may not have valid login if using service
		//		Therefore, read only property
		public string InsertedBy { get; internal set; }

		// InsertedDateTime
		//		Value saved when first inserted into database
		//		Stored as DateTime
		//		Nullable
		//		Read only property
		public DateTime? InsertedDateTime { get; internal set; }

		// LastChanedBy
		//		Value saved whenever record is updated
		//		Stored as string (login ID for logged in user)
		//		Cannot use ValidBy, though, because logged in user may not have valid login if using service
		//		Therefore, read only property
		public string LastChangedBy { get; internal set; }

		// LastChangedDateTime
		//		Value saved whenever record is updated
		//		Stored as DateTime
		//		Nullable
		//		Read only property
		public DateTime? LastChangedDateTime { get; internal set; }

		// ExistsInDatabase
		//		If the primary(ies) key is populated, we assume the object
		//		is to be updated on the save() call and that it exists in the database and it should 
		//		be checked on calls to refresh() and delete().  If the primary key(s) are
		//		not filled in, then we assume it is an insert on the save() call and
		//		should not be checked during refresh() or delete().
		public override bool ExistsInDatabase
		{
			get
			{
				// The key alone decides insert versus update. Any non-zero RequestID, including a
				// negative one, counts as an existing row.
				return RequestID != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				// Gives "0" for a request that has not been inserted.
				return RequestID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Returns an OperationResponseList holding the validation results and the SQL outcome.
		/// Only a thrown exception is logged; errors are otherwise reported in the list, and the
		/// method does not throw. PreSave runs before validation on both paths. PostSave runs only
		/// when validation produced no error, even if the SQL then failed.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;

			IDataValidator dataValidator = null;

			try
			{
				// One command object serves the whole save. Parameters are added to it as columns
				// are found to be changed.
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						// ------------------------
						//  UPDATE
						// ------------------------
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);

						// With skipValidation true, the validator is never created and only errors
						// recorded by PreSave can stop the save.
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!operationResponseList.IsError)
						{
							// first decides whether a comma goes before the next assignment.
							// changes records whether any SET clause was added at all.
							bool first = true;
							bool changes = false;
							sqlCommand.CommandText = "UPDATE [dbo].[YRequest] SET ";

							// Each column is written only when its property differs from the
							// cached value. RequestID and the four audit columns are never part of
							// the SET list.
							if (HomeBuyerID != _homeBuyerID)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[HomeBuyerID]=@HomeBuyerID";
								SqlHelper.AddWithValue(sqlCommand, "@HomeBuyerID", HomeBuyerID);
								changes = true;
								first = false;
							}

							if (Type != _type)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Type]=@Type";
								// String values pass through EvalSqlString and are sent as VarChar
								// with the column's size constant.
								SqlHelper.AddWithValue(sqlCommand, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
								changes = true;
								first = false;
							}

							if (Description != _description)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(sqlCommand, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
								changes = true;
								first = false;
							}

							if (AreaID != _areaID)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[AreaID]=@AreaID";
								SqlHelper.AddWithValue(sqlCommand, "@AreaID", AreaID);
								changes = true;
								first = false;
							}

							if (CategoryID != _categoryID)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[CategoryID]=@CategoryID";
								SqlHelper.AddWithValue(sqlCommand, "@CategoryID", CategoryID);
								changes = true;
								first = false;
							}

							// Date, like the other non-Time columns, is compared with the type's
							// != operator. Time is compared by reference, as described at its
							// fields.
							if (DateEntered != _dateEntered)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[DateEntered]=@DateEntered";
								SqlHelper.AddWithValue(sqlCommand, "@DateEntered", DateEntered);
								changes = true;
								first = false;
							}

							if (DateDue != _dateDue)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[DateDue]=@DateDue";
								SqlHelper.AddWithValue(sqlCommand, "@DateDue", DateDue);
								changes = true;
								first = false;
							}

							if (DateCompleted != _dateCompleted)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[DateCompleted]=@DateCompleted";
								SqlHelper.AddWithValue(sqlCommand, "@DateCompleted", DateCompleted);
								changes = true;
								first = false;
							}

							if (Estimator != _estimator)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Estimator]=@Estimator";
								SqlHelper.AddWithValue(sqlCommand, "@Estimator", SqlDbType.VarChar, ESTIMATOR_SIZE, EvalSqlString(false, true, Estimator));
								changes = true;
								first = false;
							}

							if (DisclaimerRequired != _disclaimerRequired)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[DisclaimerRequired]=@DisclaimerRequired";
								SqlHelper.AddWithValue(sqlCommand, "@DisclaimerRequired", DisclaimerRequired);
								changes = true;
								first = false;
							}

							if (Completed != _completed)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(sqlCommand, "@Completed", Completed);
								changes = true;
								first = false;
							}

							if (Accepted != _accepted)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Accepted]=@Accepted";
								SqlHelper.AddWithValue(sqlCommand, "@Accepted", Accepted);
								changes = true;
								first = false;
							}

							if (Note != _note)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Note]=@Note";
								SqlHelper.AddWithValue(sqlCommand, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
								changes = true;
								first = false;
							}

							if (AddOn != _addOn)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[AddOn]=@AddOn";
								SqlHelper.AddWithValue(sqlCommand, "@AddOn", AddOn);
								changes = true;
								first = false;
							}

							if ((object)TimeEntered != (object)_timeEntered)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[TimeEntered]=@TimeEntered";
								SqlHelper.AddWithValue(sqlCommand, "@TimeEntered", TimeEntered);
								changes = true;
								first = false;
							}

							if ((object)TimeDue != (object)_timeDue)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[TimeDue]=@TimeDue";
								SqlHelper.AddWithValue(sqlCommand, "@TimeDue", TimeDue);
								changes = true;
								first = false;
							}

							if ((object)TimeCompleted != (object)_timeCompleted)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[TimeCompleted]=@TimeCompleted";
								SqlHelper.AddWithValue(sqlCommand, "@TimeCompleted", TimeCompleted);
								changes = true;
								first = false;
							}

							if (Elevation != _elevation)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Elevation]=@Elevation";
								SqlHelper.AddWithValue(sqlCommand, "@Elevation", SqlDbType.VarChar, ELEVATION_SIZE, EvalSqlString(false, true, Elevation));
								changes = true;
								first = false;
							}

							if (JobNumber != _jobNumber)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[JobNumber]=@JobNumber";
								SqlHelper.AddWithValue(sqlCommand, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
								changes = true;
								first = false;
							}

							if (Area != _area)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Area]=@Area";
								SqlHelper.AddWithValue(sqlCommand, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
								changes = true;
								first = false;
							}

							if (Category != _category)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[Category]=@Category";
								SqlHelper.AddWithValue(sqlCommand, "@Category", SqlDbType.VarChar, CATEGORY_SIZE, EvalSqlString(false, true, Category));
								changes = true;
								first = false;
							}

							if (ScenarioNum != _scenarioNum)
							{
								sqlCommand.CommandText += (first ? "" : ",") + "[ScenarioNum]=@ScenarioNum";
								SqlHelper.AddWithValue(sqlCommand, "@ScenarioNum", ScenarioNum);
								changes = true;
								first = false;
							}

							// With no changed column, no SQL runs and Refresh is skipped, but
							// PostSave still runs below. Example: if only Note and AddOn changed,
							// the text becomes UPDATE [dbo].[YRequest] SET
							// [Note]=@Note,[AddOn]=@AddOn WHERE [RequestID]=@RequestID AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							if (changes)
							{
								// The trailing space matters because the AND clause is appended
								// straight after it.
								sqlCommand.CommandText += " WHERE [RequestID]=@RequestID ";
								SqlHelper.AddWithValue(sqlCommand, "@RequestID", RequestID);

								// The update only matches when the row's LastChangedDateTime still
								// equals the value this object holds. If another writer has
								// changed the row since it was loaded, the WHERE clause matches no
								// row. A null value must be matched with IS NULL because = NULL is
								// never true in SQL.
								if (!LastChangedDateTime.HasValue)
								{
									sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
								}
								else
								{
									sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
									SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
								}

								// The outcome, including failure, goes into the response list
								// under the key "Save".
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								operationResponseList.AddResult("Save", sqlResponse);

								// Refresh's return value is not checked. If the reload fails, the
								// cached fields still hold the pre-save values, and those columns
								// stay marked as pending changes.
								if (!sqlResponse.IsError)
								{
									// We need to refresh to get the values in LastChangedDateTime, InsertedBy, and other columns that trigger or stored procedures
									// may have modified.
									Refresh();
								}
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						// ------------------------
						//  INSERT
						// ------------------------
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);

						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!operationResponseList.IsError)
						{
							// Every data column is inserted, whether or not it changed. The key
							// and the audit columns are left out, so the database supplies them.
							sqlCommand.CommandText = "INSERT INTO [dbo].[YRequest] ([HomeBuyerID],[Type],[Description],[AreaID],[CategoryID],[DateEntered],[DateDue],[DateCompleted],[Estimator],[DisclaimerRequired],[Completed],[Accepted],[Note],[AddOn],[TimeEntered],[TimeDue],[TimeCompleted],[Elevation],[JobNumber],[Area],[Category],[ScenarioNum]) VALUES (@HomeBuyerID,@Type,@Description,@AreaID,@CategoryID,@DateEntered,@DateDue,@DateCompleted,@Estimator,@DisclaimerRequired,@Completed,@Accepted,@Note,@AddOn,@TimeEntered,@TimeDue,@TimeCompleted,@Elevation,@JobNumber,@Area,@Category,@ScenarioNum)";
							SqlHelper.AddWithValue(sqlCommand, "@HomeBuyerID", HomeBuyerID);
							SqlHelper.AddWithValue(sqlCommand, "@Type", SqlDbType.VarChar, TYPE_SIZE, EvalSqlString(false, true, Type));
							SqlHelper.AddWithValue(sqlCommand, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
							SqlHelper.AddWithValue(sqlCommand, "@AreaID", AreaID);
							SqlHelper.AddWithValue(sqlCommand, "@CategoryID", CategoryID);
							SqlHelper.AddWithValue(sqlCommand, "@DateEntered", DateEntered);
							SqlHelper.AddWithValue(sqlCommand, "@DateDue", DateDue);
							SqlHelper.AddWithValue(sqlCommand, "@DateCompleted", DateCompleted);
							SqlHelper.AddWithValue(sqlCommand, "@Estimator", SqlDbType.VarChar, ESTIMATOR_SIZE, EvalSqlString(false, true, Estimator));
							SqlHelper.AddWithValue(sqlCommand, "@DisclaimerRequired", DisclaimerRequired);
							SqlHelper.AddWithValue(sqlCommand, "@Completed", Completed);
							SqlHelper.AddWithValue(sqlCommand, "@Accepted", Accepted);
							SqlHelper.AddWithValue(sqlCommand, "@Note", SqlDbType.VarChar, NOTE_SIZE, EvalSqlString(false, true, Note));
							SqlHelper.AddWithValue(sqlCommand, "@AddOn", AddOn);
							SqlHelper.AddWithValue(sqlCommand, "@TimeEntered", TimeEntered);
							SqlHelper.AddWithValue(sqlCommand, "@TimeDue", TimeDue);
							SqlHelper.AddWithValue(sqlCommand, "@TimeCompleted", TimeCompleted);
							SqlHelper.AddWithValue(sqlCommand, "@Elevation", SqlDbType.VarChar, ELEVATION_SIZE, EvalSqlString(false, true, Elevation));
							SqlHelper.AddWithValue(sqlCommand, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
							SqlHelper.AddWithValue(sqlCommand, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
							SqlHelper.AddWithValue(sqlCommand, "@Category", SqlDbType.VarChar, CATEGORY_SIZE, EvalSqlString(false, true, Category));
							SqlHelper.AddWithValue(sqlCommand, "@ScenarioNum", ScenarioNum);

							// The returned SqlResponse carries the new identity value, which is
							// applied below only on success.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							operationResponseList.AddResult("Save", sqlResponse);

							// Setting RequestID before Refresh is required: Refresh selects by
							// RequestID, and ExistsInDatabase turns true only once it is non-zero.
							if (!sqlResponse.IsError)
							{
								// We need to set the primary keys from the insert if they are identity columns
								RequestID = sqlResponse.Identity;

								// We need to refresh to get the values in LastChangedDateTime, InsertedBy, and other columns that trigger or stored procedures
								// may have modified.
								Refresh();
							}

							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// The list is null only if the exception came before either branch created it, for
				// example while getting the command. One is then built so the exception can still
				// be returned.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", exception);
			}

			return operationResponseList;
		}

		// Refresh
		// 		Populate this object with values from database.  We must have a valid
		//		primary key(s) or this method will fail and return false.  Returns true if
		//		successful.
		// Precondition:  object has a valid primary key
		public override bool Refresh()
		{
			// Returns false both when no row has this RequestID and when an exception is logged.
			// In those cases the object keeps its current values.
			bool success = false;

			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					// Its WITH(NOLOCK) hint lets SQL Server return uncommitted data.
					sqlCommand.CommandText = BASE_QUERY + "WHERE [RequestID]=@RequestID";
					SqlHelper.AddWithValue(sqlCommand, "@RequestID", RequestID);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							// Overwrites both properties and cached fields, so any unsaved edits
							// are lost and the object then has no pending changes.
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				success = false;
			}

			return success;
		}

		// Static get (SELECT)
		public static YRequest Get(int RequestID)
		{
			// Returns null both when the id has no row and when the query throws, so callers
			// cannot tell these cases apart.
			YRequest yrequest = null;

			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [RequestID]=@RequestID";
					// Uses the same query as Refresh but builds a new object through the SQL
					// constructor, instead of reloading an existing one.
					SqlHelper.AddWithValue(sqlCommand, "@RequestID", RequestID);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							yrequest = new YRequest(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				yrequest = null;
			}

			return yrequest;
		}

		// Static get (SELECT)
		public static List<YRequest> Get(List<int> RequestID)
		{
			// Result order follows whatever the database returns, not the order of the ids passed
			// in.
			List<YRequest> list = new List<YRequest>();

			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause appends the RequestID condition to the trailing
					// WHERE and adds the parameters named from "@Param".
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[RequestID]", RequestID, false, false);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new YRequest(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// Any failure yields an empty list, even if some rows were already read before the
				// exception.
				list = new List<YRequest>();
			}

			return list;
		}

		/// <summary>
		/// Restores every property, including RequestID and the audit values, to the last loaded or
		/// saved state. This drops all edits made since then.
		/// </summary>
		public void ResetFromCached()
		{
			RequestID = _requestID;
			HomeBuyerID = _homeBuyerID;
			Type = _type;
			Description = _description;
			AreaID = _areaID;
			CategoryID = _categoryID;
			DateEntered = _dateEntered;
			DateDue = _dateDue;
			DateCompleted = _dateCompleted;
			Estimator = _estimator;
			DisclaimerRequired = _disclaimerRequired;
			Completed = _completed;
			Accepted = _accepted;
			Note = _note;
			AddOn = _addOn;
			TimeEntered = _timeEntered;
			TimeDue = _timeDue;
			TimeCompleted = _timeCompleted;
			Elevation = _elevation;
			JobNumber = _jobNumber;
			Area = _area;
			Category = _category;
			ScenarioNum = _scenarioNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		// Delete (DELETE)
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The list is created before the try, so the catch below can always record the
			// exception in it.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					// DELETE
					if (!skipValidation)
					{
						// A validation error stops the DELETE; with skipValidation true the
						// statement always runs.
						dataValidator = GetDataValidator();
						operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!operationResponseList.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[YRequest] WHERE [RequestID]=@RequestID";
						SqlHelper.AddWithValue(sqlCommand, "@RequestID", RequestID);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						operationResponseList.AddResult("Delete", sqlResponse);

						// PostDelete runs whether or not the DELETE succeeded, so it must check
						// the response itself.
						PostDelete(operationResponseList);

						// Only the key and audit fields are cleared. The other columns keep their
						// values in both copies, so a later Save inserts them as a new row.
						if (!sqlResponse.IsError)
						{
							// Mark as does not exist so that if they click save, it will insert attempt correctly.
							RequestID = _requestID = 0;

							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				operationResponseList.AddResult("Delete", exception);
			}

			return operationResponseList;
		}

		public override string ToString()
		{
			// Returns a fixed type name and includes no key or field values.
			return "YRequest";
		}

		public override bool Equals(object obj)
		{
			// Equality depends only on RequestID. Two different unsaved requests both have 0, so
			// they compare equal, and an object equals any loaded copy of the same row even when
			// the field values differ.
			if (obj != null && obj is YRequest && ((YRequest)obj).RequestID == RequestID)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Kept consistent with Equals. Because RequestID changes on insert and delete, an
			// object stored in a hash set or dictionary key before such a change will not be found
			// afterwards.
			return RequestID.GetHashCode();
		}
	}
}
