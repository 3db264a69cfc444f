using System;

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

using NLog;


namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Data model object for the table <c>EmailTempTypes</c>.
	/// <para>This class extends from  <c>AbstractModel</c>.</para>
	/// <para><seealso cref="AbstractModel"/></para>
	/// </summary>
	public class EmailTempTypes : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EmailTempTypes).FullName);
	
		#region DB SPECIFIC CONSTANTS 
	
		/// <summary>
		/// table name for EmailTempTypes = <c>EmailTempTypes</c>.
		/// </summary>	
		public static readonly string TABLE = "EmailTempTypes";

		/// <summary>
		/// column name for TypeID = <c>TypeID</c>.
		/// </summary>
		public static readonly string CN_TypeID = "TypeID";
		/// <summary>
		/// column name for DateCreated = <c>DateCreated</c>.
		/// </summary>
		public static readonly string CN_DateCreated = "DateCreated";
		/// <summary>
		/// column name for CreatedBy = <c>CreatedBy</c>.
		/// </summary>
		public static readonly string CN_CreatedBy = "CreatedBy";
		/// <summary>
		/// column name for DateEdited = <c>DateEdited</c>.
		/// </summary>
		public static readonly string CN_DateEdited = "DateEdited";
		/// <summary>
		/// column name for EditedBy = <c>EditedBy</c>.
		/// </summary>
		public static readonly string CN_EditedBy = "EditedBy";
		/// <summary>
		/// column name for Status = <c>Status</c>.
		/// </summary>
		public static readonly string CN_Status = "Status";
		/// <summary>
		/// column name for TemplateType = <c>TemplateType</c>.
		/// </summary>
		public static readonly string CN_TemplateType = "TemplateType";
		/// <summary>
		/// column name for InsertedBy = <c>InsertedBy</c>.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// column name for InsertedDateTime = <c>InsertedDateTime</c>.
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// column name for LastChangedBy = <c>LastChangedBy</c>.
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// column name for LastChangedDateTime = <c>LastChangedDateTime</c>.
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// DateCreated sql data size = <c>8</c>.
		/// </summary>	
		public static readonly int DATECREATED_SIZE = 8;
		/// <summary>
		/// CreatedBy sql data size = <c>100</c>.
		/// </summary>	
		public static readonly int CREATEDBY_SIZE = 100;
		/// <summary>
		/// DateEdited sql data size = <c>8</c>.
		/// </summary>	
		public static readonly int DATEEDITED_SIZE = 8;
		/// <summary>
		/// EditedBy sql data size = <c>100</c>.
		/// </summary>	
		public static readonly int EDITEDBY_SIZE = 100;
		/// <summary>
		/// TemplateType sql data size = <c>30</c>.
		/// </summary>	
		public static readonly int TEMPLATETYPE_SIZE = 30;
		/// <summary>
		/// InsertedBy sql data size = <c>100</c>.
		/// </summary>	
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// LastChangedBy sql data size = <c>100</c>.
		/// </summary>	
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		#region DATA BASE QUERY
		/// <summary>
		/// Column order here is the contract for Init, which reads by ordinal 0 to 10. Adding,
		/// removing or reordering a column means changing every index in Init. NOLOCK lets reads
		/// see rows that other transactions have not committed yet.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EmailTempTypes].[TypeID],[EmailTempTypes].[DateCreated],[EmailTempTypes].[CreatedBy],[EmailTempTypes].[DateEdited],[EmailTempTypes].[EditedBy],[EmailTempTypes].[Status],[EmailTempTypes].[TemplateType],[EmailTempTypes].[InsertedBy],[EmailTempTypes].[InsertedDateTime],[EmailTempTypes].[LastChangedBy],[EmailTempTypes].[LastChangedDateTime] FROM [dbo].[EmailTempTypes] WITH(NOLOCK) ";
		#endregion

		#region DB COLUMN VARIABLES
		private int _typeID = 0; // set to default value
		private Date _dateCreated = null; // set to default value
		private string _createdBy = ""; // set to default value
		private Date _dateEdited = null; // set to default value
		private string _editedBy = ""; // set to default value
		private bool _status = false; // set to default value
		private string _templateType = ""; // set to default value
		private string _insertedBy = ""; // set to default value
		private DateTime? _insertedDateTime = null; // set to default value
		private string _lastChangedBy = ""; // set to default value
		private DateTime? _lastChangedDateTime = null; // set to default value
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Default constructor for the <c>EmailTempTypes</c> class.
		/// </summary>
		public EmailTempTypes() : 
				base()
		{
			// Property and cached field both start from the same defaults, so a new object shows
			// no changes against its own cache.
			TypeID = _typeID = 0; // set to default value

			DateCreated = _dateCreated = null; // set to default value
			CreatedBy = _createdBy = ""; // set to default value
			DateEdited = _dateEdited = null; // set to default value
			EditedBy = _editedBy = ""; // set to default value
			Status = _status = false; // set to default value
			TemplateType = _templateType = ""; // set to default value
			InsertedBy = _insertedBy = ""; // set to default value
			InsertedDateTime = _insertedDateTime = null; // set to default value
			LastChangedBy = _lastChangedBy = ""; // set to default value
			LastChangedDateTime = _lastChangedDateTime = null; // set to default value
			AddOnInit(true);
		}

		/// <summary>
		/// Default constructor for the <c>EmailTempTypes</c> class, for creating a new/unsaved model from an existing one.
		/// </summary>
		/// <param name="emailtemptypes">original model to copy from</param>
		/// <param name="clearPrimaryKey">[OPTIONAL, default: true] In order to create a new row with a model from an existing row, the Primary Key must be changed/cleared.</param>
		public EmailTempTypes(EmailTempTypes emailtemptypes, bool clearPrimaryKey = true) :
				this()
		{
			if (emailtemptypes != null)
			{
				// By default the key is not copied, so saving the copy inserts a new row instead
				// of updating the source row.
				if (!clearPrimaryKey)
					TypeID = _typeID = emailtemptypes.TypeID;
				DateCreated = _dateCreated = emailtemptypes.DateCreated;
				CreatedBy = _createdBy = emailtemptypes.CreatedBy;
				DateEdited = _dateEdited = emailtemptypes.DateEdited;
				EditedBy = _editedBy = emailtemptypes.EditedBy;
				Status = _status = emailtemptypes.Status;
				TemplateType = _templateType = emailtemptypes.TemplateType;
				InsertedBy = _insertedBy = emailtemptypes.InsertedBy;
				InsertedDateTime = _insertedDateTime = emailtemptypes.InsertedDateTime;
				LastChangedBy = _lastChangedBy = emailtemptypes.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = emailtemptypes.LastChangedDateTime;
				// AddOnInit runs only when a source was given. With null, the copy is left as the
				// parameterless constructor made it.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Simple constructor for the <c>EmailTempTypes</c> class with readers.
		/// </summary>
		/// <param name="rs"><c>SqlDataReader</c> object for parsing</param>
		internal EmailTempTypes(SqlDataReader rs) :
				this()
		{
			// The reader must already be positioned on a row, because Init reads columns directly.
			Init(rs);

			AddOnInit(false);
		}
		#endregion

		#region INIT METHODS
		//This is the main init to handle parsing the data in order.
		private void Init(SqlDataReader rs)
		{
			// Ordinals match the column order of BASE_QUERY. Each underscore field gets the same
			// value as its property, so the object starts with no pending changes.
			TypeID = _typeID = rs.GetInt32(0);
			DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
			CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
			EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// Status is a bit column and is read directly as a bool.
			Status = _status = rs.GetBoolean(5);
			TemplateType = _templateType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			// These two audit timestamps go through the nullable helper. LastChangedDateTime feeds
			// the optimistic-lock check in Save, so a null here must stay null and not become a
			// default date.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}
	
		/// <summary>
		/// Merges another object's member variables into this object. This will only happen
		/// if that other object is already populated
		/// </summary>
		/// <param name="emailtemptypes">object to merge with this object</param>
		public void Merge(EmailTempTypes emailtemptypes)
		{
			if (emailtemptypes != null)
			{
				// Only the properties are copied. TypeID and the cached fields are kept, so merged
				// values count as pending changes against this object's own row on the next Save.
				DateCreated = emailtemptypes.DateCreated;
				CreatedBy = emailtemptypes.CreatedBy;
				DateEdited = emailtemptypes.DateEdited;
				EditedBy = emailtemptypes.EditedBy;
				Status = emailtemptypes.Status;
				TemplateType = emailtemptypes.TemplateType;
				InsertedBy = emailtemptypes.InsertedBy;
				InsertedDateTime = emailtemptypes.InsertedDateTime;
				LastChangedBy = emailtemptypes.LastChangedBy;
				LastChangedDateTime = emailtemptypes.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion

		#region GETTERS FOR RDBMS SCHEMA


		/// <summary>
		/// <c>TypeID</c> getter
		/// <para>Database column : <c>TypeID</c></para>
		/// <para>Database type   : <c>System.Int32</c>.<c>integer(10)</c></para>
		/// <para>Java type       : <c>java.lang.Integer</c></para>
		/// </summary>
		public int TypeID { get; internal set; }
		/// <summary>
		/// <c>DateCreated</c> getter
		/// <para>Database column : <c>DateCreated</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(8)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public Zenlavo.Model.Types.Date DateCreated { get; set; }
		/// <summary>
		/// <c>CreatedBy</c> getter
		/// <para>Database column : <c>CreatedBy</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(100)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public string CreatedBy { get; set; }
		/// <summary>
		/// <c>DateEdited</c> getter
		/// <para>Database column : <c>DateEdited</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(8)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public Zenlavo.Model.Types.Date DateEdited { get; set; }
		/// <summary>
		/// <c>EditedBy</c> getter
		/// <para>Database column : <c>EditedBy</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(100)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public string EditedBy { get; set; }
		/// <summary>
		/// <c>Status</c> getter
		/// <para>Database column : <c>Status</c></para>
		/// <para>Database type   : <c>System.Boolean</c>.<c>bit(1)</c></para>
		/// <para>Java type       : <c>java.lang.Boolean</c></para>
		/// </summary>
		public bool Status { get; set; }
		/// <summary>
		/// <c>TemplateType</c> getter
		/// <para>Database column : <c>TemplateType</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(30)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public string TemplateType { get; set; }
		/// <summary>
		/// <c>InsertedBy</c> getter
		/// <para>Database column : <c>InsertedBy</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(100)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public string InsertedBy { get; internal set; }
		/// <summary>
		/// <c>InsertedDateTime</c> getter
		/// <para>Database column : <c>InsertedDateTime</c></para>
		/// <para>Database type   : <c>System.DateTime</c>.<c>datetime(23,3)</c></para>
		/// <para>Java type       : <c>java.util.Date</c></para>
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }
		/// <summary>
		/// <c>LastChangedBy</c> getter
		/// <para>Database column : <c>LastChangedBy</c></para>
		/// <para>Database type   : <c>System.String</c>.<c>nvarchar(100)</c></para>
		/// <para>Java type       : <c>java.lang.String</c></para>
		/// </summary>
		public string LastChangedBy { get; internal set; }
		/// <summary>
		/// <c>LastChangedDateTime</c> getter
		/// <para>Database column : <c>LastChangedDateTime</c></para>
		/// <para>Database type   : <c>System.DateTime</c>.<c>datetime(23,3)</c></para>
		/// <para>Java type       : <c>java.util.Date</c></para>
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region IModel interface implementation
		/// <summary>
		/// Flag identifying if this object value was pulled from the DB
		/// </summary>
		/// <returns><c>true</c> if the EmailTempTypes object is stored in the rdbms already else <c>false</c></returns>
		public override bool ExistsInDatabase
		{
			// Zero is the "not yet stored" marker for the identity key. Rows are never expected to
			// have TypeID 0.
			get { return TypeID != 0; }
		}

		/// <summary>
		/// Flag to identify if this object should be inserted in the rdbms
		/// </summary>
		/// <returns><c>true</c> if the object does not exist in rdbms</returns>
		public override bool IsInsert
		{
			// The choice between insert and update depends only on the key, not on whether the row
			// really still exists.
			get { return !ExistsInDatabase; }
		}

		#endregion

		#region SAVE LOGIC
		/// <summary>
		/// Save changes to the database. All foreign references will also be saved. Subclasses should override the
		/// PreSave() and PostSave() methods for extended processing.
		/// <para>Upon save, the data will be validated and the results of all operations will be stored in the
		/// OperationResponseList object and returned for checking.</para>
		/// </summary>
		/// <param name="skipValidation">set to <c>true</c> to skip the auto validation step of the save. Before saving, you should manually validate the data via {GetDataValidator}</param>
		/// <returns> A response with any Validation or Database information accrued in the save process</returns>
		/// <seealso cref="GetDataValidator"></seealso>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator valid = null;

			try
			{
				// One command object serves the whole save. Parameters are added to it as the SQL
				// text is built, so the names in the text and the parameter list must stay paired.
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{

					// UPDATE THE ROW //

					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so changes it makes to properties are
						// validated and take part in the change diff.
						PreSave(response, skipValidation);

						// Check if we are validating this insert/update
						if (!skipValidation)
						{
							valid = GetDataValidator();
							response.Validation = valid.Validate(ModelOperation.Update);
						}

						// Execute update query ONLY IF we have something to update and the validation passed
						if (!response.IsError)
						{
							// first decides whether a comma goes before the next assignment.
							// saveOnUpdate records whether any assignment was added at all.
							bool first = true;
							bool saveOnUpdate = false;
							
							cmd.CommandText = "UPDATE [dbo].[EmailTempTypes] SET ";
				

							// Each column is written only when its property differs from the value
							// cached at load or refresh. Unchanged columns are left out of the SET
							// list and out of the parameters.
							if (DateCreated != _dateCreated)
							{
								cmd.CommandText += ((first) ? "" : ",") + "[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
								saveOnUpdate = true;
								first = false;
							}

							if (CreatedBy != _createdBy)
							{
								cmd.CommandText += ((first) ? "" : ",") + "[CreatedBy]=@CreatedBy";
								SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
								saveOnUpdate = true;
								first = false;
							}

							if (DateEdited != _dateEdited)
							{
								cmd.CommandText += ((first) ? "" : ",") + "[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
								saveOnUpdate = true;
								first = false;
							}

							if (EditedBy != _editedBy)
							{
								cmd.CommandText += ((first) ? "" : ",") + "[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
								saveOnUpdate = true;
								first = false;
							}

							if (Status != _status)
							{
								cmd.CommandText += ((first) ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(cmd, "@Status", Status);
								saveOnUpdate = true;
								first = false;
							}

							if (TemplateType != _templateType)
							{
								cmd.CommandText += ((first) ? "" : ",") + "[TemplateType]=@TemplateType";
								SqlHelper.AddWithValue(cmd, "@TemplateType", SqlDbType.VarChar, TEMPLATETYPE_SIZE, EvalSqlString(false, true, TemplateType));
								saveOnUpdate = true;
								first = false;
							}

							// The WHERE clause is appended even when nothing changed. The command
							// then only runs if saveOnUpdate is set, so an empty SET is never
							// executed.
							cmd.CommandText += " WHERE [TypeID]=@TypeID " ;
							SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
							// added for optimistic locking
							if (!LastChangedDateTime.HasValue)
							{
								// A row that has never had a change timestamp is matched with IS
								// NULL, because "= NULL" would never match in SQL.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							

							// if there were any values to update
							if (saveOnUpdate)
							{
								// The 1 is the expected row count. A lock conflict makes the
								// update touch zero rows, and that comes back as an error result.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", result);

								// Refresh the database values in memory, but only if the save was successful
								if (!result.IsError)
								{
									// Refresh reloads every column and resets the cached fields.
									// Later diffs then compare against what the database now
									// holds, including LastChangedDateTime values set on the
									// database side.
									Refresh();
								}
							}

							// PostSave runs whether or not any column changed, but not when
							// validation failed.
							PostSave(response, skipValidation);
						}
					}

					// INSERT THE ROW
					else
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);

						// Check if we are validating this insert/update
						if (!skipValidation)
						{
							valid = GetDataValidator();
							response.Validation = valid.Validate(ModelOperation.Insert);
						}

						// Insert new item
						if (!response.IsError)
						{
							// The insert sends only the six editable columns. The Inserted and
							// LastChanged audit columns are left out here and are read back in by
							// the Refresh that follows.
							cmd.CommandText = "INSERT INTO [dbo].[EmailTempTypes] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[Status],[TemplateType]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@Status,@TemplateType)";
							SqlHelper.AddWithValue(cmd, "@DateCreated", DateCreated);
							SqlHelper.AddWithValue(cmd, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
							SqlHelper.AddWithValue(cmd, "@DateEdited", DateEdited);
							SqlHelper.AddWithValue(cmd, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
							SqlHelper.AddWithValue(cmd, "@Status", Status);
							SqlHelper.AddWithValue(cmd, "@TemplateType", SqlDbType.VarChar, TEMPLATETYPE_SIZE, EvalSqlString(false, true, TemplateType));

							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", result);

							// Refresh the database values in memory, but only if the save was successful.
							// Use the new auto-generated ID that came back.
							if (!result.IsError)
							{
								// TypeID must be set from the returned identity before Refresh,
								// because Refresh looks up the row by TypeID. Once set,
								// ExistsInDatabase becomes true, so the next Save takes the update
								// path.
								TypeID = result.Identity;
								Refresh();
							}

							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}

			return response;
		}
		#endregion
		#region REFRESH/GET LOGIC
		/// <summary>
		/// Refresh this object with new data from the db.
		/// </summary>
		/// <returns><c>true</c> if the refresh action was successful, otherwise <c>false</c></returns>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// The key is passed as a parameter. If no row matches, the object is left as
					// it was and false is returned.
					cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
					SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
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
		/// <summary>
		/// Get a EmailTempTypes by primary key and populate the object with data from DB
		/// </summary>
		/// <param name="TypeID"> the data base type for <c>TypeID</c> is <c>System.Int32</c>.<c> integer</c></param>
		/// <returns>an Instance of the <c>EmailTempTypes</c> object from the database with the matched primary key or <c>null</c> if nothing is found</returns>
		public static EmailTempTypes Get(int TypeID)
		{
			EmailTempTypes emailtemptypes = null;

			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [TypeID]=@TypeID";
					// A missing row gives null rather than an empty object. Errors also give null,
					// so callers cannot tell the two apart.
					SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							emailtemptypes = new EmailTempTypes(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				emailtemptypes = null;
			}

			return emailtemptypes;
		}
		/// <summary>
		/// Get all EmailTempTypes
		/// </summary>
		/// <param name="TypeID"> the data base type for <c>TypeID</c> is <c>System.Int32</c>.<c> integer</c></param>
		/// <returns>List of EmailTempTypes matching the filtered result</returns>
		public static List<EmailTempTypes> Get(List<int> TypeID)
		{
			List<EmailTempTypes> emailtemptypess = new List<EmailTempTypes>();

			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause is built from the id list with @Param-prefixed parameters.
					// Rows come back in database order, not list order.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[TypeID]", TypeID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							emailtemptypess.Add(new EmailTempTypes(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On any error the result is an empty list, never a partial one.
				emailtemptypess = new List<EmailTempTypes>();
			}

			return emailtemptypess;
		}
		/// <summary>
		/// Resets any changes made to the object, resetting it to the original state
		/// </summary>
		public void ResetFromCached()
		{
			// Restores every property from the last loaded or saved values, including the key and
			// audit fields.
			TypeID = _typeID;
			DateCreated = _dateCreated;
			CreatedBy = _createdBy;
			DateEdited = _dateEdited;
			EditedBy = _editedBy;
			Status = _status;
			TemplateType = _templateType;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion

		#region DELETE LOGIC
		/// <summary>
		/// Delete the corresponding row from the DB. Subclasses should override the PreDelete() and PostDelete() methods for extended processing.
		/// <para>Upon delete, the primary key on the model will be reset to 0 if the delete process was successful.</para>
		/// <para>Upon delete, the data will be validated and the results of all operations will be stored in the OperationResponseList object and returned for checking.</para>
		/// </summary>
		/// <param name="skipValidation">set to <c>true</c> to skip the auto validation step of the delete. Before deleting you should manually validate the data via {GetDataValidator}</param>
		/// <returns> A response with any Validation or Database informations accrued in the delete process</returns>
		/// <seealso cref="GetDataValidator"></seealso>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response is created before the try so the catch can always record an exception
			// into it.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator valid = null;

			try
			{
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// Check if we are validating this insert/update
					if (!skipValidation)
					{
						valid = GetDataValidator();
						response.Validation = valid.Validate(ModelOperation.Delete);
					}

					// delete item
					if (!response.IsError)
					{
						// DELETE
						cmd.CommandText = "DELETE FROM [dbo].[EmailTempTypes] WHERE [TypeID]=@TypeID";
						SqlHelper.AddWithValue(cmd, "@TypeID", TypeID);
						// The delete is keyed only on TypeID. Unlike the update, it does not check
						// LastChangedDateTime.
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", result);

						// PostDelete through the response obj in case we can catch an error from it
						this.PostDelete(response);

						// If the delete was successful, reset the member variables to indicate that this object
						//   is not yet persistent.
						//   Also, if it was successful, reset this object's PK to it's default value
						if (!result.IsError)
						{
							// After a successful delete the key and audit fields are cleared,
							// which makes ExistsInDatabase false. The editable fields keep their
							// values, so calling Save again inserts them as a new row.
							TypeID = _typeID = 0; // 0 is the default, null not allowed.
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				response.AddResult("Delete", e);
			}

			return response;
		}
		#endregion

		#region OVERRIDES
		/// <summary>
		/// Returns a string identifying this object.
		/// </summary>
		/// <returns>A string representing the name of the object</returns>
		public override string ToString()
		{
			// Returns the table name only. Use DefaultFriendlyIdentity for the key.
			return "EmailTempTypes";
		}
		/// <summary>
		/// The default friendly identity of the object, which is its primary key.
		/// </summary>
		/// <returns>The Primary key of the object</returns>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return TypeID.ToString();
			}
		}
		/// <summary>
		/// The default friendly name of the object. This is typically the name of the object.
		/// </summary>
		/// <returns>The name of the object</returns>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		/// <summary>
		/// Test equality based in the primary key field.
		/// </summary>
		/// <param name="obj">Object to test equality with</param>
		/// <returns>true if the EmailTempTypes objects are equal, else false.</returns>
		public override bool Equals(object obj)
		{
			// Equality depends only on TypeID. Two unsaved objects both have key 0, so they
			// compare equal.
			return (obj != null) && (obj is EmailTempTypes) && ((EmailTempTypes)obj).TypeID == this.TypeID;
		}
		/// <summary>
		/// Returns the hash code based on the primary key
		/// </summary>
		/// <returns>An integer representing the hash code for this object</returns>
		public override int GetHashCode()
		{
			// The hash code uses the same key as Equals, so a saved object's hash changes when its
			// key is assigned or reset after a delete.
			return this.TypeID.GetHashCode();
		}
		#endregion
    }

}
