using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace Zenlavo.Model.Common
{
    /// <summary>
	/// <para>
	/// An object representation of the Estimate table.
	/// </para>
	/// 
	/// <para>
	/// Class generated: 2/9/2024 12:35:36 PM 
	/// </para>
	/// </summary>
	/// <remarks>
	/// Class generated: 2/9/2024 12:35:36 PM  <br />
	/// 1. To save any modifications to this file it must be checked out: Model/Common/Estimate.cs  <br />
	/// 2. To help separate custom business logic from generated code use the AddOnInit() method (see below).
	/// </remarks>
	public class Estimate : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ILockable
    {
        #region Constructors Auto-Generated

        ///<summary>
        ///Default constructor that initializes all fields to their default values.
		///This constructor is typically used to create new instances of the class.
        ///</summary>
        public Estimate()
        {
			// Defaults need to be in sync with the DEFAULT Constructor and TABLE Constructor
            SeqNum = _seqNum = 0;
            Inv_Num = _inv_Num = "";
            Inv_Type = _inv_Type = "";
            // Optional dates start as null, not as an empty Date.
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
            TimeID = _timeID = 0;
            Occupied = _occupied = 0;
            SignatureLast = _signatureLast = "";
            Store = _store = 0;
            Map = _map = "";
            Zone = _zone = "";
            SalesRepLocked = _salesRepLocked = false;
            Phase = _phase = "";
            Tract = _tract = "";
            Block = _block = "";
            Lot = _lot = "";
            Email = _email = "";
            AdSource = _adSource = 0;
            TaxStatusLocked = _taxStatusLocked = false;
            OrderType = _orderType = 0;
            ServiceType = _serviceType = 0;
            ContractType = _contractType = 0;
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
            TaxCode = _taxCode = "";
            CommSplitPerc = _commSplitPerc = 0;
            ShipToLocked = _shipToLocked = false;
            Origin = _origin = 0;
            SubQuote = _subQuote = false;
            Voided = _voided = false;
            Model = _model = "";
            OrigQuoteNum = _origQuoteNum = "";
            CA_RecycleFee = _cA_RecycleFee = 0;
            SqYdCarpet = _sqYdCarpet = 0;
            ApplyCARecycleFee = _applyCARecycleFee = false;
            Unit = _unit = "";
            Exported = _exported = false;
            LMSID = _lMSID = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            LockTax = _lockTax = false;
            PriceLevel = _priceLevel = 0;
            Contact = _contact = "";
            TaxInclusive = _taxInclusive = false;
            InstallStore = _installStore = 0;
            InstallStoreLocked = _installStoreLocked = false;
            APILock = _aPILock = "";
            CustSeqNum = _custSeqNum = 0;
            HoldTypeSeqNum = _holdTypeSeqNum = 0;
            TaxCertSeqNum = _taxCertSeqNum = 0;

            // AddOnInit runs after every field has its default. It may overwrite Inv_Type,
            // Orig_Inv_Type, TaxCode and PriceLevel, but only the properties, not their cached
            // copies.
            AddOnInit(true);
        }

        /// <summary>
        /// Copies every column of another estimate. With clearPrimaryKey true, SeqNum stays 0, so
        /// ExistsInDatabase is false and a later Save inserts a new row instead of updating the
        /// source.
        /// </summary>
        public Estimate(Estimate estimate, bool clearPrimaryKey = true) : this()
        {
			// A null source leaves the object at the defaults set by the default constructor.
			// AddOnInit is not run a second time in that case.
			if (estimate != null)
			{
                // Only when clearPrimaryKey is false do both objects share a key. A Save on either
                // one then updates the same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = estimate.SeqNum;
                }
				Inv_Num = _inv_Num = estimate.Inv_Num;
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
				// The audit columns are copied too. On insert they are not written, because the
				// INSERT column list leaves them out.
				InsertedBy = _insertedBy = estimate.InsertedBy;
				InsertedDateTime = _insertedDateTime = estimate.InsertedDateTime;
				LastChangedBy = _lastChangedBy = estimate.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = estimate.LastChangedDateTime;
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

                // isDefaultConstructor is false here, so PriceLevel keeps the copied value instead
                // of being reset from the customer default.
                AddOnInit(false);
			}
        }

        ///<summary>
        ///Constructor for instantiating the class from a database row.
        ///</summary>
        ///<param name="rs">
        ///The SqlDataReader returned from a query with all fields returned from the table in the default order.
        ///</param>
        ///<remarks>
        ///Accessor set to internal since this constructor will ONLY be called within the data layer itself. <br />
        ///Also, it is expected that ALL of the columns have been added to the query and ordered in the same way the fields are ordered within the table.
        ///</remarks>
        internal Estimate(SqlDataReader rs) : this()
        {
            // Init fills both the properties and the cached originals before AddOnInit runs. Any
            // blank values AddOnInit replaces therefore differ from the cache afterwards.
            Init(rs);
            // Passing false keeps PriceLevel as stored in the row.
            AddOnInit(false);
        }

        ///<summary>
        ///Constructor that copies the values of a header into a new estimate.
        ///</summary>
        ///<param name="header">
        ///The header to read the values from.
        ///</param>
        public Estimate(Header header) : this()
        {
			// Builds an unsaved estimate from a header. SeqNum, Inv_Num and the four audit columns
			// are not copied, so Inv_Num keeps its empty default and Save performs an insert.
			if (header != null)
			{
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

                // Runs only when a header was given. With a null header, the defaults already
                // passed through AddOnInit in the default constructor.
                AddOnInit(false);
			}
        }
        #endregion Constructors Auto-Generated

        #region Custom Business Logic

        /// <summary>
        /// Applies custom defaults after the object has been initialized.
        /// </summary>
        /// <param name="isDefaultConstructor">True when called from the default constructor.</param>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            // The base step runs first, so the blank-value replacements below have the last word
            // on these three properties.
            base.AddOnInit(isDefaultConstructor);
            // Inv_Type, Orig_Inv_Type and TaxCode are char(1) columns. An empty string is replaced
            // with a single space.
            if (Inv_Type == "")
            {
                // Only the property changes, not _inv_Type. On a loaded row whose stored value
                // came back empty, Inv_Type then differs from its cache and the next update writes
                // the space.
                Inv_Type = " ";
            }
            if (Orig_Inv_Type == "")
            {
                Orig_Inv_Type = " ";
            }
            if (TaxCode == "")
            {
                TaxCode = " ";
            }
            // PriceLevel is filled from the customer default only when building a brand-new
            // object.
            if (isDefaultConstructor)
            {
                // At this point CustSeqNum is still its default of 0, so this asks for the default
                // price level of customer 0. The result is cast to byte to fit the tinyint column.
                PriceLevel = (byte)Customer.GetDefaultPriceLevel(CustSeqNum);
            }
        }

        /// <summary>Record sequence number used for comments.</summary>
        public int CommentRecordSeqNum
        {
            get
            {
                // Comments are keyed by the current SeqNum, which is 0 until the estimate has been
                // inserted.
                return SeqNum;
            }
        }

        /// <summary>Picture group used for attachments.</summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                return PictureGroups.EstHeadPictures;
            }
        }

        /// <summary>True when the attachment parameters can be used.</summary>
        public bool HasValidParams
        {
            get
            {
                // Attachments need a real key. An unsaved estimate (SeqNum 0) reports false, and
                // so would any negative value.
                if (SeqNum > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>First attachment parameter.</summary>
        public string AttachmentParam1
        {
            get
            {
                // The key is passed as its decimal text. For example, SeqNum 1234 becomes "1234".
                return SeqNum.ToString();
            }
        }

        /// <summary>Second attachment parameter.</summary>
        public string AttachmentParam2
        {
            get
            {
                return "";
            }
        }

        /// <summary>Third attachment parameter.</summary>
        public string AttachmentParam3
        {
            get
            {
                return "";
            }
        }

        /// <summary>Lock type of this record.</summary>
        public LockType LockType
        {
            get
            {
                return LockType.Quote;
            }
        }

        /// <summary>First lock value.</summary>
        public object LockValue1
        {
            get
            {
                // Record locks are keyed by the quote number, not by SeqNum. Two objects with the
                // same Inv_Num therefore contend for one lock.
                return Inv_Num;
            }
        }

        /// <summary>Second lock value.</summary>
        public object LockValue2
        {
            get
            {
                return null;
            }
        }

        /// <summary>Third lock value.</summary>
        public object LockValue3
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the name to describe this object.
        /// </summary>
        public override string FriendlyNameOverride
        {
            get
            {
                return "Estimate";
            }
        }

        /// <summary>
        /// Gets the identity to describe this object.
        /// </summary>
        public override string FriendlyIdentityOverride
        {
            get
            {
                // An unsaved estimate has no identity to show, so it returns an empty string even
                // if Inv_Num is already filled in.
                if (ExistsInDatabase)
                {
                    return Inv_Num;
                }
                return "";
            }
        }

        /// <summary>First name part of the customer name.</summary>
        public string CustomerFirstName
        {
            get
            {
                // Both name parts come from splitting the single Cust_Name column. Index 0 is the
                // first-name part and index 1 the last-name part.
                return Customer.Split(Cust_Name)[0];
            }
        }

        /// <summary>Last name part of the customer name.</summary>
        public string CustomerLastName
        {
            get
            {
                return Customer.Split(Cust_Name)[1];
            }
        }

        /// <summary>First name part of the ship-to name.</summary>
        public string ShipToFirstName
        {
            get
            {
                // The ship-to name parts come from Job_Name in the same way the customer parts
                // come from Cust_Name.
                return Customer.Split(Job_Name)[0];
            }
        }

        /// <summary>Last name part of the ship-to name.</summary>
        public string ShipToLastName
        {
            get
            {
                return Customer.Split(Job_Name)[1];
            }
        }

        /// <summary>True when the customer differs from the one retrieved from the database.</summary>
        public bool CustomerChanged
        {
            get
            {
                // Compares against the cached originals from the last load or save. It is true
                // when the customer key, the customer name or Telephone1 has been edited since
                // then.
                return _custSeqNum != CustSeqNum || _cust_Name != Cust_Name || _telephone1 != Telephone1;
            }
        }

        /// <summary>Occupied column as a flag.</summary>
        public Zenlavo.Model.Flags.Occupied OccupiedFlag
        {
            get
            {
                // Occupied stores the flag as a tinyint. The helper converts in both directions,
                // so setting OccupiedFlag is the same as setting Occupied.
                return OccupiedHelper.Get(Occupied);
            }
            set
            {
                Occupied = OccupiedHelper.Get(value);
            }
        }

        /// <summary>
        /// Gets the remarks of this estimate.
        /// </summary>
        public List<CMNOTES> GetRemarks()
        {
            // Uses the cached _seqNum, not the SeqNum property. Remarks are therefore looked up by
            // the key as it was last loaded or saved.
            return CMNOTES.GetRemarks(SourceDestinationTable.Quote, _seqNum);
        }

        /// <summary>
        /// Gets the validator for this object.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            // A new validator is built on every call. Save and Delete call this only when
            // skipValidation is false.
            return new EstimateValidator(this);
        }

        #endregion Custom Business Logic

        #region Base Implementations to Support Auto-Generated Constructors & Instance Operations

        ///<summary>
		///Helper that initializes all values from a query result.
		///</summary>
		///<param name="rs">
        ///The SqlDataReader returned from a query with all fields returned from the table in the default order.
        ///</param>
        ///<remarks>
        ///This function is helpful since the SqlDataReader can be initialized into an object in two separate locations within this class.
        ///</remarks>
        private void Init(SqlDataReader rs)
        {
			// Ordinals 0 to 117 follow the column order of BASE_QUERY exactly. Inserting, removing
			// or reordering a column there shifts every read after it.
			SeqNum = _seqNum = rs.GetInt32(0);
			// Each value is written to both the property and its cached field. This makes a
			// freshly loaded row report no changes, so the next Save only writes what the caller
			// edits afterwards.
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Inv_Type = _inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// Date columns are stored as character data and parsed here. The SQL type is char of
			// length 8 or 9, not a date type.
			Inv_Date = _inv_Date = Date.DateFromString(rs.GetString(3));
			Del_Date = _del_Date = Date.DateFromString(rs.GetString(4));
			Prom_Date = _prom_Date = Date.DateFromString(rs.GetString(5));
			Due_Date = _due_Date = Date.DateFromString(rs.GetString(6));
			Date_Paid = _date_Paid = Date.DateFromString(rs.GetString(7));
			DateEntered = _dateEntered = Date.DateFromString(rs.GetString(8));
			Cust_Name = _cust_Name = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			Cust_Addr1 = _cust_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Cust_Addr2 = _cust_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			Cust_City = _cust_City = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			Cust_State = _cust_State = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			Cust_Zip = _cust_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			Cust_County = _cust_County = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			CustPONum = _custPONum = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			Telephone1 = _telephone1 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			Job_Name = _job_Name = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			JobAddr1 = _jobAddr1 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			JobAddr2 = _jobAddr2 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Job_City = _job_City = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			Job_State = _job_State = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			Job_Zip = _job_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			Job_County = _job_County = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			Telephone2 = _telephone2 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			JobNumber = _jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			// Numeric and string columns are read with typed getters and no null check, so a NULL
			// in any of them fails the whole load. Only the two audit datetimes go through a
			// nullable reader.
			Job_Type = _job_Type = rs.GetInt32(27);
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
			Control_Num = _control_Num = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			Orig_Inv_Type = _orig_Inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(42));
			PrevHead = _prevHead = rs.GetInt32(43);
			NextHead = _nextHead = rs.GetInt32(44);
			Incl_CM = _incl_CM = rs.GetInt32(45);
			Incl_Add_On = _incl_Add_On = rs.GetInt32(46);
			Terms = _terms = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			Tax_Status = _tax_Status = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			PartialBill = _partialBill = rs.GetInt32(49);
			OrigPBDate = _origPBDate = Date.DateFromString(rs.GetString(50));
			PBDate = _pBDate = Date.DateFromString(rs.GetString(51));
			PBSeqNum = _pBSeqNum = rs.GetInt32(52);
			PerRetainage = _perRetainage = rs.GetDouble(53);
			RetainageTerms = _retainageTerms = rs.GetInt32(54);
			RetainageBilled = _retainageBilled = rs.GetInt32(55);
			InvPrtDate = _invPrtDate = Date.DateFromString(rs.GetString(56));
			TimesInvPrinted = _timesInvPrinted = rs.GetInt32(57);
			Salesman1 = _salesman1 = Utilities.EvalStringIgnoreTab(rs.GetString(58));
			Salesman2 = _salesman2 = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			Hold = _hold = rs.GetInt32(60);
			MeasureDate = _measureDate = Date.DateFromString(rs.GetString(61));
			LongPONum = _longPONum = Utilities.EvalStringIgnoreTab(rs.GetString(62));
			// TimeID, Occupied and PriceLevel are tinyint columns, so the reader returns them as
			// byte.
			TimeID = _timeID = rs.GetByte(63);
			Occupied = _occupied = rs.GetByte(64);
			SignatureLast = _signatureLast = Utilities.EvalStringIgnoreTab(rs.GetString(65));
			Store = _store = rs.GetInt32(66);
			Map = _map = Utilities.EvalStringIgnoreTab(rs.GetString(67));
			Zone = _zone = Utilities.EvalStringIgnoreTab(rs.GetString(68));
			// These flag columns are read as a byte and converted to bool, with false as the
			// fallback value.
			SalesRepLocked = _salesRepLocked = Utilities.ConvertType<bool>(rs.GetByte(69), false);
			Phase = _phase = Utilities.EvalStringIgnoreTab(rs.GetString(70));
			Tract = _tract = Utilities.EvalStringIgnoreTab(rs.GetString(71));
			Block = _block = Utilities.EvalStringIgnoreTab(rs.GetString(72));
			Lot = _lot = Utilities.EvalStringIgnoreTab(rs.GetString(73));
			Email = _email = Utilities.EvalStringIgnoreTab(rs.GetString(74));
			AdSource = _adSource = rs.GetInt32(75);
			TaxStatusLocked = _taxStatusLocked = Utilities.ConvertType<bool>(rs.GetByte(76), false);
			OrderType = _orderType = rs.GetInt32(77);
			ServiceType = _serviceType = rs.GetInt32(78);
			ContractType = _contractType = rs.GetInt32(79);
			ERRM = _eRRM = Utilities.ConvertType<bool>(rs.GetByte(80), false);
			Closed = _closed = Date.DateFromString(rs.GetString(81));
			AgeFrom = _ageFrom = Date.DateFromString(rs.GetString(82));
			Completed = _completed = Utilities.EvalStringIgnoreTab(rs.GetString(83));
			DispMatOnly = _dispMatOnly = rs.GetDouble(84);
			DispLabor = _dispLabor = rs.GetDouble(85);
			DispMiscCharge = _dispMiscCharge = rs.GetDouble(86);
			BidProHeaderSeqNum = _bidProHeaderSeqNum = rs.GetInt32(87);
			OverHeadMarginPercent = _overHeadMarginPercent = rs.GetDouble(88);
			OverHeadMarginBase = _overHeadMarginBase = Utilities.EvalStringIgnoreTab(rs.GetString(89));
			TaxCode = _taxCode = Utilities.EvalStringIgnoreTab(rs.GetString(90));
			CommSplitPerc = _commSplitPerc = rs.GetDouble(91);
			ShipToLocked = _shipToLocked = Utilities.ConvertType<bool>(rs.GetByte(92), false);
			Origin = _origin = rs.GetInt32(93);
			SubQuote = _subQuote = Utilities.ConvertType<bool>(rs.GetByte(94), false);
			Voided = _voided = Utilities.ConvertType<bool>(rs.GetByte(95), false);
			Model = _model = Utilities.EvalStringIgnoreTab(rs.GetString(96));
			OrigQuoteNum = _origQuoteNum = Utilities.EvalStringIgnoreTab(rs.GetString(97));
			CA_RecycleFee = _cA_RecycleFee = rs.GetDouble(98);
			SqYdCarpet = _sqYdCarpet = rs.GetDouble(99);
			ApplyCARecycleFee = _applyCARecycleFee = Utilities.ConvertType<bool>(rs.GetByte(100), false);
			Unit = _unit = Utilities.EvalStringIgnoreTab(rs.GetString(101));
			Exported = _exported = Utilities.ConvertType<bool>(rs.GetByte(102), false);
			LMSID = _lMSID = Utilities.EvalStringIgnoreTab(rs.GetString(103));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(104));
			// InsertedDateTime and LastChangedDateTime may be NULL. LastChangedDateTime being NULL
			// selects the IS NULL branch of the concurrency check in Save.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 105);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(106));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 107);
			LockTax = _lockTax = Utilities.ConvertType<bool>(rs.GetByte(108), false);
			PriceLevel = _priceLevel = rs.GetByte(109);
			Contact = _contact = Utilities.EvalStringIgnoreTab(rs.GetString(110));
			TaxInclusive = _taxInclusive = Utilities.ConvertType<bool>(rs.GetByte(111), false);
			InstallStore = _installStore = rs.GetInt32(112);
			InstallStoreLocked = _installStoreLocked = Utilities.ConvertType<bool>(rs.GetByte(113), false);
			APILock = _aPILock = Utilities.EvalStringIgnoreTab(rs.GetString(114));
			CustSeqNum = _custSeqNum = rs.GetInt32(115);
			HoldTypeSeqNum = _holdTypeSeqNum = rs.GetInt32(116);
			TaxCertSeqNum = _taxCertSeqNum = rs.GetInt32(117);
        }

        ///<summary>
        ///Merges the values of the input estimate into this object.
        ///This is useful to help with updating an existing object after a PUT method has been called for this entity.
        ///</summary>
        ///<param name="estimate">
        ///The estimate to read the values from.
        ///</param>
        public void Merge(Estimate estimate)
        {
			// Only properties are assigned here; the cached originals stay as they were. A
			// following Save therefore writes every column whose merged value differs from what
			// was last loaded.
			if (estimate != null)
			{
				// SeqNum is not merged. The object keeps its own key, so a Save updates this row,
				// not the row the source came from.
				Inv_Num = estimate.Inv_Num;
				Inv_Type = estimate.Inv_Type;
				Inv_Date = estimate.Inv_Date;
				Del_Date = estimate.Del_Date;
				Prom_Date = estimate.Prom_Date;
				Due_Date = estimate.Due_Date;
				Date_Paid = estimate.Date_Paid;
				DateEntered = estimate.DateEntered;
				Cust_Name = estimate.Cust_Name;
				Cust_Addr1 = estimate.Cust_Addr1;
				Cust_Addr2 = estimate.Cust_Addr2;
				Cust_City = estimate.Cust_City;
				Cust_State = estimate.Cust_State;
				Cust_Zip = estimate.Cust_Zip;
				Cust_County = estimate.Cust_County;
				CustPONum = estimate.CustPONum;
				Telephone1 = estimate.Telephone1;
				Job_Name = estimate.Job_Name;
				JobAddr1 = estimate.JobAddr1;
				JobAddr2 = estimate.JobAddr2;
				Job_City = estimate.Job_City;
				Job_State = estimate.Job_State;
				Job_Zip = estimate.Job_Zip;
				Job_County = estimate.Job_County;
				Telephone2 = estimate.Telephone2;
				JobNumber = estimate.JobNumber;
				Job_Type = estimate.Job_Type;
				Mat_Only = estimate.Mat_Only;
				Labor = estimate.Labor;
				MiscCharge = estimate.MiscCharge;
				CC_Tax = estimate.CC_Tax;
				MiscTax = estimate.MiscTax;
				Inv_Total = estimate.Inv_Total;
				Grand_Inv_Total = estimate.Grand_Inv_Total;
				Disc_Rate = estimate.Disc_Rate;
				Disc_Amt = estimate.Disc_Amt;
				Tot_FC_Charge = estimate.Tot_FC_Charge;
				FC_Current = estimate.FC_Current;
				Tot_Pay = estimate.Tot_Pay;
				Balance = estimate.Balance;
				Control_Num = estimate.Control_Num;
				Orig_Inv_Type = estimate.Orig_Inv_Type;
				PrevHead = estimate.PrevHead;
				NextHead = estimate.NextHead;
				Incl_CM = estimate.Incl_CM;
				Incl_Add_On = estimate.Incl_Add_On;
				Terms = estimate.Terms;
				Tax_Status = estimate.Tax_Status;
				PartialBill = estimate.PartialBill;
				OrigPBDate = estimate.OrigPBDate;
				PBDate = estimate.PBDate;
				PBSeqNum = estimate.PBSeqNum;
				PerRetainage = estimate.PerRetainage;
				RetainageTerms = estimate.RetainageTerms;
				RetainageBilled = estimate.RetainageBilled;
				InvPrtDate = estimate.InvPrtDate;
				TimesInvPrinted = estimate.TimesInvPrinted;
				Salesman1 = estimate.Salesman1;
				Salesman2 = estimate.Salesman2;
				Hold = estimate.Hold;
				MeasureDate = estimate.MeasureDate;
				LongPONum = estimate.LongPONum;
				TimeID = estimate.TimeID;
				Occupied = estimate.Occupied;
				SignatureLast = estimate.SignatureLast;
				Store = estimate.Store;
				Map = estimate.Map;
				Zone = estimate.Zone;
				SalesRepLocked = estimate.SalesRepLocked;
				Phase = estimate.Phase;
				Tract = estimate.Tract;
				Block = estimate.Block;
				Lot = estimate.Lot;
				Email = estimate.Email;
				AdSource = estimate.AdSource;
				TaxStatusLocked = estimate.TaxStatusLocked;
				OrderType = estimate.OrderType;
				ServiceType = estimate.ServiceType;
				ContractType = estimate.ContractType;
				ERRM = estimate.ERRM;
				Closed = estimate.Closed;
				AgeFrom = estimate.AgeFrom;
				Completed = estimate.Completed;
				DispMatOnly = estimate.DispMatOnly;
				DispLabor = estimate.DispLabor;
				DispMiscCharge = estimate.DispMiscCharge;
				BidProHeaderSeqNum = estimate.BidProHeaderSeqNum;
				OverHeadMarginPercent = estimate.OverHeadMarginPercent;
				OverHeadMarginBase = estimate.OverHeadMarginBase;
				TaxCode = estimate.TaxCode;
				CommSplitPerc = estimate.CommSplitPerc;
				ShipToLocked = estimate.ShipToLocked;
				Origin = estimate.Origin;
				SubQuote = estimate.SubQuote;
				Voided = estimate.Voided;
				Model = estimate.Model;
				OrigQuoteNum = estimate.OrigQuoteNum;
				CA_RecycleFee = estimate.CA_RecycleFee;
				SqYdCarpet = estimate.SqYdCarpet;
				ApplyCARecycleFee = estimate.ApplyCARecycleFee;
				Unit = estimate.Unit;
				Exported = estimate.Exported;
				LMSID = estimate.LMSID;
				// The audit values are merged into the properties, but Save never writes these
				// columns. They are replaced by the database values on the next Refresh.
				InsertedBy = estimate.InsertedBy;
				InsertedDateTime = estimate.InsertedDateTime;
				LastChangedBy = estimate.LastChangedBy;
				LastChangedDateTime = estimate.LastChangedDateTime;
				LockTax = estimate.LockTax;
				PriceLevel = estimate.PriceLevel;
				Contact = estimate.Contact;
				TaxInclusive = estimate.TaxInclusive;
				InstallStore = estimate.InstallStore;
				InstallStoreLocked = estimate.InstallStoreLocked;
				APILock = estimate.APILock;
				CustSeqNum = estimate.CustSeqNum;
				HoldTypeSeqNum = estimate.HoldTypeSeqNum;
				TaxCertSeqNum = estimate.TaxCertSeqNum;
			}

            // This runs even when the source is null, so the blank-value replacements always apply
            // after a Merge.
            AddOnInit(false);
        }

        #endregion Base Implementations to Support Auto-Generated Constructors & Instance Operations



        #region Properties & Data Members Auto-Generated

        /// <summary>SeqNum (Auto-Generated Identity Column).</summary>
		/// <remarks>Generated because column is an Auto-Generated Identity Column.</remarks>
		[JsonRequired]
		public int SeqNum
		{
			// The setter is internal, so only this assembly can assign the key. Save sets it from
			// the identity after an insert.
			get;
			internal set;
		}
		/// <summary>
		/// Cached key from the last load or save. GetRemarks and ResetFromCached use it.
		/// </summary>
		int _seqNum;

		/// <summary>Inv_Num; maximum characters: 9 (Optional)</summary>
		[JsonRequired]
		public string Inv_Num
		{
			get;
			set;
		}

		/// <summary>Inv_Type; maximum characters: 1 (Required)</summary>
		[JsonRequired]
		public string Inv_Type
		{
			get;
			set;
		}

		/// <summary>Inv_Date (Optional)</summary>
		[JsonRequired]
		public Date Inv_Date
		{
			get;
			set;
		}

		/// <summary>Del_Date (Optional)</summary>
		[JsonRequired]
		public Date Del_Date
		{
			get;
			set;
		}

		/// <summary>Prom_Date (Optional)</summary>
		[JsonRequired]
		public Date Prom_Date
		{
			get;
			set;
		}

		/// <summary>Due_Date (Optional)</summary>
		[JsonRequired]
		public Date Due_Date
		{
			get;
			set;
		}

		/// <summary>Date_Paid (Optional)</summary>
		[JsonRequired]
		public Date Date_Paid
		{
			get;
			set;
		}

		/// <summary>DateEntered (Optional)</summary>
		[JsonRequired]
		public Date DateEntered
		{
			get;
			set;
		}

		/// <summary>Cust_Name; maximum characters: 80 (Optional)</summary>
		[JsonRequired]
		public string Cust_Name
		{
			get;
			set;
		}

		/// <summary>Cust_Addr1; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Cust_Addr1
		{
			get;
			set;
		}

		/// <summary>Cust_Addr2; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Cust_Addr2
		{
			get;
			set;
		}

		/// <summary>Cust_City; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Cust_City
		{
			get;
			set;
		}

		/// <summary>Cust_State; maximum characters: 5 (Optional)</summary>
		[JsonRequired]
		public string Cust_State
		{
			get;
			set;
		}

		/// <summary>Cust_Zip; maximum characters: 10 (Optional)</summary>
		[JsonRequired]
		public string Cust_Zip
		{
			get;
			set;
		}

		/// <summary>Cust_County; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Cust_County
		{
			get;
			set;
		}

		/// <summary>CustPONum; maximum characters: 12 (Optional)</summary>
		[JsonRequired]
		public string CustPONum
		{
			get;
			set;
		}

		/// <summary>Telephone1; maximum characters: 12 (Optional)</summary>
		[JsonRequired]
		public string Telephone1
		{
			get;
			set;
		}

		/// <summary>Job_Name; maximum characters: 80 (Optional)</summary>
		[JsonRequired]
		public string Job_Name
		{
			get;
			set;
		}

		/// <summary>JobAddr1; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string JobAddr1
		{
			get;
			set;
		}

		/// <summary>JobAddr2; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string JobAddr2
		{
			get;
			set;
		}

		/// <summary>Job_City; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Job_City
		{
			get;
			set;
		}

		/// <summary>Job_State; maximum characters: 5 (Optional)</summary>
		[JsonRequired]
		public string Job_State
		{
			get;
			set;
		}

		/// <summary>Job_Zip; maximum characters: 10 (Optional)</summary>
		[JsonRequired]
		public string Job_Zip
		{
			get;
			set;
		}

		/// <summary>Job_County; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Job_County
		{
			get;
			set;
		}

		/// <summary>Telephone2; maximum characters: 12 (Optional)</summary>
		[JsonRequired]
		public string Telephone2
		{
			get;
			set;
		}

		/// <summary>JobNumber; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string JobNumber
		{
			get;
			set;
		}

		/// <summary>Job_Type (Required)</summary>
		[JsonRequired]
		public int Job_Type
		{
			get;
			set;
		}

		/// <summary>Mat_Only (Required)</summary>
		[JsonRequired]
		public double Mat_Only
		{
			get;
			set;
		}

		/// <summary>Labor (Required)</summary>
		[JsonRequired]
		public double Labor
		{
			get;
			set;
		}

		/// <summary>MiscCharge (Required)</summary>
		[JsonRequired]
		public double MiscCharge
		{
			get;
			set;
		}

		/// <summary>CC_Tax (Required)</summary>
		[JsonRequired]
		public double CC_Tax
		{
			get;
			set;
		}

		/// <summary>MiscTax (Required)</summary>
		[JsonRequired]
		public double MiscTax
		{
			get;
			set;
		}

		/// <summary>Inv_Total (Required)</summary>
		[JsonRequired]
		public double Inv_Total
		{
			get;
			set;
		}

		/// <summary>Grand_Inv_Total (Required)</summary>
		[JsonRequired]
		public double Grand_Inv_Total
		{
			get;
			set;
		}

		/// <summary>Disc_Rate (Required)</summary>
		[JsonRequired]
		public double Disc_Rate
		{
			get;
			set;
		}

		/// <summary>Disc_Amt (Required)</summary>
		[JsonRequired]
		public double Disc_Amt
		{
			get;
			set;
		}

		/// <summary>Tot_FC_Charge (Required)</summary>
		[JsonRequired]
		public double Tot_FC_Charge
		{
			get;
			set;
		}

		/// <summary>FC_Current (Required)</summary>
		[JsonRequired]
		public double FC_Current
		{
			get;
			set;
		}

		/// <summary>Tot_Pay (Required)</summary>
		[JsonRequired]
		public double Tot_Pay
		{
			get;
			set;
		}

		/// <summary>Balance (Required)</summary>
		[JsonRequired]
		public double Balance
		{
			get;
			set;
		}

		/// <summary>Control_Num; maximum characters: 8 (Required)</summary>
		[JsonRequired]
		public string Control_Num
		{
			get;
			set;
		}

		/// <summary>Orig_Inv_Type; maximum characters: 1 (Required)</summary>
		[JsonRequired]
		public string Orig_Inv_Type
		{
			get;
			set;
		}

		/// <summary>PrevHead (Required)</summary>
		[JsonRequired]
		public int PrevHead
		{
			get;
			set;
		}

		/// <summary>NextHead (Required)</summary>
		[JsonRequired]
		public int NextHead
		{
			get;
			set;
		}

		/// <summary>Incl_CM (Required)</summary>
		[JsonRequired]
		public int Incl_CM
		{
			get;
			set;
		}

		/// <summary>Incl_Add_On (Required)</summary>
		[JsonRequired]
		public int Incl_Add_On
		{
			get;
			set;
		}

		/// <summary>Terms; maximum characters: 10 (Optional)</summary>
		[JsonRequired]
		public string Terms
		{
			get;
			set;
		}

		/// <summary>Tax_Status; maximum characters: 1 (Optional)</summary>
		[JsonRequired]
		public string Tax_Status
		{
			get;
			set;
		}

		/// <summary>PartialBill (Required)</summary>
		[JsonRequired]
		public int PartialBill
		{
			get;
			set;
		}

		/// <summary>OrigPBDate (Optional)</summary>
		[JsonRequired]
		public Date OrigPBDate
		{
			get;
			set;
		}

		/// <summary>PBDate (Optional)</summary>
		[JsonRequired]
		public Date PBDate
		{
			get;
			set;
		}

		/// <summary>PBSeqNum (Required)</summary>
		[JsonRequired]
		public int PBSeqNum
		{
			get;
			set;
		}

		/// <summary>PerRetainage (Required)</summary>
		[JsonRequired]
		public double PerRetainage
		{
			get;
			set;
		}

		/// <summary>RetainageTerms (Required)</summary>
		[JsonRequired]
		public int RetainageTerms
		{
			get;
			set;
		}

		/// <summary>RetainageBilled (Required)</summary>
		[JsonRequired]
		public int RetainageBilled
		{
			get;
			set;
		}

		/// <summary>InvPrtDate (Optional)</summary>
		[JsonRequired]
		public Date InvPrtDate
		{
			get;
			set;
		}

		/// <summary>TimesInvPrinted (Required)</summary>
		[JsonRequired]
		public int TimesInvPrinted
		{
			get;
			set;
		}

		/// <summary>Salesman1; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string Salesman1
		{
			get;
			set;
		}

		/// <summary>Salesman2; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string Salesman2
		{
			get;
			set;
		}

		/// <summary>Hold (Required)</summary>
		[JsonRequired]
		public int Hold
		{
			get;
			set;
		}

		/// <summary>MeasureDate (Optional)</summary>
		[JsonRequired]
		public Date MeasureDate
		{
			get;
			set;
		}

		/// <summary>LongPONum; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string LongPONum
		{
			get;
			set;
		}

		/// <summary>TimeID; tinyint (Optional)</summary>
		[JsonRequired]
		public byte TimeID
		{
			get;
			set;
		}

		/// <summary>Occupied; tinyint (Optional)</summary>
		[JsonRequired]
		public byte Occupied
		{
			get;
			set;
		}

		/// <summary>SignatureLast; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string SignatureLast
		{
			get;
			set;
		}

		/// <summary>Store (Required)</summary>
		[JsonRequired]
		public int Store
		{
			get;
			set;
		}

		/// <summary>Map; maximum characters: 21 (Optional)</summary>
		[JsonRequired]
		public string Map
		{
			get;
			set;
		}

		/// <summary>Zone; maximum characters: 11 (Optional)</summary>
		[JsonRequired]
		public string Zone
		{
			get;
			set;
		}

		/// <summary>SalesRepLocked (Required)</summary>
		[JsonRequired]
		public bool SalesRepLocked
		{
			get;
			set;
		}

		/// <summary>Phase; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string Phase
		{
			get;
			set;
		}

		/// <summary>Tract; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string Tract
		{
			get;
			set;
		}

		/// <summary>Block; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string Block
		{
			get;
			set;
		}

		/// <summary>Lot; maximum characters: 25 (Optional)</summary>
		[JsonRequired]
		public string Lot
		{
			get;
			set;
		}

		/// <summary>Email; maximum characters: 100 (Optional)</summary>
		[JsonRequired]
		public string Email
		{
			get;
			set;
		}

		/// <summary>AdSource (Required)</summary>
		[JsonRequired]
		public int AdSource
		{
			get;
			set;
		}

		/// <summary>TaxStatusLocked (Required)</summary>
		[JsonRequired]
		public bool TaxStatusLocked
		{
			get;
			set;
		}

		/// <summary>OrderType (Required)</summary>
		[JsonRequired]
		public int OrderType
		{
			get;
			set;
		}

		/// <summary>ServiceType (Required)</summary>
		[JsonRequired]
		public int ServiceType
		{
			get;
			set;
		}

		/// <summary>ContractType (Required)</summary>
		[JsonRequired]
		public int ContractType
		{
			get;
			set;
		}

		/// <summary>ERRM (Required)</summary>
		[JsonRequired]
		public bool ERRM
		{
			get;
			set;
		}

		/// <summary>Closed (Optional)</summary>
		[JsonRequired]
		public Date Closed
		{
			get;
			set;
		}

		/// <summary>AgeFrom (Optional)</summary>
		[JsonRequired]
		public Date AgeFrom
		{
			get;
			set;
		}

		/// <summary>Completed; maximum characters: 8 (Optional)</summary>
		[JsonRequired]
		public string Completed
		{
			get;
			set;
		}

		/// <summary>DispMatOnly (Required)</summary>
		[JsonRequired]
		public double DispMatOnly
		{
			get;
			set;
		}

		/// <summary>DispLabor (Required)</summary>
		[JsonRequired]
		public double DispLabor
		{
			get;
			set;
		}

		/// <summary>DispMiscCharge (Required)</summary>
		[JsonRequired]
		public double DispMiscCharge
		{
			get;
			set;
		}

		/// <summary>BidProHeaderSeqNum (Required)</summary>
		[JsonRequired]
		public int BidProHeaderSeqNum
		{
			get;
			set;
		}

		/// <summary>OverHeadMarginPercent (Required)</summary>
		[JsonRequired]
		public double OverHeadMarginPercent
		{
			get;
			set;
		}

		/// <summary>OverHeadMarginBase; maximum characters: 1 (Required)</summary>
		[JsonRequired]
		public string OverHeadMarginBase
		{
			get;
			set;
		}

		/// <summary>TaxCode; maximum characters: 1 (Required)</summary>
		[JsonRequired]
		public string TaxCode
		{
			get;
			set;
		}

		/// <summary>CommSplitPerc (Required)</summary>
		[JsonRequired]
		public double CommSplitPerc
		{
			get;
			set;
		}

		/// <summary>ShipToLocked (Required)</summary>
		[JsonRequired]
		public bool ShipToLocked
		{
			get;
			set;
		}

		/// <summary>Origin (Required)</summary>
		[JsonRequired]
		public int Origin
		{
			get;
			set;
		}

		/// <summary>SubQuote (Required)</summary>
		[JsonRequired]
		public bool SubQuote
		{
			get;
			set;
		}

		/// <summary>Voided (Required)</summary>
		[JsonRequired]
		public bool Voided
		{
			get;
			set;
		}

		/// <summary>Model; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Model
		{
			get;
			set;
		}

		/// <summary>OrigQuoteNum; maximum characters: 8 (Optional)</summary>
		[JsonRequired]
		public string OrigQuoteNum
		{
			get;
			set;
		}

		/// <summary>CA_RecycleFee (Required)</summary>
		[JsonRequired]
		public double CA_RecycleFee
		{
			get;
			set;
		}

		/// <summary>SqYdCarpet (Required)</summary>
		[JsonRequired]
		public double SqYdCarpet
		{
			get;
			set;
		}

		/// <summary>ApplyCARecycleFee (Required)</summary>
		[JsonRequired]
		public bool ApplyCARecycleFee
		{
			get;
			set;
		}

		/// <summary>Unit; maximum characters: 30 (Optional)</summary>
		[JsonRequired]
		public string Unit
		{
			get;
			set;
		}

		/// <summary>Exported (Required)</summary>
		[JsonRequired]
		public bool Exported
		{
			get;
			set;
		}

		/// <summary>LMSID; maximum characters: 18 (Required)</summary>
		[JsonRequired]
		public string LMSID
		{
			get;
			set;
		}

		/// <summary>InsertedBy; maximum characters: 100 (Auto-Generated Set by Model Insert)</summary>
		/// <remarks>Inserted column. Typically set on the server in the Insert method.</remarks> 
		[JsonProperty]
		public string InsertedBy
		{
			get;
			// Audit columns have internal setters. They are never written by Save; their values
			// arrive through Refresh after a save.
			internal set;
		}

		/// <summary>InsertedDateTime (Optional; Auto-Generated Set by Model Insert)</summary>
		/// <remarks>Inserted column. Typically set on the server in the Insert method.</remarks> 
		[JsonProperty]
		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		/// <summary>LastChangedBy; maximum characters: 100 (Auto-Generated Set by Model Update)</summary>
		/// <remarks>Updated column. Typically set on the server in the Update method.</remarks>
		[JsonProperty]
		public string LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>LastChangedDateTime (Optional; Auto-Generated Set by Model Update)</summary>
		/// <remarks>Updated column. Typically set on the server in the Update method.</remarks>
		[JsonProperty]
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		/// <summary>LockTax (Required)</summary>
		[JsonRequired]
		public bool LockTax
		{
			get;
			set;
		}

		/// <summary>PriceLevel; tinyint (Required)</summary>
		[JsonRequired]
		public byte PriceLevel
		{
			get;
			set;
		}

		/// <summary>Contact; maximum characters: 30 (Required)</summary>
		[JsonRequired]
		public string Contact
		{
			get;
			set;
		}

		/// <summary>TaxInclusive (Required)</summary>
		[JsonRequired]
		public bool TaxInclusive
		{
			get;
			set;
		}

		/// <summary>InstallStore (Required)</summary>
		[JsonRequired]
		public int InstallStore
		{
			get;
			set;
		}

		/// <summary>InstallStoreLocked (Required)</summary>
		[JsonRequired]
		public bool InstallStoreLocked
		{
			get;
			set;
		}

		/// <summary>APILock; maximum characters: 161 (Required)</summary>
		[JsonRequired]
		public string APILock
		{
			get;
			set;
		}

		/// <summary>CustSeqNum (Required)</summary>
		[JsonRequired]
		public int CustSeqNum
		{
			get;
			set;
		}

		/// <summary>HoldTypeSeqNum (Required)</summary>
		[JsonRequired]
		public int HoldTypeSeqNum
		{
			get;
			set;
		}

		/// <summary>TaxCertSeqNum (Required)</summary>
		[JsonRequired]
		public int TaxCertSeqNum
		{
			get;
			set;
		}

		#region extra columns)

		
		// Table Order if needed: SeqNum, Inv_Num, Inv_Type, Inv_Date, Del_Date, Prom_Date, Due_Date, Date_Paid, DateEntered, Cust_Name, Cust_Addr1, Cust_Addr2, Cust_City, Cust_State, Cust_Zip, Cust_County, CustPONum, Telephone1, Job_Name, JobAddr1, JobAddr2, Job_City, Job_State, Job_Zip, Job_County, Telephone2, JobNumber, Job_Type, Mat_Only, Labor, MiscCharge, CC_Tax, MiscTax, Inv_Total, Grand_Inv_Total, Disc_Rate, Disc_Amt, Tot_FC_Charge, FC_Current, Tot_Pay, Balance, Control_Num, Orig_Inv_Type, PrevHead, NextHead, Incl_CM, Incl_Add_On, Terms, Tax_Status, PartialBill, OrigPBDate, PBDate, PBSeqNum, PerRetainage, RetainageTerms, RetainageBilled, InvPrtDate, TimesInvPrinted, Salesman1, Salesman2, Hold, MeasureDate, LongPONum, TimeID, Occupied, SignatureLast, Store, Map, Zone, SalesRepLocked, Phase, Tract, Block, Lot, Email, AdSource, TaxStatusLocked, OrderType, ServiceType, ContractType, ERRM, Closed, AgeFrom, Completed, DispMatOnly, DispLabor, DispMiscCharge, BidProHeaderSeqNum, OverHeadMarginPercent, OverHeadMarginBase, TaxCode, CommSplitPerc, ShipToLocked, Origin, SubQuote, Voided, Model, OrigQuoteNum, CA_RecycleFee, SqYdCarpet, ApplyCARecycleFee, Unit, Exported, LMSID, InsertedBy, InsertedDateTime, LastChangedBy, LastChangedDateTime, LockTax, PriceLevel, Contact, TaxInclusive, InstallStore, InstallStoreLocked, APILock, CustSeqNum, HoldTypeSeqNum, TaxCertSeqNum
		#endregion
		#endregion Properties & Data Members Auto-Generated



        #region Cached Original Values

		// Original values that were retrieved from the database.
		string _inv_Num;
		string _inv_Type;
		Date _inv_Date;
		Date _del_Date;
		Date _prom_Date;
		Date _due_Date;
		Date _date_Paid;
		Date _dateEntered;
		string _cust_Name;
		string _cust_Addr1;
		string _cust_Addr2;
		string _cust_City;
		string _cust_State;
		string _cust_Zip;
		string _cust_County;
		string _custPONum;
		string _telephone1;
		string _job_Name;
		string _jobAddr1;
		string _jobAddr2;
		string _job_City;
		string _job_State;
		string _job_Zip;
		string _job_County;
		string _telephone2;
		string _jobNumber;
		int _job_Type;
		double _mat_Only;
		double _labor;
		double _miscCharge;
		double _cC_Tax;
		double _miscTax;
		double _inv_Total;
		double _grand_Inv_Total;
		double _disc_Rate;
		double _disc_Amt;
		double _tot_FC_Charge;
		double _fC_Current;
		double _tot_Pay;
		double _balance;
		string _control_Num;
		string _orig_Inv_Type;
		int _prevHead;
		int _nextHead;
		int _incl_CM;
		int _incl_Add_On;
		string _terms;
		string _tax_Status;
		int _partialBill;
		Date _origPBDate;
		Date _pBDate;
		int _pBSeqNum;
		double _perRetainage;
		int _retainageTerms;
		int _retainageBilled;
		Date _invPrtDate;
		int _timesInvPrinted;
		string _salesman1;
		string _salesman2;
		int _hold;
		Date _measureDate;
		string _longPONum;
		byte _timeID;
		byte _occupied;
		string _signatureLast;
		int _store;
		string _map;
		string _zone;
		bool _salesRepLocked;
		string _phase;
		string _tract;
		string _block;
		string _lot;
		string _email;
		int _adSource;
		bool _taxStatusLocked;
		int _orderType;
		int _serviceType;
		int _contractType;
		bool _eRRM;
		Date _closed;
		Date _ageFrom;
		string _completed;
		double _dispMatOnly;
		double _dispLabor;
		double _dispMiscCharge;
		int _bidProHeaderSeqNum;
		double _overHeadMarginPercent;
		string _overHeadMarginBase;
		string _taxCode;
		double _commSplitPerc;
		bool _shipToLocked;
		int _origin;
		bool _subQuote;
		bool _voided;
		string _model;
		string _origQuoteNum;
		double _cA_RecycleFee;
		double _sqYdCarpet;
		bool _applyCARecycleFee;
		string _unit;
		bool _exported;
		string _lMSID;
		string _insertedBy;
		DateTime? _insertedDateTime;
		string _lastChangedBy;
		DateTime? _lastChangedDateTime;
		bool _lockTax;
		byte _priceLevel;
		string _contact;
		bool _taxInclusive;
		int _installStore;
		bool _installStoreLocked;
		string _aPILock;
		int _custSeqNum;
		int _holdTypeSeqNum;
		int _taxCertSeqNum;
        #endregion Cached Original Values



        #region Constants (Size & Table/Column Names)

		/// <summary>table name: `Estimate`</summary>
		public static readonly string TABLE = "Estimate";
		///<summary>Column Name for SeqNum; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_SeqNum = "SeqNum";
		///<summary>Column Name for Inv_Num; (csharp type: string, sql type: varchar, max length: 9)</summary>
		public static readonly string CN_Inv_Num = "Inv_Num";
		///<summary>Column Name for Inv_Type; (csharp type: string, sql type: char, max length: 1)</summary>
		public static readonly string CN_Inv_Type = "Inv_Type";
		///<summary>Column Name for Inv_Date; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_Inv_Date = "Inv_Date";
		///<summary>Column Name for Del_Date; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_Del_Date = "Del_Date";
		///<summary>Column Name for Prom_Date; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_Prom_Date = "Prom_Date";
		///<summary>Column Name for Due_Date; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_Due_Date = "Due_Date";
		///<summary>Column Name for Date_Paid; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_Date_Paid = "Date_Paid";
		///<summary>Column Name for DateEntered; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_DateEntered = "DateEntered";
		///<summary>Column Name for Cust_Name; (csharp type: string, sql type: varchar, max length: 80)</summary>
		public static readonly string CN_Cust_Name = "Cust_Name";
		///<summary>Column Name for Cust_Addr1; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Cust_Addr1 = "Cust_Addr1";
		///<summary>Column Name for Cust_Addr2; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Cust_Addr2 = "Cust_Addr2";
		///<summary>Column Name for Cust_City; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Cust_City = "Cust_City";
		///<summary>Column Name for Cust_State; (csharp type: string, sql type: varchar, max length: 5)</summary>
		public static readonly string CN_Cust_State = "Cust_State";
		///<summary>Column Name for Cust_Zip; (csharp type: string, sql type: varchar, max length: 10)</summary>
		public static readonly string CN_Cust_Zip = "Cust_Zip";
		///<summary>Column Name for Cust_County; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Cust_County = "Cust_County";
		///<summary>Column Name for CustPONum; (csharp type: string, sql type: varchar, max length: 12)</summary>
		public static readonly string CN_CustPONum = "CustPONum";
		///<summary>Column Name for Telephone1; (csharp type: string, sql type: varchar, max length: 12)</summary>
		public static readonly string CN_Telephone1 = "Telephone1";
		///<summary>Column Name for Job_Name; (csharp type: string, sql type: varchar, max length: 80)</summary>
		public static readonly string CN_Job_Name = "Job_Name";
		///<summary>Column Name for JobAddr1; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_JobAddr1 = "JobAddr1";
		///<summary>Column Name for JobAddr2; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_JobAddr2 = "JobAddr2";
		///<summary>Column Name for Job_City; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Job_City = "Job_City";
		///<summary>Column Name for Job_State; (csharp type: string, sql type: varchar, max length: 5)</summary>
		public static readonly string CN_Job_State = "Job_State";
		///<summary>Column Name for Job_Zip; (csharp type: string, sql type: varchar, max length: 10)</summary>
		public static readonly string CN_Job_Zip = "Job_Zip";
		///<summary>Column Name for Job_County; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Job_County = "Job_County";
		///<summary>Column Name for Telephone2; (csharp type: string, sql type: varchar, max length: 12)</summary>
		public static readonly string CN_Telephone2 = "Telephone2";
		///<summary>Column Name for JobNumber; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_JobNumber = "JobNumber";
		///<summary>Column Name for Job_Type; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_Job_Type = "Job_Type";
		///<summary>Column Name for Mat_Only; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Mat_Only = "Mat_Only";
		///<summary>Column Name for Labor; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Labor = "Labor";
		///<summary>Column Name for MiscCharge; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_MiscCharge = "MiscCharge";
		///<summary>Column Name for CC_Tax; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_CC_Tax = "CC_Tax";
		///<summary>Column Name for MiscTax; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_MiscTax = "MiscTax";
		///<summary>Column Name for Inv_Total; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Inv_Total = "Inv_Total";
		///<summary>Column Name for Grand_Inv_Total; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Grand_Inv_Total = "Grand_Inv_Total";
		///<summary>Column Name for Disc_Rate; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Disc_Rate = "Disc_Rate";
		///<summary>Column Name for Disc_Amt; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Disc_Amt = "Disc_Amt";
		///<summary>Column Name for Tot_FC_Charge; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Tot_FC_Charge = "Tot_FC_Charge";
		///<summary>Column Name for FC_Current; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_FC_Current = "FC_Current";
		///<summary>Column Name for Tot_Pay; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Tot_Pay = "Tot_Pay";
		///<summary>Column Name for Balance; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_Balance = "Balance";
		///<summary>Column Name for Control_Num; (csharp type: string, sql type: varchar, max length: 8)</summary>
		public static readonly string CN_Control_Num = "Control_Num";
		///<summary>Column Name for Orig_Inv_Type; (csharp type: string, sql type: char, max length: 1)</summary>
		public static readonly string CN_Orig_Inv_Type = "Orig_Inv_Type";
		///<summary>Column Name for PrevHead; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_PrevHead = "PrevHead";
		///<summary>Column Name for NextHead; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_NextHead = "NextHead";
		///<summary>Column Name for Incl_CM; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_Incl_CM = "Incl_CM";
		///<summary>Column Name for Incl_Add_On; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_Incl_Add_On = "Incl_Add_On";
		///<summary>Column Name for Terms; (csharp type: string, sql type: varchar, max length: 10)</summary>
		public static readonly string CN_Terms = "Terms";
		///<summary>Column Name for Tax_Status; (csharp type: string, sql type: char, max length: 1)</summary>
		public static readonly string CN_Tax_Status = "Tax_Status";
		///<summary>Column Name for PartialBill; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_PartialBill = "PartialBill";
		///<summary>Column Name for OrigPBDate; (csharp type: Date, sql type: char, max length: 9)</summary>
		public static readonly string CN_OrigPBDate = "OrigPBDate";
		///<summary>Column Name for PBDate; (csharp type: Date, sql type: char, max length: 9)</summary>
		public static readonly string CN_PBDate = "PBDate";
		///<summary>Column Name for PBSeqNum; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_PBSeqNum = "PBSeqNum";
		///<summary>Column Name for PerRetainage; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_PerRetainage = "PerRetainage";
		///<summary>Column Name for RetainageTerms; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_RetainageTerms = "RetainageTerms";
		///<summary>Column Name for RetainageBilled; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_RetainageBilled = "RetainageBilled";
		///<summary>Column Name for InvPrtDate; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_InvPrtDate = "InvPrtDate";
		///<summary>Column Name for TimesInvPrinted; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_TimesInvPrinted = "TimesInvPrinted";
		///<summary>Column Name for Salesman1; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_Salesman1 = "Salesman1";
		///<summary>Column Name for Salesman2; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_Salesman2 = "Salesman2";
		///<summary>Column Name for Hold; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_Hold = "Hold";
		///<summary>Column Name for MeasureDate; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_MeasureDate = "MeasureDate";
		///<summary>Column Name for LongPONum; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_LongPONum = "LongPONum";
		///<summary>Column Name for TimeID; (csharp type: byte, sql type: tinyint, max length: 0)</summary>
		public static readonly string CN_TimeID = "TimeID";
		///<summary>Column Name for Occupied; (csharp type: byte, sql type: tinyint, max length: 0)</summary>
		public static readonly string CN_Occupied = "Occupied";
		///<summary>Column Name for SignatureLast; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_SignatureLast = "SignatureLast";
		///<summary>Column Name for Store; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_Store = "Store";
		///<summary>Column Name for Map; (csharp type: string, sql type: varchar, max length: 21)</summary>
		public static readonly string CN_Map = "Map";
		///<summary>Column Name for Zone; (csharp type: string, sql type: varchar, max length: 11)</summary>
		public static readonly string CN_Zone = "Zone";
		///<summary>Column Name for SalesRepLocked; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_SalesRepLocked = "SalesRepLocked";
		///<summary>Column Name for Phase; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_Phase = "Phase";
		///<summary>Column Name for Tract; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_Tract = "Tract";
		///<summary>Column Name for Block; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_Block = "Block";
		///<summary>Column Name for Lot; (csharp type: string, sql type: varchar, max length: 25)</summary>
		public static readonly string CN_Lot = "Lot";
		///<summary>Column Name for Email; (csharp type: string, sql type: varchar, max length: 100)</summary>
		public static readonly string CN_Email = "Email";
		///<summary>Column Name for AdSource; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_AdSource = "AdSource";
		///<summary>Column Name for TaxStatusLocked; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_TaxStatusLocked = "TaxStatusLocked";
		///<summary>Column Name for OrderType; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_OrderType = "OrderType";
		///<summary>Column Name for ServiceType; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_ServiceType = "ServiceType";
		///<summary>Column Name for ContractType; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_ContractType = "ContractType";
		///<summary>Column Name for ERRM; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_ERRM = "ERRM";
		///<summary>Column Name for Closed; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_Closed = "Closed";
		///<summary>Column Name for AgeFrom; (csharp type: Date, sql type: char, max length: 8)</summary>
		public static readonly string CN_AgeFrom = "AgeFrom";
		///<summary>Column Name for Completed; (csharp type: string, sql type: varchar, max length: 8)</summary>
		public static readonly string CN_Completed = "Completed";
		///<summary>Column Name for DispMatOnly; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_DispMatOnly = "DispMatOnly";
		///<summary>Column Name for DispLabor; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_DispLabor = "DispLabor";
		///<summary>Column Name for DispMiscCharge; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_DispMiscCharge = "DispMiscCharge";
		///<summary>Column Name for BidProHeaderSeqNum; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_BidProHeaderSeqNum = "BidProHeaderSeqNum";
		///<summary>Column Name for OverHeadMarginPercent; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_OverHeadMarginPercent = "OverHeadMarginPercent";
		///<summary>Column Name for OverHeadMarginBase; (csharp type: string, sql type: char, max length: 1)</summary>
		public static readonly string CN_OverHeadMarginBase = "OverHeadMarginBase";
		///<summary>Column Name for TaxCode; (csharp type: string, sql type: char, max length: 1)</summary>
		public static readonly string CN_TaxCode = "TaxCode";
		///<summary>Column Name for CommSplitPerc; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_CommSplitPerc = "CommSplitPerc";
		///<summary>Column Name for ShipToLocked; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_ShipToLocked = "ShipToLocked";
		///<summary>Column Name for Origin; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_Origin = "Origin";
		///<summary>Column Name for SubQuote; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_SubQuote = "SubQuote";
		///<summary>Column Name for Voided; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_Voided = "Voided";
		///<summary>Column Name for Model; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Model = "Model";
		///<summary>Column Name for OrigQuoteNum; (csharp type: string, sql type: varchar, max length: 8)</summary>
		public static readonly string CN_OrigQuoteNum = "OrigQuoteNum";
		///<summary>Column Name for CA_RecycleFee; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_CA_RecycleFee = "CA_RecycleFee";
		///<summary>Column Name for SqYdCarpet; (csharp type: double, sql type: float, max length: 0)</summary>
		public static readonly string CN_SqYdCarpet = "SqYdCarpet";
		///<summary>Column Name for ApplyCARecycleFee; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_ApplyCARecycleFee = "ApplyCARecycleFee";
		///<summary>Column Name for Unit; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Unit = "Unit";
		///<summary>Column Name for Exported; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_Exported = "Exported";
		///<summary>Column Name for LMSID; (csharp type: string, sql type: varchar, max length: 18)</summary>
		public static readonly string CN_LMSID = "LMSID";
		///<summary>Column Name for InsertedBy; (csharp type: string, sql type: varchar, max length: 100)</summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		///<summary>Column Name for InsertedDateTime; (csharp type: DateTime?, sql type: datetime, max length: 0)</summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		///<summary>Column Name for LastChangedBy; (csharp type: string, sql type: varchar, max length: 100)</summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		///<summary>Column Name for LastChangedDateTime; (csharp type: DateTime?, sql type: datetime, max length: 0)</summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		///<summary>Column Name for LockTax; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_LockTax = "LockTax";
		///<summary>Column Name for PriceLevel; (csharp type: byte, sql type: tinyint, max length: 0)</summary>
		public static readonly string CN_PriceLevel = "PriceLevel";
		///<summary>Column Name for Contact; (csharp type: string, sql type: varchar, max length: 30)</summary>
		public static readonly string CN_Contact = "Contact";
		///<summary>Column Name for TaxInclusive; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_TaxInclusive = "TaxInclusive";
		///<summary>Column Name for InstallStore; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_InstallStore = "InstallStore";
		///<summary>Column Name for InstallStoreLocked; (csharp type: bool, sql type: bit, max length: 0)</summary>
		public static readonly string CN_InstallStoreLocked = "InstallStoreLocked";
		///<summary>Column Name for APILock; (csharp type: string, sql type: varchar, max length: 161)</summary>
		public static readonly string CN_APILock = "APILock";
		///<summary>Column Name for CustSeqNum; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_CustSeqNum = "CustSeqNum";
		///<summary>Column Name for HoldTypeSeqNum; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_HoldTypeSeqNum = "HoldTypeSeqNum";
		///<summary>Column Name for TaxCertSeqNum; (csharp type: int, sql type: int, max length: 0)</summary>
		public static readonly string CN_TaxCertSeqNum = "TaxCertSeqNum";

        ///<summary>maximum characters: 9</summary>
		public static readonly int INV_NUM_SIZE = 9;
        ///<summary>maximum characters: 8</summary>
		public static readonly int INV_DATE_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int DEL_DATE_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int PROM_DATE_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int DUE_DATE_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int DATE_PAID_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int DATEENTERED_SIZE = 8;
        ///<summary>maximum characters: 80</summary>
		public static readonly int CUST_NAME_SIZE = 80;
        ///<summary>maximum characters: 30</summary>
		public static readonly int CUST_ADDR1_SIZE = 30;
        ///<summary>maximum characters: 30</summary>
		public static readonly int CUST_ADDR2_SIZE = 30;
        ///<summary>maximum characters: 30</summary>
		public static readonly int CUST_CITY_SIZE = 30;
        ///<summary>maximum characters: 5</summary>
		public static readonly int CUST_STATE_SIZE = 5;
        ///<summary>maximum characters: 10</summary>
		public static readonly int CUST_ZIP_SIZE = 10;
        ///<summary>maximum characters: 30</summary>
		public static readonly int CUST_COUNTY_SIZE = 30;
        ///<summary>maximum characters: 12</summary>
		public static readonly int CUSTPONUM_SIZE = 12;
        ///<summary>maximum characters: 12</summary>
		public static readonly int TELEPHONE1_SIZE = 12;
        ///<summary>maximum characters: 80</summary>
		public static readonly int JOB_NAME_SIZE = 80;
        ///<summary>maximum characters: 30</summary>
		public static readonly int JOBADDR1_SIZE = 30;
        ///<summary>maximum characters: 30</summary>
		public static readonly int JOBADDR2_SIZE = 30;
        ///<summary>maximum characters: 30</summary>
		public static readonly int JOB_CITY_SIZE = 30;
        ///<summary>maximum characters: 5</summary>
		public static readonly int JOB_STATE_SIZE = 5;
        ///<summary>maximum characters: 10</summary>
		public static readonly int JOB_ZIP_SIZE = 10;
        ///<summary>maximum characters: 30</summary>
		public static readonly int JOB_COUNTY_SIZE = 30;
        ///<summary>maximum characters: 12</summary>
		public static readonly int TELEPHONE2_SIZE = 12;
        ///<summary>maximum characters: 30</summary>
		public static readonly int JOBNUMBER_SIZE = 30;
        ///<summary>maximum characters: 8</summary>
		public static readonly int CONTROL_NUM_SIZE = 8;
        ///<summary>maximum characters: 10</summary>
		public static readonly int TERMS_SIZE = 10;
        ///<summary>maximum characters: 9</summary>
		public static readonly int ORIGPBDATE_SIZE = 9;
        ///<summary>maximum characters: 9</summary>
		public static readonly int PBDATE_SIZE = 9;
        ///<summary>maximum characters: 8</summary>
		public static readonly int INVPRTDATE_SIZE = 8;
        ///<summary>maximum characters: 25</summary>
		public static readonly int SALESMAN1_SIZE = 25;
        ///<summary>maximum characters: 25</summary>
		public static readonly int SALESMAN2_SIZE = 25;
        ///<summary>maximum characters: 8</summary>
		public static readonly int MEASUREDATE_SIZE = 8;
        ///<summary>maximum characters: 30</summary>
		public static readonly int LONGPONUM_SIZE = 30;
        ///<summary>maximum characters: 25</summary>
		public static readonly int SIGNATURELAST_SIZE = 25;
        ///<summary>maximum characters: 21</summary>
		public static readonly int MAP_SIZE = 21;
        ///<summary>maximum characters: 11</summary>
		public static readonly int ZONE_SIZE = 11;
        ///<summary>maximum characters: 25</summary>
		public static readonly int PHASE_SIZE = 25;
        ///<summary>maximum characters: 25</summary>
		public static readonly int TRACT_SIZE = 25;
        ///<summary>maximum characters: 25</summary>
		public static readonly int BLOCK_SIZE = 25;
        ///<summary>maximum characters: 25</summary>
		public static readonly int LOT_SIZE = 25;
        ///<summary>maximum characters: 100</summary>
		public static readonly int EMAIL_SIZE = 100;
        ///<summary>maximum characters: 8</summary>
		public static readonly int CLOSED_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int AGEFROM_SIZE = 8;
        ///<summary>maximum characters: 8</summary>
		public static readonly int COMPLETED_SIZE = 8;
        ///<summary>maximum characters: 30</summary>
		public static readonly int MODEL_SIZE = 30;
        ///<summary>maximum characters: 8</summary>
		public static readonly int ORIGQUOTENUM_SIZE = 8;
        ///<summary>maximum characters: 30</summary>
		public static readonly int UNIT_SIZE = 30;
        ///<summary>maximum characters: 18</summary>
		public static readonly int LMSID_SIZE = 18;
        ///<summary>maximum characters: 100</summary>
		public static readonly int INSERTEDBY_SIZE = 100;
        ///<summary>maximum characters: 100</summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
        ///<summary>maximum characters: 30</summary>
		public static readonly int CONTACT_SIZE = 30;
        ///<summary>maximum characters: 161</summary>
		public static readonly int APILOCK_SIZE = 161;
		#endregion Constants (Size & Table/Column Names)



		#region Private/Internal Static Data Members

		/// <summary>Logger for this class</summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Estimate).FullName);
		/// <summary>Base query for all select statements for this table</summary>
		/// <remarks>This is accessed by the data access layer and marked internal to avoid SQL Injection Attacks</remarks>
		internal static string BASE_QUERY = "SELECT "+
            "[Estimate].[SeqNum],[Estimate].[Inv_Num],[Estimate].[Inv_Type],[Estimate].[Inv_Date],[Estimate].[Del_Date],[Estimate].[Prom_Date],[Estimate].[Due_Date],[Estimate].[Date_Paid],[Estimate].[DateEntered],[Estimate].[Cust_Name],[Estimate].[Cust_Addr1],[Estimate].[Cust_Addr2],[Estimate].[Cust_City],[Estimate].[Cust_State],[Estimate].[Cust_Zip],[Estimate].[Cust_County],[Estimate].[CustPONum],[Estimate].[Telephone1],[Estimate].[Job_Name],[Estimate].[JobAddr1],[Estimate].[JobAddr2],[Estimate].[Job_City],[Estimate].[Job_State],[Estimate].[Job_Zip],[Estimate].[Job_County],[Estimate].[Telephone2],[Estimate].[JobNumber],[Estimate].[Job_Type],[Estimate].[Mat_Only],[Estimate].[Labor],[Estimate].[MiscCharge],[Estimate].[CC_Tax],[Estimate].[MiscTax],[Estimate].[Inv_Total],[Estimate].[Grand_Inv_Total],[Estimate].[Disc_Rate],[Estimate].[Disc_Amt],[Estimate].[Tot_FC_Charge],[Estimate].[FC_Current],[Estimate].[Tot_Pay],[Estimate].[Balance],[Estimate].[Control_Num],[Estimate].[Orig_Inv_Type],[Estimate].[PrevHead],[Estimate].[NextHead],[Estimate].[Incl_CM],[Estimate].[Incl_Add_On],[Estimate].[Terms],[Estimate].[Tax_Status],[Estimate].[PartialBill],[Estimate].[OrigPBDate],[Estimate].[PBDate],[Estimate].[PBSeqNum],[Estimate].[PerRetainage],[Estimate].[RetainageTerms],[Estimate].[RetainageBilled],[Estimate].[InvPrtDate],[Estimate].[TimesInvPrinted],[Estimate].[Salesman1],[Estimate].[Salesman2],[Estimate].[Hold],[Estimate].[MeasureDate],[Estimate].[LongPONum],[Estimate].[TimeID],[Estimate].[Occupied],[Estimate].[SignatureLast],[Estimate].[Store],[Estimate].[Map],[Estimate].[Zone],[Estimate].[SalesRepLocked],[Estimate].[Phase],[Estimate].[Tract],[Estimate].[Block],[Estimate].[Lot],[Estimate].[Email],[Estimate].[AdSource],[Estimate].[TaxStatusLocked],[Estimate].[OrderType],[Estimate].[ServiceType],[Estimate].[ContractType],[Estimate].[ERRM],[Estimate].[Closed],[Estimate].[AgeFrom],[Estimate].[Completed],[Estimate].[DispMatOnly],[Estimate].[DispLabor],[Estimate].[DispMiscCharge],[Estimate].[BidProHeaderSeqNum],[Estimate].[OverHeadMarginPercent],[Estimate].[OverHeadMarginBase],[Estimate].[TaxCode],[Estimate].[CommSplitPerc],[Estimate].[ShipToLocked],[Estimate].[Origin],[Estimate].[SubQuote],[Estimate].[Voided],[Estimate].[Model],[Estimate].[OrigQuoteNum],[Estimate].[CA_RecycleFee],[Estimate].[SqYdCarpet],[Estimate].[ApplyCARecycleFee],[Estimate].[Unit],[Estimate].[Exported],[Estimate].[LMSID],[Estimate].[InsertedBy],[Estimate].[InsertedDateTime],[Estimate].[LastChangedBy],[Estimate].[LastChangedDateTime],[Estimate].[LockTax],[Estimate].[PriceLevel],[Estimate].[Contact],[Estimate].[TaxInclusive],[Estimate].[InstallStore],[Estimate].[InstallStoreLocked],[Estimate].[APILock],[Estimate].[CustSeqNum],[Estimate].[HoldTypeSeqNum],[Estimate].[TaxCertSeqNum] "+
            "FROM [dbo].[Estimate] WITH(NOLOCK) ";
		#endregion Private/Internal Static Data Members



		#region Static Methods

		/// <summary>
		/// Gets a Estimate.
		/// </summary>
		/// <param name="invNum">invNum</param>
		public static Estimate Get(string invNum)
		{
			// Returns null both when no row matches and when the query throws. The exception is
			// only logged, so callers cannot tell the two cases apart.
			Estimate instance = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The query text is BASE_QUERY plus a WHERE clause. This works only because
					// BASE_QUERY ends in a space after the table hint.
					cmd.CommandText = BASE_QUERY +
                        "WHERE [Inv_Num]=@InvNum";

					SqlHelper.AddWithValue(cmd, "@InvNum", invNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Only the first row is read. If several rows share this Inv_Num, one is
						// returned and the rest are ignored.
						if (rs.Read())
						{
							instance = new Estimate(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				instance = null;
			}
			return instance;
		}

		/// <summary>
		/// See if an instance with this info exists in the database.
		/// </summary>
		/// <param name="inSeqNum">inSeqNum</param>
		public static bool RecordExist(int inSeqNum)
		{
			// No exception handling here. A database error propagates to the caller instead of
			// reading as false.
			bool exists = false;

			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "Select Count(*) From " + TABLE + " Where SeqNum = @SeqNum";
			
				SqlHelper.AddWithValue(cmd, "@SeqNum", inSeqNum);

				// The count is read as an int with 0 as the fallback. Any count above zero means
				// the row exists.
				exists = SqlHelper.ExecuteScalar<int>(cmd, 0) > 0;
			}
			return exists;
		}

		///<summary>
		///Helper that gets Estimates by their SeqNum.
		///</summary>
		///<param name="SeqNum">
		///The SeqNum of the object to retrieve.
		///</param>
		public static Estimate Get(int SeqNum)
		{
			// Returns null when no row has this key, when the query fails, or when SeqNum is 0 on
			// a table whose identity starts above zero.
			Estimate instance = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							instance = new Estimate(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				instance = null;
			}
			return instance;
		}

		///<summary>
		///Helper that gets Estimates by their SeqNum.
		///</summary>
		///<param name="SeqNum">
		///The SeqNum of the object to retrieve.
		///</param>
		public static List<Estimate> Get(List<int> SeqNum)
		{
			// On any failure the partial list is discarded and an empty list is returned, with the
			// error only logged.
			List<Estimate> list = new List<Estimate>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE ";

					// The IN clause is appended after "WHERE ". Each id becomes its own parameter
					// with the @Param prefix instead of being placed in the text.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new Estimate(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				list = new List<Estimate>();
			}
			return list;
		}


		#endregion Static Methods



		#region Methods - Instance

		/// <summary>
		/// Resets all properties of this object to their cached 'original' value.
        /// These original values are typically set when this instance was instantiated from the database.
		/// </summary>
		public void ResetFromCached()
		{
			// SeqNum is reset from its cache as well. After a successful Delete that cache is 0,
			// so this leaves the object unsaved.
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
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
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
		
		/// <summary>
		/// Checks to see if this instance has previously been persisted to the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// 0 is the "not yet inserted" value. The constructors, the copy with a cleared key
				// and a successful Delete all leave SeqNum at 0.
				return SeqNum != 0;
			}
		}

		/// <summary>
		/// Checks to see if this instance is an insert type operation (the ExistsInDatabase property is false).
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Gets the default name to describe this object.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The identity is the numeric key as text, for example "0" for an unsaved
				// estimate.
				return SeqNum.ToString();
			}
		}

		/// <summary>
		/// Gets the default name to describe this object.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/// <summary>
		/// Saves this instance to the database.
		/// </summary>
		/// <param name="skipValidation">
		/// When false (the default) the object will be validated before saving.
		/// </param>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Save returns a response list instead of throwing. Callers must check it for errors.
			OperationResponseList responseList = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The branch is chosen by SeqNum alone. An object with a non-zero key always
					// takes the update path, even if that row has since been deleted.
					if (ExistsInDatabase)
					{
						//Update
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// if we need an extra validation/process step before save, this will do nothing by default in most cases
						PreSave(responseList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Update);
						}

						// Validation errors, and any error PreSave added, stop the write. In that
						// case PostSave is not called either.
						if (!responseList.IsError)
						{
							// The SET list is built only from columns whose current value differs
							// from the cached original. isFirst decides whether a comma goes
							// before the next one.
							bool isFirst = true;
							bool update = false;
							cmd.CommandText = "UPDATE [dbo].[Estimate] SET ";
							
							// Strings compare by value here. A change of case or trailing space
							// counts as a change and is written.
							if (Inv_Num != _inv_Num)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Inv_Num]=@Inv_Num";
								// Each string parameter is given the column's SQL type and maximum
								// length.
								SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));

								update = true;
								isFirst = false;
							}

							
							if (Inv_Type != _inv_Type)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Inv_Type]=@Inv_Type";
								SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Inv_Type));

								update = true;
								isFirst = false;
							}

							
							// Date parameters are passed without an explicit SQL type or length,
							// unlike the string columns.
							if (Inv_Date != _inv_Date)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Inv_Date]=@Inv_Date";
								SqlHelper.AddWithValue(cmd, "@Inv_Date", Inv_Date);

								update = true;
								isFirst = false;
							}

							
							if (Del_Date != _del_Date)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Del_Date]=@Del_Date";
								SqlHelper.AddWithValue(cmd, "@Del_Date", Del_Date);

								update = true;
								isFirst = false;
							}

							
							if (Prom_Date != _prom_Date)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Prom_Date]=@Prom_Date";
								SqlHelper.AddWithValue(cmd, "@Prom_Date", Prom_Date);

								update = true;
								isFirst = false;
							}

							
							if (Due_Date != _due_Date)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Due_Date]=@Due_Date";
								SqlHelper.AddWithValue(cmd, "@Due_Date", Due_Date);

								update = true;
								isFirst = false;
							}

							
							if (Date_Paid != _date_Paid)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Date_Paid]=@Date_Paid";
								SqlHelper.AddWithValue(cmd, "@Date_Paid", Date_Paid);

								update = true;
								isFirst = false;
							}

							
							if (DateEntered != _dateEntered)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[DateEntered]=@DateEntered";
								SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);

								update = true;
								isFirst = false;
							}

							
							if (Cust_Name != _cust_Name)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_Name]=@Cust_Name";
								SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));

								update = true;
								isFirst = false;
							}

							
							if (Cust_Addr1 != _cust_Addr1)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_Addr1]=@Cust_Addr1";
								SqlHelper.AddWithValue(cmd, "@Cust_Addr1", SqlDbType.VarChar, CUST_ADDR1_SIZE, EvalSqlString(false, true, Cust_Addr1));

								update = true;
								isFirst = false;
							}

							
							if (Cust_Addr2 != _cust_Addr2)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_Addr2]=@Cust_Addr2";
								SqlHelper.AddWithValue(cmd, "@Cust_Addr2", SqlDbType.VarChar, CUST_ADDR2_SIZE, EvalSqlString(false, true, Cust_Addr2));

								update = true;
								isFirst = false;
							}

							
							if (Cust_City != _cust_City)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_City]=@Cust_City";
								SqlHelper.AddWithValue(cmd, "@Cust_City", SqlDbType.VarChar, CUST_CITY_SIZE, EvalSqlString(false, true, Cust_City));

								update = true;
								isFirst = false;
							}

							
							if (Cust_State != _cust_State)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_State]=@Cust_State";
								SqlHelper.AddWithValue(cmd, "@Cust_State", SqlDbType.VarChar, CUST_STATE_SIZE, EvalSqlString(false, true, Cust_State));

								update = true;
								isFirst = false;
							}

							
							if (Cust_Zip != _cust_Zip)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_Zip]=@Cust_Zip";
								SqlHelper.AddWithValue(cmd, "@Cust_Zip", SqlDbType.VarChar, CUST_ZIP_SIZE, EvalSqlString(false, true, Cust_Zip));

								update = true;
								isFirst = false;
							}

							
							if (Cust_County != _cust_County)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Cust_County]=@Cust_County";
								SqlHelper.AddWithValue(cmd, "@Cust_County", SqlDbType.VarChar, CUST_COUNTY_SIZE, EvalSqlString(false, true, Cust_County));

								update = true;
								isFirst = false;
							}

							
							if (CustPONum != _custPONum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[CustPONum]=@CustPONum";
								SqlHelper.AddWithValue(cmd, "@CustPONum", SqlDbType.VarChar, CUSTPONUM_SIZE, EvalSqlString(false, true, CustPONum));

								update = true;
								isFirst = false;
							}

							
							if (Telephone1 != _telephone1)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Telephone1]=@Telephone1";
								SqlHelper.AddWithValue(cmd, "@Telephone1", SqlDbType.VarChar, TELEPHONE1_SIZE, EvalSqlString(false, true, Telephone1));

								update = true;
								isFirst = false;
							}

							
							if (Job_Name != _job_Name)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Job_Name]=@Job_Name";
								SqlHelper.AddWithValue(cmd, "@Job_Name", SqlDbType.VarChar, JOB_NAME_SIZE, EvalSqlString(false, true, Job_Name));

								update = true;
								isFirst = false;
							}

							
							if (JobAddr1 != _jobAddr1)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[JobAddr1]=@JobAddr1";
								SqlHelper.AddWithValue(cmd, "@JobAddr1", SqlDbType.VarChar, JOBADDR1_SIZE, EvalSqlString(false, true, JobAddr1));

								update = true;
								isFirst = false;
							}

							
							if (JobAddr2 != _jobAddr2)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[JobAddr2]=@JobAddr2";
								SqlHelper.AddWithValue(cmd, "@JobAddr2", SqlDbType.VarChar, JOBADDR2_SIZE, EvalSqlString(false, true, JobAddr2));

								update = true;
								isFirst = false;
							}

							
							if (Job_City != _job_City)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Job_City]=@Job_City";
								SqlHelper.AddWithValue(cmd, "@Job_City", SqlDbType.VarChar, JOB_CITY_SIZE, EvalSqlString(false, true, Job_City));

								update = true;
								isFirst = false;
							}

							
							if (Job_State != _job_State)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Job_State]=@Job_State";
								SqlHelper.AddWithValue(cmd, "@Job_State", SqlDbType.VarChar, JOB_STATE_SIZE, EvalSqlString(false, true, Job_State));

								update = true;
								isFirst = false;
							}

							
							if (Job_Zip != _job_Zip)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Job_Zip]=@Job_Zip";
								SqlHelper.AddWithValue(cmd, "@Job_Zip", SqlDbType.VarChar, JOB_ZIP_SIZE, EvalSqlString(false, true, Job_Zip));

								update = true;
								isFirst = false;
							}

							
							if (Job_County != _job_County)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Job_County]=@Job_County";
								SqlHelper.AddWithValue(cmd, "@Job_County", SqlDbType.VarChar, JOB_COUNTY_SIZE, EvalSqlString(false, true, Job_County));

								update = true;
								isFirst = false;
							}

							
							if (Telephone2 != _telephone2)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Telephone2]=@Telephone2";
								SqlHelper.AddWithValue(cmd, "@Telephone2", SqlDbType.VarChar, TELEPHONE2_SIZE, EvalSqlString(false, true, Telephone2));

								update = true;
								isFirst = false;
							}

							
							if (JobNumber != _jobNumber)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[JobNumber]=@JobNumber";
								SqlHelper.AddWithValue(cmd, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, EvalSqlString(false, true, JobNumber));

								update = true;
								isFirst = false;
							}

							
							if (Job_Type != _job_Type)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Job_Type]=@Job_Type";
								SqlHelper.AddWithValue(cmd, "@Job_Type", Job_Type);

								update = true;
								isFirst = false;
							}

							
							// Money and quantity columns are doubles compared exactly. Any
							// difference, however small, produces a write.
							if (Mat_Only != _mat_Only)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Mat_Only]=@Mat_Only";
								SqlHelper.AddWithValue(cmd, "@Mat_Only", Mat_Only);

								update = true;
								isFirst = false;
							}

							
							if (Labor != _labor)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Labor]=@Labor";
								SqlHelper.AddWithValue(cmd, "@Labor", Labor);

								update = true;
								isFirst = false;
							}

							
							if (MiscCharge != _miscCharge)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[MiscCharge]=@MiscCharge";
								SqlHelper.AddWithValue(cmd, "@MiscCharge", MiscCharge);

								update = true;
								isFirst = false;
							}

							
							if (CC_Tax != _cC_Tax)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[CC_Tax]=@CC_Tax";
								SqlHelper.AddWithValue(cmd, "@CC_Tax", CC_Tax);

								update = true;
								isFirst = false;
							}

							
							if (MiscTax != _miscTax)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[MiscTax]=@MiscTax";
								SqlHelper.AddWithValue(cmd, "@MiscTax", MiscTax);

								update = true;
								isFirst = false;
							}

							
							if (Inv_Total != _inv_Total)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Inv_Total]=@Inv_Total";
								SqlHelper.AddWithValue(cmd, "@Inv_Total", Inv_Total);

								update = true;
								isFirst = false;
							}

							
							if (Grand_Inv_Total != _grand_Inv_Total)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Grand_Inv_Total]=@Grand_Inv_Total";
								SqlHelper.AddWithValue(cmd, "@Grand_Inv_Total", Grand_Inv_Total);

								update = true;
								isFirst = false;
							}

							
							if (Disc_Rate != _disc_Rate)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Disc_Rate]=@Disc_Rate";
								SqlHelper.AddWithValue(cmd, "@Disc_Rate", Disc_Rate);

								update = true;
								isFirst = false;
							}

							
							if (Disc_Amt != _disc_Amt)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Disc_Amt]=@Disc_Amt";
								SqlHelper.AddWithValue(cmd, "@Disc_Amt", Disc_Amt);

								update = true;
								isFirst = false;
							}

							
							if (Tot_FC_Charge != _tot_FC_Charge)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Tot_FC_Charge]=@Tot_FC_Charge";
								SqlHelper.AddWithValue(cmd, "@Tot_FC_Charge", Tot_FC_Charge);

								update = true;
								isFirst = false;
							}

							
							if (FC_Current != _fC_Current)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[FC_Current]=@FC_Current";
								SqlHelper.AddWithValue(cmd, "@FC_Current", FC_Current);

								update = true;
								isFirst = false;
							}

							
							if (Tot_Pay != _tot_Pay)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Tot_Pay]=@Tot_Pay";
								SqlHelper.AddWithValue(cmd, "@Tot_Pay", Tot_Pay);

								update = true;
								isFirst = false;
							}

							
							if (Balance != _balance)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Balance]=@Balance";
								SqlHelper.AddWithValue(cmd, "@Balance", Balance);

								update = true;
								isFirst = false;
							}

							
							if (Control_Num != _control_Num)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Control_Num]=@Control_Num";
								SqlHelper.AddWithValue(cmd, "@Control_Num", SqlDbType.VarChar, CONTROL_NUM_SIZE, EvalSqlString(false, true, Control_Num));

								update = true;
								isFirst = false;
							}

							
							if (Orig_Inv_Type != _orig_Inv_Type)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Orig_Inv_Type]=@Orig_Inv_Type";
								SqlHelper.AddWithValue(cmd, "@Orig_Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Orig_Inv_Type));

								update = true;
								isFirst = false;
							}

							
							if (PrevHead != _prevHead)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[PrevHead]=@PrevHead";
								SqlHelper.AddWithValue(cmd, "@PrevHead", PrevHead);

								update = true;
								isFirst = false;
							}

							
							if (NextHead != _nextHead)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[NextHead]=@NextHead";
								SqlHelper.AddWithValue(cmd, "@NextHead", NextHead);

								update = true;
								isFirst = false;
							}

							
							if (Incl_CM != _incl_CM)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Incl_CM]=@Incl_CM";
								SqlHelper.AddWithValue(cmd, "@Incl_CM", Incl_CM);

								update = true;
								isFirst = false;
							}

							
							if (Incl_Add_On != _incl_Add_On)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Incl_Add_On]=@Incl_Add_On";
								SqlHelper.AddWithValue(cmd, "@Incl_Add_On", Incl_Add_On);

								update = true;
								isFirst = false;
							}

							
							if (Terms != _terms)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Terms]=@Terms";
								SqlHelper.AddWithValue(cmd, "@Terms", SqlDbType.VarChar, TERMS_SIZE, EvalSqlString(false, true, Terms));

								update = true;
								isFirst = false;
							}

							
							if (Tax_Status != _tax_Status)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Tax_Status]=@Tax_Status";
								SqlHelper.AddWithValue(cmd, "@Tax_Status", SqlDbType.Char, 1, EvalSqlString(false, true, Tax_Status));

								update = true;
								isFirst = false;
							}

							
							if (PartialBill != _partialBill)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[PartialBill]=@PartialBill";
								SqlHelper.AddWithValue(cmd, "@PartialBill", PartialBill);

								update = true;
								isFirst = false;
							}

							
							if (OrigPBDate != _origPBDate)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[OrigPBDate]=@OrigPBDate";
								SqlHelper.AddWithValue(cmd, "@OrigPBDate", OrigPBDate);

								update = true;
								isFirst = false;
							}

							
							if (PBDate != _pBDate)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[PBDate]=@PBDate";
								SqlHelper.AddWithValue(cmd, "@PBDate", PBDate);

								update = true;
								isFirst = false;
							}

							
							if (PBSeqNum != _pBSeqNum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[PBSeqNum]=@PBSeqNum";
								SqlHelper.AddWithValue(cmd, "@PBSeqNum", PBSeqNum);

								update = true;
								isFirst = false;
							}

							
							if (PerRetainage != _perRetainage)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[PerRetainage]=@PerRetainage";
								SqlHelper.AddWithValue(cmd, "@PerRetainage", PerRetainage);

								update = true;
								isFirst = false;
							}

							
							if (RetainageTerms != _retainageTerms)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[RetainageTerms]=@RetainageTerms";
								SqlHelper.AddWithValue(cmd, "@RetainageTerms", RetainageTerms);

								update = true;
								isFirst = false;
							}

							
							if (RetainageBilled != _retainageBilled)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[RetainageBilled]=@RetainageBilled";
								SqlHelper.AddWithValue(cmd, "@RetainageBilled", RetainageBilled);

								update = true;
								isFirst = false;
							}

							
							if (InvPrtDate != _invPrtDate)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[InvPrtDate]=@InvPrtDate";
								SqlHelper.AddWithValue(cmd, "@InvPrtDate", InvPrtDate);

								update = true;
								isFirst = false;
							}

							
							if (TimesInvPrinted != _timesInvPrinted)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[TimesInvPrinted]=@TimesInvPrinted";
								SqlHelper.AddWithValue(cmd, "@TimesInvPrinted", TimesInvPrinted);

								update = true;
								isFirst = false;
							}

							
							if (Salesman1 != _salesman1)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Salesman1]=@Salesman1";
								SqlHelper.AddWithValue(cmd, "@Salesman1", SqlDbType.VarChar, SALESMAN1_SIZE, EvalSqlString(false, true, Salesman1));

								update = true;
								isFirst = false;
							}

							
							if (Salesman2 != _salesman2)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Salesman2]=@Salesman2";
								SqlHelper.AddWithValue(cmd, "@Salesman2", SqlDbType.VarChar, SALESMAN2_SIZE, EvalSqlString(false, true, Salesman2));

								update = true;
								isFirst = false;
							}

							
							if (Hold != _hold)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Hold]=@Hold";
								SqlHelper.AddWithValue(cmd, "@Hold", Hold);

								update = true;
								isFirst = false;
							}

							
							if (MeasureDate != _measureDate)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[MeasureDate]=@MeasureDate";
								SqlHelper.AddWithValue(cmd, "@MeasureDate", MeasureDate);

								update = true;
								isFirst = false;
							}

							
							if (LongPONum != _longPONum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[LongPONum]=@LongPONum";
								SqlHelper.AddWithValue(cmd, "@LongPONum", SqlDbType.VarChar, LONGPONUM_SIZE, EvalSqlString(false, true, LongPONum));

								update = true;
								isFirst = false;
							}

							
							if (TimeID != _timeID)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[TimeID]=@TimeID";
								SqlHelper.AddWithValue(cmd, "@TimeID", TimeID);

								update = true;
								isFirst = false;
							}

							
							if (Occupied != _occupied)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Occupied]=@Occupied";
								SqlHelper.AddWithValue(cmd, "@Occupied", Occupied);

								update = true;
								isFirst = false;
							}

							
							if (SignatureLast != _signatureLast)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[SignatureLast]=@SignatureLast";
								SqlHelper.AddWithValue(cmd, "@SignatureLast", SqlDbType.VarChar, SIGNATURELAST_SIZE, EvalSqlString(false, true, SignatureLast));

								update = true;
								isFirst = false;
							}

							
							if (Store != _store)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Store]=@Store";
								SqlHelper.AddWithValue(cmd, "@Store", Store);

								update = true;
								isFirst = false;
							}

							
							if (Map != _map)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Map]=@Map";
								SqlHelper.AddWithValue(cmd, "@Map", SqlDbType.VarChar, MAP_SIZE, EvalSqlString(false, true, Map));

								update = true;
								isFirst = false;
							}

							
							if (Zone != _zone)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Zone]=@Zone";
								SqlHelper.AddWithValue(cmd, "@Zone", SqlDbType.VarChar, ZONE_SIZE, EvalSqlString(false, true, Zone));

								update = true;
								isFirst = false;
							}

							
							// Flag columns are written as bool parameters.
							if (SalesRepLocked != _salesRepLocked)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[SalesRepLocked]=@SalesRepLocked";
								SqlHelper.AddWithValue(cmd, "@SalesRepLocked", SalesRepLocked);

								update = true;
								isFirst = false;
							}

							
							if (Phase != _phase)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Phase]=@Phase";
								SqlHelper.AddWithValue(cmd, "@Phase", SqlDbType.VarChar, PHASE_SIZE, EvalSqlString(false, true, Phase));

								update = true;
								isFirst = false;
							}

							
							if (Tract != _tract)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Tract]=@Tract";
								SqlHelper.AddWithValue(cmd, "@Tract", SqlDbType.VarChar, TRACT_SIZE, EvalSqlString(false, true, Tract));

								update = true;
								isFirst = false;
							}

							
							if (Block != _block)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Block]=@Block";
								SqlHelper.AddWithValue(cmd, "@Block", SqlDbType.VarChar, BLOCK_SIZE, EvalSqlString(false, true, Block));

								update = true;
								isFirst = false;
							}

							
							if (Lot != _lot)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Lot]=@Lot";
								SqlHelper.AddWithValue(cmd, "@Lot", SqlDbType.VarChar, LOT_SIZE, EvalSqlString(false, true, Lot));

								update = true;
								isFirst = false;
							}

							
							if (Email != _email)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Email]=@Email";
								// Email passes false as the second EvalSqlString argument, where
								// every other string column passes true.
								SqlHelper.AddWithValue(cmd, "@Email", SqlDbType.VarChar, EMAIL_SIZE, EvalSqlString(false, false, Email));

								update = true;
								isFirst = false;
							}

							
							if (AdSource != _adSource)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[AdSource]=@AdSource";
								SqlHelper.AddWithValue(cmd, "@AdSource", AdSource);

								update = true;
								isFirst = false;
							}

							
							if (TaxStatusLocked != _taxStatusLocked)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[TaxStatusLocked]=@TaxStatusLocked";
								SqlHelper.AddWithValue(cmd, "@TaxStatusLocked", TaxStatusLocked);

								update = true;
								isFirst = false;
							}

							
							if (OrderType != _orderType)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[OrderType]=@OrderType";
								SqlHelper.AddWithValue(cmd, "@OrderType", OrderType);

								update = true;
								isFirst = false;
							}

							
							if (ServiceType != _serviceType)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[ServiceType]=@ServiceType";
								SqlHelper.AddWithValue(cmd, "@ServiceType", ServiceType);

								update = true;
								isFirst = false;
							}

							
							if (ContractType != _contractType)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[ContractType]=@ContractType";
								SqlHelper.AddWithValue(cmd, "@ContractType", ContractType);

								update = true;
								isFirst = false;
							}

							
							if (ERRM != _eRRM)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[ERRM]=@ERRM";
								SqlHelper.AddWithValue(cmd, "@ERRM", ERRM);

								update = true;
								isFirst = false;
							}

							
							if (Closed != _closed)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Closed]=@Closed";
								SqlHelper.AddWithValue(cmd, "@Closed", Closed);

								update = true;
								isFirst = false;
							}

							
							if (AgeFrom != _ageFrom)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[AgeFrom]=@AgeFrom";
								SqlHelper.AddWithValue(cmd, "@AgeFrom", AgeFrom);

								update = true;
								isFirst = false;
							}

							
							if (Completed != _completed)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(cmd, "@Completed", SqlDbType.VarChar, COMPLETED_SIZE, EvalSqlString(false, true, Completed));

								update = true;
								isFirst = false;
							}

							
							if (DispMatOnly != _dispMatOnly)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[DispMatOnly]=@DispMatOnly";
								SqlHelper.AddWithValue(cmd, "@DispMatOnly", DispMatOnly);

								update = true;
								isFirst = false;
							}

							
							if (DispLabor != _dispLabor)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[DispLabor]=@DispLabor";
								SqlHelper.AddWithValue(cmd, "@DispLabor", DispLabor);

								update = true;
								isFirst = false;
							}

							
							if (DispMiscCharge != _dispMiscCharge)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[DispMiscCharge]=@DispMiscCharge";
								SqlHelper.AddWithValue(cmd, "@DispMiscCharge", DispMiscCharge);

								update = true;
								isFirst = false;
							}

							
							if (BidProHeaderSeqNum != _bidProHeaderSeqNum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[BidProHeaderSeqNum]=@BidProHeaderSeqNum";
								SqlHelper.AddWithValue(cmd, "@BidProHeaderSeqNum", BidProHeaderSeqNum);

								update = true;
								isFirst = false;
							}

							
							if (OverHeadMarginPercent != _overHeadMarginPercent)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[OverHeadMarginPercent]=@OverHeadMarginPercent";
								SqlHelper.AddWithValue(cmd, "@OverHeadMarginPercent", OverHeadMarginPercent);

								update = true;
								isFirst = false;
							}

							
							if (OverHeadMarginBase != _overHeadMarginBase)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[OverHeadMarginBase]=@OverHeadMarginBase";
								SqlHelper.AddWithValue(cmd, "@OverHeadMarginBase", SqlDbType.Char, 1, EvalSqlString(false, true, OverHeadMarginBase));

								update = true;
								isFirst = false;
							}

							
							if (TaxCode != _taxCode)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[TaxCode]=@TaxCode";
								SqlHelper.AddWithValue(cmd, "@TaxCode", SqlDbType.Char, 1, EvalSqlString(false, true, TaxCode));

								update = true;
								isFirst = false;
							}

							
							if (CommSplitPerc != _commSplitPerc)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[CommSplitPerc]=@CommSplitPerc";
								SqlHelper.AddWithValue(cmd, "@CommSplitPerc", CommSplitPerc);

								update = true;
								isFirst = false;
							}

							
							if (ShipToLocked != _shipToLocked)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[ShipToLocked]=@ShipToLocked";
								SqlHelper.AddWithValue(cmd, "@ShipToLocked", ShipToLocked);

								update = true;
								isFirst = false;
							}

							
							if (Origin != _origin)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Origin]=@Origin";
								SqlHelper.AddWithValue(cmd, "@Origin", Origin);

								update = true;
								isFirst = false;
							}

							
							if (SubQuote != _subQuote)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[SubQuote]=@SubQuote";
								SqlHelper.AddWithValue(cmd, "@SubQuote", SubQuote);

								update = true;
								isFirst = false;
							}

							
							if (Voided != _voided)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Voided]=@Voided";
								SqlHelper.AddWithValue(cmd, "@Voided", Voided);

								update = true;
								isFirst = false;
							}

							
							if (Model != _model)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Model]=@Model";
								SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar, MODEL_SIZE, EvalSqlString(false, true, Model));

								update = true;
								isFirst = false;
							}

							
							if (OrigQuoteNum != _origQuoteNum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[OrigQuoteNum]=@OrigQuoteNum";
								SqlHelper.AddWithValue(cmd, "@OrigQuoteNum", SqlDbType.VarChar, ORIGQUOTENUM_SIZE, EvalSqlString(false, true, OrigQuoteNum));

								update = true;
								isFirst = false;
							}

							
							if (CA_RecycleFee != _cA_RecycleFee)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[CA_RecycleFee]=@CA_RecycleFee";
								SqlHelper.AddWithValue(cmd, "@CA_RecycleFee", CA_RecycleFee);

								update = true;
								isFirst = false;
							}

							
							if (SqYdCarpet != _sqYdCarpet)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[SqYdCarpet]=@SqYdCarpet";
								SqlHelper.AddWithValue(cmd, "@SqYdCarpet", SqYdCarpet);

								update = true;
								isFirst = false;
							}

							
							if (ApplyCARecycleFee != _applyCARecycleFee)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[ApplyCARecycleFee]=@ApplyCARecycleFee";
								SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", ApplyCARecycleFee);

								update = true;
								isFirst = false;
							}

							
							if (Unit != _unit)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Unit]=@Unit";
								SqlHelper.AddWithValue(cmd, "@Unit", SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));

								update = true;
								isFirst = false;
							}

							
							if (Exported != _exported)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Exported]=@Exported";
								SqlHelper.AddWithValue(cmd, "@Exported", Exported);

								update = true;
								isFirst = false;
							}

							
							if (LMSID != _lMSID)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[LMSID]=@LMSID";
								SqlHelper.AddWithValue(cmd, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, EvalSqlString(false, true, LMSID));

								update = true;
								isFirst = false;
							}

							
							if (LockTax != _lockTax)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[LockTax]=@LockTax";
								SqlHelper.AddWithValue(cmd, "@LockTax", LockTax);

								update = true;
								isFirst = false;
							}

							
							if (PriceLevel != _priceLevel)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[PriceLevel]=@PriceLevel";
								SqlHelper.AddWithValue(cmd, "@PriceLevel", PriceLevel);

								update = true;
								isFirst = false;
							}

							
							if (Contact != _contact)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[Contact]=@Contact";
								SqlHelper.AddWithValue(cmd, "@Contact", SqlDbType.VarChar, CONTACT_SIZE, EvalSqlString(false, true, Contact));

								update = true;
								isFirst = false;
							}

							
							if (TaxInclusive != _taxInclusive)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[TaxInclusive]=@TaxInclusive";
								SqlHelper.AddWithValue(cmd, "@TaxInclusive", TaxInclusive);

								update = true;
								isFirst = false;
							}

							
							if (InstallStore != _installStore)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[InstallStore]=@InstallStore";
								SqlHelper.AddWithValue(cmd, "@InstallStore", InstallStore);

								update = true;
								isFirst = false;
							}

							
							if (InstallStoreLocked != _installStoreLocked)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[InstallStoreLocked]=@InstallStoreLocked";
								SqlHelper.AddWithValue(cmd, "@InstallStoreLocked", InstallStoreLocked);

								update = true;
								isFirst = false;
							}

							
							if (APILock != _aPILock)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[APILock]=@APILock";
								SqlHelper.AddWithValue(cmd, "@APILock", SqlDbType.VarChar, APILOCK_SIZE, EvalSqlString(false, true, APILock));

								update = true;
								isFirst = false;
							}

							
							if (CustSeqNum != _custSeqNum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(cmd, "@CustSeqNum", CustSeqNum);

								update = true;
								isFirst = false;
							}

							
							if (HoldTypeSeqNum != _holdTypeSeqNum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[HoldTypeSeqNum]=@HoldTypeSeqNum";
								SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", HoldTypeSeqNum);

								update = true;
								isFirst = false;
							}

							
							if (TaxCertSeqNum != _taxCertSeqNum)
							{
								cmd.CommandText += (!isFirst ? "," : "") + "[TaxCertSeqNum]=@TaxCertSeqNum";
								SqlHelper.AddWithValue(cmd, "@TaxCertSeqNum", TaxCertSeqNum);

								update = true;
								isFirst = false;
							}


							// The key always goes in the WHERE clause, even when no SET column was
							// added.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// This is the concurrency check. The row only matches if
							// LastChangedDateTime in the database still equals the value last
							// loaded. If another save changed it in between, no row is updated.
							if (!LastChangedDateTime.HasValue)
							{
								// A never-changed row has NULL here, and NULL never equals a
								// parameter, so the IS NULL form is needed to match it.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// With no changed columns the incomplete UPDATE text is never run, and
							// Refresh is skipped. PostSave still runs.
							if (update)
							{
								// The 1 is handed to the helper together with the command. On a
								// zero-row result, such as after a concurrent change, the error
								// goes into the returned response.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responseList.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloading replaces both properties and cache with the stored
									// row, including the new LastChangedDateTime. Without it, the
									// next update's concurrency check would compare against a
									// stale value and match no row.
									Refresh();
								}
							}
                            // if we need an extra validation/process step after save, this will do nothing by default in most cases
                            PostSave(responseList, skipValidation);
						}
					}
					else
					{
						//Insert
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						// if we need an extra validation/process step before save, this will do nothing by default in most cases
						PreSave(responseList, skipValidation);

						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (!responseList.IsError)
						{
							// SeqNum and the four audit columns are left out of the column list.
							// The key comes from the identity and the audit values come back
							// through Refresh.
							cmd.CommandText = "INSERT INTO [dbo].[Estimate] (" +
								"[Inv_Num],[Inv_Type],[Inv_Date],[Del_Date],[Prom_Date],[Due_Date],[Date_Paid],[DateEntered],[Cust_Name],[Cust_Addr1],[Cust_Addr2],[Cust_City],[Cust_State],[Cust_Zip],[Cust_County],[CustPONum],[Telephone1],[Job_Name],[JobAddr1],[JobAddr2],[Job_City],[Job_State],[Job_Zip],[Job_County],[Telephone2],[JobNumber],[Job_Type],[Mat_Only],[Labor],[MiscCharge],[CC_Tax],[MiscTax],[Inv_Total],[Grand_Inv_Total],[Disc_Rate],[Disc_Amt],[Tot_FC_Charge],[FC_Current],[Tot_Pay],[Balance],[Control_Num],[Orig_Inv_Type],[PrevHead],[NextHead],[Incl_CM],[Incl_Add_On],[Terms],[Tax_Status],[PartialBill],[OrigPBDate],[PBDate],[PBSeqNum],[PerRetainage],[RetainageTerms],[RetainageBilled],[InvPrtDate],[TimesInvPrinted],[Salesman1],[Salesman2],[Hold],[MeasureDate],[LongPONum],[TimeID],[Occupied],[SignatureLast],[Store],[Map],[Zone],[SalesRepLocked],[Phase],[Tract],[Block],[Lot],[Email],[AdSource],[TaxStatusLocked],[OrderType],[ServiceType],[ContractType],[ERRM],[Closed],[AgeFrom],[Completed],[DispMatOnly],[DispLabor],[DispMiscCharge],[BidProHeaderSeqNum],[OverHeadMarginPercent],[OverHeadMarginBase],[TaxCode],[CommSplitPerc],[ShipToLocked],[Origin],[SubQuote],[Voided],[Model],[OrigQuoteNum],[CA_RecycleFee],[SqYdCarpet],[ApplyCARecycleFee],[Unit],[Exported],[LMSID],[LockTax],[PriceLevel],[Contact],[TaxInclusive],[InstallStore],[InstallStoreLocked],[APILock],[CustSeqNum],[HoldTypeSeqNum],[TaxCertSeqNum]" +
								") VALUES (" +
								"@Inv_Num,@Inv_Type,@Inv_Date,@Del_Date,@Prom_Date,@Due_Date,@Date_Paid,@DateEntered,@Cust_Name,@Cust_Addr1,@Cust_Addr2,@Cust_City,@Cust_State,@Cust_Zip,@Cust_County,@CustPONum,@Telephone1,@Job_Name,@JobAddr1,@JobAddr2,@Job_City,@Job_State,@Job_Zip,@Job_County,@Telephone2,@JobNumber,@Job_Type,@Mat_Only,@Labor,@MiscCharge,@CC_Tax,@MiscTax,@Inv_Total,@Grand_Inv_Total,@Disc_Rate,@Disc_Amt,@Tot_FC_Charge,@FC_Current,@Tot_Pay,@Balance,@Control_Num,@Orig_Inv_Type,@PrevHead,@NextHead,@Incl_CM,@Incl_Add_On,@Terms,@Tax_Status,@PartialBill,@OrigPBDate,@PBDate,@PBSeqNum,@PerRetainage,@RetainageTerms,@RetainageBilled,@InvPrtDate,@TimesInvPrinted,@Salesman1,@Salesman2,@Hold,@MeasureDate,@LongPONum,@TimeID,@Occupied,@SignatureLast,@Store,@Map,@Zone,@SalesRepLocked,@Phase,@Tract,@Block,@Lot,@Email,@AdSource,@TaxStatusLocked,@OrderType,@ServiceType,@ContractType,@ERRM,@Closed,@AgeFrom,@Completed,@DispMatOnly,@DispLabor,@DispMiscCharge,@BidProHeaderSeqNum,@OverHeadMarginPercent,@OverHeadMarginBase,@TaxCode,@CommSplitPerc,@ShipToLocked,@Origin,@SubQuote,@Voided,@Model,@OrigQuoteNum,@CA_RecycleFee,@SqYdCarpet,@ApplyCARecycleFee,@Unit,@Exported,@LMSID,@LockTax,@PriceLevel,@Contact,@TaxInclusive,@InstallStore,@InstallStoreLocked,@APILock,@CustSeqNum,@HoldTypeSeqNum,@TaxCertSeqNum" +
								")";

							// Parameters must cover every name in the VALUES list. Adding a column
							// means updating the column list, the VALUES list and this block
							// together.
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

							// The helper returns the new identity in the response. That identity
							// becomes SeqNum only when the insert succeeded.
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responseList.AddResult("Save", response);
							if (!response.IsError)
							{
								// SeqNum must be set before Refresh, because Refresh selects by
								// SeqNum.
								SeqNum = response.Identity;
								// After the reload, the cache holds the stored values, so the next
								// Save takes the update path with no pending changes.
								Refresh();
							}

                            // if we need an extra validation/process step after save, this will do nothing by default in most cases
                            PostSave(responseList, skipValidation);
                        }
                    }
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// The exception is logged and added to the response list instead of being thrown.
				if (responseList == null) responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				responseList.AddResult("Save", ex);
			}
			return responseList;
		}

		/// <summary>
		/// Reloads this instance from the database.
		/// </summary>
		public override bool Refresh()
		{
			// Returns false when the row is gone or the query fails. In both cases the object's
			// values are left unchanged.
			bool refreshed = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The query selects every column in table order. Init reads them back by
					// ordinal, so the column list and Init must always change together.
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Init overwrites every property and cached value, discarding any unsaved
						// edits on this object.
						if (rs.Read())
						{
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				refreshed = false;
			}
			return refreshed;
		}

		/// <summary>
		/// Deletes this instance from the database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list is created before any database work, so it always exists to carry
			// errors.
			OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Delete);
						}

					// Validation errors stop the delete. PostDelete is then not called.
					if (!responseList.IsError)
					{
						cmd.CommandText =
							"DELETE FROM [dbo].[Estimate] "+
							"WHERE [SeqNum]=@SeqNum";

						// The delete matches on the key only, without the LastChangedDateTime
						// check that updates use.
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseList.AddResult("Delete", response);

                        // if we need an extra validation/process step after delete, this will do nothing by default in most cases
                        PostDelete(responseList);

                        if (!response.IsError)
                        {
							// On success the key and audit values are reset, so ExistsInDatabase
							// becomes false and a later Save inserts this data as a new row. All
							// other values are kept.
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
				responseList.AddResult("Delete", ex);
			}
			return responseList;
		}

        #endregion Methods - Instance



		#region Base Methods - Overrides

		/// <summary>
		/// string implementation for Estimate.
		/// </summary>
		public override string ToString()
		{
			return "Estimate";
		}

		/// <summary>
		/// Equality implementation for Estimate.
		/// </summary>
		/// <param name="obj">Object to evaluate equality against.</param>
		public override bool Equals(object obj)
		{
			// Equality is by key only. Any two unsaved estimates (SeqNum 0) compare equal,
			// whatever else they contain.
			return (obj != null) && (obj is Estimate) && ((Estimate)obj).SeqNum == SeqNum;
		}

		/// <summary>
		/// Hashcode Generating method implementation for Estimate.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash follows SeqNum, which changes on insert and on delete. An estimate stored
			// in a hash set or used as a dictionary key across a Save or Delete can no longer be
			// found there.
			return SeqNum.GetHashCode();
		}

		#endregion Base Methods - Overrides
    }
}
