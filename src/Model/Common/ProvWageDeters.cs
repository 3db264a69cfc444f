/*
 * Maps one row of the ProvWageDeters table to an object: rows are read through BASE_QUERY into
 * Init, and Save writes either an INSERT or an UPDATE of only the changed columns. Each mapped
 * column has a public property plus a private underscore field holding the value as last loaded.
 * Comparing the two finds edited columns, and ResetFromCached copies the snapshot back. Save,
 * Refresh, Get and Delete log exceptions instead of throwing them. Save and Delete report errors
 * in the returned OperationResponseList, while Refresh returns false and Get returns null or an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class ProvWageDeters : AbstractModel
	{
		/// <summary>
		/// Shared logger that every catch block in this class writes exceptions to before returning
		/// a failure value.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ProvWageDeters).FullName);

		/// <summary>
		/// Table and column name constants; the SQL in this class writes the same names inline
		/// rather than building from these.
		/// </summary>
		public static readonly string TABLE = "ProvWageDeters";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Inactive = "Inactive";
		public static readonly string CN_Type = "Type";
		public static readonly string CN_WDNumber = "WDNumber";
		public static readonly string CN_StartDate = "StartDate";
		public static readonly string CN_EndDate = "EndDate";
		public static readonly string CN_Revision = "Revision";
		public static readonly string CN_UnionSeqNum = "UnionSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// WDNUMBER_SIZE and REVISION_SIZE are passed as VarChar parameter lengths when Save writes
		/// WDNumber and Revision.
		/// </summary>
		public static readonly int WDNUMBER_SIZE = 50;
		public static readonly int STARTDATE_SIZE = 8;
		public static readonly int ENDDATE_SIZE = 8;
		public static readonly int REVISION_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Snapshot fields: the values as last loaded or copied. Save compares each property with
		/// its field to decide which columns go into the UPDATE, so writing a field without its
		/// property would hide or invent a change.
		/// </summary>
		private int _seqNum;
		private bool _inactive;
		private bool _type;
		private string _wDNumber;
		private Zenlavo.Model.Types.Date _startDate;
		private Zenlavo.Model.Types.Date _endDate;
		private string _revision;
		private int _unionSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region Constructors
		/// <summary>
		/// Sets every field and property to the same default, so a new object has no pending
		/// changes; SeqNum 0 means ExistsInDatabase is false and Save will insert.
		/// </summary>
		public ProvWageDeters()
		{
			_seqNum = 0;
			SeqNum = 0;
			_inactive = false;
			Inactive = false;
			_type = false;
			Type = false;
			_wDNumber = @"";
			WDNumber = @"";
			_startDate = null;
			StartDate = null;
			_endDate = null;
			EndDate = null;
			_revision = @"";
			Revision = @"";
			_unionSeqNum = 0;
			UnionSeqNum = 0;
			_insertedBy = @"";
			InsertedBy = @"";
			_insertedDateTime = null;
			InsertedDateTime = null;
			_lastChangedBy = @"";
			LastChangedBy = @"";
			_lastChangedDateTime = null;
			LastChangedDateTime = null;

		AddOnInit(true);
		}

		/// <summary>
		/// Copies both the properties and the snapshot fields from the source, so the copy starts
		/// with no pending changes. With clearPrimaryKey true, SeqNum stays 0 and saving the copy
		/// inserts a new row. A null source leaves a default object, and only the AddOnInit(true)
		/// call from this() runs.
		/// </summary>
		public ProvWageDeters(ProvWageDeters provwagedeters, bool clearPrimaryKey = true) : this()
		{
			if (provwagedeters != null)
			{
				if (!clearPrimaryKey)
					SeqNum = _seqNum = provwagedeters.SeqNum;
				Inactive = _inactive = provwagedeters.Inactive;
				Type = _type = provwagedeters.Type;
				WDNumber = _wDNumber = provwagedeters.WDNumber;
				StartDate = _startDate = provwagedeters.StartDate;
				EndDate = _endDate = provwagedeters.EndDate;
				Revision = _revision = provwagedeters.Revision;
				UnionSeqNum = _unionSeqNum = provwagedeters.UnionSeqNum;
				InsertedBy = _insertedBy = provwagedeters.InsertedBy;
				InsertedDateTime = _insertedDateTime = provwagedeters.InsertedDateTime;
				LastChangedBy = _lastChangedBy = provwagedeters.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = provwagedeters.LastChangedDateTime;

				AddOnInit(false);
			}
		}
		#endregion

		/// <summary>
		/// Builds an object from the reader's current row; the row must have the column order of
		/// BASE_QUERY.
		/// </summary>
		internal ProvWageDeters(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal in BASE_QUERY order and sets each property together with its snapshot
		/// field, so a freshly loaded object has nothing to save. Inactive and Type are stored as
		/// bytes and converted to bool. The two dates are stored as strings and parsed by
		/// DateFromString. GetString throws on a database NULL, and callers such as Refresh and Get
		/// catch and log that.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Inactive = _inactive = Utilities.ConvertType<bool>(rs.GetByte(1), false);
			Type = _type = Utilities.ConvertType<bool>(rs.GetByte(2), false);
			WDNumber = _wDNumber = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			StartDate = _startDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(4));
			EndDate = _endDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(5));
			Revision = _revision = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			UnionSeqNum = _unionSeqNum = rs.GetInt32(7);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
		}

		/// <summary>
		/// Copies the source's properties but not SeqNum or the snapshot fields, so this object
		/// keeps its identity and the next Save updates whichever editable columns now differ.
		/// AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(ProvWageDeters provwagedeters)
		{
			if (provwagedeters != null)
			{
				Inactive = provwagedeters.Inactive;
				Type = provwagedeters.Type;
				WDNumber = provwagedeters.WDNumber;
				StartDate = provwagedeters.StartDate;
				EndDate = provwagedeters.EndDate;
				Revision = provwagedeters.Revision;
				UnionSeqNum = provwagedeters.UnionSeqNum;
				InsertedBy = provwagedeters.InsertedBy;
				InsertedDateTime = provwagedeters.InsertedDateTime;
				LastChangedBy = provwagedeters.LastChangedBy;
				LastChangedDateTime = provwagedeters.LastChangedDateTime;
			}

			AddOnInit(false);
		}

        #region Properties
		/// <summary>
		/// Identity of the row; only code in this assembly sets it, and 0 means not yet inserted.
		/// </summary>
		public int SeqNum { get; internal set; }
		public bool Inactive { get; set; }
		public bool Type { get; set; }
		public string WDNumber { get; set; }
		public Zenlavo.Model.Types.Date StartDate { get; set; }
		public Zenlavo.Model.Types.Date EndDate { get; set; }
		public string Revision { get; set; }
		public int UnionSeqNum { get; set; }
		/// <summary>
		/// Audit columns are filled only from the database through Init; Save never writes them.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region ModelBase implementation
		/// <summary>
		/// Any nonzero SeqNum is taken as an existing row, which is what makes Save choose UPDATE
		/// over INSERT.
		/// </summary>
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		/// <summary>
		/// For a row with SeqNum 42 this is "42"; an unsaved object gives "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}
		public override string DefaultFriendlyName { get { return TABLE; } }
		#endregion

		#region DML functions and queries
		/// <summary>
		/// Runs PreSave, then validation unless skipValidation, then the SQL, then Refresh on
		/// success, then PostSave. If validation reports an error, no SQL runs and PostSave is not
		/// called. Exceptions are logged and added to the returned list.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			IDataValidator dataValidation = null;
			try
			{
				using (SqlCommand m_sqlCommand = DbLogon.SqlCommand)
				{
					// This object is considered an update if the 
					// the primary keys are already loaded.
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// Allow for an override pre operation
						PreSave(operationResponseList, skipValidation);

						if (!skipValidation)
						{
							dataValidation = GetDataValidator();
							operationResponseList.Validation = dataValidation.Validate(ModelOperation.Update);
						}

						if (!operationResponseList.IsError)
						{
							// first is true only until the first changed column is written,
							// so the first column gets no leading comma and every later one does;
							// e.g. changing only Type and Revision gives "SET
							// [Type]=@Type,[Revision]=@Revision".
							bool first = true;
							// Stays false when no property differs from its snapshot. In that case
							// the built UPDATE text (which would read "SET  WHERE") is never
							// executed; only PostSave runs, e.g. when Save is called right after
							// loading.
							bool fieldsToSave = false;
							m_sqlCommand.CommandText = @"UPDATE [dbo].[ProvWageDeters] SET ";
							if ((Inactive != _inactive))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[Inactive]=@Inactive";
								SqlHelper.AddWithValue(m_sqlCommand, "@Inactive", Inactive);
								fieldsToSave = true;
								first = false;
							}
							if ((Type != _type))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[Type]=@Type";
								SqlHelper.AddWithValue(m_sqlCommand, "@Type", Type);
								fieldsToSave = true;
								first = false;
							}
							if ((WDNumber != _wDNumber))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[WDNumber]=@WDNumber";
								SqlHelper.AddWithValue(m_sqlCommand, "@WDNumber", System.Data.SqlDbType.VarChar, WDNUMBER_SIZE, EvalSqlString(false, true, WDNumber));
								fieldsToSave = true;
								first = false;
							}
							if ((StartDate != _startDate))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[StartDate]=@StartDate";
								SqlHelper.AddWithValue(m_sqlCommand, "@StartDate", StartDate);
								fieldsToSave = true;
								first = false;
							}
							if ((EndDate != _endDate))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[EndDate]=@EndDate";
								SqlHelper.AddWithValue(m_sqlCommand, "@EndDate", EndDate);
								fieldsToSave = true;
								first = false;
							}
							if ((Revision != _revision))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[Revision]=@Revision";
								SqlHelper.AddWithValue(m_sqlCommand, "@Revision", System.Data.SqlDbType.VarChar, REVISION_SIZE, EvalSqlString(false, true, Revision));
								fieldsToSave = true;
								first = false;
							}
							if ((UnionSeqNum != _unionSeqNum))
							{
								m_sqlCommand.CommandText += (first ? "" : ",") + @"[UnionSeqNum]=@UnionSeqNum";
								SqlHelper.AddWithValue(m_sqlCommand, "@UnionSeqNum", UnionSeqNum);
								fieldsToSave = true;
								first = false;
							}
							// The WHERE clause matches LastChangedDateTime as well as SeqNum, so
							// the update only reaches the row if that column still holds the value
							// this object last loaded. SQL needs IS NULL for the null case because
							// "= NULL" never matches.
							m_sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(m_sqlCommand, "@SeqNum", SeqNum);
							if (LastChangedDateTime == null)
							{
								m_sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								m_sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(m_sqlCommand, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
							// The command runs only when at least one column changed. A successful
							// update is followed by Refresh, which resets the snapshots and
							// reloads the audit columns the database holds.
							if (fieldsToSave)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(m_sqlCommand, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
									Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					// Otherwise this object should be inserted into the database.
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						// Allow for an override pre operation
						PreSave(operationResponseList, skipValidation);

						if (!skipValidation)
						{
							dataValidation = GetDataValidator();
							operationResponseList.Validation = dataValidation.Validate(ModelOperation.Insert);
						}

						if (!operationResponseList.IsError)
						{
							// Only the seven editable columns are inserted: SeqNum comes back from
							// the identity, and the audit columns are not written by this
							// statement.
							m_sqlCommand.CommandText = @"INSERT INTO [dbo].[ProvWageDeters] ([Inactive],[Type],[WDNumber],[StartDate],[EndDate],[Revision],[UnionSeqNum]) VALUES (@Inactive,@Type,@WDNumber,@StartDate,@EndDate,@Revision,@UnionSeqNum)";
							SqlHelper.AddWithValue(m_sqlCommand, "@Inactive", Inactive);
							SqlHelper.AddWithValue(m_sqlCommand, "@Type", Type);
							SqlHelper.AddWithValue(m_sqlCommand, "@WDNumber", System.Data.SqlDbType.VarChar, WDNUMBER_SIZE, EvalSqlString(false, true, WDNumber));
							SqlHelper.AddWithValue(m_sqlCommand, "@StartDate", StartDate);
							SqlHelper.AddWithValue(m_sqlCommand, "@EndDate", EndDate);
							SqlHelper.AddWithValue(m_sqlCommand, "@Revision", System.Data.SqlDbType.VarChar, REVISION_SIZE, EvalSqlString(false, true, Revision));
							SqlHelper.AddWithValue(m_sqlCommand, "@UnionSeqNum", UnionSeqNum);

							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(m_sqlCommand);
							operationResponseList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh selects by
								// SeqNum; with 0 it would find no row.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// The exception may occur before either branch has built the response list, so one
				// is created here with the operation type implied by ExistsInDatabase.
				if (operationResponseList == null)
					operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}

		/// <summary>
		/// Reloads this object from the row with its current SeqNum, replacing both properties and
		/// snapshots and discarding unsaved edits. It returns false when no row matches (leaving
		/// the object untouched) or when an exception occurs.
		/// </summary>
		public override bool Refresh()
		{
			bool returnBool = false;
			try
			{
				using (SqlCommand m_sqlCommand = DbLogon.SqlCommand)
				{
					m_sqlCommand.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(m_sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = m_sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							returnBool = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				returnBool = false;
			}
			return returnBool;
		}
		/// <summary>
		/// The column order here must match the ordinals Init reads. WITH(NOLOCK) reads without
		/// shared locks, so uncommitted data can be returned. The trailing space lets callers
		/// append WHERE directly.
		/// </summary>
		static internal string BASE_QUERY = @"SELECT [ProvWageDeters].[SeqNum],[ProvWageDeters].[Inactive],[ProvWageDeters].[Type],[ProvWageDeters].[WDNumber],[ProvWageDeters].[StartDate],[ProvWageDeters].[EndDate],[ProvWageDeters].[Revision],[ProvWageDeters].[UnionSeqNum],[ProvWageDeters].[InsertedBy],[ProvWageDeters].[InsertedDateTime],[ProvWageDeters].[LastChangedBy],[ProvWageDeters].[LastChangedDateTime] FROM [dbo].[ProvWageDeters] WITH(NOLOCK) ";

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query throws.
		/// </summary>
		public static ProvWageDeters Get(int SeqNum)
		{
			ProvWageDeters returnValue = null;
			try
			{
				using (SqlCommand m_sqlCommand = DbLogon.SqlCommand)
				{
					m_sqlCommand.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(m_sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = m_sqlCommand.ExecuteReader())
					{
						if (rs.Read())
							returnValue = new ProvWageDeters(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				returnValue = null;
			}
			return returnValue;
		}
		/// <summary>
		/// AddSqlInClause appends the IN condition on SeqNum and its parameters after "WHERE ".
		/// Rows come back in reader order. On an exception, any rows already read are discarded and
		/// an empty list is returned.
		/// </summary>
		public static List<ProvWageDeters> Get(List<int> SeqNum)
		{
			List<ProvWageDeters> list = new List<ProvWageDeters>();
			try
			{
				using (SqlCommand m_sqlCommand = DbLogon.SqlCommand)
				{
					m_sqlCommand.CommandText = BASE_QUERY + @"WHERE ";
					SqlHelper.AddSqlInClause<int>(m_sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = m_sqlCommand.ExecuteReader())
					{
						while (rs.Read())
							list.Add(new ProvWageDeters(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<ProvWageDeters>();
			}
			return list;
		}

		/// <summary>
		/// Undoes unsaved edits by copying every snapshot field, including SeqNum and the audit
		/// values, back into its property.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Inactive = _inactive;
			Type = _type;
			WDNumber = _wDNumber;
			StartDate = _startDate;
			EndDate = _endDate;
			Revision = _revision;
			UnionSeqNum = _unionSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validates unless skipped, deletes by SeqNum, and calls PostDelete whatever the delete
		/// result. On success it clears SeqNum and the audit values in both properties and
		/// snapshots, so the object counts as new and a later Save inserts its remaining values as
		/// a fresh row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidation = null;
			try
			{
				using (SqlCommand m_sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dataValidation = GetDataValidator();
						operationResponseList.Validation = dataValidation.Validate(ModelOperation.Delete);
					}

					if (!operationResponseList.IsError)
					{
						m_sqlCommand.CommandText = @"DELETE FROM [dbo].[ProvWageDeters] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(m_sqlCommand, "@SeqNum", SeqNum);

						SqlResponse deleteResult = SqlHelper.ExecuteDeleteWithErrorReporting(m_sqlCommand);
						operationResponseList.AddResult("Delete", deleteResult);
						PostDelete(operationResponseList);

						if (!deleteResult.IsError)
						{
							SeqNum = 0;
							InsertedBy = "";
							InsertedDateTime = null;
							LastChangedBy = "";
							LastChangedDateTime = null;

							_seqNum = 0;
							_insertedBy = @"";
							_insertedDateTime = null;
							_lastChangedBy = @"";
							_lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				operationResponseList.AddResult("Delete", e);
			}
			return operationResponseList;
		}
		#endregion
		#region ToString/Equals/GetHashCode
		public override string ToString()
		{
			return "ProvWageDeters";
		}

		/// <summary>
		/// Equality depends only on SeqNum, so two different unsaved objects (both SeqNum 0)
		/// compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is ProvWageDeters && ((ProvWageDeters)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Uses SeqNum alone, matching Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion
#region Helpers
		/// <summary>
		/// Inverse view of Inactive; setting Active to true stores Inactive as false.
		/// </summary>
		public bool Active { get { return !Inactive; } set { Inactive = !value; } }

		#endregion

		/// <summary>
		/// Hook called by each constructor and by Merge. It receives true only from the default
		/// constructor and does nothing in this class.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
		}

		/// <summary>
		/// Empty override; Save calls it after a successful save attempt or when no columns
		/// changed.
		/// </summary>
		protected override void PostSave(OperationResponseList operationResponseList, bool skipValidation)
		{
		}
	}
}
