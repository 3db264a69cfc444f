/*
 * Maps one row of the EC_IMP_UpdateTable SQL Server table to an object, and holds static helpers
 * that create, fill, drop and query that table. Each instance keeps two copies of its values: the
 * public properties, which callers edit, and private underscore fields, which hold the values last
 * loaded or saved. Save compares the two copies to build an UPDATE that sets only the changed
 * columns, and it inserts when SeqNum is zero. After a successful write, Refresh reloads the row
 * so that columns filled by database defaults (audit names and UTC timestamps) come back into the
 * object. CreateRecords fills the table from EC_IMP_ECInfo and EC_IMP_ProdInFo, and
 * GetAllUnprocessedRecords then reads the rows whose ProdSeqNum is not yet in ec_imp_addnum.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using NLog;

using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class EC_IMP_UpdateTable : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_IMP_UpdateTable).FullName);

		public static readonly string TABLE = "EC_IMP_UpdateTable";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_FOB = "FOB";
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		public static readonly string CN_ECIMPProdInfoSeqNum = "ECIMPProdInfoSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// These sizes match the VARCHAR widths in CreateTable. FOB_SIZE is passed as the parameter
		/// size when FOB is written.
		/// </summary>
		public static readonly int FOB_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The underscore fields hold the last loaded or saved values. Save compares the properties
		/// against them to find changed columns, and ResetFromCached copies them back into the
		/// properties.
		/// </summary>
		private int _seqNum;
		private string _fOB;
		private int _prodSeqNum;
		private int _eCIMPProdInfoSeqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// Constructors

		[System.Diagnostics.DebuggerStepThrough]
		public EC_IMP_UpdateTable()
		{
			
			// Each line sets the property and its cached copy to the same value, so a fresh object
			// has nothing to update and, with SeqNum 0, counts as a new row.
			SeqNum = _seqNum = 0;
			FOB = _fOB = "";
			ProdSeqNum = _prodSeqNum = 0;
			ECIMPProdInfoSeqNum = _eCIMPProdInfoSeqNum = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance. With the default clearPrimaryKey true, SeqNum stays 0, so a
		/// Save of the copy inserts a new row. With a null source, only the defaults and
		/// AddOnInit(true) from this() apply.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public EC_IMP_UpdateTable(EC_IMP_UpdateTable ec_imp_updatetable, bool clearPrimaryKey = true)
			: this()
		{
			if (ec_imp_updatetable != null)
			{
				if(!clearPrimaryKey)
				{
					SeqNum = _seqNum = ec_imp_updatetable.SeqNum;
				}
				FOB = _fOB = ec_imp_updatetable.FOB;
				ProdSeqNum = _prodSeqNum = ec_imp_updatetable.ProdSeqNum;
				ECIMPProdInfoSeqNum = _eCIMPProdInfoSeqNum = ec_imp_updatetable.ECIMPProdInfoSeqNum;
				InsertedBy = _insertedBy = ec_imp_updatetable.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_imp_updatetable.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_imp_updatetable.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_imp_updatetable.LastChangedDateTime;
				AddOnInit(false);
			}
		}

        [System.Diagnostics.DebuggerStepThrough]
        public static void CreateTable()
        {
            // CreateTable must stay in step with BASE_QUERY and Init, which read these columns by
            // position in this same order.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "CREATE TABLE EC_IMP_UpdateTable " +
                    "( [SeqNum] INT NOT NULL IDENTITY(1,1), [FOB] VARCHAR(80) NOT NULL, [ProdSeqNum] INT NOT NULL, " +
                    "[ECIMPProdInfoSeqNum] INT NOT NULL DEFAULT(0), [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                    "[InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), " +
                    "[LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) );";
                cmd.ExecuteNonQuery();

            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void DropTable()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "IF OBJECT_ID('" + TABLE + "') IS NOT NULL DROP TABLE " + TABLE + ";";
                cmd.ExecuteNonQuery();
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static void CreateRecords()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // DISTINCT applies to the whole selected row, not only FOB. The WHERE on
                // B.[Seqnum] keeps only ECInfo rows that match a ProdInFo row on SKU, FOB point,
                // account number and sender, so the LEFT OUTER JOIN behaves as an inner join here.
                // PriceListSeqNum from that match is stored as ECIMPProdInfoSeqNum.
                cmd.CommandText = "INSERT INTO EC_IMP_UpdateTable ([FOB],[ProdSeqNum],[ECIMPProdInfoSeqNum]) " +
                    "SELECT DISTINCT(A.[FOB]), A.[ProdSeqNum], B.[PriceListSeqNum] FROM EC_IMP_ECInfo A WITH (NOLOCK) " +
                    "LEFT OUTER JOIN EC_IMP_ProdInFo B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] AND A.[FOB] = B.[FobPoint] " +
                    "AND A.[AccountNumber] = B.[AccountNumber] AND A.[SenderID] = B.[SenderID]) WHERE B.[Seqnum] IS NOT NULL";
                cmd.ExecuteNonQuery();
            }
        }


        [System.Diagnostics.DebuggerStepThrough]
        public static List<EC_IMP_UpdateTable> GetAllUnprocessedRecords()
        {
            List<EC_IMP_UpdateTable> list = new List<EC_IMP_UpdateTable>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // A row counts as unprocessed while its ProdSeqNum is absent from ec_imp_addnum.
                // BASE_QUERY ends with a space, and the leading space here is harmless.
                cmd.CommandText = BASE_QUERY + " WHERE [ProdSeqNum] NOT IN (SELECT [ProdSeqNum] FROM ec_imp_addnum WITH (NOLOCK))";
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        EC_IMP_UpdateTable temp = new EC_IMP_UpdateTable(rs);
                        list.Add(temp);
                    }
                }

            }
            return list;
        }

		/// <summary>
		/// Builds an instance from the reader's current row. AddOnInit(false) runs after Init, so
		/// it sees the loaded values and not the defaults.
		/// </summary>
		internal EC_IMP_UpdateTable(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}


		[System.Diagnostics.DebuggerStepThrough]
		private void Init(SqlDataReader rs)
		{
			// Columns are read by ordinal, so this order must match the SELECT list in BASE_QUERY.
			// String columns are NOT NULL in CreateTable, which is why GetString is used without a
			// null check.
			SeqNum = _seqNum = rs.GetInt32(0);
			FOB = _fOB = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			ProdSeqNum = _prodSeqNum = rs.GetInt32(2);
			ECIMPProdInfoSeqNum = _eCIMPProdInfoSeqNum = rs.GetInt32(3);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(7);
		}

		/// <summary>
		/// Merge sets only the properties and leaves the cached fields as they were, so a later
		/// Save on a stored row writes every merged column that differs from the last loaded value.
		/// SeqNum is never copied, and AddOnInit(false) runs even when the argument is null.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Merge(EC_IMP_UpdateTable ec_imp_updatetable)
		{
			if (ec_imp_updatetable != null)
			{
				FOB = ec_imp_updatetable.FOB;
				ProdSeqNum = ec_imp_updatetable.ProdSeqNum;
				ECIMPProdInfoSeqNum = ec_imp_updatetable.ECIMPProdInfoSeqNum;
				InsertedBy = ec_imp_updatetable.InsertedBy;
				InsertedDateTime = ec_imp_updatetable.InsertedDateTime;
				LastChangedBy = ec_imp_updatetable.LastChangedBy;
				LastChangedDateTime = ec_imp_updatetable.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		public int SeqNum { get; internal set; }

		public string FOB { get; set; }

		public int ProdSeqNum { get; set; }

		public int ECIMPProdInfoSeqNum { get; set; }

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// SeqNum 0 means not yet stored. Delete resets it to 0, so a deleted object saves again as
		/// an insert.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum != 0;

		public override bool IsInsert => !ExistsInDatabase;

		public override String DefaultFriendlyName => TABLE;

		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = null;
			Model.Validation.IDataValidator dataValidator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					
					// Both branches run PreSave and then validation, unless skipped. The SQL runs
					// only when the response list holds no error after those steps.
					if (ExistsInDatabase)
					{
						operationResponseList = new OperationResponseList(ModelOperation.Update,skipValidation: skipValidation, model: this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{ 
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if (!operationResponseList.IsError)
						{
							// The SET list is built only from FOB, ProdSeqNum and
							// ECIMPProdInfoSeqNum that differ from their cached values. For
							// example, if only ProdSeqNum changed from 5 to 7 and
							// LastChangedDateTime is null, the text becomes "UPDATE
							// [dbo].[EC_IMP_UpdateTable] SET [ProdSeqNum]=@ProdSeqNum WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime] IS NULL".
							bool first = true;
							bool hasChanges = false;
							cmd.CommandText = "UPDATE [dbo].[EC_IMP_UpdateTable] SET ";
							if ((FOB != _fOB) ) 
							{
								cmd.CommandText += (first ? "" : ",") + "[FOB]=@FOB";
                                SqlHelper.AddWithValue(cmd, "@FOB", SqlDbType.VarChar,  FOB_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB));
								hasChanges = true;
								first = false;
							}
							if ((ProdSeqNum != _prodSeqNum) ) 
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
								hasChanges = true;
								first = false;
							}
							if ((ECIMPProdInfoSeqNum != _eCIMPProdInfoSeqNum) ) 
							{
								cmd.CommandText += (first ? "" : ",") + "[ECIMPProdInfoSeqNum]=@ECIMPProdInfoSeqNum";
								SqlHelper.AddWithValue(cmd, "@ECIMPProdInfoSeqNum", ECIMPProdInfoSeqNum);
								hasChanges = true;
								first = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// The row must still carry the LastChangedDateTime this object last
							// loaded, so an UPDATE against a row changed elsewhere matches
							// nothing. A null value needs IS NULL, because "= NULL" never matches
							// in SQL.
							if (!LastChangedDateTime.HasValue) 
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else 
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							


							// When no column changed, no SQL runs and nothing is refreshed, but
							// PostSave is still called.
							if (hasChanges) 
							{
								SqlResponse rs = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
								operationResponseList.AddResult("Save", rs);
								if(!rs.IsError)
								{
									bool refreshed = Refresh();
								}
							}
							PostSave(operationResponseList, skipValidation);
						}
					}
					else
					{
						operationResponseList = new OperationResponseList(ModelOperation.Insert,skipValidation: skipValidation, model: this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{ 
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!operationResponseList.IsError)
						{
							// Only the three data columns are sent. InsertedBy, LastChangedBy and
							// both timestamps come from the column defaults, and Refresh then
							// loads them into the object.
							cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_UpdateTable] " +
							"([FOB],[ProdSeqNum],[ECIMPProdInfoSeqNum]" +
							") VALUES (@FOB,@ProdSeqNum,@ECIMPProdInfoSeqNum" +  
							")";
                            SqlHelper.AddWithValue(cmd, "@FOB", SqlDbType.VarChar, FOB_SIZE, AbstractBaseModel.EvalSqlString(false, true, FOB));
							SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
							SqlHelper.AddWithValue(cmd, "@ECIMPProdInfoSeqNum", ECIMPProdInfoSeqNum);
							SqlResponse rs = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							operationResponseList.AddResult("Save", rs);
							if (!rs.IsError)
							{
								// The new identity becomes SeqNum before Refresh, because Refresh
								// queries by SeqNum and does nothing while it is 0.
								SeqNum = rs.Identity;
								Refresh();
							}
							PostSave(operationResponseList, skipValidation);
						}
											}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// Any exception is logged and added to the response list, creating the list first
				// if needed. The caller always gets a list back, never an exception.
				if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				operationResponseList.AddResult("Save", ex);
			}
			return operationResponseList;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override bool Refresh()
		{
			bool gotValue = false;
				// Returns false without a query when SeqNum is 0 or negative. If no row matches,
				// or the query throws, it also returns false and the current values stay as they
				// were.
				if (SeqNum > 0)
				{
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
								// Init overwrites both the properties and the cached fields, so
								// any unsaved property edits are discarded.
								Init(rs);
								gotValue = true;
							}
						}

					}
				}
				catch (Exception ex)
				{
					LOG.Error(ex);
					gotValue = false;
                }

            }
			return gotValue;
		}


		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails. The failure is
		/// only logged.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static EC_IMP_UpdateTable Get(int SeqNum)
		{
			EC_IMP_UpdateTable item = null;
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
							item = new EC_IMP_UpdateTable(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
					LOG.Error(ex);
					item = null;
			}
			return item;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public static List<EC_IMP_UpdateTable> Get(List<int> SeqNum)
		{
			var list = new List<EC_IMP_UpdateTable>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause is built from the list by SqlHelper, using @Param as the
					// parameter name. On any exception the result is an empty list.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new EC_IMP_UpdateTable(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
					LOG.Error(ex);
					list = new List<EC_IMP_UpdateTable>();
			}
			return list;
		}
		/// <summary>
		/// Undoes property edits made since the last load, save or construction by copying the
		/// cached values back.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			FOB = _fOB;
			ProdSeqNum = _prodSeqNum;
			ECIMPProdInfoSeqNum = _eCIMPProdInfoSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete,skipValidation: skipValidation, model: this);
			Model.Validation.IDataValidator dataValidator = null;
			// With SeqNum 0 nothing is sent, validation does not run, and the returned list
			// carries no result.
			if (SeqNum != 0)
			{
				try
				{
					using (SqlCommand cmd = DbLogon.SqlCommand)
					{

						if (!skipValidation)
						{ 
							dataValidator = GetDataValidator();
							operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
						}
						if (!operationResponseList.IsError)
						{
							
							cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_UpdateTable] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlResponse rs = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							operationResponseList.AddResult("Delete", rs);
							// PostDelete runs whether or not the delete reported an error, and it
							// runs before the fields are reset.
							PostDelete(operationResponseList);
							if (!rs.IsError)
							{

								// After a successful delete, only the key and audit fields are
								// cleared. FOB, ProdSeqNum and ECIMPProdInfoSeqNum are kept, so
								// calling Save again inserts a new row with the same data.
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
					operationResponseList.AddResult("Delete", ex);
				}
			}
			return operationResponseList;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override String ToString()
		{
			return "EC_IMP_UpdateTable";
		}

		/// <summary>
		/// Equality is by SeqNum alone, so any two unsaved instances (SeqNum 0) are equal and share
		/// a hash code, whatever their other values.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public override bool Equals(object obj)
		{
			if (obj == null) { return false; }
			if (obj is EC_IMP_UpdateTable)
			{
				return ((EC_IMP_UpdateTable)obj).SeqNum == SeqNum;
			}
			else
			{
				return false;
			}
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// The column order here is the order that Init reads by ordinal. The trailing space lets
		/// callers append "WHERE" directly. NOLOCK means reads can see uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_IMP_UpdateTable].[SeqNum],[EC_IMP_UpdateTable].[FOB],[EC_IMP_UpdateTable].[ProdSeqNum],[EC_IMP_UpdateTable].[ECIMPProdInfoSeqNum],[EC_IMP_UpdateTable].[InsertedBy],[EC_IMP_UpdateTable].[InsertedDateTime],[EC_IMP_UpdateTable].[LastChangedBy],[EC_IMP_UpdateTable].[LastChangedDateTime] " +
		"FROM [dbo].[EC_IMP_UpdateTable] WITH(NOLOCK) ";

	}
}
