/*
 * Maps rows of RXE_ProductTypeXRef, each holding an integer XE_ProductType_SeqNum and a Pr_Code
 * sent as a two-character VarChar. Every column lives twice: private fields cache the values last
 * read from the database, and public properties carry edits. Save writes only the properties that
 * differ from the cache, matches the row on SeqNum plus LastChangedDateTime, and calls Refresh so
 * Init overwrites both copies; a SeqNum of 0 makes it insert instead and take the new identity.
 * Lookups, saves and deletes catch and log exceptions and report them through their return values.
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
	public class RXE_ProductTypeXRef : AbstractModel
	{
		/// <summary>
		/// Table name, used as DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "RXE_ProductTypeXRef";

		/// <summary>
		/// Column names, listed in the same order as the BASE_QUERY select list and the Init
		/// indices 0 to 6.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_XE_ProductType_SeqNum = "XE_ProductType_SeqNum";
		public static readonly string CN_Pr_Code = "Pr_Code";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RXE_ProductTypeXRef).FullName);

		/// <summary>
		/// Pr_Code is bound as a VarChar of this size in both the insert and the update.
		/// </summary>
		public static readonly int PR_CODE_SIZE = 2;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Cache of the last loaded values. The two editable columns, XE_ProductType_SeqNum and
		/// Pr_Code, are compared against it in Save, and ResetFromCached restores from it.
		/// </summary>
		private int _seqNum;
		private int _xE_ProductType_SeqNum;
		private string _pr_Code;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Starts unsaved with SeqNum and XE_ProductType_SeqNum both 0 and Pr_Code null, so the
		/// first Save inserts those values.
		/// </summary>
		public RXE_ProductTypeXRef() : base()
		{
			this._seqNum = 0;
			SeqNum = _seqNum;
			this._xE_ProductType_SeqNum = 0;
			XE_ProductType_SeqNum = _xE_ProductType_SeqNum;

			Pr_Code = _pr_Code = null;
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
		/// Fills both the cache and the properties from the source. With the default
		/// clearPrimaryKey true, SeqNum stays 0 and saving creates a new row. With false, the copy
		/// targets the source's row, but its cache is the source's current properties, not the
		/// stored row. A source whose Pr_Code was edited but not saved gives a copy that Save
		/// treats as unchanged. A null source leaves default values.
		/// </summary>
		public RXE_ProductTypeXRef(RXE_ProductTypeXRef rxe_producttypexref, bool clearPrimaryKey = true) : this()
		{
			if (rxe_producttypexref != null)
			{
				if(!clearPrimaryKey) {
					this._seqNum = rxe_producttypexref.SeqNum;
					SeqNum = _seqNum;
				}

				this._xE_ProductType_SeqNum = rxe_producttypexref.XE_ProductType_SeqNum;
				XE_ProductType_SeqNum = _xE_ProductType_SeqNum;
				this._pr_Code = rxe_producttypexref.Pr_Code;
				Pr_Code = _pr_Code;
				this._insertedBy = rxe_producttypexref.InsertedBy;
				InsertedBy = _insertedBy;
				this._insertedDateTime = rxe_producttypexref.InsertedDateTime;
				InsertedDateTime = _insertedDateTime;
				this._lastChangedBy = rxe_producttypexref.LastChangedBy;
				LastChangedBy = _lastChangedBy;
				this._lastChangedDateTime = rxe_producttypexref.LastChangedDateTime;
				LastChangedDateTime = _lastChangedDateTime;
				
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get overloads on a reader already positioned on a row.
		/// </summary>
		internal RXE_ProductTypeXRef(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Index order must match BASE_QUERY. Writing each value to the field and the property at
		/// once discards pending edits, which is why Refresh after a save leaves nothing marked as
		/// changed. GetString at indices 3 and 5 throws if the column is NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this._seqNum = rs.GetInt32(0);
			SeqNum = _seqNum;

			this._xE_ProductType_SeqNum = rs.GetInt32(1);
			XE_ProductType_SeqNum = _xE_ProductType_SeqNum;
			Pr_Code = _pr_Code = SqlHelper.GetNullableString(rs,2);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,6);

		}

		/// <summary>
		/// Sets properties but leaves the cache and SeqNum alone, so any difference from the
		/// argument becomes an update on the next Save. The merged LastChangedDateTime is then what
		/// the UPDATE's concurrency check compares against.
		/// </summary>
		public void Merge(RXE_ProductTypeXRef rxe_producttypexref) 
		{
			if (rxe_producttypexref != null)
			{

				XE_ProductType_SeqNum = rxe_producttypexref.XE_ProductType_SeqNum;
				Pr_Code = rxe_producttypexref.Pr_Code;
				InsertedBy = rxe_producttypexref.InsertedBy;
				InsertedDateTime = rxe_producttypexref.InsertedDateTime;
				LastChangedBy = rxe_producttypexref.LastChangedBy;
				LastChangedDateTime = rxe_producttypexref.LastChangedDateTime;
			}

			AddOnInit(false);
		}

			public int SeqNum { get; internal set; }

			public int XE_ProductType_SeqNum { get; set; }

			public string Pr_Code { get; set; }

			public string InsertedBy { get; internal set; }

			public DateTime? InsertedDateTime { get; internal set; }

			public string LastChangedBy { get; internal set; }

			public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Zero SeqNum means not inserted yet.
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
		/// Update when ExistsInDatabase, insert otherwise. Both paths run PreSave, then validation
		/// unless skipValidation, and issue SQL only while the list has no error. PostSave follows
		/// even when nothing was executed or the database call failed.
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

							// The SET list is assembled from the columns whose properties differ
							// from the cache; first controls the comma between entries.
							cmd.CommandText = "UPDATE [dbo].[RXE_ProductTypeXRef] SET ";
							// A change of only Pr_Code gives "SET [Pr_Code]=@Pr_Code". A change of
							// both gives "SET
							// [XE_ProductType_SeqNum]=@XE_ProductType_SeqNum,[Pr_Code]=@Pr_Code",
							// because the first entry clears first.
							if (XE_ProductType_SeqNum != this._xE_ProductType_SeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[XE_ProductType_SeqNum]=@XE_ProductType_SeqNum";
								SqlHelper.AddWithValue(cmd, "@XE_ProductType_SeqNum", XE_ProductType_SeqNum);
								hasSet = true;
								first = false;
							} 
							// String comparison is by value, so reassigning an equal code does not
							// count as a change.
							if (Pr_Code != this._pr_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(true, true, Pr_Code));
								hasSet = true;
								first = false;
							} 

							// The leading space separates WHERE from the last SET entry.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// Matches only if LastChangedDateTime is unchanged since this object's
							// values were loaded or merged, so a concurrent edit is not
							// overwritten. NULL needs IS NULL since = is never true for it.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
	
							// Skips execution entirely when no column changed, because the SET
							// list would be empty.
							if (hasSet)
							{
								SqlResponse sqlResult = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resultList.AddResult("Save", sqlResult);
                                if (!sqlResult.IsError)
                                {
                                    // Refresh pulls back the stored row, so the cache and
                                    // LastChangedDateTime are current for the next Save.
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

							// Only the two editable columns are sent; the audit columns are read
							// back afterwards by Refresh.
							cmd.CommandText = "INSERT INTO [dbo].[RXE_ProductTypeXRef] ([XE_ProductType_SeqNum],[Pr_Code]) VALUES (@XE_ProductType_SeqNum,@Pr_Code)";
							SqlHelper.AddWithValue(cmd, "@XE_ProductType_SeqNum", XE_ProductType_SeqNum);
							SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(true, true, Pr_Code));

							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resultList.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // The identity returned by the insert becomes SeqNum before
                                // Refresh uses it to find the row.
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
				// resultList is still null if the failure happened before a branch created it, so
				// it is built here from ExistsInDatabase.
				if (resultList == null) resultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				resultList.AddResult("Save", ex);

			}

			return resultList;
		} 

		/// <summary>
		/// Looks up the row by the current SeqNum and reinitialises from it. A missing row or a
		/// logged exception returns false and leaves every value unchanged.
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
		/// Select list in Init order. The trailing space lets a WHERE clause be appended.
		/// WITH(NOLOCK) reads without shared locks and can return uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = 
			"SELECT [RXE_ProductTypeXRef].[SeqNum],[RXE_ProductTypeXRef].[XE_ProductType_SeqNum],[RXE_ProductTypeXRef].[Pr_Code],[RXE_ProductTypeXRef].[InsertedBy],[RXE_ProductTypeXRef].[InsertedDateTime],[RXE_ProductTypeXRef].[LastChangedBy],[RXE_ProductTypeXRef].[LastChangedDateTime] FROM [dbo].[RXE_ProductTypeXRef] WITH(NOLOCK) "; 

		/// <summary>
		/// Null means no row matched or the query failed; the two cases are not told apart.
		/// </summary>
		public static RXE_ProductTypeXRef Get(int SeqNum)
		{
			RXE_ProductTypeXRef result = null;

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
							result = new RXE_ProductTypeXRef(rs);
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
		/// SqlHelper.AddSqlInClause supplies the SeqNum condition after "WHERE ". Rows come back in
		/// the order the database returns them, and an exception yields an empty list instead of
		/// the rows read so far.
		/// </summary>
		public static List<RXE_ProductTypeXRef> Get(List<int> SeqNum) 
		{
			List<RXE_ProductTypeXRef> result = new List<RXE_ProductTypeXRef>();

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
							result.Add(new RXE_ProductTypeXRef(rs));
						}
					}

				}

			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				result = new List<RXE_ProductTypeXRef>();

			}

			return result;

		}
		/// <summary>
		/// Undoes unsaved edits, including a changed SeqNum, by restoring the cached values.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			XE_ProductType_SeqNum = _xE_ProductType_SeqNum;
			Pr_Code = _pr_Code;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validates unless skipped, then removes the row by SeqNum. PostDelete receives the result
		/// list whether or not the delete reported an error.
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
						cmd.CommandText = "DELETE FROM [dbo].[RXE_ProductTypeXRef] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						resultList.AddResult("Delete", result);
						PostDelete(resultList);

						if (!result.IsError)
						{
							// Setting SeqNum to 0 turns the object back into an insert candidate.
							// XE_ProductType_SeqNum and Pr_Code keep their values, and the audit
							// fields return to the defaults the constructor gives them.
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
			return "RXE_ProductTypeXRef";
		}

		/// <summary>
		/// Equality and GetHashCode both rest on SeqNum, so any two unsaved instances, both 0, are
		/// equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is RXE_ProductTypeXRef && ((RXE_ProductTypeXRef)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
