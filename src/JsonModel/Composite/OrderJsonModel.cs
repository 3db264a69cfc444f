/*
 * Converts an order or quote between the domain Order/Header/Estimate objects and a flat JSON
 * shape with readable property names. The constructor that takes an Order copies every header
 * value, turns integer flags into booleans, takes only the HTML of each note, joins the remarks
 * into one string and wraps lines, change orders, overages, commissions and attachments in their
 * own JSON models. On the way back, GetJsonModelInstance loads the stored order named by the
 * SeqNum and InvoiceType in incoming merge data. GetMergedModel builds a fresh Order from these
 * properties alone. GenerateModel instead loads the stored Estimate or Header by OrderNumber and
 * writes the values onto it. PrepareForInsertAsNew clears the identity so that a later
 * GenerateModel creates a new record instead of updating one.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
namespace Zenlavo.JsonModel.Composite {
    /// <summary>
    /// JSON form of one order or quote; Json.NET writes and reads the members marked JsonProperty,
    /// and the class takes part in partial merges through IPartialJsonMergeable, using SeqNum as
    /// its identity.
    /// </summary>
    [JsonObject]
    public class OrderJsonModel : Zenlavo.Model.IPartialJsonMergeable {
		
        /// <summary>
        /// Used by Json.NET as well as by the Order constructor, so every property starts from a
        /// known default: empty strings, zero amounts, null dates and empty lists; any property
        /// missing from the incoming JSON keeps the value set here.
        /// </summary>
        [JsonConstructor]
        internal OrderJsonModel() {
			SeqNum = 0;
			OrderNumber = "";
			// Default invoice type; the Order constructor replaces it with Quote or with the
			// order's Inv_Type.
			InvoiceType = InvoiceType.OriginalInvoice;
			IsQuote = false;
			IsOrder = false;
			IsWebOrder = false;
			IsClaim = false;
			IsOverage = false;
			IsCreditMemo = false;
			OrderDate = null;
			DeliveryDate = null;
			PromiseDate = null;
			DueDate = null;
			DatePaid = null;
			DateEntered = null;
			BillingGroup = null;
			CustomerFirstName = "";
			CustomerLastName = "";
			CustomerAddress1 = "";
			CustomerAddress2 = "";
			CustomerCity = "";
			CustomerState = "";
			CustomerZip = "";
			CustomerCounty = "";
			CustomerPONumber = "";
			Telephone1 = "";
			ShipToFirstName = "";
			ShipToLastName = "";
			ShipToAddress1 = "";
			ShipToAddress2 = "";
			ShipToCity = "";
			ShipToState = "";
			ShipToZip = "";
			ShipToCounty = "";
			Telephone2 = "";
			JobNumber = "";
			CustomerType = 0;
			MaterialOnly = 0;
			Labor = 0;
			MiscellaneousCharge = 0;
			Tax = 0;
			MiscellaneousTax = 0;
			OrderTotal = 0;
			GrandOrderTotal = 0;
			DiscountRate = 0;
			DiscountAmount = 0;
			TotalFinanceCharge = 0;
			FinanceChargeCurrent = 0;
			TotalPaid = 0;
			Balance = 0;
			ControlNumber = "";
			OriginalInvoiceType = InvoiceType.OriginalInvoice;
			PrevHead = 0;
			NextHead = 0;
			IncludeCreditMemo = false;
			IncludeAddOn = 0;
			Terms = "";
			TaxStatus = TaxStatus.Tax;
			PartialBill = false;
			OriginalPartialBillDate = null;
			PartialBillDate = null;
			PartialBillSeqNum = 0;
			PercentRetainage = 0;
			RetainageTerms = 0;
			RetainageBilled = false;
			OrderPrintDate = null;
			TimesOrderPrinted = 0;
			SalesPerson1 = "";
			SalesPerson2 = "";
			OnHold = false;
			MeasureDate = null;
			LongPONumber = "";
			TimeSlot = 0;
			Occupied = Occupied.Unknown;
			SignatureLast = "";
			Store = 0;
			Map = "";
			Zone = "";
			SalesPersonLocked = false;
			Phase = "";	
			Tract = "";
			Block = "";
			Lot = "";
			Email = "";
			AdSource = 0;
			TaxStatusLocked = false;
			OrderType = 0;	
			ServiceType = 0;
			ContractType = 0;
			ERRM = false;
			Closed = null;
			AgeFrom = null;
			Completed = "";
			DisplayMaterialOnly = 0;
			DisplayLabor = 0;
			DisplayMiscellaneousCharge = 0;
			BidProHeaderSeqNum = 0;
			OverHeadMarginPercent = 0;
			OverHeadMarginBase = OverheadMarginBase.Material;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			TaxCode = "";
			CommisionSplitPercent = 0;
			ShipToLocked = false;
			Origin = 0;
			SubQuote = false;
			Voided = false;
			Model = "";
			OriginalQuoteNum = "";
			CARecycleFee = 0;
			CASquareYardCarpet = 0;
			CAApplyRecycleFee = false;
			Unit = "";
			Exported = false;
			LMSID = "";
			LockTax = false;
			PriceLevel = 0;
			Contact = "";
			TaxInclusive = false;
			InstallStore = 0;
			InstallStoreLocked = false;
			CustomerSeqNum = 0;
			HoldTypeSeqNum = 0;
			TaxCertSeqNum = 0;
			// False until a loaded Order says otherwise; GenerateModel looks up the stored header
			// only when this is true or SeqNum is nonzero.
			ExistsInDatabase = false;
			InternalNote = null;
			CustomNote = null;
			WorkOrderNote = null;
			PickingTicketNote = null;
			Remark = "";
			// The lists are created empty so the loops in GetMergedModel, GenerateModel and
			// PrepareForInsertAsNew have something to walk when the JSON leaves them out.
			Attachments = new List<AttachmentJsonModel>();
			Lines = new List<OrderLineJsonModel>();
			AddonCreditMemos = new List<AddonCreditMemoJsonModel>();
			Overages = new List<OverageJsonModel>();
			AdditionalCommissions = new List<JCXTCommJsonModel>();
			OrderTaxMethod = Zenlavo.Model.Flags.TaxMethod.SalesTax;
			ReferralLocked = false;
			ReferralAmount = 0;
		}
		
        /// <summary>
        /// Chains to the parameterless constructor first, so a null order gives a model holding
        /// only the defaults and no exception.
        /// </summary>
        public OrderJsonModel(Zenlavo.Model.Composite.Order order) : this() {
			if (order != null) {
				SeqNum = order.SeqNum;
				IsQuote = order.IsQuote;
				IsOrder = order.IsOrder;
				IsWebOrder = order.IsWebOrder;
				IsClaim = order.IsClaim;
				IsOverage = order.IsOverage;
				IsCreditMemo = order.IsCreditMemo;
				OrderNumber = order.Inv_Num;
				OrderDate = order.Inv_Date;
				DeliveryDate = order.Del_Date;
				PromiseDate = order.Prom_Date;
				DueDate = order.Due_Date;
				DatePaid = order.Date_Paid;
				DateEntered = order.DateEntered;
				Zenlavo.Model.Composite.BillingGroup billingGroup;
				// An order need not belong to a billing group; when the lookup returns null,
				// BillingGroup stays null.
				billingGroup = Zenlavo.Model.Composite.BillingGroup.GetForOrder(order);
				if (billingGroup != null) {
					BillingGroup = new GroupHeadJsonModel(billingGroup.GroupHead);
				}
				CustomerFirstName = order.CustomerFirstName;
				CustomerLastName = order.CustomerLastName;
				CustomerAddress1 = order.Cust_Addr1;
				CustomerAddress2 = order.Cust_Addr2;
				CustomerCity = order.Cust_City;
				CustomerState = order.Cust_State;
				CustomerZip = order.Cust_Zip;
				CustomerCounty = order.Cust_County;
				CustomerPONumber = order.CustPONum;
				// Telephones are put into their JSON text form here; GetMergedModel and
				// GenerateModel turn them back with JsonHelper.TelephoneFromJson.
				Telephone1 = JsonHelper.TelephoneToJson(order.Telephone1);
				ShipToFirstName = order.ShipToFirstName;
				ShipToLastName = order.ShipToLastName;
				ShipToAddress1 = order.JobAddr1;
				ShipToAddress2 = order.JobAddr2;
				ShipToCity = order.Job_City;
				ShipToState = order.Job_State;
				ShipToZip = order.Job_Zip;
				ShipToCounty = order.Job_County;
				Telephone2 = JsonHelper.TelephoneToJson(order.Telephone2);
				JobNumber = order.JobNumber;
				CustomerType = order.Job_Type;
				MaterialOnly = order.Mat_Only;
				Labor = order.Labor;
				MiscellaneousCharge = order.MiscCharge;
				Tax = order.CC_Tax;
				MiscellaneousTax = order.MiscTax;
				OrderTotal = order.Inv_Total;
				GrandOrderTotal = order.Grand_Inv_Total;
				DiscountRate = order.Disc_Rate;
				DiscountAmount = order.Disc_Amt;
				TotalFinanceCharge = order.Tot_FC_Charge;
				FinanceChargeCurrent = order.FC_Current;
				TotalPaid = order.Tot_Pay;
				Balance = order.Balance;
				ControlNumber = order.Control_Num;
				// The stored original invoice type becomes the enum here; GetMergedModel turns it
				// back with GetInvoiceTypeString.
				OriginalInvoiceType = InvoiceTypeMethods.GetInvoiceType(order.Orig_Inv_Type);
				PrevHead = order.PrevHead;
				NextHead = order.NextHead;
				// Integer flag columns become booleans: any nonzero value reads as true, so a
				// stored 2 comes back as 1 through GetMergedModel.
				IncludeCreditMemo = order.Incl_CM != 0;
				IncludeAddOn = order.Incl_Add_On;
				Terms = order.Terms;
				TaxStatus = order.Tax_StatusFlag;
				PartialBill = order.PartialBill != 0;
				OriginalPartialBillDate = order.OrigPBDate;
				PartialBillDate = order.PBDate;
				PartialBillSeqNum = order.PBSeqNum;
				PercentRetainage = order.PerRetainage;
				RetainageTerms = order.RetainageTerms;
				RetainageBilled = order.RetainageBilled != 0;
				OrderPrintDate = order.InvPrtDate;
				TimesOrderPrinted = order.TimesInvPrinted;
				SalesPerson1 = order.Salesman1;
				SalesPerson2 = order.Salesman2;
				OnHold = order.Hold != 0;
				MeasureDate = order.MeasureDate;
				LongPONumber = order.LongPONum;
				TimeSlot = order.TimeID;
				Occupied = order.Occupied;
				SignatureLast = order.SignatureLast;
				Store = order.Store;
				Map = order.Map;
				Zone = order.Zone;
				SalesPersonLocked = order.SalesRepLocked;
				Phase = order.Phase;
				Tract = order.Tract;
				Block = order.Block;
				Lot = order.Lot;
				Email = order.Email;
				AdSource = order.AdSource;
				TaxStatusLocked = order.TaxStatusLocked;
				OrderType = order.OrderType;
				ServiceType = order.ServiceType;
				ContractType = order.ContractType;
				ERRM = order.ERRM;
				Closed = order.Closed;
				AgeFrom = order.AgeFrom;
				Completed = order.Completed;
				DisplayMaterialOnly = order.DispMatOnly;
				DisplayLabor = order.DispLabor;
				DisplayMiscellaneousCharge = order.DispMiscCharge;
				BidProHeaderSeqNum = order.BidProHeaderSeqNum;
				OverHeadMarginPercent = order.OverHeadMarginPercent;
				OverHeadMarginBase = order.OverHeadMarginBaseFlag;
				InsertedBy = order.InsertedBy;
				InsertedDateTime = order.InsertedDateTime;
				LastChangedBy = order.LastChangedBy;
				LastChangedDateTime = order.LastChangedDateTime;
				TaxCode = order.TaxCode;
				CommisionSplitPercent = order.CommSplitPerc;
				ShipToLocked = order.ShipToLocked;
				Origin = order.Origin;
				SubQuote = order.SubQuote;
				Voided = order.Voided;
				Model = order.Model;
				OriginalQuoteNum = order.OrigQuoteNum;
				CARecycleFee = order.CA_RecycleFee;
				CASquareYardCarpet = order.SqYdCarpet;
				CAApplyRecycleFee = order.ApplyCARecycleFee;
				Unit = order.Unit;
				// Only quotes keep their stored Exported value; a non-quote order is always sent
				// with Exported false.
				if (!order.IsQuote) {
					Exported = false;
				} else {
					Exported = order.Exported;
				}
				LMSID = order.LMSID;
				LockTax = order.LockTax;
				PriceLevel = order.PriceLevel;
				Contact = order.Contact;
				TaxInclusive = order.TaxInclusive;
				InstallStore = order.InstallStore;
				InstallStoreLocked = order.InstallStoreLocked;
				CustomerSeqNum = order.CustSeqNum;
				HoldTypeSeqNum = order.HoldTypeSeqNum;
				TaxCertSeqNum = order.TaxCertSeqNum;
				ExistsInDatabase = order.ExistsInDatabase;
				OrderTaxMethod = order.TaxMethod;
				// Each change order header, overage header and extra commission is wrapped in its
				// own JSON model, in the order the Order lists them.
				foreach (Zenlavo.Model.Common.Header changeOrder in order.ChangeOrders) {
					AddonCreditMemos.Add(new AddonCreditMemoJsonModel(changeOrder));
				}
				foreach (Zenlavo.Model.Common.Header item in order.Overages) {
					Overages.Add(new OverageJsonModel(new Zenlavo.Model.Composite.Overage(item, false)));
				}
				foreach (Zenlavo.Model.Common.JCXTComm commission in order.AdditionalCommissions) {
					AdditionalCommissions.Add(new JCXTCommJsonModel(commission));
				}
				// A quote is always sent as InvoiceType.Quote whatever its Inv_Type holds; other
				// orders keep their own invoice type.
				if (order.IsQuote) {
					InvoiceType = InvoiceType.Quote;
					foreach (Zenlavo.Model.Composite.OrderLine quoteLine in order.Lines) {
						Lines.Add(new OrderLineJsonModel(quoteLine));
					}
				} else {
					InvoiceType = order.Inv_Type;
					// Claims never carry a picking ticket note, and a missing note object leaves
					// the property null.
					if (!order.IsClaim && order.PickingTicketNote != null) {
						PickingTicketNote = order.PickingTicketNote.Html;
					}
					foreach (Zenlavo.Model.Composite.OrderLine orderLine in order.Lines) {
						Lines.Add(new OrderLineJsonModel(orderLine));
					}
				}
				ReferralLocked = order.ReferralLocked;
				ReferralAmount = order.ReferralAmount;
				// Only the HTML text of each note is sent; a missing note object leaves the
				// matching property null.
				if (order.InternalNote != null) {
					InternalNote = order.InternalNote.Html;
				}
				if (order.CustomNote != null) {
					CustomNote = order.CustomNote.Html;
				}
				if (order.WorkOrderNote != null) {
					WorkOrderNote = order.WorkOrderNote.Html;
				}
				// Each remark is followed by a newline and Trim then cuts the last one, so remarks
				// "A" and "B" become "A", a newline, "B"; with no remarks the result is "".
				foreach (Zenlavo.Model.Common.CMNOTES remark in order.GetRemarks()) {
					Remark = Remark + remark.Note + System.Environment.NewLine;
				}
				Remark = Remark.Trim();
				foreach (Zenlavo.Model.Common.Attachments.Attachment attachment in order.Attachments) {
					Attachments.Add(new AttachmentJsonModel(attachment));
				}
			}
		}
		
		// Properties

		#region Primitives and Json Invariants
		[JsonProperty]
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Serves as the key for Equals, GetHashCode and ToString, and GenerateModel uses it to
		/// look up the stored header.
		/// </summary>
		[JsonProperty]
		public string OrderNumber { get; internal set; }
		
		/// <summary>
		/// The enum goes through ZenlavoEnumConverter with OriginalInvoice as its argument, the
		/// same value the parameterless constructor uses; GetMergedModel compares this against
		/// Quote to decide what kind of Order to build.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
		public InvoiceType InvoiceType { get; internal set; }

		/// <summary>
		/// GenerateModel picks Estimate or Header storage from this flag, and PrepareForInsertAsNew
		/// sets it together with IsOrder.
		/// </summary>
		[JsonProperty]
		public bool IsQuote { get; internal set; }
		
		[JsonProperty]
		public bool IsOrder { get; internal set; }

		[JsonProperty]
		public bool IsWebOrder { get; internal set; }
		
		[JsonProperty]
		public bool IsClaim { get; internal set; }

		[JsonProperty]
		public bool IsOverage { get; internal set; }

		[JsonProperty]
		public bool IsCreditMemo { get; internal set; }
		
		/// <summary>
		/// Dates use the Zenlavo Date type through ZenlavoDateConverter; null means no date is set.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date OrderDate { get; internal set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DeliveryDate { get; internal set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date PromiseDate { get; internal set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DueDate { get; internal set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DatePaid { get; internal set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date DateEntered { get; internal set; }

		/// <summary>
		/// Filled only by the Order constructor; neither GetMergedModel nor GenerateModel writes it
		/// back.
		/// </summary>
		[JsonProperty]
		public GroupHeadJsonModel BillingGroup { get; internal set; }
		
		/// <summary>
		/// The name is sent as two parts; both merge methods join first and last through
		/// Customer.Format into the single Cust_Name value.
		/// </summary>
		[JsonProperty]
		public string CustomerFirstName { get; internal set; }
		
		[JsonProperty]
		public string CustomerLastName { get; internal set; }
		
		[JsonProperty]
		public string CustomerAddress1 { get; internal set; }
		
		[JsonProperty]
		public string CustomerAddress2 { get; internal set; }
		
		[JsonProperty]
		public string CustomerCity { get; internal set; }
		
		[JsonProperty]
		public string CustomerState { get; internal set; }
		
		[JsonProperty]
		public string CustomerZip { get; internal set; }
		
		[JsonProperty]
		public string CustomerCounty { get; internal set; }
		
		[JsonProperty]
		public string CustomerPONumber { get; internal set; }
		
		/// <summary>
		/// Holds the JSON text produced by JsonHelper.TelephoneToJson, not the stored form.
		/// </summary>
		[JsonProperty]
		public string Telephone1 { get; internal set; }
		
		[JsonProperty]
		public string ShipToFirstName { get; internal set; }
		
		[JsonProperty]
		public string ShipToLastName { get; internal set; }
		
		[JsonProperty]
		public string ShipToAddress1 { get; internal set; }
		
		[JsonProperty]
		public string ShipToAddress2 { get; internal set; }
		
		[JsonProperty]
		public string ShipToCity { get; internal set; }
		
		[JsonProperty]
		public string ShipToState { get; internal set; }
		
		[JsonProperty]
		public string ShipToZip { get; internal set; }
		
		[JsonProperty]
		public string ShipToCounty { get; internal set; }
		
		[JsonProperty]
		public string Telephone2 { get; internal set; }
		
		[JsonProperty]
		public string JobNumber { get; internal set; }
		
		/// <summary>
		/// Carries the header's Job_Type value in both directions.
		/// </summary>
		[JsonProperty]
		public int CustomerType { get; internal set; }
		
		[JsonProperty]
		public double MaterialOnly { get; internal set; }
		
		[JsonProperty]
		public double Labor { get; internal set; }
		
		[JsonProperty]
		public double MiscellaneousCharge { get; internal set; }
		
		[JsonProperty]
		public double Tax { get; internal set; }
		
		[JsonProperty]
		public double MiscellaneousTax { get; internal set; }
		
		[JsonProperty]
		public double OrderTotal { get; internal set; }
		
		[JsonProperty]
		public double GrandOrderTotal { get; internal set; }
		
		[JsonProperty]
		public double DiscountRate { get; internal set; }
		
		[JsonProperty]
		public double DiscountAmount { get; internal set; }
		
		/// <summary>
		/// Of the two merge methods, only GetMergedModel writes the finance charge values back;
		/// GenerateModel leaves the stored header's values as they are.
		/// </summary>
		[JsonProperty]
		public double TotalFinanceCharge { get; internal set; }
		
		[JsonProperty]
		public double FinanceChargeCurrent { get; internal set; }
		
		[JsonProperty]
		public double TotalPaid { get; internal set; }
		
		[JsonProperty]
		public double Balance { get; internal set; }
		
		/// <summary>
		/// Like PrevHead, NextHead, PartialBill and the retainage values, this is copied back only
		/// by GetMergedModel.
		/// </summary>
		[JsonProperty]
		public string ControlNumber { get; internal set; }
		
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
		public InvoiceType OriginalInvoiceType { get; internal set; }
		
		[JsonProperty]
		public int PrevHead {
			get;
			internal set;
		}
		
		[JsonProperty]
		public int NextHead {
			get;
			internal set;
		}
		
		/// <summary>
		/// Boolean form of the integer Incl_CM; written back as 1 or 0.
		/// </summary>
		[JsonProperty]
		public bool IncludeCreditMemo {
			get;
			internal set;
		}

		[JsonProperty]
		public int IncludeAddOn {
			get;
			internal set;
		}

		[JsonProperty]
		public string Terms {
			get;
			internal set;
		}

		/// <summary>
		/// GetMergedModel writes the enum to Tax_StatusFlag, while GenerateModel writes the string
		/// from TaxStatusHelper.GetTaxStatusString to Tax_Status.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), TaxStatus.Tax)]
		public TaxStatus TaxStatus {
			get;
			internal set;
		}

		/// <summary>
		/// Boolean form of the integer PartialBill column; written back as 1 or 0.
		/// </summary>
		[JsonProperty]
		public bool PartialBill {
			get;
			internal set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date OriginalPartialBillDate {
			get;
			internal set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date PartialBillDate {
			get;
			internal set;
		}

		[JsonProperty]
		public int PartialBillSeqNum {
			get;
			internal set;
		}

		[JsonProperty]
		public double PercentRetainage {
			get;
			internal set;
		}

		[JsonProperty]
		public int RetainageTerms {
			get;
			internal set;
		}

		[JsonProperty]
		public bool RetainageBilled {
			get;
			internal set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date OrderPrintDate {
			get;
			internal set;
		}

		[JsonProperty]
		public int TimesOrderPrinted {
			get;
			internal set;
		}

		[JsonProperty]
		public string SalesPerson1 {
			get;
			internal set;
		}

		[JsonProperty]
		public string SalesPerson2 {
			get;
			internal set;
		}

		[JsonProperty]
		public bool OnHold {
			get;
			internal set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date MeasureDate {
			get;
			internal set;
		}

		[JsonProperty]
		public string LongPONumber {
			get;
			internal set;
		}

		/// <summary>
		/// Maps to the header's TimeID; it is one of the values still updated on a booked or
		/// job-costed order.
		/// </summary>
		[JsonProperty]
		public byte TimeSlot {
			get;
			internal set;
		}

		/// <summary>
		/// Unlike the other enums here, this one carries no converter attribute.
		/// </summary>
		[JsonProperty]
		public Occupied Occupied {
			get;
			internal set;
		}

		[JsonProperty]
		public string SignatureLast {
			get;
			internal set;
		}

		[JsonProperty]
		public int Store
		{
			get;
			internal set;
		}

		[JsonProperty]
		public string Map {
			get;
			internal set;
		}

		[JsonProperty]
		public string Zone
		{
			get;
			internal set;
		}

		[JsonProperty]
		public bool SalesPersonLocked {
			get;
			internal set;
		}

		[JsonProperty]
		public string Phase {
			get;
			internal set;
		}

		[JsonProperty]
		public string Tract {
			get;
			internal set;
		}

		[JsonProperty]
		public string Block {
			get;
			internal set;
		}

		[JsonProperty]
		public string Lot {
			get;
			internal set;
		}

		[JsonProperty]
		public string Email {
			get;
			internal set;
		}

		[JsonProperty]
		public int AdSource {
			get;
			internal set;
		}

		[JsonProperty]
		public bool TaxStatusLocked {
			get;
			internal set;
		}
		
		[JsonProperty]
		public int OrderType {
			get;
			internal set;
		}
		
		[JsonProperty]
		public int ServiceType {
			get;
			internal set;
		}
		
		[JsonProperty]
		public int ContractType {
			get;
			internal set;
		}

		[JsonProperty]
		public bool ERRM
		{
			get;
			internal set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Closed {
			get;
			internal set;
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date AgeFrom {
			get;
			internal set;
		}

		[JsonProperty]
		public string Completed
		{
			get;
			internal set;
		}

		[JsonProperty]
		public double DisplayMaterialOnly {
			get;
			internal set;
		}

		[JsonProperty]
		public double DisplayLabor {
			get;
			internal set;
		}

		[JsonProperty]
		public double DisplayMiscellaneousCharge {
			get;
			internal set;
		}

		[JsonProperty]
		public int BidProHeaderSeqNum
		{
			get;
			internal set;
		}

		[JsonProperty]
		public double OverHeadMarginPercent {
			get;
			internal set;
		}

		/// <summary>
		/// Written back as a name string through OverheadMarginBaseHelper.OverheadMarginBaseName
		/// rather than as the enum.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), OverheadMarginBase.Material)]
		public OverheadMarginBase OverHeadMarginBase {
			get;
			internal set;
		}

		[JsonProperty]
		public string InsertedBy {
			get;
			internal set;
		}

		/// <summary>
		/// Plain nullable DateTime without the Zenlavo date converter, unlike the date properties
		/// above.
		/// </summary>
		[JsonProperty]
		public DateTime? InsertedDateTime {
			get;
			internal set;
		}

		[JsonProperty]
		public string LastChangedBy
		{
			get;
			internal set;
		}

		[JsonProperty]
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

		[JsonProperty]
		public string TaxCode
		{
			get;
			internal set;
		}

		[JsonProperty]
		public double CommisionSplitPercent {
			get;
			internal set;
		}

		[JsonProperty]
		public bool ShipToLocked {
			get;
			internal set;
		}

		[JsonProperty]
		public int Origin {
			get;
			internal set;
		}

		[JsonProperty]
		public bool SubQuote {
			get;
			internal set;
		}

		[JsonProperty]
		public bool Voided
		{
			get;
			internal set;
		}

		[JsonProperty]
		public string Model { get; internal set; }

		[JsonProperty]
		public string OriginalQuoteNum {
			get;
			internal set;
		}

		[JsonProperty]
		public double CARecycleFee {
			get;
			internal set;
		}

		[JsonProperty]
		public double CASquareYardCarpet {
			get;
			internal set;
		}

		[JsonProperty]
		public bool CAApplyRecycleFee
		{
			get;
			internal set;
		}

		[JsonProperty]
		public string Unit
		{
			get;
			internal set;
		}

		/// <summary>
		/// Always false for non-quote orders that come from the Order constructor.
		/// </summary>
		[JsonProperty]
		public bool Exported
		{
			get;
			internal set;
		}

		[JsonProperty]
		public string LMSID
		{
			get;
			internal set;
		}

		[JsonProperty]
		public bool LockTax { get; internal set; }

		[JsonProperty]
		public byte PriceLevel
		{
			get;
			internal set;
		}

		[JsonProperty]
		public string Contact
		{
			get;
			internal set;
		}

		[JsonProperty]
		public bool TaxInclusive
		{
			get;
			internal set;
		}

		[JsonProperty]
		public int InstallStore
		{
			get;
			internal set;
		}

		[JsonProperty]
		public bool InstallStoreLocked
		{
			get;
			internal set;
		}

		[JsonProperty]
		public int CustomerSeqNum
		{
			get;
			internal set;
		}

		[JsonProperty]
		public int HoldTypeSeqNum
		{
			get;
			internal set;
		}

		[JsonProperty]
		public int TaxCertSeqNum
		{
			get;
			internal set;
		}

		/// <summary>
		/// True when the source Order was loaded from storage; GenerateModel uses it to decide
		/// whether to look up the stored header and whether to set Inv_Type, and
		/// PrepareForInsertAsNew clears it.
		/// </summary>
		[JsonProperty]
		public bool ExistsInDatabase {
			get;
			internal set;
		}
		#endregion

		/// <summary>
		/// The note properties hold HTML and have public setters; GenerateModel writes them only
		/// into note objects the rebuilt order already has, and GetMergedModel does not copy them.
		/// </summary>
		[JsonProperty]
        public string InternalNote {
            get;
            set;
        }

		[JsonProperty]
		public string CustomNote {
			get;
			set;
		}

		[JsonProperty]
		public string WorkOrderNote {
			get;
			set;
		}

		/// <summary>
		/// Applied back only to non-quote, non-claim orders, which matches how the constructor
		/// fills it.
		/// </summary>
		[JsonProperty]
		public string PickingTicketNote {
			get;
			set;
		}

		/// <summary>
		/// Remarks joined by the constructor; neither merge method writes this string back.
		/// </summary>
		[JsonProperty]
		public string Remark
		{
			get;
			set;
		}

		/// <summary>
		/// Attachments, change orders and overages are sent out, but neither merge method copies
		/// them back into an Order.
		/// </summary>
		[JsonProperty]
		public List<AttachmentJsonModel> Attachments {
			get;
			set;
		}
		
		/// <summary>
		/// Lines are matched to stored lines by SeqNum in GenerateModel and rebuilt one by one in
		/// GetMergedModel.
		/// </summary>
		[JsonProperty]
		public List<OrderLineJsonModel> Lines {
            get;
            set;
		}

		[JsonProperty]
		public List<AddonCreditMemoJsonModel> AddonCreditMemos {
			get;
			set;
		}

		[JsonProperty]
		public List<OverageJsonModel> Overages {
			get;
			set;
		}

		/// <summary>
		/// Cleared by PrepareForInsertAsNew, so a copied order starts with no extra commissions.
		/// </summary>
		[JsonProperty]
		public List<JCXTCommJsonModel> AdditionalCommissions {
			get;
			set;
		}

		/// <summary>
		/// Filled from the order's TaxMethod; neither merge method writes it back.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
		public TaxMethod OrderTaxMethod {
			get;
			set;
		}

		[JsonProperty]
		public bool ReferralLocked {
			get;
			set;
		}

		[JsonProperty]
		public double ReferralAmount {
			get;
			set;
		}
		
		/// <summary>
		/// Name of the merge-data property that identifies the order; GetJsonModelInstance reads
		/// the SeqNum through this same name.
		/// </summary>
		[JsonIgnore]
		public string MergeIdentityName {
			get {
				return "SeqNum";
			}
		}
		
		[JsonIgnore]
		public object MergeIdentityValue {
			get {
				return SeqNum;
			}
		}

		/// <summary>
		/// Returns null when mergeData is null, when SeqNum or InvoiceType is missing, or when the
		/// invoice type maps to OrderTypeFlag.Unknown. Otherwise it loads the order; if none is
		/// found it returns a model of a blank order, built on an Estimate for quotes and on a
		/// Header for every other type, so a merge can continue on a new record.
		/// </summary>
		public object GetJsonModelInstance(JObject mergeData) {            
			OrderJsonModel result = null;
            if(mergeData != null) {
                JToken seqToken = JsonHelper.GetToken(mergeData, MergeIdentityName);
                JToken invTypeToken = JsonHelper.GetToken(mergeData, "InvoiceType");
                if(seqToken != null && invTypeToken != null) {
					int seqNum = seqToken.Value<int>();
					// The invoice type arrives as text and is mapped to the enum, then to the
					// order type flag that Order.Get needs.
					InvoiceType invType = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceType(invTypeToken.Value<string>());
					OrderTypeFlag orderType = OrderTypeFlagHelper.GetOrderType(invType);
					if (orderType != OrderTypeFlag.Unknown) {
						Zenlavo.Model.Composite.Order order = Zenlavo.Model.Composite.Order.Get(orderType, seqNum, true, false);
						if (order != null) {
							result = new OrderJsonModel(order);
						} else if (orderType == OrderTypeFlag.Quote) {
							result = new OrderJsonModel(new Zenlavo.Model.Composite.Order(new Zenlavo.Model.Common.Estimate(), true, true));
						} else {
							result = new OrderJsonModel(new Zenlavo.Model.Composite.Order(new Zenlavo.Model.Common.Header(), true, true));
						}
					}
                }                
            }
            return result;
        }

		/// <summary>
		/// Builds a new Order only from this model's values, with no lookup of stored data; the
		/// quote flag passed to the constructor comes from InvoiceType alone, not from IsQuote.
		/// </summary>
		public object GetMergedModel(object extraData = null) {
			Zenlavo.Model.Composite.Order order = new Zenlavo.Model.Composite.Order(InvoiceType == Zenlavo.Model.Flags.InvoiceType.Quote);
			order.SeqNum = SeqNum;
			order.Inv_Num = OrderNumber;
			order.Inv_Type = InvoiceType;
			order.Inv_Date = OrderDate;
			order.Del_Date = DeliveryDate;
			order.Prom_Date = PromiseDate;
			order.Due_Date = DueDate;
			order.Date_Paid = DatePaid;
			order.DateEntered = DateEntered;
			// The domain order keeps one name field, so first and last name are joined by
			// Customer.Format; the ship-to name is handled the same way.
			order.Cust_Name = Customer.Format(CustomerFirstName, CustomerLastName);
			order.Cust_Addr1 = CustomerAddress1;
			order.Cust_Addr2 = CustomerAddress2;
			order.Cust_City = CustomerCity;
			order.Cust_State = CustomerState;
			order.Cust_Zip = CustomerZip;
			order.Cust_County = CustomerCounty;
			order.Job_Name = Customer.Format(ShipToFirstName, ShipToLastName);
			order.JobAddr1 = ShipToAddress1;
			order.JobAddr2 = ShipToAddress2;
			order.Job_City = ShipToCity;
			order.Job_State = ShipToState;
			order.Job_Zip = ShipToZip;
			order.Job_County = ShipToCounty;
			order.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
			order.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
			order.CustPONum = CustomerPONumber;
			order.JobNumber = JobNumber;
			order.Job_Type = CustomerType;
			order.Mat_Only = MaterialOnly;
			order.Labor = Labor;
			order.MiscCharge = MiscellaneousCharge;
			order.CC_Tax = Tax;
			order.MiscTax = MiscellaneousTax;
			order.Inv_Total = OrderTotal;
			order.Grand_Inv_Total = GrandOrderTotal;
			order.Disc_Rate = DiscountRate;
			order.Disc_Amt = DiscountAmount;
			order.Tot_FC_Charge = TotalFinanceCharge;
			order.FC_Current = FinanceChargeCurrent;
			order.Tot_Pay = TotalPaid;
			order.Balance = Balance;
			order.Control_Num = ControlNumber;
			// Turns the enum back into the stored string form that the constructor parsed.
			order.Orig_Inv_Type = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(OriginalInvoiceType);
			order.PrevHead = PrevHead;
			order.NextHead = NextHead;
			// Booleans go back to the integer columns as 1 or 0.
			order.Incl_CM = IncludeCreditMemo ? 1 : 0;
			order.Incl_Add_On = IncludeAddOn;
			order.Terms = Terms;
			order.Tax_StatusFlag = TaxStatus;
			order.PartialBill = PartialBill ? 1 : 0;
			order.OrigPBDate = OriginalPartialBillDate;
			order.PBDate = PartialBillDate;
			order.PBSeqNum = PartialBillSeqNum;
			order.PerRetainage = PercentRetainage;
			order.RetainageTerms = RetainageTerms;
			order.RetainageBilled = RetainageBilled ? 1 : 0;
			order.InvPrtDate = OrderPrintDate;
			order.TimesInvPrinted = TimesOrderPrinted;
			order.Salesman1 = SalesPerson1;
			order.Salesman2 = SalesPerson2;
			order.Hold = OnHold ? 1 : 0;
			order.MeasureDate = MeasureDate;
			order.LongPONum = LongPONumber;
			order.TimeID = TimeSlot;
			order.Occupied = Occupied;
			order.SignatureLast = SignatureLast;
			order.Store = Store;
			order.Map = Map;
			order.Zone = Zone;
			order.SalesRepLocked = SalesPersonLocked;
			order.Phase = Phase;
			order.Tract = Tract;
			order.Block = Block;
			order.Lot = Lot;
			order.Email = Email;
			order.AdSource = AdSource;
			order.TaxStatusLocked = TaxStatusLocked;
			order.OrderType = OrderType;
			order.ServiceType = ServiceType;
			order.ContractType = ContractType;
			order.ERRM = ERRM;
			order.Closed = Closed;
			order.AgeFrom = AgeFrom;
			order.Completed = Completed;
			order.DispMatOnly = DisplayMaterialOnly;
			order.DispLabor = DisplayLabor;
			order.DispMiscCharge = DisplayMiscellaneousCharge;
			order.BidProHeaderSeqNum = BidProHeaderSeqNum;
			order.OverHeadMarginPercent = OverHeadMarginPercent;
			order.OverHeadMarginBase = OverheadMarginBaseHelper.OverheadMarginBaseName(OverHeadMarginBase);
			order.InsertedBy = InsertedBy;
			order.InsertedDateTime = InsertedDateTime;
			order.LastChangedBy = LastChangedBy;
			order.LastChangedDateTime = LastChangedDateTime;
			order.TaxCode = TaxCode;
			order.CommSplitPerc = CommisionSplitPercent;
			order.ShipToLocked = ShipToLocked;
			order.Origin = Origin;
			order.SubQuote = SubQuote;
			order.Voided = Voided;
			order.Model = Model;
			order.OrigQuoteNum = OriginalQuoteNum;
			order.CA_RecycleFee = CARecycleFee;
			order.SqYdCarpet = CASquareYardCarpet;
			order.ApplyCARecycleFee = CAApplyRecycleFee;
			order.Unit = Unit;
			order.Exported = Exported;
			order.LMSID = LMSID;
			order.LockTax = LockTax;
			order.PriceLevel = PriceLevel;
			order.Contact = Contact;
			order.TaxInclusive = TaxInclusive;
			order.InstallStore = InstallStore;
			order.InstallStoreLocked = InstallStoreLocked;
			order.CustSeqNum = CustomerSeqNum;
			order.HoldTypeSeqNum = HoldTypeSeqNum;
			order.TaxCertSeqNum = TaxCertSeqNum;
			order.Occupied = Occupied;
			order.ReferralLocked = ReferralLocked;
			order.ReferralAmount = ReferralAmount;
			// Every line is rebuilt with the new order passed in as its parent before it is added.
			foreach (OrderLineJsonModel item in Lines) {
				order.Lines.Add((Zenlavo.Model.Composite.OrderLine)item.GetMergedModel(order));
			}
			// Product reference data is checked once for all lines, so this must run after every
			// line has been added.
			Zenlavo.Model.Composite.LineProductInfo.CheckProductReferenceInfo(Zenlavo.Model.Interfaces.IProductReferenceHelper.GetProductReferences(order.Lines));
			// Inventory info is loaded in one call for the whole invoice number and matched by
			// Line_Num; a line with no entry keeps the LineInvInfo it already had.
			Dictionary<int, Zenlavo.Model.Composite.LineInvInfo> lineInvInfo = Zenlavo.Model.Composite.LineInvInfo.GetBulk(order.Inv_Num, order.IsQuote);
			foreach (Zenlavo.Model.Composite.OrderLine line in order.Lines) {
				if (lineInvInfo.ContainsKey(line.Line_Num)) {
					line.LineInvInfo = lineInvInfo[line.Line_Num];
				}
			}
			foreach (JCXTCommJsonModel commissionJson in AdditionalCommissions) {
				JCXTComm comm = (JCXTComm)commissionJson.GetMergedModel();
				// Each commission is pointed at this order's SeqNum before being attached.
				comm.HeadSeqNum = order.SeqNum;
				order.AdditionalCommissions.Add(comm);
			}
			return order;
		}
		
		/// <summary>
		/// Resets the model so it is saved as a new record: SeqNum becomes 0, ExistsInDatabase
		/// false and the date today, so a later GenerateModel skips the header lookup. A null,
		/// empty or whitespace invoiceNumber such as " " leaves OrderNumber as "".
		/// </summary>
		public void PrepareForInsertAsNew(string invoiceNumber, bool asQuote) {
			SeqNum = 0;
			if(!string.IsNullOrWhiteSpace(invoiceNumber)) {
				OrderNumber = invoiceNumber;
			} else {
				OrderNumber = "";
			}
			ExistsInDatabase = false;
			OrderDate = Date.Now;
			IsQuote = asQuote;
			// After this call IsQuote and IsOrder are always opposite.
			IsOrder = !asQuote;
			// Lines are reset with the final OrderNumber, so this has to follow the number
			// assignment above.
			foreach(OrderLineJsonModel line in Lines) {
				line.PrepareForInsertAsNew(OrderNumber, asQuote);
			}
			AdditionalCommissions = new List<JCXTCommJsonModel>();
		}
		
		/// <summary>
		/// Writes this model onto a stored or new header and wraps it in an Order. The header is
		/// dynamic so that Estimate and Header can be handled through the same member names.
		/// </summary>
		public Zenlavo.Model.Composite.Order GenerateModel() {
			dynamic header;
			if (IsQuote) {
				// A stored header is looked up only for a record that already exists; if the
				// lookup finds nothing, a new one is created, so the method always has a header to
				// fill.
				if (ExistsInDatabase || SeqNum != 0) {
					header = Zenlavo.Model.Common.Estimate.Get(OrderNumber);
				} else {
					header = null;
				}
				if (header == null) {
					header = new Zenlavo.Model.Common.Estimate();
				}
			} else {
				if (ExistsInDatabase || SeqNum != 0) {
					// Non-quote headers are always looked up with the OriginalInvoice type,
					// whatever InvoiceType this model holds.
					header = Zenlavo.Model.Common.Header.Get(OrderNumber, Zenlavo.Model.Flags.InvoiceType.OriginalInvoice);
				} else {
					header = null;
				}
				if (header == null) {
					header = new Zenlavo.Model.Common.Header();
				}
			}
			// Quotes and orders that are neither booked nor job-costed get the full update; a
			// booked or job-costed order takes only the ship-to, phone, time slot, PO, type and
			// email values in the else branch.
			if (IsQuote || (!IsQuote && !header.IsBookedOrJobcosted)) {
				header.SeqNum = SeqNum;
				header.Inv_Num = OrderNumber;
				// The invoice type is set only on new records. A web order sets WebOrder only when
				// IsOrder is true too; for example IsOrder and IsClaim both true with IsWebOrder
				// false gives Claim.
				if (!ExistsInDatabase) {
					if (IsOrder && IsWebOrder) {
						header.Inv_Type = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.WebOrder);
					} else if (IsClaim) {
						header.Inv_Type = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(Zenlavo.Model.Flags.InvoiceType.Claim);
					} else {
						header.Inv_Type = Zenlavo.Model.Flags.InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType);
					}
				}
				header.Inv_Date = OrderDate;
				header.Del_Date = DeliveryDate;
				header.Prom_Date = PromiseDate;
				header.Due_Date = DueDate;
				header.Date_Paid = DatePaid;
				header.DateEntered = DateEntered;
				header.Cust_Name = Customer.Format(CustomerFirstName, CustomerLastName);
				header.Cust_Addr1 = CustomerAddress1;
				header.Cust_Addr2 = CustomerAddress2;
				header.Cust_City = CustomerCity;
				header.Cust_State = CustomerState;
				header.Cust_Zip = CustomerZip;
				header.Cust_County = CustomerCounty;
				header.CustPONum = CustomerPONumber;
				header.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
				header.Job_Name = Customer.Format(ShipToFirstName, ShipToLastName);
				header.JobAddr1 = ShipToAddress1;
				header.JobAddr2 = ShipToAddress2;
				header.Job_City = ShipToCity;
				header.Job_State = ShipToState;
				header.Job_Zip = ShipToZip;
				header.Job_County = ShipToCounty;
				header.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
				header.JobNumber = JobNumber;
				header.Job_Type = CustomerType;
				header.Mat_Only = MaterialOnly;
				header.Labor = Labor;
				header.MiscCharge = MiscellaneousCharge;
				header.CC_Tax = Tax;
				header.MiscTax = MiscellaneousTax;
				header.Inv_Total = OrderTotal;
				header.Grand_Inv_Total = GrandOrderTotal;
				header.Disc_Rate = DiscountRate;
				header.Disc_Amt = DiscountAmount;
				header.Tot_Pay = TotalPaid;
				header.Balance = Balance;
				// Tax status is stored on the header as a string, converted by TaxStatusHelper.
				header.Tax_Status = Zenlavo.Model.Flags.TaxStatusHelper.GetTaxStatusString(TaxStatus);
				header.Salesman1 = SalesPerson1;
				header.Salesman2 = SalesPerson2;
				header.MeasureDate = MeasureDate;
				header.LongPONum = LongPONumber;
				header.TimeID = TimeSlot;
				header.OccupiedFlag = Occupied;
				header.Store = Store;
				header.Map = Map;
				header.Zone = Zone;
				header.SalesRepLocked = SalesPersonLocked;
				header.Phase = Phase;
				header.Tract = Tract;
				header.Block = Block;
				header.Lot = Lot;
				header.Email = Email;
				header.AdSource = AdSource;
				header.LockTax = LockTax;
				header.TaxStatusLocked = TaxStatusLocked;
				header.OrderType = OrderType;
				header.ServiceType = ServiceType;
				header.ContractType = ContractType;
				header.AgeFrom = AgeFrom;
				header.Completed = Completed;
				header.OverHeadMarginBase = OverheadMarginBaseHelper.OverheadMarginBaseName(OverHeadMarginBase);
				header.TaxCode = TaxCode;
				header.CommSplitPerc = CommisionSplitPercent;
				header.Model = Model;
				header.OrigQuoteNum = OriginalQuoteNum;
				header.CA_RecycleFee = CARecycleFee;
				header.SqYdCarpet = CASquareYardCarpet;
				header.ApplyCARecycleFee = CAApplyRecycleFee;
				header.Unit = Unit;
				header.Contact = Contact;
				header.TaxInclusive = TaxInclusive;
				header.InstallStore = InstallStore;
				header.CustSeqNum = CustomerSeqNum;
			} else {
				// In this branch the telephone strings also pass through
				// JsonHelper.TelephoneFromJson, as the full update above does.
				header.Telephone1 = JsonHelper.TelephoneFromJson(Telephone1);
				header.Telephone2 = JsonHelper.TelephoneFromJson(Telephone2);
				header.Job_Name = Customer.Format(ShipToFirstName, ShipToLastName);
				header.JobAddr1 = ShipToAddress1;
				header.JobAddr2 = ShipToAddress2;
				header.Job_City = ShipToCity;
				header.Job_State = ShipToState;
				header.Job_Zip = ShipToZip;
				header.Job_County = ShipToCounty;
				header.TimeID = TimeSlot;
				header.LongPONum = LongPONumber;
				header.Job_Type = CustomerType;
				header.Email = Email;
			}
			// Occupied and the referral values are applied to the wrapping Order instead of to the
			// header.
			Zenlavo.Model.Composite.Order order = new Zenlavo.Model.Composite.Order(header);
			order.Occupied = Occupied;
			order.ReferralLocked = ReferralLocked;
			order.ReferralAmount = ReferralAmount;
			// Each JSON line is matched to a line already on the order by SeqNum and merged into
			// it. Unmatched lines are gathered in newLines and added only after the loop, so two
			// new lines that both have SeqNum 0 each become a separate new line instead of the
			// second one merging into the first. Order lines that have no JSON counterpart are
			// left in place.
			bool foundLine = false;
			List<Zenlavo.Model.Composite.OrderLine> newLines = new List<OrderLine>();
			foreach (OrderLineJsonModel line in Lines) {
				foundLine = false;
				foreach (Zenlavo.Model.Composite.OrderLine modelLine in order.Lines) {
					if (modelLine.SeqNum == line.SeqNum) {
						modelLine.Merge(order, line, line.GetModel(order));
						foundLine = true;
						break;
					}
				}
				if (!foundLine) {
					Zenlavo.Model.Composite.OrderLine newLine = line.GetModel(order);
					// Work order lines are copied only onto new lines; a matched line gets its
					// changes through Merge.
					foreach (var workOrderLine in line.WorkOrderLines) {
						newLine.WorkOrderLines.Add(workOrderLine.GetModel());
					}
					newLines.Add(newLine);
				}
			}
			order.Lines.AddRange(newLines);
			// The product check and inventory info lookup run after the new lines are added, so
			// they cover both merged and new lines.
			Zenlavo.Model.Composite.LineProductInfo.CheckProductReferenceInfo(Zenlavo.Model.Interfaces.IProductReferenceHelper.GetProductReferences(order.Lines));
			Dictionary<int, Zenlavo.Model.Composite.LineInvInfo> lineInvInfo = Zenlavo.Model.Composite.LineInvInfo.GetBulk(order.Inv_Num, order.IsQuote);
			foreach(Zenlavo.Model.Composite.OrderLine line in order.Lines) {
				if (lineInvInfo.ContainsKey(line.Line_Num)) {
					line.LineInvInfo = lineInvInfo[line.Line_Num];
				}
			}
			// Each commission model builds its own domain object; HeadSeqNum is not set here,
			// unlike in GetMergedModel.
			foreach (var item in AdditionalCommissions) {
				order.AdditionalCommissions.Add(item.GenerateModel());
			}
			// Note text is applied only when the order already has the matching note object; a
			// null note property clears that note's HTML.
			if (order.InternalNote != null) {
				order.InternalNote.Html = InternalNote;
			}
			if (order.CustomNote != null) {
				order.CustomNote.Html = CustomNote;
			}
			if (order.WorkOrderNote != null) {
				order.WorkOrderNote.Html = WorkOrderNote;
			}
			// Picking ticket text is written only for non-quote orders whose InvoiceType is not
			// Claim, matching how the constructor reads it.
			if (!IsQuote && InvoiceType != Zenlavo.Model.Flags.InvoiceType.Claim && order.PickingTicketNote != null) {
				order.PickingTicketNote.Html = PickingTicketNote;
			}
			return order;
		}

		/// <summary>
		/// Shows the order number, which is "" for a model prepared without one.
		/// </summary>
		public override string ToString() {
			return OrderNumber;
		}

		/// <summary>
		/// Two models are equal when their order numbers match, whatever else differs; two unsaved
		/// models that both have "" as their number compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null &&
					obj is OrderJsonModel &&
					((OrderJsonModel)obj).OrderNumber == OrderNumber;
		}

		/// <summary>
		/// Uses the same OrderNumber as Equals, so equal models give equal hash codes.
		/// </summary>
		public override int GetHashCode() {
			return OrderNumber.GetHashCode();
		}

	}
    
}
