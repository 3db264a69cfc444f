/*
 * Maps one row of the dbo EEPAYI table to an object and saves, reloads and deletes it with
 * parameterized SQL. Each column is held twice: a public property with the current value and a
 * private field with the value last read from or written to the database. Init fills both from a
 * reader whose column order is fixed by BASE_QUERY. Save sends an INSERT when SeqNum is zero;
 * otherwise it compares each property with its field and sends an UPDATE of only the changed
 * columns. After a successful write, Save calls Refresh to reload both copies, and ResetFromCached
 * undoes unsaved edits by copying the fields back into the properties.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	public class EEPAYI : AbstractModel
	{
		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(EEPAYI).FullName);

		public static readonly string TABLE = "EEPAYI";

		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PERSeqNum = "PERSeqNum";
		public static readonly string CN_SSNumber = "SSNumber";
		public static readonly string CN_ActNum = "ActNum";
		public static readonly string CN_TRNumber = "TRNumber";
		public static readonly string CN_DepositType = "DepositType";
		public static readonly string CN_Amount = "Amount";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here is the ordinal order Init reads, so the two must change together.
		/// NOLOCK lets reads see uncommitted rows, and the trailing space lets callers append a
		/// WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EEPAYI].[SeqNum],[EEPAYI].[PERSeqNum],[EEPAYI].[SSNumber],[EEPAYI].[ActNum],[EEPAYI].[TRNumber],[EEPAYI].[DepositType],[EEPAYI].[Amount],[EEPAYI].[InsertedBy],[EEPAYI].[InsertedDateTime],[EEPAYI].[LastChangedBy],[EEPAYI].[LastChangedDateTime] FROM [dbo].[EEPAYI] WITH(NOLOCK) ";
		#region Private Fields
		/// <summary>
		/// These fields are the snapshot of the last loaded or saved values. Save's UPDATE compares
		/// the properties against them, and ResetFromCached restores the properties from them.
		/// </summary>
		private int _seqNum;
		private int _pERSeqNum;
		private string _sSNumber;
		private string _actNum;
		private string _tRNumber;
		private string _depositType;
		private double _amount;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion Private Fields

		#region Constructors
		/// <summary>
		/// Setting both the property and the field to the same default means a new object has no
		/// pending changes. Its SeqNum of 0 makes the first Save an INSERT.
		/// </summary>
		public EEPAYI()
		{
			// Default value initialization
			SeqNum = _seqNum = 0;
			PERSeqNum = _pERSeqNum = 0;
			SSNumber = _sSNumber = "";
			ActNum = _actNum = "";
			TRNumber = _tRNumber = "";
			DepositType = _depositType = "";
			Amount = _amount = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			
			AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, the copy keeps SeqNum 0, so saving it inserts
		/// a new row rather than updating the source's row.
		/// </summary>
		public EEPAYI(EEPAYI eepayi, bool clearPrimaryKey = true)
			: this()
		{
			if (eepayi != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = eepayi.SeqNum;
				}
				PERSeqNum = _pERSeqNum = eepayi.PERSeqNum;
				SSNumber = _sSNumber = eepayi.SSNumber;
				ActNum = _actNum = eepayi.ActNum;
				TRNumber = _tRNumber = eepayi.TRNumber;
				DepositType = _depositType = eepayi.DepositType;
				Amount = _amount = eepayi.Amount;
				InsertedBy = _insertedBy = eepayi.InsertedBy;
				InsertedDateTime = _insertedDateTime = eepayi.InsertedDateTime;
				LastChangedBy = _lastChangedBy = eepayi.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = eepayi.LastChangedDateTime;

				// AddOnInit has already run with true inside this(), so a non-null source makes it
				// run a second time with false.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Only used for rows already positioned by Read, so the object starts with its fields
		/// equal to the stored row.
		/// </summary>
		internal EEPAYI(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal 0 to 10 in BASE_QUERY order, writing both the property and the field so
		/// the object has no pending changes afterwards.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum						= rs.GetInt32(0);
			PERSeqNum = _pERSeqNum					= rs.GetInt32(1);
			// GetString cannot read a database NULL, so a NULL in any of these string columns
			// throws here. The two date columns go through GetNullableDate and may be null.
			SSNumber = _sSNumber					= Utilities.EvalStringIgnoreTab(rs.GetString(2));
			ActNum = _actNum						= Utilities.EvalStringIgnoreTab(rs.GetString(3));
			TRNumber = _tRNumber					= Utilities.EvalStringIgnoreTab(rs.GetString(4));
			DepositType = _depositType				= Utilities.EvalStringIgnoreTab(rs.GetString(5));
			Amount = _amount						= rs.GetDouble(6);
			InsertedBy = _insertedBy				= Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedDateTime = _insertedDateTime	= SqlHelper.GetNullableDate(rs, 8);
			LastChangedBy = _lastChangedBy			= Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}

		/// <summary>
		/// Used to merge non-key field data (keys are not merged).
		/// Used to allow DAO merging of incoming / outgoing models that may be different instances.
		/// </summary>
		public void Merge(EEPAYI eepayi)
		{
			if (eepayi != null)
			{
				// Only the properties change, not the cached fields, so merged values show up as
				// differences and the next Save writes them. The audit columns are copied too,
				// although Save never writes them.
				PERSeqNum = eepayi.PERSeqNum;
				SSNumber = eepayi.SSNumber;
				ActNum = eepayi.ActNum;
				TRNumber = eepayi.TRNumber;
				DepositType = eepayi.DepositType;
				Amount = eepayi.Amount;
				InsertedBy = eepayi.InsertedBy;
				InsertedDateTime = eepayi.InsertedDateTime;
				LastChangedBy = eepayi.LastChangedBy;
				LastChangedDateTime = eepayi.LastChangedDateTime;
			}
			// This runs even when the argument is null, although nothing was merged.
			AddOnInit(false);
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// SeqNum is the identity key. Outside this assembly it is set only by loading or saving,
		/// and a value of 0 means the object is not yet stored.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		public int PERSeqNum
		{
			get;
			set;
		}

		public string SSNumber
		{
			get;
			set;
		}

		public string ActNum
		{
			get;
			set;
		}

		public string TRNumber
		{
			get;
			set;
		}

		public string DepositType
		{
			get;
			set;
		}

		public double Amount
		{
			get;
			set;
		}

		/// <summary>
		/// The four audit properties are never sent by Save's INSERT or UPDATE. They get their
		/// values only when a row is read back through Init.
		/// </summary>
		public string InsertedBy
		{
			get;
			internal set;
		}

		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		public string LastChangedBy
		{
			get;
			internal set;
		}

		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		/// <summary>
		/// Treats any non-zero key as stored, without querying the database. This decides whether
		/// Save inserts or updates.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return EEPAYI.TABLE; }
		}
		#endregion Properties

		#region Database CRUD
		/// <summary>
		/// The result reports validation and SQL outcomes rather than throwing. On an exception,
		/// the error is logged and added to the list, which is then returned.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Determine if Insert/Update/None
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!operationResponseList.IsError)
						{
							// emptyUpdate decides whether a comma is needed before the next
							// assignment. dataHasChanged decides whether the statement runs at
							// all.
							bool emptyUpdate = true;
							bool dataHasChanged = false;

							cmd.CommandText = "UPDATE " + "[dbo].[EEPAYI]" + " SET ";

							// For example, after a load with Amount 10 and a later edit to 12,
							// only the Amount block fires and the statement becomes UPDATE ... SET
							// [Amount]=@Amount WHERE ....
							if (PERSeqNum != _pERSeqNum) // Int32
							{
								cmd.CommandText += (emptyUpdate ? "" : ",") + "[PERSeqNum]=@PERSeqNum";
								SqlHelper.AddWithValue(cmd, "@PERSeqNum", PERSeqNum);
								dataHasChanged = true; emptyUpdate = false;
							}
							if (SSNumber != _sSNumber) // System.String
							{
								cmd.CommandText += (emptyUpdate ? "" : ",") + "[SSNumber]=@SSNumber";
								SqlHelper.AddWithValue(cmd, "@SSNumber", SqlDbType.Char, 15, EvalSqlString(false, true, SSNumber));
								dataHasChanged = true; emptyUpdate = false;
							}
							if (ActNum != _actNum) // System.String
							{
								cmd.CommandText += (emptyUpdate ? "" : ",") + "[ActNum]=@ActNum";
								SqlHelper.AddWithValue(cmd, "@ActNum", SqlDbType.Char, 17, EvalSqlString(false, true, ActNum));
								dataHasChanged = true; emptyUpdate = false;
							}
							if (TRNumber != _tRNumber) // System.String
							{
								cmd.CommandText += (emptyUpdate ? "" : ",") + "[TRNumber]=@TRNumber";
								SqlHelper.AddWithValue(cmd, "@TRNumber", SqlDbType.Char, 9, EvalSqlString(false, true, TRNumber));
								dataHasChanged = true; emptyUpdate = false;
							}
							if (DepositType != _depositType) // System.String
							{
								cmd.CommandText += (emptyUpdate ? "" : ",") + "[DepositType]=@DepositType";
								SqlHelper.AddWithValue(cmd, "@DepositType", SqlDbType.Char, 1, EvalSqlString(false, true, DepositType));
								dataHasChanged = true; emptyUpdate = false;
							}
							if (Amount != _amount) // System.Double
							{
								cmd.CommandText += (emptyUpdate ? "" : ",") + "[Amount]=@Amount";
								SqlHelper.AddWithValue(cmd, "@Amount", Amount);
								dataHasChanged = true; emptyUpdate = false;
							}
							// The WHERE clause is appended even when no SET part was added. In
							// that case the statement is simply never executed.
							cmd.CommandText += " WHERE " + "[SeqNum]=@SeqNum" + " ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// This works as an optimistic check: the row is updated only if its
							// LastChangedDateTime still equals this object's value. A row changed
							// elsewhere since it was loaded is therefore not updated, and the
							// error is reported through the response. A NULL needs IS NULL,
							// because =NULL never matches in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							
							// When nothing differs, no SQL runs and no Refresh happens, but
							// PostSave is still called.
							if (dataHasChanged)
							{
								SqlResponse respUpdate = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								operationResponseList.AddResult("Save", respUpdate);
								if (!respUpdate.IsError)
								{
									// Reloading makes the fields match the stored row again, so a
									// second Save finds no changes. It also picks up any audit
									// values the database set.
									Refresh();
								}
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!operationResponseList.IsError)
						{
							// Only the six data columns are inserted. SeqNum comes from the
							// identity, and the audit columns are left to the database.
							cmd.CommandText = "INSERT INTO " + "[dbo].[EEPAYI]" + " (" + "[PERSeqNum],[SSNumber],[ActNum],[TRNumber],[DepositType],[Amount]" + ") VALUES (" + "@PERSeqNum,@SSNumber,@ActNum,@TRNumber,@DepositType,@Amount" + ")";
							SqlHelper.AddWithValue(cmd, "@PERSeqNum", PERSeqNum);
							SqlHelper.AddWithValue(cmd, "@SSNumber", SqlDbType.Char, 15, EvalSqlString(false, true, SSNumber));
							SqlHelper.AddWithValue(cmd, "@ActNum", SqlDbType.Char, 17, EvalSqlString(false, true, ActNum));
							SqlHelper.AddWithValue(cmd, "@TRNumber", SqlDbType.Char, 9, EvalSqlString(false, true, TRNumber));
							SqlHelper.AddWithValue(cmd, "@DepositType", SqlDbType.Char, 1, EvalSqlString(false, true, DepositType));
							SqlHelper.AddWithValue(cmd, "@Amount", Amount);
							SqlResponse respInsert = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", respInsert);
							if (!respInsert.IsError)
							{
								// The new key must be set before Refresh, because Refresh selects
								// by SeqNum.
								SeqNum = respInsert.Identity;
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
				// operationResponseList is still null if the exception is thrown before the Insert
				// or Update branch creates it, such as when getting the command fails; a list is
				// created here to carry it.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", e);
			}
			return operationResponseList;
		}

		/// <summary>
		/// Returns false if no row matches or an error is logged. In both cases the object is left
		/// as it was, and a match overwrites any unsaved property edits.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE " + "[SeqNum]=@SeqNum";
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
			catch (Exception e)
			{
				LOG.Error(e);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails, so the two cases
		/// cannot be told apart from the result.
		/// </summary>
		public static EEPAYI Get(int SeqNum)
		{
			EEPAYI retVal = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE " + "[SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							retVal = new EEPAYI(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// Builds the IN clause through AddSqlInClause. On any exception, the partial results are
		/// dropped and an empty list is returned.
		/// </summary>
		public static List<EEPAYI> Get(List<int> SeqNum)
		{
			List<EEPAYI> retVal = new List<EEPAYI>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retVal.Add(new EEPAYI(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = new List<EEPAYI>();
			}
			return retVal;
		}

		/// <summary>
		/// Discards unsaved edits, including any changes made by Merge, by restoring every property
		/// from the snapshot taken at the last load or save.
		/// </summary>
		public void ResetFromCached()
		{

			SeqNum = _seqNum;
			PERSeqNum = _pERSeqNum;
			SSNumber = _sSNumber;
			ActNum = _actNum;
			TRNumber = _tRNumber;
			DepositType = _depositType;
			Amount = _amount;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validation runs before the DELETE, and any validation error stops the statement from
		/// being sent.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!response.IsError)
					{
						cmd.CommandText = "DELETE FROM " + "[dbo].[EEPAYI]" + " WHERE " + "[SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", resp);
						// PostDelete is called before the result is checked, so it also runs when
						// the delete failed.
						PostDelete(response);
						if (!resp.IsError)
						{
							// Zeroing the key makes ExistsInDatabase false. The data properties
							// are kept, so a later Save inserts them again as a new row.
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
				response.AddResult("Delete", e);
			}
			return response;
		}
		#endregion Database CRUD

		#region Base Class Overrides
		public override string ToString()
		{
			return "EEPAYI";
		}

		/// <summary>
		/// Equality is by key alone, so every unsaved instance with SeqNum 0 equals every other
		/// one.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			if (obj != null)
			{
				retVal = (obj is EEPAYI) && (((EEPAYI)obj).SeqNum == SeqNum);
			}
			return retVal;
		}

		/// <summary>
		/// Hashing uses the same key as Equals, so equal objects always get equal hash codes. The
		/// value changes when SeqNum is set by an insert or cleared by a delete.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
		{
			return new Zenlavo.Model.Validation.Common.EEPAYIValidator(this);
		}
		#endregion Base Class Overrides

		#region Method Overrides
		/// <summary>
		/// Both hooks are left empty here, so construction and saving add no extra steps.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
		}
		protected override void PostSave(OperationResponseList OperationResponseList, bool skipValidation)
		{
		}
		#endregion Method Overrides

		
	}
}
