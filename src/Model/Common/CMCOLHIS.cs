using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This is an object representation of a record in the CMCOLHIS table.
	/// </summary>
	public class CMCOLHIS : AbstractModel
	{
		///<summary>
		///Represents a record stored in the database which pertains to this model object.
		///</summary>
		public static readonly string TABLE = "CMCOLHIS";
		/// <summary>
		/// Real column name in database for PDF
		/// </summary>
		public static readonly string CN_PDF = "PDF";
		/// <summary>
		/// Real column name in database for HistoryID
		/// </summary>
		public static readonly string CN_HistoryID = "HistoryID";
		/// <summary>
		/// Real column name in database for DateCreated
		/// </summary>
		public static readonly string CN_DateCreated = "DateCreated";
		/// <summary>
		/// Real column name in database for CreatedBy
		/// </summary>
		public static readonly string CN_CreatedBy = "CreatedBy";
		/// <summary>
		/// Real column name in database for CollectionID
		/// </summary>
		public static readonly string CN_CollectionID = "CollectionID";
		/// <summary>
		/// Real column name in database for Type
		/// </summary>
		public static readonly string CN_Type = "Type";
		/// <summary>
		/// Real column name in database for Number
		/// </summary>
		public static readonly string CN_Number = "Number";
		/// <summary>
		/// Real column name in database for Date
		/// </summary>
		public static readonly string CN_Date = "Date";
		/// <summary>
		/// Real column name in database for Description
		/// </summary>
		public static readonly string CN_Description = "Description";
		/// <summary>
		/// Real column name in database for Details
		/// </summary>
		public static readonly string CN_Details = "Details";
		/// <summary>
		/// Real column name in database for ColRemID
		/// </summary>
		public static readonly string CN_ColRemID = "ColRemID";
		/// <summary>
		/// Real column name in database for DateEdited
		/// </summary>
		public static readonly string CN_DateEdited = "DateEdited";
		/// <summary>
		/// Real column name in database for EditedBy
		/// </summary>
		public static readonly string CN_EditedBy = "EditedBy";
		/// <summary>
		/// Real column name in database for DateSent
		/// </summary>
		public static readonly string CN_DateSent = "DateSent";
		/// <summary>
		/// Real column name in database for SentBy
		/// </summary>
		public static readonly string CN_SentBy = "SentBy";
		/// <summary>
		/// Real column name in database for TimeEdited
		/// </summary>
		public static readonly string CN_TimeEdited = "TimeEdited";
		/// <summary>
		/// Real column name in database for Format
		/// </summary>
		public static readonly string CN_Format = "Format";
		/// <summary>
		/// Real column name in database for RelatedTable
		/// </summary>
		public static readonly string CN_RelatedTable = "RelatedTable";
		/// <summary>
		/// Real column name in database for InsertedBy
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Real column name in database for InsertedDateTime
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Real column name in database for LastChangedBy
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Real column name in database for LastChangedDateTime
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		///<summary>
		///Logger for this class and model
		///</summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMCOLHIS).FullName);

		private string _pDF; // note PDF MAY be null
		private int _historyID;
		private Date _dateCreated;
		private string _createdBy;
		private int _collectionID;
		private string _type;
		private int _number;
		private Date _date;
		private string _description;
		private string _details;
		private int _colRemID;
		private Date _dateEdited;
		private string _editedBy;
		private Date _dateSent;
		private string _sentBy;
		private Time _timeEdited; // note TimeEdited MAY be null
		private bool _format;
		private byte _relatedTable;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		///<summary>
		///Create a new model object according to default values in the database.
		///</summary>
		public CMCOLHIS()
		{
			// Each value goes to both the cached field and the property, so a new object starts
			// with nothing marked as changed against its cache.
			_pDF = PDF = null;
			_historyID = HistoryID = 0;
			_dateCreated = DateCreated = null;
			_createdBy = CreatedBy = "";
			_collectionID = CollectionID = 0;
			_type = Type = "";
			_number = Number = 0;
			_date = Date = null;
			_description = Description = "";
			_details = Details = "";
			_colRemID = ColRemID = 0;
			_dateEdited = DateEdited = null;
			_editedBy = EditedBy = "";
			_dateSent = DateSent = null;
			_sentBy = SentBy = "";
			_timeEdited = TimeEdited = null; // note TimeEdited MAY be null
			_format = Format = false;
			_relatedTable = RelatedTable = 0;
			_insertedBy = InsertedBy = "";
			_insertedDateTime = InsertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			_lastChangedDateTime = LastChangedDateTime = null;
			AddOnInit(true);
		}

		///<summary>
		///Create a new model object by copying an existing one.
		///</summary>
		public CMCOLHIS(CMCOLHIS cmcolhis, bool clearPrimaryKey = true) : this()
		{
			if (cmcolhis != null)
			{
				PDF = _pDF = cmcolhis.PDF;
				if (!clearPrimaryKey)
				{
					HistoryID = _historyID = cmcolhis.HistoryID;
				}
				DateCreated = _dateCreated = cmcolhis.DateCreated;
				CreatedBy = _createdBy = cmcolhis.CreatedBy;
				CollectionID = _collectionID = cmcolhis.CollectionID;
				Type = _type = cmcolhis.Type;
				Number = _number = cmcolhis.Number;
				Date = _date = cmcolhis.Date;
				Description = _description = cmcolhis.Description;
				Details = _details = cmcolhis.Details;
				ColRemID = _colRemID = cmcolhis.ColRemID;
				DateEdited = _dateEdited = cmcolhis.DateEdited;
				EditedBy = _editedBy = cmcolhis.EditedBy;
				DateSent = _dateSent = cmcolhis.DateSent;
				SentBy = _sentBy = cmcolhis.SentBy;
				TimeEdited = _timeEdited = cmcolhis.TimeEdited; // note TimeEdited MAY be null
				Format = _format = cmcolhis.Format;
				RelatedTable = _relatedTable = cmcolhis.RelatedTable;
				InsertedBy = _insertedBy = cmcolhis.InsertedBy;
				InsertedDateTime = _insertedDateTime = cmcolhis.InsertedDateTime;
				LastChangedBy = _lastChangedBy = cmcolhis.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = cmcolhis.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		///<summary>
		///Create a new model object given the SqlDataReader from a database query.
		///</summary>
		internal CMCOLHIS(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Column ordinals must follow the order of BASE_QUERY exactly; reordering either one
		/// shifts every read. Both the property and its cached field are set so that right after a
		/// load no column counts as changed.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			/*If you get an error on this line it is because the base query doesn't align with this constructor */
			PDF = _pDF = SqlHelper.GetNullableString(rs, 0); // note PDF MAY be null
			HistoryID = _historyID = rs.GetInt32(1);
			DateCreated = _dateCreated = Types.Date.DateFromString(rs.GetString(2));
			CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			CollectionID = _collectionID = rs.GetInt32(4);
			Type = _type = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Number = _number = rs.GetInt32(6);
			Date = _date = Types.Date.DateFromString(rs.GetString(7));
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			Details = _details = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			ColRemID = _colRemID = rs.GetInt32(10);
			DateEdited = _dateEdited = Types.Date.DateFromString(rs.GetString(11));
			EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			DateSent = _dateSent = Types.Date.DateFromString(rs.GetString(13));
			SentBy = _sentBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			// TimeEdited may come back null, so code that reads it must allow for no time.
			TimeEdited = _timeEdited = Types.Time.TimeOrNullFromDatabase(rs.GetString(15), false); // note TimeEdited MAY be null
			// The Format column is read as a byte and turned into a bool, with false as the
			// fallback value.
			Format = _format = Utilities.ConvertType<bool>(rs.GetByte(16), false);
			RelatedTable = _relatedTable = rs.GetByte(17);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 19);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 21);
		}

		///<summary>
		///Merge in the details from an existing model object, sans the primary key.
		///</summary>
		public void Merge(CMCOLHIS cmcolhis)
		{
			if (cmcolhis != null)
			{
				PDF = cmcolhis.PDF;
				DateCreated = cmcolhis.DateCreated;
				CreatedBy = cmcolhis.CreatedBy;
				CollectionID = cmcolhis.CollectionID;
				Type = cmcolhis.Type;
				Number = cmcolhis.Number;
				Date = cmcolhis.Date;
				Description = cmcolhis.Description;
				Details = cmcolhis.Details;
				ColRemID = cmcolhis.ColRemID;
				DateEdited = cmcolhis.DateEdited;
				EditedBy = cmcolhis.EditedBy;
				DateSent = cmcolhis.DateSent;
				SentBy = cmcolhis.SentBy;
				TimeEdited = cmcolhis.TimeEdited;
				Format = cmcolhis.Format;
				RelatedTable = cmcolhis.RelatedTable;
				InsertedBy = cmcolhis.InsertedBy;
				InsertedDateTime = cmcolhis.InsertedDateTime;
				LastChangedBy = cmcolhis.LastChangedBy;
				LastChangedDateTime = cmcolhis.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#region Field Properties

		///<summary>
		/// PDF
		///</summary>
		public string PDF { get; set; }

		///<summary>
		/// HistoryID
		///</summary>
		public int HistoryID { get; internal set; }

		///<summary>
		/// DateCreated
		///</summary>
		public Date DateCreated { get; set; }

		///<summary>
		/// CreatedBy
		///</summary>
		public string CreatedBy { get; set; }

		///<summary>
		/// CollectionID
		///</summary>
		public int CollectionID { get; set; }

		///<summary>
		/// Type
		///</summary>
		public string Type { get; set; }

		///<summary>
		/// Number
		///</summary>
		public int Number { get; set; }

		///<summary>
		/// Date
		///</summary>
		public Date Date { get; set; }

		///<summary>
		/// Description
		///</summary>
		public string Description { get; set; }

		///<summary>
		/// Details
		///</summary>
		public string Details { get; set; }

		///<summary>
		/// ColRemID
		///</summary>
		public int ColRemID { get; set; }

		///<summary>
		/// DateEdited
		///</summary>
		public Date DateEdited { get; set; }

		///<summary>
		/// EditedBy
		///</summary>
		public string EditedBy { get; set; }

		///<summary>
		/// DateSent
		///</summary>
		public Date DateSent { get; set; }

		///<summary>
		/// SentBy
		///</summary>
		public string SentBy { get; set; }

		///<summary>
		/// TimeEdited
		///</summary>
		public Time TimeEdited { get; set; }

		///<summary>
		/// Format
		///</summary>
		public bool Format { get; set; }

		///<summary>
		/// RelatedTable
		///</summary>
		public byte RelatedTable { get; set; }

		///<summary>
		/// InsertedBy
		///</summary>
		public string InsertedBy { get; internal set; }

		///<summary>
		/// InsertedDateTime
		///</summary>
		public DateTime? InsertedDateTime { get; internal set; }

		///<summary>
		/// LastChangedBy
		///</summary>
		public string LastChangedBy { get; internal set; }

		///<summary>
		/// LastChangedDateTime
		///</summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region Public methods

		///<summary>
		///Determine if this model object already exists in the database based soley upon its primary key(s).
		///</summary>
		public override bool ExistsInDatabase
		{
			// A HistoryID of 0 is the marker for a record that has never been saved; the database
			// is expected never to hand out 0 as an identity.
			get
			{
				return HistoryID != 0;
			}
		}

		///<summary>
		///Determine if a new record associated with this model will be inserted into the database.
		///If IsInsert is false then it will be an update.
		///</summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		///<summary>
		///Returns a friendly identity that will run well in most locations.
		///</summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return HistoryID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		///<summary>
		///Saves the model based on whether or not it exists in the database 
		///according to its primary key.  If it finds a model that matches it, it will perform an UPDATE.
		///Otherwise it will perform an INSERT.  If the model needs to be inserted and the auto increment 
		///field is populated it will retrieve the newly created primary key and place it in the 
		///correct area of the model object.
		///</summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator validator = null;
			try
			{
				using (var command = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!orl.IsError)
						{
							bool first = true;
							bool useUpdate = false;
							command.CommandText = "UPDATE [dbo].[CMCOLHIS] SET ";
							// Each column is written only when its property differs from the
							// cached value from the last load, so untouched columns are never
							// overwritten by this save.
							if (PDF != _pDF)
							{
								command.CommandText += (first ? "" : ",") + "[PDF]=@PDF";
								SqlHelper.AddWithValue(command, "@PDF", SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(true, true, PDF));
								useUpdate = true;
								first = false;
							}
							// Date and Time values are compared with != on their reference type;
							// unless those types overload the operator, a distinct but equal
							// instance still counts as a change and is written.
							if (DateCreated != _dateCreated)
							{
								command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(command, "@DateCreated", DateCreated);
								useUpdate = true;
								first = false;
							}
							if (CreatedBy != _createdBy)
							{
								command.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
								SqlHelper.AddWithValue(command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
								useUpdate = true;
								first = false;
							}
							if (CollectionID != _collectionID)
							{
								command.CommandText += (first ? "" : ",") + "[CollectionID]=@CollectionID";
								SqlHelper.AddWithValue(command, "@CollectionID", CollectionID);
								useUpdate = true;
								first = false;
							}
							if (Type != _type)
							{
								command.CommandText += (first ? "" : ",") + "[Type]=@Type";
								SqlHelper.AddWithValue(command, "@Type", SqlDbType.VarChar, TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Type));
								useUpdate = true;
								first = false;
							}
							if (Number != _number)
							{
								command.CommandText += (first ? "" : ",") + "[Number]=@Number";
								SqlHelper.AddWithValue(command, "@Number", Number);
								useUpdate = true;
								first = false;
							}
							if (Date != _date)
							{
								command.CommandText += (first ? "" : ",") + "[Date]=@Date";
								SqlHelper.AddWithValue(command, "@Date", Date);
								useUpdate = true;
								first = false;
							}
							if (Description != _description)
							{
								command.CommandText += (first ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(command, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
								useUpdate = true;
								first = false;
							}
							if (Details != _details)
							{
								command.CommandText += (first ? "" : ",") + "[Details]=@Details";
								SqlHelper.AddWithValue(command, "@Details", SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Details));
								useUpdate = true;
								first = false;
							}
							if (ColRemID != _colRemID)
							{
								command.CommandText += (first ? "" : ",") + "[ColRemID]=@ColRemID";
								SqlHelper.AddWithValue(command, "@ColRemID", ColRemID);
								useUpdate = true;
								first = false;
							}
							if (DateEdited != _dateEdited)
							{
								command.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(command, "@DateEdited", DateEdited);
								useUpdate = true;
								first = false;
							}
							if (EditedBy != _editedBy)
							{
								command.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
								useUpdate = true;
								first = false;
							}
							if (DateSent != _dateSent)
							{
								command.CommandText += (first ? "" : ",") + "[DateSent]=@DateSent";
								SqlHelper.AddWithValue(command, "@DateSent", DateSent);
								useUpdate = true;
								first = false;
							}
							if (SentBy != _sentBy)
							{
								command.CommandText += (first ? "" : ",") + "[SentBy]=@SentBy";
								SqlHelper.AddWithValue(command, "@SentBy", SqlDbType.VarChar, SENTBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SentBy));
								useUpdate = true;
								first = false;
							}
							if (TimeEdited != _timeEdited)
							{
								command.CommandText += (first ? "" : ",") + "[TimeEdited]=@TimeEdited";
								SqlHelper.AddWithValue(command, "@TimeEdited", TimeEdited);
								useUpdate = true;
								first = false;
							}
							if (Format != _format)
							{
								command.CommandText += (first ? "" : ",") + "[Format]=@Format";
								SqlHelper.AddWithValue(command, "@Format", Format);
								useUpdate = true;
								first = false;
							}
							if (RelatedTable != _relatedTable)
							{
								command.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable";
								SqlHelper.AddWithValue(command, "@RelatedTable", RelatedTable);
								useUpdate = true;
								first = false;
							}
							// The WHERE clause always pins both the key and the
							// LastChangedDateTime read at load time, so a row changed by someone
							// else since then matches nothing and the update reports failure
							// instead of overwriting their edit. A null timestamp must use IS
							// NULL, because "= NULL" never matches in SQL.
							command.CommandText += " WHERE [HistoryID]=@HistoryID ";
							SqlHelper.AddWithValue(command, "@HistoryID", HistoryID);
							if (LastChangedDateTime == null)
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							// When no tracked column differs from its cached value the statement
							// ends as "SET  WHERE ..." and is not valid SQL, so it is only run
							// when at least one column was appended.
							if (useUpdate)
							{
								// The 1 is the expected affected-row count; zero rows here means
								// the row was deleted or changed by someone else since it was
								// read.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								orl.AddResult("Save", sr);
								if (!sr.IsError)
								{
									// Refresh reloads the row so the cached fields and the
									// database-maintained LastChangedBy and LastChangedDateTime
									// match the new state; without it the next Save would compare
									// against stale values and fail the concurrency check.
									Refresh();
								}
							}
							PostSave(orl, skipValidation);
						}
					}
					else
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							orl.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError)
						{
							// HistoryID and the Inserted and LastChanged columns are left out, so
							// the database must supply them; they are read back by the Refresh
							// that follows.
							command.CommandText = "INSERT INTO [dbo].[CMCOLHIS] ([PDF],[DateCreated],[CreatedBy],[CollectionID],[Type],[Number],[Date],[Description],[Details],[ColRemID],[DateEdited],[EditedBy],[DateSent],[SentBy],[TimeEdited],[Format],[RelatedTable]) VALUES (@PDF,@DateCreated,@CreatedBy,@CollectionID,@Type,@Number,@Date,@Description,@Details,@ColRemID,@DateEdited,@EditedBy,@DateSent,@SentBy,@TimeEdited,@Format,@RelatedTable)";
							SqlHelper.AddWithValue(command, "@PDF", SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(true, true, PDF));
							SqlHelper.AddWithValue(command, "@DateCreated", DateCreated);
							SqlHelper.AddWithValue(command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, CreatedBy));
							SqlHelper.AddWithValue(command, "@CollectionID", CollectionID);
							SqlHelper.AddWithValue(command, "@Type", SqlDbType.VarChar, TYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Type));
							SqlHelper.AddWithValue(command, "@Number", Number);
							SqlHelper.AddWithValue(command, "@Date", Date);
							SqlHelper.AddWithValue(command, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, Description));
							SqlHelper.AddWithValue(command, "@Details", SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Details));
							SqlHelper.AddWithValue(command, "@ColRemID", ColRemID);
							SqlHelper.AddWithValue(command, "@DateEdited", DateEdited);
							SqlHelper.AddWithValue(command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy));
							SqlHelper.AddWithValue(command, "@DateSent", DateSent);
							SqlHelper.AddWithValue(command, "@SentBy", SqlDbType.VarChar, SENTBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, SentBy));
							SqlHelper.AddWithValue(command, "@TimeEdited", TimeEdited);
							SqlHelper.AddWithValue(command, "@Format", Format);
							SqlHelper.AddWithValue(command, "@RelatedTable", RelatedTable);

							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							orl.AddResult("Save", sr);
							if (!sr.IsError)
							{
								// The new identity must be set before Refresh, since Refresh looks
								// the row up by HistoryID; with it still 0 nothing would be found
								// and the cache would stay empty.
								HistoryID = sr.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// orl is still null if the exception happens before either branch creates it, for
				// example when the command cannot be obtained, so one is created here.
				if (orl == null)
				{
					orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				orl.AddResult("Save", ex);
			}
			return orl;
		}

		///<summary>
		///Refresh this object based on its current primary key in the database.
		///</summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				using (var command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [HistoryID]=@HistoryID";
					SqlHelper.AddWithValue(command, "@HistoryID", HistoryID);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				refreshed = false;
			}
			return refreshed;
		}

		///<summary>
		/// Gets a CMCOLHIS based on its primary key(s), or null if none is found.
		///</summary>		
		public static CMCOLHIS Get(int HistoryID)
		{
			CMCOLHIS cmcolhis = null;
			try
			{
				using (var command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [HistoryID]=@HistoryID";
					SqlHelper.AddWithValue(command, "@HistoryID", HistoryID);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							cmcolhis = new CMCOLHIS(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Errors are logged and turned into null, so a caller cannot tell a failed query
				// from a missing row.
				LOG.Error(e);
				cmcolhis = null;
			}
			return cmcolhis;
		}

		///<summary>
		/// Gets CMCOLHIS based on multiple IDs.
		/// <param name="HistoryID">HistoryID must match one of these.</param>
		///</summary>		
		public static List<CMCOLHIS> Get(List<int> HistoryID)
		{
			List<CMCOLHIS> cmcolhisList = new List<CMCOLHIS>();
			try
			{
				using (var command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE ";
					// An empty id list leaves only "WHERE " with nothing after it, unless the
					// helper handles that case; any resulting SQL error is logged and an empty
					// list is returned.
					SqlHelper.AddSqlInClause(command, "@Param", "[HistoryID]", HistoryID, false, false);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							cmcolhisList.Add(new CMCOLHIS(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				cmcolhisList = new List<CMCOLHIS>();
			}
			return cmcolhisList;
		}

		///<summary>
		/// Takes any un-updated values and resets them to their previous values.
		///</summary>
		public void ResetFromCached()
		{
			PDF = _pDF;
			HistoryID = _historyID;
			DateCreated = _dateCreated;
			CreatedBy = _createdBy;
			CollectionID = _collectionID;
			Type = _type;
			Number = _number;
			Date = _date;
			Description = _description;
			Details = _details;
			ColRemID = _colRemID;
			DateEdited = _dateEdited;
			EditedBy = _editedBy;
			DateSent = _dateSent;
			SentBy = _sentBy;
			TimeEdited = _timeEdited;
			Format = _format;
			RelatedTable = _relatedTable;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		///<summary>
		/// Deletes this CMCOLHIS from the database.
		///</summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (var command = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						orl.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError)
					{
						command.CommandText = "DELETE FROM [dbo].[CMCOLHIS] WHERE [HistoryID]=@HistoryID";
						SqlHelper.AddWithValue(command, "@HistoryID", HistoryID);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						orl.AddResult("Delete", sr);
						PostDelete(orl);
						if (!sr.IsError)
						{
							// After a delete the key is cleared, so a later Save inserts this
							// object again as a new row; the columns the database maintains are
							// cleared as well, since they belonged to the deleted row.
							HistoryID = _historyID = 0;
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
				orl.AddResult("Delete", ex);
			}
			return orl;
		}

		///<summary>
		/// Returns CMCOLHIS
		///</summary>
		public override string ToString()
		{
			return "CMCOLHIS";
		}

		///<summary>
		/// Equals, true if the primary key matches.
		///</summary>
		public override bool Equals(object obj)
		{
			// Two unsaved objects both have HistoryID 0 and so compare equal, and they share the
			// same hash code too.
			return (obj != null && obj is CMCOLHIS && ((CMCOLHIS)obj).HistoryID == HistoryID);
		}

		///<summary>
		/// GetHashCode, returns a value based on the primary key.
		///</summary>
		public override int GetHashCode()
		{
			return HistoryID.GetHashCode();
		}

		/// <summary>
		/// Runs before validation on both insert and update, so the validator already sees the
		/// current user and date. On insert the creator fields copy the editor fields, so a new
		/// record always starts with CreatedBy equal to EditedBy and DateCreated equal to
		/// DateEdited.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			EditedBy = DbLogon.Username;
			DateEdited = Types.Date.Now;
			if (!ExistsInDatabase)
			{
				CreatedBy = EditedBy;
				DateCreated = DateEdited;
			}
		}
		#endregion // Public methods

		//Sizes of the columns.
		public static readonly int PDF_SIZE = -1;
		public static readonly int DATECREATED_SIZE = 8;
		public static readonly int CREATEDBY_SIZE = 100;
		public static readonly int TYPE_SIZE = 50;
		public static readonly int DATE_SIZE = 8;
		public static readonly int DESCRIPTION_SIZE = 100;
		public static readonly int DETAILS_SIZE = 500;
		public static readonly int DATEEDITED_SIZE = 8;
		public static readonly int EDITEDBY_SIZE = 100;
		public static readonly int DATESENT_SIZE = 8;
		public static readonly int SENTBY_SIZE = 100;
		public static readonly int TIMEEDITED_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		///<summary>
		/// This query starts the WHERE clause or GROUP By clause and must be concluded with one of those.
		///</summary>
		internal static String BASE_QUERY = "SELECT [CMCOLHIS].[PDF],[CMCOLHIS].[HistoryID],[CMCOLHIS].[DateCreated],[CMCOLHIS].[CreatedBy],[CMCOLHIS].[CollectionID],[CMCOLHIS].[Type],[CMCOLHIS].[Number],[CMCOLHIS].[Date],[CMCOLHIS].[Description],[CMCOLHIS].[Details],[CMCOLHIS].[ColRemID],[CMCOLHIS].[DateEdited],[CMCOLHIS].[EditedBy],[CMCOLHIS].[DateSent],[CMCOLHIS].[SentBy],[CMCOLHIS].[TimeEdited],[CMCOLHIS].[Format],[CMCOLHIS].[RelatedTable],[CMCOLHIS].[InsertedBy],[CMCOLHIS].[InsertedDateTime],[CMCOLHIS].[LastChangedBy],[CMCOLHIS].[LastChangedDateTime] FROM [dbo].[CMCOLHIS] WITH(NOLOCK) ";
	}
}
