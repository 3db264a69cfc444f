/*
 * Maps one row of the ItemHstBatchCtrl table to an object and loads, inserts, updates and deletes
 * it through commands taken from DbLogon. Each column has a public property holding the current
 * value and a private underscore field holding the value last read from or written to the
 * database. Init fills both from a reader whose column order is fixed by BASE_QUERY. Save compares
 * the two copies to write only changed columns, then calls Refresh so they match the stored row
 * again. A BatchNum of 0 marks an object that has no row yet.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Common
{
	public class ItemHstBatchCtrl : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ItemHstBatchCtrl).FullName);							

		#region Fields
		/// <summary>
		/// The underscore fields hold the values as last loaded or saved, while the properties
		/// carry unsaved edits; Save compares the two and ResetFromCached copies the fields back
		/// onto the properties.
		/// </summary>
		private int _batchNum;
		private int _flag;
		private Date _batchDate;
		private Time _batchTime;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Public Constants 								
		public static readonly string TABLE = "ItemHstBatchCtrl";
		public static readonly string CN_BatchNum = "BatchNum";
		public static readonly string CN_Flag = "Flag";
		public static readonly string CN_BatchDate = "BatchDate";
		public static readonly string CN_BatchTime = "BatchTime";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Column widths for the string columns; BatchDate and BatchTime are stored as strings and
		/// parsed into Date and Time in Init.
		/// </summary>
		public static readonly int BATCHDATE_SIZE = 8;
		public static readonly int BATCHTIME_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion

		#region Constructors

		/// <summary>
		/// Gives each property and its cached field the same default, with BatchNum 0, so
		/// ExistsInDatabase is false and Save would insert the object.
		/// </summary>
		public ItemHstBatchCtrl()
		{	
			//Initialize fields								
				BatchNum = _batchNum = 0;				
				Flag = _flag = 0;				
				BatchDate = _batchDate = null;				
				BatchTime = _batchTime = null;				
				InsertedBy = _insertedBy = "";				
				InsertedDateTime = _insertedDateTime = null;				
				LastChangedBy = _lastChangedBy = "";				
				LastChangedDateTime = _lastChangedDateTime = null;				

			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey left true, BatchNum keeps the 0 set by this(), so saving the copy
		/// inserts a new row instead of updating the source's row. The default constructor has
		/// already called AddOnInit(true); AddOnInit(false) follows only when a source is given.
		/// </summary>
		public ItemHstBatchCtrl(ItemHstBatchCtrl itemhstbatchctrl, bool clearPrimaryKey = true) : this()
		{
			if(itemhstbatchctrl != null) 
			{			
				//Initialize fields

				if(!clearPrimaryKey)
				{
					BatchNum = _batchNum = itemhstbatchctrl.BatchNum;				
				}
				Flag = _flag = itemhstbatchctrl.Flag;				
				BatchDate = _batchDate = itemhstbatchctrl.BatchDate;				
				BatchTime = _batchTime = itemhstbatchctrl.BatchTime;				
				InsertedBy = _insertedBy = itemhstbatchctrl.InsertedBy;				
				InsertedDateTime = _insertedDateTime = itemhstbatchctrl.InsertedDateTime;				
				LastChangedBy = _lastChangedBy = itemhstbatchctrl.LastChangedBy;				
				LastChangedDateTime = _lastChangedDateTime = itemhstbatchctrl.LastChangedDateTime;				
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Used by both Get methods for each row read; the reader must already be positioned on a
		/// row produced by BASE_QUERY.
		/// </summary>
		internal ItemHstBatchCtrl(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal 0 to 7 in the column order of BASE_QUERY, so the two must change
		/// together. Because each property and its cached field are set together, the object counts
		/// as unchanged afterwards, which is why Refresh calls this after a save.
		/// </summary>
		private void Init(SqlDataReader rs) 
		{
			//Initialize fields
			BatchNum = _batchNum = rs.GetInt32(0);
			Flag = _flag = rs.GetInt32(1);
			BatchDate = _batchDate = Date.DateFromString(rs.GetString(2));
			BatchTime = _batchTime = Time.TimeOrNullFromDatabase(rs.GetString(3), false);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}

		/// <summary>
		/// Copies every column except BatchNum onto the properties only and leaves the cached
		/// fields alone. The next Save on an existing row therefore sees any differing Flag,
		/// BatchDate or BatchTime as changed and writes it. AddOnInit(false) runs even when the
		/// argument is null.
		/// </summary>
		public void Merge(ItemHstBatchCtrl itemhstbatchctrl)
		{
			if(itemhstbatchctrl != null) 
			{			
				//Initialize fields	
				Flag = itemhstbatchctrl.Flag;				
				BatchDate = itemhstbatchctrl.BatchDate;				
				BatchTime = itemhstbatchctrl.BatchTime;				
				InsertedBy = itemhstbatchctrl.InsertedBy;				
				InsertedDateTime = itemhstbatchctrl.InsertedDateTime;				
				LastChangedBy = itemhstbatchctrl.LastChangedBy;				
				LastChangedDateTime = itemhstbatchctrl.LastChangedDateTime;
			}
			AddOnInit(false);
		}


		#endregion

		#region Properties						

		/// <summary>
		/// BatchNum and the audit columns have internal setters; Save never writes the audit
		/// columns, and their values arrive only through Init.
		/// </summary>
		public int BatchNum
		{get; internal set;}		
		public int Flag
		{get; set;}		
		public Date BatchDate
		{get; set;}		
		public Time BatchTime
		{get; set;}		
		public string InsertedBy
		{get; internal set;}		
		public DateTime? InsertedDateTime
		{get; internal set;}		
		public string LastChangedBy
		{get; internal set;}		
		public DateTime? LastChangedDateTime
		{get; internal set;}
		#endregion

		#region Derived Properties						

		/// <summary>
		/// Any nonzero BatchNum is treated as an existing row; the default constructor and a
		/// successful Delete set it to 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { 
				return BatchNum != 0;
			}
		}		
		public override bool IsInsert
		{
			get { 
				return !ExistsInDatabase;
			}
		}
		public override string DefaultFriendlyIdentity
		{
			get 
				{
				return BatchNum.ToString();
			}
		}	
		public override string DefaultFriendlyName
		{
			get 
				{
					return TABLE;
			}
		}																		

		#endregion

		#region Database Access

		
		public override OperationResponseList Save(bool skipValidation = false)
		{	
			OperationResponseList response = null;
			IDataValidator validator = null;

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					
					//------------------------------
					//UPDATE
					//------------------------------
					if(ExistsInDatabase)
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
							// The SET clause lists only columns whose property differs from its
							// cached field, and first decides whether a comma is needed. For
							// example, with only Flag and BatchTime changed, the text becomes SET
							// [Flag]=@Flag,[BatchTime]=@BatchTime.
							bool first = true;
							bool changes = false;
							sqlCommand.CommandText = "UPDATE [dbo].[ItemHstBatchCtrl] SET ";
							if(Flag != _flag)
							{
								sqlCommand.CommandText += (first? "":",") + "[Flag]=@Flag";
								SqlHelper.AddWithValue(sqlCommand, "@Flag", Flag);
								changes = true;
								first = false;
							}

							if(BatchDate != _batchDate)
							{
								sqlCommand.CommandText += (first? "":",") + "[BatchDate]=@BatchDate";
								SqlHelper.AddWithValue(sqlCommand, "@BatchDate", BatchDate);
								changes = true;
								first = false;
							}

							// BatchTime is compared by reference, so assigning a new Time object
							// with an equal value still counts as a change.
							if(!object.ReferenceEquals(BatchTime, _batchTime))
							{
								sqlCommand.CommandText += (first? "":",") + "[BatchTime]=@BatchTime";
								SqlHelper.AddWithValue(sqlCommand, "@BatchTime", BatchTime);
								changes = true;
								first = false;
							}


							sqlCommand.CommandText += " WHERE [BatchNum]=@BatchNum ";
							SqlHelper.AddWithValue(sqlCommand, "@BatchNum", BatchNum);

							// The WHERE clause also requires the LastChangedDateTime that was last
							// loaded. If another writer changed the row since then, no row matches
							// and nothing is updated. A null value needs IS NULL because = never
							// matches NULL in SQL.
							if (LastChangedDateTime == null)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							
							// When nothing changed, no statement is sent and Refresh is skipped,
							// but PostSave still runs.
							if(changes)
							{	
								SqlResponse saveResp = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);

								response.AddResult("Save", saveResp);

								// Refresh reloads the row so the cached fields equal the saved
								// values and the audit columns reflect what is stored.
								if(!saveResp.IsError)
								{
									Refresh();
								}
							}

							PostSave(response, skipValidation);
						}
					}
					//------------------------------
					//INSERT
					//------------------------------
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
							// Only Flag, BatchDate and BatchTime are inserted; BatchNum comes back
							// as the identity value, and the other columns are not set by this
							// statement.
							sqlCommand.CommandText = "INSERT INTO [dbo].[ItemHstBatchCtrl] ([Flag],[BatchDate],[BatchTime]) VALUES (@Flag,@BatchDate,@BatchTime)";
							SqlHelper.AddWithValue(sqlCommand, "@Flag", Flag);
							SqlHelper.AddWithValue(sqlCommand, "@BatchDate", BatchDate);
							SqlHelper.AddWithValue(sqlCommand, "@BatchTime", BatchTime);

							SqlResponse saveResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);

							response.AddResult("Save", saveResp);

							if(!saveResp.IsError)
							{
								// BatchNum must be set before Refresh, which selects by it; it
								// also makes ExistsInDatabase true, so the next Save runs an
								// update.
								BatchNum = saveResp.Identity;
								Refresh();
							}

							PostSave(response, skipValidation);
						}

					}
				}		
			}
			catch (Exception ex)	
			{	
				LOG.Error(ex);
				// An exception thrown before a response exists, for example while obtaining the
				// command, still produces a response that holds the exception, so the caller gets
				// a result.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", ex);
			}	
				
			return response;
		}
				

		
		/// <summary>
		/// Returns false both when no row has this BatchNum and when the query throws. When no row
		/// is found, the object's values are left as they were.
		/// </summary>
		public override bool Refresh()
		{	
			bool found = false;

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [BatchNum]=@BatchNum";
					SqlHelper.AddWithValue(sqlCommand, "@BatchNum", BatchNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs); 
							found = true;
						}
					}
				}
			}
			catch (Exception ex)	
			{	
				LOG.Error(ex);
				found = false;
			}

			return found;
		}


		/// <summary>
		/// Returns null when no row matches and also when an error is logged, so callers cannot
		/// tell the two cases apart.
		/// </summary>
		public static ItemHstBatchCtrl Get(int BatchNum)
		{	
			ItemHstBatchCtrl result = null;

			try
			{		
				using (var sqlCommand = DbLogon.SqlCommand)
				{									
					sqlCommand.CommandText = BASE_QUERY + "WHERE [BatchNum]=@BatchNum";		
					SqlHelper.AddWithValue(sqlCommand, "@BatchNum", BatchNum);
					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read()) 
						{							
							result = new ItemHstBatchCtrl(rs);
						}	
					}	
				}			
			}
			catch (Exception ex)	
			{	
				LOG.Error(ex);
				result = null;
			}

			return result;	
		}

		/// <summary>
		/// Loads every row whose BatchNum is in the list, using an IN clause that SqlHelper builds.
		/// On any error the rows read so far are dropped and an empty list is returned. With no
		/// ORDER BY, the rows are not in list order.
		/// </summary>
		public static List<ItemHstBatchCtrl> Get(List<int> BatchNum)
		{
			List<ItemHstBatchCtrl> result = new List<ItemHstBatchCtrl>();

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[BatchNum]", BatchNum, false, false);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							result.Add(new ItemHstBatchCtrl(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = new List<ItemHstBatchCtrl>();
			}

			return result;
		}

		/// <summary>
		/// Discards unsaved edits by copying the cached fields back onto the properties.
		/// </summary>
		public void ResetFromCached()
		{
			BatchNum = _batchNum;				
			Flag = _flag;				
			BatchDate = _batchDate;				
			BatchTime = _batchTime;				
			InsertedBy = _insertedBy;				
			InsertedDateTime = _insertedDateTime;				
			LastChangedBy = _lastChangedBy;				
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes by BatchNum alone, without the LastChangedDateTime check that Save uses.
		/// PostDelete runs whether or not the delete reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{	
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (var sqlCommand = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!response.IsError)
					{
						sqlCommand.CommandText = "DELETE FROM [dbo].[ItemHstBatchCtrl] WHERE [BatchNum]=@BatchNum";
						SqlHelper.AddWithValue(sqlCommand, "@BatchNum", BatchNum);

						SqlResponse delResp = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						response.AddResult("Delete", delResp);
						PostDelete(response);

						// On success BatchNum returns to 0 and the audit values are cleared, but
						// Flag, BatchDate and BatchTime are kept, so a later Save inserts them as
						// a new row.
						if(!delResp.IsError)
						{
							//Reset PK
							BatchNum = _batchNum = 0;				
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
				response.AddResult("Delete", ex);
			}	

			return response;
		}

		/// <summary>
		/// The trailing space lets callers append WHERE directly. WITH(NOLOCK) reads without shared
		/// locks, so results can include uncommitted changes from other transactions.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ItemHstBatchCtrl].[BatchNum],[ItemHstBatchCtrl].[Flag],[ItemHstBatchCtrl].[BatchDate],[ItemHstBatchCtrl].[BatchTime],[ItemHstBatchCtrl].[InsertedBy],[ItemHstBatchCtrl].[InsertedDateTime],[ItemHstBatchCtrl].[LastChangedBy],[ItemHstBatchCtrl].[LastChangedDateTime] FROM [dbo].[ItemHstBatchCtrl] WITH(NOLOCK) ";

		#endregion

		#region Comparison

		public override string ToString()
		{
			return "ItemHstBatchCtrl";
		}

		/// <summary>
		/// Equality and the hash use only BatchNum. All unsaved instances (BatchNum 0) are
		/// therefore equal to each other, and an object's hash changes when Save assigns or Delete
		/// clears its BatchNum.
		/// </summary>
		public override bool Equals(Object obj) 
		{
			return obj != null &&
				obj is ItemHstBatchCtrl &&
				 ((ItemHstBatchCtrl)obj).BatchNum == BatchNum;			
		}

		public override int GetHashCode()
		{
			return BatchNum.GetHashCode();
		}
		#endregion
	}
}
