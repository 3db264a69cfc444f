/*
 * Maps a row of EC_IMP_AddNum, which pairs an identity SeqNum with a ProdSeqNum, to an object that
 * loads, inserts, updates and deletes itself. Each property keeps a private copy of its last
 * loaded value, and Save writes ProdSeqNum only when the property differs from that copy. Static
 * methods create and drop the table and fill it with one set-based INSERT ... SELECT. Refresh and
 * Delete skip the database when the key shows the record was never stored. The instance methods
 * and Get log database failures and report them through responses, null or empty lists, while
 * CreateTable, DropTable and CreateRecords let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Database;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using System.Text;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// SeqNum is the identity key; 0 marks an unsaved record, and the key alone drives insert
	/// versus update, equality and hashing.
	/// </summary>
	public class EC_IMP_AddNum : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_IMP_AddNum).FullName);
		public static readonly string TABLE = "EC_IMP_AddNum";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    /// <summary>
    /// These match the VARCHAR(100) lengths that CreateTable gives InsertedBy and LastChangedBy.
    /// </summary>
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    /// <summary>
    /// Init reads columns by ordinal in this order, 0 for SeqNum through 5 for LastChangedDateTime,
    /// so the two must change together. NOLOCK reads can see uncommitted rows.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [EC_IMP_AddNum].[SeqNum],[EC_IMP_AddNum].[ProdSeqNum],[EC_IMP_AddNum].[InsertedBy],[EC_IMP_AddNum].[InsertedDateTime],[EC_IMP_AddNum].[LastChangedBy],[EC_IMP_AddNum].[LastChangedDateTime] FROM [dbo].[EC_IMP_AddNum] WITH(NOLOCK) ";

		/// <summary>
		/// Each private field caches its property's last loaded value: Save compares ProdSeqNum
		/// against _prodSeqNum, and ResetFromCached restores from all of them.
		/// </summary>
		private int _seqNum;
		public int SeqNum { get; internal set; }

		private int _prodSeqNum;
		public int ProdSeqNum { get; set; }

		private string _insertedBy;
		public string InsertedBy { get; internal set; }

		private DateTime? _insertedDateTime;
		public DateTime? InsertedDateTime { get; internal set; }

		private string _lastChangedBy;
		public string LastChangedBy { get; internal set; }

		private DateTime? _lastChangedDateTime;
		public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// SeqNum is IDENTITY(1,1), so stored keys start at 1 and 0 can safely mean unsaved. Every
    /// column but ProdSeqNum has a default, which is why Save's INSERT names only ProdSeqNum.
    /// Running this when the table already exists makes SQL Server raise an error.
    /// </summary>
    public static void CreateTable()
    {
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {
        cmd.CommandText = "CREATE TABLE EC_IMP_AddNum ([SeqNum] INT NOT NULL IDENTITY(1,1), [ProdSeqNum] INT NOT NULL, [InsertedBy] VARCHAR(100) NOT NULL DEFAULT(''), [InsertedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()), [LastChangedBy] VARCHAR(100) NOT NULL DEFAULT(''), [LastChangedDateTime] DATETIME NULL DEFAULT(GETUTCDATE()) );";
        cmd.ExecuteNonQuery();
      }
    }

    public static void DropTable()
    {
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {
        // OBJECT_ID returns NULL for a missing table, so this does nothing when the table is
        // absent.
        cmd.CommandText = "IF OBJECT_ID('"+TABLE+"') IS NOT NULL DROP TABLE "+TABLE+";";
        cmd.ExecuteNonQuery();
      }
    }

    #region Custom code

    public static void CreateRecords()
    {
      using (SqlCommand cmd = DbLogon.SqlCommand)
      {
        // Adds one row per ProdSeqNum in EC_IMP_InsertTable, skipping ProdSeqNums of EC_IMP_ECInFo
        // rows that match an EC_IMP_ProdInFo row on SKU, FOB point, account number and sender ID.
        // Filtering the LEFT JOIN on B.[Seqnum] IS NOT NULL keeps only matched rows, so it acts as
        // an inner join. A ProdSeqNum listed twice in the source is inserted twice. Rows bypass
        // validation, PreSave and Save, and take column defaults for the audit fields.
        cmd.CommandText = "INSERT INTO dbo.EC_IMP_AddNum ([ProdSeqNum]) SELECT [ProdSeqNum] FROM EC_IMP_InsertTable WITH (NOLOCK) WHERE [ProdSeqNum] NOT IN ( SELECT DISTINCT(A.[ProdSeqNum]) FROM EC_IMP_ECInFo A WITH (NOLOCK) LEFT OUTER JOIN EC_IMP_ProdInFo B WITH (NOLOCK) ON (A.[Sku] = B.[SKU] AND A.[FOB] = B.[FobPoint] AND A.[AccountNumber] = B.[AccountNumber] AND A.[SenderID] = B.[SenderID]) WHERE B.[Seqnum] IS NOT NULL ) ";
        cmd.ExecuteNonQuery();
      }
    }

    #endregion
 
    /// <summary>
    /// Key 0 and empty audit values leave the object unsaved, so its first Save inserts.
    /// </summary>
    public EC_IMP_AddNum()
		{
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
		}
    
		/// <summary>
		/// Copies into properties and cached fields alike, so the copy starts with nothing pending.
		/// By default the key stays 0 and saving inserts a new row; clearPrimaryKey false keeps the
		/// key and targets the same row. A null source keeps the defaults.
		/// </summary>
		public EC_IMP_AddNum(EC_IMP_AddNum ec_imp_addnum, bool clearPrimaryKey = true)
			: this()
		{
			if (ec_imp_addnum != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = ec_imp_addnum.SeqNum;
				}
				ProdSeqNum = _prodSeqNum = ec_imp_addnum.ProdSeqNum;
				InsertedBy = _insertedBy = ec_imp_addnum.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_imp_addnum.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_imp_addnum.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_imp_addnum.LastChangedDateTime;
        AddOnInit(false);
			}
		}

		/// <summary>
		/// Called by Get with a reader already positioned on a row in BASE_QUERY's column order.
		/// </summary>
		internal EC_IMP_AddNum(SqlDataReader rs)
			: this()
		{
			Init(rs);
      AddOnInit(false);
		}

		/// <summary>
		/// Setting each property and its cached field together means a freshly loaded record has no
		/// changed columns.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
			// CreateTable declares the string columns NOT NULL, which GetString needs since it
			// throws on NULL; the nullable dates go through GetNullableDate.
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
		}
    
		/// <summary>
		/// Only the properties change; the key and cached fields stay, so a differing ProdSeqNum
		/// shows up as a change on the next Save, while the merged audit values are never written.
		/// AddOnInit(false) runs even for a null argument.
		/// </summary>
		public void Merge(EC_IMP_AddNum ec_imp_addnum)
		{
			if (ec_imp_addnum != null)
			{
				ProdSeqNum = ec_imp_addnum.ProdSeqNum;
				InsertedBy = ec_imp_addnum.InsertedBy;
				InsertedDateTime = ec_imp_addnum.InsertedDateTime;
				LastChangedBy = ec_imp_addnum.LastChangedBy;
				LastChangedDateTime = ec_imp_addnum.LastChangedDateTime;
			}
      AddOnInit(false);
		}

    public override bool ExistsInDatabase
    {
      get { return (SeqNum != 0); }
    }

    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }

    public override string DefaultFriendlyIdentity
    {
      get
      {
        // SeqNum 7 gives "7", and an unsaved record gives "0".
        return SeqNum.ToString();
      }
    }

		/// <summary>
		/// Decides insert or update from ExistsInDatabase, then runs PreSave and, unless
		/// skipValidation is set, validation. The database is written only if no error has been
		/// recorded, and PostSave follows only on that path; exceptions are logged into the
		/// response.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
      OperationResponseList resp = null;
      IDataValidator val = null;
      try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
            resp = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(resp, skipValidation);
            if (!skipValidation)
            {
              val = GetDataValidator();
              resp.Validation = val.Validate(ModelOperation.Update);
            }
            if (!resp.IsError)
						{
              // needsRecord stays false unless ProdSeqNum changed, in which case no UPDATE is sent
              // but PostSave still runs.
              bool first = true;
							bool needsRecord = false;
							cmd.CommandText = "UPDATE [dbo].[EC_IMP_AddNum] SET ";
							// For example, loaded as 10 and set to 12, the statement becomes SET
							// [ProdSeqNum]=@ProdSeqNum WHERE [SeqNum]=@SeqNum plus the timestamp
							// check.
							if (ProdSeqNum != _prodSeqNum)
							{
								cmd.CommandText += (!first ? "," : "") + "[ProdSeqNum]=@ProdSeqNum";
								SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
								needsRecord = true;
								first = false;
							}
							// not updating InsertedBy
							// not updating InsertedDateTime
							// not updating LastChangedBy
							// not updating LastChangedDateTime

							cmd.CommandText += (" WHERE [SeqNum]=@SeqNum ");
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							
							// The row must still hold the LastChangedDateTime this object has, or
							// NULL if it has none, so a row changed by another write since the
							// load is not matched or updated.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
							cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							if (needsRecord)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, null);
								resp.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloading resets _prodSeqNum to the saved value, so an
									// immediate second Save sends nothing.
									Refresh();
								}
							}
              PostSave(resp, skipValidation);
            }
          }
					else
					{
            resp = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(resp, skipValidation);
            if (!skipValidation)
            {
              val = GetDataValidator();
              resp.Validation = val.Validate(ModelOperation.Insert);
            }
            if (!resp.IsError)
						{
							// The other columns fall back to the defaults declared in CreateTable:
							// empty strings and GETUTCDATE() timestamps.
							cmd.CommandText = "INSERT INTO [dbo].[EC_IMP_AddNum] ([ProdSeqNum]) VALUES (@ProdSeqNum)";
							SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resp.AddResult("Save", response);
							if (!response.IsError)
							{
								// The assigned identity is at least 1, so the record now exists,
								// and Refresh then picks up the defaulted audit values.
								SeqNum = response.Identity;
								Refresh();
							}
              PostSave(resp, skipValidation);
            }
          }
				}
			}
      catch (Exception e)
			{
        LOG.Error(e);
        // Builds a response when the exception struck before one existed, so the caller never
        // receives null.
        if (resp == null)
        {
          resp = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        resp.AddResult("Save", e);
      }
			return resp;
		}
		
		/// <summary>
		/// Returns true only when a row with this SeqNum was found and loaded. No row, a failed
		/// query, or a key of 0 or below leaves the properties unchanged and returns false.
		/// </summary>
		public override bool Refresh() 
		{
			bool isFound = false;
			// Keys below 1 cannot exist under IDENTITY(1,1), so no query is sent for them.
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
								Init(rs);
								isFound = true;
							}
						}
					}
				}
				catch (Exception e)
				{
					LOG.Error(e);
					isFound = false;
				}
			}
			return isFound;
		}

		/// <summary>
		/// Gives null both when the key has no row and when the query throws.
		/// </summary>
		public static EC_IMP_AddNum Get(int SeqNum)
		{
			EC_IMP_AddNum ec_imp_addnum = null;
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
							ec_imp_addnum = new EC_IMP_AddNum(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ec_imp_addnum = null;
			}
			return ec_imp_addnum;
		}

		/// <summary>
		/// AddSqlInClause appends the key condition after "WHERE ". An exception yields an empty
		/// list, indistinguishable from no matches.
		/// </summary>
		public static List<EC_IMP_AddNum> Get(List<int> SeqNum)
		{
			var list = new List<EC_IMP_AddNum>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new EC_IMP_AddNum(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_IMP_AddNum>();
			}
			return list;
		}
    
    /// <summary>
    /// Undoes unsaved edits by restoring every cached value, the key included.
    /// </summary>
    public void ResetFromCached()
    {
			SeqNum = _seqNum;
			ProdSeqNum = _prodSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
    }

    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList resp = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator val = null;
			// With SeqNum 0 nothing is validated or deleted, and the returned response carries no
			// result.
			if (SeqNum != 0)
			{
				try
				{
					using (SqlCommand cmd = DbLogon.SqlCommand)
					{
						if (!skipValidation)
						{
							val = GetDataValidator();
							resp.Validation = val.Validate(ModelOperation.Delete);
						}
						if (!resp.IsError)
						{
							cmd.CommandText = "DELETE FROM [dbo].[EC_IMP_AddNum] WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
							resp.AddResult("Delete", response);
							PostDelete(resp);
							// On success the key and audit fields are cleared but ProdSeqNum is
							// kept, so saving again inserts it as a new row.
							if (!response.IsError)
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
				catch (Exception e)
				{
					LOG.Error(e);
					resp.AddResult("Delete", e);
				}
			}
      return resp;
    }

    public override string ToString()
    {
			return "EC_IMP_AddNum";
    }

		/// <summary>
		/// Only SeqNum is compared, so all unsaved records are equal to each other, and the hash
		/// code changes once an insert assigns a key.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is EC_IMP_AddNum && ((EC_IMP_AddNum)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

	}
}
