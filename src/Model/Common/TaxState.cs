/*
 * Maps rows of the dbo.TaxState table, each holding a state name, state ID, gross amount and state
 * withheld tax for one tax form, to TaxState objects and writes edits back. Every loaded object
 * keeps two copies of each column: public properties that callers edit, and private cached fields
 * holding the values last read from the database. Save compares the two copies to build an UPDATE
 * of only the changed columns, or runs an INSERT when SeqNum is zero. After a successful write,
 * Refresh rereads the row through Init, which realigns both copies. The lookup methods log
 * exceptions and return null or a list instead of throwing.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

#endregion

namespace Zenlavo.Model.Common
{
	public class TaxState : AbstractModel, Zenlavo.Model.Interfaces.ITaxState
	{
		#region Logger Variables

		private static readonly Logger LOG = LogManager.GetLogger(typeof(TaxState).FullName);

		#endregion

		#region Cached Variables

		/// <summary>
		/// Last values read from the database. Save compares each property against these to choose
		/// the columns it updates, and ResetFromCached copies them back over the properties.
		/// </summary>
		private int _seqNum;
		private int _taxFormSeqNum;
		private string _stateName;
		private string _stateID;
		private double _gross;
		private double _stateWithheldTax;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Database Variables

		public static readonly string TABLE = "TaxState";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_TaxFormSeqNum = "TaxFormSeqNum";
		public static readonly string CN_StateName = "StateName";
		public static readonly string CN_StateID = "StateID";
		public static readonly string CN_Gross = "Gross";
		public static readonly string CN_StateWithheldTax = "StateWithheldTax";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Parameter lengths sent with StateName and StateID on insert and update; StateName is
		/// sized for two characters.
		/// </summary>
		public static readonly int STATENAME_SIZE = 2;
		public static readonly int STATEID_SIZE = 20;

		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here must match the ordinals read in Init (0 to 9). WITH(NOLOCK) reads
		/// without shared locks, so uncommitted rows can appear. The trailing space matters because
		/// Refresh and Get append "WHERE" with no leading space.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [TaxState].[SeqNum],[TaxState].[TaxFormSeqNum],[TaxState].[StateName],[TaxState].[StateID],[TaxState].[Gross],[TaxState].[StateWithheldTax],[TaxState].[InsertedBy],[TaxState].[InsertedDateTime],[TaxState].[LastChangedBy],[TaxState].[LastChangedDateTime] FROM [dbo].[TaxState] WITH(NOLOCK) ";

		#endregion

		#region Database Methods

		/// <summary>
		/// Removes every row in one statement. A failure is logged and added to the returned list
		/// rather than thrown.
		/// </summary>
		public static OperationResponseList Truncate()
		{
			OperationResponseList lstResponse = new OperationResponseList(ModelOperation.Delete, false, TABLE);
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = "TRUNCATE TABLE dbo.[TaxState];";
					sqlCommand.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				lstResponse.AddResult("Truncate", ex);
			}
			return lstResponse;
		}

		#endregion

		#region Business Methods

		/// <summary>
		/// Returns an empty list when the form has no rows. The catch does not reset the list, so
		/// after a mid-read failure the rows read so far are still returned.
		/// </summary>
		public static List<TaxState> GetForTaxForm(int inTaxFormSeqNum)
		{
			List<TaxState> cslResult = new List<TaxState>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + " WHERE [TaxFormSeqNum] = @TaxFormSeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@TaxFormSeqNum", inTaxFormSeqNum);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							cslResult.Add(new TaxState(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
			}
			return cslResult;
		}
		/// <summary>
		/// Reads only the first matching row. The query has no ORDER BY, so if several rows share
		/// the form and state, which one comes back is not fixed. Returns null when no row matches
		/// or on error.
		/// </summary>
		public static TaxState GetForTaxFormByState(int inTaxFormSeqNum, string state)
		{
			TaxState btsResult = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText =  BASE_QUERY + " WHERE [TaxFormSeqNum] = @TaxFormSeqNum and [StateName] = @State";
					SqlHelper.AddWithValue(sqlCommand, "@TaxFormSeqNum", inTaxFormSeqNum);
					SqlHelper.AddWithValue(sqlCommand, "@State", state);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							btsResult = new TaxState(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				btsResult = null;
			}
			return btsResult;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Properties and cached fields both start at zero, empty or null. SeqNum 0 makes
		/// ExistsInDatabase false, so a new object is inserted by Save.
		/// </summary>
		public TaxState()
		{
			SeqNum = _seqNum = 0;
			TaxFormSeqNum = _taxFormSeqNum = 0;
			StateName = _stateName = "";
			StateID = _stateID = "";
			Gross = _gross = 0;
			StateWithheldTax = _stateWithheldTax = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, the copy keeps SeqNum 0 and is saved as a new
		/// row. With false, the cache equals the properties, so an immediate Save updates no
		/// columns. A null source leaves the defaults, and AddOnInit(false) is skipped.
		/// </summary>
		public TaxState(TaxState taxstate, bool clearPrimaryKey = true)
			: this()
		{
			if (taxstate != null)
			{
				if (clearPrimaryKey == false)
				{
					SeqNum = _seqNum = taxstate.SeqNum;
				}
				TaxFormSeqNum = _taxFormSeqNum = taxstate.TaxFormSeqNum;
				StateName = _stateName = taxstate.StateName;
				StateID = _stateID = taxstate.StateID;
				Gross = _gross = taxstate.Gross;
				StateWithheldTax = _stateWithheldTax = taxstate.StateWithheldTax;
				InsertedBy = _insertedBy = taxstate.InsertedBy;
				InsertedDateTime = _insertedDateTime = taxstate.InsertedDateTime;
				LastChangedBy = _lastChangedBy = taxstate.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = taxstate.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by every lookup; the reader must be positioned on a row selected with BASE_QUERY.
		/// </summary>
		internal TaxState(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Sets both the property and the cached field for each column, so right after a load or
		/// Refresh no column counts as changed.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			TaxFormSeqNum = _taxFormSeqNum = rs.GetInt32(1);
			StateName = _stateName = rs.GetString(2).EvalStringIgnoreTab();
			StateID = _stateID = rs.GetString(3).EvalStringIgnoreTab();
			Gross = _gross = rs.GetDouble(4);
			StateWithheldTax = _stateWithheldTax = rs.GetDouble(5);
			InsertedBy = _insertedBy = rs.GetString(6).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(7);
			LastChangedBy = _lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(9);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Copies everything except SeqNum into the properties only, leaving the cache alone. A
		/// later Save on a stored row therefore writes the differences. For example, cached Gross
		/// 100 merged with Gross 120 gives an UPDATE of [Gross] alone. The audit columns are copied
		/// but Save never writes them.
		/// </summary>
		public void Merge(TaxState taxstate)
		{
			if (taxstate != null)
			{
				TaxFormSeqNum = taxstate.TaxFormSeqNum;
				StateName = taxstate.StateName;
				StateID = taxstate.StateID;
				Gross = taxstate.Gross;
				StateWithheldTax = taxstate.StateWithheldTax;
				InsertedBy = taxstate.InsertedBy;
				InsertedDateTime = taxstate.InsertedDateTime;
				LastChangedBy = taxstate.LastChangedBy;
				LastChangedDateTime = taxstate.LastChangedDateTime;
			}

			AddOnInit(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Identity key of the row; 0 means not yet stored.
		/// </summary>
		public int SeqNum { get; internal set; }

		public int TaxFormSeqNum { get; set; }

		public string StateName { get; set; }

		public string StateID { get; set; }

		public double Gross { get; set; }

		public double StateWithheldTax { get; set; }

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region Base Methods

		public override bool ExistsInDatabase { get { return (SeqNum != 0); } }

		public override bool IsInsert { get { return (!ExistsInDatabase); } }

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName { get { return TABLE; } }

		#endregion

		#region Database Methods

		/// <summary>
		/// A validation error skips both the SQL and PostSave. An exception is logged and returned
		/// in the list instead of thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList lstResponse = null;

			IDataValidator validation = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase == true)
					{
						lstResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(lstResponse, skipValidation);
						if (skipValidation == false)
						{
							validation = GetDataValidator();
							lstResponse.Validation = validation.Validate(ModelOperation.Update);
						}
						if (lstResponse.IsError == false)
						{
							// isfirst puts a comma before every SET item except the first;
							// saveRecord records whether any column changed.
							bool isfirst = true;
							bool saveRecord = false;
							sqlCommand.CommandText = "UPDATE [dbo].[TaxState] SET ";
							if (TaxFormSeqNum != _taxFormSeqNum)
							{
								sqlCommand.CommandText += (isfirst ? "" : ",") + "[TaxFormSeqNum]=@TaxFormSeqNum";
								SqlHelper.AddWithValue(sqlCommand, "@TaxFormSeqNum", TaxFormSeqNum);
								saveRecord = true;
								isfirst = false;
							}
							if (StateName != _stateName)
							{
								sqlCommand.CommandText += (isfirst ? "" : ",") + "[StateName]=@StateName";
								SqlHelper.AddWithValue(sqlCommand, "@StateName", SqlDbType.VarChar, STATENAME_SIZE, (AbstractBaseModel.EvalSqlString(false, true, StateName)));
								saveRecord = true;
								isfirst = false;
							}
							if (StateID != _stateID)
							{
								sqlCommand.CommandText += (isfirst ? "" : ",") + "[StateID]=@StateID";
								SqlHelper.AddWithValue(sqlCommand, "@StateID", SqlDbType.VarChar, STATEID_SIZE, (AbstractBaseModel.EvalSqlString(false, true, StateID)));
								saveRecord = true;
								isfirst = false;
							}
							// Doubles are compared exactly, so any difference at all, even a tiny
							// one, marks the column as changed.
							if (Gross != _gross)
							{
								sqlCommand.CommandText += (isfirst ? "" : ",") + "[Gross]=@Gross";
								SqlHelper.AddWithValue(sqlCommand, "@Gross", Gross);
								saveRecord = true;
								isfirst = false;
							}
							if (StateWithheldTax != _stateWithheldTax)
							{
								sqlCommand.CommandText += (isfirst ? "" : ",") + "[StateWithheldTax]=@StateWithheldTax";
								SqlHelper.AddWithValue(sqlCommand, "@StateWithheldTax", StateWithheldTax);
								saveRecord = true;
								isfirst = false;
							}
							// If only StateID changed, the text becomes "UPDATE [dbo].[TaxState]
							// SET [StateID]=@StateID WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
							// The row must still carry the LastChangedDateTime this object holds.
							// If another writer has changed it since the load, no row matches, and
							// the reported result reflects that.
							if (LastChangedDateTime == null)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column differs, no SQL runs, but PostSave still does.
							if (saveRecord == true)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								lstResponse.AddResult("Save", sqlResponse);
								if (sqlResponse.IsError == false)
								{
									// Reloads the row so the cache and the audit columns match
									// what was stored.
									Refresh();
								}
							}

							PostSave(lstResponse, skipValidation);
						}
					}
					else
					{
						lstResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(lstResponse, skipValidation);
						if (skipValidation == false)
						{
							validation = GetDataValidator();
							lstResponse.Validation = validation.Validate(ModelOperation.Insert);
						}
						if (lstResponse.IsError == false)
						{
							// Only five columns are supplied; SeqNum comes from the identity, and
							// the audit columns take whatever the table gives them, which Refresh
							// then reads back.
							sqlCommand.CommandText = "INSERT INTO [dbo].[TaxState] ([TaxFormSeqNum],[StateName],[StateID],[Gross],[StateWithheldTax]) VALUES (@TaxFormSeqNum,@StateName,@StateID,@Gross,@StateWithheldTax)";
							SqlHelper.AddWithValue(sqlCommand, "@TaxFormSeqNum", TaxFormSeqNum);
							SqlHelper.AddWithValue(sqlCommand, "@StateName", SqlDbType.VarChar, STATENAME_SIZE, (AbstractBaseModel.EvalSqlString(false, true, StateName)));
							SqlHelper.AddWithValue(sqlCommand, "@StateID", SqlDbType.VarChar, STATEID_SIZE, (AbstractBaseModel.EvalSqlString(false, true, StateID)));
							SqlHelper.AddWithValue(sqlCommand, "@Gross", Gross);
							SqlHelper.AddWithValue(sqlCommand, "@StateWithheldTax", StateWithheldTax);
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							lstResponse.AddResult("Save", sqlResponse);
							if (sqlResponse.IsError == false)
							{
								// SeqNum must be set before Refresh, which looks the row up by it.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(lstResponse, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception comes before lstResponse is assigned, such as from getting the
				// command, a list is created here to carry it.
				if (lstResponse == null) lstResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				lstResponse.AddResult("Save", ex);
			}

			return lstResponse;
		}

		/// <summary>
		/// Returns false and leaves the object untouched when no row has this SeqNum (for example
		/// 0, or after a delete) or on error.
		/// </summary>
		public override bool Refresh()
		{
			bool returnVal = false;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							returnVal = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				returnVal = false;
			}

			return returnVal;
		}

		/// <summary>
		/// Returns null when the key is not found or the query fails.
		/// </summary>
		public static TaxState Get(int SeqNum)
		{
			TaxState returnVal = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							returnVal = new TaxState(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				returnVal = null;
			}

			return returnVal;
		}

		/// <summary>
		/// AddSqlInClause supplies the condition after "WHERE ". On error the partial list is
		/// discarded and an empty one returned.
		/// </summary>
		public static List<TaxState> Get(List<int> SeqNum)
		{
			List<TaxState> returnVal = new List<TaxState>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							returnVal.Add(new TaxState(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				returnVal = new List<TaxState>();
			}

			return returnVal;
		}

		/// <summary>
		/// Throws away unsaved edits by copying the cached values back, including SeqNum.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			TaxFormSeqNum = _taxFormSeqNum;
			StateName = _stateName;
			StateID = _stateID;
			Gross = _gross;
			StateWithheldTax = _stateWithheldTax;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// PostDelete runs whether or not the delete succeeded. On success, only the key and audit
		/// values are cleared; the data fields are kept, so a later Save inserts the object as a
		/// new row.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList lstResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validation = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (skipValidation == false)
					{
						validation = GetDataValidator();
						lstResponse.Validation = validation.Validate(ModelOperation.Delete);
					}

					if (lstResponse.IsError == false)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[TaxState] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						lstResponse.AddResult("Delete", sqlResponse);
						PostDelete(lstResponse);
						if (sqlResponse.IsError == false)
						{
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
				lstResponse.AddResult("Delete", ex);
			}
			return lstResponse;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Returns the same text for every instance; DefaultFriendlyIdentity carries the key.
		/// </summary>
		public override string ToString()
		{
			return "TaxState";
		}

		/// <summary>
		/// Equality uses SeqNum alone, so two unsaved objects, both 0, are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ((obj == null) || !(obj is TaxState))
				return false;

			else
				return ((TaxState)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Matches Equals. The hash changes when an insert assigns SeqNum, so an object placed in a
		/// hash-based collection before saving will not be found there afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion
	}
}
