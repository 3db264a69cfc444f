/*
 * Maps rows of the dbo.Header table to Header objects and writes them back. BASE_QUERY selects
 * every column in a fixed order, and Init copies each column by ordinal into both a public
 * property and a private cached field; the static query methods build instances from those rows.
 * Save compares each property with its cached field, so an update names only edited columns and is
 * guarded by SeqNum and LastChangedDateTime, while a SeqNum of 0 sends every column to an INSERT.
 * After a successful write, Refresh reloads the row and resets the cache, and ResetFromCached
 * discards unsaved edits.
 */
using System;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Locking;
using NLog;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Validation;
using System.Collections.Generic;
using Zenlavo.Model.Common.Attachments;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Description of Header
	/// </summary>
	public class Header : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
	{
		#region Static Reference to Logger
		/// <summary>
		/// Shared by all instances. The catch blocks log the exception here and then return a
		/// fallback instead of rethrowing: false, null, an empty collection or an error entry in
		/// the response. A failure is therefore visible only in the log or in what the method
		/// returns.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Header).FullName);
		#endregion
		
		#region Table Name and Column Name Definitions
		/// <summary>
		/// Table name returned by DefaultFriendlyName and FriendlyNameOverride and spliced into
		/// RecordExist's count query. The other SQL strings spell out [dbo].[Header] themselves, so
		/// changing this value alone does not point them at another table.
		/// </summary>
		public static readonly String TABLE = "Header";
		
		/// <summary>
		/// Column-name constants that match the bracketed names in BASE_QUERY, the UPDATE builder
		/// and the INSERT. None of the SQL text in this class is built from them, so renaming a
		/// database column means editing these constants and the literal SQL separately.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_Inv_Num = "Inv_Num";
		public static readonly String CN_Inv_Type = "Inv_Type";
		public static readonly String CN_Inv_Date = "Inv_Date";
		public static readonly String CN_Del_Date = "Del_Date";
		public static readonly String CN_Prom_Date = "Prom_Date";
		public static readonly String CN_Due_Date = "Due_Date";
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
		public static readonly String CN_TimesInvPrinted = "TimesInvPrinted";
		public static readonly String CN_Salesman1 = "Salesman1";
		public static readonly String CN_Salesman2 = "Salesman2";
		public static readonly String CN_Hold = "Hold";
		public static readonly String CN_MeasureDate = "MeasureDate";
		public static readonly String CN_LongPONum = "LongPONum";
		public static readonly String CN_TimeID = "TimeID";
		public static readonly String CN_Occupied = "Occupied";
		public static readonly String CN_SignatureLast = "SignatureLast";
		public static readonly String CN_Store = "Store";
		public static readonly String CN_Map = "Map";
		public static readonly String CN_Zone = "Zone";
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
		public static readonly String CN_ERRM = "ERRM";
		public static readonly String CN_Closed = "Closed";
		public static readonly String CN_AgeFrom = "AgeFrom";
		public static readonly String CN_Completed = "Completed";
		public static readonly String CN_DispMatOnly = "DispMatOnly";
		public static readonly String CN_DispLabor = "DispLabor";
		public static readonly String CN_DispMiscCharge = "DispMiscCharge";
		public static readonly String CN_BidProHeaderSeqNum = "BidProHeaderSeqNum";
		public static readonly String CN_OverHeadMarginPercent = "OverHeadMarginPercent";
		public static readonly String CN_OverHeadMarginBase = "OverHeadMarginBase";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly String CN_TaxCode = "TaxCode";
		public static readonly String CN_CommSplitPerc = "CommSplitPerc";
		public static readonly String CN_ShipToLocked = "ShipToLocked";
		public static readonly String CN_Origin = "Origin";
		public static readonly String CN_SubQuote = "SubQuote";
		public static readonly String CN_Voided = "Voided";
		public static readonly String CN_Model = "Model";
		public static readonly String CN_OrigQuoteNum = "OrigQuoteNum";
		public static readonly String CN_CA_RecycleFee = "CA_RecycleFee";
		public static readonly String CN_SqYdCarpet = "SqYdCarpet";
		public static readonly String CN_ApplyCARecycleFee = "ApplyCARecycleFee";
		public static readonly String CN_Unit = "Unit";
		public static readonly String CN_Exported = "Exported";
		public static readonly String CN_LMSID = "LMSID";
		public static readonly String CN_LockTax = "LockTax";
		public static readonly String CN_PriceLevel = "PriceLevel";
		public static readonly String CN_Contact = "Contact";
		public static readonly String CN_TaxInclusive = "TaxInclusive";
		public static readonly String CN_InstallStore = "InstallStore";
		public static readonly String CN_InstallStoreLocked = "InstallStoreLocked";
		public static readonly String CN_APILock = "APILock";
		public static readonly String CN_CustSeqNum = "CustSeqNum";
		public static readonly String CN_HoldTypeSeqNum = "HoldTypeSeqNum";
		public static readonly String CN_TaxCertSeqNum = "TaxCertSeqNum";

		public static readonly int INV_NUM_SIZE = 8;
		public static readonly int INV_DATE_SIZE = 8;
		public static readonly int DEL_DATE_SIZE = 8;
		public static readonly int PROM_DATE_SIZE = 8;
		public static readonly int DUE_DATE_SIZE = 8;
		public static readonly int DATE_PAID_SIZE = 8;
		public static readonly int DATEENTERED_SIZE = 8;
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
		/// <summary>
		/// The two partial-billing date sizes are 9 while the other date sizes are 8. Date columns
		/// are bound in Save through the Date overload of AddWithValue, which takes no size
		/// argument.
		/// </summary>
		public static readonly int ORIGPBDATE_SIZE = 9;
		public static readonly int PBDATE_SIZE = 9;
		public static readonly int INVPRTDATE_SIZE = 8;
		public static readonly int SALESMAN1_SIZE = 25;
		public static readonly int SALESMAN2_SIZE = 25;
		public static readonly int MEASUREDATE_SIZE = 8;
		public static readonly int LONGPONUM_SIZE = 30;
		public static readonly int SIGNATURELAST_SIZE = 25;
		public static readonly int MAP_SIZE = 21;
		public static readonly int ZONE_SIZE = 11;
		public static readonly int PHASE_SIZE = 25;
		public static readonly int TRACT_SIZE = 25;
		public static readonly int BLOCK_SIZE = 25;
		public static readonly int LOT_SIZE = 25;
		public static readonly int EMAIL_SIZE = 100;
		public static readonly int CLOSED_SIZE = 8;
		public static readonly int AGEFROM_SIZE = 8;
		public static readonly int COMPLETED_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		public static readonly int MODEL_SIZE = 30;
		public static readonly int ORIGQUOTENUM_SIZE = 8;
		public static readonly int UNIT_SIZE = 30;
		public static readonly int LMSID_SIZE = 18;
		public static readonly int CONTACT_SIZE = 30;
		/// <summary>
		/// APILock is bound as VarChar of this length in both the UPDATE and the INSERT.
		/// </summary>
		public static readonly int APILOCK_SIZE = 161;

		#endregion
		
		#region Base Query Constant
		/// <summary>
		/// The column order here fixes the ordinals Init reads: SeqNum is 0, Inv_Num is 1, and so
		/// on up to TaxCertSeqNum at 117. Adding, removing or moving a column therefore means
		/// renumbering Init. The trailing space lets callers append a WHERE clause directly.
		/// WITH(NOLOCK) is the SQL Server read-uncommitted hint, so these reads take no shared
		/// locks and can see rows that other transactions have not yet committed.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [Header].[SeqNum],[Header].[Inv_Num],[Header].[Inv_Type],[Header].[Inv_Date],[Header].[Del_Date],[Header].[Prom_Date],[Header].[Due_Date],[Header].[Date_Paid],[Header].[DateEntered],[Header].[Cust_Name],[Header].[Cust_Addr1],[Header].[Cust_Addr2],[Header].[Cust_City],[Header].[Cust_State],[Header].[Cust_Zip],[Header].[Cust_County],[Header].[CustPONum],[Header].[Telephone1],[Header].[Job_Name],[Header].[JobAddr1],[Header].[JobAddr2],[Header].[Job_City],[Header].[Job_State],[Header].[Job_Zip],[Header].[Job_County],[Header].[Telephone2],[Header].[JobNumber],[Header].[Job_Type],[Header].[Mat_Only],[Header].[Labor],[Header].[MiscCharge],[Header].[CC_Tax],[Header].[MiscTax],[Header].[Inv_Total],[Header].[Grand_Inv_Total],[Header].[Disc_Rate],[Header].[Disc_Amt],[Header].[Tot_FC_Charge],[Header].[FC_Current],[Header].[Tot_Pay],[Header].[Balance],[Header].[Control_Num],[Header].[Orig_Inv_Type],[Header].[PrevHead],[Header].[NextHead],[Header].[Incl_CM],[Header].[Incl_Add_On],[Header].[Terms],[Header].[Tax_Status],[Header].[PartialBill],[Header].[OrigPBDate],[Header].[PBDate],[Header].[PBSeqNum],[Header].[PerRetainage],[Header].[RetainageTerms],[Header].[RetainageBilled],[Header].[InvPrtDate],[Header].[TimesInvPrinted],[Header].[Salesman1],[Header].[Salesman2],[Header].[Hold],[Header].[MeasureDate],[Header].[LongPONum],[Header].[TimeID],[Header].[Occupied],[Header].[SignatureLast],[Header].[Store],[Header].[Map],[Header].[Zone],[Header].[SalesRepLocked],[Header].[Phase],[Header].[Tract],[Header].[Block],[Header].[Lot],[Header].[Email],[Header].[AdSource],[Header].[TaxStatusLocked],[Header].[OrderType],[Header].[ServiceType],[Header].[ContractType],[Header].[ERRM],[Header].[Closed],[Header].[AgeFrom],[Header].[Completed],[Header].[DispMatOnly],[Header].[DispLabor],[Header].[DispMiscCharge],[Header].[BidProHeaderSeqNum],[Header].[OverHeadMarginPercent],[Header].[OverHeadMarginBase],[Header].[InsertedBy],[Header].[InsertedDateTime],[Header].[LastChangedBy],[Header].[LastChangedDateTime],[Header].[TaxCode],[Header].[CommSplitPerc],[Header].[ShipToLocked],[Header].[Origin],[Header].[SubQuote],[Header].[Voided],[Header].[Model],[Header].[OrigQuoteNum],[Header].[CA_RecycleFee],[Header].[SqYdCarpet],[Header].[ApplyCARecycleFee],[Header].[Unit],[Header].[Exported],[Header].[LMSID],[Header].[LockTax],[Header].[PriceLevel],[Header].[Contact],[Header].[TaxInclusive],[Header].[InstallStore],[Header].[InstallStoreLocked],[Header].[APILock],[Header].[CustSeqNum],[Header].[HoldTypeSeqNum],[Header].[TaxCertSeqNum] FROM [dbo].[Header] WITH(NOLOCK) ";
		#endregion

		#region Cached Data Members
		/// <summary>
		/// Cached copies of the values last loaded from or saved to the database. Every constructor
		/// and Init assign them together with the matching property. Save compares each property
		/// against its cached value to decide which columns go into an UPDATE, CustomerChanged
		/// reads three of them, and ResetFromCached copies them all back. Assigning only the
		/// property marks a column as changed; assigning both hides the change from Save.
		/// </summary>
		private int _seqNum;
		private String _inv_Num;
		private String _inv_Type;
		private Date _inv_Date;
		private Date _del_Date;
		private Date _prom_Date;
		private Date _due_Date;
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
		private int _incl_CM;
		private int _incl_Add_On;
		private String _terms;
		private String _tax_Status;
		private int _partialBill;
		private Date _origPBDate;
		private Date _pBDate;
		private int _pBSeqNum;
		private double _perRetainage;
		private int _retainageTerms;
		private int _retainageBilled;
		private Date _invPrtDate;
		private int _timesInvPrinted;
		private String _salesman1;
		private String _salesman2;
		private int _hold;
		private Date _measureDate;
		private String _longPONum;
		private byte _timeID;
		private byte _occupied;
		private String _signatureLast;
		private int _store;
		private String _map;
		private String _zone;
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
		private bool _eRRM;
		private Date _closed;
		private Date _ageFrom;
		private String _completed;
		private double _dispMatOnly;
		private double _dispLabor;
		private double _dispMiscCharge;
		private int _bidProHeaderSeqNum;
		private double _overHeadMarginPercent;
		private String _overHeadMarginBase;
		private String _insertedBy;
		private DateTime? _insertedDateTime;
		private String _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private String _taxCode;
		private double _commSplitPerc;
		private bool _shipToLocked;
		private int _origin;
		private bool _subQuote;
		private bool _voided;
		private String _model;
		private String _origQuoteNum;
		private double _cA_RecycleFee;
		private double _sqYdCarpet;
		private bool _applyCARecycleFee;
		private String _unit;
		private bool _exported;
		private String _lMSID;
		private bool _lockTax;
		private byte _priceLevel;
		private String _contact;
		private bool _taxInclusive;
		private int _installStore;
		private bool _installStoreLocked;
		private String _aPILock;
		private int _custSeqNum;
		private int _holdTypeSeqNum;
		private int _taxCertSeqNum;
		#endregion Cached Data Members
		
		#region Public Properties
		/// <summary>
		/// Identity key of the row. The internal setter keeps outside code from pointing the object
		/// at another row. It is 0 until an insert succeeds, and Save stores the new identity here
		/// before calling Refresh.
		/// </summary>
		public int SeqNum { get; internal set; }
		public String Inv_Num { get; set; }
		public String Inv_Type { get; set; }
		public Date Inv_Date { get; set; }
		public Date Del_Date { get; set; }
		public Date Prom_Date { get; set; }
		public Date Due_Date { get; set; }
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
		public int Incl_CM { get; set; }
		public int Incl_Add_On { get; set; }
		public String Terms { get; set; }
		public String Tax_Status { get; set; }
		public int PartialBill { get; set; }
		public Date OrigPBDate { get; set; }
		public Date PBDate { get; set; }
		public int PBSeqNum { get; set; }
		public double PerRetainage { get; set; }
		public int RetainageTerms { get; set; }
		public int RetainageBilled { get; set; }
		public Date InvPrtDate { get; set; }
		public int TimesInvPrinted { get; set; }
		public String Salesman1 { get; set; }
		public String Salesman2 { get; set; }
		public int Hold { get; set; }
		public Date MeasureDate { get; set; }
		public String LongPONum { get; set; }
		public byte TimeID { get; set; }
		public byte Occupied { get; set; }
		public String SignatureLast { get; set; }
		public int Store { get; set; }
		public String Map { get; set; }
		public String Zone { get; set; }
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
		public bool ERRM { get; set; }
		public Date Closed { get; set; }
		public Date AgeFrom { get; set; }
		public String Completed { get; set; }
		public double DispMatOnly { get; set; }
		public double DispLabor { get; set; }
		public double DispMiscCharge { get; set; }
		public int BidProHeaderSeqNum { get; set; }
		public double OverHeadMarginPercent { get; set; }
		public String OverHeadMarginBase { get; set; }
		/// <summary>
		/// The audit columns are readable publicly but settable only inside the assembly. Save
		/// never binds them in the UPDATE or the INSERT, so on this object they change only through
		/// Init, the copy constructor, Merge, Delete or ResetFromCached. LastChangedDateTime also
		/// serves as the optimistic-locking token in Save's WHERE clause.
		/// </summary>
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		public String TaxCode { get; set; }
		public double CommSplitPerc { get; set; }
		public bool ShipToLocked { get; set; }
		public int Origin { get; set; }
		public bool SubQuote { get; set; }
		public bool Voided { get; set; }
		public String Model { get; set; }
		public String OrigQuoteNum { get; set; }
		public double CA_RecycleFee { get; set; }
		public double SqYdCarpet { get; set; }
		public bool ApplyCARecycleFee { get; set; }
		public String Unit { get; set; }
		public bool Exported { get; set; }
		public String LMSID { get; set; }
		public bool LockTax { get; set; }
		public byte PriceLevel { get; set; }
		public String Contact { get; set; }
		public bool TaxInclusive { get; set; }
		public int InstallStore { get; set; }
		public bool InstallStoreLocked { get; set; }
		public String APILock { get; set; }
		public int CustSeqNum { get; set; }
		public int HoldTypeSeqNum { get; set; }
		public int TaxCertSeqNum { get; set; }

		/// <summary>
		/// A nonzero key is taken to mean the row exists; the database is not queried. Save uses
		/// this to choose between UPDATE and INSERT. Clearing SeqNum to 0, as Delete does on
		/// success, makes the next Save insert a new row.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// Negation of ExistsInDatabase. Any nonzero SeqNum, including a negative one, counts as
		/// not an insert.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Uses the numeric key, so an unsaved header reports "0". FriendlyIdentityOverride uses
		/// Inv_Num instead.
		/// </summary>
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

		#endregion
		
		#region CTORs
		/// <summary>
		/// CTOR that initializes all data members to their default values
		/// </summary>
		public Header()
		{
			#region Init Data Members
			// Each property and its cached field receive the same default, so a new object starts
			// with no pending changes. SeqNum 0 sends its first Save down the insert path. Strings
			// default to empty rather than null, dates to null, and numbers and flags to zero or
			// false.
			SeqNum = _seqNum = 0;
			Inv_Num = _inv_Num = "";
			Inv_Type = _inv_Type = "";
			// Date properties start as null. Save binds a null Date through the same AddWithValue
			// overload it uses for a set date.
			Inv_Date = _inv_Date = null;
			Del_Date = _del_Date = null;
			Prom_Date = _prom_Date = null;
			Due_Date = _due_Date = null;
			Date_Paid = _date_Paid = null;
			DateEntered = _dateEntered = null;
			Cust_Name = _cust_Name = "";
			Cust_Addr1 = _cust_Addr1 = "";
			Cust_Addr2 = _cust_Addr2 = "";
			Cust_City = _cust_City = "";
			Cust_State = _cust_State = "";
			Cust_Zip = _cust_Zip = "";
			Cust_County = _cust_County = "";
			CustPONum = _custPONum = "";
			Telephone1 = _telephone1 = "";
			Job_Name = _job_Name = "";
			JobAddr1 = _jobAddr1 = "";
			JobAddr2 = _jobAddr2 = "";
			Job_City = _job_City = "";
			Job_State = _job_State = "";
			Job_Zip = _job_Zip = "";
			Job_County = _job_County = "";
			Telephone2 = _telephone2 = "";
			JobNumber = _jobNumber = "";
			Job_Type = _job_Type = 0;
			Mat_Only = _mat_Only = 0;
			Labor = _labor = 0;
			MiscCharge = _miscCharge = 0;
			CC_Tax = _cC_Tax = 0;
			MiscTax = _miscTax = 0;
			Inv_Total = _inv_Total = 0;
			Grand_Inv_Total = _grand_Inv_Total = 0;
			Disc_Rate = _disc_Rate = 0;
			Disc_Amt = _disc_Amt = 0;
			Tot_FC_Charge = _tot_FC_Charge = 0;
			FC_Current = _fC_Current = 0;
			Tot_Pay = _tot_Pay = 0;
			Balance = _balance = 0;
			Control_Num = _control_Num = "";
			Orig_Inv_Type = _orig_Inv_Type = "";
			PrevHead = _prevHead = 0;
			NextHead = _nextHead = 0;
			Incl_CM = _incl_CM = 0;
			Incl_Add_On = _incl_Add_On = 0;
			Terms = _terms = "";
			Tax_Status = _tax_Status = "";
			PartialBill = _partialBill = 0;
			OrigPBDate = _origPBDate = null;
			PBDate = _pBDate = null;
			PBSeqNum = _pBSeqNum = 0;
			PerRetainage = _perRetainage = 0;
			RetainageTerms = _retainageTerms = 0;
			RetainageBilled = _retainageBilled = 0;
			InvPrtDate = _invPrtDate = null;
			TimesInvPrinted = _timesInvPrinted = 0;
			Salesman1 = _salesman1 = "";
			Salesman2 = _salesman2 = "";
			Hold = _hold = 0;
			MeasureDate = _measureDate = null;
			LongPONum = _longPONum = "";
			TimeID = _timeID = (byte)0;
			Occupied = _occupied = (byte)0;
			SignatureLast = _signatureLast = "";
			this.Store = _store = 0;
			Map = _map = "";
			Zone = _zone = "";
			SalesRepLocked = _salesRepLocked = false;
			Phase = _phase = "";
			Tract = _tract = "";
			Block = _block = "";
			Lot = _lot = "";
			Email = _email = "";
			this.AdSource = _adSource = 0;
			TaxStatusLocked = _taxStatusLocked = false;
			this.OrderType = _orderType = 0;
			this.ServiceType = _serviceType = 0;
			this.ContractType = _contractType = 0;
			ERRM = _eRRM = false;
			Closed = _closed = null;
			AgeFrom = _ageFrom = null;
			Completed = _completed = "";
			DispMatOnly = _dispMatOnly = 0;
			DispLabor = _dispLabor = 0;
			DispMiscCharge = _dispMiscCharge = 0;
			BidProHeaderSeqNum = _bidProHeaderSeqNum = 0;
			OverHeadMarginPercent = _overHeadMarginPercent = 0;
			OverHeadMarginBase = _overHeadMarginBase = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			TaxCode = _taxCode = "";
			CommSplitPerc = _commSplitPerc = 0;
			ShipToLocked = _shipToLocked = false;
			Origin = _origin = 0;
			SubQuote = _subQuote = false;
			Voided = _voided = false;
			this.Model = _model = "";
			OrigQuoteNum = _origQuoteNum = "";
			CA_RecycleFee = _cA_RecycleFee = 0;
			SqYdCarpet = _sqYdCarpet = 0;
			ApplyCARecycleFee = _applyCARecycleFee = false;
			Unit = _unit = "";
			Exported = _exported = false;
			LMSID = _lMSID = "";
			LockTax = _lockTax = false;
			PriceLevel = _priceLevel = (byte)0;
			Contact = _contact = "";
			TaxInclusive = _taxInclusive = false;
			InstallStore = _installStore = 0;
			InstallStoreLocked = _installStoreLocked = false;
			APILock = _aPILock = "";
			CustSeqNum = _custSeqNum = 0;
			HoldTypeSeqNum = _holdTypeSeqNum = 0;
			TaxCertSeqNum = _taxCertSeqNum = 0;
			#endregion Init Data Members

			// Runs after every default is set. Passing true also fetches a default PriceLevel. The
			// other constructors chain to this one, so they make that call too before they
			// overwrite the fields.
			AddOnInit(true);
		}

		/// <summary>
		/// Copy constructor. It chains to the default constructor, then copies every column,
		/// including the audit columns, into both properties and cached fields. The copy therefore
		/// has no pending changes relative to the source's current property values. If header is
		/// null, the result is a default Header.
		/// </summary>
		public Header(Header header, bool clearPrimaryKey = true)
			: this()
		{
			if (header != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0 and Save on the copy
				// inserts a new row. Passing false keeps the source's key, so Save updates the
				// same row and the two objects compare equal under Equals.
				if (!clearPrimaryKey)
					SeqNum = _seqNum = header.SeqNum;
				Inv_Num = _inv_Num = header.Inv_Num;
				Inv_Type = _inv_Type = header.Inv_Type;
				Inv_Date = _inv_Date = header.Inv_Date;
				Del_Date = _del_Date = header.Del_Date;
				Prom_Date = _prom_Date = header.Prom_Date;
				Due_Date = _due_Date = header.Due_Date;
				Date_Paid = _date_Paid = header.Date_Paid;
				DateEntered = _dateEntered = header.DateEntered;
				Cust_Name = _cust_Name = header.Cust_Name;
				Cust_Addr1 = _cust_Addr1 = header.Cust_Addr1;
				Cust_Addr2 = _cust_Addr2 = header.Cust_Addr2;
				Cust_City = _cust_City = header.Cust_City;
				Cust_State = _cust_State = header.Cust_State;
				Cust_Zip = _cust_Zip = header.Cust_Zip;
				Cust_County = _cust_County = header.Cust_County;
				CustPONum = _custPONum = header.CustPONum;
				Telephone1 = _telephone1 = header.Telephone1;
				Job_Name = _job_Name = header.Job_Name;
				JobAddr1 = _jobAddr1 = header.JobAddr1;
				JobAddr2 = _jobAddr2 = header.JobAddr2;
				Job_City = _job_City = header.Job_City;
				Job_State = _job_State = header.Job_State;
				Job_Zip = _job_Zip = header.Job_Zip;
				Job_County = _job_County = header.Job_County;
				Telephone2 = _telephone2 = header.Telephone2;
				JobNumber = _jobNumber = header.JobNumber;
				Job_Type = _job_Type = header.Job_Type;
				Mat_Only = _mat_Only = header.Mat_Only;
				Labor = _labor = header.Labor;
				MiscCharge = _miscCharge = header.MiscCharge;
				CC_Tax = _cC_Tax = header.CC_Tax;
				MiscTax = _miscTax = header.MiscTax;
				Inv_Total = _inv_Total = header.Inv_Total;
				Grand_Inv_Total = _grand_Inv_Total = header.Grand_Inv_Total;
				Disc_Rate = _disc_Rate = header.Disc_Rate;
				Disc_Amt = _disc_Amt = header.Disc_Amt;
				Tot_FC_Charge = _tot_FC_Charge = header.Tot_FC_Charge;
				FC_Current = _fC_Current = header.FC_Current;
				Tot_Pay = _tot_Pay = header.Tot_Pay;
				Balance = _balance = header.Balance;
				Control_Num = _control_Num = header.Control_Num;
				Orig_Inv_Type = _orig_Inv_Type = header.Orig_Inv_Type;
				PrevHead = _prevHead = header.PrevHead;
				NextHead = _nextHead = header.NextHead;
				Incl_CM = _incl_CM = header.Incl_CM;
				Incl_Add_On = _incl_Add_On = header.Incl_Add_On;
				Terms = _terms = header.Terms;
				Tax_Status = _tax_Status = header.Tax_Status;
				PartialBill = _partialBill = header.PartialBill;
				OrigPBDate = _origPBDate = header.OrigPBDate;
				PBDate = _pBDate = header.PBDate;
				PBSeqNum = _pBSeqNum = header.PBSeqNum;
				PerRetainage = _perRetainage = header.PerRetainage;
				RetainageTerms = _retainageTerms = header.RetainageTerms;
				RetainageBilled = _retainageBilled = header.RetainageBilled;
				InvPrtDate = _invPrtDate = header.InvPrtDate;
				TimesInvPrinted = _timesInvPrinted = header.TimesInvPrinted;
				Salesman1 = _salesman1 = header.Salesman1;
				Salesman2 = _salesman2 = header.Salesman2;
				Hold = _hold = header.Hold;
				MeasureDate = _measureDate = header.MeasureDate;
				LongPONum = _longPONum = header.LongPONum;
				TimeID = _timeID = header.TimeID;
				Occupied = _occupied = header.Occupied;
				SignatureLast = _signatureLast = header.SignatureLast;
				Store = _store = header.Store;
				Map = _map = header.Map;
				Zone = _zone = header.Zone;
				SalesRepLocked = _salesRepLocked = header.SalesRepLocked;
				Phase = _phase = header.Phase;
				Tract = _tract = header.Tract;
				Block = _block = header.Block;
				Lot = _lot = header.Lot;
				Email = _email = header.Email;
				AdSource = _adSource = header.AdSource;
				TaxStatusLocked = _taxStatusLocked = header.TaxStatusLocked;
				OrderType = _orderType = header.OrderType;
				ServiceType = _serviceType = header.ServiceType;
				ContractType = _contractType = header.ContractType;
				ERRM = _eRRM = header.ERRM;
				Closed = _closed = header.Closed;
				AgeFrom = _ageFrom = header.AgeFrom;
				Completed = _completed = header.Completed;
				DispMatOnly = _dispMatOnly = header.DispMatOnly;
				DispLabor = _dispLabor = header.DispLabor;
				DispMiscCharge = _dispMiscCharge = header.DispMiscCharge;
				BidProHeaderSeqNum = _bidProHeaderSeqNum = header.BidProHeaderSeqNum;
				OverHeadMarginPercent = _overHeadMarginPercent = header.OverHeadMarginPercent;
				OverHeadMarginBase = _overHeadMarginBase = header.OverHeadMarginBase;
				// The audit values, including the LastChangedDateTime token, are copied, so an
				// update from the copy checks the same token as the source.
				InsertedBy = _insertedBy = header.InsertedBy;
				InsertedDateTime = _insertedDateTime = header.InsertedDateTime;
				LastChangedBy = _lastChangedBy = header.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = header.LastChangedDateTime;
				TaxCode = _taxCode = header.TaxCode;
				CommSplitPerc = _commSplitPerc = header.CommSplitPerc;
				ShipToLocked = _shipToLocked = header.ShipToLocked;
				Origin = _origin = header.Origin;
				SubQuote = _subQuote = header.SubQuote;
				Voided = _voided = header.Voided;
				Model = _model = header.Model;
				OrigQuoteNum = _origQuoteNum = header.OrigQuoteNum;
				CA_RecycleFee = _cA_RecycleFee = header.CA_RecycleFee;
				SqYdCarpet = _sqYdCarpet = header.SqYdCarpet;
				ApplyCARecycleFee = _applyCARecycleFee = header.ApplyCARecycleFee;
				Unit = _unit = header.Unit;
				Exported = _exported = header.Exported;
				LMSID = _lMSID = header.LMSID;
				LockTax = _lockTax = header.LockTax;
				PriceLevel = _priceLevel = header.PriceLevel;
				Contact = _contact = header.Contact;
				TaxInclusive = _taxInclusive = header.TaxInclusive;
				InstallStore = _installStore = header.InstallStore;
				InstallStoreLocked = _installStoreLocked = header.InstallStoreLocked;
				APILock = _aPILock = header.APILock;
				CustSeqNum = _custSeqNum = header.CustSeqNum;
				HoldTypeSeqNum = _holdTypeSeqNum = header.HoldTypeSeqNum;
				TaxCertSeqNum = _taxCertSeqNum = header.TaxCertSeqNum;

				// Runs only when a source was given. If the source held an empty Inv_Type,
				// Orig_Inv_Type or TaxCode, the property becomes a single space while the cached
				// field keeps the empty string, so that column counts as changed.
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an instance from the reader's current row. The default constructor runs first,
		/// then Init overwrites every field from the row, then AddOnInit(false) applies the
		/// single-space substitutions. The caller must already have called Read and must have
		/// selected the columns in BASE_QUERY order.
		/// </summary>
		internal Header(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Seeds a new header from an Estimate. SeqNum, Inv_Num and the four audit columns are not
		/// copied, so SeqNum stays 0, Inv_Num stays empty and Save inserts a new row. The copied
		/// values go into both properties and cached fields.
		/// </summary>
		public Header(Estimate estimate)
			: this()
		{
			if (estimate != null)
			{
				Inv_Type = _inv_Type = estimate.Inv_Type;
				Inv_Date = _inv_Date = estimate.Inv_Date;
				Del_Date = _del_Date = estimate.Del_Date;
				Prom_Date = _prom_Date = estimate.Prom_Date;
				Due_Date = _due_Date = estimate.Due_Date;
				Date_Paid = _date_Paid = estimate.Date_Paid;
				DateEntered = _dateEntered = estimate.DateEntered;
				Cust_Name = _cust_Name = estimate.Cust_Name;
				Cust_Addr1 = _cust_Addr1 = estimate.Cust_Addr1;
				Cust_Addr2 = _cust_Addr2 = estimate.Cust_Addr2;
				Cust_City = _cust_City = estimate.Cust_City;
				Cust_State = _cust_State = estimate.Cust_State;
				Cust_Zip = _cust_Zip = estimate.Cust_Zip;
				Cust_County = _cust_County = estimate.Cust_County;
				CustPONum = _custPONum = estimate.CustPONum;
				Telephone1 = _telephone1 = estimate.Telephone1;
				Job_Name = _job_Name = estimate.Job_Name;
				JobAddr1 = _jobAddr1 = estimate.JobAddr1;
				JobAddr2 = _jobAddr2 = estimate.JobAddr2;
				Job_City = _job_City = estimate.Job_City;
				Job_State = _job_State = estimate.Job_State;
				Job_Zip = _job_Zip = estimate.Job_Zip;
				Job_County = _job_County = estimate.Job_County;
				Telephone2 = _telephone2 = estimate.Telephone2;
				JobNumber = _jobNumber = estimate.JobNumber;
				Job_Type = _job_Type = estimate.Job_Type;
				Mat_Only = _mat_Only = estimate.Mat_Only;
				Labor = _labor = estimate.Labor;
				MiscCharge = _miscCharge = estimate.MiscCharge;
				CC_Tax = _cC_Tax = estimate.CC_Tax;
				MiscTax = _miscTax = estimate.MiscTax;
				Inv_Total = _inv_Total = estimate.Inv_Total;
				Grand_Inv_Total = _grand_Inv_Total = estimate.Grand_Inv_Total;
				Disc_Rate = _disc_Rate = estimate.Disc_Rate;
				Disc_Amt = _disc_Amt = estimate.Disc_Amt;
				Tot_FC_Charge = _tot_FC_Charge = estimate.Tot_FC_Charge;
				FC_Current = _fC_Current = estimate.FC_Current;
				Tot_Pay = _tot_Pay = estimate.Tot_Pay;
				Balance = _balance = estimate.Balance;
				Control_Num = _control_Num = estimate.Control_Num;
				Orig_Inv_Type = _orig_Inv_Type = estimate.Orig_Inv_Type;
				PrevHead = _prevHead = estimate.PrevHead;
				NextHead = _nextHead = estimate.NextHead;
				Incl_CM = _incl_CM = estimate.Incl_CM;
				Incl_Add_On = _incl_Add_On = estimate.Incl_Add_On;
				Terms = _terms = estimate.Terms;
				Tax_Status = _tax_Status = estimate.Tax_Status;
				PartialBill = _partialBill = estimate.PartialBill;
				OrigPBDate = _origPBDate = estimate.OrigPBDate;
				PBDate = _pBDate = estimate.PBDate;
				PBSeqNum = _pBSeqNum = estimate.PBSeqNum;
				PerRetainage = _perRetainage = estimate.PerRetainage;
				RetainageTerms = _retainageTerms = estimate.RetainageTerms;
				RetainageBilled = _retainageBilled = estimate.RetainageBilled;
				InvPrtDate = _invPrtDate = estimate.InvPrtDate;
				TimesInvPrinted = _timesInvPrinted = estimate.TimesInvPrinted;
				Salesman1 = _salesman1 = estimate.Salesman1;
				Salesman2 = _salesman2 = estimate.Salesman2;
				Hold = _hold = estimate.Hold;
				MeasureDate = _measureDate = estimate.MeasureDate;
				LongPONum = _longPONum = estimate.LongPONum;
				TimeID = _timeID = estimate.TimeID;
				Occupied = _occupied = estimate.Occupied;
				SignatureLast = _signatureLast = estimate.SignatureLast;
				Store = _store = estimate.Store;
				Map = _map = estimate.Map;
				Zone = _zone = estimate.Zone;
				SalesRepLocked = _salesRepLocked = estimate.SalesRepLocked;
				Phase = _phase = estimate.Phase;
				Tract = _tract = estimate.Tract;
				Block = _block = estimate.Block;
				Lot = _lot = estimate.Lot;
				Email = _email = estimate.Email;
				AdSource = _adSource = estimate.AdSource;
				TaxStatusLocked = _taxStatusLocked = estimate.TaxStatusLocked;
				OrderType = _orderType = estimate.OrderType;
				ServiceType = _serviceType = estimate.ServiceType;
				ContractType = _contractType = estimate.ContractType;
				ERRM = _eRRM = estimate.ERRM;
				Closed = _closed = estimate.Closed;
				AgeFrom = _ageFrom = estimate.AgeFrom;
				Completed = _completed = estimate.Completed;
				DispMatOnly = _dispMatOnly = estimate.DispMatOnly;
				DispLabor = _dispLabor = estimate.DispLabor;
				DispMiscCharge = _dispMiscCharge = estimate.DispMiscCharge;
				BidProHeaderSeqNum = _bidProHeaderSeqNum = estimate.BidProHeaderSeqNum;
				OverHeadMarginPercent = _overHeadMarginPercent = estimate.OverHeadMarginPercent;
				OverHeadMarginBase = _overHeadMarginBase = estimate.OverHeadMarginBase;
				TaxCode = _taxCode = estimate.TaxCode;
				CommSplitPerc = _commSplitPerc = estimate.CommSplitPerc;
				ShipToLocked = _shipToLocked = estimate.ShipToLocked;
				Origin = _origin = estimate.Origin;
				SubQuote = _subQuote = estimate.SubQuote;
				Voided = _voided = estimate.Voided;
				Model = _model = estimate.Model;
				OrigQuoteNum = _origQuoteNum = estimate.OrigQuoteNum;
				CA_RecycleFee = _cA_RecycleFee = estimate.CA_RecycleFee;
				SqYdCarpet = _sqYdCarpet = estimate.SqYdCarpet;
				ApplyCARecycleFee = _applyCARecycleFee = estimate.ApplyCARecycleFee;
				Unit = _unit = estimate.Unit;
				Exported = _exported = estimate.Exported;
				LMSID = _lMSID = estimate.LMSID;
				LockTax = _lockTax = estimate.LockTax;
				PriceLevel = _priceLevel = estimate.PriceLevel;
				Contact = _contact = estimate.Contact;
				TaxInclusive = _taxInclusive = estimate.TaxInclusive;
				InstallStore = _installStore = estimate.InstallStore;
				InstallStoreLocked = _installStoreLocked = estimate.InstallStoreLocked;
				APILock = _aPILock = estimate.APILock;
				CustSeqNum = _custSeqNum = estimate.CustSeqNum;
				HoldTypeSeqNum = _holdTypeSeqNum = estimate.HoldTypeSeqNum;
				TaxCertSeqNum = _taxCertSeqNum = estimate.TaxCertSeqNum;

				// Runs only when an estimate was supplied; with null, the object stays as the
				// default constructor left it.
				AddOnInit(false);
			}
		}
		#endregion
		
		#region Protected dbLogon.SqlCommand.Invoice Helper Methods
		/// <summary>
		/// Copies the reader's current row into every property and cached field by column ordinal.
		/// The loaded values become the new baseline for Save's change detection. Any query that
		/// feeds this method must select the same 118 columns in BASE_QUERY's order.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// SqlDataReader's GetInt32, GetString, GetDouble and GetByte throw when the column
			// value is NULL. Every column read this way is assumed non-null; only InsertedDateTime
			// and LastChangedDateTime go through SqlHelper.GetNullableDate.
			SeqNum = _seqNum = (rs.GetInt32(0));
			// String columns pass through Utilities.EvalStringIgnoreTab before they are stored, so
			// the property and cache hold that helper's result rather than the raw column text.
			Inv_Num = _inv_Num = (Utilities.EvalStringIgnoreTab(rs.GetString(1)));
			Inv_Type = _inv_Type = (Utilities.EvalStringIgnoreTab(rs.GetString(2)));
			// Date columns are read as strings and parsed by Date.DateFromString. Save later binds
			// the resulting Date object back through the AddWithValue overload for Date.
			Inv_Date = _inv_Date = (Date.DateFromString(rs.GetString(3)));
			Del_Date = _del_Date = (Date.DateFromString(rs.GetString(4)));
			Prom_Date = _prom_Date = (Date.DateFromString(rs.GetString(5)));
			Due_Date = _due_Date = (Date.DateFromString(rs.GetString(6)));
			Date_Paid = _date_Paid = (Date.DateFromString(rs.GetString(7)));
			DateEntered = _dateEntered = (Date.DateFromString(rs.GetString(8)));
			Cust_Name = _cust_Name = (Utilities.EvalStringIgnoreTab(rs.GetString(9)));
			Cust_Addr1 = _cust_Addr1 = (Utilities.EvalStringIgnoreTab(rs.GetString(10)));
			Cust_Addr2 = _cust_Addr2 = (Utilities.EvalStringIgnoreTab(rs.GetString(11)));
			Cust_City = _cust_City = (Utilities.EvalStringIgnoreTab(rs.GetString(12)));
			Cust_State = _cust_State = (Utilities.EvalStringIgnoreTab(rs.GetString(13)));
			Cust_Zip = _cust_Zip = (Utilities.EvalStringIgnoreTab(rs.GetString(14)));
			Cust_County = _cust_County = (Utilities.EvalStringIgnoreTab(rs.GetString(15)));
			CustPONum = _custPONum = (Utilities.EvalStringIgnoreTab(rs.GetString(16)));
			Telephone1 = _telephone1 = (Utilities.EvalStringIgnoreTab(rs.GetString(17)));
			Job_Name = _job_Name = (Utilities.EvalStringIgnoreTab(rs.GetString(18)));
			JobAddr1 = _jobAddr1 = (Utilities.EvalStringIgnoreTab(rs.GetString(19)));
			JobAddr2 = _jobAddr2 = (Utilities.EvalStringIgnoreTab(rs.GetString(20)));
			Job_City = _job_City = (Utilities.EvalStringIgnoreTab(rs.GetString(21)));
			Job_State = _job_State = (Utilities.EvalStringIgnoreTab(rs.GetString(22)));
			Job_Zip = _job_Zip = (Utilities.EvalStringIgnoreTab(rs.GetString(23)));
			Job_County = _job_County = (Utilities.EvalStringIgnoreTab(rs.GetString(24)));
			Telephone2 = _telephone2 = (Utilities.EvalStringIgnoreTab(rs.GetString(25)));
			JobNumber = _jobNumber = (Utilities.EvalStringIgnoreTab(rs.GetString(26)));
			Job_Type = _job_Type = (rs.GetInt32(27));
			Mat_Only = _mat_Only = (rs.GetDouble(28));
			Labor = _labor = (rs.GetDouble(29));
			MiscCharge = _miscCharge = (rs.GetDouble(30));
			CC_Tax = _cC_Tax = (rs.GetDouble(31));
			MiscTax = _miscTax = (rs.GetDouble(32));
			Inv_Total = _inv_Total = (rs.GetDouble(33));
			Grand_Inv_Total = _grand_Inv_Total = (rs.GetDouble(34));
			Disc_Rate = _disc_Rate = (rs.GetDouble(35));
			Disc_Amt = _disc_Amt = (rs.GetDouble(36));
			Tot_FC_Charge = _tot_FC_Charge = (rs.GetDouble(37));
			FC_Current = _fC_Current = (rs.GetDouble(38));
			Tot_Pay = _tot_Pay = (rs.GetDouble(39));
			Balance = _balance = (rs.GetDouble(40));
			Control_Num = _control_Num = (Utilities.EvalStringIgnoreTab(rs.GetString(41)));
			Orig_Inv_Type = _orig_Inv_Type = (Utilities.EvalStringIgnoreTab(rs.GetString(42)));
			PrevHead = _prevHead = (rs.GetInt32(43));
			NextHead = _nextHead = (rs.GetInt32(44));
			Incl_CM = _incl_CM = (rs.GetInt32(45));
			Incl_Add_On = _incl_Add_On = (rs.GetInt32(46));
			Terms = _terms = (Utilities.EvalStringIgnoreTab(rs.GetString(47)));
			Tax_Status = _tax_Status = (Utilities.EvalStringIgnoreTab(rs.GetString(48)));
			PartialBill = _partialBill = (rs.GetInt32(49));
			OrigPBDate = _origPBDate = (Date.DateFromString(rs.GetString(50)));
			PBDate = _pBDate = (Date.DateFromString(rs.GetString(51)));
			PBSeqNum = _pBSeqNum = (rs.GetInt32(52));
			PerRetainage = _perRetainage = (rs.GetDouble(53));
			RetainageTerms = _retainageTerms = (rs.GetInt32(54));
			RetainageBilled = _retainageBilled = (rs.GetInt32(55));
			InvPrtDate = _invPrtDate = (Date.DateFromString(rs.GetString(56)));
			TimesInvPrinted = _timesInvPrinted = (rs.GetInt32(57));
			Salesman1 = _salesman1 = (Utilities.EvalStringIgnoreTab(rs.GetString(58)));
			Salesman2 = _salesman2 = (Utilities.EvalStringIgnoreTab(rs.GetString(59)));
			Hold = _hold = (rs.GetInt32(60));
			MeasureDate = _measureDate = (Date.DateFromString(rs.GetString(61)));
			LongPONum = _longPONum = (Utilities.EvalStringIgnoreTab(rs.GetString(62)));
			TimeID = _timeID = (rs.GetByte(63));
			Occupied = _occupied = (rs.GetByte(64));
			SignatureLast = _signatureLast = (Utilities.EvalStringIgnoreTab(rs.GetString(65)));
			Store = _store = (rs.GetInt32(66));
			Map = _map = (Utilities.EvalStringIgnoreTab(rs.GetString(67)));
			Zone = _zone = (Utilities.EvalStringIgnoreTab(rs.GetString(68)));
			// Flag columns are read with GetByte and turned into bool by Utilities.ConvertType,
			// with false as the fallback. Save binds the bool back directly.
			SalesRepLocked = _salesRepLocked = (Utilities.ConvertType<bool>(rs.GetByte(69), false));
			Phase = _phase = (Utilities.EvalStringIgnoreTab(rs.GetString(70)));
			Tract = _tract = (Utilities.EvalStringIgnoreTab(rs.GetString(71)));
			Block = _block = (Utilities.EvalStringIgnoreTab(rs.GetString(72)));
			Lot = _lot = (Utilities.EvalStringIgnoreTab(rs.GetString(73)));
			Email = _email = (Utilities.EvalStringIgnoreTab(rs.GetString(74)));
			AdSource = _adSource = (rs.GetInt32(75));
			TaxStatusLocked = _taxStatusLocked = (Utilities.ConvertType<bool>(rs.GetByte(76), false));
			OrderType = _orderType = (rs.GetInt32(77));
			ServiceType = _serviceType = (rs.GetInt32(78));
			ContractType = _contractType = (rs.GetInt32(79));
			ERRM = _eRRM = (Utilities.ConvertType<bool>(rs.GetByte(80), false));
			Closed = _closed = (Date.DateFromString(rs.GetString(81)));
			AgeFrom = _ageFrom = (Date.DateFromString(rs.GetString(82)));
			Completed = _completed = (Utilities.EvalStringIgnoreTab(rs.GetString(83)));
			DispMatOnly = _dispMatOnly = (rs.GetDouble(84));
			DispLabor = _dispLabor = (rs.GetDouble(85));
			DispMiscCharge = _dispMiscCharge = (rs.GetDouble(86));
			BidProHeaderSeqNum = _bidProHeaderSeqNum = (rs.GetInt32(87));
			OverHeadMarginPercent = _overHeadMarginPercent = (rs.GetDouble(88));
			OverHeadMarginBase = _overHeadMarginBase = (Utilities.EvalStringIgnoreTab(rs.GetString(89)));
			InsertedBy = _insertedBy = (Utilities.EvalStringIgnoreTab(rs.GetString(90)));
			// Nullable audit timestamp. A NULL in LastChangedDateTime makes the property null, and
			// Save turns that into an IS NULL test in its WHERE clause.
			InsertedDateTime = _insertedDateTime = (SqlHelper.GetNullableDate(rs, 91));
			LastChangedBy = _lastChangedBy = (Utilities.EvalStringIgnoreTab(rs.GetString(92)));
			LastChangedDateTime = _lastChangedDateTime = (SqlHelper.GetNullableDate(rs, 93));
			TaxCode = _taxCode = (Utilities.EvalStringIgnoreTab(rs.GetString(94)));
			CommSplitPerc = _commSplitPerc = (rs.GetDouble(95));
			ShipToLocked = _shipToLocked = (Utilities.ConvertType<bool>(rs.GetByte(96), false));
			Origin = _origin = (rs.GetInt32(97));
			SubQuote = _subQuote = (Utilities.ConvertType<bool>(rs.GetByte(98), false));
			Voided = _voided = (Utilities.ConvertType<bool>(rs.GetByte(99), false));
			Model = _model = (Utilities.EvalStringIgnoreTab(rs.GetString(100)));
			OrigQuoteNum = _origQuoteNum = (Utilities.EvalStringIgnoreTab(rs.GetString(101)));
			CA_RecycleFee = _cA_RecycleFee = (rs.GetDouble(102));
			SqYdCarpet = _sqYdCarpet = (rs.GetDouble(103));
			ApplyCARecycleFee = _applyCARecycleFee = (Utilities.ConvertType<bool>(rs.GetByte(104), false));
			Unit = _unit = (Utilities.EvalStringIgnoreTab(rs.GetString(105)));
			Exported = _exported = (Utilities.ConvertType<bool>(rs.GetByte(106), false));
			LMSID = _lMSID = (Utilities.EvalStringIgnoreTab(rs.GetString(107)));
			LockTax = _lockTax = (Utilities.ConvertType<bool>(rs.GetByte(108), false));
			PriceLevel = _priceLevel = (rs.GetByte(109));
			Contact = _contact = (Utilities.EvalStringIgnoreTab(rs.GetString(110)));
			TaxInclusive = _taxInclusive = (Utilities.ConvertType<bool>(rs.GetByte(111), false));
			InstallStore = _installStore = (rs.GetInt32(112));
			InstallStoreLocked = _installStoreLocked = (Utilities.ConvertType<bool>(rs.GetByte(113), false));
			APILock = _aPILock = (Utilities.EvalStringIgnoreTab(rs.GetString(114)));
			CustSeqNum = _custSeqNum = (rs.GetInt32(115));
			HoldTypeSeqNum = _holdTypeSeqNum = (rs.GetInt32(116));
			// Ordinal 117 is the last column of BASE_QUERY. A new column appended to the query
			// would be read here as ordinal 118.
			TaxCertSeqNum = _taxCertSeqNum = (rs.GetInt32(117));
		}
		#endregion

		#region Merge
		/// <summary>
		/// This method gives a way to get a copy of the record for an update through the property setters and then merge it back into this instance which was used
		/// for display purposes.  This allows both instances to be the same in case another property is access that still gets the "old" values or does not require
		/// a refresh from the data store and to prevent validation of unmatching data.
		/// </summary>
		/// <param name="header">Matching Header whose property values will be merge into this instance</param>
		public void Merge(Header header)
		{
			// When header is null nothing is copied, but AddOnInit(false) below still runs.
			if (header != null)
			{
				// Only properties are assigned; the cached fields keep the values this instance
				// was loaded with. Every merged value that differs from them will be written by
				// the next Save. SeqNum is not copied, so a merge never retargets the row.
				Inv_Num = header.Inv_Num;
				Inv_Type = header.Inv_Type;
				Inv_Date = header.Inv_Date;
				Del_Date = header.Del_Date;
				Prom_Date = header.Prom_Date;
				Due_Date = header.Due_Date;
				Date_Paid = header.Date_Paid;
				DateEntered = header.DateEntered;
				Cust_Name = header.Cust_Name;
				Cust_Addr1 = header.Cust_Addr1;
				Cust_Addr2 = header.Cust_Addr2;
				Cust_City = header.Cust_City;
				Cust_State = header.Cust_State;
				Cust_Zip = header.Cust_Zip;
				Cust_County = header.Cust_County;
				CustPONum = header.CustPONum;
				Telephone1 = header.Telephone1;
				Job_Name = header.Job_Name;
				JobAddr1 = header.JobAddr1;
				JobAddr2 = header.JobAddr2;
				Job_City = header.Job_City;
				Job_State = header.Job_State;
				Job_Zip = header.Job_Zip;
				Job_County = header.Job_County;
				Telephone2 = header.Telephone2;
				JobNumber = header.JobNumber;
				Job_Type = header.Job_Type;
				Mat_Only = header.Mat_Only;
				Labor = header.Labor;
				MiscCharge = header.MiscCharge;
				CC_Tax = header.CC_Tax;
				MiscTax = header.MiscTax;
				Inv_Total = header.Inv_Total;
				Grand_Inv_Total = header.Grand_Inv_Total;
				Disc_Rate = header.Disc_Rate;
				Disc_Amt = header.Disc_Amt;
				Tot_FC_Charge = header.Tot_FC_Charge;
				FC_Current = header.FC_Current;
				Tot_Pay = header.Tot_Pay;
				Balance = header.Balance;
				Control_Num = header.Control_Num;
				Orig_Inv_Type = header.Orig_Inv_Type;
				PrevHead = header.PrevHead;
				NextHead = header.NextHead;
				Incl_CM = header.Incl_CM;
				Incl_Add_On = header.Incl_Add_On;
				Terms = header.Terms;
				Tax_Status = header.Tax_Status;
				PartialBill = header.PartialBill;
				OrigPBDate = header.OrigPBDate;
				PBDate = header.PBDate;
				PBSeqNum = header.PBSeqNum;
				PerRetainage = header.PerRetainage;
				RetainageTerms = header.RetainageTerms;
				RetainageBilled = header.RetainageBilled;
				InvPrtDate = header.InvPrtDate;
				TimesInvPrinted = header.TimesInvPrinted;
				Salesman1 = header.Salesman1;
				Salesman2 = header.Salesman2;
				Hold = header.Hold;
				MeasureDate = header.MeasureDate;
				LongPONum = header.LongPONum;
				TimeID = header.TimeID;
				Occupied = header.Occupied;
				SignatureLast = header.SignatureLast;
				Store = header.Store;
				Map = header.Map;
				Zone = header.Zone;
				SalesRepLocked = header.SalesRepLocked;
				Phase = header.Phase;
				Tract = header.Tract;
				Block = header.Block;
				Lot = header.Lot;
				Email = header.Email;
				AdSource = header.AdSource;
				TaxStatusLocked = header.TaxStatusLocked;
				OrderType = header.OrderType;
				ServiceType = header.ServiceType;
				ContractType = header.ContractType;
				ERRM = header.ERRM;
				Closed = header.Closed;
				AgeFrom = header.AgeFrom;
				Completed = header.Completed;
				DispMatOnly = header.DispMatOnly;
				DispLabor = header.DispLabor;
				DispMiscCharge = header.DispMiscCharge;
				BidProHeaderSeqNum = header.BidProHeaderSeqNum;
				OverHeadMarginPercent = header.OverHeadMarginPercent;
				OverHeadMarginBase = header.OverHeadMarginBase;
				// The audit values are copied as well. Because Save builds its WHERE clause from
				// LastChangedDateTime, merging a newer token from header makes the next update
				// check against that token.
				InsertedBy = header.InsertedBy;
				InsertedDateTime = header.InsertedDateTime;
				LastChangedBy = header.LastChangedBy;
				LastChangedDateTime = header.LastChangedDateTime;
				TaxCode = header.TaxCode;
				CommSplitPerc = header.CommSplitPerc;
				ShipToLocked = header.ShipToLocked;
				Origin = header.Origin;
				SubQuote = header.SubQuote;
				Voided = header.Voided;
				Model = header.Model;
				OrigQuoteNum = header.OrigQuoteNum;
				CA_RecycleFee = header.CA_RecycleFee;
				SqYdCarpet = header.SqYdCarpet;
				ApplyCARecycleFee = header.ApplyCARecycleFee;
				Unit = header.Unit;
				Exported = header.Exported;
				LMSID = header.LMSID;
				LockTax = header.LockTax;
				PriceLevel = header.PriceLevel;
				Contact = header.Contact;
				TaxInclusive = header.TaxInclusive;
				InstallStore = header.InstallStore;
				InstallStoreLocked = header.InstallStoreLocked;
				APILock = header.APILock;
				CustSeqNum = header.CustSeqNum;
				HoldTypeSeqNum = header.HoldTypeSeqNum;
				TaxCertSeqNum = header.TaxCertSeqNum;
			}

			// Applies the single-space substitution to the merged values. With false, no default
			// price level is fetched.
			AddOnInit(false);
		}
		#endregion
		
		#region Overridden Save Method
		/// <summary>
		/// Save or Insert record to database
		/// </summary>
		/// <param name="skipValidation">True if validation should be skipped for this operation</param>
		/// <returns>Response List of what actions occurred.  If validation is performed, its result is stored as the
		/// Validation of the response list.  Exceptions are logged and added to the response list under "Save".</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until a branch creates it. The catch block relies on that to know whether
			// it must build a response itself.
			OperationResponseList retval = null;

			IDataValidator dv = null;
			try
			{
				// The command comes from Database.DbLogon and is disposed when the using block
				// ends, whether it ends normally or through an exception.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					//Update Record || Insert Record
					if (ExistsInDatabase)
					{
						//Update existing record
						retval = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave receives the response list before validation runs, so anything
						// it changes on this object is what validation and the UPDATE see.
						PreSave(retval, skipValidation);

						//Perform Validation
						if (!skipValidation)
						{
							// The validation result is stored on the response, and retval.IsError
							// is checked before any SQL is built. A failed validation returns
							// without touching the database and without calling PostSave.
							dv = GetDataValidator();

							retval.Validation = dv.Validate(ModelOperation.Update);
						}

						//Execute Update if it passes validation
						if (!retval.IsError)
						{
							// noComma stays true until the first changed column is appended, so
							// the first SET entry has no leading comma. performUpdate records
							// whether any column changed at all.
							bool noComma = true;
							bool performUpdate = false;
							// Example: if only Cust_Name and Balance differ from their cached
							// values, the text becomes UPDATE [dbo].[Header] SET
							// [Cust_Name]=@Cust_Name,[Balance]=@Balance WHERE [SeqNum]=@SeqNum,
							// followed by the LastChangedDateTime test. Three or four parameters
							// are bound, depending on whether that token is null.
							cmd.CommandText = "UPDATE [dbo].[Header] SET ";
							// String comparison is by value, so setting a field to the same text
							// does not mark it dirty. Null and empty count as different.
							if (Inv_Num != _inv_Num)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Inv_Num]=@Inv_Num";
								// A changed string passes through EvalSqlString with the flags
								// false, true before it is bound as VarChar of INV_NUM_SIZE. The
								// insert path makes the same call, so both paths store the same
								// form.
								SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar,
									INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
								performUpdate = true;
								noComma = false;
							}

							if (Inv_Type != _inv_Type)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Inv_Type]=@Inv_Type";
								// Char columns are bound with length 1. Inv_Type, Orig_Inv_Type,
								// Tax_Status, OverHeadMarginBase and TaxCode use this form.
								SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char,
									1, EvalSqlString(false, true, Inv_Type));
								performUpdate = true;
								noComma = false;
							}

							// Whether an unchanged date is skipped depends on how the Date type
							// defines the != operator.
							if (Inv_Date != _inv_Date)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Inv_Date]=@Inv_Date";
								// Dates use the AddWithValue overload that takes a Date, so no
								// SqlDbType or size is given. A null Date goes through the same
								// call.
								SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
								performUpdate = true;
								noComma = false;
							}

							if (Del_Date != _del_Date)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Del_Date]=@Del_Date";
								SqlHelper.AddWithValue(cmd, "@Del_Date", Del_Date);
								performUpdate = true;
								noComma = false;
							}

							if (Prom_Date != _prom_Date)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Prom_Date]=@Prom_Date";
								SqlHelper.AddWithValue(cmd, "@Prom_Date", Prom_Date);
								performUpdate = true;
								noComma = false;
							}

							if (Due_Date != _due_Date)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Due_Date]=@Due_Date";
								SqlHelper.AddWithValue(cmd, "@Due_Date", Due_Date);
								performUpdate = true;
								noComma = false;
							}

							if (Date_Paid != _date_Paid)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Date_Paid]=@Date_Paid";
								SqlHelper.AddWithValue(cmd, "@Date_Paid", Date_Paid);
								performUpdate = true;
								noComma = false;
							}

							if (DateEntered != _dateEntered)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[DateEntered]=@DateEntered";
								SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
								performUpdate = true;
								noComma = false;
							}

							if (Cust_Name != _cust_Name)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_Name]=@Cust_Name";
								SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar,
									CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
								performUpdate = true;
								noComma = false;
							}

							if (Cust_Addr1 != _cust_Addr1)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_Addr1]=@Cust_Addr1";
								SqlHelper.AddWithValue(cmd, "@Cust_Addr1", SqlDbType.VarChar,
									CUST_ADDR1_SIZE, EvalSqlString(false, true, Cust_Addr1));
								performUpdate = true;
								noComma = false;
							}

							if (Cust_Addr2 != _cust_Addr2)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_Addr2]=@Cust_Addr2";
								SqlHelper.AddWithValue(cmd, "@Cust_Addr2", SqlDbType.VarChar,
									CUST_ADDR2_SIZE, EvalSqlString(false, true, Cust_Addr2));
								performUpdate = true;
								noComma = false;
							}

							if (Cust_City != _cust_City)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_City]=@Cust_City";
								SqlHelper.AddWithValue(cmd, "@Cust_City", SqlDbType.VarChar,
									CUST_CITY_SIZE, EvalSqlString(false, true, Cust_City));
								performUpdate = true;
								noComma = false;
							}

							if (Cust_State != _cust_State)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_State]=@Cust_State";
								SqlHelper.AddWithValue(cmd, "@Cust_State", SqlDbType.VarChar,
									CUST_STATE_SIZE, EvalSqlString(false, true, Cust_State));
								performUpdate = true;
								noComma = false;
							}

							if (Cust_Zip != _cust_Zip)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_Zip]=@Cust_Zip";
								SqlHelper.AddWithValue(cmd, "@Cust_Zip", SqlDbType.VarChar,
									CUST_ZIP_SIZE, EvalSqlString(false, true, Cust_Zip));
								performUpdate = true;
								noComma = false;
							}

							if (Cust_County != _cust_County)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Cust_County]=@Cust_County";
								SqlHelper.AddWithValue(cmd, "@Cust_County", SqlDbType.VarChar,
									CUST_COUNTY_SIZE, EvalSqlString(false, true, Cust_County));
								performUpdate = true;
								noComma = false;
							}

							if (CustPONum != _custPONum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[CustPONum]=@CustPONum";
								SqlHelper.AddWithValue(cmd, "@CustPONum", SqlDbType.VarChar,
									CUSTPONUM_SIZE, EvalSqlString(false, true, CustPONum));
								performUpdate = true;
								noComma = false;
							}

							if (Telephone1 != _telephone1)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Telephone1]=@Telephone1";
								SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar,
									TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));
								performUpdate = true;
								noComma = false;
							}

							if (Job_Name != _job_Name)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Job_Name]=@Job_Name";
								SqlHelper.AddWithValue(cmd, "@Job_Name", SqlDbType.VarChar,
									JOB_NAME_SIZE, EvalSqlString(false, true, Job_Name));
								performUpdate = true;
								noComma = false;
							}

							if (JobAddr1 != _jobAddr1)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[JobAddr1]=@JobAddr1";
								SqlHelper.AddWithValue(cmd, "@JobAddr1", SqlDbType.VarChar,
									JOBADDR1_SIZE, EvalSqlString(false, true, JobAddr1));
								performUpdate = true;
								noComma = false;
							}

							if (JobAddr2 != _jobAddr2)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[JobAddr2]=@JobAddr2";
								SqlHelper.AddWithValue(cmd, "@JobAddr2", SqlDbType.VarChar,
									JOBADDR2_SIZE, EvalSqlString(false, true, JobAddr2));
								performUpdate = true;
								noComma = false;
							}

							if (Job_City != _job_City)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Job_City]=@Job_City";
								SqlHelper.AddWithValue(cmd, "@Job_City", SqlDbType.VarChar,
									JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));
								performUpdate = true;
								noComma = false;
							}

							if (Job_State != _job_State)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Job_State]=@Job_State";
								SqlHelper.AddWithValue(cmd, "@Job_State", SqlDbType.VarChar,
									JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));
								performUpdate = true;
								noComma = false;
							}

							if (Job_Zip != _job_Zip)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Job_Zip]=@Job_Zip";
								SqlHelper.AddWithValue(cmd, "@Job_Zip", SqlDbType.VarChar,
									JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));
								performUpdate = true;
								noComma = false;
							}

							if (Job_County != _job_County)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Job_County]=@Job_County";
								SqlHelper.AddWithValue(cmd, "@Job_County", SqlDbType.VarChar,
									JOB_COUNTY_SIZE, EvalSqlString(false, true, Job_County));
								performUpdate = true;
								noComma = false;
							}

							if (Telephone2 != _telephone2)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Telephone2]=@Telephone2";
								SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar,
									TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));
								performUpdate = true;
								noComma = false;
							}

							if (JobNumber != _jobNumber)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[JobNumber]=@JobNumber";
								SqlHelper.AddWithValue(cmd, "@JobNumber", SqlDbType.VarChar,
									JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
								performUpdate = true;
								noComma = false;
							}

							// Integer, byte and bool columns are bound with the AddWithValue
							// overload that takes only the name and the value.
							if (Job_Type != _job_Type)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Job_Type]=@Job_Type";
								SqlHelper.AddWithValue(cmd, "@Job_Type", Job_Type);
								performUpdate = true;
								noComma = false;
							}

							// Doubles are compared exactly. A total recomputed as 10.000000001
							// against a cached 10 is written as a change.
							if (Mat_Only != _mat_Only)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Mat_Only]=@Mat_Only";
								SqlHelper.AddWithValue(cmd, "@Mat_Only", Mat_Only);
								performUpdate = true;
								noComma = false;
							}

							if (Labor != _labor)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Labor]=@Labor";
								SqlHelper.AddWithValue(cmd, "@Labor", Labor);
								performUpdate = true;
								noComma = false;
							}

							if (MiscCharge != _miscCharge)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[MiscCharge]=@MiscCharge";
								SqlHelper.AddWithValue(cmd, "@MiscCharge", MiscCharge);
								performUpdate = true;
								noComma = false;
							}

							if (CC_Tax != _cC_Tax)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[CC_Tax]=@CC_Tax";
								SqlHelper.AddWithValue(cmd, "@CC_Tax", CC_Tax);
								performUpdate = true;
								noComma = false;
							}

							if (MiscTax != _miscTax)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[MiscTax]=@MiscTax";
								SqlHelper.AddWithValue(cmd, "@MiscTax", MiscTax);
								performUpdate = true;
								noComma = false;
							}

							if (Inv_Total != _inv_Total)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Inv_Total]=@Inv_Total";
								SqlHelper.AddWithValue(cmd, "@Inv_Total", Inv_Total);
								performUpdate = true;
								noComma = false;
							}

							if (Grand_Inv_Total != _grand_Inv_Total)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Grand_Inv_Total]=@Grand_Inv_Total";
								SqlHelper.AddWithValue(cmd, "@Grand_Inv_Total", Grand_Inv_Total);
								performUpdate = true;
								noComma = false;
							}

							if (Disc_Rate != _disc_Rate)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Disc_Rate]=@Disc_Rate";
								SqlHelper.AddWithValue(cmd, "@Disc_Rate", Disc_Rate);
								performUpdate = true;
								noComma = false;
							}

							if (Disc_Amt != _disc_Amt)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Disc_Amt]=@Disc_Amt";
								SqlHelper.AddWithValue(cmd, "@Disc_Amt", Disc_Amt);
								performUpdate = true;
								noComma = false;
							}

							if (Tot_FC_Charge != _tot_FC_Charge)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Tot_FC_Charge]=@Tot_FC_Charge";
								SqlHelper.AddWithValue(cmd, "@Tot_FC_Charge", Tot_FC_Charge);
								performUpdate = true;
								noComma = false;
							}

							if (FC_Current != _fC_Current)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[FC_Current]=@FC_Current";
								SqlHelper.AddWithValue(cmd, "@FC_Current", FC_Current);
								performUpdate = true;
								noComma = false;
							}

							if (Tot_Pay != _tot_Pay)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Tot_Pay]=@Tot_Pay";
								SqlHelper.AddWithValue(cmd, "@Tot_Pay", Tot_Pay);
								performUpdate = true;
								noComma = false;
							}

							if (Balance != _balance)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Balance]=@Balance";
								SqlHelper.AddWithValue(cmd, "@Balance", Balance);
								performUpdate = true;
								noComma = false;
							}

							if (Control_Num != _control_Num)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Control_Num]=@Control_Num";
								SqlHelper.AddWithValue(cmd, "@Control_Num", SqlDbType.VarChar,
									CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
								performUpdate = true;
								noComma = false;
							}

							if (Orig_Inv_Type != _orig_Inv_Type)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Orig_Inv_Type]=@Orig_Inv_Type";
								SqlHelper.AddWithValue(cmd, "@Orig_Inv_Type", SqlDbType.Char,
									1, EvalSqlString(false, true, Orig_Inv_Type));
								performUpdate = true;
								noComma = false;
							}

							if (PrevHead != _prevHead)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[PrevHead]=@PrevHead";
								SqlHelper.AddWithValue(cmd, "@PrevHead", PrevHead);
								performUpdate = true;
								noComma = false;
							}

							if (NextHead != _nextHead)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[NextHead]=@NextHead";
								SqlHelper.AddWithValue(cmd, "@NextHead", NextHead);
								performUpdate = true;
								noComma = false;
							}

							if (Incl_CM != _incl_CM)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Incl_CM]=@Incl_CM";
								SqlHelper.AddWithValue(cmd, "@Incl_CM", Incl_CM);
								performUpdate = true;
								noComma = false;
							}

							if (Incl_Add_On != _incl_Add_On)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Incl_Add_On]=@Incl_Add_On";
								SqlHelper.AddWithValue(cmd, "@Incl_Add_On", Incl_Add_On);
								performUpdate = true;
								noComma = false;
							}

							if (Terms != _terms)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Terms]=@Terms";
								SqlHelper.AddWithValue(cmd, "@Terms", SqlDbType.VarChar,
									TERMS_SIZE, EvalSqlString(false, true, Terms));
								performUpdate = true;
								noComma = false;
							}

							if (Tax_Status != _tax_Status)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Tax_Status]=@Tax_Status";
								SqlHelper.AddWithValue(cmd, "@Tax_Status", SqlDbType.Char,
									1, EvalSqlString(false, true, Tax_Status));
								performUpdate = true;
								noComma = false;
							}

							if (PartialBill != _partialBill)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[PartialBill]=@PartialBill";
								SqlHelper.AddWithValue(cmd, "@PartialBill", PartialBill);
								performUpdate = true;
								noComma = false;
							}

							if (OrigPBDate != _origPBDate)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[OrigPBDate]=@OrigPBDate";
								SqlHelper.AddWithValue(cmd, "@OrigPBDate", OrigPBDate);
								performUpdate = true;
								noComma = false;
							}

							if (PBDate != _pBDate)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[PBDate]=@PBDate";
								SqlHelper.AddWithValue(cmd, "@PBDate", PBDate);
								performUpdate = true;
								noComma = false;
							}

							if (PBSeqNum != _pBSeqNum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[PBSeqNum]=@PBSeqNum";
								SqlHelper.AddWithValue(cmd, "@PBSeqNum", PBSeqNum);
								performUpdate = true;
								noComma = false;
							}

							if (PerRetainage != _perRetainage)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[PerRetainage]=@PerRetainage";
								SqlHelper.AddWithValue(cmd, "@PerRetainage", PerRetainage);
								performUpdate = true;
								noComma = false;
							}

							if (RetainageTerms != _retainageTerms)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[RetainageTerms]=@RetainageTerms";
								SqlHelper.AddWithValue(cmd, "@RetainageTerms", RetainageTerms);
								performUpdate = true;
								noComma = false;
							}

							if (RetainageBilled != _retainageBilled)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[RetainageBilled]=@RetainageBilled";
								SqlHelper.AddWithValue(cmd, "@RetainageBilled", RetainageBilled);
								performUpdate = true;
								noComma = false;
							}

							if (InvPrtDate != _invPrtDate)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[InvPrtDate]=@InvPrtDate";
								SqlHelper.AddWithValue(cmd, "@InvPrtDate", InvPrtDate);
								performUpdate = true;
								noComma = false;
							}

							if (TimesInvPrinted != _timesInvPrinted)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[TimesInvPrinted]=@TimesInvPrinted";
								SqlHelper.AddWithValue(cmd, "@TimesInvPrinted", TimesInvPrinted);
								performUpdate = true;
								noComma = false;
							}

							if (Salesman1 != _salesman1)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Salesman1]=@Salesman1";
								SqlHelper.AddWithValue(cmd, "@Salesman1", SqlDbType.VarChar,
									SALESMAN1_SIZE, EvalSqlString(false, true, Salesman1));
								performUpdate = true;
								noComma = false;
							}

							if (Salesman2 != _salesman2)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Salesman2]=@Salesman2";
								SqlHelper.AddWithValue(cmd, "@Salesman2", SqlDbType.VarChar,
									SALESMAN2_SIZE, EvalSqlString(false, true, Salesman2));
								performUpdate = true;
								noComma = false;
							}

							if (Hold != _hold)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Hold]=@Hold";
								SqlHelper.AddWithValue(cmd, "@Hold", Hold);
								performUpdate = true;
								noComma = false;
							}

							if (MeasureDate != _measureDate)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[MeasureDate]=@MeasureDate";
								SqlHelper.AddWithValue(cmd, "@MeasureDate", MeasureDate);
								performUpdate = true;
								noComma = false;
							}

							if (LongPONum != _longPONum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[LongPONum]=@LongPONum";
								SqlHelper.AddWithValue(cmd, "@LongPONum", SqlDbType.VarChar,
									LONGPONUM_SIZE, EvalSqlString(false, true, LongPONum));
								performUpdate = true;
								noComma = false;
							}

							// TimeID, Occupied and PriceLevel are byte properties and go through
							// the same value-only overload as integers.
							if (TimeID != _timeID)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[TimeID]=@TimeID";
								SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);
								performUpdate = true;
								noComma = false;
							}

							if (Occupied != _occupied)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Occupied]=@Occupied";
								SqlHelper.AddWithValue(cmd, "@Occupied", Occupied);
								performUpdate = true;
								noComma = false;
							}

							if (SignatureLast != _signatureLast)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[SignatureLast]=@SignatureLast";
								SqlHelper.AddWithValue(cmd, "@SignatureLast", SqlDbType.VarChar,
									SIGNATURELAST_SIZE, EvalSqlString(false, true, SignatureLast));
								performUpdate = true;
								noComma = false;
							}

							if (Store != _store)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);
								performUpdate = true;
								noComma = false;
							}

							if (Map != _map)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Map]=@Map";
								SqlHelper.AddWithValue(cmd, "@Map", SqlDbType.VarChar,
									MAP_SIZE, EvalSqlString(false, true, Map));
								performUpdate = true;
								noComma = false;
							}

							if (Zone != _zone)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Zone]=@Zone";
								SqlHelper.AddWithValue(cmd, "@Zone", SqlDbType.VarChar,
									ZONE_SIZE, EvalSqlString(false, true, Zone));
								performUpdate = true;
								noComma = false;
							}

							// Bool properties are compared and bound as bool, although Init reads
							// their columns with GetByte.
							if (SalesRepLocked != _salesRepLocked)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[SalesRepLocked]=@SalesRepLocked";
								SqlHelper.AddWithValue(cmd, "@SalesRepLocked", SalesRepLocked);
								performUpdate = true;
								noComma = false;
							}

							if (Phase != _phase)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Phase]=@Phase";
								SqlHelper.AddWithValue(cmd, "@Phase", SqlDbType.VarChar,
									PHASE_SIZE, EvalSqlString(false, true, Phase));
								performUpdate = true;
								noComma = false;
							}

							if (Tract != _tract)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Tract]=@Tract";
								SqlHelper.AddWithValue(cmd, "@Tract", SqlDbType.VarChar,
									TRACT_SIZE, EvalSqlString(false, true, Tract));
								performUpdate = true;
								noComma = false;
							}

							if (Block != _block)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Block]=@Block";
								SqlHelper.AddWithValue(cmd, "@Block", SqlDbType.VarChar,
									BLOCK_SIZE, EvalSqlString(false, true, Block));
								performUpdate = true;
								noComma = false;
							}

							if (Lot != _lot)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Lot]=@Lot";
								SqlHelper.AddWithValue(cmd, "@Lot", SqlDbType.VarChar,
									LOT_SIZE, EvalSqlString(false, true, Lot));
								performUpdate = true;
								noComma = false;
							}

							if (Email != _email)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Email]=@Email";
								SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar,
									EMAIL_SIZE, EvalSqlString(false, false, Email));
								performUpdate = true;
								noComma = false;
							}

							if (AdSource != _adSource)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[AdSource]=@AdSource";
								SqlHelper.AddWithValue(cmd, "@AdSource", AdSource);
								performUpdate = true;
								noComma = false;
							}

							if (TaxStatusLocked != _taxStatusLocked)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[TaxStatusLocked]=@TaxStatusLocked";
								SqlHelper.AddWithValue(cmd, "@TaxStatusLocked", TaxStatusLocked);
								performUpdate = true;
								noComma = false;
							}

							if (OrderType != _orderType)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[OrderType]=@OrderType";
								SqlHelper.AddWithValue(cmd, "@OrderType", OrderType);
								performUpdate = true;
								noComma = false;
							}

							if (ServiceType != _serviceType)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[ServiceType]=@ServiceType";
								SqlHelper.AddWithValue(cmd, "@ServiceType", ServiceType);
								performUpdate = true;
								noComma = false;
							}

							if (ContractType != _contractType)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[ContractType]=@ContractType";
								SqlHelper.AddWithValue(cmd, "@ContractType", ContractType);
								performUpdate = true;
								noComma = false;
							}

							if (ERRM != _eRRM)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[ERRM]=@ERRM";
								SqlHelper.AddWithValue(cmd, "@ERRM", ERRM);
								performUpdate = true;
								noComma = false;
							}

							if (Closed != _closed)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Closed]=@Closed";
								SqlHelper.AddWithValue(cmd, "@Closed", Closed);
								performUpdate = true;
								noComma = false;
							}

							if (AgeFrom != _ageFrom)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[AgeFrom]=@AgeFrom";
								SqlHelper.AddWithValue(cmd, "@AgeFrom", AgeFrom);
								performUpdate = true;
								noComma = false;
							}

							if (Completed != _completed)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(cmd, "@Completed", SqlDbType.VarChar,
									COMPLETED_SIZE, EvalSqlString(false, true, Completed));
								performUpdate = true;
								noComma = false;
							}

							if (DispMatOnly != _dispMatOnly)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[DispMatOnly]=@DispMatOnly";
								SqlHelper.AddWithValue(cmd, "@DispMatOnly", DispMatOnly);
								performUpdate = true;
								noComma = false;
							}

							if (DispLabor != _dispLabor)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[DispLabor]=@DispLabor";
								SqlHelper.AddWithValue(cmd, "@DispLabor", DispLabor);
								performUpdate = true;
								noComma = false;
							}

							if (DispMiscCharge != _dispMiscCharge)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[DispMiscCharge]=@DispMiscCharge";
								SqlHelper.AddWithValue(cmd, "@DispMiscCharge", DispMiscCharge);
								performUpdate = true;
								noComma = false;
							}

							if (BidProHeaderSeqNum != _bidProHeaderSeqNum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[BidProHeaderSeqNum]=@BidProHeaderSeqNum";
								SqlHelper.AddWithValue(cmd, "@BidProHeaderSeqNum", BidProHeaderSeqNum);
								performUpdate = true;
								noComma = false;
							}

							if (OverHeadMarginPercent != _overHeadMarginPercent)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[OverHeadMarginPercent]=@OverHeadMarginPercent";
								SqlHelper.AddWithValue(cmd, "@OverHeadMarginPercent", OverHeadMarginPercent);
								performUpdate = true;
								noComma = false;
							}

							// OverHeadMarginBase and TaxCode are strings bound as Char of length
							// 1. AddOnInit turns an empty TaxCode into a single space.
							if (OverHeadMarginBase != _overHeadMarginBase)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[OverHeadMarginBase]=@OverHeadMarginBase";
								SqlHelper.AddWithValue(cmd, "@OverHeadMarginBase", SqlDbType.Char,
									1, EvalSqlString(false, true, OverHeadMarginBase));
								performUpdate = true;
								noComma = false;
							}

							if (TaxCode != _taxCode)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[TaxCode]=@TaxCode";
								SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.Char,
									1, EvalSqlString(false, true, TaxCode));
								performUpdate = true;
								noComma = false;
							}

							if (CommSplitPerc != _commSplitPerc)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[CommSplitPerc]=@CommSplitPerc";
								SqlHelper.AddWithValue(cmd, "@CommSplitPerc", CommSplitPerc);
								performUpdate = true;
								noComma = false;
							}

							if (ShipToLocked != _shipToLocked)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[ShipToLocked]=@ShipToLocked";
								SqlHelper.AddWithValue(cmd, "@ShipToLocked", ShipToLocked);
								performUpdate = true;
								noComma = false;
							}

							if (Origin != _origin)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Origin]=@Origin";
								SqlHelper.AddWithValue(cmd, "@Origin", Origin);
								performUpdate = true;
								noComma = false;
							}

							if (SubQuote != _subQuote)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[SubQuote]=@SubQuote";
								SqlHelper.AddWithValue(cmd, "@SubQuote", SubQuote);
								performUpdate = true;
								noComma = false;
							}

							if (Voided != _voided)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Voided]=@Voided";
								SqlHelper.AddWithValue(cmd, "@Voided", Voided);
								performUpdate = true;
								noComma = false;
							}

							if (Model != _model)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Model]=@Model";
								SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar,
									MODEL_SIZE, EvalSqlString(false, true, Model));
								performUpdate = true;
								noComma = false;
							}

							if (OrigQuoteNum != _origQuoteNum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[OrigQuoteNum]=@OrigQuoteNum";
								SqlHelper.AddWithValue(cmd, "@OrigQuoteNum", SqlDbType.VarChar,
									ORIGQUOTENUM_SIZE, EvalSqlString(false, true, OrigQuoteNum));
								performUpdate = true;
								noComma = false;
							}

							if (CA_RecycleFee != _cA_RecycleFee)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[CA_RecycleFee]=@CA_RecycleFee";
								SqlHelper.AddWithValue(cmd, "@CA_RecycleFee", CA_RecycleFee);
								performUpdate = true;
								noComma = false;
							}

							if (SqYdCarpet != _sqYdCarpet)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[SqYdCarpet]=@SqYdCarpet";
								SqlHelper.AddWithValue(cmd, "@SqYdCarpet", SqYdCarpet);
								performUpdate = true;
								noComma = false;
							}

							if (ApplyCARecycleFee != _applyCARecycleFee)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[ApplyCARecycleFee]=@ApplyCARecycleFee";
								SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", ApplyCARecycleFee);
								performUpdate = true;
								noComma = false;
							}

							if (Unit != _unit)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Unit]=@Unit";
								SqlHelper.AddWithValue(cmd, "@Unit", SqlDbType.VarChar,
									UNIT_SIZE, EvalSqlString(false, true, Unit));
								performUpdate = true;
								noComma = false;
							}

							if (Exported != _exported)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Exported]=@Exported";
								SqlHelper.AddWithValue(cmd, "@Exported", Exported);
								performUpdate = true;
								noComma = false;
							}

							if (LMSID != _lMSID)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[LMSID]=@LMSID";
								SqlHelper.AddWithValue(cmd, "@LMSID", SqlDbType.VarChar,
									LMSID_SIZE, EvalSqlString(false, true, LMSID));
								performUpdate = true;
								noComma = false;
							}

							if (LockTax != _lockTax)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[LockTax]=@LockTax";
								SqlHelper.AddWithValue(cmd, "@LockTax", LockTax);
								performUpdate = true;
								noComma = false;
							}

							if (PriceLevel != _priceLevel)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[PriceLevel]=@PriceLevel";
								SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);
								performUpdate = true;
								noComma = false;
							}

							if (Contact != _contact)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[Contact]=@Contact";
								SqlHelper.AddWithValue(cmd, "@Contact", SqlDbType.VarChar,
									CONTACT_SIZE, EvalSqlString(false, true, Contact));
								performUpdate = true;
								noComma = false;
							}

							if (TaxInclusive != _taxInclusive)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[TaxInclusive]=@TaxInclusive";
								SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);
								performUpdate = true;
								noComma = false;
							}

							if (InstallStore != _installStore)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[InstallStore]=@InstallStore";
								SqlHelper.AddWithValue(cmd, "@InstallStore", InstallStore);
								performUpdate = true;
								noComma = false;
							}

							if (InstallStoreLocked != _installStoreLocked)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[InstallStoreLocked]=@InstallStoreLocked";
								SqlHelper.AddWithValue(cmd, "@InstallStoreLocked", InstallStoreLocked);
								performUpdate = true;
								noComma = false;
							}

							// APILock is the longest VarChar column bound here, at APILOCK_SIZE of
							// 161.
							if (APILock != _aPILock)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[APILock]=@APILock";
								SqlHelper.AddWithValue(cmd, "@APILock", SqlDbType.VarChar,
									APILOCK_SIZE, EvalSqlString(false, true, APILock));
								performUpdate = true;
								noComma = false;
							}

							if (CustSeqNum != _custSeqNum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
								performUpdate = true;
								noComma = false;
							}

							if (HoldTypeSeqNum != _holdTypeSeqNum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[HoldTypeSeqNum]=@HoldTypeSeqNum";
								SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", HoldTypeSeqNum);
								performUpdate = true;
								noComma = false;
							}

							// Last of the per-column checks. A new column needs its own block
							// here, plus a field and property, an entry in BASE_QUERY and Init,
							// and a parameter in the INSERT.
							if (TaxCertSeqNum != _taxCertSeqNum)
							{
								cmd.CommandText += (noComma ? "" : ",") + "[TaxCertSeqNum]=@TaxCertSeqNum";
								SqlHelper.AddWithValue(cmd, "@TaxCertSeqNum", TaxCertSeqNum);
								performUpdate = true;
								noComma = false;
							}


							//Force Optimistic Locking if need be
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// The WHERE clause and its parameters are always added, even when no
							// column changed, but the command runs only when performUpdate is
							// true.
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// Optimistic lock: the row is updated only if its LastChangedDateTime
							// still equals the value this object holds. A null token uses IS NULL
							// because in SQL a comparison with NULL is never true, so
							// =@LastChangedDateTime would match no row.
							if (LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								// Uses the property, not the cached field, so Merge or
								// ResetFromCached can change which token is checked.
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no changed column, the UPDATE is skipped entirely and no "Save"
							// result is added, but PostSave still runs.
							if (performUpdate)
							{
								SqlResponse sqlResponse =
									SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								retval.AddResult("Save", sqlResponse);
								// When it succeeds, Refresh reloads the row. It picks up the new
								// audit values and resets every cached field, so a second Save
								// with no edits finds nothing to update.
								if (!sqlResponse.IsError)
									Refresh();
							}
							// Runs once validation has passed, whether or not the SQL succeeded.
							// Callers inspect retval for the write result.
							PostSave(retval, skipValidation);
						}
					}
					else
					{
						//Insert new record
						retval = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						// Insert path. PreSave and validation run as on the update path, but with
						// ModelOperation.Insert.
						PreSave(retval, skipValidation);

						//Perform Validation
						if (!skipValidation)
						{
							dv = GetDataValidator();

							// As in the update branch, a failing validation leaves retval.IsError
							// set and skips both the INSERT and PostSave.
							retval.Validation = dv.Validate(ModelOperation.Insert);
						}

						//Execute Insert if it passes validation
						if (!retval.IsError)
						{
							// Every column except SeqNum and the four audit columns is inserted,
							// regardless of the cached values. SeqNum comes from the identity
							// returned below, and Refresh reads back whatever audit values the new
							// row holds.
							cmd.CommandText = "INSERT INTO [dbo].[Header] ([Inv_Num],[Inv_Type],[Inv_Date],[Del_Date],[Prom_Date],[Due_Date],[Date_Paid],[DateEntered],[Cust_Name],[Cust_Addr1],[Cust_Addr2],[Cust_City],[Cust_State],[Cust_Zip],[Cust_County],[CustPONum],[Telephone1],[Job_Name],[JobAddr1],[JobAddr2],[Job_City],[Job_State],[Job_Zip],[Job_County],[Telephone2],[JobNumber],[Job_Type],[Mat_Only],[Labor],[MiscCharge],[CC_Tax],[MiscTax],[Inv_Total],[Grand_Inv_Total],[Disc_Rate],[Disc_Amt],[Tot_FC_Charge],[FC_Current],[Tot_Pay],[Balance],[Control_Num],[Orig_Inv_Type],[PrevHead],[NextHead],[Incl_CM],[Incl_Add_On],[Terms],[Tax_Status],[PartialBill],[OrigPBDate],[PBDate],[PBSeqNum],[PerRetainage],[RetainageTerms],[RetainageBilled],[InvPrtDate],[TimesInvPrinted],[Salesman1],[Salesman2],[Hold],[MeasureDate],[LongPONum],[TimeID],[Occupied],[SignatureLast],[Store],[Map],[Zone],[SalesRepLocked],[Phase],[Tract],[Block],[Lot],[Email],[AdSource],[TaxStatusLocked],[OrderType],[ServiceType],[ContractType],[ERRM],[Closed],[AgeFrom],[Completed],[DispMatOnly],[DispLabor],[DispMiscCharge],[BidProHeaderSeqNum],[OverHeadMarginPercent],[OverHeadMarginBase],[TaxCode],[CommSplitPerc],[ShipToLocked],[Origin],[SubQuote],[Voided],[Model],[OrigQuoteNum],[CA_RecycleFee],[SqYdCarpet],[ApplyCARecycleFee],[Unit],[Exported],[LMSID],[LockTax],[PriceLevel],[Contact],[TaxInclusive],[InstallStore],[InstallStoreLocked],[APILock],[CustSeqNum],[HoldTypeSeqNum],[TaxCertSeqNum]) VALUES (@Inv_Num,@Inv_Type,@Inv_Date,@Del_Date,@Prom_Date,@Due_Date,@Date_Paid,@DateEntered,@Cust_Name,@Cust_Addr1,@Cust_Addr2,@Cust_City,@Cust_State,@Cust_Zip,@Cust_County,@CustPONum,@Telephone1,@Job_Name,@JobAddr1,@JobAddr2,@Job_City,@Job_State,@Job_Zip,@Job_County,@Telephone2,@JobNumber,@Job_Type,@Mat_Only,@Labor,@MiscCharge,@CC_Tax,@MiscTax,@Inv_Total,@Grand_Inv_Total,@Disc_Rate,@Disc_Amt,@Tot_FC_Charge,@FC_Current,@Tot_Pay,@Balance,@Control_Num,@Orig_Inv_Type,@PrevHead,@NextHead,@Incl_CM,@Incl_Add_On,@Terms,@Tax_Status,@PartialBill,@OrigPBDate,@PBDate,@PBSeqNum,@PerRetainage,@RetainageTerms,@RetainageBilled,@InvPrtDate,@TimesInvPrinted,@Salesman1,@Salesman2,@Hold,@MeasureDate,@LongPONum,@TimeID,@Occupied,@SignatureLast,@Store,@Map,@Zone,@SalesRepLocked,@Phase,@Tract,@Block,@Lot,@Email,@AdSource,@TaxStatusLocked,@OrderType,@ServiceType,@ContractType,@ERRM,@Closed,@AgeFrom,@Completed,@DispMatOnly,@DispLabor,@DispMiscCharge,@BidProHeaderSeqNum,@OverHeadMarginPercent,@OverHeadMarginBase,@TaxCode,@CommSplitPerc,@ShipToLocked,@Origin,@SubQuote,@Voided,@Model,@OrigQuoteNum,@CA_RecycleFee,@SqYdCarpet,@ApplyCARecycleFee,@Unit,@Exported,@LMSID,@LockTax,@PriceLevel,@Contact,@TaxInclusive,@InstallStore,@InstallStoreLocked,@APILock,@CustSeqNum,@HoldTypeSeqNum,@TaxCertSeqNum)";
							// The parameters mirror the UPDATE bindings column for column, with
							// the same sizes and EvalSqlString flags. The order of the
							// AddWithValue calls does not matter because the command refers to
							// parameters by name.
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Inv_Type));
							SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);
							SqlHelper.AddWithValue(cmd, "@Del_Date", Del_Date);
							SqlHelper.AddWithValue(cmd, "@Prom_Date", Prom_Date);
							SqlHelper.AddWithValue(cmd, "@Due_Date", Due_Date);
							SqlHelper.AddWithValue(cmd, "@Date_Paid", Date_Paid);
							SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
							SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
							SqlHelper.AddWithValue(cmd, "@Cust_Addr1", SqlDbType.VarChar, CUST_ADDR1_SIZE, EvalSqlString(false, true, Cust_Addr1));
							SqlHelper.AddWithValue(cmd, "@Cust_Addr2", SqlDbType.VarChar, CUST_ADDR2_SIZE, EvalSqlString(false, true, Cust_Addr2));
							SqlHelper.AddWithValue(cmd, "@Cust_City", SqlDbType.VarChar, CUST_CITY_SIZE, EvalSqlString(false, true, Cust_City));
							SqlHelper.AddWithValue(cmd, "@Cust_State", SqlDbType.VarChar, CUST_STATE_SIZE, EvalSqlString(false, true, Cust_State));
							SqlHelper.AddWithValue(cmd, "@Cust_Zip", SqlDbType.VarChar, CUST_ZIP_SIZE, EvalSqlString(false, true, Cust_Zip));
							SqlHelper.AddWithValue(cmd, "@Cust_County", SqlDbType.VarChar, CUST_COUNTY_SIZE, EvalSqlString(false, true, Cust_County));
							SqlHelper.AddWithValue(cmd, "@CustPONum", SqlDbType.VarChar, CUSTPONUM_SIZE, EvalSqlString(false, true, CustPONum));
							SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));
							SqlHelper.AddWithValue(cmd, "@Job_Name", SqlDbType.VarChar, JOB_NAME_SIZE, EvalSqlString(false, true, Job_Name));
							SqlHelper.AddWithValue(cmd, "@JobAddr1", SqlDbType.VarChar, JOBADDR1_SIZE, EvalSqlString(false, true, JobAddr1));
							SqlHelper.AddWithValue(cmd, "@JobAddr2", SqlDbType.VarChar, JOBADDR2_SIZE, EvalSqlString(false, true, JobAddr2));
							SqlHelper.AddWithValue(cmd, "@Job_City", SqlDbType.VarChar, JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));
							SqlHelper.AddWithValue(cmd, "@Job_State", SqlDbType.VarChar, JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));
							SqlHelper.AddWithValue(cmd, "@Job_Zip", SqlDbType.VarChar, JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));
							SqlHelper.AddWithValue(cmd, "@Job_County", SqlDbType.VarChar, JOB_COUNTY_SIZE, EvalSqlString(false, true, Job_County));
							SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));
							SqlHelper.AddWithValue(cmd, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));
							SqlHelper.AddWithValue(cmd, "@Job_Type", Job_Type);
							SqlHelper.AddWithValue(cmd, "@Mat_Only", Mat_Only);
							SqlHelper.AddWithValue(cmd, "@Labor", Labor);
							SqlHelper.AddWithValue(cmd, "@MiscCharge", MiscCharge);
							SqlHelper.AddWithValue(cmd, "@CC_Tax", CC_Tax);
							SqlHelper.AddWithValue(cmd, "@MiscTax", MiscTax);
							SqlHelper.AddWithValue(cmd, "@Inv_Total", Inv_Total);
							SqlHelper.AddWithValue(cmd, "@Grand_Inv_Total", Grand_Inv_Total);
							SqlHelper.AddWithValue(cmd, "@Disc_Rate", Disc_Rate);
							SqlHelper.AddWithValue(cmd, "@Disc_Amt", Disc_Amt);
							SqlHelper.AddWithValue(cmd, "@Tot_FC_Charge", Tot_FC_Charge);
							SqlHelper.AddWithValue(cmd, "@FC_Current", FC_Current);
							SqlHelper.AddWithValue(cmd, "@Tot_Pay", Tot_Pay);
							SqlHelper.AddWithValue(cmd, "@Balance", Balance);
							SqlHelper.AddWithValue(cmd, "@Control_Num", SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));
							SqlHelper.AddWithValue(cmd, "@Orig_Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Orig_Inv_Type));
							SqlHelper.AddWithValue(cmd, "@PrevHead", PrevHead);
							SqlHelper.AddWithValue(cmd, "@NextHead", NextHead);
							SqlHelper.AddWithValue(cmd, "@Incl_CM", Incl_CM);
							SqlHelper.AddWithValue(cmd, "@Incl_Add_On", Incl_Add_On);
							SqlHelper.AddWithValue(cmd, "@Terms", SqlDbType.VarChar, TERMS_SIZE, EvalSqlString(false, true, Terms));
							SqlHelper.AddWithValue(cmd, "@Tax_Status", SqlDbType.Char, 1, EvalSqlString(false, true, Tax_Status));
							SqlHelper.AddWithValue(cmd, "@PartialBill", PartialBill);
							SqlHelper.AddWithValue(cmd, "@OrigPBDate", OrigPBDate);
							SqlHelper.AddWithValue(cmd, "@PBDate", PBDate);
							SqlHelper.AddWithValue(cmd, "@PBSeqNum", PBSeqNum);
							SqlHelper.AddWithValue(cmd, "@PerRetainage", PerRetainage);
							SqlHelper.AddWithValue(cmd, "@RetainageTerms", RetainageTerms);
							SqlHelper.AddWithValue(cmd, "@RetainageBilled", RetainageBilled);
							SqlHelper.AddWithValue(cmd, "@InvPrtDate", InvPrtDate);
							SqlHelper.AddWithValue(cmd, "@TimesInvPrinted", TimesInvPrinted);
							SqlHelper.AddWithValue(cmd, "@Salesman1", SqlDbType.VarChar, SALESMAN1_SIZE, EvalSqlString(false, true, Salesman1));
							SqlHelper.AddWithValue(cmd, "@Salesman2", SqlDbType.VarChar, SALESMAN2_SIZE, EvalSqlString(false, true, Salesman2));
							SqlHelper.AddWithValue(cmd, "@Hold", Hold);
							SqlHelper.AddWithValue(cmd, "@MeasureDate", MeasureDate);
							SqlHelper.AddWithValue(cmd, "@LongPONum", SqlDbType.VarChar, LONGPONUM_SIZE, EvalSqlString(false, true, LongPONum));
							SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);
							SqlHelper.AddWithValue(cmd, "@Occupied", Occupied);
							SqlHelper.AddWithValue(cmd, "@SignatureLast", SqlDbType.VarChar, SIGNATURELAST_SIZE, EvalSqlString(false, true, SignatureLast));
							SqlHelper.AddWithValue(cmd, "@Store", Store);
							SqlHelper.AddWithValue(cmd, "@Map", SqlDbType.VarChar, MAP_SIZE, EvalSqlString(false, true, Map));
							SqlHelper.AddWithValue(cmd, "@Zone", SqlDbType.VarChar, ZONE_SIZE, EvalSqlString(false, true, Zone));
							SqlHelper.AddWithValue(cmd, "@SalesRepLocked", SalesRepLocked);
							SqlHelper.AddWithValue(cmd, "@Phase", SqlDbType.VarChar, PHASE_SIZE, EvalSqlString(false, true, Phase));
							SqlHelper.AddWithValue(cmd, "@Tract", SqlDbType.VarChar, TRACT_SIZE, EvalSqlString(false, true, Tract));
							SqlHelper.AddWithValue(cmd, "@Block", SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(false, true, Block));
							SqlHelper.AddWithValue(cmd, "@Lot", SqlDbType.VarChar, LOT_SIZE, EvalSqlString(false, true, Lot));
							// Same false second flag for Email as on the UPDATE path.
							SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, false, Email));
							SqlHelper.AddWithValue(cmd, "@AdSource", AdSource);
							SqlHelper.AddWithValue(cmd, "@TaxStatusLocked", TaxStatusLocked);
							SqlHelper.AddWithValue(cmd, "@OrderType", OrderType);
							SqlHelper.AddWithValue(cmd, "@ServiceType", ServiceType);
							SqlHelper.AddWithValue(cmd, "@ContractType", ContractType);
							SqlHelper.AddWithValue(cmd, "@ERRM", ERRM);
							SqlHelper.AddWithValue(cmd, "@Closed", Closed);
							SqlHelper.AddWithValue(cmd, "@AgeFrom", AgeFrom);
							SqlHelper.AddWithValue(cmd, "@Completed", SqlDbType.VarChar, COMPLETED_SIZE, EvalSqlString(false, true, Completed));
							SqlHelper.AddWithValue(cmd, "@DispMatOnly", DispMatOnly);
							SqlHelper.AddWithValue(cmd, "@DispLabor", DispLabor);
							SqlHelper.AddWithValue(cmd, "@DispMiscCharge", DispMiscCharge);
							SqlHelper.AddWithValue(cmd, "@BidProHeaderSeqNum", BidProHeaderSeqNum);
							SqlHelper.AddWithValue(cmd, "@OverHeadMarginPercent", OverHeadMarginPercent);
							SqlHelper.AddWithValue(cmd, "@OverHeadMarginBase", SqlDbType.Char, 1, EvalSqlString(false, true, OverHeadMarginBase));
							SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.Char, 1, EvalSqlString(false, true, TaxCode));
							SqlHelper.AddWithValue(cmd, "@CommSplitPerc", CommSplitPerc);
							SqlHelper.AddWithValue(cmd, "@ShipToLocked", ShipToLocked);
							SqlHelper.AddWithValue(cmd, "@Origin", Origin);
							SqlHelper.AddWithValue(cmd, "@SubQuote", SubQuote);
							SqlHelper.AddWithValue(cmd, "@Voided", Voided);
							SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar, MODEL_SIZE, EvalSqlString(false, true, Model));
							SqlHelper.AddWithValue(cmd, "@OrigQuoteNum", SqlDbType.VarChar, ORIGQUOTENUM_SIZE, EvalSqlString(false, true, OrigQuoteNum));
							SqlHelper.AddWithValue(cmd, "@CA_RecycleFee", CA_RecycleFee);
							SqlHelper.AddWithValue(cmd, "@SqYdCarpet", SqYdCarpet);
							SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", ApplyCARecycleFee);
							SqlHelper.AddWithValue(cmd, "@Unit", SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
							SqlHelper.AddWithValue(cmd, "@Exported", Exported);
							SqlHelper.AddWithValue(cmd, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, EvalSqlString(false, true, LMSID));
							SqlHelper.AddWithValue(cmd, "@LockTax", LockTax);
							SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);
							SqlHelper.AddWithValue(cmd, "@Contact", SqlDbType.VarChar, CONTACT_SIZE, EvalSqlString(false, true, Contact));
							SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);
							SqlHelper.AddWithValue(cmd, "@InstallStore", InstallStore);
							SqlHelper.AddWithValue(cmd, "@InstallStoreLocked", InstallStoreLocked);
							SqlHelper.AddWithValue(cmd, "@APILock", SqlDbType.VarChar, APILOCK_SIZE, EvalSqlString(false, true, APILock));
							SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);
							SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", HoldTypeSeqNum);
							SqlHelper.AddWithValue(cmd, "@TaxCertSeqNum", TaxCertSeqNum);

							// The helper runs the insert and carries the new identity on its
							// response. Identity is read only when IsError is false.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							retval.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// The identity must be stored first because Refresh selects by
								// SeqNum. Afterwards ExistsInDatabase is true, so the next Save
								// updates this row.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(retval, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The response is only assigned inside the branches; if the command could not
				// be obtained, one is created here to carry the error.
				LOG.Error(ex);
				// If the exception came before either branch built its response, one is created
				// here. Update or Insert is chosen from ExistsInDatabase, so the recorded
				// operation matches what was attempted.
				if (retval == null) retval = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				retval.AddResult("Save", ex);
			}
			return retval;
		}
		#endregion Overridden Save Method

		#region Static Collection Methods
		/// <summary>
		/// 	<para>Inv_Num : 8</para>
		/// 	<para>Inv_Type : 1</para>
		/// 	<para>Inv_Date : 8</para>
		/// 	<para>Del_Date : 8</para>
		/// 	<para>Prom_Date : 8</para>
		/// 	<para>Due_Date : 8</para>
		/// 	<para>Date_Paid : 8</para>
		/// 	<para>DateEntered : 8</para>
		/// 	<para>Cust_Name : 80</para>
		/// 	<para>Cust_Addr1 : 30</para>
		/// 	<para>Cust_Addr2 : 30</para>
		/// 	<para>Cust_City : 30</para>
		/// 	<para>Cust_State : 5</para>
		/// 	<para>Cust_Zip : 10</para>
		/// 	<para>Cust_County : 30</para>
		/// 	<para>CustPONum : 12</para>
		/// 	<para>Telephone1 : 12</para>
		/// 	<para>Job_Name : 80</para>
		/// 	<para>JobAddr1 : 30</para>
		/// 	<para>JobAddr2 : 30</para>
		/// 	<para>Job_City : 30</para>
		/// 	<para>Job_State : 5</para>
		/// 	<para>Job_Zip : 10</para>
		/// 	<para>Job_County : 30</para>
		/// 	<para>Telephone2 : 12</para>
		/// 	<para>JobNumber : 30</para>
		/// 	<para>Job_Type : 4</para>
		/// 	<para>Mat_Only : 8</para>
		/// 	<para>Labor : 8</para>
		/// 	<para>MiscCharge : 8</para>
		/// 	<para>CC_Tax : 8</para>
		/// 	<para>MiscTax : 8</para>
		/// 	<para>Inv_Total : 8</para>
		/// 	<para>Grand_Inv_Total : 8</para>
		/// 	<para>Disc_Rate : 8</para>
		/// 	<para>Disc_Amt : 8</para>
		/// 	<para>Tot_FC_Charge : 8</para>
		/// 	<para>FC_Current : 8</para>
		/// 	<para>Tot_Pay : 8</para>
		/// 	<para>Balance : 8</para>
		/// 	<para>Control_Num : 8</para>
		/// 	<para>Orig_Inv_Type : 1</para>
		/// 	<para>PrevHead : 4</para>
		/// 	<para>NextHead : 4</para>
		/// 	<para>Incl_CM : 4</para>
		/// 	<para>Incl_Add_On : 4</para>
		/// 	<para>Terms : 10</para>
		/// 	<para>Tax_Status : 1</para>
		/// 	<para>PartialBill : 4</para>
		/// 	<para>OrigPBDate : 9</para>
		/// 	<para>PBDate : 9</para>
		/// 	<para>PBSeqNum : 4</para>
		/// 	<para>PerRetainage : 8</para>
		/// 	<para>RetainageTerms : 4</para>
		/// 	<para>RetainageBilled : 4</para>
		/// 	<para>InvPrtDate : 8</para>
		/// 	<para>TimesInvPrinted : 4</para>
		/// 	<para>Salesman1 : 25</para>
		/// 	<para>Salesman2 : 25</para>
		/// 	<para>Hold : 4</para>
		/// 	<para>MeasureDate : 8</para>
		/// 	<para>LongPONum : 30</para>
		/// 	<para>TimeID : 1</para>
		/// 	<para>Occupied : 1</para>
		/// 	<para>SignatureLast : 25</para>
		/// 	<para>Store : 4</para>
		/// 	<para>Map : 21</para>
		/// 	<para>Zone : 11</para>
		/// 	<para>SalesRepLocked : ?</para>
		/// 	<para>Phase : 25</para>
		/// 	<para>Tract : 25</para>
		/// 	<para>Block : 25</para>
		/// 	<para>Lot : 25</para>
		/// 	<para>Email : 100</para>
		/// 	<para>AdSource : 4</para>
		/// 	<para>TaxStatusLocked : ?</para>
		/// 	<para>OrderType : 4</para>
		/// 	<para>ServiceType : 4</para>
		/// 	<para>ContractType : 4</para>
		/// 	<para>ERRM : ?</para>
		/// 	<para>Closed : 8</para>
		/// 	<para>AgeFrom : 8</para>
		/// 	<para>Completed : 8</para>
		/// 	<para>DispMatOnly : 8</para>
		/// 	<para>DispLabor : 8</para>
		/// 	<para>DispMiscCharge : 8</para>
		/// 	<para>BidProHeaderSeqNum : 4</para>
		/// 	<para>OverHeadMarginPercent : 8</para>
		/// 	<para>OverHeadMarginBase : 1</para>
		/// 	<para>InsertedBy : 100</para>
		/// 	<para>InsertedDateTime : ?</para>
		/// 	<para>LastChangedBy : 100</para>
		/// 	<para>LastChangedDateTime : ?</para>
		/// 	<para>TaxCode : 1</para>
		/// 	<para>CommSplitPerc : 8</para>
		/// 	<para>ShipToLocked : ?</para>
		/// 	<para>Origin : 4</para>
		/// 	<para>SubQuote : ?</para>
		/// 	<para>Voided : ?</para>
		/// 	<para>Model : 30</para>
		/// 	<para>OrigQuoteNum : 8</para>
		/// 	<para>CA_RecycleFee : 8</para>
		/// 	<para>SqYdCarpet : 8</para>
		/// 	<para>ApplyCARecycleFee : ?</para>
		/// 	<para>Unit : 30</para>
		/// 	<para>Exported : ?</para>
		/// 	<para>LMSID : 18</para>
		/// 	<para>LockTax : ?</para>
		/// 	<para>PriceLevel : 1</para>
		/// 	<para>Contact : 30</para>
		/// 	<para>TaxInclusive : ?</para>
		/// 	<para>InstallStore : 4</para>
		/// 	<para>InstallStoreLocked : ?</para>
		/// 	<para>APILock : 161</para>
		/// 	<para>CustSeqNum : 4</para>
		/// 	<para>HoldTypeSeqNum : 4</para>
		/// 	<para>TaxCertSeqNum : 4</para>
		/// </summary>
		#endregion

		#region AbstractModel Methods
		/// <summary>
		/// Reload field values from the existing record who has an identical SeqNum
		/// in the database
		/// </summary>
		public override bool Refresh()
		{
			// Returns true only when a row with the current SeqNum was found and loaded. A missing
			// row or an exception leaves every field as it was and returns false; exceptions are
			// logged, not thrown.
			bool retval = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Uses the same column list as every other full-row reader in the class, so
					// Init's ordinals line up.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init overwrites both properties and cached fields, discarding any
							// unsaved edits on this object.
							Init(rs);
							retval = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A database error here is not distinguishable from a missing row by the return
				// value; only the log records it.
				LOG.Error(ex);
				retval = false;
			}
			return retval;
		}
		#endregion AbstractModel Methods
		
		#region Get
		/// <summary>
		/// Get the object with the associated primary key
		/// </summary>
		public static Header Get(int SeqNum)
		{
			// Returns null when no row has this key or when the query throws. Callers can tell the
			// two apart only through the log.
			Header retval = null;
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
							// Uses the internal reader constructor, which also runs AddOnInit.
							retval = new Header(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = null;
			}
			return retval;
		}
		
		/// <summary>
		/// Get the objects with the primary keys specified in the argument list
		/// </summary>
		public static List<Header> Get(List<int> SeqNum)
		{
			// Loads every header whose SeqNum is in the list, in whatever order the server returns
			// them. Keys with no row are simply absent from the result.
			List<Header> retval = new List<Header>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";

					// SqlHelper.AddSqlInClause completes the WHERE clause with an IN test on
					// [SeqNum], built from the list using the @Param prefix.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new Header(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On failure, a fresh empty list replaces any partially filled one, so callers
				// never receive part of a result.
				retval = new List<Header>();
			}
			return retval;
		}
		#endregion
		#region Reset Methods

		/// <summary>
		/// Discards unsaved edits by copying every cached field back into its property, including
		/// SeqNum and the audit columns. Afterwards Save finds no differences and skips the UPDATE.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Inv_Num = _inv_Num;
			Inv_Type = _inv_Type;
			Inv_Date = _inv_Date;
			Del_Date = _del_Date;
			Prom_Date = _prom_Date;
			Due_Date = _due_Date;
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
			TimesInvPrinted = _timesInvPrinted;
			Salesman1 = _salesman1;
			Salesman2 = _salesman2;
			Hold = _hold;
			MeasureDate = _measureDate;
			LongPONum = _longPONum;
			TimeID = _timeID;
			Occupied = _occupied;
			SignatureLast = _signatureLast;
			Store = _store;
			Map = _map;
			Zone = _zone;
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
			ERRM = _eRRM;
			Closed = _closed;
			AgeFrom = _ageFrom;
			Completed = _completed;
			DispMatOnly = _dispMatOnly;
			DispLabor = _dispLabor;
			DispMiscCharge = _dispMiscCharge;
			BidProHeaderSeqNum = _bidProHeaderSeqNum;
			OverHeadMarginPercent = _overHeadMarginPercent;
			OverHeadMarginBase = _overHeadMarginBase;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			TaxCode = _taxCode;
			CommSplitPerc = _commSplitPerc;
			ShipToLocked = _shipToLocked;
			Origin = _origin;
			SubQuote = _subQuote;
			Voided = _voided;
			Model = _model;
			OrigQuoteNum = _origQuoteNum;
			CA_RecycleFee = _cA_RecycleFee;
			SqYdCarpet = _sqYdCarpet;
			ApplyCARecycleFee = _applyCARecycleFee;
			Unit = _unit;
			Exported = _exported;
			LMSID = _lMSID;
			LockTax = _lockTax;
			PriceLevel = _priceLevel;
			Contact = _contact;
			TaxInclusive = _taxInclusive;
			InstallStore = _installStore;
			InstallStoreLocked = _installStoreLocked;
			APILock = _aPILock;
			CustSeqNum = _custSeqNum;
			HoldTypeSeqNum = _holdTypeSeqNum;
			TaxCertSeqNum = _taxCertSeqNum;
		}
		#endregion Reset Methods

		#region Overriden Delete Method

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Created up front, unlike in Save, so the catch block can always attach the
			// exception.
			OperationResponseList retval = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					//Perform Validation
					if (!skipValidation)
					{
						dv = GetDataValidator();

						// Delete validation runs before the command is built. A failing result
						// skips both the DELETE and PostDelete.
						retval.Validation = dv.Validate(ModelOperation.Delete);
					}

					//Execute Delete if it passes validation
					if (!retval.IsError)
					{
						// Matches the row by SeqNum alone.
						cmd.CommandText = "DELETE FROM [dbo].[Header] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						retval.AddResult("Delete", sqlResponse);
						// PostDelete runs after the result is recorded, whether the DELETE
						// succeeded or reported an error.
						PostDelete(retval);
						if (!sqlResponse.IsError)
						{
							// On success, the key and audit fields are cleared in both property
							// and cache, while every other column is kept. ExistsInDatabase turns
							// false, and a later Save would insert the same data as a new row.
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
				retval.AddResult("Delete", ex);
			}
			return retval;
		}
		#endregion Overriden Delete Method

		public override String ToString()
		{
			// Returns the constant type name, not any field value.
			return "Header";
		}
		public override bool Equals(object obj)
		{
			// Two headers are equal when their SeqNum matches, whatever their other values. Two
			// unsaved headers both have SeqNum 0 and therefore compare equal.
			return obj != null && obj is Header && ((Header) obj).SeqNum == SeqNum;
		}
		public override int GetHashCode()
		{
			// Hashes the same key that Equals compares. A header stored in a hash-based collection
			// must not be inserted or deleted while stored, since both change SeqNum and so its
			// hash.
			return SeqNum.GetHashCode();
		}

		#region Virtual Methods

		/// <summary>
		/// Called by every constructor and by Merge. It is the place for defaults that must hold
		/// after any kind of load or copy.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
			// Base initialization runs first, then the Header-specific defaults.
			base.AddOnInit(isDefaultConstructor);
			// An empty Inv_Type, Orig_Inv_Type or TaxCode becomes a single space; all three are
			// bound as Char of length 1 in Save. Only the property changes, so if the cached field
			// holds the empty string, Save treats that column as changed.
			if(Inv_Type == "") Inv_Type = " "; // must initalize
			if (Orig_Inv_Type == "") Orig_Inv_Type = " "; // must initalize
			if (TaxCode == "") TaxCode = " "; // must initalize
			if (isDefaultConstructor)
			{
				// Runs only on the default-constructor path. It fetches a default price level for
				// CustSeqNum, which is still 0 here, and casts it to byte. The other constructors
				// reach this line through this() before they overwrite PriceLevel.
				PriceLevel = (byte)Customer.GetDefaultPriceLevel(CustSeqNum);
			}
		}

		public override IDataValidator GetDataValidator()
		{
			// A new validator is built on every call. Save and Delete call this only when
			// skipValidation is false.
			return new HeaderValidator(this);
		}

		#endregion Virtual Methods

		#region Commenting Members

		public int CommentRecordSeqNum
		{
			get
			{
				// Comments attach to the header by its numeric key, so an unsaved header reports
				// 0.
				return SeqNum;
			}
		}

		#endregion Commenting Members

		#region Attachments Methods
		/// <summary>
		/// Provides the proper picture group by invoice type (Header or ClaimHead)
		/// </summary>
		public PictureGroups AttachmentPictureGroup
		{
			get
			{
				// When IsClaim is true the claim picture group is used; in every other case the
				// header picture group is used.
				if (IsClaim)
					return PictureGroups.ClaimHeadPictures;
				else
					return PictureGroups.HeaderPictures;
			}
		}

		public bool HasValidParams
		{
			get
			{
				// Attachments require a positive key. An unsaved header's 0 and any negative value
				// are both rejected.
				if (SeqNum > 0)
					return true;
				else
					return false;
			}
		}

		public string AttachmentParam1
		{
			get
			{
				// The key is passed as text. AttachmentParam2 and AttachmentParam3 are always
				// empty, so this is the only attachment value that identifies the header.
				return SeqNum.ToString();
			}
		}
		#endregion Attachments Methods

		#region GetByLastChangedDate
		/// <summary>
		/// Each matching row becomes a Header through the reader constructor. Any exception is
		/// logged and a fresh empty list is returned instead of a partial one.
		/// </summary>
		public static List<Header> GetByLastChangedDate(DateTime start, DateTime end)
		{
			List<Header> retval = new List<Header>();

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " WHERE [inv_num] in ('CG263915')";
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new Header(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = new List<Header>();
			}
			return retval;
		}
		#endregion GetByLastChangedDate

		public string AttachmentParam2
		{
			get
			{
				return "";
			}
		}
		public string AttachmentParam3
		{
			get
			{
				return "";
			}
		}


		public LockType LockType
		{
			get
			{
				// A claim reports LockType.Claim and everything else LockType.Header. Together
				// with LockValue1 this identifies the lock, so changing Inv_Type or Inv_Num
				// changes the lock identity this object reports.
				if (IsClaim)
					return LockType.Claim;
				else
					return LockType.Header;
			}
		}

		public object LockValue1
		{
			get
			{
				// Locks are keyed by invoice number rather than SeqNum, so a header that has not
				// been saved but already has an Inv_Num still reports a lock value.
				return Inv_Num;
			}
		}

		public object LockValue2
		{
			get
			{
				// Only the first lock value is used; this one and LockValue3 are always null.
				return null;
			}
		}

		public object LockValue3
		{
			get
			{
				return null;
			}
		}

		public bool HasJobShipInfo()
		{
			bool retval = false;

			// All five of Job_Name, JobAddr1, Job_City, Job_State and Job_Zip must contain
			// something other than whitespace; JobAddr2, Job_County and Telephone2 are not
			// checked. Example: a Job_Zip of three spaces makes the result false.
			if (!string.IsNullOrWhiteSpace(Job_Name) &&
				!string.IsNullOrWhiteSpace(JobAddr1) &&
				!string.IsNullOrWhiteSpace(Job_City) &&
				!string.IsNullOrWhiteSpace(Job_State) &&
				!string.IsNullOrWhiteSpace(Job_Zip))
				retval = true;

			return retval;
		}

		public override string FriendlyNameOverride
		{
			get
			{
				// Same table name that DefaultFriendlyName returns.
				return TABLE;
			}
		}

		public override string FriendlyIdentityOverride
		{
			get
			{
				// A saved header is identified by Inv_Num. An unsaved one returns an empty string,
				// whatever Inv_Num holds.
				return ExistsInDatabase ? Inv_Num : "";
			}
		}

		#region Invoice Helpers
		public bool IsOrder
		{
			get
			{
				// Each of these type checks maps Inv_Type through
				// InvoiceTypeMethods.GetInvoiceType and compares the result with one InvoiceType
				// value. The mapping is repeated on every read, so changing Inv_Type changes the
				// answer immediately.
				return InvoiceTypeMethods.GetInvoiceType(Inv_Type) == InvoiceType.OriginalInvoice;
			}
		}

		public bool IsWebOrder
		{
			get
			{
				return InvoiceTypeMethods.GetInvoiceType(Inv_Type) == InvoiceType.WebOrder;
			}
		}

		public bool IsClaim
		{
			get
			{
				return InvoiceTypeMethods.GetInvoiceType(Inv_Type) == InvoiceType.Claim;
			}
		}

		public bool IsOverage
		{
			get
			{
				return InvoiceTypeMethods.GetInvoiceType(Inv_Type) == InvoiceType.Overage;
			}
		}

		public bool IsAddon
		{
			get
			{
				return InvoiceTypeMethods.GetInvoiceType(Inv_Type) == InvoiceType.AddOn;
			}
		}

		public bool IsCreditMemo
		{
			get
			{
				return InvoiceTypeMethods.GetInvoiceType(Inv_Type) == InvoiceType.CreditMemo;
			}
		}

		public bool IsBookedOrJobcosted
		{
			get
			{
				// True when either of the rules below holds; see the example on IsJobCosted.
				return IsJobCosted || IsBooked;
			}
		}

		public bool IsJobCosted
		{
			get
			{
				bool jobCosted = false;
				// Only original invoices, web orders and claims can be job-costed; every other
				// type returns false.
				InvoiceType invoiceType = InvoiceTypeMethods.GetInvoiceType(Inv_Type);
				if (invoiceType == InvoiceType.OriginalInvoice || invoiceType == InvoiceType.WebOrder || invoiceType == InvoiceType.Claim)
				{
					// With ERRM set, the record needs a Closed date; without it, a Del_Date.
					// Example: an original invoice with ERRM true, Del_Date set and Closed null is
					// not job-costed. IsBooked is true for it, though, so IsBookedOrJobcosted is
					// still true. Once Closed is set, it becomes job-costed as well.
					if ((ERRM && Closed != null) || (!ERRM && Del_Date != null))
					{
						jobCosted = true;
					}
				}
				return jobCosted;
			}
		}

		public bool IsBooked
		{
			get
			{
				// Does not look at Inv_Type, so any type with ERRM set and a Del_Date counts as
				// booked.
				return ERRM && Del_Date != null;
			}
		}

		public string CustomerFirstName
		{
			get
			{
				// Takes element 0 of Customer.Split applied to Cust_Name. CustomerLastName takes
				// element 1 of the same split, and the two ship-to properties do the same with
				// Job_Name.
				return Customer.Split(Cust_Name)[0];
			}
		}

		public string CustomerLastName
		{
			get
			{
				return Customer.Split(Cust_Name)[1];
			}
		}

		public string ShipToFirstName
		{
			get
			{
				return Customer.Split(Job_Name)[0];
			}
		}

		public string ShipToLastName
		{
			get
			{
				return Customer.Split(Job_Name)[1];
			}
		}

		/// <summary>
		/// Check if the customer changed or not
		/// </summary>
		public bool CustomerChanged
		{
			get
			{
				// Compares current properties with cached values for the customer key, name and
				// first telephone only. True means at least one of them was edited since the last
				// load, copy or save; address fields are not considered.
				return _custSeqNum != CustSeqNum ||
					_cust_Name != Cust_Name ||
					_telephone1 != Telephone1;
			}
		}
		#endregion Invoice Helpers


		public Zenlavo.Model.Flags.Occupied OccupiedFlag
		{
			get
			{
				// Converts the stored byte to the Occupied flag type and back through
				// OccupiedHelper.Get. Setting this property therefore changes Occupied, which Save
				// will then write as a changed column.
				return OccupiedHelper.Get(Occupied);
			}
			set
			{
				Occupied = OccupiedHelper.Get(value);
			}
		}
		#region CMNotes
		public List<CMNOTES> GetRemarks()
		{
			// Passes the cached key, the value from the last load or save, rather than the SeqNum
			// property. For a header that was never loaded or saved, this is 0.
			return CMNOTES.GetRemarks(SourceDestinationTable.Header, _seqNum);
		}
		#endregion CMNotes



		public static List<Header> GetNetSuiteInvoices()
		{
			List<Header> retval = new List<Header>();

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Selects headers whose Del_Date column equals the string form of Date.Now.
					// Init reads Del_Date with GetString, so the match depends on both sides using
					// the same text format.
					cmd.CommandText = BASE_QUERY + " WHERE [Del_Date] = @start";
					SqlHelper.AddWithValue(cmd, "@start", Date.Now.ToString());
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new Header(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure yields an empty list, which callers cannot tell apart from a day
				// with no matching rows.
				LOG.Error(ex);
				retval = new List<Header>();
			}
			return retval;
		}

		/// <summary>
		/// Get the object with the input inv number and type
		/// </summary>
		public static Header Get(string invNum, InvoiceType invoiceType = InvoiceType.OriginalInvoice)
		{
			Header retval = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// The trailing space lets the optional type condition be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@InvNum ";
					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);
					// AddOn, Overage, Claim and CreditMemo add an Inv_Type filter of 'A', 'O', 'L'
					// or 'C'. Any other value, including the default OriginalInvoice, adds no
					// filter, so the first header read with that Inv_Num is returned whatever its
					// type.
					switch (invoiceType)
					{
						case InvoiceType.AddOn:
							cmd.CommandText += "AND [Inv_Type]='A'";
							break;
						case InvoiceType.Overage:
							cmd.CommandText += "AND [Inv_Type]='O'";
							break;
						case InvoiceType.Claim:
							cmd.CommandText += "AND [Inv_Type]='L'";
							break;
						case InvoiceType.CreditMemo:
							cmd.CommandText += "AND [Inv_Type]='C'";
							break;
					}

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row read is used; further matches are ignored.
						if (rs.Read())
						{
							retval = new Header(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = null;
			}
			return retval;
		}

		public static Header GetByJobNameWithTodaysDate(string jobName, InvoiceType invoiceType = InvoiceType.OriginalInvoice)
		{
			Header retval = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Matches headers with the given Job_Name that were inserted on the database
					// server's current date, by casting both InsertedDateTime and GETDATE() to
					// date. Rows with a NULL InsertedDateTime never match. The first row read is
					// returned, or null when there is none or on error.
					cmd.CommandText = BASE_QUERY + "WHERE cast(InsertedDateTime as date) =  CAST( GETDATE() AS Date ) and [Job_Name]=@jobName ";
					SqlHelper.AddWithValue(cmd, "@jobName", jobName);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							retval = new Header(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Get all the overages listed for a specific header
		/// </summary>
		public static List<Header> GetOverages(String invNum)
		{
			List<Header> records = new List<Header>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Overages are linked to their parent through Control_Num, which is matched
					// against the given invoice number. Only rows of type 'O' are returned, and an
					// empty list means none were found or the query failed.
					cmd.CommandText = BASE_QUERY + "WHERE [Control_Num]=@InvNum AND [Inv_Type] In ('O')";
					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							records.Add(new Header(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				records = new List<Header>();
			}
			return records;
		}

		/// <summary>
		/// Get all the claims listed for a specific header
		/// </summary>
		public static List<Header> GetClaims(String invNum)
		{
			List<Header> records = new List<Header>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Same Control_Num link, limited to claim rows of type 'L'.
					cmd.CommandText = BASE_QUERY + "WHERE [Control_Num]=@InvNum AND [Inv_Type] In ('L')";
					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							records.Add(new Header(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				records = new List<Header>();
			}
			return records;
		}

		/// <summary>
		/// Get all the Change orders listed for a specific header
		/// </summary>
		public static List<Header> GetChangeOrders(String invNum)
		{
			List<Header> records = new List<Header>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Change orders here are add-ons and credit memos, Inv_Type 'A' or 'C', linked
					// by Control_Num.
					cmd.CommandText = BASE_QUERY + "WHERE [Control_Num]=@InvNum AND [Inv_Type] In ('A','C')";
					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							records.Add(new Header(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				records = new List<Header>();
			}
			return records;
		}

		/// <summary>
		/// Get the object with the input invNum and a list of inv type
		/// </summary>
		public static Header Get(string invNum, List<InvoiceType> invoiceTypes)
		{
			Header retval = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Each requested InvoiceType is turned into its stored code by
					// GetInvoiceTypeString, so the list can be matched against Inv_Type in one IN
					// test.
					List<string> typeStrings = new List<string>();
					foreach (InvoiceType invType in invoiceTypes)
					{
						typeStrings.Add(InvoiceTypeMethods.GetInvoiceTypeString(invType));
					}

					cmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@InvNum ";
					// AddSqlInClause appends the Inv_Type IN condition after the Inv_Num test.
					// @InvNum can be bound afterwards because parameters are looked up by name
					// when the command runs.
					SqlHelper.AddSqlInClause<string>(cmd, "@InvType", "Inv_Type", typeStrings, true);
					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// As with the other single-row getters, only the first matching row is
						// kept, and null is returned when none is found or on error.
						if (rs.Read())
						{
							retval = new Header(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = null;
			}
			return retval;
		}

		public static bool RecordExist(Int32 inSeqNum)
		{
			bool retval = false;
			// Unlike the other queries in this class, this method has no try/catch, so connection
			// or SQL errors propagate to the caller.
			using (SqlCommand comm = Database.DbLogon.SqlCommand)
			{
				comm.CommandText
					 = "Select " +
							"Count(*) " +
					   "From " +
							TABLE +
					   " Where " +
							"SeqNum = @SeqNum";
				SqlHelper.AddWithValue(comm, "@SeqNum", inSeqNum);

				// ExecuteScalar receives 0 as its fallback. The method returns true when the count
				// is above 0.
				retval = SqlHelper.ExecuteScalar<int>(comm, 0) > 0;
			}
			return retval;
		}


		#region Invoice Number Helpers
		public static string GetInvoiceNumber(int seqNum)
		{
			String retval = "";
			try
			{
				using (SqlCommand comm = Database.DbLogon.SqlCommand)
				{
					comm.CommandText = "SELECT [Inv_Num] FROM [dbo].[Header] WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(comm, "@SeqNum", seqNum);

					// "" is the fallback handed to ExecuteScalar, and the catch also returns "",
					// so an empty result covers both a missing row and a failure.
					retval = SqlHelper.ExecuteScalar<String>(comm, "");
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				retval = "";
			}
			return retval;
		}

		/// <summary>
		/// Get the invoice numbers related to a seq nums list.
		/// </summary>
		public static Dictionary<int, string> GetInvoiceNumbers(List<int> SeqNum)
		{
			Dictionary<int, string> retval = new Dictionary<int, string>();
			try
			{
				using (SqlCommand comm = Database.DbLogon.SqlCommand)
				{
					// Only the key and invoice number are selected, so no full row is read; the IN
					// test on [SeqNum] is appended by AddSqlInClause as in Get(List<int>).
					comm.CommandText = "SELECT [SeqNum],[Inv_Num] FROM [dbo].[Header] WHERE ";

					SqlHelper.AddSqlInClause<int>(comm, "@Param", "[SeqNum]", SeqNum);
					using (SqlDataReader rs = comm.ExecuteReader())
					{
						int readSeqnum = 0;
						while (rs.Read())
						{
							readSeqnum = rs.GetInt32(0);
							// The ContainsKey check keeps the first invoice number read for a key,
							// so a key that appears more than once in the result cannot make
							// Dictionary.Add throw.
							if (!retval.ContainsKey(readSeqnum))
							{
								retval.Add(readSeqnum, rs.GetString(1));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On failure the partly filled dictionary is replaced by an empty one, so callers
				// receive all of the result or none of it.
				retval = new Dictionary<int, string>();
			}
			return retval;
		}
		#endregion Invoice Number Helpers
	}
}
