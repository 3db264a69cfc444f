/*
 * Maps one row of the dbo.BTRProdCost table to an object and lets callers load, insert, update,
 * reload and delete it. Each column has a public property and a private underscore field holding
 * the value last read from the database. Save compares the two to build an UPDATE of only the
 * changed columns, and ResetFromCached copies the fields back over the properties. Rows are read
 * through BASE_QUERY by column position, and updates only match a row whose LastChangedDateTime
 * still equals the loaded value. After a successful save, Refresh reloads the row so both sets of
 * values match the database again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class BTRProdCost : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BTRProdCost).FullName);
		public static readonly string TABLE = "BTRProdCost";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ProdSeqNum = "ProdSeqNum";
		public static readonly string CN_CostType = "CostType";
		public static readonly string CN_Cost = "Cost";
		public static readonly string CN_MinQty = "MinQty";
		public static readonly string CN_StartDate = "StartDate";
		public static readonly string CN_EndDate = "EndDate";
		public static readonly string CN_Xtra = "Xtra";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// Init reads columns by ordinal 0 to 11, so the column order here must stay in step with
		/// it. The trailing space lets callers append a WHERE clause directly. NOLOCK lets reads
		/// see uncommitted data from other transactions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [BTRProdCost].[SeqNum],[BTRProdCost].[ProdSeqNum],[BTRProdCost].[CostType],[BTRProdCost].[Cost],[BTRProdCost].[MinQty],[BTRProdCost].[StartDate],[BTRProdCost].[EndDate],[BTRProdCost].[Xtra],[BTRProdCost].[InsertedBy],[BTRProdCost].[InsertedDateTime],[BTRProdCost].[LastChangedBy],[BTRProdCost].[LastChangedDateTime] FROM [dbo].[BTRProdCost] WITH(NOLOCK) ";

		/// <summary>
		/// These fields are the snapshot of the last loaded or saved row. Save treats any property
		/// that differs from its field as a change, and only Init, the constructors and Delete
		/// update them.
		/// </summary>
		private int _seqNum;
		private int _prodSeqNum;
		private string _costType;
		private double _cost;
		private double _minQty;
		private Types.Date _startDate;
		private Types.Date _endDate;
		private string _xtra;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Sets each property and its snapshot to the same default, so a fresh object has no
		/// pending changes. A SeqNum of 0 marks it as not yet in the database.
		/// </summary>
		public BTRProdCost()
		{ 
			SeqNum = _seqNum = 0;
			ProdSeqNum = _prodSeqNum = 0;
			CostType = _costType = "";
			Cost = _cost = 0;
			MinQty = _minQty = 0;
			StartDate = _startDate = null;
			EndDate = _endDate = null;
			Xtra = _xtra = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
			
		}

		/// <summary>
		/// With the default clearPrimaryKey the copy keeps SeqNum 0, so saving it inserts a new row
		/// instead of updating the source. The audit values are copied too. If the source is null
		/// the object keeps the defaults from this().
		/// </summary>
		public BTRProdCost(BTRProdCost btrprodcost, bool clearPrimaryKey = true) : this()
		{
			if( btrprodcost != null )
			{
				if( !clearPrimaryKey )
				{
					SeqNum = _seqNum = btrprodcost.SeqNum;
				}
				ProdSeqNum = _prodSeqNum = btrprodcost.ProdSeqNum;
				CostType = _costType = btrprodcost.CostType;
				Cost = _cost = btrprodcost.Cost;
				MinQty = _minQty = btrprodcost.MinQty;
				StartDate = _startDate = btrprodcost.StartDate;
				EndDate = _endDate = btrprodcost.EndDate;
				Xtra = _xtra = btrprodcost.Xtra;
				InsertedBy = _insertedBy = btrprodcost.InsertedBy;
				InsertedDateTime = _insertedDateTime = btrprodcost.InsertedDateTime;
				LastChangedBy = _lastChangedBy = btrprodcost.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = btrprodcost.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// The reader must already be on a row whose columns follow BASE_QUERY's layout.
		/// </summary>
		internal BTRProdCost(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Sets both property and snapshot, so right after a load nothing counts as changed.
		/// Columns 2, 5 to 8 and 10 use GetString, which throws on a database NULL. Only columns 9
		/// and 11 go through the nullable helper. The two date columns arrive as strings and are
		/// parsed by DateFromString.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
			CostType = _costType = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Cost = _cost = rs.GetDouble(3);
			MinQty = _minQty = rs.GetDouble(4);
			StartDate = _startDate = Types.Date.DateFromString(rs.GetString(5));
			EndDate = _endDate = Types.Date.DateFromString(rs.GetString(6));
			Xtra = _xtra = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
			InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs,9);
			LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
			LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs,11);
		}

		/// <summary>
		/// Copies every value except SeqNum onto the properties only, leaving the snapshot alone,
		/// so the next Save sends them as changes. It also replaces LastChangedDateTime, which is
		/// the value the UPDATE's concurrency check then compares against. AddOnInit runs even when
		/// the argument is null.
		/// </summary>
		public void Merge(BTRProdCost btrprodcost)
		{
			if( btrprodcost != null )
			{
				ProdSeqNum = btrprodcost.ProdSeqNum;
				CostType = btrprodcost.CostType;
				Cost = btrprodcost.Cost;
				MinQty = btrprodcost.MinQty;
				StartDate = btrprodcost.StartDate;
				EndDate = btrprodcost.EndDate;
				Xtra = btrprodcost.Xtra;
				InsertedBy = btrprodcost.InsertedBy;
				InsertedDateTime = btrprodcost.InsertedDateTime;
				LastChangedBy = btrprodcost.LastChangedBy;
				LastChangedDateTime = btrprodcost.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		  
		public int SeqNum { get; internal set; }
		public int ProdSeqNum { get; set; }
		public string CostType { get; set; }
		public double Cost { get; set; }
		public double MinQty { get; set; }
		public Types.Date StartDate { get; set; }
		public Types.Date EndDate { get; set; }
		public string Xtra { get; set; }
		/// <summary>
		/// The audit properties are never written by Save. Their values come back from the database
		/// through Refresh.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// The identity key decides between insert and update. Any non-zero SeqNum is taken as an
		/// existing row.
		/// </summary>
		public override bool ExistsInDatabase
        {
			get { return (SeqNum != 0); }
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
			get { return TABLE; }
		}

		/// <summary>
		/// Errors are reported through the returned response, not thrown. Validation runs only when
		/// skipValidation is false, and a validation error skips the SQL and PostSave.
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
								response.Validation = validator.Validate( ModelOperation.Update );
							}
							if ( !response.IsError )
							{
								// first decides whether a comma is needed before the next
								// assignment. changed decides whether the UPDATE runs at all.
								bool first = true;
								bool changed = false;
								cmd.CommandText = "UPDATE [dbo].[BTRProdCost] SET ";
							// Each column is compared with its snapshot. The doubles use exact
							// comparison, so a Cost of 1.5 loaded and set again to 1.5 is not
							// sent.
							if (ProdSeqNum != _prodSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSeqNum]=@ProdSeqNum";
								Utility.SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
								changed = true;
								first = false;
							}	
							if (CostType != _costType)
							{
								cmd.CommandText += (first ? "" : ",") + "[CostType]=@CostType";
								// CostType goes out as char(1) and Xtra as char(100).
								Utility.SqlHelper.AddWithValue(cmd, "@CostType", SqlDbType.Char, 1, EvalSqlString( false,true,CostType ));
								changed = true;
								first = false;
							}	
							if (Cost != _cost)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cost]=@Cost";
								Utility.SqlHelper.AddWithValue(cmd, "@Cost", Cost);
								changed = true;
								first = false;
							}	
							if (MinQty != _minQty)
							{
								cmd.CommandText += (first ? "" : ",") + "[MinQty]=@MinQty";
								Utility.SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
								changed = true;
								first = false;
							}	
							if (StartDate != _startDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[StartDate]=@StartDate";
								Utility.SqlHelper.AddWithValue(cmd, "@StartDate", StartDate);
								changed = true;
								first = false;
							}	
							if (EndDate != _endDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[EndDate]=@EndDate";
								Utility.SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
								changed = true;
								first = false;
							}	
							if (Xtra != _xtra)
							{
								cmd.CommandText += (first ? "" : ",") + "[Xtra]=@Xtra";
								Utility.SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.Char, 100, EvalSqlString( false,true,Xtra ));
								changed = true;
								first = false;
							}	
							
							// The WHERE clause is added even when no column changed. In that case
							// the text has an empty SET list, but it is never executed because
							// changed stays false.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// A missing LastChangedDateTime must be matched with IS NULL because
							// "= NULL" is never true in SQL.
							if( LastChangedDateTime == null )
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							if (changed)
							{
								// The helper is given an expected count of 1. For example, if
								// another session saved the row after this object loaded it, the
								// timestamp differs, the WHERE matches 0 rows, and the count is
								// not met.
								Utility.SqlResponse sqlResponse = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult( "Save",sqlResponse );
								if (!sqlResponse.IsError)
								{
									// Reloading resets the snapshot, so calling Save again with no
									// edits sends nothing.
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
								response.Validation = validator.Validate( ModelOperation.Insert );
							}
							if ( !response.IsError )
							{
								// SeqNum and the audit columns are not in the column list. SeqNum
								// comes back as the identity, and the audit values are read back
								// by Refresh.
								cmd.CommandText = "INSERT INTO [dbo].[BTRProdCost] ([ProdSeqNum],[CostType],[Cost],[MinQty],[StartDate],[EndDate],[Xtra]) VALUES (@ProdSeqNum,@CostType,@Cost,@MinQty,@StartDate,@EndDate,@Xtra)";
								Utility.SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
								Utility.SqlHelper.AddWithValue(cmd, "@CostType", SqlDbType.Char, 1, EvalSqlString( false,true,CostType ));
								Utility.SqlHelper.AddWithValue(cmd, "@Cost", Cost);
								Utility.SqlHelper.AddWithValue(cmd, "@MinQty", MinQty);
								Utility.SqlHelper.AddWithValue(cmd, "@StartDate", StartDate);
								Utility.SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
								Utility.SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.Char, 100, EvalSqlString( false,true,Xtra ));
								Utility.SqlResponse sqlResponse = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
								response.AddResult( "Save",sqlResponse );
								if (!sqlResponse.IsError)
								{
									// SeqNum must be set before Refresh, because Refresh selects
									// by SeqNum.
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
					// The exception may occur before a response exists, for example when getting
					// the command fails. In that case one is created here so the error can still
					// be returned.
					if (response == null)
						response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
					response.AddResult( "Save",e );
				}
				return response;
		}

		/// <summary>
		/// Returns false when the row is gone or the query fails. In both cases the properties and
		/// snapshot are left as they were.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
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
		/// Returns null both when no row matches and when the query throws, so callers cannot tell
		/// the two apart.
		/// </summary>
		public static BTRProdCost Get(int SeqNum)
		{
			BTRProdCost result = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							result = new BTRProdCost(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The rows come back in database order, not in the order of the input list. On any error
		/// the partly filled list is discarded and an empty one is returned.
		/// </summary>
		public static List<BTRProdCost> Get(List<int> SeqNum)
		{
			List<BTRProdCost> resultList = new List<BTRProdCost>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					Utility.SqlHelper.AddSqlInClause( cmd,  "@Param", "[SeqNum]",  SeqNum );
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							resultList.Add( new BTRProdCost(rs) );
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				resultList = new List<BTRProdCost>();
			}
			return resultList;
		}

		/// <summary>
		/// Throws away unsaved edits, including values brought in by Merge, by restoring the last
		/// loaded state.
		/// </summary>
		public void ResetFromCached()
        {
			SeqNum = _seqNum;
			ProdSeqNum = _prodSeqNum;
			CostType = _costType;
			Cost = _cost;
			MinQty = _minQty;
			StartDate = _startDate;
			EndDate = _endDate;
			Xtra = _xtra;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		
		/// <summary>
		/// Unlike Save, Delete calls no PreSave. PostDelete runs whether or not the delete
		/// succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate( ModelOperation.Delete );
					}
					if ( !response.IsError )
					{
						cmd.CommandText = "DELETE FROM [dbo].[BTRProdCost] WHERE [SeqNum]=@SeqNum";
						Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						Utility.SqlResponse sqlResponse = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult( "Delete",sqlResponse );
						PostDelete( response );
						if (!sqlResponse.IsError)
						{
							// Clearing the key and audit values makes the object look unsaved. Its
							// other columns are kept, so a later Save inserts them as a new row.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				response.AddResult( "Delete",e );
			}
			return response;
		}
			 
		/// <summary>
		/// Returns the table name only, not any of the row's values.
		/// </summary>
		public override string ToString()
		{
			return "BTRProdCost";
		}

		/// <summary>
		/// Equality depends only on SeqNum. Two unsaved objects both have SeqNum 0, so they compare
		/// equal even when every other column differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is BTRProdCost && ((BTRProdCost)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Stays consistent with Equals, but the hash changes when an insert assigns SeqNum. An
		/// object added to a hashed collection before it is saved cannot be found there afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

    }
}
