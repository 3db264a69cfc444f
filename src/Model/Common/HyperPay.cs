/*
 * Maps rows of the dbo.HyperPay table to objects and writes them back through parameterized SQL.
 * Every column has a public property and a private cached twin. Loading from a reader sets both,
 * while edits touch only the property. Save compares the two and sends an UPDATE of just the
 * changed columns, or an INSERT while SeqNum is still 0. After a successful write, Refresh
 * re-reads the row through Init, which resets the cached twins so the object again has no pending
 * changes; ResetFromCached instead discards edits by copying the cached values back.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Reads and writes one HyperPay row. SeqNum 0 marks an object not yet in the table, and any
	/// other value is the row's key.
	/// </summary>
	public class HyperPay: AbstractModel
	{
		#region Constructors

		/// <summary>
		/// Starts a new, unsaved object: SeqNum 0, numbers 0, strings empty, and dates and flags
		/// null, with each cached field equal to its property so nothing counts as changed. The
		/// other constructors chain here, so AddOnInit(true) runs first for every object, and
		/// AddOnInit(false) then follows in the copy and reader constructors.
		/// </summary>
		public HyperPay():base()
		{
			SeqNum=_seqNum=0;
			HeaderSeqNum=_headerSeqNum=0;
			InvNum=_invNum="";
			Cust_Name=_cust_Name="";
			Job_Name=_job_Name="";
			Job_Type=_job_Type=0;
			Store=_store=0;
			DelDate=_delDate=null;
			OrdDate=_ordDate=null;
			PayDate=_payDate=null;
			Balance=_balance=0;
			CheckAmt=_checkAmt=0;
			CashAmt=_cashAmt=0;
			CardAmt=_cardAmt=0;
			MoniesRcvd=_moniesRcvd=0;
			DiscAmt=_discAmt=0;
			EndBal=_endBal=0;
			Reference=_reference="";
			Comments=_comments="";
			JobNumber=_jobNumber="";
			InvType=_invType="";
			RecpNum=_recpNum=0;
			LongCustPONum=_longCustPONum="";
			ChkNum=_chkNum="";
			PaySet=_paySet="";
			InsertedBy=_insertedBy="";
			InsertedDateTime=_insertedDateTime=null;
			LastChangedBy=_lastChangedBy="";
			LastChangedDateTime=_lastChangedDateTime=null;
			Register=_register=0;
			ERRM=_eRRM=null;
			AgeFrom=_ageFrom=null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another object's current property values into both the properties and the cached
		/// fields, so the copy starts with no pending changes. With clearPrimaryKey left true,
		/// SeqNum stays 0 and the copy's Save inserts a new row; passing false keeps the key, so
		/// Save updates the same row once edits are made. A null source yields a default object,
		/// and AddOnInit(false) is then not called.
		/// </summary>
		public HyperPay(HyperPay hyperpay, bool clearPrimaryKey = true) : this()
		{
			if (hyperpay != null)
			{
				if (clearPrimaryKey == false)
					SeqNum = _seqNum= hyperpay.SeqNum;
				HeaderSeqNum = _headerSeqNum= hyperpay.HeaderSeqNum;
				InvNum = _invNum= hyperpay.InvNum;
				Cust_Name = _cust_Name= hyperpay.Cust_Name;
				Job_Name = _job_Name= hyperpay.Job_Name;
				Job_Type = _job_Type= hyperpay.Job_Type;
				Store = _store= hyperpay.Store;
				DelDate = _delDate= hyperpay.DelDate;
				OrdDate = _ordDate= hyperpay.OrdDate;
				PayDate = _payDate= hyperpay.PayDate;
				Balance = _balance= hyperpay.Balance;
				CheckAmt = _checkAmt= hyperpay.CheckAmt;
				CashAmt = _cashAmt= hyperpay.CashAmt;
				CardAmt = _cardAmt= hyperpay.CardAmt;
				MoniesRcvd = _moniesRcvd= hyperpay.MoniesRcvd;
				DiscAmt = _discAmt= hyperpay.DiscAmt;
				EndBal = _endBal= hyperpay.EndBal;
				Reference = _reference= hyperpay.Reference;
				Comments = _comments= hyperpay.Comments;
				JobNumber = _jobNumber= hyperpay.JobNumber;
				InvType = _invType= hyperpay.InvType;
				RecpNum = _recpNum= hyperpay.RecpNum;
				LongCustPONum = _longCustPONum= hyperpay.LongCustPONum;
				ChkNum = _chkNum= hyperpay.ChkNum;
				PaySet = _paySet= hyperpay.PaySet;
				InsertedBy = _insertedBy= hyperpay.InsertedBy;
				InsertedDateTime = _insertedDateTime= hyperpay.InsertedDateTime;
				LastChangedBy = _lastChangedBy= hyperpay.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime= hyperpay.LastChangedDateTime;
				Register = _register= hyperpay.Register;
				ERRM = _eRRM= hyperpay.ERRM;
				AgeFrom = _ageFrom= hyperpay.AgeFrom;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an object from the current row of a reader that has already been advanced with
		/// Read and whose columns follow BASE_QUERY's order.
		/// </summary>
		internal HyperPay(System.Data.SqlClient.SqlDataReader rs):this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Fills each property and its cached field from the reader by column position, 0 through
		/// 31, in the order BASE_QUERY selects them; adding, removing or reordering a column in
		/// BASE_QUERY must be matched here. The direct GetInt32, GetString and GetDecimal calls
		/// throw when their column is NULL, while the audit dates, ERRM and AgeFrom are read
		/// through SqlHelper instead.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			//Source table: HyperPay
			SeqNum=_seqNum = rs.GetInt32(0);
			HeaderSeqNum=_headerSeqNum = rs.GetInt32(1);
			InvNum=_invNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Cust_Name=_cust_Name = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Job_Name=_job_Name = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			Job_Type=_job_Type = rs.GetInt32(5);
			Store=_store = rs.GetInt32(6);
			DelDate=_delDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(7));
			OrdDate=_ordDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(8));
			PayDate=_payDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(9));
			// The money columns come back as decimal and are held as double, so Save later
			// compares and writes them as doubles.
			Balance=_balance = Utilities.ConvertType<double>(rs.GetDecimal(10),0);
			CheckAmt=_checkAmt = Utilities.ConvertType<double>(rs.GetDecimal(11),0);
			CashAmt=_cashAmt = Utilities.ConvertType<double>(rs.GetDecimal(12),0);
			CardAmt=_cardAmt = Utilities.ConvertType<double>(rs.GetDecimal(13),0);
			MoniesRcvd=_moniesRcvd = Utilities.ConvertType<double>(rs.GetDecimal(14),0);
			DiscAmt=_discAmt = Utilities.ConvertType<double>(rs.GetDecimal(15),0);
			EndBal=_endBal = Utilities.ConvertType<double>(rs.GetDecimal(16),0);
			Reference=_reference = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			Comments=_comments = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			JobNumber=_jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			InvType=_invType = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			RecpNum=_recpNum = rs.GetInt32(21);
			LongCustPONum=_longCustPONum = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			ChkNum=_chkNum = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			PaySet=_paySet = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			InsertedBy=_insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			InsertedDateTime=_insertedDateTime = SqlHelper.GetNullableDate(rs, 26);
			LastChangedBy=_lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			LastChangedDateTime=_lastChangedDateTime = SqlHelper.GetNullableDate(rs, 28);
			Register=_register = rs.GetInt32(29);
			// ERRM is a tinyint column converted to a Boolean for the nullable Boolean property.
			ERRM=_eRRM = Utilities.ConvertType<Boolean>(SqlHelper.GetNullableTinyInt(rs,30),false);
			AgeFrom=_ageFrom = SqlHelper.GetNullableString(rs,31);
		}

		/// <summary>
		/// Copies every column property except SeqNum from another object but leaves the cached
		/// fields alone. Copied values that differ from what this object loaded therefore become
		/// pending changes that the next Save sends in its UPDATE.
		/// </summary>
		public void Merge(HyperPay hyperpay)
		{
			if (hyperpay != null)
			{
				HeaderSeqNum = hyperpay.HeaderSeqNum;
				InvNum = hyperpay.InvNum;
				Cust_Name = hyperpay.Cust_Name;
				Job_Name = hyperpay.Job_Name;
				Job_Type = hyperpay.Job_Type;
				Store = hyperpay.Store;
				DelDate = hyperpay.DelDate;
				OrdDate = hyperpay.OrdDate;
				PayDate = hyperpay.PayDate;
				Balance = hyperpay.Balance;
				CheckAmt = hyperpay.CheckAmt;
				CashAmt = hyperpay.CashAmt;
				CardAmt = hyperpay.CardAmt;
				MoniesRcvd = hyperpay.MoniesRcvd;
				DiscAmt = hyperpay.DiscAmt;
				EndBal = hyperpay.EndBal;
				Reference = hyperpay.Reference;
				Comments = hyperpay.Comments;
				JobNumber = hyperpay.JobNumber;
				InvType = hyperpay.InvType;
				RecpNum = hyperpay.RecpNum;
				LongCustPONum = hyperpay.LongCustPONum;
				ChkNum = hyperpay.ChkNum;
				PaySet = hyperpay.PaySet;
				InsertedBy = hyperpay.InsertedBy;
				InsertedDateTime = hyperpay.InsertedDateTime;
				LastChangedBy = hyperpay.LastChangedBy;
				LastChangedDateTime = hyperpay.LastChangedDateTime;
				Register = hyperpay.Register;
				ERRM = hyperpay.ERRM;
				AgeFrom = hyperpay.AgeFrom;
			}
			// AddOnInit(false) runs here even when the argument is null.
			AddOnInit(false);
		}

		#endregion

		#region Primary Key(s)
		/// <summary>
		/// The identity key. Init sets it, Save sets it from the new identity after an insert, and
		/// Delete resets it to 0; its setter is internal, so code outside this assembly cannot
		/// point the object at another row.
		/// </summary>
		public int SeqNum { get; internal set; }
		#endregion

		#region Properties
		public int HeaderSeqNum { get; set; }
		public string InvNum { get; set; }
		public string Cust_Name { get; set; }
		public string Job_Name { get; set; }
		public int Job_Type { get; set; }
		public int Store { get; set; }
		public Zenlavo.Model.Types.Date DelDate { get; set; }
		public Zenlavo.Model.Types.Date OrdDate { get; set; }
		public Zenlavo.Model.Types.Date PayDate { get; set; }
		public double Balance { get; set; }
		public double CheckAmt { get; set; }
		public double CashAmt { get; set; }
		public double CardAmt { get; set; }
		public double MoniesRcvd { get; set; }
		public double DiscAmt { get; set; }
		public double EndBal { get; set; }
		public string Reference { get; set; }
		public string Comments { get; set; }
		public string JobNumber { get; set; }
		public string InvType { get; set; }
		public int RecpNum { get; set; }
		public string LongCustPONum { get; set; }
		public string ChkNum { get; set; }
		public string PaySet { get; set; }
		/// <summary>
		/// The four audit properties are set only inside this assembly and are never written by
		/// Save; their values come from the table through Init.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		public int Register { get; set; }
		public Boolean? ERRM { get; set; }
		public string AgeFrom { get; set; }
		#endregion

		#region Others Properties
        /// <summary>
        /// A zero key means the row has not been inserted, so Save takes the INSERT branch; a
        /// successful Delete returns the object to this state.
        /// </summary>
        public override bool ExistsInDatabase { get { return (SeqNum != 0); } }
        public override bool IsInsert { get { return (ExistsInDatabase == false); } }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Uses the key as text, so an unsaved object reports "0".
                return SeqNum.ToString();
            }
        }
        /// <summary>
        /// Reports the table name, the same for every instance.
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }
		#endregion

		#region INSERT
		/// <summary>
		/// Writes the object: an UPDATE of only the changed columns when the row exists, otherwise
		/// an INSERT. Each branch builds an OperationResponseList, calls PreSave, runs the
		/// validator unless skipValidation is true, and stops before touching the database if the
		/// response already reports an error. Exceptions are logged and added to the response
		/// instead of thrown, so callers must check the returned list.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList ret = null;
			IDataValidator validator = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// The branch is chosen by SeqNum alone, so an object whose key is nonzero
					// takes the UPDATE path even if its row no longer exists.
					if(this.ExistsInDatabase)
					{
						// PreSave runs before validation and before the change comparison below,
						// so any value it sets is validated and can be written.
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						this.PreSave(ret, skipValidation);
						if (skipValidation == false)
						{
							validator = this.GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Update);
						}
						// When the response already reports an error, no SQL is built or run and
						// PostSave is skipped.
						if(ret.IsError == false)
						{
							bool first = true;
							bool doQuery = false;
							// Each changed column appends one assignment and one parameter; a
							// column whose property still equals its cached field is left out of
							// the statement.
							command.CommandText = "UPDATE [dbo].[HyperPay] SET ";
							if(HeaderSeqNum != _headerSeqNum)
							{
								// first starts true and means "no comma yet". After the first
								// column it is false, so every later column gets a leading comma.
								// For example, changing InvNum and Store yields
								// "[InvNum]=@InvNum,[Store]=@Store".
								command.CommandText+=(((first == false) ? (",") : ("")) + "[HeaderSeqNum]=@HeaderSeqNum");
							    SqlHelper.AddWithValue(command, "@HeaderSeqNum", HeaderSeqNum);
								doQuery = true;
								first = false;
							}
							if(InvNum != _invNum)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[InvNum]=@InvNum");
	                            // String parameters carry the column's type and length.
	                            SqlHelper.AddWithValue(command, "@InvNum", System.Data.SqlDbType.VarChar, INVNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, InvNum));
								doQuery = true;
								first = false;
							}
							if(Cust_Name != _cust_Name)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Cust_Name]=@Cust_Name");
	                            SqlHelper.AddWithValue(command, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name));
								doQuery = true;
								first = false;
							}
							if(Job_Name != _job_Name)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Job_Name]=@Job_Name");
	                            SqlHelper.AddWithValue(command, "@Job_Name", System.Data.SqlDbType.VarChar, JOB_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_Name));
								doQuery = true;
								first = false;
							}
							if(Job_Type != _job_Type)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Job_Type]=@Job_Type");
							    SqlHelper.AddWithValue(command, "@Job_Type", Job_Type);
								doQuery = true;
								first = false;
							}
							if(Store != _store)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Store]=@Store");
							    SqlHelper.AddWithValue(command, "@Store", Store);
								doQuery = true;
								first = false;
							}
							if(DelDate != _delDate)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[DelDate]=@DelDate");
							    SqlHelper.AddWithValue(command, "@DelDate", DelDate);
								doQuery = true;
								first = false;
							}
							if(OrdDate != _ordDate)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[OrdDate]=@OrdDate");
							    SqlHelper.AddWithValue(command, "@OrdDate", OrdDate);
								doQuery = true;
								first = false;
							}
							if(PayDate != _payDate)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[PayDate]=@PayDate");
							    SqlHelper.AddWithValue(command, "@PayDate", PayDate);
								doQuery = true;
								first = false;
							}
							if(Balance != _balance)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Balance]=@Balance");
							    SqlHelper.AddWithValue(command, "@Balance", Balance);
								doQuery = true;
								first = false;
							}
							if(CheckAmt != _checkAmt)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[CheckAmt]=@CheckAmt");
							    SqlHelper.AddWithValue(command, "@CheckAmt", CheckAmt);
								doQuery = true;
								first = false;
							}
							if(CashAmt != _cashAmt)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[CashAmt]=@CashAmt");
							    SqlHelper.AddWithValue(command, "@CashAmt", CashAmt);
								doQuery = true;
								first = false;
							}
							if(CardAmt != _cardAmt)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[CardAmt]=@CardAmt");
							    SqlHelper.AddWithValue(command, "@CardAmt", CardAmt);
								doQuery = true;
								first = false;
							}
							if(MoniesRcvd != _moniesRcvd)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[MoniesRcvd]=@MoniesRcvd");
							    SqlHelper.AddWithValue(command, "@MoniesRcvd", MoniesRcvd);
								doQuery = true;
								first = false;
							}
							if(DiscAmt != _discAmt)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[DiscAmt]=@DiscAmt");
							    SqlHelper.AddWithValue(command, "@DiscAmt", DiscAmt);
								doQuery = true;
								first = false;
							}
							if(EndBal != _endBal)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[EndBal]=@EndBal");
							    SqlHelper.AddWithValue(command, "@EndBal", EndBal);
								doQuery = true;
								first = false;
							}
							if(Reference != _reference)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Reference]=@Reference");
	                            SqlHelper.AddWithValue(command, "@Reference", System.Data.SqlDbType.VarChar, REFERENCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Reference));
								doQuery = true;
								first = false;
							}
							if(Comments != _comments)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Comments]=@Comments");
	                            SqlHelper.AddWithValue(command, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comments));
								doQuery = true;
								first = false;
							}
							if(JobNumber != _jobNumber)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[JobNumber]=@JobNumber");
	                            SqlHelper.AddWithValue(command, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobNumber));
								doQuery = true;
								first = false;
							}
							if(InvType != _invType)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[InvType]=@InvType");
	                            // InvType is sent as a fixed-length Char of 1, and LongCustPONum
	                            // below as a Char of 30.
	                            SqlHelper.AddWithValue(command, "@InvType", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, InvType));
								doQuery = true;
								first = false;
							}
							if(RecpNum != _recpNum)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[RecpNum]=@RecpNum");
							    SqlHelper.AddWithValue(command, "@RecpNum", RecpNum);
								doQuery = true;
								first = false;
							}
							if(LongCustPONum != _longCustPONum)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[LongCustPONum]=@LongCustPONum");
	                            SqlHelper.AddWithValue(command, "@LongCustPONum", System.Data.SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, LongCustPONum));
								doQuery = true;
								first = false;
							}
							if(ChkNum != _chkNum)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[ChkNum]=@ChkNum");
	                            SqlHelper.AddWithValue(command, "@ChkNum", System.Data.SqlDbType.VarChar, CHKNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ChkNum));
								doQuery = true;
								first = false;
							}
							if(PaySet != _paySet)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[PaySet]=@PaySet");
	                            SqlHelper.AddWithValue(command, "@PaySet", System.Data.SqlDbType.VarChar, PAYSET_SIZE, AbstractBaseModel.EvalSqlString(false, true, PaySet));
								doQuery = true;
								first = false;
							}
							if(Register != _register)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[Register]=@Register");
							    SqlHelper.AddWithValue(command, "@Register", Register);
								doQuery = true;
								first = false;
							}
							if(ERRM != _eRRM)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[ERRM]=@ERRM");
							    SqlHelper.AddWithValue(command, "@ERRM", ERRM);
								doQuery = true;
								first = false;
							}
							if(AgeFrom != _ageFrom)
							{
								command.CommandText+=(((first == false) ? (",") : ("")) + "[AgeFrom]=@AgeFrom");
	                            // AgeFrom passes true as the first EvalSqlString argument where
	                            // the other strings pass false; it is also the only string column
	                            // Init reads through GetNullableString.
	                            SqlHelper.AddWithValue(command, "@AgeFrom", System.Data.SqlDbType.VarChar, AGEFROM_SIZE, AbstractBaseModel.EvalSqlString(true, true, AgeFrom));
								doQuery = true;
								first = false;
							}
							// The key picks the row, and the LastChangedDateTime test lets the
							// UPDATE match only while that column still holds the value read at
							// the last load, so a row changed in between is not overwritten. Save
							// never writes LastChangedDateTime itself.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
							// SQL's = never matches NULL, so a row loaded with no
							// LastChangedDateTime needs IS NULL to be found at all.
							if(LastChangedDateTime == null)
                            {
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

							// When no column changed, no statement runs and Refresh is skipped,
							// yet PostSave below still runs and ret holds no Save result.
							if (doQuery)
							{
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                ret.AddResult("Save", resp);
                                if(resp.IsError == false)
                                {
                                    // Refresh reloads the row through Init, which sets the cached
                                    // fields to the stored values and picks up the current
                                    // LastChangedDateTime for the next concurrency check.
                                    this.Refresh();
                                }
							}
							this.PostSave(ret, skipValidation);
						}
					}
					else
					{
						// The INSERT branch follows the same PreSave, validation and error gate as
						// the update.
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(ret, skipValidation);
						if (skipValidation == false)
						{
							validator = this.GetDataValidator();
							ret.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (ret.IsError == false)
						{
							// SeqNum and the four audit columns are not in the column list. The
							// key comes back as the identity, and the audit values are read by the
							// Refresh after a successful insert.
							command.CommandText = "INSERT INTO [dbo].[HyperPay] ([HeaderSeqNum],[InvNum],[Cust_Name],[Job_Name],[Job_Type],[Store],[DelDate],[OrdDate],[PayDate],[Balance],[CheckAmt],[CashAmt],[CardAmt],[MoniesRcvd],[DiscAmt],[EndBal],[Reference],[Comments],[JobNumber],[InvType],[RecpNum],[LongCustPONum],[ChkNum],[PaySet],[Register],[ERRM],[AgeFrom]) VALUES (@HeaderSeqNum,@InvNum,@Cust_Name,@Job_Name,@Job_Type,@Store,@DelDate,@OrdDate,@PayDate,@Balance,@CheckAmt,@CashAmt,@CardAmt,@MoniesRcvd,@DiscAmt,@EndBal,@Reference,@Comments,@JobNumber,@InvType,@RecpNum,@LongCustPONum,@ChkNum,@PaySet,@Register,@ERRM,@AgeFrom)";
                            SqlHelper.AddWithValue(command, "@HeaderSeqNum", HeaderSeqNum);
                            // String parameters use the same types and sizes as the UPDATE branch,
                            // so a change to a column's type must be made in both places.
                            SqlHelper.AddWithValue(command, "@InvNum", System.Data.SqlDbType.VarChar, INVNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, InvNum));
                            SqlHelper.AddWithValue(command, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name));
                            SqlHelper.AddWithValue(command, "@Job_Name", System.Data.SqlDbType.VarChar, JOB_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Job_Name));
                            SqlHelper.AddWithValue(command, "@Job_Type", Job_Type);
                            SqlHelper.AddWithValue(command, "@Store", Store);
                            SqlHelper.AddWithValue(command, "@DelDate", DelDate);
                            SqlHelper.AddWithValue(command, "@OrdDate", OrdDate);
                            SqlHelper.AddWithValue(command, "@PayDate", PayDate);
                            SqlHelper.AddWithValue(command, "@Balance", Balance);
                            SqlHelper.AddWithValue(command, "@CheckAmt", CheckAmt);
                            SqlHelper.AddWithValue(command, "@CashAmt", CashAmt);
                            SqlHelper.AddWithValue(command, "@CardAmt", CardAmt);
                            SqlHelper.AddWithValue(command, "@MoniesRcvd", MoniesRcvd);
                            SqlHelper.AddWithValue(command, "@DiscAmt", DiscAmt);
                            SqlHelper.AddWithValue(command, "@EndBal", EndBal);
                            SqlHelper.AddWithValue(command, "@Reference", System.Data.SqlDbType.VarChar, REFERENCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Reference));
                            SqlHelper.AddWithValue(command, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comments));
                            SqlHelper.AddWithValue(command, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, JobNumber));
                            SqlHelper.AddWithValue(command, "@InvType", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, InvType));
                            SqlHelper.AddWithValue(command, "@RecpNum", RecpNum);
                            SqlHelper.AddWithValue(command, "@LongCustPONum", System.Data.SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(false, true, LongCustPONum));
                            SqlHelper.AddWithValue(command, "@ChkNum", System.Data.SqlDbType.VarChar, CHKNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, ChkNum));
                            SqlHelper.AddWithValue(command, "@PaySet", System.Data.SqlDbType.VarChar, PAYSET_SIZE, AbstractBaseModel.EvalSqlString(false, true, PaySet));
                            SqlHelper.AddWithValue(command, "@Register", Register);
                            SqlHelper.AddWithValue(command, "@ERRM", ERRM);
                            SqlHelper.AddWithValue(command, "@AgeFrom", System.Data.SqlDbType.VarChar, AGEFROM_SIZE, AbstractBaseModel.EvalSqlString(true, true, AgeFrom));

                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            ret.AddResult("Save", resp);
                            if (resp.IsError == false)
                            {
                                // SeqNum must be set from the identity before Refresh, because
                                // Refresh selects by SeqNum; with SeqNum still 0 it would find no
                                // row and return false.
                                SeqNum = resp.Identity;
                                this.Refresh();
                            }
							this.PostSave(ret, skipValidation);
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				// If the exception came before ret was created, a response is built here, picking
				// Update or Insert from whether the key is set, so the exception can still be
				// reported to the caller.
				if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				ret.AddResult("Save", exc);
			}
			return ret;
		}
		#endregion

		#region Update
        /// <summary>
        /// Reloads this object's row by SeqNum, overwriting every property and cached field, which
        /// discards unsaved edits. It returns false and leaves the object untouched when no row has
        /// that key, for example with SeqNum 0 or a deleted row. It also returns false when the
        /// query throws, and the exception is only logged.
        /// </summary>
        public override bool Refresh()
		{
			bool ret = false;
			try
			{
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
                    // BASE_QUERY ends with a space, so the WHERE can be appended directly.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
          			using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read() == true)
						{
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				ret = false;
			}
			return ret;
		}
		#endregion

		#region Get
		/// <summary>
		/// Loads one row by key. It returns null both when no row matches and when the query fails,
		/// with failures only logged, so null alone does not tell the two apart.
		/// </summary>
		public static HyperPay Get(int SeqNum)
		{
			HyperPay ret = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
					using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						if(rs.Read() == true)
						{
							ret = new HyperPay(rs);
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Loads the rows whose keys are in the list, in whatever order the database returns them;
		/// keys with no row are absent from the result. On any exception the partial results are
		/// dropped and an empty list is returned, the same as when nothing matches.
		/// </summary>
		public static List<HyperPay> Get(List<int> SeqNum)
		{
			List<HyperPay> ret = new List<HyperPay>();
			try
			{
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
                    command.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause completes the WHERE clause from the list of keys,
					// using "@Param" for the parameter names and [SeqNum] as the column.
					SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);
          			using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						while(rs.Read() == true)
						{
							ret.Add(new HyperPay(rs));
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				ret = new List<HyperPay>();
			}
			return ret;
		}

		#endregion

		#region Select Statements

		/// <summary>
		/// Selects every column in the order Init reads them by position. WITH(NOLOCK) reads
		/// without shared locks, so a loaded row can include changes another transaction has not
		/// committed. The trailing space lets callers append a WHERE clause.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [HyperPay].[SeqNum],[HyperPay].[HeaderSeqNum],[HyperPay].[InvNum],[HyperPay].[Cust_Name],[HyperPay].[Job_Name],[HyperPay].[Job_Type],[HyperPay].[Store],[HyperPay].[DelDate],[HyperPay].[OrdDate],[HyperPay].[PayDate],[HyperPay].[Balance],[HyperPay].[CheckAmt],[HyperPay].[CashAmt],[HyperPay].[CardAmt],[HyperPay].[MoniesRcvd],[HyperPay].[DiscAmt],[HyperPay].[EndBal],[HyperPay].[Reference],[HyperPay].[Comments],[HyperPay].[JobNumber],[HyperPay].[InvType],[HyperPay].[RecpNum],[HyperPay].[LongCustPONum],[HyperPay].[ChkNum],[HyperPay].[PaySet],[HyperPay].[InsertedBy],[HyperPay].[InsertedDateTime],[HyperPay].[LastChangedBy],[HyperPay].[LastChangedDateTime],[HyperPay].[Register],[HyperPay].[ERRM],[HyperPay].[AgeFrom] FROM [dbo].[HyperPay] WITH(NOLOCK) ";

		#endregion
		#region cachedFields
		/// <summary>
		/// The cached fields hold each column's value as last loaded or refreshed. Save compares
		/// the properties against them to find changes, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private int _headerSeqNum;
		private string _invNum;
		private string _cust_Name;
		private string _job_Name;
		private int _job_Type;
		private int _store;
		private Zenlavo.Model.Types.Date _delDate;
		private Zenlavo.Model.Types.Date _ordDate;
		private Zenlavo.Model.Types.Date _payDate;
		private double _balance;
		private double _checkAmt;
		private double _cashAmt;
		private double _cardAmt;
		private double _moniesRcvd;
		private double _discAmt;
		private double _endBal;
		private string _reference;
		private string _comments;
		private string _jobNumber;
		private string _invType;
		private int _recpNum;
		private string _longCustPONum;
		private string _chkNum;
		private string _paySet;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _register;
		private Boolean? _eRRM;
		private string _ageFrom;
		#endregion

		#region Delete
		/// <summary>
		/// Undoes unsaved edits by copying every cached field back to its property, SeqNum
		/// included; it does not touch the database.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			HeaderSeqNum = _headerSeqNum;
			InvNum = _invNum;
			Cust_Name = _cust_Name;
			Job_Name = _job_Name;
			Job_Type = _job_Type;
			Store = _store;
			DelDate = _delDate;
			OrdDate = _ordDate;
			PayDate = _payDate;
			Balance = _balance;
			CheckAmt = _checkAmt;
			CashAmt = _cashAmt;
			CardAmt = _cardAmt;
			MoniesRcvd = _moniesRcvd;
			DiscAmt = _discAmt;
			EndBal = _endBal;
			Reference = _reference;
			Comments = _comments;
			JobNumber = _jobNumber;
			InvType = _invType;
			RecpNum = _recpNum;
			LongCustPONum = _longCustPONum;
			ChkNum = _chkNum;
			PaySet = _paySet;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			Register = _register;
			ERRM = _eRRM;
			AgeFrom = _ageFrom;
		}

		/// <summary>
		/// Deletes the row by SeqNum after optional validation. On success the key and audit
		/// fields, both property and cached, are cleared, so ExistsInDatabase turns false and a
		/// later Save would insert the remaining values as a new row. Errors are logged and added
		/// to the response rather than thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if (skipValidation == false)
					{
						validator = this.GetDataValidator();
						ret.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (ret.IsError == false)
					{
						command.CommandText = "DELETE FROM [dbo].[HyperPay] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
						SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						ret.AddResult("Delete", resp);
						// PostDelete runs after the statement whether or not it reported an error,
						// and before any fields are cleared.
						this.PostDelete(ret);
						if(resp.IsError == false)
						{
							// Only the key and audit values are reset; all other properties and
							// their cached fields keep the deleted row's data.
							SeqNum = _seqNum = 0;
							_insertedBy = "";
							InsertedBy = "";
							_insertedDateTime = null;
							InsertedDateTime = null;
							_lastChangedBy = "";
							LastChangedBy = "";
							_lastChangedDateTime = null;
							LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception exc)
			{
				LOG.Error(exc);
				ret.AddResult("Delete", exc);
			}
			return ret;
		}
		#endregion

		#region toString

        /// <summary>
        /// Returns the class name only, the same for every instance; DefaultFriendlyIdentity gives
        /// the key.
        /// </summary>
        public override string ToString()
        {
            return "HyperPay";
        }

		#endregion

		#region Equals

		/// <summary>
		/// Equality is by key alone. Two objects for the same row are equal even with different
		/// edits, and any two unsaved objects, both with SeqNum 0, are equal too.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj != null) && (obj is HyperPay) && ((HyperPay) obj).SeqNum == SeqNum);
		}

		#endregion

		#region GetHashCode()

		/// <summary>
		/// Hashes the key, matching Equals. Because SeqNum changes on insert and on delete, the
		/// hash changes then as well, which matters while the object sits in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Shared logger named after the class, used by every catch block here.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HyperPay).FullName);
		/// <summary>
		/// Table name, also returned as DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "HyperPay";
		/// <summary>
		/// Each CN_ constant holds a column name as it appears in the SQL above.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
		public static readonly string CN_InvNum = "InvNum";
		public static readonly string CN_Cust_Name = "Cust_Name";
		public static readonly string CN_Job_Name = "Job_Name";
		public static readonly string CN_Job_Type = "Job_Type";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_DelDate = "DelDate";
		public static readonly string CN_OrdDate = "OrdDate";
		public static readonly string CN_PayDate = "PayDate";
		public static readonly string CN_Balance = "Balance";
		public static readonly string CN_CheckAmt = "CheckAmt";
		public static readonly string CN_CashAmt = "CashAmt";
		public static readonly string CN_CardAmt = "CardAmt";
		public static readonly string CN_MoniesRcvd = "MoniesRcvd";
		public static readonly string CN_DiscAmt = "DiscAmt";
		public static readonly string CN_EndBal = "EndBal";
		public static readonly string CN_Reference = "Reference";
		public static readonly string CN_Comments = "Comments";
		public static readonly string CN_JobNumber = "JobNumber";
		public static readonly string CN_InvType = "InvType";
		public static readonly string CN_RecpNum = "RecpNum";
		public static readonly string CN_LongCustPONum = "LongCustPONum";
		public static readonly string CN_ChkNum = "ChkNum";
		public static readonly string CN_PaySet = "PaySet";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_Register = "Register";
		public static readonly string CN_ERRM = "ERRM";
		public static readonly string CN_AgeFrom = "AgeFrom";
		/// <summary>
		/// These lengths are the parameter sizes used in Save. Values longer than these do not
		/// fit their columns.
		/// </summary>
		public static readonly int INVNUM_SIZE = 8;
		public static readonly int CUST_NAME_SIZE = 80;
		public static readonly int JOB_NAME_SIZE = 80;
		public static readonly int REFERENCE_SIZE = 16;
		public static readonly int COMMENTS_SIZE = 10;
		public static readonly int JOBNUMBER_SIZE = 30;
		public static readonly int CHKNUM_SIZE = 10;
		public static readonly int PAYSET_SIZE = 30;
		/// <summary>
		/// INSERTEDBY_SIZE and LASTCHANGEDBY_SIZE describe the audit columns, which Save never
		/// writes.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int AGEFROM_SIZE = 8;
	}
}
