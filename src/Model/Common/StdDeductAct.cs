/*
 * Maps one row of the StdDeductAct table to an object that keeps each column twice: a public
 * property the caller edits and a private cached field holding the last value read or saved. Rows
 * come in through BASE_QUERY and the reader constructor, whose Init reads columns by position.
 * Save compares each editable property with its cached copy to build an UPDATE of only the changed
 * columns, guarded by LastChangedDateTime, or inserts a new row whose key is MAX+1 read inside a
 * transaction. After a successful write, Refresh re-reads the row so the cache matches the
 * database again. ResetFromCached drops unsaved edits, Delete clears the key, and GetAll attaches
 * descriptions taken from ChtActs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Identity is the SeqNum key alone: equality, hashing, ExistsInDatabase and the
	/// Insert-or-Update choice in Save all depend on it.
	/// </summary>
	public class StdDeductAct : AbstractModel
	{
	    public StdDeductAct()
			:base()
		{
            // Each property and its cache start equal, so a new object has no edits pending.
            // SeqNum 0 makes ExistsInDatabase false, so the first Save inserts.
            SeqNum = _seqNum = 0;
            W2BoxNo = _w2BoxNo = "";
            Act = _act = "";
            RetirementPlan = _retirementPlan = null;
            ThirdPartySickPay = _thirdPartySickPay = null;
            GrossToUse = _grossToUse = null;
            State = _state = "";
            ActCodes = _actCodes = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
			// This path passes true to AddOnInit; the copy, reader and Merge paths pass false.
			this.AddOnInit(true);
		}

		/// <summary>
		/// With the default clearPrimaryKey of true, SeqNum stays 0, so the copy counts as new and
		/// Save inserts it under a fresh key. Each cache field takes the source's current property
		/// value, not the source's own cache.
		/// </summary>
		public StdDeductAct(StdDeductAct stddeductact, bool clearPrimaryKey = true)
			: this()
		{
			// A null source keeps the defaults and skips AddOnInit(false), so only the
			// AddOnInit(true) from this() has run.
			if(stddeductact != null)
			{
				if(clearPrimaryKey == false)
				{
                    this.SeqNum = _seqNum = stddeductact.SeqNum;
				}
				this.W2BoxNo = _w2BoxNo = stddeductact.W2BoxNo;
				this.Act = _act = stddeductact.Act;
				this.RetirementPlan = _retirementPlan = stddeductact.RetirementPlan;
				this.ThirdPartySickPay = _thirdPartySickPay = stddeductact.ThirdPartySickPay;
				this.GrossToUse = _grossToUse = stddeductact.GrossToUse;
				this.State = _state = stddeductact.State;
				this.ActCodes = _actCodes = stddeductact.ActCodes;
				this.InsertedBy = _insertedBy = stddeductact.InsertedBy;
				this.InsertedDateTime = _insertedDateTime = stddeductact.InsertedDateTime;
				this.LastChangedBy = _lastChangedBy = stddeductact.LastChangedBy;
				this.LastChangedDateTime = _lastChangedDateTime = stddeductact.LastChangedDateTime;
				this.AddOnInit(false);
			}
		}

        /// <summary>
        /// Filled only by GetAll from the account-name lookup; objects loaded any other way keep
        /// the empty string.
        /// </summary>
        public string Description { get; private set; } = String.Empty;

		/// <summary>
		/// The reader must already sit on a row whose columns follow the BASE_QUERY order.
		/// </summary>
		internal StdDeductAct(SqlDataReader rs)
			: this()
		{
			this.Init(rs);
			this.AddOnInit(false);
		}

		private void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 11 must match the column order in BASE_QUERY; changing one means
			// changing the other. Columns read with rs.GetString are expected to be non-NULL,
			// because SqlDataReader.GetString throws on a database NULL.
			SeqNum = _seqNum = rs.GetInt32(0);
			W2BoxNo = _w2BoxNo = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Act = _act = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			RetirementPlan = _retirementPlan = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 3), false);
			ThirdPartySickPay = _thirdPartySickPay = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 4), false);
			// GrossToUse is the only string read as nullable, and Save writes it with
			// EvalSqlString(true, ...) where every other string passes false.
			GrossToUse = _grossToUse = SqlHelper.GetNullableString(rs, 5);
			State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			ActCodes = _actCodes = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			// This value is what Save's UPDATE matches on, so it must come from the database and
			// not be set by hand.
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
		}


		/// <summary>
		/// Copies every column except SeqNum into the properties only, leaving the cache alone. A
		/// later Save on a stored row therefore sees the differences and writes them. The audit
		/// fields are copied too, but the UPDATE never writes them.
		/// </summary>
		public void Merge(StdDeductAct stddeductact)
		{
			if(stddeductact != null)
			{
				this.W2BoxNo = stddeductact.W2BoxNo;
				this.Act = stddeductact.Act;
				this.RetirementPlan = stddeductact.RetirementPlan;
				this.ThirdPartySickPay = stddeductact.ThirdPartySickPay;
				this.GrossToUse = stddeductact.GrossToUse;
				this.State = stddeductact.State;
				this.ActCodes = stddeductact.ActCodes;
				this.InsertedBy = stddeductact.InsertedBy;
				this.InsertedDateTime = stddeductact.InsertedDateTime;
				this.LastChangedBy = stddeductact.LastChangedBy;
				this.LastChangedDateTime = stddeductact.LastChangedDateTime;
			}
			// Runs even when the source is null.
			this.AddOnInit(false);
		}

		private static readonly Logger LOG = LogManager.GetLogger(typeof(StdDeductAct).FullName);

		/// <summary>
		/// Table and column names; the SQL built in this class writes these names inline as well.
		/// </summary>
		public static readonly string TABLE = "StdDeductAct";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_W2BoxNo = "W2BoxNo";
		public static readonly string CN_Act = "Act";
		public static readonly string CN_RetirementPlan = "RetirementPlan";
		public static readonly string CN_ThirdPartySickPay = "ThirdPartySickPay";
		public static readonly string CN_GrossToUse = "GrossToUse";
		public static readonly string CN_State = "State";
		public static readonly string CN_ActCodes = "ActCodes";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// ACTCODES_SIZE sets the VarChar parameter size for ActCodes in both the INSERT and the
		/// UPDATE.
		/// </summary>
		public static readonly int ACTCODES_SIZE = 159;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;


		/// <summary>
		/// The trailing space lets callers append WHERE directly. WITH(NOLOCK) means reads can see
		/// rows that are not yet committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [StdDeductAct].[SeqNum],[StdDeductAct].[W2BoxNo],[StdDeductAct].[Act],[StdDeductAct].[RetirementPlan],[StdDeductAct].[ThirdPartySickPay],[StdDeductAct].[GrossToUse],[StdDeductAct].[State],[StdDeductAct].[ActCodes],[StdDeductAct].[InsertedBy],[StdDeductAct].[InsertedDateTime],[StdDeductAct].[LastChangedBy],[StdDeductAct].[LastChangedDateTime] FROM [dbo].[StdDeductAct] WITH(NOLOCK) ";



		public int SeqNum { get; internal set; }
		public string W2BoxNo { get; set; }
		public string Act { get; set; }
		public bool? RetirementPlan { get; set; }
		public bool? ThirdPartySickPay { get; set; }
		public string GrossToUse { get; set; }
		public string State { get; set; }
		public string ActCodes { get; set; }
        
        /// <summary>
        /// Save never writes the audit columns, so they change only when the row is read back
        /// through Init.
        /// </summary>
        public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

        #region Cache last read/saved copy for Reset

        /// <summary>
        /// Save decides which columns changed by comparing against these fields. Init, the
        /// constructors and Delete set them, and ResetFromCached copies them back.
        /// </summary>
        private int _seqNum;
        private string _w2BoxNo;
        private string _act;
        private bool? _retirementPlan;
        private bool? _thirdPartySickPay;
        private string _grossToUse;
        private string _state;
        private string _actCodes;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        /// <summary>
        /// True for any SeqNum of 0 or below.
        /// </summary>
        public override bool IsInsert
		{
			get
			{
                return !ExistsInDatabase;
			}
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
			get
			{
				return TABLE; 
			}
		}

		/// <summary>
		/// Both branches run PreSave, then validation unless it is skipped. The write and PostSave
		/// happen only while the response list has no error. Exceptions are logged and returned as
		/// a "Save" result rather than thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
            OperationResponseList returnOrl = null;
			Validation.IDataValidator dataValidator = null;

			try
			{ 
                using (SqlCommand stmt = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        returnOrl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(returnOrl, skipValidation);

						if(!skipValidation)
						{
							 dataValidator = GetDataValidator();
							 returnOrl.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						if(returnOrl.IsError == false)
						{
							// first decides whether a comma goes before the next assignment.
							// changes records whether any column differs from the cache.
							bool first = true;
							bool changes = false;
							stmt.CommandText = "UPDATE [dbo].[StdDeductAct] SET ";

							// String != compares values. If only Act and State changed, the text
							// becomes "UPDATE [dbo].[StdDeductAct] SET [Act]=@Act,[State]=@State
							// WHERE ...".
							if(W2BoxNo != _w2BoxNo)
							{
								stmt.CommandText += (first ? "" : ",") + "[W2BoxNo]=@W2BoxNo";
								// Char of fixed width 5; Act is 6, GrossToUse 1 and State 5.
								SqlHelper.AddWithValue(stmt, "@W2BoxNo", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(false, true, W2BoxNo));
								changes = true;
								first = false;
							}
							if(Act != _act)
							{
								stmt.CommandText += (first ? "" : ",") + "[Act]=@Act";
								SqlHelper.AddWithValue(stmt, "@Act", SqlDbType.Char, 6, AbstractBaseModel.EvalSqlString(false, true, Act));
								changes = true;
								first = false;
							}
							if(RetirementPlan != _retirementPlan)
							{
								stmt.CommandText += (first ? "" : ",") + "[RetirementPlan]=@RetirementPlan";
								SqlHelper.AddWithValue(stmt, "@RetirementPlan", RetirementPlan);
								changes = true;
								first = false;
							}
							if(ThirdPartySickPay != _thirdPartySickPay)
							{
								stmt.CommandText += (first ? "" : ",") + "[ThirdPartySickPay]=@ThirdPartySickPay";
								SqlHelper.AddWithValue(stmt, "@ThirdPartySickPay", ThirdPartySickPay);
								changes = true;
								first = false;
							}
							if(GrossToUse != _grossToUse)
							{
								stmt.CommandText += (first ? "" : ",") + "[GrossToUse]=@GrossToUse";
								SqlHelper.AddWithValue(stmt, "@GrossToUse", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(true, true, GrossToUse));
								changes = true;
								first = false;
							}
							if(State != _state)
							{
								stmt.CommandText += (first ? "" : ",") + "[State]=@State";
								SqlHelper.AddWithValue(stmt, "@State", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(false, true, State));
								changes = true;
								first = false;
							}
							if(ActCodes != _actCodes)
							{
								stmt.CommandText += (first ? "" : ",") + "[ActCodes]=@ActCodes";
								SqlHelper.AddWithValue(stmt, "@ActCodes", SqlDbType.VarChar, ACTCODES_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCodes));
								changes = true;
								first = false;
							}

							// The WHERE clause is appended even with no changes, but the command
							// runs only when changes is true.
							stmt.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(stmt, "@SeqNum", SeqNum);

							// Optimistic concurrency: the UPDATE matches the row only if
							// LastChangedDateTime still equals the value this object last read. If
							// another writer has changed that column since, the UPDATE matches no
							// row.
							if(LastChangedDateTime == null)
							{
								stmt.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								stmt.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(stmt, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}

							// With nothing changed, no SQL runs, no "Save" result is added and
							// Refresh is skipped, but PostSave still runs.
							if(changes)
							{
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(stmt, 1);
								returnOrl.AddResult("Save", sr);
								if(sr.IsError == false)
								{
									// Re-reading resets every cached field to the stored row, so a
									// second Save with no further edits finds no changes.
									this.Refresh();
								}
							}
							PostSave(returnOrl, skipValidation);
						}
                    }
                    else
                    {
                        returnOrl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(returnOrl, skipValidation);

						if(!skipValidation)
						{
							 dataValidator = GetDataValidator();
							 returnOrl.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if(returnOrl.IsError == false)
						{
                            // Only eight columns are supplied; the audit columns get no values
                            // from this statement and are picked up later by Refresh.
                            stmt.CommandText = "INSERT INTO [dbo].[StdDeductAct] ([SeqNum],[W2BoxNo],[Act],[RetirementPlan],[ThirdPartySickPay],[GrossToUse],[State],[ActCodes]) VALUES (@SeqNum,@W2BoxNo,@Act,@RetirementPlan,@ThirdPartySickPay,@GrossToUse,@State,@ActCodes)";
                            // The key comes from MAX(SeqNum)+1, read right before the insert in
                            // one transaction with it, so a second insert waits and reads the next
                            // key. SeqNum is set on this object before the insert runs, and a
                            // failed insert puts it back to 0.
                            DbLogon.BeginTransation(stmt);
                            SeqNum = (int)GetNextIdentity();
                            SqlHelper.AddWithValue(stmt, "@SeqNum", SeqNum);
                            SqlHelper.AddWithValue(stmt, "@W2BoxNo", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(false, true, W2BoxNo));
                            SqlHelper.AddWithValue(stmt, "@Act", SqlDbType.Char, 6, AbstractBaseModel.EvalSqlString(false, true, Act));
                            SqlHelper.AddWithValue(stmt, "@RetirementPlan", RetirementPlan);
                            SqlHelper.AddWithValue(stmt, "@ThirdPartySickPay", ThirdPartySickPay);
                            SqlHelper.AddWithValue(stmt, "@GrossToUse", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(true, true, GrossToUse));
                            SqlHelper.AddWithValue(stmt, "@State", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(stmt, "@ActCodes", SqlDbType.VarChar, ACTCODES_SIZE, AbstractBaseModel.EvalSqlString(false, true, ActCodes));
                            SqlResponse sr = SqlHelper.ExecuteInsertWithErrorReporting(stmt);
                            DbLogon.Commit(stmt);

                            returnOrl.AddResult("Save", sr);
							if(sr.IsError == false)
							{
								this.Refresh();
							}
							else
							{
								SeqNum = 0;
							}
							PostSave(returnOrl, skipValidation);
						}
                    }
				}
			}
			catch(Exception e)
			{
				// The exception reaches the caller only as an entry in the returned list.
				LOG.Error(e);
                // returnOrl is assigned only inside the using block. If getting the command throws
                // before that, a list is created here to carry it.
                if (returnOrl == null) returnOrl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                returnOrl.AddResult("Save", e);
			}

			return returnOrl;
		}

		/// <summary>
		/// Reloads properties and cache by SeqNum. It returns false when no row matches, leaving
		/// the object untouched, or when an error is logged.
		/// </summary>
		public override bool Refresh()
		{
			bool success = false;

			try
			{
				using(SqlCommand stmt = DbLogon.SqlCommand)
				{
					stmt.CommandText = StdDeductAct.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(stmt, "@SeqNum",SeqNum);

					using (SqlDataReader rs = stmt.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							success = true;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails, so callers cannot
		/// tell the two apart.
		/// </summary>
		public static StdDeductAct Get(int SeqNum)
		{
			StdDeductAct stddeductact = null;

			try
			{
                using (SqlCommand stmt = DbLogon.SqlCommand)
                {

                    stmt.CommandText = StdDeductAct.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(stmt, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = stmt.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            stddeductact = new StdDeductAct(rs);
                        }
                    }
                }
			}
			catch(Exception e)
			{
				LOG.Error(e);
				stddeductact = null;
            }

			return stddeductact;
		}

		/// <summary>
		/// Keys with no row are left out, so the result can be shorter than the input. On any error
		/// it returns an empty list, the same as when nothing matches.
		/// </summary>
		public static List<StdDeductAct> Get(List<int> SeqNum)
		{
			List<StdDeductAct> stddeductactList = new List<StdDeductAct>();

			try
			{
                using (SqlCommand stmt = DbLogon.SqlCommand)
                {

                    stmt.CommandText = StdDeductAct.BASE_QUERY + "WHERE ";

                    // The IN clause is appended straight after the "WHERE " in the text.
                    SqlHelper.AddSqlInClause<int>(stmt, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = stmt.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            stddeductactList.Add(new StdDeductAct(rs));
                        }
                    }
                }
			}
			catch(Exception e)
			{
				LOG.Error(e);
				stddeductactList = new List<StdDeductAct>();
			}
			
			return stddeductactList;
		}

        /// <summary>
        /// Puts back every field, including SeqNum and the audit columns, from the last read or
        /// saved copy, so all unsaved edits are lost.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.W2BoxNo = _w2BoxNo;
            this.Act = _act;
            this.RetirementPlan = _retirementPlan;
            this.ThirdPartySickPay = _thirdPartySickPay;
            this.GrossToUse = _grossToUse;
            this.State = _state;
            this.ActCodes = _actCodes;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

		/// <summary>
		/// PostDelete runs before the key is cleared, so it still sees the deleted SeqNum.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList returnOrl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator dataValidator = null;

			try
			{
                using (SqlCommand stmt = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        returnOrl.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (returnOrl.IsError == false)
                    {
                        stmt.CommandText = "DELETE FROM [dbo].[StdDeductAct] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(stmt, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(stmt);

                        returnOrl.AddResult("Delete", sr);

                        PostDelete(returnOrl);

                        if (sr.IsError == false)
                        {
                            // Only the key and audit fields are cleared; the data columns and
                            // their caches keep their values. With SeqNum 0 the object reads as
                            // new, so a later Save inserts it again under a fresh key.
                            SeqNum = _seqNum = 0;
                            _insertedBy = "";
                            this.InsertedBy = "";
                            _insertedDateTime = null;
                            this.InsertedDateTime = null;
                            _lastChangedBy = "";
                            this.LastChangedBy = "";
                            _lastChangedDateTime = null;
                            this.LastChangedDateTime = null;
                        }
                    }
                }
			}
			catch(Exception e)
			{
				LOG.Error(e);
				returnOrl.AddResult("Delete", e);
			}

			return returnOrl;
		}

		public override string ToString()
		{
			return TABLE;
		}


		/// <summary>
		/// Because only SeqNum is compared, any two unsaved objects (both SeqNum 0) are equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return (obj != null && obj is StdDeductAct) ? ((StdDeductAct)obj).SeqNum == this.SeqNum : false; 
		}

		public override int GetHashCode()
		{
			// The hash follows SeqNum, which Save and Delete change, so an object should not sit
			// in a hashed collection across those calls.
			return this.SeqNum.GetHashCode();
		}


		/// <summary>
		/// Decided from the key alone, with no database query.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return this.SeqNum > 0;
			}
		}


        /// <summary>
        /// Returns one more than the largest SeqNum in the table. For keys 3, 7 and 12 it returns
        /// 13. It reads under locks held to the end of Save's transaction, so no other insert
        /// reads the same maximum.
        /// </summary>
        protected override object GetNextIdentity()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT MAX([SeqNum])+1 FROM [dbo].[StdDeductAct] WITH(UPDLOCK, HOLDLOCK)";
                return SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
        }

        /// <summary>
        /// Posts only when the amount rounded to 2 decimals is above zero: 0.004 rounds to 0.00 and
        /// posts nothing. The flags are only ever set to true, never cleared, so calls over several
        /// records combine. Nullable.Value throws when the flag is null, as it is on a new object,
        /// so both flags need values before a positive amount is passed.
        /// </summary>
        public void PostBooleans(TaxForms taxForm, double amount)
        {
            if (MathHelper.Round(amount, 2) > 0)
            {
                if (this.RetirementPlan.Value)
                {
                    taxForm.RetirementPlan = this.RetirementPlan.Value;
                }

                if (this.ThirdPartySickPay.Value)
                {
                    taxForm.ThirdPartySickPay = this.ThirdPartySickPay.Value;
                }
            }

        }

        /// <summary>
        /// Loads every row with no filter. The account names are fetched first, and if that throws,
        /// the method returns an empty list.
        /// </summary>
        public static List<StdDeductAct> GetAll()
        {
            List<StdDeductAct> toReturn = new List<StdDeductAct>();

            try
            {
                Dictionary<string, string> accountNames = ChtActs.GetAccountNames();
                using (SqlCommand stmt = DbLogon.SqlCommand)
                {
                    stmt.CommandText = StdDeductAct.BASE_QUERY;

                    using (SqlDataReader rs = stmt.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            StdDeductAct account = new StdDeductAct(rs);
                            // The lookup needs an exact key match on Act. A missing key leaves
                            // Description empty and the row is still added.
                            if (accountNames.ContainsKey(account.Act))
                            {
                                account.Description = accountNames[account.Act];
                            }
                            toReturn.Add(account);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Any rows read before the error are dropped, so the result is either complete or
                // empty.
                toReturn = new List<StdDeductAct>();
            }

            return toReturn;
        }
    }
}
