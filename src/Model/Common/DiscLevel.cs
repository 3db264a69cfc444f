/*
 * DiscLevel maps one row of the DiscLevel table to an object that keeps two copies of each column:
 * public properties for edits and private cached fields holding the values last loaded or saved.
 * Constructors and Init fill both copies. Save compares them to build an UPDATE with only the
 * changed columns, matched on SeqNum and LastChangedDateTime, or runs an INSERT when SeqNum is 0;
 * on success it calls Refresh to reload both copies. AddOnInit trims the strings and splits
 * CodeStr into ProductCodes, which IsProdCodeDiscounted searches. Static helpers load rows by key
 * or by customer, and AvailableLevels reports which level numbers from 1 to 50 a customer has not
 * used yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using NLog;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  public class DiscLevel : AbstractModel
	{
		#region Static 

		/// <summary>
		/// Every catch block logs through this logger and then returns a failure value instead of
		/// rethrowing.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(DiscLevel).FullName);

		public static readonly string TABLE = "DiscLevel";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_CustSeqNum = "CustSeqNum";
		public static readonly string CN_Level = "Level";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_Discount = "Discount";
		public static readonly string CN_ClientDiscount = "ClientDiscount";
		public static readonly string CN_CodeStr = "CodeStr";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly Int32 INSERTEDBY_SIZE = 100;
		public static readonly Int32 LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order here must match the ordinals 0 to 10 read in Init. Callers append a
		/// WHERE clause directly, so the trailing space is required. WITH(NOLOCK) makes these reads
		/// take no shared locks.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [DiscLevel].[SeqNum],[DiscLevel].[CustSeqNum],[DiscLevel].[Level],[DiscLevel].[Description],[DiscLevel].[Discount],[DiscLevel].[ClientDiscount],[DiscLevel].[CodeStr],[DiscLevel].[InsertedBy],[DiscLevel].[InsertedDateTime],[DiscLevel].[LastChangedBy],[DiscLevel].[LastChangedDateTime] " +
			"FROM [dbo].[DiscLevel] WITH(NOLOCK) ";

		#endregion

		#region CachedData
		
		/// <summary>
		/// These cached fields are the baseline for change detection. Save sends a column only when
		/// its property differs from the matching field, and ResetFromCached copies them back over
		/// the properties.
		/// </summary>
		private Int32 _seqNum;
		private Int32 _custSeqNum;
		private Byte _level;
		private String _description;
		private Double _discount;
		private Double _clientDiscount;
		private String _codeStr;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion


		/// <summary>
		/// SeqNum 0 marks an object as not yet in the database, so Save will insert it.
		/// AddOnInit(true) gives an empty ProductCodes list without splitting CodeStr.
		/// </summary>
		public DiscLevel()
        {
			SeqNum = _seqNum = 0;
			CustSeqNum = _custSeqNum = 0;
			Level = _level = 0;
			Description = _description = "";
			Discount = _discount = 0;
			ClientDiscount = _clientDiscount = 0;
			CodeStr = _codeStr = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// By default SeqNum stays 0, so saving the copy inserts a new row. Both copies are set
		/// from the source's properties, which means unsaved edits on the source become the copy's
		/// baseline. A null source leaves the result as the default constructor built it.
		/// </summary>
		public DiscLevel(DiscLevel disclevel, bool clearPrimaryKey = true)
			: this()
		{
			if (disclevel != null)
			{
				if (!clearPrimaryKey) SeqNum = _seqNum = disclevel.SeqNum;
				CustSeqNum = _custSeqNum = disclevel.CustSeqNum;
				Level = _level = disclevel.Level;
				Description = _description = disclevel.Description;
				Discount = _discount = disclevel.Discount;
				ClientDiscount = _clientDiscount = disclevel.ClientDiscount;
				CodeStr = _codeStr = disclevel.CodeStr;
				InsertedBy = _insertedBy = disclevel.InsertedBy;
				InsertedDateTime = _insertedDateTime = disclevel.InsertedDateTime;
				LastChangedBy = _lastChangedBy = disclevel.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = disclevel.LastChangedDateTime;
				AddOnInit(false);
			}
		}

        /// <summary>
        /// The reader must be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal DiscLevel(SqlDataReader rs)
            : this()
        {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Columns are read by ordinal, with strings passed through EvalStringIgnoreTab and dates
		/// through GetNullableDate. Init does not call AddOnInit, so it neither trims the strings
		/// nor rebuilds ProductCodes.
		/// </summary>
		private void Init(SqlDataReader rs)
        {
			SeqNum = _seqNum = rs.GetInt32(0);
			CustSeqNum = _custSeqNum = rs.GetInt32(1);
			Level = _level = rs.GetByte(2);
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Discount = _discount = rs.GetDouble(4);
			ClientDiscount = _clientDiscount = rs.GetDouble(5);
			CodeStr = _codeStr = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}

		/// <summary>
		/// Only the properties are copied; SeqNum and the cached fields are left alone. The next
		/// Save therefore updates this object's own row and sends every copied value that differs
		/// from its baseline. AddOnInit then runs even when the argument is null.
		/// </summary>
		public void Merge(DiscLevel disclevel)
		{
			if (disclevel != null)
			{
				CustSeqNum = disclevel.CustSeqNum;
				Level = disclevel.Level;
				Description = disclevel.Description;
				Discount = disclevel.Discount;
				ClientDiscount = disclevel.ClientDiscount;
				CodeStr = disclevel.CodeStr;
				InsertedBy = disclevel.InsertedBy;
				InsertedDateTime = disclevel.InsertedDateTime;
				LastChangedBy = disclevel.LastChangedBy;
				LastChangedDateTime = disclevel.LastChangedDateTime;
			}
			AddOnInit(false);
		}

        /// <summary>
        /// The database assigns this identity value; it is set from Init, from the insert result,
        /// or cleared by Delete.
        /// </summary>
        public Int32 SeqNum { get; internal set; }
        public Int32 CustSeqNum { get; set; }
        public Byte Level { get; set; }
        public String Description { get; set; }
        public Double Discount { get; set; }
        public Double ClientDiscount { get; set; }
        public String CodeStr { get; set; }

		// Readonly fields: InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime

		// This setter is internal because we do not want to encourage users of this API setting these fields
		public String InsertedBy { get; internal set; }

		// This setter is internal because we do not want to encourage users of this API setting these fields
		public DateTime? InsertedDateTime { get; internal set; }

		// This setter is internal because we do not want to encourage users of this API setting these fields
		public String LastChangedBy { get; internal set; }

		// This setter is internal because we do not want to encourage users of this API setting these fields
		public DateTime? LastChangedDateTime { get; internal set; }

		#region Concrete Implementation

		public override Boolean ExistsInDatabase
		{
			// A nonzero key is the only test used to choose between update and insert.
			get { return SeqNum != 0; }
		}

		public override Boolean IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		public override String DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override String DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// This method returns a response in every case: validation errors, SQL errors and
		/// exceptions are all recorded in it rather than thrown.
		/// </summary>
		public override OperationResponseList Save(Boolean skipValidation = false)
		{
			OperationResponseList response = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						#region Do an Update

						// PreSave runs before validation. If validation reports an error, no SQL
						// is sent and PostSave is skipped.
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(response, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!response.IsError)
						{
							// isFirstField decides whether a comma goes in front of each
							// assignment. For example, if only Level and CodeStr changed, the text
							// becomes "UPDATE [dbo].[DiscLevel] SET
							// [Level]=@Level,[CodeStr]=@CodeStr WHERE ...".
							Boolean isFirstField = true;
							Boolean sendUpdate = false;

							cmd.CommandText = "UPDATE [dbo].[DiscLevel] SET ";

							// Construct the query by comparing the current values to the cached ones
							// - sendUpdate is needed so that we do not send an empty Update request to the database which would generate an error
							if (this.CustSeqNum != this._custSeqNum)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(cmd, "@CustSeqNum", this.CustSeqNum);
								sendUpdate = true;
								isFirstField = false;
							}

							if (this.Level != this._level)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + "[Level]=@Level";
								SqlHelper.AddWithValue(cmd, "@Level", this.Level);
								sendUpdate = true;
								isFirstField = false;
							}

							if (this.Description != this._description)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + "[Description]=@Description";
								// Description goes out as Char of length 30 and CodeStr as Char of
								// length 196, after EvalSqlString.
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.Description));
								sendUpdate = true;
								isFirstField = false;
							}

							if (this.Discount != this._discount)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + "[Discount]=@Discount";
								SqlHelper.AddWithValue(cmd, "@Discount", this.Discount);
								sendUpdate = true;
								isFirstField = false;
							}

							if (this.ClientDiscount != this._clientDiscount)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + "[ClientDiscount]=@ClientDiscount";
								SqlHelper.AddWithValue(cmd, "@ClientDiscount", this.ClientDiscount);
								sendUpdate = true;
								isFirstField = false;
							}

							if (this.CodeStr != this._codeStr)
							{
								cmd.CommandText += (isFirstField ? "" : ",") + "[CodeStr]=@CodeStr";
								SqlHelper.AddWithValue(cmd, "@CodeStr", SqlDbType.Char, 196, AbstractBaseModel.EvalSqlString(false, true, this.CodeStr));
								sendUpdate = true;
								isFirstField = false;
							}

							// Finish the construction of the update command - add the Where clause
							cmd.CommandText += " " + "WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							if (sendUpdate)
							{
								// 1 is passed as the expected number of affected rows for this
								// single-key update.
								var updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1); // Want only one record to be affected
								response.AddResult("Save", updateResponse);
								if (!updateResponse.IsError)
								{
									// Reloading resets the cached baseline to the stored row and
									// picks up the audit columns, which this class never writes
									// itself.
									Refresh();  
								}
							}

							// PostSave also runs when nothing changed and no UPDATE was sent.
							PostSave(response, skipValidation);
						}
						#endregion
					}
					else
					{
						#region Do an Insert

						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(response, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!response.IsError)
						{
							// SeqNum and the audit columns are left out; the key comes back as the
							// identity value from the insert.
							cmd.CommandText = "INSERT INTO [dbo].[DiscLevel] ([CustSeqNum],[Level],[Description],[Discount],[ClientDiscount],[CodeStr]) VALUES " +
								"(@CustSeqNum,@Level,@Description,@Discount,@ClientDiscount,@CodeStr)";
							SqlHelper.AddWithValue(cmd, "@CustSeqNum", this.CustSeqNum);
							SqlHelper.AddWithValue(cmd, "@Level", this.Level);
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, this.Description));
							SqlHelper.AddWithValue(cmd, "@Discount", this.Discount);
							SqlHelper.AddWithValue(cmd, "@ClientDiscount", this.ClientDiscount);
							SqlHelper.AddWithValue(cmd, "@CodeStr", SqlDbType.Char, 196, AbstractBaseModel.EvalSqlString(false, true, this.CodeStr));
							var insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", insertResponse);
							if (!insertResponse.IsError)
							{
								// Store the auto-incremented Identity field as PK
								SeqNum = insertResponse.Identity;

								// This reload uses the new SeqNum, so both copies now reflect the
								// stored row.
								Refresh();  
							}
							PostSave(response, skipValidation);
						}

						#endregion
					}
				}
			}
			catch (Exception e)
			{
				// If the exception occurs before a response exists, the operation type is guessed
				// from ExistsInDatabase at this point, which may have changed after an insert.
				LOG.Error(e);
				// If the exception comes before response is created, one is created here so the
				// error can still be reported.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}

			return response;
		}

		/// <summary>
		/// Returns false when no row matches or an exception occurs. With no matching row, the
		/// object keeps its current values.
		/// </summary>
		public override Boolean Refresh()
		{
			Boolean retVal = false;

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
							// Only Init runs here, so ProductCodes keeps the list built at
							// construction or by Merge.
							Init(rs);
							retVal = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retVal = false;
			}
			return retVal;
		}


        /// <summary>
        /// Returns null both when no row has this key and when the query throws; the exception is
        /// only logged.
        /// </summary>
        public static DiscLevel Get(Int32 SeqNum)
		{
			DiscLevel retVal = null;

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
                            retVal = new DiscLevel(rs);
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
        /// AddSqlInClause appends the IN condition on SeqNum. Keys with no row are simply absent
        /// from the result, and any exception yields an empty list, never a partial one.
        /// </summary>
        public static List<DiscLevel> Get(List<Int32> SeqNum)
		{
			List<DiscLevel> retVal = new List<DiscLevel>();

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
                            retVal.Add(new DiscLevel(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
                retVal = new List<DiscLevel>();
			}

			return retVal;
		}


		// Forces any set values back to that which is currently cached
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			CustSeqNum = _custSeqNum;
			Level = _level;
			Description = _description;
			Discount = _discount;
			ClientDiscount = _clientDiscount;
			CodeStr = _codeStr;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Unlike Save, no PreDelete step runs, and PostDelete runs whether or not the DELETE
		/// succeeded.
		/// </summary>
		public override OperationResponseList Delete(Boolean skipValidation = false)
		{
			var retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						retVal.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!retVal.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[DiscLevel] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						var deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						retVal.AddResult("Delete", deleteResponse);
						PostDelete(retVal);

						// On success only the key and audit values are cleared; the other fields
						// remain, so saving this object again inserts a new row with the same
						// data.
						if (!deleteResponse.IsError)
						{
							// Clear the values so that we correctly display the right data.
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
				retVal.AddResult("Delete", e);
			}
			return retVal;
		}


		public override String ToString()
		{
			return "DiscLevel";
		}

		public override Boolean Equals(Object obj)
		{
			// Equality depends only on SeqNum, so any two unsaved objects, both with SeqNum 0,
			// compare equal.
			return obj != null && obj is DiscLevel && ((DiscLevel)obj).SeqNum == SeqNum;
		}

		public override Int32 GetHashCode()
		{
			// This hash uses the same key as Equals, so equal objects hash alike.
			return SeqNum.GetHashCode();
		}

		protected override void AddOnInit(Boolean isDefaultConstructor)
		{
			// Clean up white space
			Description = Description.Trim();
			CodeStr = CodeStr.Trim();

			if (isDefaultConstructor) {ProductCodes = new List<string>();}
            else
			{
				// ProductCodes is derived from CodeStr through StringHelper.Split(CodeStr, 2) and
				// is never written back to the database.
				ProductCodes = new List<string>(StringHelper.Split(CodeStr, 2));
			}
		}

        #endregion

        /// <summary>
        /// Assigning CodeStr does not refresh this list; only the constructors and Merge rebuild
        /// it.
        /// </summary>
        public List<String> ProductCodes { get; private set; }


		#region Static Implementations

		/// <summary>
		/// One query fetches the matching keys, then Get runs once per key, so the result holds one
		/// element per row. A Get that fails adds a null entry instead of failing the whole call.
		/// </summary>
		public static List<DiscLevel> CustomerDiscounts(int inCustSeqNum)
        {
            List<DiscLevel> retVal = new List<DiscLevel>();
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select SeqNum From DiscLevel Where CustSeqNum = @P1";
                SqlHelper.AddWithValue(cmd, "@P1", inCustSeqNum);
                var response = SqlHelper.ExecuteList<int>(cmd, 0);
                foreach (var discLevelSeqNum in response)
                {
                    retVal.Add(DiscLevel.Get(discLevelSeqNum));
                }
            }
            return retVal;
        }
		
		/// <summary>
		/// This works like CustomerDiscounts, with the extra filter on Level; each key is loaded
		/// with its own Get call.
		/// </summary>
		public static List<DiscLevel> CustomerDiscountsByLevel(int inCustSeqNum, int inLevel)
		{
			List<DiscLevel> retVal = new List<DiscLevel>();
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select SeqNum From DiscLevel Where CustSeqNum = @P1 and Level = @P2";
				SqlHelper.AddWithValue(cmd, "@P1", inCustSeqNum);
				SqlHelper.AddWithValue(cmd, "@P2", inLevel);
				var response = SqlHelper.ExecuteList<int>(cmd, 0);
				foreach (var discLevelSeqNum in response)
				{
					retVal.Add(DiscLevel.Get(discLevelSeqNum));
				}
			}
			return retVal;
		}

		/// <summary>
		/// This is an instance method, but it reads nothing from this object. The candidate levels
		/// are 1 through 50, and Except removes those the customer already has. For example, if
		/// levels 1 and 3 are used, the result is 2 and 4 through 50.
		/// </summary>
		public List<Int32> AvailableLevels(int inCustSeqNum)
        {
            List<Int32> retVal = new List<Int32>();
            List<Int32> available = new List<Int32>();
            List<Int32> used = new List<Int32>();

            for (int i = 1; i < 51; i++)
            {
                available.Add(i);
            }

            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select Level From DiscLevel where CustSeqNum = @P1";
                SqlHelper.AddWithValue(cmd, "@P1", inCustSeqNum);
                var response = SqlHelper.ExecuteList<int>(cmd, 0);
                foreach (var custSeqNum in response)
                {
                    used.Add(custSeqNum);
                }
            }
            retVal = available.Except(used).ToList();
            return retVal;
        }

        public static int LastRecordInserted()
		{
			int retVal;
			using(SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select Max(SeqNum) from DiscLevel";
				// This is the largest key in the whole table, so it need not be the row inserted
				// by this caller.
				retVal = SqlHelper.ExecuteScalar<int>(cmd);
			}
			return retVal;
		}

		public bool IsProdCodeDiscounted(String inPC)
		{
			// List.Contains uses ordinal, case-sensitive string equality, so inPC must match a
			// split code exactly.
			return ProductCodes.Contains(inPC);
		}
        
		#endregion
	}
}
