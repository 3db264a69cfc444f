/*
 * Maps one row of the EDIErrors table to an object and reads, inserts, updates and deletes it by
 * its SeqNum identity. Each column is held twice: the public property, which callers edit, and a
 * private underscore field, which keeps the value as last loaded or saved. Init sets both copies
 * from a data reader. Save builds its UPDATE only from properties that differ from their cached
 * copies, and it uses LastChangedDateTime as a concurrency check. After a successful write,
 * Refresh calls Init again, so the two copies match until the next edit, and ResetFromCached can
 * roll edits back to them.
 */
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using NLog;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	public class EDIErrors : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EDIErrors).FullName);
		#region Table / Column Mappings
		public static readonly string TABLE = "EDIErrors";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Doc_Identifier = "Doc_Identifier";
		public static readonly string CN_Date = "Date";
		public static readonly string CN_Data_Seg = "Data_Seg";
		public static readonly string CN_Data_Element = "Data_Element";
		public static readonly string CN_Error_Num = "Error_Num";
		public static readonly string CN_Error_Desc = "Error_Desc";
		public static readonly string CN_Error_Severity = "Error_Severity";
		public static readonly string CN_Value = "Value";
		public static readonly string CN_Time = "Time";
		public static readonly string CN_Extra = "Extra";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		#endregion //Table / Column Mappings
		#region Variables
		/// <summary>
		/// The underscore fields hold the values as last loaded, saved or cloned. Save compares
		/// each property with its field to find changed columns, and ResetFromCached copies these
		/// values back into the properties.
		/// </summary>
		private int _seqNum;
		private string _doc_Identifier;
		private int _date;
		private string _data_Seg;
		private int _data_Element;
		private bool _error_Num;
		private string _error_Desc;
		private bool _error_Severity;
		private string _value;
		private int _time;
		private string _extra;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion // Variables

		#region Public Properties

		/// <summary>
		/// SeqNum is the identity column and can only be set inside the assembly. Zero means the
		/// row is not stored, and the insert branch of Save and a successful Delete are what move
		/// it between zero and a real key.
		/// </summary>
		public int SeqNum { get; internal set; }
		public string Doc_Identifier { get; set; }
		public int Date { get; set; }
		public string Data_Seg { get; set; }
		public int Data_Element { get; set; }
		public bool Error_Num { get; set; }
		public string Error_Desc { get; set; }
		public bool Error_Severity { get; set; }
		public string Value { get; set; }
		public int Time { get; set; }
		public string Extra { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		/// <summary>
		/// Every Save picks insert or update from this test, so any object with SeqNum 0, whether
		/// new, cloned with its key cleared, or deleted, will insert its values on the next Save.
		/// </summary>
		public override bool ExistsInDatabase 
			=> SeqNum != 0;
		public override bool IsInsert 
			=> !ExistsInDatabase;

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName => TABLE;
		#endregion // Public Properties

		#region Constructors
		/// <summary>
		/// Creates a new EDIErrors object
		/// </summary>
		public EDIErrors()
		{
			// Each property and its cached field get the same default, so a new object starts with
			// no pending changes. AddOnInit is given true here and false in the cloning, reader
			// and Merge paths.
			SeqNum = _seqNum = 0;
			Doc_Identifier = _doc_Identifier = "";
			Date = _date = 0;
			Data_Seg = _data_Seg = "";
			Data_Element = _data_Element = 0;
			Error_Num = _error_Num = false;
			Error_Desc = _error_Desc = "";
			Error_Severity = _error_Severity = false;
			Value = _value = "";
			Time = _time = 0;
			Extra = _extra = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Clone EDIErrors. If clear primary key parameter is set, then the new object will assume
		/// it does not exist in the database and will insert on next save.
		/// </summary>
		public EDIErrors(EDIErrors edierrors, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults from the chained constructor in place and skips
			// AddOnInit(false).
			if (edierrors != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0, so the clone inserts
				// as a new row. The cached fields are copied along with the properties, so a clone
				// that keeps its key has no pending changes until it is edited.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = edierrors.SeqNum;
				}
				Doc_Identifier = _doc_Identifier = edierrors.Doc_Identifier;
				Date = _date = edierrors.Date;
				Data_Seg = _data_Seg = edierrors.Data_Seg;
				Data_Element = _data_Element = edierrors.Data_Element;
				Error_Num = _error_Num = edierrors.Error_Num;
				Error_Desc = _error_Desc = edierrors.Error_Desc;
				Error_Severity = _error_Severity = edierrors.Error_Severity;
				Value = _value = edierrors.Value;
				Time = _time = edierrors.Time;
				Extra = _extra = edierrors.Extra;
				InsertedBy = _insertedBy = edierrors.InsertedBy;
				InsertedDateTime = _insertedDateTime = edierrors.InsertedDateTime;
				LastChangedBy = _lastChangedBy = edierrors.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = edierrors.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		internal EDIErrors(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}
		#endregion // Constructors

		#region Init From Data Reader
		/// <summary>
		/// Reads by ordinal, so positions 0 to 14 must stay in the same order as the column list in
		/// BASE_QUERY. Reordering either one without the other puts values in the wrong properties
		/// or raises a type error.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Doc_Identifier = _doc_Identifier = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Date = _date = rs.GetInt32(2);
			Data_Seg = _data_Seg = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Data_Element = _data_Element = rs.GetInt32(4);
			// The two flag columns are read as bytes and converted to bool, with false as the
			// fallback value passed to ConvertType.
			Error_Num = _error_Num = Utilities.ConvertType<bool>(rs.GetByte(5), false);
			Error_Desc = _error_Desc = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Error_Severity = _error_Severity = Utilities.ConvertType<bool>(rs.GetByte(7), false);
			Value = _value = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			Time = _time = rs.GetInt32(9);
			Extra = _extra = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
		}
		#endregion // Init

		#region Merge
		/// <summary>
		/// Only the properties are overwritten, not the cached fields, so merged values count as
		/// pending changes and go out in the next Save's UPDATE. SeqNum is not copied, so the
		/// target keeps its own identity. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(EDIErrors edierrors)
		{
			if (edierrors != null)
			{
				Doc_Identifier = edierrors.Doc_Identifier;
				Date = edierrors.Date;
				Data_Seg = edierrors.Data_Seg;
				Data_Element = edierrors.Data_Element;
				Error_Num = edierrors.Error_Num;
				Error_Desc = edierrors.Error_Desc;
				Error_Severity = edierrors.Error_Severity;
				Value = edierrors.Value;
				Time = edierrors.Time;
				Extra = edierrors.Extra;
				InsertedBy = edierrors.InsertedBy;
				InsertedDateTime = edierrors.InsertedDateTime;
				LastChangedBy = edierrors.LastChangedBy;
				LastChangedDateTime = edierrors.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion // Merge

		#region Save
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Update branch. Validation runs only when skipValidation is false, and the
					// SQL is built only if PreSave and validation left no error in the response.
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Update);
						}
					
						if(!response.IsError)
						{
							// The first flag controls comma placement, and shouldPerformUpdate
							// records whether any column changed. For example, if only Date and
							// Value were edited, the text becomes "UPDATE [dbo].[EDIErrors] SET
							// [Date]=@Date,[Value]=@Value WHERE ..." with just those two
							// parameters plus the key.
							bool first = true;
							bool shouldPerformUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[EDIErrors] SET ";

							if (Doc_Identifier != _doc_Identifier)
							{
								cmd.CommandText += (first ? "" : ",") + "[Doc_Identifier]=@Doc_Identifier";
								// The fixed-length Char sizes of 5, 5, 20 and 100 are repeated in
								// the insert branch and must be changed in both places together.
								SqlHelper.AddWithValue(cmd, "@Doc_Identifier", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, Doc_Identifier));
								shouldPerformUpdate = true;
								first = false;
							}
							if (Date != _date)
							{
								cmd.CommandText += (first ? "" : ",") + "[Date]=@Date";
								SqlHelper.AddWithValue(cmd, "@Date", Date);
								shouldPerformUpdate = true;
								first = false;
							}
							if (Data_Seg != _data_Seg)
							{
								cmd.CommandText += (first ? "" : ",") + "[Data_Seg]=@Data_Seg";
								SqlHelper.AddWithValue(cmd, "@Data_Seg", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, Data_Seg));
								shouldPerformUpdate = true;
								first = false;
							}
							if (Data_Element != _data_Element)
							{
								cmd.CommandText += (first ? "" : ",") + "[Data_Element]=@Data_Element";
								SqlHelper.AddWithValue(cmd, "@Data_Element", Data_Element);
								shouldPerformUpdate = true;
								first = false;
							}
							if (Error_Num != _error_Num)
							{
								cmd.CommandText += (first ? "" : ",") + "[Error_Num]=@Error_Num";
								SqlHelper.AddWithValue(cmd, "@Error_Num", Error_Num);
								shouldPerformUpdate = true;
								first = false;
							}
							if (Error_Desc != _error_Desc)
							{
								cmd.CommandText += (first ? "" : ",") + "[Error_Desc]=@Error_Desc";
								SqlHelper.AddWithValue(cmd, "@Error_Desc", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Error_Desc));
								shouldPerformUpdate = true;
								first = false;
							}
							if (Error_Severity != _error_Severity)
							{
								cmd.CommandText += (first ? "" : ",") + "[Error_Severity]=@Error_Severity";
								SqlHelper.AddWithValue(cmd, "@Error_Severity", Error_Severity);
								shouldPerformUpdate = true;
								first = false;
							}
							if (Value != _value)
							{
								cmd.CommandText += (first ? "" : ",") + "[Value]=@Value";
								SqlHelper.AddWithValue(cmd, "@Value", System.Data.SqlDbType.Char, 100, EvalSqlString(false, true, Value));
								shouldPerformUpdate = true;
								first = false;
							}
							if (Time != _time)
							{
								cmd.CommandText += (first ? "" : ",") + "[Time]=@Time";
								SqlHelper.AddWithValue(cmd, "@Time", Time);
								shouldPerformUpdate = true;
								first = false;
							}
							if (Extra != _extra)
							{
								cmd.CommandText += (first ? "" : ",") + "[Extra]=@Extra";
								SqlHelper.AddWithValue(cmd, "@Extra", System.Data.SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
								shouldPerformUpdate = true;
								first = false;
							}

							// The row is matched on its key and also on the LastChangedDateTime
							// that was loaded with it. If the row has been changed since it was
							// read, the WHERE clause matches nothing.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// SQL equality never matches NULL, so a null timestamp needs IS NULL
							// instead of a parameter.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// If no property differs from its cached value, no statement is sent,
							// but PostSave still runs and the response carries no Save result.
							if (shouldPerformUpdate)
							{
								var sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Reloading copies the database state into both properties and
									// cached fields, which clears the pending-change state.
									Refresh();
								}
							}
							PostSave(response, skipValidation);
						}
					}
					else
					{
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							response.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						
						if(!response.IsError)
						{
							// Only the ten data columns are written. The audit columns are left
							// out of the statement, and SeqNum comes back as the identity value.
							cmd.CommandText = "INSERT INTO [dbo].[EDIErrors] ([Doc_Identifier],[Date],[Data_Seg],[Data_Element],[Error_Num],[Error_Desc],[Error_Severity],[Value],[Time],[Extra]) VALUES (@Doc_Identifier,@Date,@Data_Seg,@Data_Element,@Error_Num,@Error_Desc,@Error_Severity,@Value,@Time,@Extra)";
							SqlHelper.AddWithValue(cmd, "@Doc_Identifier", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, Doc_Identifier));
							SqlHelper.AddWithValue(cmd, "@Date", Date);
							SqlHelper.AddWithValue(cmd, "@Data_Seg", System.Data.SqlDbType.Char, 5, EvalSqlString(false, true, Data_Seg));
							SqlHelper.AddWithValue(cmd, "@Data_Element", Data_Element);
							SqlHelper.AddWithValue(cmd, "@Error_Num", Error_Num);
							SqlHelper.AddWithValue(cmd, "@Error_Desc", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Error_Desc));
							SqlHelper.AddWithValue(cmd, "@Error_Severity", Error_Severity);
							SqlHelper.AddWithValue(cmd, "@Value", System.Data.SqlDbType.Char, 100, EvalSqlString(false, true, Value));
							SqlHelper.AddWithValue(cmd, "@Time", Time);
							SqlHelper.AddWithValue(cmd, "@Extra", System.Data.SqlDbType.VarChar, EXTRA_SIZE, EvalSqlString(false, true, Extra));
							
							var sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if(!sqlResponse.IsError)
							{
								// The identity must be assigned before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = sqlResponse.Identity;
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
				// If the SqlCommand cannot be obtained before the first branch assigns response,
				// a list is created here to carry it.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}
			return response;
		}
		#endregion // Save

		#region Select
		/// <summary>
		/// Returns true only when a row with the current SeqNum was found and loaded. If there is
		/// no row or an exception occurs, it returns false and leaves the properties and cached
		/// fields unchanged.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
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

		/// <summary>
		/// Returns null both when no row has this key and when the query throws, so callers cannot
		/// tell the two cases apart from the result.
		/// </summary>
		public static EDIErrors Get(int SeqNum)
		{
			EDIErrors item = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							item = new EDIErrors(rs);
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

		public static List<EDIErrors> Get(List<int> SeqNum)
		{
			List<EDIErrors> retList = new List<EDIErrors>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// AddSqlInClause completes the WHERE clause with an IN condition on SeqNum
					// using parameters named from "@Param". The query has no ORDER BY, so result
					// order is not tied to the input list.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retList.Add(new EDIErrors(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On any failure the whole result is replaced with an empty list, so rows read
				// before the exception are not returned.
				retList = new List<EDIErrors>();
			}
			return retList;
		}


		#endregion // Select

		#region Reset From Cached
		/// <summary>
		/// Reverts every property, including SeqNum and the audit columns, to the last loaded or
		/// saved values, discarding unsaved edits. It does not touch the database.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Doc_Identifier = _doc_Identifier;
			Date = _date;
			Data_Seg = _data_Seg;
			Data_Element = _data_Element;
			Error_Num = _error_Num;
			Error_Desc = _error_Desc;
			Error_Severity = _error_Severity;
			Value = _value;
			Time = _time;
			Extra = _extra;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion // Reset From Cached

		#region Delete
		/// <summary>
		/// Unlike Save, this path has no PreSave call. Validation is skipped when skipValidation is
		/// true, and the DELETE runs only if validation left no error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidator = GetDataValidator();
						opResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
				
					if(!opResponse.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[EDIErrors] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						
						var sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opResponse.AddResult("Delete", sqlResponse);

						// PostDelete runs after the statement whether or not the statement
						// reported an error.
						PostDelete(opResponse);
						if (!sqlResponse.IsError)
						{
							// On success only the key and audit values are cleared. The data
							// properties and their cached copies are kept, so a later Save would
							// insert them again as a new row with a new SeqNum.
							SeqNum = _seqNum = 0;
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
				opResponse.AddResult("Delete", e);
			}
			return opResponse;
		}
		#endregion // Delete

		#region Overrides
		/// <summary>
		/// The column order here fixes the ordinals that Init reads. NOLOCK lets these reads return
		/// rows from uncommitted transactions.
		/// </summary>
		internal static string BASE_QUERY =
		"SELECT " +
		"[EDIErrors].[SeqNum]," +
		"[EDIErrors].[Doc_Identifier]," +
		"[EDIErrors].[Date]," +
		"[EDIErrors].[Data_Seg]," +
		"[EDIErrors].[Data_Element]," +
		"[EDIErrors].[Error_Num]," +
		"[EDIErrors].[Error_Desc]," +
		"[EDIErrors].[Error_Severity]," +
		"[EDIErrors].[Value]," +
		"[EDIErrors].[Time]," +
		"[EDIErrors].[Extra]," +
		"[EDIErrors].[InsertedBy]," +
		"[EDIErrors].[InsertedDateTime]," +
		"[EDIErrors].[LastChangedBy]," +
		"[EDIErrors].[LastChangedDateTime] " +
		"FROM [dbo].[EDIErrors] WITH(NOLOCK) ";

        /// <summary>
        /// Length given to the VarChar parameter for Extra in both the insert and update
        /// statements.
        /// </summary>
        public static readonly int EXTRA_SIZE = 195;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
		public override string ToString()
		{
			return "EDIErrors";
		}

		/// <summary>
		/// Equality and hashing use SeqNum alone, so any two unsaved objects, both with SeqNum 0,
		/// compare equal. The hash also changes when Save assigns a key or Delete clears it, which
		/// matters for objects kept in hashed collections across those calls.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is EDIErrors && ((EDIErrors)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion // Overrides
	}
}
