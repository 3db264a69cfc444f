/*
 * Maps one row of the Recur_AR_Head table to an object and does its reads, inserts, updates and
 * deletes with SqlCommand objects taken from DbLogon. Each column has two parts: a public property
 * that callers edit, and a private underscore field that holds the value last read from the
 * database or copied in by a constructor. Save compares the two to decide which columns go into an
 * UPDATE, and ResetFromCached copies the fields back over the properties. Rows are read with
 * BASE_QUERY, and Init reads them by ordinal, so the two must keep the same column order. A SeqNum
 * of zero marks an object with no row yet: Save inserts it and takes SeqNum from the returned
 * identity. An update must also match the stored LastChangedDateTime, and each successful insert
 * or executed update ends with Refresh reloading both properties and fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// AddOnInit, PreSave, PostSave, PostDelete and GetDataValidator are inherited and called here
	/// at fixed points. AddOnInit runs at the end of construction and Merge. PreSave runs before
	/// validation in Save, and PostSave after the write attempt. PostDelete runs after the DELETE
	/// executes. An override of any of them sees the object in the state described at each call
	/// site below.
	/// </summary>
	public class Recur_AR_Head : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, both Get overloads and Delete send each exception they catch to this
		/// logger. They report the failure through their return value and never rethrow, so callers
		/// must inspect that value.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Recur_AR_Head).FullName);

		/// <summary>
		/// Used for the table name in the UPDATE, INSERT and DELETE texts and returned as
		/// DefaultFriendlyName. BASE_QUERY writes the table and column names out literally, so
		/// renaming the table means changing both this constant and that query.
		/// </summary>
		public static readonly String TABLE = "Recur_AR_Head";

		/// <summary>
		/// These CN_ constants give callers the column names as text. The SQL in this class writes
		/// each column name literally in BASE_QUERY, the UPDATE fragments and the INSERT lists, so
		/// a renamed column must be changed in those places as well as here.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Inv_Num = "Inv_Num";
		public static readonly String CN_Inv_Type = "Inv_Type";
		public static readonly String CN_Inv_Date = "Inv_Date";
		public static readonly String CN_Del_Date = "Del_Date";
		public static readonly String CN_Billing_Date = "Billing_Date";
		public static readonly String CN_Exp_Date = "Exp_Date";
		public static readonly String CN_Date_Paid = "Date_Paid";
		public static readonly String CN_DateEntered = "DateEntered";
		public static readonly String CN_Cust_Name = "Cust_Name";
		public static readonly String CN_Cust_Addr1 = "Cust_Addr1";
		public static readonly String CN_Cust_Addr2 = "Cust_Addr2";
		public static readonly String CN_Cust_City = "Cust_City";
		public static readonly String CN_Cust_State = "Cust_State";
		public static readonly String CN_Cust_Zip = "Cust_Zip";
		public static readonly String CN_Cust_County = "Cust_County";
		public static readonly String CN_CustPONum = "CustPONum";
		public static readonly String CN_Telephone1 = "Telephone1";
		public static readonly String CN_Job_Name = "Job_Name";
		public static readonly String CN_JobAddr1 = "JobAddr1";
		public static readonly String CN_JobAddr2 = "JobAddr2";
		public static readonly String CN_Job_City = "Job_City";
		public static readonly String CN_Job_State = "Job_State";
		public static readonly String CN_Job_Zip = "Job_Zip";
		public static readonly String CN_Job_County = "Job_County";
		public static readonly String CN_Telephone2 = "Telephone2";
		public static readonly String CN_JobNumber = "JobNumber";
		public static readonly String CN_Job_Type = "Job_Type";
		public static readonly String CN_Mat_Only = "Mat_Only";
		public static readonly String CN_Labor = "Labor";
		public static readonly String CN_MiscCharge = "MiscCharge";
		public static readonly String CN_CC_Tax = "CC_Tax";
		public static readonly String CN_MiscTax = "MiscTax";
		public static readonly String CN_Inv_Total = "Inv_Total";
		public static readonly String CN_Grand_Inv_Total = "Grand_Inv_Total";
		public static readonly String CN_Disc_Rate = "Disc_Rate";
		public static readonly String CN_Disc_Amt = "Disc_Amt";
		public static readonly String CN_Tot_FC_Charge = "Tot_FC_Charge";
		public static readonly String CN_FC_Current = "FC_Current";
		public static readonly String CN_Tot_Pay = "Tot_Pay";
		public static readonly String CN_Balance = "Balance";
		public static readonly String CN_Control_Num = "Control_Num";
		public static readonly String CN_Orig_Inv_Type = "Orig_Inv_Type";
		public static readonly String CN_PrevHead = "PrevHead";
		public static readonly String CN_NextHead = "NextHead";
		public static readonly String CN_Incl_CM = "Incl_CM";
		public static readonly String CN_Incl_Add_On = "Incl_Add_On";
		public static readonly String CN_Terms = "Terms";
		public static readonly String CN_Tax_Status = "Tax_Status";
		public static readonly String CN_PartialBill = "PartialBill";
		public static readonly String CN_OrigPBDate = "OrigPBDate";
		public static readonly String CN_PBDate = "PBDate";
		public static readonly String CN_PBSeqNum = "PBSeqNum";
		public static readonly String CN_PerRetainage = "PerRetainage";
		public static readonly String CN_RetainageTerms = "RetainageTerms";
		public static readonly String CN_RetainageBilled = "RetainageBilled";
		public static readonly String CN_InvPrtDate = "InvPrtDate";
		public static readonly String CN_CustSeqNum = "CustSeqNum";
		public static readonly String CN_Salesman1 = "Salesman1";
		public static readonly String CN_Salesman2 = "Salesman2";
		public static readonly String CN_Hold = "Hold";
		public static readonly String CN_MeasureDate = "MeasureDate";
		public static readonly String CN_RecDescSeq = "RecDescSeq";
		public static readonly String CN_Store = "Store";
		public static readonly String CN_CC_RefNo = "CC_RefNo";
		public static readonly String CN_CC_ExpDate = "CC_ExpDate";
		public static readonly String CN_CC_CVV = "CC_CVV";
		public static readonly String CN_SalesRepLocked = "SalesRepLocked";
		public static readonly String CN_Phase = "Phase";
		public static readonly String CN_Tract = "Tract";
		public static readonly String CN_Block = "Block";
		public static readonly String CN_Lot = "Lot";
		public static readonly String CN_Email = "Email";
		public static readonly String CN_AdSource = "AdSource";
		public static readonly String CN_TaxStatusLocked = "TaxStatusLocked";
		public static readonly String CN_OrderType = "OrderType";
		public static readonly String CN_ServiceType = "ServiceType";
		public static readonly String CN_ContractType = "ContractType";
		public static readonly String CN_ShipToLocked = "ShipToLocked";
		public static readonly String CN_CommSplitPerc = "CommSplitPerc";
		public static readonly String CN_CC_BillAddr1 = "CC_BillAddr1";
		public static readonly String CN_CC_Zip = "CC_Zip";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly String CN_TokenSeqNum = "TokenSeqNum";
		public static readonly String CN_IHF_UseInHouseFinance = "IHF_UseInHouseFinance";
		public static readonly String CN_IHF_Inv_Num = "IHF_Inv_Num";
		public static readonly String CN_IHF_NumOfPayments = "IHF_NumOfPayments";
		public static readonly String CN_IHF_PaymentsRemaining = "IHF_PaymentsRemaining";
		public static readonly String CN_IHF_Amount = "IHF_Amount";
		public static readonly String CN_LockTax = "LockTax";

		/// <summary>
		/// Maximum lengths of the text columns. Save passes them as the parameter sizes.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 8;
		public static readonly int INV_DATE_SIZE = 9;
		public static readonly int DEL_DATE_SIZE = 9;
		public static readonly int BILLING_DATE_SIZE = 9;
		public static readonly int EXP_DATE_SIZE = 9;
		public static readonly int DATE_PAID_SIZE = 9;
		public static readonly int DATEENTERED_SIZE = 9;
		/// <summary>
		/// Save passes these text sizes to SqlHelper.AddWithValue together with SqlDbType.VarChar.
		/// Changing a column width in the database therefore needs the matching constant changed
		/// here, or the declared parameter length no longer fits the column.
		/// </summary>
		public static readonly int CUST_NAME_SIZE = 80;
		public static readonly int CUST_ADDR1_SIZE = 30;
		public static readonly int CUST_ADDR2_SIZE = 30;
		public static readonly int CUST_CITY_SIZE = 30;
		public static readonly int CUST_STATE_SIZE = 5;
		public static readonly int CUST_ZIP_SIZE = 10;
		public static readonly int CUST_COUNTY_SIZE = 30;
		public static readonly int CUSTPONUM_SIZE = 12;
		public static readonly int TELEPHONE1_SIZE = 12;
		public static readonly int JOB_NAME_SIZE = 80;
		public static readonly int JOBADDR1_SIZE = 30;
		public static readonly int JOBADDR2_SIZE = 30;
		public static readonly int JOB_CITY_SIZE = 30;
		public static readonly int JOB_STATE_SIZE = 5;
		public static readonly int JOB_ZIP_SIZE = 10;
		public static readonly int JOB_COUNTY_SIZE = 30;
		public static readonly int TELEPHONE2_SIZE = 12;
		public static readonly int JOBNUMBER_SIZE = 30;
		public static readonly int CONTROL_NUM_SIZE = 8;
		public static readonly int TERMS_SIZE = 10;
		public static readonly int ORIGPBDATE_SIZE = 9;
		public static readonly int PBDATE_SIZE = 9;
		public static readonly int INVPRTDATE_SIZE = 9;
		public static readonly int SALESMAN1_SIZE = 25;
		public static readonly int SALESMAN2_SIZE = 25;
		public static readonly int MEASUREDATE_SIZE = 9;
		public static readonly int CC_REFNO_SIZE = 200;
		public static readonly int CC_EXPDATE_SIZE = 200;
		public static readonly int CC_CVV_SIZE = 200;
		public static readonly int PHASE_SIZE = 25;
		public static readonly int TRACT_SIZE = 25;
		public static readonly int BLOCK_SIZE = 25;
		public static readonly int LOT_SIZE = 25;
		public static readonly int EMAIL_SIZE = 100;
		public static readonly int CC_BILLADDR1_SIZE = 200;
		public static readonly int CC_ZIP_SIZE = 200;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int IHF_INV_NUM_SIZE = 9;

		/// <summary>
		/// Selects 93 columns, ordinals 0 through 92, in the exact order Init reads them. The
		/// trailing space lets Refresh and Get append "WHERE ..." directly. Inserting, removing or
		/// moving a column here shifts every later ordinal and requires the same shift in Init. The
		/// NOLOCK table hint means these reads do not take shared locks on the table.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [Recur_AR_Head].[SeqNum],[Recur_AR_Head].[Inv_Num],[Recur_AR_Head].[Inv_Type],[Recur_AR_Head].[Inv_Date],[Recur_AR_Head].[Del_Date],[Recur_AR_Head].[Billing_Date],[Recur_AR_Head].[Exp_Date],[Recur_AR_Head].[Date_Paid],[Recur_AR_Head].[DateEntered],[Recur_AR_Head].[Cust_Name],[Recur_AR_Head].[Cust_Addr1],[Recur_AR_Head].[Cust_Addr2],[Recur_AR_Head].[Cust_City],[Recur_AR_Head].[Cust_State],[Recur_AR_Head].[Cust_Zip],[Recur_AR_Head].[Cust_County],[Recur_AR_Head].[CustPONum],[Recur_AR_Head].[Telephone1],[Recur_AR_Head].[Job_Name],[Recur_AR_Head].[JobAddr1],[Recur_AR_Head].[JobAddr2],[Recur_AR_Head].[Job_City],[Recur_AR_Head].[Job_State],[Recur_AR_Head].[Job_Zip],[Recur_AR_Head].[Job_County],[Recur_AR_Head].[Telephone2],[Recur_AR_Head].[JobNumber],[Recur_AR_Head].[Job_Type],[Recur_AR_Head].[Mat_Only],[Recur_AR_Head].[Labor],[Recur_AR_Head].[MiscCharge],[Recur_AR_Head].[CC_Tax],[Recur_AR_Head].[MiscTax],[Recur_AR_Head].[Inv_Total],[Recur_AR_Head].[Grand_Inv_Total],[Recur_AR_Head].[Disc_Rate],[Recur_AR_Head].[Disc_Amt],[Recur_AR_Head].[Tot_FC_Charge],[Recur_AR_Head].[FC_Current],[Recur_AR_Head].[Tot_Pay],[Recur_AR_Head].[Balance],[Recur_AR_Head].[Control_Num],[Recur_AR_Head].[Orig_Inv_Type],[Recur_AR_Head].[PrevHead],[Recur_AR_Head].[NextHead],[Recur_AR_Head].[Incl_CM],[Recur_AR_Head].[Incl_Add_On],[Recur_AR_Head].[Terms],[Recur_AR_Head].[Tax_Status],[Recur_AR_Head].[PartialBill],[Recur_AR_Head].[OrigPBDate],[Recur_AR_Head].[PBDate],[Recur_AR_Head].[PBSeqNum],[Recur_AR_Head].[PerRetainage],[Recur_AR_Head].[RetainageTerms],[Recur_AR_Head].[RetainageBilled],[Recur_AR_Head].[InvPrtDate],[Recur_AR_Head].[CustSeqNum],[Recur_AR_Head].[Salesman1],[Recur_AR_Head].[Salesman2],[Recur_AR_Head].[Hold],[Recur_AR_Head].[MeasureDate],[Recur_AR_Head].[RecDescSeq],[Recur_AR_Head].[Store],[Recur_AR_Head].[CC_RefNo],[Recur_AR_Head].[CC_ExpDate],[Recur_AR_Head].[CC_CVV],[Recur_AR_Head].[SalesRepLocked],[Recur_AR_Head].[Phase],[Recur_AR_Head].[Tract],[Recur_AR_Head].[Block],[Recur_AR_Head].[Lot],[Recur_AR_Head].[Email],[Recur_AR_Head].[AdSource],[Recur_AR_Head].[TaxStatusLocked],[Recur_AR_Head].[OrderType],[Recur_AR_Head].[ServiceType],[Recur_AR_Head].[ContractType],[Recur_AR_Head].[ShipToLocked],[Recur_AR_Head].[CommSplitPerc],[Recur_AR_Head].[CC_BillAddr1],[Recur_AR_Head].[CC_Zip],[Recur_AR_Head].[InsertedBy],[Recur_AR_Head].[InsertedDateTime],[Recur_AR_Head].[LastChangedBy],[Recur_AR_Head].[LastChangedDateTime],[Recur_AR_Head].[TokenSeqNum],[Recur_AR_Head].[IHF_UseInHouseFinance],[Recur_AR_Head].[IHF_Inv_Num],[Recur_AR_Head].[IHF_NumOfPayments],[Recur_AR_Head].[IHF_PaymentsRemaining],[Recur_AR_Head].[IHF_Amount],[Recur_AR_Head].[LockTax] FROM [dbo].[Recur_AR_Head] WITH(NOLOCK) ";

		/// <summary>
		/// The underscore fields are the baseline: the values as last loaded. Only the
		/// constructors, Init and Delete write them; property setters and Merge leave them alone.
		/// Save's update path sends a column only when its property differs from its field, and
		/// ResetFromCached copies every field back onto its property.
		/// </summary>
		private int _seqNum;
		private String _inv_Num;
		private String _inv_Type;
		private Date _inv_Date;
		private Date _del_Date;
		private Date _billing_Date;
		private Date _exp_Date;
		private Date _date_Paid;
		private Date _dateEntered;
		private String _cust_Name;
		private String _cust_Addr1;
		private String _cust_Addr2;
		private String _cust_City;
		private String _cust_State;
		private String _cust_Zip;
		private String _cust_County;
		private String _custPONum;
		private String _telephone1;
		private String _job_Name;
		private String _jobAddr1;
		private String _jobAddr2;
		private String _job_City;
		private String _job_State;
		private String _job_Zip;
		private String _job_County;
		private String _telephone2;
		private String _jobNumber;
		private int _job_Type;
		private double _mat_Only;
		private double _labor;
		private double _miscCharge;
		private double _cC_Tax;
		private double _miscTax;
		private double _inv_Total;
		private double _grand_Inv_Total;
		private double _disc_Rate;
		private double _disc_Amt;
		private double _tot_FC_Charge;
		private double _fC_Current;
		private double _tot_Pay;
		private double _balance;
		private String _control_Num;
		private String _orig_Inv_Type;
		private int _prevHead;
		private int _nextHead;
		private bool _incl_CM;
		private bool _incl_Add_On;
		private String _terms;
		private String _tax_Status;
		private bool _partialBill;
		private Date _origPBDate;
		private Date _pBDate;
		private int _pBSeqNum;
		private double _perRetainage;
		private int _retainageTerms;
		private bool _retainageBilled;
		private Date _invPrtDate;
		private int _custSeqNum;
		private String _salesman1;
		private String _salesman2;
		private bool _hold;
		private Date _measureDate;
		private int _recDescSeq;
		private int _store;
		private String _cC_RefNo;
		private Date _cC_ExpDate;
		private String _cC_CVV;
		private bool _salesRepLocked;
		private String _phase;
		private String _tract;
		private String _block;
		private String _lot;
		private String _email;
		private int _adSource;
		private bool _taxStatusLocked;
		private int _orderType;
		private int _serviceType;
		private int _contractType;
		private bool _shipToLocked;
		private double _commSplitPerc;
		private String _cC_BillAddr1;
		private String _cC_Zip;
		private String _insertedBy;
		/// <summary>
		/// The audit timestamps are the only nullable DateTime values in the class and are read
		/// through SqlHelper.GetNullableDate instead of a typed getter. The last-changed one,
		/// together with its property, feeds the concurrency condition of Save's UPDATE.
		/// </summary>
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _tokenSeqNum;
		private bool _iHF_UseInHouseFinance;
		private String _iHF_Inv_Num;
		private int _iHF_NumOfPayments;
		private int _iHF_PaymentsRemaining;
		private double _iHF_Amount;
		private bool _lockTax;

		// base default constructor
		public Recur_AR_Head()
		{
			// Every field and its property start equal: empty strings, zero numbers, false flags
			// and null dates. A new object therefore has nothing pending for the update path, and
			// ExistsInDatabase is false because SeqNum is 0. A Save on such an object inserts a
			// row whose text columns receive empty strings, not nulls.
			_seqNum = 0; SeqNum = 0;
			_inv_Num = ""; Inv_Num = "";
			_inv_Type = ""; Inv_Type = "";
			// Date columns and the two audit timestamps start as null rather than as any date
			// value. A Save before they are set binds null Date objects to both the INSERT and the
			// UPDATE parameters.
			_inv_Date = null; Inv_Date = null;
			_del_Date = null; Del_Date = null;
			_billing_Date = null; Billing_Date = null;
			_exp_Date = null; Exp_Date = null;
			_date_Paid = null; Date_Paid = null;
			_dateEntered = null; DateEntered = null;
			_cust_Name = ""; Cust_Name = "";
			_cust_Addr1 = ""; Cust_Addr1 = "";
			_cust_Addr2 = ""; Cust_Addr2 = "";
			_cust_City = ""; Cust_City = "";
			_cust_State = ""; Cust_State = "";
			_cust_Zip = ""; Cust_Zip = "";
			_cust_County = ""; Cust_County = "";
			_custPONum = ""; CustPONum = "";
			_telephone1 = ""; Telephone1 = "";
			_job_Name = ""; Job_Name = "";
			_jobAddr1 = ""; JobAddr1 = "";
			_jobAddr2 = ""; JobAddr2 = "";
			_job_City = ""; Job_City = "";
			_job_State = ""; Job_State = "";
			_job_Zip = ""; Job_Zip = "";
			_job_County = ""; Job_County = "";
			_telephone2 = ""; Telephone2 = "";
			_jobNumber = ""; JobNumber = "";
			_job_Type = 0; Job_Type = 0;
			_mat_Only = 0.0d; Mat_Only = 0.0d;
			_labor = 0.0d; Labor = 0.0d;
			_miscCharge = 0.0d; MiscCharge = 0.0d;
			_cC_Tax = 0.0d; CC_Tax = 0.0d;
			_miscTax = 0.0d; MiscTax = 0.0d;
			_inv_Total = 0.0d; Inv_Total = 0.0d;
			_grand_Inv_Total = 0.0d; Grand_Inv_Total = 0.0d;
			_disc_Rate = 0.0d; Disc_Rate = 0.0d;
			_disc_Amt = 0.0d; Disc_Amt = 0.0d;
			_tot_FC_Charge = 0.0d; Tot_FC_Charge = 0.0d;
			_fC_Current = 0.0d; FC_Current = 0.0d;
			_tot_Pay = 0.0d; Tot_Pay = 0.0d;
			_balance = 0.0d; Balance = 0.0d;
			_control_Num = ""; Control_Num = "";
			_orig_Inv_Type = ""; Orig_Inv_Type = "";
			_prevHead = 0; PrevHead = 0;
			_nextHead = 0; NextHead = 0;
			_incl_CM = false; Incl_CM = false;
			_incl_Add_On = false; Incl_Add_On = false;
			_terms = ""; Terms = "";
			_tax_Status = ""; Tax_Status = "";
			_partialBill = false; PartialBill = false;
			_origPBDate = null; OrigPBDate = null;
			_pBDate = null; PBDate = null;
			_pBSeqNum = 0; PBSeqNum = 0;
			_perRetainage = 0.0d; PerRetainage = 0.0d;
			_retainageTerms = 0; RetainageTerms = 0;
			_retainageBilled = false; RetainageBilled = false;
			_invPrtDate = null; InvPrtDate = null;
			_custSeqNum = 0; CustSeqNum = 0;
			_salesman1 = ""; Salesman1 = "";
			_salesman2 = ""; Salesman2 = "";
			_hold = false; Hold = false;
			_measureDate = null; MeasureDate = null;
			_recDescSeq = 0; RecDescSeq = 0;
			_store = 0; Store = 0;
			_cC_RefNo = ""; CC_RefNo = "";
			_cC_ExpDate = null; CC_ExpDate = null;
			_cC_CVV = ""; CC_CVV = "";
			_salesRepLocked = false; SalesRepLocked = false;
			_phase = ""; Phase = "";
			_tract = ""; Tract = "";
			_block = ""; Block = "";
			_lot = ""; Lot = "";
			_email = ""; Email = "";
			_adSource = 0; AdSource = 0;
			_taxStatusLocked = false; TaxStatusLocked = false;
			_orderType = 0; OrderType = 0;
			_serviceType = 0; ServiceType = 0;
			_contractType = 0; ContractType = 0;
			_shipToLocked = false; ShipToLocked = false;
			_commSplitPerc = 0.0d; CommSplitPerc = 0.0d;
			_cC_BillAddr1 = ""; CC_BillAddr1 = "";
			_cC_Zip = ""; CC_Zip = "";
			_insertedBy = ""; InsertedBy = "";
			_insertedDateTime = null; InsertedDateTime = null;
			_lastChangedBy = ""; LastChangedBy = "";
			_lastChangedDateTime = null; LastChangedDateTime = null;
			_tokenSeqNum = 0; TokenSeqNum = 0;
			_iHF_UseInHouseFinance = false; IHF_UseInHouseFinance = false;
			_iHF_Inv_Num = ""; IHF_Inv_Num = "";
			_iHF_NumOfPayments = 0; IHF_NumOfPayments = 0;
			_iHF_PaymentsRemaining = 0; IHF_PaymentsRemaining = 0;
			_iHF_Amount = 0.0d; IHF_Amount = 0.0d;
			_lockTax = false; LockTax = false;
			// This is the only call with true. The clone and reader constructors chain to this
			// constructor and then call AddOnInit(false), so for them AddOnInit runs twice: first
			// with true, then with false after their own values are set.
			AddOnInit(true);
		}

		// base direct clone constructor, clearPrimaryKey parameter determines if the primary key identity should be cleared or not
		public Recur_AR_Head(Recur_AR_Head recur_ar_head, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults from this() in place and skips AddOnInit(false).
			// With the default clearPrimaryKey of true, SeqNum stays 0, so Save inserts a new row
			// holding the copied values. Passing false keeps the source's key, so Save updates the
			// source's row instead.
			if (recur_ar_head != null)
			{
				if (!clearPrimaryKey)
				{
					// Property and field both take the source's key. ExistsInDatabase is then
					// true, and Save's WHERE clause targets the same SeqNum as the source.
					SeqNum = _seqNum = recur_ar_head.SeqNum;
				}
				// Each line assigns the source's property, not its field, to both this property
				// and this field. The source's unsaved edits therefore become this object's
				// baseline. When the key is kept, Save sends only edits made after cloning, and
				// its concurrency check uses the LastChangedDateTime copied from the source.
				Inv_Num = _inv_Num = recur_ar_head.Inv_Num;
				Inv_Type = _inv_Type = recur_ar_head.Inv_Type;
				Inv_Date = _inv_Date = recur_ar_head.Inv_Date;
				Del_Date = _del_Date = recur_ar_head.Del_Date;
				Billing_Date = _billing_Date = recur_ar_head.Billing_Date;
				Exp_Date = _exp_Date = recur_ar_head.Exp_Date;
				Date_Paid = _date_Paid = recur_ar_head.Date_Paid;
				DateEntered = _dateEntered = recur_ar_head.DateEntered;
				Cust_Name = _cust_Name = recur_ar_head.Cust_Name;
				Cust_Addr1 = _cust_Addr1 = recur_ar_head.Cust_Addr1;
				Cust_Addr2 = _cust_Addr2 = recur_ar_head.Cust_Addr2;
				Cust_City = _cust_City = recur_ar_head.Cust_City;
				Cust_State = _cust_State = recur_ar_head.Cust_State;
				Cust_Zip = _cust_Zip = recur_ar_head.Cust_Zip;
				Cust_County = _cust_County = recur_ar_head.Cust_County;
				CustPONum = _custPONum = recur_ar_head.CustPONum;
				Telephone1 = _telephone1 = recur_ar_head.Telephone1;
				Job_Name = _job_Name = recur_ar_head.Job_Name;
				JobAddr1 = _jobAddr1 = recur_ar_head.JobAddr1;
				JobAddr2 = _jobAddr2 = recur_ar_head.JobAddr2;
				Job_City = _job_City = recur_ar_head.Job_City;
				Job_State = _job_State = recur_ar_head.Job_State;
				Job_Zip = _job_Zip = recur_ar_head.Job_Zip;
				Job_County = _job_County = recur_ar_head.Job_County;
				Telephone2 = _telephone2 = recur_ar_head.Telephone2;
				JobNumber = _jobNumber = recur_ar_head.JobNumber;
				Job_Type = _job_Type = recur_ar_head.Job_Type;
				Mat_Only = _mat_Only = recur_ar_head.Mat_Only;
				Labor = _labor = recur_ar_head.Labor;
				MiscCharge = _miscCharge = recur_ar_head.MiscCharge;
				CC_Tax = _cC_Tax = recur_ar_head.CC_Tax;
				MiscTax = _miscTax = recur_ar_head.MiscTax;
				Inv_Total = _inv_Total = recur_ar_head.Inv_Total;
				Grand_Inv_Total = _grand_Inv_Total = recur_ar_head.Grand_Inv_Total;
				Disc_Rate = _disc_Rate = recur_ar_head.Disc_Rate;
				Disc_Amt = _disc_Amt = recur_ar_head.Disc_Amt;
				Tot_FC_Charge = _tot_FC_Charge = recur_ar_head.Tot_FC_Charge;
				FC_Current = _fC_Current = recur_ar_head.FC_Current;
				Tot_Pay = _tot_Pay = recur_ar_head.Tot_Pay;
				Balance = _balance = recur_ar_head.Balance;
				Control_Num = _control_Num = recur_ar_head.Control_Num;
				Orig_Inv_Type = _orig_Inv_Type = recur_ar_head.Orig_Inv_Type;
				PrevHead = _prevHead = recur_ar_head.PrevHead;
				NextHead = _nextHead = recur_ar_head.NextHead;
				Incl_CM = _incl_CM = recur_ar_head.Incl_CM;
				Incl_Add_On = _incl_Add_On = recur_ar_head.Incl_Add_On;
				Terms = _terms = recur_ar_head.Terms;
				Tax_Status = _tax_Status = recur_ar_head.Tax_Status;
				PartialBill = _partialBill = recur_ar_head.PartialBill;
				OrigPBDate = _origPBDate = recur_ar_head.OrigPBDate;
				PBDate = _pBDate = recur_ar_head.PBDate;
				PBSeqNum = _pBSeqNum = recur_ar_head.PBSeqNum;
				PerRetainage = _perRetainage = recur_ar_head.PerRetainage;
				RetainageTerms = _retainageTerms = recur_ar_head.RetainageTerms;
				RetainageBilled = _retainageBilled = recur_ar_head.RetainageBilled;
				InvPrtDate = _invPrtDate = recur_ar_head.InvPrtDate;
				CustSeqNum = _custSeqNum = recur_ar_head.CustSeqNum;
				Salesman1 = _salesman1 = recur_ar_head.Salesman1;
				Salesman2 = _salesman2 = recur_ar_head.Salesman2;
				Hold = _hold = recur_ar_head.Hold;
				MeasureDate = _measureDate = recur_ar_head.MeasureDate;
				RecDescSeq = _recDescSeq = recur_ar_head.RecDescSeq;
				Store = _store = recur_ar_head.Store;
				CC_RefNo = _cC_RefNo = recur_ar_head.CC_RefNo;
				CC_ExpDate = _cC_ExpDate = recur_ar_head.CC_ExpDate;
				CC_CVV = _cC_CVV = recur_ar_head.CC_CVV;
				SalesRepLocked = _salesRepLocked = recur_ar_head.SalesRepLocked;
				Phase = _phase = recur_ar_head.Phase;
				Tract = _tract = recur_ar_head.Tract;
				Block = _block = recur_ar_head.Block;
				Lot = _lot = recur_ar_head.Lot;
				Email = _email = recur_ar_head.Email;
				AdSource = _adSource = recur_ar_head.AdSource;
				TaxStatusLocked = _taxStatusLocked = recur_ar_head.TaxStatusLocked;
				OrderType = _orderType = recur_ar_head.OrderType;
				ServiceType = _serviceType = recur_ar_head.ServiceType;
				ContractType = _contractType = recur_ar_head.ContractType;
				ShipToLocked = _shipToLocked = recur_ar_head.ShipToLocked;
				CommSplitPerc = _commSplitPerc = recur_ar_head.CommSplitPerc;
				CC_BillAddr1 = _cC_BillAddr1 = recur_ar_head.CC_BillAddr1;
				CC_Zip = _cC_Zip = recur_ar_head.CC_Zip;
				// The audit values are copied as well. Neither the INSERT nor the UPDATE names
				// these columns, so for a clone with a cleared key they are replaced by whatever
				// Refresh reads back after the insert.
				InsertedBy = _insertedBy = recur_ar_head.InsertedBy;
				InsertedDateTime = _insertedDateTime = recur_ar_head.InsertedDateTime;
				LastChangedBy = _lastChangedBy = recur_ar_head.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = recur_ar_head.LastChangedDateTime;
				TokenSeqNum = _tokenSeqNum = recur_ar_head.TokenSeqNum;
				IHF_UseInHouseFinance = _iHF_UseInHouseFinance = recur_ar_head.IHF_UseInHouseFinance;
				IHF_Inv_Num = _iHF_Inv_Num = recur_ar_head.IHF_Inv_Num;
				IHF_NumOfPayments = _iHF_NumOfPayments = recur_ar_head.IHF_NumOfPayments;
				IHF_PaymentsRemaining = _iHF_PaymentsRemaining = recur_ar_head.IHF_PaymentsRemaining;
				IHF_Amount = _iHF_Amount = recur_ar_head.IHF_Amount;
				LockTax = _lockTax = recur_ar_head.LockTax;
				// Runs only when a source was given, after all columns and their fields hold the
				// copied values.
				AddOnInit(false);
			}
		}

		// base internal constructor for initializing model with a DataReader object
		internal Recur_AR_Head(SqlDataReader rs)
			: this()
		{
			// rs must already be on a row produced by BASE_QUERY. Get calls Read before
			// constructing, and this constructor never advances the reader itself.
			Init(rs);
			AddOnInit(false);
		}


		// base internal initializing function for initializing model with a DataReader object rs, this initialization function references column ordinal number
		private void Init(SqlDataReader rs)
		{
			// Ordinal 0 is SeqNum because BASE_QUERY lists it first, and every later ordinal
			// follows that query's order. GetInt32, GetString, GetDouble and GetByte throw when
			// the value is NULL or of a different SQL type. Each column read with them must
			// therefore be non-null and of the matching type, or the whole load fails.
			SeqNum = _seqNum = rs.GetInt32(0);
			// Text goes through EvalStringIgnoreTab before being stored, and property and field
			// get the same processed value. The baseline that Save compares against is this
			// processed text, not the raw column content.
			Inv_Num = _inv_Num = rs.GetString(1).EvalStringIgnoreTab();
			Inv_Type = _inv_Type = rs.GetString(2).EvalStringIgnoreTab();
			// Dates come out of the reader as strings and are turned into Date objects by
			// Date.DateFromString, so these columns must hold character data for GetString to
			// succeed.
			Inv_Date = _inv_Date = Date.DateFromString(rs.GetString(3));
			Del_Date = _del_Date = Date.DateFromString(rs.GetString(4));
			Billing_Date = _billing_Date = Date.DateFromString(rs.GetString(5));
			Exp_Date = _exp_Date = Date.DateFromString(rs.GetString(6));
			Date_Paid = _date_Paid = Date.DateFromString(rs.GetString(7));
			DateEntered = _dateEntered = Date.DateFromString(rs.GetString(8));
			Cust_Name = _cust_Name = rs.GetString(9).EvalStringIgnoreTab();
			Cust_Addr1 = _cust_Addr1 = rs.GetString(10).EvalStringIgnoreTab();
			Cust_Addr2 = _cust_Addr2 = rs.GetString(11).EvalStringIgnoreTab();
			Cust_City = _cust_City = rs.GetString(12).EvalStringIgnoreTab();
			Cust_State = _cust_State = rs.GetString(13).EvalStringIgnoreTab();
			Cust_Zip = _cust_Zip = rs.GetString(14).EvalStringIgnoreTab();
			Cust_County = _cust_County = rs.GetString(15).EvalStringIgnoreTab();
			CustPONum = _custPONum = rs.GetString(16).EvalStringIgnoreTab();
			Telephone1 = _telephone1 = rs.GetString(17).EvalStringIgnoreTab();
			Job_Name = _job_Name = rs.GetString(18).EvalStringIgnoreTab();
			JobAddr1 = _jobAddr1 = rs.GetString(19).EvalStringIgnoreTab();
			JobAddr2 = _jobAddr2 = rs.GetString(20).EvalStringIgnoreTab();
			Job_City = _job_City = rs.GetString(21).EvalStringIgnoreTab();
			Job_State = _job_State = rs.GetString(22).EvalStringIgnoreTab();
			Job_Zip = _job_Zip = rs.GetString(23).EvalStringIgnoreTab();
			Job_County = _job_County = rs.GetString(24).EvalStringIgnoreTab();
			Telephone2 = _telephone2 = rs.GetString(25).EvalStringIgnoreTab();
			JobNumber = _jobNumber = rs.GetString(26).EvalStringIgnoreTab();
			// Job_Type, and the other int properties, use GetInt32, which requires a SQL int
			// column; a smallint or bigint column would throw here.
			Job_Type = _job_Type = rs.GetInt32(27);
			// GetDouble requires a SQL float column. The money and percentage columns from here on
			// are held as double in both property and field.
			Mat_Only = _mat_Only = rs.GetDouble(28);
			Labor = _labor = rs.GetDouble(29);
			MiscCharge = _miscCharge = rs.GetDouble(30);
			CC_Tax = _cC_Tax = rs.GetDouble(31);
			MiscTax = _miscTax = rs.GetDouble(32);
			Inv_Total = _inv_Total = rs.GetDouble(33);
			Grand_Inv_Total = _grand_Inv_Total = rs.GetDouble(34);
			Disc_Rate = _disc_Rate = rs.GetDouble(35);
			Disc_Amt = _disc_Amt = rs.GetDouble(36);
			Tot_FC_Charge = _tot_FC_Charge = rs.GetDouble(37);
			FC_Current = _fC_Current = rs.GetDouble(38);
			Tot_Pay = _tot_Pay = rs.GetDouble(39);
			Balance = _balance = rs.GetDouble(40);
			Control_Num = _control_Num = rs.GetString(41).EvalStringIgnoreTab();
			Orig_Inv_Type = _orig_Inv_Type = rs.GetString(42).EvalStringIgnoreTab();
			PrevHead = _prevHead = rs.GetInt32(43);
			NextHead = _nextHead = rs.GetInt32(44);
			// Flag columns are read with GetByte, which requires tinyint, and the byte is turned
			// into a bool by ConvertType<bool>. Save binds the bool back through AddWithValue
			// without any explicit type.
			Incl_CM = _incl_CM = rs.GetByte(45).ConvertType<bool>(false);
			Incl_Add_On = _incl_Add_On = rs.GetByte(46).ConvertType<bool>(false);
			Terms = _terms = rs.GetString(47).EvalStringIgnoreTab();
			Tax_Status = _tax_Status = rs.GetString(48).EvalStringIgnoreTab();
			PartialBill = _partialBill = rs.GetByte(49).ConvertType<bool>(false);
			OrigPBDate = _origPBDate = Date.DateFromString(rs.GetString(50));
			PBDate = _pBDate = Date.DateFromString(rs.GetString(51));
			PBSeqNum = _pBSeqNum = rs.GetInt32(52);
			PerRetainage = _perRetainage = rs.GetDouble(53);
			RetainageTerms = _retainageTerms = rs.GetInt32(54);
			RetainageBilled = _retainageBilled = rs.GetByte(55).ConvertType<bool>(false);
			InvPrtDate = _invPrtDate = Date.DateFromString(rs.GetString(56));
			CustSeqNum = _custSeqNum = rs.GetInt32(57);
			Salesman1 = _salesman1 = rs.GetString(58).EvalStringIgnoreTab();
			Salesman2 = _salesman2 = rs.GetString(59).EvalStringIgnoreTab();
			Hold = _hold = rs.GetByte(60).ConvertType<bool>(false);
			MeasureDate = _measureDate = Date.DateFromString(rs.GetString(61));
			RecDescSeq = _recDescSeq = rs.GetInt32(62);
			Store = _store = rs.GetInt32(63);
			CC_RefNo = _cC_RefNo = rs.GetString(64).EvalStringIgnoreTab();
			CC_ExpDate = _cC_ExpDate = Date.DateFromString(rs.GetString(65));
			CC_CVV = _cC_CVV = rs.GetString(66).EvalStringIgnoreTab();
			SalesRepLocked = _salesRepLocked = rs.GetByte(67).ConvertType<bool>(false);
			Phase = _phase = rs.GetString(68).EvalStringIgnoreTab();
			Tract = _tract = rs.GetString(69).EvalStringIgnoreTab();
			Block = _block = rs.GetString(70).EvalStringIgnoreTab();
			Lot = _lot = rs.GetString(71).EvalStringIgnoreTab();
			Email = _email = rs.GetString(72).EvalStringIgnoreTab();
			AdSource = _adSource = rs.GetInt32(73);
			TaxStatusLocked = _taxStatusLocked = rs.GetByte(74).ConvertType<bool>(false);
			OrderType = _orderType = rs.GetInt32(75);
			ServiceType = _serviceType = rs.GetInt32(76);
			ContractType = _contractType = rs.GetInt32(77);
			ShipToLocked = _shipToLocked = rs.GetByte(78).ConvertType<bool>(false);
			CommSplitPerc = _commSplitPerc = rs.GetDouble(79);
			CC_BillAddr1 = _cC_BillAddr1 = rs.GetString(80).EvalStringIgnoreTab();
			CC_Zip = _cC_Zip = rs.GetString(81).EvalStringIgnoreTab();
			InsertedBy = _insertedBy = rs.GetString(82).EvalStringIgnoreTab();
			// Read through SqlHelper.GetNullableDate at ordinal 83 rather than with a typed
			// getter, so it fills the nullable property and field directly.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 83);
			LastChangedBy = _lastChangedBy = rs.GetString(84).EvalStringIgnoreTab();
			// The value loaded here is what Save later puts in its WHERE clause. A row whose
			// LastChangedDateTime changed after this read will no longer match that UPDATE.
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 85);
			TokenSeqNum = _tokenSeqNum = rs.GetInt32(86);
			IHF_UseInHouseFinance = _iHF_UseInHouseFinance = rs.GetByte(87).ConvertType<bool>(false);
			IHF_Inv_Num = _iHF_Inv_Num = rs.GetString(88).EvalStringIgnoreTab();
			IHF_NumOfPayments = _iHF_NumOfPayments = rs.GetInt32(89);
			IHF_PaymentsRemaining = _iHF_PaymentsRemaining = rs.GetInt32(90);
			IHF_Amount = _iHF_Amount = rs.GetDouble(91);
			// Ordinal 92 is the last column of BASE_QUERY. A column appended to the query would be
			// read at ordinal 93.
			LockTax = _lockTax = rs.GetByte(92).ConvertType<bool>(false);
		}

		/// <summary>
		/// Copies every column property except SeqNum from another instance onto this object's
		/// properties and leaves all underscore fields unchanged. The copied values therefore count
		/// as pending changes. If this object already exists, the next Save writes each column
		/// whose merged value differs from the last loaded one, under this object's own key.
		/// LastChangedDateTime is copied too, so the concurrency check then uses the other
		/// instance's timestamp. ResetFromCached undoes a Merge.
		/// </summary>
		public void Merge(Recur_AR_Head recur_ar_head)
		{
			if (recur_ar_head != null)
			{
				Inv_Num = recur_ar_head.Inv_Num;
				Inv_Type = recur_ar_head.Inv_Type;
				Inv_Date = recur_ar_head.Inv_Date;
				Del_Date = recur_ar_head.Del_Date;
				Billing_Date = recur_ar_head.Billing_Date;
				Exp_Date = recur_ar_head.Exp_Date;
				Date_Paid = recur_ar_head.Date_Paid;
				DateEntered = recur_ar_head.DateEntered;
				Cust_Name = recur_ar_head.Cust_Name;
				Cust_Addr1 = recur_ar_head.Cust_Addr1;
				Cust_Addr2 = recur_ar_head.Cust_Addr2;
				Cust_City = recur_ar_head.Cust_City;
				Cust_State = recur_ar_head.Cust_State;
				Cust_Zip = recur_ar_head.Cust_Zip;
				Cust_County = recur_ar_head.Cust_County;
				CustPONum = recur_ar_head.CustPONum;
				Telephone1 = recur_ar_head.Telephone1;
				Job_Name = recur_ar_head.Job_Name;
				JobAddr1 = recur_ar_head.JobAddr1;
				JobAddr2 = recur_ar_head.JobAddr2;
				Job_City = recur_ar_head.Job_City;
				Job_State = recur_ar_head.Job_State;
				Job_Zip = recur_ar_head.Job_Zip;
				Job_County = recur_ar_head.Job_County;
				Telephone2 = recur_ar_head.Telephone2;
				JobNumber = recur_ar_head.JobNumber;
				Job_Type = recur_ar_head.Job_Type;
				Mat_Only = recur_ar_head.Mat_Only;
				Labor = recur_ar_head.Labor;
				MiscCharge = recur_ar_head.MiscCharge;
				CC_Tax = recur_ar_head.CC_Tax;
				MiscTax = recur_ar_head.MiscTax;
				Inv_Total = recur_ar_head.Inv_Total;
				Grand_Inv_Total = recur_ar_head.Grand_Inv_Total;
				Disc_Rate = recur_ar_head.Disc_Rate;
				Disc_Amt = recur_ar_head.Disc_Amt;
				Tot_FC_Charge = recur_ar_head.Tot_FC_Charge;
				FC_Current = recur_ar_head.FC_Current;
				Tot_Pay = recur_ar_head.Tot_Pay;
				Balance = recur_ar_head.Balance;
				Control_Num = recur_ar_head.Control_Num;
				Orig_Inv_Type = recur_ar_head.Orig_Inv_Type;
				PrevHead = recur_ar_head.PrevHead;
				NextHead = recur_ar_head.NextHead;
				Incl_CM = recur_ar_head.Incl_CM;
				Incl_Add_On = recur_ar_head.Incl_Add_On;
				Terms = recur_ar_head.Terms;
				Tax_Status = recur_ar_head.Tax_Status;
				PartialBill = recur_ar_head.PartialBill;
				OrigPBDate = recur_ar_head.OrigPBDate;
				PBDate = recur_ar_head.PBDate;
				PBSeqNum = recur_ar_head.PBSeqNum;
				PerRetainage = recur_ar_head.PerRetainage;
				RetainageTerms = recur_ar_head.RetainageTerms;
				RetainageBilled = recur_ar_head.RetainageBilled;
				InvPrtDate = recur_ar_head.InvPrtDate;
				CustSeqNum = recur_ar_head.CustSeqNum;
				Salesman1 = recur_ar_head.Salesman1;
				Salesman2 = recur_ar_head.Salesman2;
				Hold = recur_ar_head.Hold;
				MeasureDate = recur_ar_head.MeasureDate;
				RecDescSeq = recur_ar_head.RecDescSeq;
				Store = recur_ar_head.Store;
				CC_RefNo = recur_ar_head.CC_RefNo;
				CC_ExpDate = recur_ar_head.CC_ExpDate;
				CC_CVV = recur_ar_head.CC_CVV;
				SalesRepLocked = recur_ar_head.SalesRepLocked;
				Phase = recur_ar_head.Phase;
				Tract = recur_ar_head.Tract;
				Block = recur_ar_head.Block;
				Lot = recur_ar_head.Lot;
				Email = recur_ar_head.Email;
				AdSource = recur_ar_head.AdSource;
				TaxStatusLocked = recur_ar_head.TaxStatusLocked;
				OrderType = recur_ar_head.OrderType;
				ServiceType = recur_ar_head.ServiceType;
				ContractType = recur_ar_head.ContractType;
				ShipToLocked = recur_ar_head.ShipToLocked;
				CommSplitPerc = recur_ar_head.CommSplitPerc;
				CC_BillAddr1 = recur_ar_head.CC_BillAddr1;
				CC_Zip = recur_ar_head.CC_Zip;
				InsertedBy = recur_ar_head.InsertedBy;
				InsertedDateTime = recur_ar_head.InsertedDateTime;
				LastChangedBy = recur_ar_head.LastChangedBy;
				LastChangedDateTime = recur_ar_head.LastChangedDateTime;
				TokenSeqNum = recur_ar_head.TokenSeqNum;
				IHF_UseInHouseFinance = recur_ar_head.IHF_UseInHouseFinance;
				IHF_Inv_Num = recur_ar_head.IHF_Inv_Num;
				IHF_NumOfPayments = recur_ar_head.IHF_NumOfPayments;
				IHF_PaymentsRemaining = recur_ar_head.IHF_PaymentsRemaining;
				IHF_Amount = recur_ar_head.IHF_Amount;
				LockTax = recur_ar_head.LockTax;
			}
			// Runs even when the argument is null and nothing was copied.
			AddOnInit(false);
		}

		/// <summary>
		/// SeqNum is the row identity. It is settable only inside the assembly, is 0 for an object
		/// without a row, is assigned from the insert identity by Save, and is cleared back to 0 by
		/// Delete.
		/// </summary>
		public int SeqNum { get; internal set; }
		public String Inv_Num { get; set; }
		public String Inv_Type { get; set; }
		public Date Inv_Date { get; set; }
		public Date Del_Date { get; set; }
		public Date Billing_Date { get; set; }
		public Date Exp_Date { get; set; }
		public Date Date_Paid { get; set; }
		public Date DateEntered { get; set; }
		public String Cust_Name { get; set; }
		public String Cust_Addr1 { get; set; }
		public String Cust_Addr2 { get; set; }
		public String Cust_City { get; set; }
		public String Cust_State { get; set; }
		public String Cust_Zip { get; set; }
		public String Cust_County { get; set; }
		public String CustPONum { get; set; }
		public String Telephone1 { get; set; }
		public String Job_Name { get; set; }
		public String JobAddr1 { get; set; }
		public String JobAddr2 { get; set; }
		public String Job_City { get; set; }
		public String Job_State { get; set; }
		public String Job_Zip { get; set; }
		public String Job_County { get; set; }
		public String Telephone2 { get; set; }
		public String JobNumber { get; set; }
		public int Job_Type { get; set; }
		public double Mat_Only { get; set; }
		public double Labor { get; set; }
		public double MiscCharge { get; set; }
		public double CC_Tax { get; set; }
		public double MiscTax { get; set; }
		public double Inv_Total { get; set; }
		public double Grand_Inv_Total { get; set; }
		public double Disc_Rate { get; set; }
		public double Disc_Amt { get; set; }
		public double Tot_FC_Charge { get; set; }
		public double FC_Current { get; set; }
		public double Tot_Pay { get; set; }
		public double Balance { get; set; }
		public String Control_Num { get; set; }
		public String Orig_Inv_Type { get; set; }
		public int PrevHead { get; set; }
		public int NextHead { get; set; }
		public bool Incl_CM { get; set; }
		public bool Incl_Add_On { get; set; }
		public String Terms { get; set; }
		public String Tax_Status { get; set; }
		public bool PartialBill { get; set; }
		public Date OrigPBDate { get; set; }
		public Date PBDate { get; set; }
		public int PBSeqNum { get; set; }
		public double PerRetainage { get; set; }
		public int RetainageTerms { get; set; }
		public bool RetainageBilled { get; set; }
		public Date InvPrtDate { get; set; }
		public int CustSeqNum { get; set; }
		public String Salesman1 { get; set; }
		public String Salesman2 { get; set; }
		public bool Hold { get; set; }
		public Date MeasureDate { get; set; }
		public int RecDescSeq { get; set; }
		public int Store { get; set; }
		public String CC_RefNo { get; set; }
		public Date CC_ExpDate { get; set; }
		public String CC_CVV { get; set; }
		public bool SalesRepLocked { get; set; }
		public String Phase { get; set; }
		public String Tract { get; set; }
		public String Block { get; set; }
		public String Lot { get; set; }
		public String Email { get; set; }
		public int AdSource { get; set; }
		public bool TaxStatusLocked { get; set; }
		public int OrderType { get; set; }
		public int ServiceType { get; set; }
		public int ContractType { get; set; }
		public bool ShipToLocked { get; set; }
		public double CommSplitPerc { get; set; }
		public String CC_BillAddr1 { get; set; }
		public String CC_Zip { get; set; }
		/// <summary>
		/// The four audit properties have internal setters, and this class only reads them from the
		/// database. Neither the INSERT nor the UPDATE writes these columns, so local changes to
		/// them are never saved.
		/// </summary>
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		public int TokenSeqNum { get; set; }
		public bool IHF_UseInHouseFinance { get; set; }
		public String IHF_Inv_Num { get; set; }
		public int IHF_NumOfPayments { get; set; }
		public int IHF_PaymentsRemaining { get; set; }
		public double IHF_Amount { get; set; }
		public bool LockTax { get; set; }

		/// <summary>
		/// Save chooses between UPDATE and INSERT on this test alone. An object whose row was
		/// removed elsewhere still reports true until a Delete through this object clears SeqNum.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
		}

		/// <summary>
		/// Always the opposite of ExistsInDatabase, so it is true exactly when SeqNum is 0.
		/// </summary>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Unsaved objects report "0" because their SeqNum is still 0.
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get { return SeqNum.ToString(); }
		}

		/// <summary>
		/// Returns the table name, the same for every instance.
		/// </summary>
		public override String DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// Note: If a runtime exception is thrown within this function, the exception will be handled and the function returns an error validation list.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// ret stays null until one of the branches creates it. The catch block builds a
			// response when an exception comes earlier, for example from DbLogon.SqlCommand or
			// PreSave in the update path.
			OperationResponseList ret = null;
			IDataValidator validation = null;

			try
			{
				// The command is disposed when the using block ends, and each call builds new
				// command text and parameters. Nothing is carried over between Save calls except
				// the properties and fields.
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					// A nonzero SeqNum leads to an UPDATE of the changed columns only. A zero
					// SeqNum leads to an INSERT of every writable column with its current value.
					if (ExistsInDatabase)
					{
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation and receives the same response list, so
						// anything it adds can make ret.IsError true and stop the write. With
						// skipValidation true the validator is never asked, but PreSave and
						// PostSave still run and receive the flag.
						PreSave(ret, skipValidation);
						if (!skipValidation)
						{
							validation = GetDataValidator();
							// The validator's result becomes ret.Validation, and ret.IsError then
							// decides whether any SQL runs. On errors the method returns at once,
							// without executing a command or calling PostSave.
							ret.Validation = validation.Validate(ModelOperation.Update);
						}
						if (!ret.IsError)
						{
							// first controls the comma placed before each SET fragment, so only
							// the first changed column is written without one. dataChanged records
							// whether at least one column was added, which later decides whether
							// the command runs at all.
							bool first = true;
							bool dataChanged = false;
							// The text grows one fragment per changed column. If only Cust_City
							// and Balance differ from their fields, it ends as "UPDATE
							// [dbo].[Recur_AR_Head] SET [Cust_City]=@Cust_City,[Balance]=@Balance
							// WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							command.CommandText = "UPDATE [dbo].[" + TABLE + "] SET ";
							// Each property is compared with its loaded baseline. C# string
							// inequality compares contents, so setting Inv_Num to the same text it
							// already holds adds no fragment, while changing "" to null counts as
							// a change.
							if (Inv_Num != _inv_Num)
							{
								command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
								// Text columns pass the value through EvalSqlString(false, true,
								// ...) and are typed as VarChar, with the size constant declared
								// for that column.
								SqlHelper.AddWithValue(command, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
								dataChanged = true; first = false;
							}
							if (Inv_Type != _inv_Type)
							{
								command.CommandText += (first ? "" : ",") + "[Inv_Type]=@Inv_Type";
								// Inv_Type is bound as Char with length 1. Orig_Inv_Type and
								// Tax_Status use the same form, in both the UPDATE here and the
								// INSERT below.
								SqlHelper.AddWithValue(command, "@Inv_Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Inv_Type));
								dataChanged = true; first = false;
							}
							if (Inv_Date != _inv_Date)
							{
								command.CommandText += (first ? "" : ",") + "[Inv_Date]=@Inv_Date";
								// Date values use the AddWithValue overload that takes no SQL type
								// or size, so SqlHelper decides how a Date object, or null,
								// becomes the parameter value.
								SqlHelper.AddWithValue(command, "@Inv_Date", Inv_Date);
								dataChanged = true; first = false;
							}
							if (Del_Date != _del_Date)
							{
								command.CommandText += (first ? "" : ",") + "[Del_Date]=@Del_Date";
								SqlHelper.AddWithValue(command, "@Del_Date", Del_Date);
								dataChanged = true; first = false;
							}
							if (Billing_Date != _billing_Date)
							{
								command.CommandText += (first ? "" : ",") + "[Billing_Date]=@Billing_Date";
								SqlHelper.AddWithValue(command, "@Billing_Date", Billing_Date);
								dataChanged = true; first = false;
							}
							if (Exp_Date != _exp_Date)
							{
								command.CommandText += (first ? "" : ",") + "[Exp_Date]=@Exp_Date";
								SqlHelper.AddWithValue(command, "@Exp_Date", Exp_Date);
								dataChanged = true; first = false;
							}
							if (Date_Paid != _date_Paid)
							{
								command.CommandText += (first ? "" : ",") + "[Date_Paid]=@Date_Paid";
								SqlHelper.AddWithValue(command, "@Date_Paid", Date_Paid);
								dataChanged = true; first = false;
							}
							if (DateEntered != _dateEntered)
							{
								command.CommandText += (first ? "" : ",") + "[DateEntered]=@DateEntered";
								SqlHelper.AddWithValue(command, "@DateEntered", DateEntered);
								dataChanged = true; first = false;
							}
							if (Cust_Name != _cust_Name)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_Name]=@Cust_Name";
								SqlHelper.AddWithValue(command, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
								dataChanged = true; first = false;
							}
							if (Cust_Addr1 != _cust_Addr1)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_Addr1]=@Cust_Addr1";
								SqlHelper.AddWithValue(command, "@Cust_Addr1", System.Data.SqlDbType.VarChar, CUST_ADDR1_SIZE, EvalSqlString(false, true, Cust_Addr1));
								dataChanged = true; first = false;
							}
							if (Cust_Addr2 != _cust_Addr2)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_Addr2]=@Cust_Addr2";
								SqlHelper.AddWithValue(command, "@Cust_Addr2", System.Data.SqlDbType.VarChar, CUST_ADDR2_SIZE, EvalSqlString(false, true, Cust_Addr2));
								dataChanged = true; first = false;
							}
							if (Cust_City != _cust_City)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_City]=@Cust_City";
								SqlHelper.AddWithValue(command, "@Cust_City", System.Data.SqlDbType.VarChar, CUST_CITY_SIZE, EvalSqlString(false, true, Cust_City));
								dataChanged = true; first = false;
							}
							if (Cust_State != _cust_State)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_State]=@Cust_State";
								SqlHelper.AddWithValue(command, "@Cust_State", System.Data.SqlDbType.VarChar, CUST_STATE_SIZE, EvalSqlString(false, true, Cust_State));
								dataChanged = true; first = false;
							}
							if (Cust_Zip != _cust_Zip)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_Zip]=@Cust_Zip";
								SqlHelper.AddWithValue(command, "@Cust_Zip", System.Data.SqlDbType.VarChar, CUST_ZIP_SIZE, EvalSqlString(false, true, Cust_Zip));
								dataChanged = true; first = false;
							}
							if (Cust_County != _cust_County)
							{
								command.CommandText += (first ? "" : ",") + "[Cust_County]=@Cust_County";
								SqlHelper.AddWithValue(command, "@Cust_County", System.Data.SqlDbType.VarChar, CUST_COUNTY_SIZE, EvalSqlString(false, true, Cust_County));
								dataChanged = true; first = false;
							}
							if (CustPONum != _custPONum)
							{
								command.CommandText += (first ? "" : ",") + "[CustPONum]=@CustPONum";
								SqlHelper.AddWithValue(command, "@CustPONum", System.Data.SqlDbType.VarChar, CUSTPONUM_SIZE, EvalSqlString(false, true, CustPONum));
								dataChanged = true; first = false;
							}
							if (Telephone1 != _telephone1)
							{
								command.CommandText += (first ? "" : ",") + "[Telephone1]=@Telephone1";
								SqlHelper.AddWithValue(command, "@Telephone1", System.Data.SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));
								dataChanged = true; first = false;
							}
							if (Job_Name != _job_Name)
							{
								command.CommandText += (first ? "" : ",") + "[Job_Name]=@Job_Name";
								SqlHelper.AddWithValue(command, "@Job_Name", System.Data.SqlDbType.VarChar, JOB_NAME_SIZE, EvalSqlString(false, true, Job_Name));
								dataChanged = true; first = false;
							}
							if (JobAddr1 != _jobAddr1)
							{
								command.CommandText += (first ? "" : ",") + "[JobAddr1]=@JobAddr1";
								SqlHelper.AddWithValue(command, "@JobAddr1", System.Data.SqlDbType.VarChar, JOBADDR1_SIZE, EvalSqlString(false, true, JobAddr1));
								dataChanged = true; first = false;
							}
							if (JobAddr2 != _jobAddr2)
							{
								command.CommandText += (first ? "" : ",") + "[JobAddr2]=@JobAddr2";
								SqlHelper.AddWithValue(command, "@JobAddr2", System.Data.SqlDbType.VarChar, JOBADDR2_SIZE, EvalSqlString(false, true, JobAddr2));
								dataChanged = true; first = false;
							}
							if (Job_City != _job_City)
							{
								command.CommandText += (first ? "" : ",") + "[Job_City]=@Job_City";
								SqlHelper.AddWithValue(command, "@Job_City", System.Data.SqlDbType.VarChar, JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));
								dataChanged = true; first = false;
							}
							if (Job_State != _job_State)
							{
								command.CommandText += (first ? "" : ",") + "[Job_State]=@Job_State";
								SqlHelper.AddWithValue(command, "@Job_State", System.Data.SqlDbType.VarChar, JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));
								dataChanged = true; first = false;
							}
							if (Job_Zip != _job_Zip)
							{
								command.CommandText += (first ? "" : ",") + "[Job_Zip]=@Job_Zip";
								SqlHelper.AddWithValue(command, "@Job_Zip", System.Data.SqlDbType.VarChar, JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));
								dataChanged = true; first = false;
							}
							if (Job_County != _job_County)
							{
								command.CommandText += (first ? "" : ",") + "[Job_County]=@Job_County";
								SqlHelper.AddWithValue(command, "@Job_County", System.Data.SqlDbType.VarChar, JOB_COUNTY_SIZE, EvalSqlString(false, true, Job_County));
								dataChanged = true; first = false;
							}
							if (Telephone2 != _telephone2)
							{
								command.CommandText += (first ? "" : ",") + "[Telephone2]=@Telephone2";
								SqlHelper.AddWithValue(command, "@Telephone2", System.Data.SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));
								dataChanged = true; first = false;
							}
							if (JobNumber != _jobNumber)
							{
								command.CommandText += (first ? "" : ",") + "[JobNumber]=@JobNumber";
								SqlHelper.AddWithValue(command, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
								dataChanged = true; first = false;
							}
							if (Job_Type != _job_Type)
							{
								command.CommandText += (first ? "" : ",") + "[Job_Type]=@Job_Type";
								// Integer and double columns also use the untyped overload, so the
								// parameter's SQL type comes from the CLR type of the value
								// passed.
								SqlHelper.AddWithValue(command, "@Job_Type", Job_Type);
								dataChanged = true; first = false;
							}
							if (Mat_Only != _mat_Only)
							{
								command.CommandText += (first ? "" : ",") + "[Mat_Only]=@Mat_Only";
								SqlHelper.AddWithValue(command, "@Mat_Only", Mat_Only);
								dataChanged = true; first = false;
							}
							if (Labor != _labor)
							{
								command.CommandText += (first ? "" : ",") + "[Labor]=@Labor";
								SqlHelper.AddWithValue(command, "@Labor", Labor);
								dataChanged = true; first = false;
							}
							if (MiscCharge != _miscCharge)
							{
								command.CommandText += (first ? "" : ",") + "[MiscCharge]=@MiscCharge";
								SqlHelper.AddWithValue(command, "@MiscCharge", MiscCharge);
								dataChanged = true; first = false;
							}
							if (CC_Tax != _cC_Tax)
							{
								command.CommandText += (first ? "" : ",") + "[CC_Tax]=@CC_Tax";
								SqlHelper.AddWithValue(command, "@CC_Tax", CC_Tax);
								dataChanged = true; first = false;
							}
							if (MiscTax != _miscTax)
							{
								command.CommandText += (first ? "" : ",") + "[MiscTax]=@MiscTax";
								SqlHelper.AddWithValue(command, "@MiscTax", MiscTax);
								dataChanged = true; first = false;
							}
							if (Inv_Total != _inv_Total)
							{
								command.CommandText += (first ? "" : ",") + "[Inv_Total]=@Inv_Total";
								SqlHelper.AddWithValue(command, "@Inv_Total", Inv_Total);
								dataChanged = true; first = false;
							}
							if (Grand_Inv_Total != _grand_Inv_Total)
							{
								command.CommandText += (first ? "" : ",") + "[Grand_Inv_Total]=@Grand_Inv_Total";
								SqlHelper.AddWithValue(command, "@Grand_Inv_Total", Grand_Inv_Total);
								dataChanged = true; first = false;
							}
							if (Disc_Rate != _disc_Rate)
							{
								command.CommandText += (first ? "" : ",") + "[Disc_Rate]=@Disc_Rate";
								SqlHelper.AddWithValue(command, "@Disc_Rate", Disc_Rate);
								dataChanged = true; first = false;
							}
							if (Disc_Amt != _disc_Amt)
							{
								command.CommandText += (first ? "" : ",") + "[Disc_Amt]=@Disc_Amt";
								SqlHelper.AddWithValue(command, "@Disc_Amt", Disc_Amt);
								dataChanged = true; first = false;
							}
							if (Tot_FC_Charge != _tot_FC_Charge)
							{
								command.CommandText += (first ? "" : ",") + "[Tot_FC_Charge]=@Tot_FC_Charge";
								SqlHelper.AddWithValue(command, "@Tot_FC_Charge", Tot_FC_Charge);
								dataChanged = true; first = false;
							}
							if (FC_Current != _fC_Current)
							{
								command.CommandText += (first ? "" : ",") + "[FC_Current]=@FC_Current";
								SqlHelper.AddWithValue(command, "@FC_Current", FC_Current);
								dataChanged = true; first = false;
							}
							if (Tot_Pay != _tot_Pay)
							{
								command.CommandText += (first ? "" : ",") + "[Tot_Pay]=@Tot_Pay";
								SqlHelper.AddWithValue(command, "@Tot_Pay", Tot_Pay);
								dataChanged = true; first = false;
							}
							if (Balance != _balance)
							{
								command.CommandText += (first ? "" : ",") + "[Balance]=@Balance";
								SqlHelper.AddWithValue(command, "@Balance", Balance);
								dataChanged = true; first = false;
							}
							if (Control_Num != _control_Num)
							{
								command.CommandText += (first ? "" : ",") + "[Control_Num]=@Control_Num";
								SqlHelper.AddWithValue(command, "@Control_Num", System.Data.SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
								dataChanged = true; first = false;
							}
							if (Orig_Inv_Type != _orig_Inv_Type)
							{
								command.CommandText += (first ? "" : ",") + "[Orig_Inv_Type]=@Orig_Inv_Type";
								SqlHelper.AddWithValue(command, "@Orig_Inv_Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Orig_Inv_Type));
								dataChanged = true; first = false;
							}
							if (PrevHead != _prevHead)
							{
								command.CommandText += (first ? "" : ",") + "[PrevHead]=@PrevHead";
								SqlHelper.AddWithValue(command, "@PrevHead", PrevHead);
								dataChanged = true; first = false;
							}
							if (NextHead != _nextHead)
							{
								command.CommandText += (first ? "" : ",") + "[NextHead]=@NextHead";
								SqlHelper.AddWithValue(command, "@NextHead", NextHead);
								dataChanged = true; first = false;
							}
							// Flags are sent as bool values. On reading, Init takes these columns
							// back as bytes through GetByte.
							if (Incl_CM != _incl_CM)
							{
								command.CommandText += (first ? "" : ",") + "[Incl_CM]=@Incl_CM";
								SqlHelper.AddWithValue(command, "@Incl_CM", Incl_CM);
								dataChanged = true; first = false;
							}
							if (Incl_Add_On != _incl_Add_On)
							{
								command.CommandText += (first ? "" : ",") + "[Incl_Add_On]=@Incl_Add_On";
								SqlHelper.AddWithValue(command, "@Incl_Add_On", Incl_Add_On);
								dataChanged = true; first = false;
							}
							if (Terms != _terms)
							{
								command.CommandText += (first ? "" : ",") + "[Terms]=@Terms";
								SqlHelper.AddWithValue(command, "@Terms", System.Data.SqlDbType.VarChar, TERMS_SIZE, EvalSqlString(false, true, Terms));
								dataChanged = true; first = false;
							}
							if (Tax_Status != _tax_Status)
							{
								command.CommandText += (first ? "" : ",") + "[Tax_Status]=@Tax_Status";
								SqlHelper.AddWithValue(command, "@Tax_Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Tax_Status));
								dataChanged = true; first = false;
							}
							if (PartialBill != _partialBill)
							{
								command.CommandText += (first ? "" : ",") + "[PartialBill]=@PartialBill";
								SqlHelper.AddWithValue(command, "@PartialBill", PartialBill);
								dataChanged = true; first = false;
							}
							if (OrigPBDate != _origPBDate)
							{
								command.CommandText += (first ? "" : ",") + "[OrigPBDate]=@OrigPBDate";
								SqlHelper.AddWithValue(command, "@OrigPBDate", OrigPBDate);
								dataChanged = true; first = false;
							}
							if (PBDate != _pBDate)
							{
								command.CommandText += (first ? "" : ",") + "[PBDate]=@PBDate";
								SqlHelper.AddWithValue(command, "@PBDate", PBDate);
								dataChanged = true; first = false;
							}
							if (PBSeqNum != _pBSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[PBSeqNum]=@PBSeqNum";
								SqlHelper.AddWithValue(command, "@PBSeqNum", PBSeqNum);
								dataChanged = true; first = false;
							}
							if (PerRetainage != _perRetainage)
							{
								command.CommandText += (first ? "" : ",") + "[PerRetainage]=@PerRetainage";
								SqlHelper.AddWithValue(command, "@PerRetainage", PerRetainage);
								dataChanged = true; first = false;
							}
							if (RetainageTerms != _retainageTerms)
							{
								command.CommandText += (first ? "" : ",") + "[RetainageTerms]=@RetainageTerms";
								SqlHelper.AddWithValue(command, "@RetainageTerms", RetainageTerms);
								dataChanged = true; first = false;
							}
							if (RetainageBilled != _retainageBilled)
							{
								command.CommandText += (first ? "" : ",") + "[RetainageBilled]=@RetainageBilled";
								SqlHelper.AddWithValue(command, "@RetainageBilled", RetainageBilled);
								dataChanged = true; first = false;
							}
							if (InvPrtDate != _invPrtDate)
							{
								command.CommandText += (first ? "" : ",") + "[InvPrtDate]=@InvPrtDate";
								SqlHelper.AddWithValue(command, "@InvPrtDate", InvPrtDate);
								dataChanged = true; first = false;
							}
							if (CustSeqNum != _custSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(command, "@CustSeqNum", CustSeqNum);
								dataChanged = true; first = false;
							}
							if (Salesman1 != _salesman1)
							{
								command.CommandText += (first ? "" : ",") + "[Salesman1]=@Salesman1";
								SqlHelper.AddWithValue(command, "@Salesman1", System.Data.SqlDbType.VarChar, SALESMAN1_SIZE, EvalSqlString(false, true, Salesman1));
								dataChanged = true; first = false;
							}
							if (Salesman2 != _salesman2)
							{
								command.CommandText += (first ? "" : ",") + "[Salesman2]=@Salesman2";
								SqlHelper.AddWithValue(command, "@Salesman2", System.Data.SqlDbType.VarChar, SALESMAN2_SIZE, EvalSqlString(false, true, Salesman2));
								dataChanged = true; first = false;
							}
							if (Hold != _hold)
							{
								command.CommandText += (first ? "" : ",") + "[Hold]=@Hold";
								SqlHelper.AddWithValue(command, "@Hold", Hold);
								dataChanged = true; first = false;
							}
							if (MeasureDate != _measureDate)
							{
								command.CommandText += (first ? "" : ",") + "[MeasureDate]=@MeasureDate";
								SqlHelper.AddWithValue(command, "@MeasureDate", MeasureDate);
								dataChanged = true; first = false;
							}
							if (RecDescSeq != _recDescSeq)
							{
								command.CommandText += (first ? "" : ",") + "[RecDescSeq]=@RecDescSeq";
								SqlHelper.AddWithValue(command, "@RecDescSeq", RecDescSeq);
								dataChanged = true; first = false;
							}
							if (Store != _store)
							{
								command.CommandText += (first ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(command, "@Store", Store);
								dataChanged = true; first = false;
							}
							if (CC_RefNo != _cC_RefNo)
							{
								command.CommandText += (first ? "" : ",") + "[CC_RefNo]=@CC_RefNo";
								SqlHelper.AddWithValue(command, "@CC_RefNo", System.Data.SqlDbType.VarChar, CC_REFNO_SIZE, EvalSqlString(false, true, CC_RefNo));
								dataChanged = true; first = false;
							}
							if (CC_ExpDate != _cC_ExpDate)
							{
								command.CommandText += (first ? "" : ",") + "[CC_ExpDate]=@CC_ExpDate";
								SqlHelper.AddWithValue(command, "@CC_ExpDate", CC_ExpDate);
								dataChanged = true; first = false;
							}
							if (CC_CVV != _cC_CVV)
							{
								command.CommandText += (first ? "" : ",") + "[CC_CVV]=@CC_CVV";
								SqlHelper.AddWithValue(command, "@CC_CVV", System.Data.SqlDbType.VarChar, CC_CVV_SIZE, EvalSqlString(false, true, CC_CVV));
								dataChanged = true; first = false;
							}
							if (SalesRepLocked != _salesRepLocked)
							{
								command.CommandText += (first ? "" : ",") + "[SalesRepLocked]=@SalesRepLocked";
								SqlHelper.AddWithValue(command, "@SalesRepLocked", SalesRepLocked);
								dataChanged = true; first = false;
							}
							if (Phase != _phase)
							{
								command.CommandText += (first ? "" : ",") + "[Phase]=@Phase";
								SqlHelper.AddWithValue(command, "@Phase", System.Data.SqlDbType.VarChar, PHASE_SIZE, EvalSqlString(false, true, Phase));
								dataChanged = true; first = false;
							}
							if (Tract != _tract)
							{
								command.CommandText += (first ? "" : ",") + "[Tract]=@Tract";
								SqlHelper.AddWithValue(command, "@Tract", System.Data.SqlDbType.VarChar, TRACT_SIZE, EvalSqlString(false, true, Tract));
								dataChanged = true; first = false;
							}
							if (Block != _block)
							{
								command.CommandText += (first ? "" : ",") + "[Block]=@Block";
								SqlHelper.AddWithValue(command, "@Block", System.Data.SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(false, true, Block));
								dataChanged = true; first = false;
							}
							if (Lot != _lot)
							{
								command.CommandText += (first ? "" : ",") + "[Lot]=@Lot";
								SqlHelper.AddWithValue(command, "@Lot", System.Data.SqlDbType.VarChar, LOT_SIZE, EvalSqlString(false, true, Lot));
								dataChanged = true; first = false;
							}
							if (Email != _email)
							{
								command.CommandText += (first ? "" : ",") + "[Email]=@Email";
								SqlHelper.AddWithValue(command, "@Email", System.Data.SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, true, Email));
								dataChanged = true; first = false;
							}
							if (AdSource != _adSource)
							{
								command.CommandText += (first ? "" : ",") + "[AdSource]=@AdSource";
								SqlHelper.AddWithValue(command, "@AdSource", AdSource);
								dataChanged = true; first = false;
							}
							if (TaxStatusLocked != _taxStatusLocked)
							{
								command.CommandText += (first ? "" : ",") + "[TaxStatusLocked]=@TaxStatusLocked";
								SqlHelper.AddWithValue(command, "@TaxStatusLocked", TaxStatusLocked);
								dataChanged = true; first = false;
							}
							if (OrderType != _orderType)
							{
								command.CommandText += (first ? "" : ",") + "[OrderType]=@OrderType";
								SqlHelper.AddWithValue(command, "@OrderType", OrderType);
								dataChanged = true; first = false;
							}
							if (ServiceType != _serviceType)
							{
								command.CommandText += (first ? "" : ",") + "[ServiceType]=@ServiceType";
								SqlHelper.AddWithValue(command, "@ServiceType", ServiceType);
								dataChanged = true; first = false;
							}
							if (ContractType != _contractType)
							{
								command.CommandText += (first ? "" : ",") + "[ContractType]=@ContractType";
								SqlHelper.AddWithValue(command, "@ContractType", ContractType);
								dataChanged = true; first = false;
							}
							if (ShipToLocked != _shipToLocked)
							{
								command.CommandText += (first ? "" : ",") + "[ShipToLocked]=@ShipToLocked";
								SqlHelper.AddWithValue(command, "@ShipToLocked", ShipToLocked);
								dataChanged = true; first = false;
							}
							if (CommSplitPerc != _commSplitPerc)
							{
								command.CommandText += (first ? "" : ",") + "[CommSplitPerc]=@CommSplitPerc";
								SqlHelper.AddWithValue(command, "@CommSplitPerc", CommSplitPerc);
								dataChanged = true; first = false;
							}
							if (CC_BillAddr1 != _cC_BillAddr1)
							{
								command.CommandText += (first ? "" : ",") + "[CC_BillAddr1]=@CC_BillAddr1";
								SqlHelper.AddWithValue(command, "@CC_BillAddr1", System.Data.SqlDbType.VarChar, CC_BILLADDR1_SIZE, EvalSqlString(false, true, CC_BillAddr1));
								dataChanged = true; first = false;
							}
							if (CC_Zip != _cC_Zip)
							{
								command.CommandText += (first ? "" : ",") + "[CC_Zip]=@CC_Zip";
								SqlHelper.AddWithValue(command, "@CC_Zip", System.Data.SqlDbType.VarChar, CC_ZIP_SIZE, EvalSqlString(false, true, CC_Zip));
								dataChanged = true; first = false;
							}
							// The audit columns follow CC_Zip in BASE_QUERY, but they have no
							// fragment here, and SeqNum never appears in SET. The update path only
							// ever writes the remaining columns.
							if (TokenSeqNum != _tokenSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[TokenSeqNum]=@TokenSeqNum";
								SqlHelper.AddWithValue(command, "@TokenSeqNum", TokenSeqNum);
								dataChanged = true; first = false;
							}
							if (IHF_UseInHouseFinance != _iHF_UseInHouseFinance)
							{
								command.CommandText += (first ? "" : ",") + "[IHF_UseInHouseFinance]=@IHF_UseInHouseFinance";
								SqlHelper.AddWithValue(command, "@IHF_UseInHouseFinance", IHF_UseInHouseFinance);
								dataChanged = true; first = false;
							}
							if (IHF_Inv_Num != _iHF_Inv_Num)
							{
								command.CommandText += (first ? "" : ",") + "[IHF_Inv_Num]=@IHF_Inv_Num";
								SqlHelper.AddWithValue(command, "@IHF_Inv_Num", System.Data.SqlDbType.VarChar, IHF_INV_NUM_SIZE, EvalSqlString(false, true, IHF_Inv_Num));
								dataChanged = true; first = false;
							}
							if (IHF_NumOfPayments != _iHF_NumOfPayments)
							{
								command.CommandText += (first ? "" : ",") + "[IHF_NumOfPayments]=@IHF_NumOfPayments";
								SqlHelper.AddWithValue(command, "@IHF_NumOfPayments", IHF_NumOfPayments);
								dataChanged = true; first = false;
							}
							if (IHF_PaymentsRemaining != _iHF_PaymentsRemaining)
							{
								command.CommandText += (first ? "" : ",") + "[IHF_PaymentsRemaining]=@IHF_PaymentsRemaining";
								SqlHelper.AddWithValue(command, "@IHF_PaymentsRemaining", IHF_PaymentsRemaining);
								dataChanged = true; first = false;
							}
							if (IHF_Amount != _iHF_Amount)
							{
								command.CommandText += (first ? "" : ",") + "[IHF_Amount]=@IHF_Amount";
								SqlHelper.AddWithValue(command, "@IHF_Amount", IHF_Amount);
								dataChanged = true; first = false;
							}
							if (LockTax != _lockTax)
							{
								command.CommandText += (first ? "" : ",") + "[LockTax]=@LockTax";
								SqlHelper.AddWithValue(command, "@LockTax", LockTax);
								dataChanged = true; first = false;
							}
							// The WHERE clause is added even when no column changed. The text "SET
							// WHERE ..." is then malformed, but it is never executed, because
							// dataChanged stays false.
							command.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
							// Optimistic concurrency: the row must still carry the
							// LastChangedDateTime held by this object. A null value needs IS NULL,
							// because "= NULL" matches nothing in SQL. For example, if this object
							// loaded T1 and another writer has since moved the column to T2, the
							// WHERE clause matches no row.
							if (!LastChangedDateTime.HasValue)
							{
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// The concurrency value comes from the property, not from the
								// field, so a Merge or clone that changed LastChangedDateTime also
								// changes which row version this UPDATE accepts.
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With nothing changed, no SQL runs, no "Save" result is added and
							// Refresh is skipped, but PostSave still runs, so an unchanged save
							// still returns a successful response list.
							if (dataChanged)
							{
								// The helper receives the command and the value 1. The SqlResponse
								// it returns is stored under the "Save" key, and its IsError
								// decides whether the object reloads.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								ret.AddResult("Save", result);
								if (!result.IsError)
								{
									// Reloading through Init resets every field to the stored
									// values. The next Save then sees no pending changes and uses
									// the row's current LastChangedDateTime in its concurrency
									// check.
									Refresh();
								}
							}
							// Called both when an UPDATE ran, whether it failed or not, and when
							// nothing needed writing. It is not reached when validation or PreSave
							// put an error into ret.
							PostSave(ret, skipValidation);
						}
					}
					else
					{
						// The insert path mirrors the update path: PreSave, optional validation,
						// then a write only when ret holds no error.
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(ret, skipValidation);
						if (!skipValidation)
						{
							validation = GetDataValidator();
							// Validation is called with ModelOperation.Insert here, so the
							// validator can apply rules different from those for updates and
							// deletes.
							ret.Validation = validation.Validate(ModelOperation.Insert);
						}
						if (!ret.IsError)
						{
							// Lists 88 columns: every column of BASE_QUERY except SeqNum and the
							// four audit columns. The column list, the VALUES list and the
							// AddWithValue calls below must stay in step; each @name in VALUES
							// needs exactly one matching parameter, or the statement fails.
							command.CommandText = "INSERT INTO [dbo].[" + TABLE + "] ("
										+ "[Inv_Num],[Inv_Type],[Inv_Date],[Del_Date],[Billing_Date],[Exp_Date],[Date_Paid],[DateEntered],[Cust_Name],[Cust_Addr1],[Cust_Addr2],[Cust_City],[Cust_State],[Cust_Zip],[Cust_County],[CustPONum],[Telephone1],[Job_Name],[JobAddr1],[JobAddr2],[Job_City],[Job_State],[Job_Zip],[Job_County],[Telephone2],[JobNumber],[Job_Type],[Mat_Only],[Labor],[MiscCharge],[CC_Tax],[MiscTax],[Inv_Total],[Grand_Inv_Total],[Disc_Rate],[Disc_Amt],[Tot_FC_Charge],[FC_Current],[Tot_Pay],[Balance],[Control_Num],[Orig_Inv_Type],[PrevHead],[NextHead],[Incl_CM],[Incl_Add_On],[Terms],[Tax_Status],[PartialBill],[OrigPBDate],[PBDate],[PBSeqNum],[PerRetainage],[RetainageTerms],[RetainageBilled],[InvPrtDate],[CustSeqNum],[Salesman1],[Salesman2],[Hold],[MeasureDate],[RecDescSeq],[Store],[CC_RefNo],[CC_ExpDate],[CC_CVV],[SalesRepLocked],[Phase],[Tract],[Block],[Lot],[Email],[AdSource],[TaxStatusLocked],[OrderType],[ServiceType],[ContractType],[ShipToLocked],[CommSplitPerc],[CC_BillAddr1],[CC_Zip],[TokenSeqNum],[IHF_UseInHouseFinance],[IHF_Inv_Num],[IHF_NumOfPayments],[IHF_PaymentsRemaining],[IHF_Amount],[LockTax]"
							+ ") VALUES ("
										+ "@Inv_Num,@Inv_Type,@Inv_Date,@Del_Date,@Billing_Date,@Exp_Date,@Date_Paid,@DateEntered,@Cust_Name,@Cust_Addr1,@Cust_Addr2,@Cust_City,@Cust_State,@Cust_Zip,@Cust_County,@CustPONum,@Telephone1,@Job_Name,@JobAddr1,@JobAddr2,@Job_City,@Job_State,@Job_Zip,@Job_County,@Telephone2,@JobNumber,@Job_Type,@Mat_Only,@Labor,@MiscCharge,@CC_Tax,@MiscTax,@Inv_Total,@Grand_Inv_Total,@Disc_Rate,@Disc_Amt,@Tot_FC_Charge,@FC_Current,@Tot_Pay,@Balance,@Control_Num,@Orig_Inv_Type,@PrevHead,@NextHead,@Incl_CM,@Incl_Add_On,@Terms,@Tax_Status,@PartialBill,@OrigPBDate,@PBDate,@PBSeqNum,@PerRetainage,@RetainageTerms,@RetainageBilled,@InvPrtDate,@CustSeqNum,@Salesman1,@Salesman2,@Hold,@MeasureDate,@RecDescSeq,@Store,@CC_RefNo,@CC_ExpDate,@CC_CVV,@SalesRepLocked,@Phase,@Tract,@Block,@Lot,@Email,@AdSource,@TaxStatusLocked,@OrderType,@ServiceType,@ContractType,@ShipToLocked,@CommSplitPerc,@CC_BillAddr1,@CC_Zip,@TokenSeqNum,@IHF_UseInHouseFinance,@IHF_Inv_Num,@IHF_NumOfPayments,@IHF_PaymentsRemaining,@IHF_Amount,@LockTax)";
							// Every column is bound from its current property, whatever the
							// underscore fields hold, so an insert writes exactly what the caller
							// sees in the properties.
							SqlHelper.AddWithValue(command, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(command, "@Inv_Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Inv_Type));
							SqlHelper.AddWithValue(command, "@Inv_Date", Inv_Date);
							SqlHelper.AddWithValue(command, "@Del_Date", Del_Date);
							SqlHelper.AddWithValue(command, "@Billing_Date", Billing_Date);
							SqlHelper.AddWithValue(command, "@Exp_Date", Exp_Date);
							SqlHelper.AddWithValue(command, "@Date_Paid", Date_Paid);
							SqlHelper.AddWithValue(command, "@DateEntered", DateEntered);
							SqlHelper.AddWithValue(command, "@Cust_Name", System.Data.SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
							SqlHelper.AddWithValue(command, "@Cust_Addr1", System.Data.SqlDbType.VarChar, CUST_ADDR1_SIZE, EvalSqlString(false, true, Cust_Addr1));
							SqlHelper.AddWithValue(command, "@Cust_Addr2", System.Data.SqlDbType.VarChar, CUST_ADDR2_SIZE, EvalSqlString(false, true, Cust_Addr2));
							SqlHelper.AddWithValue(command, "@Cust_City", System.Data.SqlDbType.VarChar, CUST_CITY_SIZE, EvalSqlString(false, true, Cust_City));
							SqlHelper.AddWithValue(command, "@Cust_State", System.Data.SqlDbType.VarChar, CUST_STATE_SIZE, EvalSqlString(false, true, Cust_State));
							SqlHelper.AddWithValue(command, "@Cust_Zip", System.Data.SqlDbType.VarChar, CUST_ZIP_SIZE, EvalSqlString(false, true, Cust_Zip));
							SqlHelper.AddWithValue(command, "@Cust_County", System.Data.SqlDbType.VarChar, CUST_COUNTY_SIZE, EvalSqlString(false, true, Cust_County));
							SqlHelper.AddWithValue(command, "@CustPONum", System.Data.SqlDbType.VarChar, CUSTPONUM_SIZE, EvalSqlString(false, true, CustPONum));
							SqlHelper.AddWithValue(command, "@Telephone1", System.Data.SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));
							SqlHelper.AddWithValue(command, "@Job_Name", System.Data.SqlDbType.VarChar, JOB_NAME_SIZE, EvalSqlString(false, true, Job_Name));
							SqlHelper.AddWithValue(command, "@JobAddr1", System.Data.SqlDbType.VarChar, JOBADDR1_SIZE, EvalSqlString(false, true, JobAddr1));
							SqlHelper.AddWithValue(command, "@JobAddr2", System.Data.SqlDbType.VarChar, JOBADDR2_SIZE, EvalSqlString(false, true, JobAddr2));
							SqlHelper.AddWithValue(command, "@Job_City", System.Data.SqlDbType.VarChar, JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));
							SqlHelper.AddWithValue(command, "@Job_State", System.Data.SqlDbType.VarChar, JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));
							SqlHelper.AddWithValue(command, "@Job_Zip", System.Data.SqlDbType.VarChar, JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));
							SqlHelper.AddWithValue(command, "@Job_County", System.Data.SqlDbType.VarChar, JOB_COUNTY_SIZE, EvalSqlString(false, true, Job_County));
							SqlHelper.AddWithValue(command, "@Telephone2", System.Data.SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));
							SqlHelper.AddWithValue(command, "@JobNumber", System.Data.SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
							SqlHelper.AddWithValue(command, "@Job_Type", Job_Type);
							SqlHelper.AddWithValue(command, "@Mat_Only", Mat_Only);
							SqlHelper.AddWithValue(command, "@Labor", Labor);
							SqlHelper.AddWithValue(command, "@MiscCharge", MiscCharge);
							SqlHelper.AddWithValue(command, "@CC_Tax", CC_Tax);
							SqlHelper.AddWithValue(command, "@MiscTax", MiscTax);
							SqlHelper.AddWithValue(command, "@Inv_Total", Inv_Total);
							SqlHelper.AddWithValue(command, "@Grand_Inv_Total", Grand_Inv_Total);
							SqlHelper.AddWithValue(command, "@Disc_Rate", Disc_Rate);
							SqlHelper.AddWithValue(command, "@Disc_Amt", Disc_Amt);
							SqlHelper.AddWithValue(command, "@Tot_FC_Charge", Tot_FC_Charge);
							SqlHelper.AddWithValue(command, "@FC_Current", FC_Current);
							SqlHelper.AddWithValue(command, "@Tot_Pay", Tot_Pay);
							SqlHelper.AddWithValue(command, "@Balance", Balance);
							SqlHelper.AddWithValue(command, "@Control_Num", System.Data.SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
							SqlHelper.AddWithValue(command, "@Orig_Inv_Type", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Orig_Inv_Type));
							SqlHelper.AddWithValue(command, "@PrevHead", PrevHead);
							SqlHelper.AddWithValue(command, "@NextHead", NextHead);
							SqlHelper.AddWithValue(command, "@Incl_CM", Incl_CM);
							SqlHelper.AddWithValue(command, "@Incl_Add_On", Incl_Add_On);
							SqlHelper.AddWithValue(command, "@Terms", System.Data.SqlDbType.VarChar, TERMS_SIZE, EvalSqlString(false, true, Terms));
							SqlHelper.AddWithValue(command, "@Tax_Status", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Tax_Status));
							SqlHelper.AddWithValue(command, "@PartialBill", PartialBill);
							SqlHelper.AddWithValue(command, "@OrigPBDate", OrigPBDate);
							SqlHelper.AddWithValue(command, "@PBDate", PBDate);
							SqlHelper.AddWithValue(command, "@PBSeqNum", PBSeqNum);
							SqlHelper.AddWithValue(command, "@PerRetainage", PerRetainage);
							SqlHelper.AddWithValue(command, "@RetainageTerms", RetainageTerms);
							SqlHelper.AddWithValue(command, "@RetainageBilled", RetainageBilled);
							SqlHelper.AddWithValue(command, "@InvPrtDate", InvPrtDate);
							SqlHelper.AddWithValue(command, "@CustSeqNum", CustSeqNum);
							SqlHelper.AddWithValue(command, "@Salesman1", System.Data.SqlDbType.VarChar, SALESMAN1_SIZE, EvalSqlString(false, true, Salesman1));
							SqlHelper.AddWithValue(command, "@Salesman2", System.Data.SqlDbType.VarChar, SALESMAN2_SIZE, EvalSqlString(false, true, Salesman2));
							SqlHelper.AddWithValue(command, "@Hold", Hold);
							SqlHelper.AddWithValue(command, "@MeasureDate", MeasureDate);
							SqlHelper.AddWithValue(command, "@RecDescSeq", RecDescSeq);
							SqlHelper.AddWithValue(command, "@Store", Store);
							SqlHelper.AddWithValue(command, "@CC_RefNo", System.Data.SqlDbType.VarChar, CC_REFNO_SIZE, EvalSqlString(false, true, CC_RefNo));
							SqlHelper.AddWithValue(command, "@CC_ExpDate", CC_ExpDate);
							SqlHelper.AddWithValue(command, "@CC_CVV", System.Data.SqlDbType.VarChar, CC_CVV_SIZE, EvalSqlString(false, true, CC_CVV));
							SqlHelper.AddWithValue(command, "@SalesRepLocked", SalesRepLocked);
							SqlHelper.AddWithValue(command, "@Phase", System.Data.SqlDbType.VarChar, PHASE_SIZE, EvalSqlString(false, true, Phase));
							SqlHelper.AddWithValue(command, "@Tract", System.Data.SqlDbType.VarChar, TRACT_SIZE, EvalSqlString(false, true, Tract));
							SqlHelper.AddWithValue(command, "@Block", System.Data.SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(false, true, Block));
							SqlHelper.AddWithValue(command, "@Lot", System.Data.SqlDbType.VarChar, LOT_SIZE, EvalSqlString(false, true, Lot));
							SqlHelper.AddWithValue(command, "@Email", System.Data.SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, true, Email));
							SqlHelper.AddWithValue(command, "@AdSource", AdSource);
							SqlHelper.AddWithValue(command, "@TaxStatusLocked", TaxStatusLocked);
							SqlHelper.AddWithValue(command, "@OrderType", OrderType);
							SqlHelper.AddWithValue(command, "@ServiceType", ServiceType);
							SqlHelper.AddWithValue(command, "@ContractType", ContractType);
							SqlHelper.AddWithValue(command, "@ShipToLocked", ShipToLocked);
							SqlHelper.AddWithValue(command, "@CommSplitPerc", CommSplitPerc);
							SqlHelper.AddWithValue(command, "@CC_BillAddr1", System.Data.SqlDbType.VarChar, CC_BILLADDR1_SIZE, EvalSqlString(false, true, CC_BillAddr1));
							SqlHelper.AddWithValue(command, "@CC_Zip", System.Data.SqlDbType.VarChar, CC_ZIP_SIZE, EvalSqlString(false, true, CC_Zip));
							SqlHelper.AddWithValue(command, "@TokenSeqNum", TokenSeqNum);
							SqlHelper.AddWithValue(command, "@IHF_UseInHouseFinance", IHF_UseInHouseFinance);
							SqlHelper.AddWithValue(command, "@IHF_Inv_Num", System.Data.SqlDbType.VarChar, IHF_INV_NUM_SIZE, EvalSqlString(false, true, IHF_Inv_Num));
							SqlHelper.AddWithValue(command, "@IHF_NumOfPayments", IHF_NumOfPayments);
							SqlHelper.AddWithValue(command, "@IHF_PaymentsRemaining", IHF_PaymentsRemaining);
							SqlHelper.AddWithValue(command, "@IHF_Amount", IHF_Amount);
							SqlHelper.AddWithValue(command, "@LockTax", LockTax);
							// This helper returns a SqlResponse whose Identity carries the key
							// generated for the new row. That key is used only when IsError is
							// false.
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							ret.AddResult("Save", result);
							if (!result.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh selects by
								// SeqNum; in the other order it would query key 0. From here on
								// ExistsInDatabase is true, so a second Save on this object takes
								// the update path.
								SeqNum = result.Identity;
								Refresh();
							}
							// Runs after the insert attempt, whether it succeeded or not, but not
							// when validation or PreSave produced errors.
							PostSave(ret, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Catches everything raised in either path, logs it, and turns it into a result so
				// the caller always gets a response list back instead of an exception.
				LOG.Error(ex);
				if (ret == null)
				{
					// A response is built only when none exists yet. Its operation comes from
					// ExistsInDatabase at the moment of the exception, not from the branch that
					// was running.
					ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				// The exception is recorded under the same "Save" key that a successful
				// SqlResponse would use.
				ret.AddResult("Save", ex);
			}
			return ret;
		}

		public override bool Refresh()
		{
			bool ret = false;
			try
			{
				// Refresh opens its own command, separate from any command Save is using when it
				// calls Refresh.
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					// Same select and column order as Get, so Init's ordinals line up with the row
					// read here.
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

					using (SqlDataReader rs = command.ExecuteReader())
					{
						// When the row exists, Init overwrites every property and every field, so
						// unsaved edits are lost and the baseline becomes the stored row. When no
						// row matches, for example when SeqNum is 0 or the row was deleted, the
						// object is left untouched and false is returned.
						if (rs.Read())
						{
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception also yields false. If it is thrown partway through Init, the
				// columns read before it already hold the new values, and the later ones still
				// hold the old values.
				LOG.Error(ex);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query throws. Callers cannot
		/// tell the two apart from the result; only the log shows the exception.
		/// </summary>
		public static Recur_AR_Head Get(
								int SeqNum)
		{
			Recur_AR_Head ret = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs the defaults and AddOnInit(true), then
							// Init, then AddOnInit(false), so the returned object's fields equal
							// its properties.
							ret = new Recur_AR_Head(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Loads every row whose key appears in the list with a single query. Keys with no row are
		/// simply absent from the result, and the result order is the order the server returns, not
		/// the order of the list.
		/// </summary>
		public static List<Recur_AR_Head> Get(List<int> SeqNum)
		{
			List<Recur_AR_Head> ret = new List<Recur_AR_Head>();
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE ";
					// SqlHelper.AddSqlInClause appends the condition on [SeqNum] after "WHERE "
					// and adds parameters named from the "@Param" prefix, one query for the whole
					// list.
					SqlHelper.AddSqlInClause<int>(command, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row becomes an object through the reader constructor, with
							// fields equal to properties, so none of them has pending changes.
							ret.Add(new Recur_AR_Head(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On failure the partly filled list is replaced by an empty one. Objects already
				// read are discarded, and a query error looks the same as a list of keys with no
				// rows.
				ret = new List<Recur_AR_Head>();
			}
			return ret;
		}

		/// <summary>
		/// Puts every property back to its baseline value, SeqNum and the audit values included,
		/// without touching the database. This discards edits and Merge results made since the last
		/// load, clone or Delete. After a successful Delete it restores the cleared key and audit
		/// values, not the deleted row's key.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum; 
			Inv_Num = _inv_Num; 
			Inv_Type = _inv_Type; 
			Inv_Date = _inv_Date; 
			Del_Date = _del_Date; 
			Billing_Date = _billing_Date; 
			Exp_Date = _exp_Date; 
			Date_Paid = _date_Paid; 
			DateEntered = _dateEntered; 
			Cust_Name = _cust_Name; 
			Cust_Addr1 = _cust_Addr1; 
			Cust_Addr2 = _cust_Addr2; 
			Cust_City = _cust_City; 
			Cust_State = _cust_State; 
			Cust_Zip = _cust_Zip; 
			Cust_County = _cust_County; 
			CustPONum = _custPONum; 
			Telephone1 = _telephone1; 
			Job_Name = _job_Name; 
			JobAddr1 = _jobAddr1; 
			JobAddr2 = _jobAddr2; 
			Job_City = _job_City; 
			Job_State = _job_State; 
			Job_Zip = _job_Zip; 
			Job_County = _job_County; 
			Telephone2 = _telephone2; 
			JobNumber = _jobNumber; 
			Job_Type = _job_Type; 
			Mat_Only = _mat_Only; 
			Labor = _labor; 
			MiscCharge = _miscCharge; 
			CC_Tax = _cC_Tax; 
			MiscTax = _miscTax; 
			Inv_Total = _inv_Total; 
			Grand_Inv_Total = _grand_Inv_Total; 
			Disc_Rate = _disc_Rate; 
			Disc_Amt = _disc_Amt; 
			Tot_FC_Charge = _tot_FC_Charge; 
			FC_Current = _fC_Current; 
			Tot_Pay = _tot_Pay; 
			Balance = _balance; 
			Control_Num = _control_Num; 
			Orig_Inv_Type = _orig_Inv_Type; 
			PrevHead = _prevHead; 
			NextHead = _nextHead; 
			Incl_CM = _incl_CM; 
			Incl_Add_On = _incl_Add_On; 
			Terms = _terms; 
			Tax_Status = _tax_Status; 
			PartialBill = _partialBill; 
			OrigPBDate = _origPBDate; 
			PBDate = _pBDate; 
			PBSeqNum = _pBSeqNum; 
			PerRetainage = _perRetainage; 
			RetainageTerms = _retainageTerms; 
			RetainageBilled = _retainageBilled; 
			InvPrtDate = _invPrtDate; 
			CustSeqNum = _custSeqNum; 
			Salesman1 = _salesman1; 
			Salesman2 = _salesman2; 
			Hold = _hold; 
			MeasureDate = _measureDate; 
			RecDescSeq = _recDescSeq; 
			Store = _store; 
			CC_RefNo = _cC_RefNo; 
			CC_ExpDate = _cC_ExpDate; 
			CC_CVV = _cC_CVV; 
			SalesRepLocked = _salesRepLocked; 
			Phase = _phase; 
			Tract = _tract; 
			Block = _block; 
			Lot = _lot; 
			Email = _email; 
			AdSource = _adSource; 
			TaxStatusLocked = _taxStatusLocked; 
			OrderType = _orderType; 
			ServiceType = _serviceType; 
			ContractType = _contractType; 
			ShipToLocked = _shipToLocked; 
			CommSplitPerc = _commSplitPerc; 
			CC_BillAddr1 = _cC_BillAddr1; 
			CC_Zip = _cC_Zip; 
			InsertedBy = _insertedBy; 
			InsertedDateTime = _insertedDateTime; 
			LastChangedBy = _lastChangedBy; 
			LastChangedDateTime = _lastChangedDateTime; 
			TokenSeqNum = _tokenSeqNum; 
			IHF_UseInHouseFinance = _iHF_UseInHouseFinance; 
			IHF_Inv_Num = _iHF_Inv_Num; 
			IHF_NumOfPayments = _iHF_NumOfPayments; 
			IHF_PaymentsRemaining = _iHF_PaymentsRemaining; 
			IHF_Amount = _iHF_Amount; 
			LockTax = _lockTax; 
		}


		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response is created before anything can throw, so the catch block always has a
			// list to add the exception to.
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validation = null;

			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					// With skipValidation false, ModelOperation.Delete validation errors in
					// ret.IsError prevent the DELETE and PostDelete.
					if (!skipValidation)
					{
						validation = GetDataValidator();
						ret.Validation = validation.Validate(ModelOperation.Delete);
					}
					if (!ret.IsError)
					{
						// The row is chosen by SeqNum alone, with no LastChangedDateTime
						// condition, unlike Save's UPDATE.
						command.CommandText = "DELETE FROM [dbo].[" + TABLE + "] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
						// The helper's SqlResponse is stored under the "Delete" key, and its
						// IsError decides whether this object forgets its key.
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						ret.AddResult("Delete", result);

						// PostDelete runs after every executed DELETE, before this method checks
						// the result, so it sees SeqNum still set whether the delete succeeded or
						// failed.
						PostDelete(ret);

						if (!result.IsError)
						{
							// On success the key and the audit values are cleared in both
							// properties and fields, so ExistsInDatabase becomes false. The other
							// columns keep their values and baselines, and a later Save inserts
							// them as a new row with a new SeqNum.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null; LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and recorded under "Delete" in the same response, and the
				// key is not cleared in that case.
				LOG.Error(ex);
				ret.AddResult("Delete", ex);
			}
			return ret;
		}

		public override string ToString()
		{
			// The same fixed text for every instance; no column values appear in it.
			return "Recur_AR_Head";
		}

		public override bool Equals(object obj)
		{
			// Equality depends on SeqNum alone. Two unsaved objects, both with SeqNum 0, are equal
			// even when every other column differs. An object from Get and a clone made with
			// clearPrimaryKey false are also equal.
			return (obj != null && obj is Recur_AR_Head && ((Recur_AR_Head)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			// The hash follows SeqNum, so it changes when Save assigns the identity or Delete
			// resets it to 0. An instance held as a dictionary key or in a set should be removed
			// before those calls and added again afterwards.
			return SeqNum.GetHashCode();
		}
	}
}
