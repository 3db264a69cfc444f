using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;


using Zenlavo.Utility;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common
{
	#pragma warning disable CS1591
	#pragma warning disable CS1570

	/// <summary>
	/// Auto-generated model interface to a database table
	/// </summary>
	public class SV_Response: AbstractModel
	{
		// Column names
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Target = "Target";
		public static readonly string CN_Value = "Value";
		public static readonly string CN_Name = "Name";
		public static readonly string CN_CreatedDate = "CreatedDate";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		// Size definitions
		public static readonly int TARGET_SIZE = -1;
		public static readonly int VALUE_SIZE = -1;
		public static readonly int NAME_SIZE = -1;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		//	Set up logger
		private static readonly Logger LOG = LogManager.GetLogger(typeof(SV_Response).FullName);

		// Table name
		public static readonly string TABLE = "SV_Response";

		// The base query for obtaining records from the database
		internal static string BASE_QUERY = @"SELECT [SV_Response].[SeqNum],[SV_Response].[Target],[SV_Response].[Value],[SV_Response].[Name],[SV_Response].[CreatedDate],[SV_Response].[InsertedBy],[SV_Response].[InsertedDateTime],[SV_Response].[LastChangedBy],[SV_Response].[LastChangedDateTime] FROM [dbo].[SV_Response] WITH(NOLOCK) ";


		private int _seqNum;
		private string _target;
		private string _value;
		private string _name;
		private DateTime? _createdDate;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Default constructor
		public SV_Response() : base()
		{
			SeqNum = _seqNum = 0;
			Target = _target = "";
			Value = _value = "";
			Name = _name = "";
			CreatedDate = _createdDate = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		// Copy constructor
		public SV_Response(SV_Response sv_response, bool clearPrimaryKey = true) : this()
		{
			if (sv_response != null)
			{
				// With the default clearPrimaryKey of true, the copy keeps SeqNum 0 and its next
				// Save inserts a new row. The cached fields equal the copied values, so nothing
				// counts as changed.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = sv_response.SeqNum;
				}
				Target = _target = sv_response.Target;
				Value = _value = sv_response.Value;
				Name = _name = sv_response.Name;
				CreatedDate = _createdDate = sv_response.CreatedDate;
				InsertedBy = _insertedBy = sv_response.InsertedBy;
				InsertedDateTime = _insertedDateTime = sv_response.InsertedDateTime;
				LastChangedBy = _lastChangedBy = sv_response.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = sv_response.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		// The constructor used internally to recreate an object from the database
		internal SV_Response(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		// Initialize from query results
		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 8 follow the column order in BASE_QUERY, so a column added or moved
			// there must be moved here as well. GetString throws on a NULL, so the string columns
			// are expected to hold non-null values.
			SeqNum = _seqNum = rs.GetInt32(0);
			// Each value is stored twice: the property holds the working value and the underscore
			// field holds the last loaded value that Save compares against.
			Target = _target = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Value = _value = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Name = _name = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
			CreatedDate = _createdDate = SqlHelper.GetNullableDate(rs, 4);
			InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}

		/// <summary>
		/// The cached fields are left alone, so merged values become pending changes for the next
		/// Save. The source's LastChangedDateTime also replaces the value used in the concurrency
		/// check.
		/// </summary>
		public void Merge(SV_Response sv_response)
		{
			if (sv_response != null)
			{
				Target = sv_response.Target;
				Value = sv_response.Value;
				Name = sv_response.Name;
				CreatedDate = sv_response.CreatedDate;
				InsertedBy = sv_response.InsertedBy;
				InsertedDateTime = sv_response.InsertedDateTime;
				LastChangedBy = sv_response.LastChangedBy;
				LastChangedDateTime = sv_response.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		// The primary key for the table "SeqNum"
		public int SeqNum
		{
			get; internal set;
		}

		// The column "Target" 
		public string Target
		{
			get; set;
		}

		// The column "Value" 
		public string Value
		{
			get; set;
		}

		// The column "Name" 
		public string Name
		{
			get; set;
		}

		// The column "CreatedDate" 
		public DateTime? CreatedDate
		{
			get; set;
		}

		// The column "InsertedBy" 
		public string InsertedBy
		{
			get; internal set;
		}

		// The column "InsertedDateTime" 
		public DateTime? InsertedDateTime
		{
			get; internal set;
		}

		// The column "LastChangedBy" 
		public string LastChangedBy
		{
			get; internal set;
		}

		// The column "LastChangedDateTime" 
		public DateTime? LastChangedDateTime
		{
			get; internal set;
		}


		/// <summary>
		/// True if this object has been saved to the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum 0 marks an unsaved object, so a saved row is expected never to have
				// identity 0.
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// True if this object is planned for insertion into the database.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// A "friendly" description based on the primary key of this object.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// A "friendly" name for the table.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return SV_Response.TABLE;
			}
		}


		/// <summary>
		/// Saves the object to the database.  Depending on the value,
		/// this is either an insert or an update.
		/// </summary>
		/// <returns>
		/// An OperationResponseList for an insert or update.
		/// </returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opList = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Save an existing model
					if (ExistsInDatabase)
					{
						opList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(opList, skipValidation);

						//
						//  Perform validation
						//
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opList.Validation = validator.Validate(ModelOperation.Update);
						}

						//	stop if there was a validation error
						if (!opList.IsError)
						{
							bool first = true;
							bool hasUpdatedColumns = false;
							cmd.CommandText = @"UPDATE [dbo].[SV_Response] SET ";

							// Only columns whose property differs from the cached load value are
							// written. The audit columns are never written by this class and are
							// only read back through Refresh.
							if (Target != _target)
							{
								cmd.CommandText += (first ? "" : ",") + "[Target]=@Target";
								SqlHelper.AddWithValue(cmd, "@Target", System.Data.SqlDbType.VarChar, -1, EvalSqlString(false, true, Target) );
								hasUpdatedColumns = true;
								first = false;
							}
							if (Value != _value)
							{
								cmd.CommandText += (first ? "" : ",") + "[Value]=@Value";
								SqlHelper.AddWithValue(cmd, "@Value", System.Data.SqlDbType.VarChar, -1, EvalSqlString(false, true, Value) );
								hasUpdatedColumns = true;
								first = false;
							}
							if (Name != _name)
							{
								cmd.CommandText += (first ? "" : ",") + "[Name]=@Name";
								SqlHelper.AddWithValue(cmd, "@Name", System.Data.SqlDbType.VarChar, -1, EvalSqlString(false, true, Name) );
								hasUpdatedColumns = true;
								first = false;
							}
							if (CreatedDate != _createdDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[CreatedDate]=@CreatedDate";
								SqlHelper.AddWithValue(cmd, "@CreatedDate", CreatedDate);
								hasUpdatedColumns = true;
								first = false;
							}

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// Concurrency check: the WHERE clause matches no row if another writer
							// changed LastChangedDateTime after this object was loaded. A separate
							// IS NULL branch is needed because "= NULL" never matches in SQL.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}


							//  Save the object if there were any values updated
							if (hasUpdatedColumns)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								opList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									//	Reload this object
									Refresh();
								}
							}
							PostSave(opList, skipValidation);
						}
					}

					// Save a new model, adding primary key value to object after insert
					else
					{
						opList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(opList, skipValidation);

						//
						//  Perform validation
						//
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opList.Validation = validator.Validate(ModelOperation.Insert);
						}

						//	stop if there was a validation error
						if (!opList.IsError)
						{
							cmd.CommandText = @"INSERT INTO [dbo].[SV_Response] ([Target],[Value],[Name],[CreatedDate]) VALUES (@Target,@Value,@Name,@CreatedDate)";
							SqlHelper.AddWithValue(cmd, "@Target", System.Data.SqlDbType.VarChar, -1, EvalSqlString(false, true, Target) );
							SqlHelper.AddWithValue(cmd, "@Value", System.Data.SqlDbType.VarChar, -1, EvalSqlString(false, true, Value) );
							SqlHelper.AddWithValue(cmd, "@Name", System.Data.SqlDbType.VarChar, -1, EvalSqlString(false, true, Name) );
							SqlHelper.AddWithValue(cmd, "@CreatedDate", CreatedDate );

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							opList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								//	Update the primary key(s) of this object from the retrieved identity value
								SeqNum = (int)sqlResponse.Identity;

								//	Reload this object
								Refresh();
							}
							PostSave(opList, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				if (opList == null)
				{
					// ExistsInDatabase is read at the time of the failure, so the reported
					// operation follows the key at that point.
					opList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				opList.AddResult("Save", ex);
			}

			return opList;
		}

		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// If the row is missing, the object keeps its current values and the method
					// returns false.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init replaces every property, so any unsaved edits are lost.
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns a SV_Response object by obtaining the 
		/// record from the database with the same
		/// primary key.
		/// </summary>
		public static SV_Response Get(int SeqNum)
		{
			SV_Response ret = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Returns null both when no row exists and when the query throws; the two
						// cases cannot be told apart.
						if (rs.Read()) ret = new SV_Response(rs);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = null;
			}
			return ret;
		}


		public static List<SV_Response> Get(List<int> SeqNum)
		{
			List<SV_Response> ret = new List<SV_Response>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) { ret.Add(new SV_Response(rs)); }
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// An error also yields an empty list, the same result as having no matches.
				ret = new List<SV_Response>();
			}
			return ret;
		}

		/// <summary>
		/// Takes all of the database initialized values and reinitializes
		/// all variables as if the constructor was just called.
		/// </summary>
		public void ResetFromCached()
		{
			// Undoes unsaved edits by restoring the values from the last load, copy, construction
			// or Save.
			SeqNum = _seqNum;
			Target = _target;
			Value = _value;
			Name = _name;
			CreatedDate = _createdDate;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the SV_Response model from the database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList opList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					//
					//  Perform validation
					//
					if (!skipValidation)
					{
						validator = GetDataValidator();
						opList.Validation = validator.Validate(ModelOperation.Delete);
					}

					//  stop if there was a validation error
					if (!opList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[SV_Response] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opList.AddResult("Delete", sqlResponse);
						// PostDelete runs before the key is cleared and runs even when the delete
						// reported an error.
						PostDelete(opList);
						if (!sqlResponse.IsError)
						{
							// Only the key and the audit fields are cleared. Target, Value, Name
							// and CreatedDate stay, so a later Save inserts them as a new row.
							SeqNum = _seqNum = 0;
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
				opList.AddResult("Delete", ex);
			}
			return opList;
		}

		public override string ToString()
		{
			return "SV_Response";
		}

		public override bool Equals(object obj)
		{
			// Equality uses SeqNum only, so all unsaved instances (SeqNum 0) are equal to one
			// another.
			return (obj != null) && (obj is SV_Response) && ((SV_Response)obj).SeqNum.Equals(SeqNum);
		}

		public override int GetHashCode()
		{
			// The hash changes when an insert assigns SeqNum, so an object should not be kept in a
			// hashed collection across Save or Delete.
			return SeqNum.GetHashCode();
		}

		#pragma warning restore CS1570
		}
}
