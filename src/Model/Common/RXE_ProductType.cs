/*
 * Loads, caches and writes single rows of the RXE_ProductType table through commands taken from
 * DbLogon. Each instance keeps two copies of every column. The private fields hold the values last
 * read from the database, and the public properties hold the current values that callers edit.
 * Save compares the two copies to build an UPDATE that touches only changed columns, guarded by
 * LastChangedDateTime, or it inserts when SeqNum is 0; either path then calls Refresh, whose Init
 * resets both copies. The database methods catch and log exceptions and report them as a result
 * entry, null, false or an empty list.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class RXE_ProductType : AbstractModel
	{
		/// <summary>
		/// Table name; DefaultFriendlyName returns it too.
		/// </summary>
		public static readonly string TABLE = "RXE_ProductType";

		/// <summary>
		/// Column names in the same order BASE_QUERY selects them, which is the order Init reads by
		/// index.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_ProductType = "ProductType";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_ProductType).FullName);

		/// <summary>
		/// Maximum ProductType length, passed as the VarChar parameter size in Save.
		/// </summary>
		public static readonly int PRODUCTTYPE_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Values as last loaded from the database. Save compares ProductType against _productType
		/// to decide what to update, and ResetFromCached copies these fields back into the
		/// properties.
		/// </summary>
		private int _seqNum;
		private string _productType;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Builds an unsaved instance: SeqNum 0 makes ExistsInDatabase false, so its first Save
		/// inserts.
		/// </summary>
		public RXE_ProductType() : base()
		{
			this._seqNum = 0;
			SeqNum = _seqNum;

			ProductType = _productType = null;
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
		/// Copies every column into both the cached fields and the properties. With clearPrimaryKey
		/// left true, SeqNum stays 0 and the copy saves as a new row. With it false, the copy
		/// updates the source's row, but its cache holds the source's current ProductType. If the
		/// source had "A" edited to "B" without saving, the copy's Save sees no change. A null
		/// source leaves a default instance and skips AddOnInit(false).
		/// </summary>
		public RXE_ProductType(RXE_ProductType rxe_producttype, bool clearPrimaryKey = true) : this()
		{
			if (rxe_producttype != null)
			{
				if(!clearPrimaryKey) {
					this._seqNum = rxe_producttype.SeqNum;
					SeqNum = _seqNum;
				}

				this._productType = rxe_producttype.ProductType;
				ProductType = _productType;
				this._insertedBy = rxe_producttype.InsertedBy;
				InsertedBy = _insertedBy;
				this._insertedDateTime = rxe_producttype.InsertedDateTime;
				InsertedDateTime = _insertedDateTime;
				this._lastChangedBy = rxe_producttype.LastChangedBy;
				LastChangedBy = _lastChangedBy;
				this._lastChangedDateTime = rxe_producttype.LastChangedDateTime;
				LastChangedDateTime = _lastChangedDateTime;
				
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Get uses this to wrap the reader's current row, so Read must already have returned true.
		/// </summary>
		internal RXE_ProductType(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads columns by position, so the order must match BASE_QUERY. Each value goes to both
		/// the cached field and the property, which clears any pending edits. Columns 2 and 4 are
		/// read with GetString, which throws on a NULL value; the other columns go through the
		/// nullable helpers.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this._seqNum = rs.GetInt32(0);
			SeqNum = _seqNum;

			ProductType = _productType = SqlHelper.GetNullableString(rs,1);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,3);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,5);

		}

		/// <summary>
		/// Copies properties only, not SeqNum or the cached fields, so a different ProductType
		/// counts as a change on the next Save. The copied LastChangedDateTime becomes the value
		/// the concurrency check matches. AddOnInit(false) runs even for a null argument.
		/// </summary>
		public void Merge(RXE_ProductType rxe_producttype) 
		{
			if (rxe_producttype != null)
			{

				ProductType = rxe_producttype.ProductType;
				InsertedBy = rxe_producttype.InsertedBy;
				InsertedDateTime = rxe_producttype.InsertedDateTime;
				LastChangedBy = rxe_producttype.LastChangedBy;
				LastChangedDateTime = rxe_producttype.LastChangedDateTime;
			}

			AddOnInit(false);
		}

			public int SeqNum { get; internal set; }

			public string ProductType { get; set; }

			public string InsertedBy { get; internal set; }

			public DateTime? InsertedDateTime { get; internal set; }

			public string LastChangedBy { get; internal set; }

			public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// A SeqNum of 0 marks a row not yet inserted; Save chooses between insert and update on
		/// this.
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
			get { return TABLE; }
		}

		/// <summary>
		/// Branches on ExistsInDatabase. Each path creates the result list, runs PreSave, validates
		/// unless skipped, and issues no SQL if the list then reports an error. PostSave runs once
		/// that check passes, even if no command was executed or the command failed.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList resultList = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(resultList,skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!resultList.IsError)
						{
							bool first = true;
							bool hasSet = false;

							// ProductType is the only column this class ever writes; the audit
							// columns are never sent.
							cmd.CommandText = "UPDATE [dbo].[RXE_ProductType] SET ";
							// Adds the column only when the property differs from the cached
							// value, so an unchanged object yields no SET clause.
							if (ProductType != this._productType)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProductType]=@ProductType";
								SqlHelper.AddWithValue(cmd, "@ProductType", System.Data.SqlDbType.VarChar, PRODUCTTYPE_SIZE, EvalSqlString(true, true, ProductType));
								hasSet = true;
								first = false;
							} 

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// Optimistic concurrency: the row matches only if its
							// LastChangedDateTime still equals the value this object holds, so a
							// row changed elsewhere since the last Refresh is not overwritten. A
							// null needs IS NULL because = never matches NULL in SQL.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
	
							// With no changed column the command is not executed, so the
							// incomplete "SET  WHERE" text never reaches the server.
							if (hasSet)
							{
								SqlResponse sqlResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resultList.AddResult("Save", sqlResult);
                                if (!sqlResult.IsError)
                                {
                                    // Reloads the row so the cache, LastChangedDateTime included,
                                    // matches what was stored.
                                    Refresh();
                                }
                            }

							PostSave(resultList, skipValidation);
						}
					}
					else
					{
						resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(resultList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!resultList.IsError)
						{

							// Only ProductType is supplied; Refresh afterwards reads back the
							// other columns as the row holds them.
							cmd.CommandText = "INSERT INTO [dbo].[RXE_ProductType] ([ProductType]) VALUES (@ProductType)";
							SqlHelper.AddWithValue(cmd, "@ProductType", System.Data.SqlDbType.VarChar, PRODUCTTYPE_SIZE, EvalSqlString(true, true, ProductType));

							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resultList.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // SeqNum must be set before Refresh, which looks the row up by it.
                                this.SeqNum = result.Identity;
                                Refresh();
							}

							PostSave(resultList, skipValidation);
						}

					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// The exception may come before resultList exists, for example from
				// DbLogon.SqlCommand, so the list is created here with the operation chosen from
				// ExistsInDatabase.
				if (resultList == null) resultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				resultList.AddResult("Save", ex);

			}

			return resultList;
		} 

		/// <summary>
		/// Reloads by SeqNum through Init. Returns false, leaving the object untouched, when no row
		/// matches or an exception is logged.
		/// </summary>
		public override bool Refresh()
		{
			bool result = false;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							result = true;
						
						}
					}

				}

			}
			catch(Exception ex)
			{
				LOG.Error( ex);
				result = false;
			}

			return result;
		}

 
		/// <summary>
		/// The column order fixes the indices Init reads. The trailing space lets callers append
		/// WHERE directly. WITH(NOLOCK) reads without shared locks, so uncommitted rows can appear.
		/// </summary>
		internal static string BASE_QUERY = 
			"SELECT [RXE_ProductType].[SeqNum],[RXE_ProductType].[ProductType],[RXE_ProductType].[InsertedBy],[RXE_ProductType].[InsertedDateTime],[RXE_ProductType].[LastChangedBy],[RXE_ProductType].[LastChangedDateTime] FROM [dbo].[RXE_ProductType] WITH(NOLOCK) "; 

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query throws.
		/// </summary>
		public static RXE_ProductType Get(int SeqNum)
		{
			RXE_ProductType result = null;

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
							result = new RXE_ProductType(rs);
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
		/// SqlHelper.AddSqlInClause appends the SeqNum filter built from the list, and the method
		/// returns one object per row, in database order. On an exception, rows already read are
		/// dropped and an empty list comes back.
		/// </summary>
		public static List<RXE_ProductType> Get(List<int> SeqNum) 
		{
			List<RXE_ProductType> result = new List<RXE_ProductType>();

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
							result.Add(new RXE_ProductType(rs));
						}
					}

				}

			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = new List<RXE_ProductType>();

			}

			return result;

		}
		/// <summary>
		/// Drops unsaved edits by copying the cached values, SeqNum included, back into the
		/// properties.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			ProductType = _productType;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validates unless skipped, then deletes by SeqNum; PostDelete gets the result whether or
		/// not the delete succeeded.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						resultList.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!resultList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[RXE_ProductType] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						resultList.AddResult("Delete", result);
						PostDelete(resultList);

						if (!result.IsError)
						{
							// With SeqNum at zero, ExistsInDatabase turns false and a later Save
							// inserts again. ProductType is kept, while the audit fields go back
							// to their constructor defaults.
							this.SeqNum = _seqNum = 0;

							this._insertedBy = "";
							InsertedBy = _insertedBy;
							this._insertedDateTime = null;
							InsertedDateTime = _insertedDateTime;
							this._lastChangedBy = "";
							LastChangedBy = _lastChangedBy;
							this._lastChangedDateTime = null;
							LastChangedDateTime = _lastChangedDateTime;

						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				resultList.AddResult("Delete", ex);
			}


			return resultList;
		}

		public override string ToString()
		{
			return "RXE_ProductType";
		}

		/// <summary>
		/// Equality uses SeqNum alone, so two unsaved instances, both 0, are equal whatever their
		/// ProductType; GetHashCode uses the same key.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is RXE_ProductType && ((RXE_ProductType)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
