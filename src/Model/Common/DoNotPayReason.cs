/*
 * Maps rows of the DoNotPayReason table to objects and writes them back through commands from
 * Database.DbLogon. Each instance holds two copies of every column: private underscore fields with
 * the values last constructed or loaded, and public properties that callers edit. Save compares
 * Reason with its cached field to decide whether an UPDATE is needed, and matches the row on
 * SeqNum and LastChangedDateTime. After a successful write, Refresh reloads both copies through
 * Init. A SeqNum above zero marks a row as already stored, and new keys come from MAX(SeqNum)+1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Zenlavo.Utility;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
namespace Zenlavo.Model.Common
{
	/// <summary>
	/// There exists one instance for each row of the [DoNotPayReason] table.
	/// </summary>
	public class DoNotPayReason : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(DoNotPayReason).FullName);

		/// <summary>
		/// Table and column names kept as constants for callers that build their own SQL against
		/// this table.
		/// </summary>
		public static readonly String TABLE = "DoNotPayReason";
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Reason = "Reason";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int REASON_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Init reads columns by ordinal 0 to 5, so this SELECT list must keep this order. The
		/// trailing space lets callers append a WHERE clause directly, and WITH(NOLOCK) lets the
		/// read see uncommitted rows.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [DoNotPayReason].[SeqNum],[DoNotPayReason].[Reason],[DoNotPayReason].[InsertedBy],"+
		"[DoNotPayReason].[InsertedDateTime],[DoNotPayReason].[LastChangedBy],[DoNotPayReason].[LastChangedDateTime] "+
		"FROM [dbo].[DoNotPayReason] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of the last constructed or loaded values; Save compares Reason against _reason
		/// to detect an edit, and ResetFromCached copies these back to the properties.
		/// </summary>
		private byte _seqNum;
		private String _reason;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		public DoNotPayReason() : base()
		{
			// SeqNum 0 means the instance is not stored yet, so ExistsInDatabase is false and Save
			// takes the insert path.
			_seqNum = 0;
			SeqNum = _seqNum;
			_reason = "";
			Reason = _reason;
			_insertedBy = "";
			InsertedBy = _insertedBy;
			_insertedDateTime = null;
			InsertedDateTime = _insertedDateTime;
			_lastChangedBy = "";
			LastChangedBy = _lastChangedBy;
			_lastChangedDateTime = null;
			LastChangedDateTime = _lastChangedDateTime;
			AddOnInit(true);
		}
		
		/// <summary>
		/// With clearPrimaryKey left true, the copy keeps SeqNum 0, so saving it inserts a new row
		/// rather than updating the source's row. A null source leaves the defaults from this()
		/// unchanged.
		/// </summary>
		public DoNotPayReason(DoNotPayReason donotpayreason, bool clearPrimaryKey = true) : this()
		{
			if (donotpayreason != null)
			{
				if (!clearPrimaryKey)
				{
					_seqNum = donotpayreason.SeqNum;
					SeqNum = _seqNum;
				}
				_reason = donotpayreason.Reason;
				Reason = _reason;
				_insertedBy = donotpayreason.InsertedBy;
				InsertedBy = _insertedBy;
				_insertedDateTime = donotpayreason.InsertedDateTime;
				InsertedDateTime = _insertedDateTime;
				_lastChangedBy = donotpayreason.LastChangedBy;
				LastChangedBy = _lastChangedBy;
				_lastChangedDateTime = donotpayreason.LastChangedDateTime;
				LastChangedDateTime = _lastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be positioned on a row produced by BASE_QUERY; the caller's
		/// Read() call does this.
		/// </summary>
		internal DoNotPayReason(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Both the cached field and the property get the same value, so a freshly loaded instance
		/// has no pending change. GetString is used for ordinals 1, 2 and 4, which assumes those
		/// columns are not NULL; the date columns go through GetNullableDate instead.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			_seqNum = rs.GetByte(0);
			SeqNum = _seqNum;
			_reason = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Reason = _reason;
			_insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedBy = _insertedBy;
			_insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
			InsertedDateTime = _insertedDateTime;
			_lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedBy = _lastChangedBy;
			_lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Merge the provided instance with this one.
		/// </summary>
		/// <param name="donotpayreason">The instance that will be merged.</param>
		public void Merge(DoNotPayReason donotpayreason)
		{
			if (donotpayreason != null)
			{
				// Only the public properties change, not the cached fields or SeqNum, so a Reason
				// taken from the other instance shows up as a change on the next Save. The
				// LastChangedDateTime copied here is the value the UPDATE will match against.
				Reason = donotpayreason.Reason;
				InsertedBy = donotpayreason.InsertedBy;
				InsertedDateTime = donotpayreason.InsertedDateTime;
				LastChangedBy = donotpayreason.LastChangedBy;
				LastChangedDateTime = donotpayreason.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// Gets or sets SeqNum. 
		/// The SqlDbType of the underlying database column is TinyInt.
		/// </summary>
		public byte SeqNum { get; internal set; }

		/// <summary>
		/// Gets or sets Reason.
		/// The SqlDbType of the underlying database column is VarChar.
		/// </summary>
		public String Reason { get; set; }

		/// <summary>
		/// Gets or sets InsertedBy.
		/// The SqlDbType of the underlying database column is VarChar.
		/// </summary>
		public String InsertedBy { get; internal set; }

		/// <summary>
		/// Gets or sets InsertedDateTime.
		/// The SqlDbType of the underlying database column is DateTime.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Gets or sets LastChangedBy.
		/// The SqlDbType of the underlying database column is VarChar.
		/// </summary>
		public String LastChangedBy { get; internal set; }

		/// <summary>
		/// Gets or sets LastChangedDateTime.
		/// The SqlDbType of the underlying database column is DateTime.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

		public override bool IsInsert { get { return !ExistsInDatabase; } }

		public override String DefaultFriendlyIdentity { get
		{
			return SeqNum.ToString();
		}}

		public override String DefaultFriendlyName { get { return TABLE; } }
		
		/// <summary>
		/// Picks UPDATE or INSERT from ExistsInDatabase. If validation fails, or the response is
		/// otherwise in error, no SQL runs and PostSave is skipped.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!response.IsError)
						{
							// Reason is the only column this UPDATE can change. Example: with
							// cached "Lost" and property "Lost check", the command becomes UPDATE
							// ... SET [Reason]=@Reason WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							bool first = true;
							bool performUpdate = false;
							cmd.CommandText = "UPDATE [dbo].[DoNotPayReason] SET ";
							if (Reason != _reason)
							{
								cmd.CommandText += (first ? "" : ",") + "[Reason]=@Reason";
								SqlHelper.AddWithValue(cmd, "@Reason", SqlDbType.VarChar, REASON_SIZE, AbstractBaseModel.EvalSqlString(false, true, Reason));
								performUpdate = true;
								first = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// A NULL timestamp must be matched with IS NULL, because = NULL never
							// matches in SQL. In both branches the row only matches while the
							// stored LastChangedDateTime still equals the value this instance
							// holds.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When Reason is unchanged, no statement is executed, yet PostSave
							// still runs with the response.
							if (performUpdate)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Reloading updates both the cached fields and the stored
									// audit values, so the next Save compares against what is now
									// in the table.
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
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!response.IsError)
						{
							// Only SeqNum and Reason are written; the audit columns are not set by
							// this statement, and Refresh picks up whatever the table then holds.
							cmd.CommandText = "INSERT INTO [dbo].[DoNotPayReason] ([SeqNum],[Reason]) VALUES (@SeqNum,@Reason)";
							// The key is taken from MAX(SeqNum)+1 just before the insert, and the
							// cast narrows the result to a byte.
							SeqNum = (byte)(GetNextIdentity());
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlHelper.AddWithValue(cmd, "@Reason", SqlDbType.VarChar, REASON_SIZE, AbstractBaseModel.EvalSqlString(false, true, Reason));
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								Refresh();
							}
							else
							{
								// Putting the key back to 0 keeps ExistsInDatabase false, so a
								// retry takes the insert path again.
								SeqNum = 0;
							}
							PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				// If the command cannot be created, response is still null here, so one is made
				// to carry the failure.
				if (response == null)
				{
					response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				response.AddResult("Save", exception);
			}
			return response;
		}
		
		/// <summary>
		/// Returns false when no row has the current SeqNum or when an error is logged. In both
		/// cases the instance is left as it was.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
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
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				success = false;
			}
			return success;
		}
		
		/// <summary>
		/// Returns null both when no row matches and when the query fails, so callers cannot tell
		/// these cases apart.
		/// </summary>
		public static DoNotPayReason Get(byte SeqNum)
		{
			DoNotPayReason donotpayreason = null;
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
							donotpayreason = new DoNotPayReason(rs);
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				donotpayreason = null;
			}
			return donotpayreason;
		}

		/// <summary>
		/// AddSqlInClause supplies the condition that follows WHERE. Keys with no row are simply
		/// absent from the result, and any error yields an empty list.
		/// </summary>
		public static List<DoNotPayReason> Get(List<byte> SeqNum)
		{
			List<DoNotPayReason> list = new List<DoNotPayReason>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							list.Add(new DoNotPayReason(rs));
						}
					}
				}
			}
			catch (Exception exception)
			{
				LOG.Error(exception);
				list = new List<DoNotPayReason>();
			}
			return list;
		}

		/// <summary>
		/// Convenience method that will reset the properties of this instance to the values they had when this instance was first constructed.
		/// This could be useful if you retrieve a row from the database and use it for the session, but have no update capabilities in your application.
		/// If you have made any changes to this instance, you may revert them.
		/// </summary>
		public void ResetFromCached()
		{
			// The revert only reaches back to the last construction, Init or Delete, because those
			// are the only places that write the cached fields.
			SeqNum = _seqNum;
			Reason = _reason;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
}

		/// <summary>
		/// Unlike Save, there is no PreDelete step. PostDelete runs whether or not the DELETE
		/// reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[DoNotPayReason] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);
						PostDelete(response);
						if (!sqlResponse.IsError)
						{
							// After a successful delete, the key and audit values are cleared but
							// Reason and _reason are kept, so a later Save inserts the same reason
							// under a new key.
							_seqNum = 0;
							SeqNum = _seqNum;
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
			catch (Exception exception)
			{
				LOG.Error(exception);
				response.AddResult("Delete", exception);
			}
			return response;
		}

		public override String ToString()
		{
			return "DoNotPayReason";
		}

		/// <summary>
		/// Equality and the hash depend only on SeqNum, so two unsaved instances (both 0) compare
		/// equal, and so do instances that hold different Reason text for the same key.
		/// </summary>
		public override bool Equals(Object obj) 
		{
            return obj != null && obj is DoNotPayReason && ((DoNotPayReason)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode() 
		{
			return SeqNum.GetHashCode();
		}

		public override bool ExistsInDatabase
		{
			get
			{
				// Example: a new instance has SeqNum 0, so this is false; after a successful
				// insert that assigns 3, it is true.
				return SeqNum > 0;
			}
		}

		/// <summary>
		/// MAX over an empty table yields NULL, so for that case the result depends on the value 1
		/// passed to ExecuteScalar.
		/// </summary>
		protected override Object GetNextIdentity()
		{
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT MAX([SeqNum])+1 FROM [dbo].[DoNotPayReason] WITH(NOLOCK)";
				return SqlHelper.ExecuteScalar<byte>(cmd, 1);
			}
		}

		/// <summary>
		/// Get all instances of the DoNotPayReason class.
		/// </summary>
		/// <returns>A list of DoNotPayReason instances that represent each row of the table.</returns>
		public static List<DoNotPayReason> List()
		{
			// Unlike the Get overloads, this method has no catch block, so a database error
			// propagates to the caller.
			List<DoNotPayReason> list = new List<DoNotPayReason>();
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY;
				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while(rs.Read())
					{
						list.Add(new DoNotPayReason(rs));
					}
				}
			}
			return list;
		}
		
		/// <summary>
		/// Get the DoNotPayReason String.
		/// </summary>
		/// <param name="inDonNotPaySeqNum">SeqNum</param>
		/// <returns>A String of the DoNotPayReason.</returns>
		public static String GetDoNotPayReasonString(byte inDonNotPaySeqNum)
		{
			// The "" passed to ExecuteScalar is what this method returns when no row matches.
			String DoNotPayReasonString = "";
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select [Reason] from [dbo].[DoNotPayReason] Where [SeqNum] = @SeqNum";
				SqlHelper.AddWithValue(cmd, "@SeqNum", inDonNotPaySeqNum);
				DoNotPayReasonString = SqlHelper.ExecuteScalar<String>(cmd, "");
			}
			return DoNotPayReasonString;
		}
		
		/// <summary>
		/// Get the DoNotPayReason SeqNum.
		/// </summary>
		/// <param name="inDonNotPayReason">Reason</param>
		/// <returns>A SeqNum of the DoNotPayReason.</returns>
		public static byte GetDoNotPayReason(string inDonNotPayReason)
		{
			// A result of 0 here is the same value that marks an instance as not stored, so the
			// result cannot be told apart from a key.
			byte DoNotPaySeqNum = 0;
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select [SeqNum] from [dbo].[DoNotPayReason] Where [Reason] = @Reason";
				SqlHelper.AddWithValue(cmd, "@Reason", inDonNotPayReason);
				DoNotPaySeqNum = SqlHelper.ExecuteScalar<byte>(cmd, 0);
			}
			return DoNotPaySeqNum;
		}

}}
