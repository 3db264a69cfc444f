using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Log table.<br/>
	/// ( Underlying primary key property Id. Soft primary key property Date. )
	/// </summary>
	public class Log: AbstractModel
	{
		/// <summary>
		/// Instance logger.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Log).FullName);

		/// <summary>
		/// The underscore fields hold the values as last loaded or saved. An update compares each
		/// property with its snapshot to decide which columns to write, and ResetFromCached
		/// restores from them.
		/// </summary>
		private int _id;
		private Nullable<DateTime> _date;
		private String _thread;
		private String _level;
		private String _logger;
		private String _message;
		private String _exception;
		private String _insertedBy;
		private Nullable<DateTime> _insertedDateTime;
		private String _lastChangedBy;
		private Nullable<DateTime> _lastChangedDateTime;

		/// <summary>
		/// Arguments constructor.
		/// <br/>Properties are initialized with their default values representative of the database.
		/// </summary>		
		public Log()
		{
			// DEFAULTS		
			Id = _id = 0;
			Date = _date = null;
			Thread = _thread = "";
			Level = _level = "";
			Logger = _logger = "";
			Message = _message = "";
			Exception = _exception = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor (makes a member wise copy, so that changes made to this model won't be reflected upon the copied one).
		/// <br/>NOTE: Nonclearing copy causes the new class to be a part of the database (exists = true).
		/// </summary>
		/// <param name="log">the model to be copied from</param>
		/// <param name="clearPrimaryKey">Whether to clear underlying primary key value (default true)</param>
		public Log(Log log, Boolean clearPrimaryKey = true)
			: this()
		{
			// A null source leaves every default from the parameterless constructor in place and
			// skips AddOnInit(false).
			if (log != null)
			{
				// With the key cleared, Id stays 0, so saving the copy inserts a new row with the
				// same content.
				if (!clearPrimaryKey)
				{
					Id = _id = log.Id;
				}
				Date = _date = log.Date;
				Thread = _thread = log.Thread;
				Level = _level = log.Level;
				Logger = _logger = log.Logger;
				Message = _message = log.Message;
				Exception = _exception = log.Exception;
				InsertedBy = _insertedBy = log.InsertedBy;
				InsertedDateTime = _insertedDateTime = log.InsertedDateTime;
				LastChangedBy = _lastChangedBy = log.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = log.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Constructor initializing a single instance based on a database record.
		/// </summary>
		/// <param name="rs">the ADO.NET result set</param>		
		internal Log(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Column ordinals 0 to 10 must match the column order of BASE_QUERY. Each value is written
		/// to both the property and its underscore snapshot, so after a load nothing counts as
		/// changed.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Id = _id = rs.GetInt32(0);
			Date = _date = SqlHelper.GetNullableDate(rs, 1);
			Thread = _thread = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Level = _level = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Logger = _logger = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Message = _message = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Exception = _exception = SqlHelper.GetNullableString(rs, 6);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}

		/// <summary>
		/// Merges this instance with received model's property values (only those that were altered).
		/// </summary>
		/// <param name="log">the source of the property values</param>
		public void Merge(Log log)
		{
			// Every non-key property is assigned, but the snapshots are not, so values that differ
			// from what was loaded are written by the next Save. AddOnInit(false) runs even when
			// log is null.
			if (log != null)
			{
				Date = log.Date;
				Thread = log.Thread;
				Level = log.Level;
				Logger = log.Logger;
				Message = log.Message;
				Exception = log.Exception;
				InsertedBy = log.InsertedBy;
				InsertedDateTime = log.InsertedDateTime;
				LastChangedBy = log.LastChangedBy;
				LastChangedDateTime = log.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#region Properties

		/// <summary>
		/// Id field - primary key - not nullable value - database type is int (9).<br/>
		/// Is a readonly property (addressed as public) excluded from any code generation.
		/// </summary>
		public int Id { get; internal set; }

		/// <summary>
		/// Date field - primary key - not nullable value - database type is datetime (93).<br/>
		/// Is a plain field (read write) included in the standard code generation.
		/// </summary>
		public Nullable<DateTime> Date { get; set; }

		/// <summary>
		/// Thread field - not nullable value - database type is varchar (2005).<br/>
		/// Is a plain field (read write) included in the standard code generation.
		/// </summary>
		public String Thread { get; set; }

		/// <summary>
		/// Level field - not nullable value - database type is varchar (-9).<br/>
		/// Is a plain field (read write) included in the standard code generation.
		/// </summary>
		public String Level { get; set; }

		/// <summary>
		/// Logger field - not nullable value - database type is varchar (2005).<br/>
		/// Is a plain field (read write) included in the standard code generation.
		/// </summary>
		public String Logger { get; set; }

		/// <summary>
		/// Message field - not nullable value - database type is varchar (2005).<br/>
		/// Is a plain field (read write) included in the standard code generation.
		/// </summary>
		public String Message { get; set; }

		/// <summary>
		/// Exception field - nullable value - database type is varchar (-9).<br/>
		/// Is a plain field (read write) included in the standard code generation.
		/// </summary>
		public String Exception { get; set; }

		/// <summary>
		/// InsertedBy field - not nullable value - database type is varchar (-9).<br/>
		/// Is a readonly property (addressed as public) excluded from any code generation.
		/// </summary>
		public String InsertedBy { get; internal set; }

		/// <summary>
		/// InsertedDateTime field - not nullable value - database type is datetime (93).<br/>
		/// Is a readonly property (addressed as public) excluded from any code generation.
		/// </summary>
		public Nullable<DateTime> InsertedDateTime { get; internal set; }

		/// <summary>
		/// LastChangedBy field - not nullable value - database type is varchar (-9).<br/>
		/// Is a readonly property (addressed as public) excluded from any code generation.
		/// </summary>
		public String LastChangedBy { get; internal set; }

		/// <summary>
		/// LastChangedDateTime field - not nullable value - database type is datetime (93).<br/>
		/// Is a readonly property (addressed as public) excluded from any code generation.
		/// </summary>
		public Nullable<DateTime> LastChangedDateTime { get; internal set; }

		#endregion

		#region Table & Column Names

		/// <summary>
		/// Name of table Log (value is Log).
		/// </summary>
		public static readonly String TABLE = "Log";
		/// <summary>
		/// Column name Id in table [Log] (value is Id).
		/// </summary>
		public static readonly String CN_Id = "Id";
		/// <summary>
		/// Column name Date in table [Log] (value is Date).
		/// </summary>
		public static readonly String CN_Date = "Date";
		/// <summary>
		/// Column name Thread in table [Log] (value is Thread).
		/// </summary>
		public static readonly String CN_Thread = "Thread";
		/// <summary>
		/// Column name Level in table [Log] (value is Level).
		/// </summary>
		public static readonly String CN_Level = "Level";
		/// <summary>
		/// Column name Logger in table [Log] (value is Logger).
		/// </summary>
		public static readonly String CN_Logger = "Logger";
		/// <summary>
		/// Column name Message in table [Log] (value is Message).
		/// </summary>
		public static readonly String CN_Message = "Message";
		/// <summary>
		/// Column name Exception in table [Log] (value is Exception).
		/// </summary>
		public static readonly String CN_Exception = "Exception";
		/// <summary>
		/// Column name InsertedBy in table [Log] (value is InsertedBy).
		/// </summary>
		public static readonly String CN_InsertedBy = "InsertedBy";
		/// <summary>
		/// Column name InsertedDateTime in table [Log] (value is InsertedDateTime).
		/// </summary>
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		/// <summary>
		/// Column name LastChangedBy in table [Log] (value is LastChangedBy).
		/// </summary>
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		/// <summary>
		/// Column name LastChangedDateTime in table [Log] (value is LastChangedDateTime).
		/// </summary>
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		#endregion

		#region Column Sizes

		/// <summary>
		/// Column Thread's SIZE (value is 255).
		/// </summary>		
		public static readonly int THREAD_SIZE = 255;
		/// <summary>
		/// Column Level's SIZE (value is 50).
		/// </summary>		
		public static readonly int LEVEL_SIZE = 50;
		/// <summary>
		/// Column Logger's SIZE (value is 255).
		/// </summary>		
		public static readonly int LOGGER_SIZE = 255;
		/// <summary>
		/// Column Message's SIZE (value is 4000).
		/// </summary>		
		public static readonly int MESSAGE_SIZE = 4000;
		/// <summary>
		/// Column Exception's SIZE (value is 2000).
		/// </summary>		
		public static readonly int EXCEPTION_SIZE = 2000;
		/// <summary>
		/// Column InsertedBy's SIZE (value is 100).
		/// </summary>		
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// Column LastChangedBy's SIZE (value is 100).
		/// </summary>		
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion

		/// <summary>
		/// Column order here fixes the ordinals read in Init. WITH(NOLOCK) lets SQL Server return
		/// uncommitted rows, so a read may see data that is later rolled back.
		/// </summary>
		internal static String BASE_QUERY =
			"SELECT [Log].[Id],"
			  + "[Log].[Date],"
			  + "[Log].[Thread],"
			  + "[Log].[Level],"
			  + "[Log].[Logger],"
			  + "[Log].[Message],"
			  + "[Log].[Exception],"
			  + "[Log].[InsertedBy],"
			  + "[Log].[InsertedDateTime],"
			  + "[Log].[LastChangedBy],"
			  + "[Log].[LastChangedDateTime] "
			+ "FROM [dbo].[Log] WITH(NOLOCK) ";

		/// <summary>
		/// Determines whether an instance exists based upon database models.
		/// </summary>
		public override bool ExistsInDatabase { get { return this.Id != 0; } }

		/// <summary>
		/// Unsaved instances (Id 0) take the insert path.
		/// </summary>
		public override bool IsInsert { get { return !this.ExistsInDatabase; } }

		/// <summary>
		/// Gives "0" for an instance not yet stored.
		/// </summary>
		public override String DefaultFriendlyIdentity { get { return "" + this.Id; } }

		public override String DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// Inserts or updates this instance of Log into the database.
		/// </summary>
		/// <param name="skipValidation">Whether or not to skip any validation (false by default)</param>
		/// <returns>OperationResponseList instance.</returns>
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			// orlMain is created inside the try once the insert or update path is chosen, or in the catch if that fails earlier.
			OperationResponseList orlMain = null;
			IDataValidator dataValidator = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Id 0 means not yet stored, so the instance is inserted. Any other Id leads
					// to an update of that row.
					if (this.ExistsInDatabase)
					{
						// UPDATE

						orlMain = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(orlMain, skipValidation);

						if (!skipValidation)
						{
							dataValidator = this.GetDataValidator();
							orlMain.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!orlMain.IsError)
						{
							bool first = true;
							bool modified = false;

							cmd.CommandText = "UPDATE [dbo].[Log] SET ";
							// Only columns whose property differs from its snapshot are added.
							// String != compares by value, so assigning an equal string does not
							// count as a change.
							if (this.Date != _date)
							{
								cmd.CommandText += (first ? "" : ",") + "[Date]=@Date";
								SqlHelper.AddWithValue(cmd, "@Date", this.Date);
								modified = true;
								first = false;
							}
							if (this.Thread != _thread)
							{
								cmd.CommandText += (first ? "" : ",") + "[Thread]=@Thread";
								SqlHelper.AddWithValue(cmd, "@Thread", System.Data.SqlDbType.VarChar, THREAD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Thread));
								modified = true;
								first = false;
							}
							if (this.Level != _level)
							{
								cmd.CommandText += (first ? "" : ",") + "[Level]=@Level";
								SqlHelper.AddWithValue(cmd, "@Level", System.Data.SqlDbType.VarChar, LEVEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Level));
								modified = true;
								first = false;
							}
							if (this.Logger != _logger)
							{
								cmd.CommandText += (first ? "" : ",") + "[Logger]=@Logger";
								SqlHelper.AddWithValue(cmd, "@Logger", System.Data.SqlDbType.VarChar, LOGGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Logger));
								modified = true;
								first = false;
							}
							if (this.Message != _message)
							{
								cmd.CommandText += (first ? "" : ",") + "[Message]=@Message";
								SqlHelper.AddWithValue(cmd, "@Message", System.Data.SqlDbType.VarChar, MESSAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Message));
								modified = true;
								first = false;
							}
							if (this.Exception != _exception)
							{
								cmd.CommandText += (first ? "" : ",") + "[Exception]=@Exception";
								// Exception is the only nullable text column, and it is the only
								// one that passes true as the first argument to EvalSqlString.
								SqlHelper.AddWithValue(cmd, "@Exception", System.Data.SqlDbType.VarChar, EXCEPTION_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Exception));
								modified = true;
								first = false;
							}
							// The WHERE clause also matches the last-changed timestamp as loaded.
							// If another writer changed the row since, no row matches, and the
							// expected count of 1 passed below reports the conflict instead of
							// overwriting it.
							cmd.CommandText += " WHERE [Id]=@Id ";
							SqlHelper.AddWithValue(cmd, "@Id", this.Id);
							// A separate IS NULL branch is needed because in SQL "column = NULL"
							// never matches, so a row with no timestamp could not be updated.
							if (this.LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)this.LastChangedDateTime);
							}

							// When no column changed, no statement runs, yet PostSave is still
							// called. An update never writes the audit columns or Id.
							if (modified)
							{
								var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								orlMain.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Reloading replaces the snapshots and picks up audit values
									// held in the row, so a second Save without edits writes
									// nothing.
									Refresh();
								}
							}
							PostSave(orlMain, skipValidation);
						}
					}
					else
					{
						// INSERT

						orlMain = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(orlMain, skipValidation);

						if (!skipValidation)
						{
							dataValidator = this.GetDataValidator();
							orlMain.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if (!orlMain.IsError)
						{
							// Only the six content columns are inserted. Id comes back as the
							// identity value, and the audit columns are read back by the Refresh
							// that follows.
							cmd.CommandText = "INSERT INTO [dbo].[Log] ([Date],[Thread],[Level],[Logger],[Message],[Exception])" + " VALUES (@Date,@Thread,@Level,@Logger,@Message,@Exception)";
							SqlHelper.AddWithValue(cmd, "@Date", this.Date);
							SqlHelper.AddWithValue(cmd, "@Thread", System.Data.SqlDbType.VarChar, THREAD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Thread));
							SqlHelper.AddWithValue(cmd, "@Level", System.Data.SqlDbType.VarChar, LEVEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Level));
							SqlHelper.AddWithValue(cmd, "@Logger", System.Data.SqlDbType.VarChar, LOGGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Logger));
							SqlHelper.AddWithValue(cmd, "@Message", System.Data.SqlDbType.VarChar, MESSAGE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Message));
							SqlHelper.AddWithValue(cmd, "@Exception", System.Data.SqlDbType.VarChar, EXCEPTION_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Exception));

							var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							orlMain.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// Setting Id makes ExistsInDatabase true, so the Refresh that
								// follows and any later Save act on this row as an update.
								this.Id = sqlResponse.Identity;
								Refresh();
							}
							PostSave(orlMain, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and added to the result instead of being thrown, so
				// callers must check the returned list.
				LOG.Error(e);
				if (orlMain == null) orlMain = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orlMain.AddResult("Save", e);
			}
			return orlMain;
		}

		/// <summary>
		/// Refreshes this instance by refetching the data based upon the primary key from the database.
		/// </summary>
		/// <returns>true if successful, false otherwise</returns>
		public override Boolean Refresh()
		{
			bool updated = false;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// Selects by Id alone, so an instance with Id 0 finds no row.
					cmd.CommandText = BASE_QUERY + "WHERE [Id]=@Id";
					SqlHelper.AddWithValue(cmd, "@Id", this.Id);

					using (var rs = cmd.ExecuteReader())
					{
						// If no row has this Id, the method returns false and leaves all
						// properties and snapshots as they were.
						if (rs.Read())
						{
							Init(rs);
							updated = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any failure is logged and reported only as false.
				LOG.Error(e);
				updated = false;
			}
			return updated;
		}

		/// <summary>
		/// Gets a Log instance.
		/// </summary>
		/// <param name="Id">required Id parameter</param>
		/// <returns>Instance if successful, null otherwise.</returns>	
		/// <remarks>TECH NOTE: Generated by selecting on full primary key ( Underlying primary key property Id. Soft primary key property Date. )</remarks>
		public static Log Get(int Id)
		{
			Log item = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					// BASE QUERY
					cmd.CommandText = BASE_QUERY + "WHERE [Id]=@Id";
					SqlHelper.AddWithValue(cmd, "@Id", Id);

					using (var rs = cmd.ExecuteReader())
					{
						// Only the first matching row is used, and null means either no row or a
						// logged failure.
						if (rs.Read())
						{
							item = new Log(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				item = null;
			}
			return item;
		}

		/// <summary>
		/// Gets a collection of Log.
		/// </summary>
		/// <param name="Id">list of Id parameters</param>
		/// <returns>List of instances, empty if not found or if an exception occurred.</returns>
		/// <remarks>TECH NOTE: Generated by selecting on full primary key ( Underlying primary key property Id. Soft primary key property Date. )</remarks>
		public static List<Log> Get(List<int> Id)
		{
			List<Log> items = new List<Log>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN condition on [Id] is built from the list by SqlHelper. Any failure is
					// logged and yields an empty list, so an empty result does not show whether
					// the ids were missing or the query failed.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Id]", Id, false, false);

					using (var rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Rows arrive in database order, not in the order of the id list, and
							// an id with no row simply adds nothing.
							items.Add(new Log(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				items = new List<Log>();
			}
			return items;
		}

		/// <summary>
		/// Resets the property values that were cached when the object was first initialized.
		/// </summary>		
		public void ResetFromCached()
		{
			// Discards unsaved edits, including a changed Id, so the instance again matches its
			// last load or save.
			Id = _id;
			Date = _date;
			Thread = _thread;
			Level = _level;
			Logger = _logger;
			Message = _message;
			Exception = _exception;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			OperationResponseList orlMain = new OperationResponseList(ModelOperation.Delete, skipValidation, this); IDataValidator dataValidator = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{

					// Delete has no PreSave-style hook. Validation runs first, and an error result
					// skips the statement.
					if (!skipValidation)
					{
						dataValidator = this.GetDataValidator();
						orlMain.Validation = dataValidator.Validate(ModelOperation.Delete);
					}

					if (!orlMain.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Log] WHERE [Id]=@Id";
						SqlHelper.AddWithValue(cmd, "@Id", this.Id);

						var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						orlMain.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete statement reported an error.
						PostDelete(orlMain);

						if (!sqlResponse.IsError)
						{
							// Reset the fields to init due to deletion
							this.Id = _id = 0;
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
				orlMain.AddResult("Delete", e);
			}
			return orlMain;
		}

		/// <summary>
		/// Returns the table name.
		/// </summary>
		public override String ToString()
		{
			return "Log";
		}

		/// <summary>
		/// Determines if this instance is equal to another based upon underlying identity or primary key values.
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			// Equality uses Id only, so all unsaved instances (Id 0) are equal to each other, and
			// a saved instance is equal to any other instance loaded from the same row.
			return (
				(obj != null)
				&& (obj is Log)
				&& (((Log)obj).Id == this.Id)
				);
		}

		/// <summary>
		/// The hash generated for this instance as based upon underlying identity or primary key values.
		/// </summary>
		public override int GetHashCode()
		{
			// Based on Id, like Equals. An instance used as a dictionary key or set member is lost
			// there once Save or Delete changes its Id.
			return this.Id.GetHashCode();
		}
	}
}
