/*
 * Converts an EC invoice between the domain object Zenlavo.Model.Composite.ECInvoice and a flat
 * Json.NET shape with readable property names. Data comes in one of two ways. The public
 * constructor copies the invoice's header fields under new names and wraps each detail line in
 * ECInvoiceDetailJsonModel. Json.NET deserialization calls the internal parameterless constructor
 * and then sets the properties found in the JSON. GenerateModel reverses the mapping: it builds a
 * fresh ECInvoice and asks each detail wrapper for its own model. Both entry paths start from the
 * defaults set by the parameterless constructor, which is why the mapping constructor chains to it
 * first.
 */
namespace Zenlavo.JsonModel.Composite {
	/// <summary>
	/// JsonObject with no arguments leaves member serialization at opt-out, so every public
	/// property is serialized whether or not it carries JsonProperty. None of the JsonProperty
	/// attributes here give a name, so each JSON key equals the C# property name, and renaming a
	/// property changes the JSON that clients send and receive.
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class ECInvoiceJsonModel {
		/// <summary>
		/// Json.NET is told to use this constructor even though it is internal. It runs before any
		/// JSON value is applied, so a property absent from the payload keeps the default set here.
		/// For example, a payload holding only "InvoiceNumber" yields empty strings for the
		/// addresses, 0 for every amount, null for every date and an empty Details list.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		internal ECInvoiceJsonModel() {
			// Strings start as "" rather than null, so a freshly built instance has no null text.
			// The mapping constructor and Json.NET can still overwrite these with null, because
			// both assign values directly.
			this.SenderID = "";
			this.ReceiverID = "";
			// Date properties start as null, and Json.NET and the mapping constructor leave them
			// null unless a value is supplied.
			this.TransactionDate = null;
			// Numeric fields (int and double) start at 0, which is indistinguishable in JSON from
			// a real zero.
			this.ControlNumber = 0;
			// IsTest starts false, which GenerateModel turns into "P".
			this.IsTest = false;
			this.InvoiceDate = null;
			this.InvoiceNumber = "";
			this.PurchaseOrderDate = null;
			this.PurchaseOrderNumber = "";
			this.OrderedBy = "";
			this.Division = "";
			this.CurrencyCode = "";
			this.AccountNumber = "";
			this.PayMethod = "";
			this.ShipFrom = "";
			this.ReservationNumber = "";
			this.Sidemark = "";
			this.Supplier = "";
			this.SupplierAddress1 = "";
			this.SupplierAddress2 = "";
			this.SupplierCity = "";
			this.SupplierState = "";
			this.SupplierZip = "";
			this.SupplierCountry = "";
			this.StoreName = "";
			this.StoreAddress1 = "";
			this.StoreAddress2 = "";
			this.StoreCity = "";
			this.StoreState = "";
			this.StoreZip = "";
			this.StoreCountry = "";
			this.ShipToName = "";
			this.ShipToAddress1 = "";
			this.ShipToAddress2 = "";
			this.ShipToCity = "";
			this.ShipToState = "";
			this.ShipToZip = "";
			this.ShipToCountry = "";
			this.ShipToTelephone = "";
			this.BillToName = "";
			this.BillToAddress1 = "";
			this.BillToAddress2 = "";
			this.BillToCity = "";
			this.BillToState = "";
			this.BillToZip = "";
			this.BillToCountry = "";
			this.BillToChainStoreNumber = "";
			this.BillToTelephone = "";
			this.InternalNote = "";
			this.NetDueDate = null;
			// Each of the six terms slots, suffixes 1 to 6, starts blank: an empty type code, zero
			// percent, zero days and amounts, and null dates.
			this.TermsTypeCode1 = "";
			this.DiscountPercent1 = 0;
			this.DiscountDueDate1 = null;
			this.DaysDue1 = 0;
			this.TermsNetDays1 = 0;
			this.DiscountAmount1 = 0;
			this.DeferredDueDate1 = null;
			this.DeferredAmountDue1 = 0;
			this.TermsTypeCode2 = "";
			this.DiscountPercent2 = 0;
			this.DiscountDueDate2 = null;
			this.DaysDue2 = 0;
			this.TermsNetDays2 = 0;
			this.DiscountAmount2 = 0;
			this.DeferredDueDate2 = null;
			this.DeferredAmountDue2 = 0;
			this.TermsTypeCode3 = "";
			this.DiscountPercent3 = 0;
			this.DiscountDueDate3 = null;
			this.DaysDue3 = 0;
			this.TermsNetDays3 = 0;
			this.DiscountAmount3 = 0;
			this.DeferredDueDate3 = null;
			this.DeferredAmountDue3 = 0;
			this.TermsTypeCode4 = "";
			this.DiscountPercent4 = 0;
			this.DiscountDueDate4 = null;
			this.DaysDue4 = 0;
			this.TermsNetDays4 = 0;
			this.DiscountAmount4 = 0;
			this.DeferredDueDate4 = null;
			this.DeferredAmountDue4 = 0;
			this.TermsTypeCode5 = "";
			this.DiscountPercent5 = 0;
			this.DiscountDueDate5 = null;
			this.DaysDue5 = 0;
			this.TermsNetDays5 = 0;
			this.DiscountAmount5 = 0;
			this.DeferredDueDate5 = null;
			this.DeferredAmountDue5 = 0;
			this.TermsTypeCode6 = "";
			this.DiscountPercent6 = 0;
			this.DiscountDueDate6 = null;
			this.DaysDue6 = 0;
			this.TermsNetDays6 = 0;
			this.DiscountAmount6 = 0;
			this.DeferredDueDate6 = null;
			this.DeferredAmountDue6 = 0;
			// The summary amounts and charges below start at 0, so an invoice built without data
			// reports a total of 0 rather than a missing value.
			this.TermsDescription = "";
			this.InvoiceTotal = 0;
			this.DiscountAmount = 0;
			this.ShipDate = null;
			this.ShipCharge = 0;
			this.DeliveryCharge = 0;
			this.FuelCharge = 0;
			this.TaxCharge = 0;
			this.Freight = 0;
			this.TotalFreightWithAdditions = 0;
			this.SpecialFinish = 0;
			this.PalletCharge = 0;
			this.Discount = 0;
			this.AdvertisingCharge = 0;
			this.StandardCarrierAlphaCode = "";
			this.CarrierName = "";
			this.BillOfLading = "";
			this.SeqNum = 0;
			// Status starts as Unknown, the same value that is passed to its ZenlavoEnumConverter.
			this.Status = Zenlavo.Model.Flags.ECInvoiceStatus.Unknown;
			// TermsToUse starts as Term1, unlike Status and InventoryStatus, which start as
			// Unknown. Its converter attribute is nevertheless given Unknown, so the constructor
			// default and the converter argument differ for this property.
			this.TermsToUse = Zenlavo.Model.Flags.TermsToUseStatus.Term1;
			this.TotalLines = 0;
			this.TotalPaidAmount = 0;
			this.DatePrepared = null;
			this.DateProcessed = null;
			this.ZENLAVOInvoiceNumber = "";
			this.ZENLAVOSupplier = "";
			this.OriginalFileName = "";
			this.SeqNum997 = 0;
			this.ChildAccountNumber = "";
			// The three audit timestamps below are nullable DateTime values and start as null,
			// separate from the Date-typed fields above.
			this.InsertDateTime = null;
			this.FileName = "";
			this.DeliveryNumber = "";
			this.IsCreditInvoice = false;
			this.OriginalInvoiceNumber = "";
			this.OriginalInvoiceDate = null;
			this.RecycleCharge = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
			// InventoryStatus starts as Unknown, matching the value passed to its converter.
			this.InventoryStatus = Zenlavo.Model.Flags.InventoryStatusEcommerceCosting.Unknown;
			// Details is created here, and neither constructor replaces it, so the mapping
			// constructor can append to it without a null check. Only JSON containing "Details":
			// null, or a caller using the setter, can make it null, and GenerateModel checks for
			// that.
			this.Details = new System.Collections.Generic.List<Zenlavo.JsonModel.Composite.ECInvoiceDetailJsonModel>();
			this.CostingSupplier = "";
			this.IsAutoMatchEligible = false;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so a null invoice produces the same
		/// all-default instance that Json.NET starts from. Otherwise each field is overwritten by
		/// direct assignment from the invoice, so a null string or date in the invoice replaces the
		/// "" or null default.
		/// </summary>
		public ECInvoiceJsonModel(Zenlavo.Model.Composite.ECInvoice invoice) : this() {
			// A null invoice skips the whole block without throwing, leaving every default in
			// place, including the empty Details list.
			if (invoice != null) {
				this.SenderID = invoice.SenderID;
				this.ReceiverID = invoice.ReceiverID;
				this.TransactionDate = invoice.TransDate;
				this.ControlNumber = invoice.Control_Num;
				// Only the exact text "T" gives true; "P", null, lower-case "t" or any other text
				// gives false. Because GenerateModel writes "P" for false, an original code such
				// as "X" comes back as "P" after a round trip.
				this.IsTest = (invoice.Test_Prod == "T" ? true : false);
				this.InvoiceDate = invoice.Invoice_Date;
				this.InvoiceNumber = invoice.Invoice_Num;
				this.PurchaseOrderDate = invoice.PurOrder_Date;
				this.PurchaseOrderNumber = invoice.PurOrder_Num;
				this.OrderedBy = invoice.OrderedBy;
				this.Division = invoice.Division;
				this.CurrencyCode = invoice.CurrencyCode;
				this.AccountNumber = invoice.Account_Num;
				this.PayMethod = invoice.Pay_Meth;
				this.ShipFrom = invoice.Ship_From;
				this.ReservationNumber = invoice.Res_Num;
				this.Sidemark = invoice.Sidemark;
				this.Supplier = invoice.Supp_Name;
				this.SupplierAddress1 = invoice.Supp_Add1;
				this.SupplierAddress2 = invoice.Supp_Add2;
				this.SupplierCity = invoice.Supp_City;
				this.SupplierState = invoice.Supp_State;
				this.SupplierZip = invoice.Supp_Zip;
				this.SupplierCountry = invoice.Supp_Country;
				this.StoreName = invoice.Store_Name;
				this.StoreAddress1 = invoice.Store_Add1;
				this.StoreAddress2 = invoice.Store_Add2;
				this.StoreCity = invoice.Store_City;
				this.StoreState = invoice.Store_State;
				this.StoreZip = invoice.Store_Zip;
				this.StoreCountry = invoice.Store_Country;
				this.ShipToName = invoice.ShipTo_Name;
				this.ShipToAddress1 = invoice.ShipTo_Add1;
				this.ShipToAddress2 = invoice.ShipTo_Add2;
				this.ShipToCity = invoice.ShipTo_City;
				this.ShipToState = invoice.ShipTo_State;
				this.ShipToZip = invoice.ShipTo_Zip;
				this.ShipToCountry = invoice.ShipTo_Country;
				// The two telephone fields are the only header strings passed through JsonHelper
				// instead of being copied. What the JSON form looks like is decided by
				// TelephoneToJson, and GenerateModel applies TelephoneFromJson on the way back.
				this.ShipToTelephone = JsonHelper.TelephoneToJson(invoice.ShipTo_Telephone);
				this.BillToName = invoice.BillTo_Name;
				this.BillToAddress1 = invoice.BillTo_Add1;
				this.BillToAddress2 = invoice.BillTo_Add2;
				this.BillToCity = invoice.BillTo_City;
				this.BillToState = invoice.BillTo_State;
				this.BillToZip = invoice.BillTo_Zip;
				this.BillToCountry = invoice.BillTo_Country;
				this.BillToChainStoreNumber = invoice.BillTo_ChainStoreNum;
				this.BillToTelephone = JsonHelper.TelephoneToJson(invoice.BillTo_Telephone);
				// Model and JSON names differ here and in many other places (Header_Notes becomes
				// InternalNote, Supp_Name becomes Supplier), so when tracing a value, search by
				// the model field rather than the JSON name.
				this.InternalNote = invoice.Header_Notes;
				this.NetDueDate = invoice.Net_Due_Date;
				// The six terms slots are copied field by field. Slot N of the model
				// (Terms_Type_CodeN, Disc_PercentN, Disc_Due_DateN, Days_DueN, Terms_Net_DaysN,
				// Disc_AmountN, Deferred_Due_DateN, Deferred_Amt_DueN) lands in the matching
				// property with suffix N, with no check on whether the slot is in use.
				this.TermsTypeCode1 = invoice.Terms_Type_Code1;
				this.DiscountPercent1 = invoice.Disc_Percent1;
				this.DiscountDueDate1 = invoice.Disc_Due_Date1;
				this.DaysDue1 = invoice.Days_Due1;
				this.TermsNetDays1 = invoice.Terms_Net_Days1;
				this.DiscountAmount1 = invoice.Disc_Amount1;
				this.DeferredDueDate1 = invoice.Deferred_Due_Date1;
				this.DeferredAmountDue1 = invoice.Deferred_Amt_Due1;
				this.TermsTypeCode2 = invoice.Terms_Type_Code2;
				this.DiscountPercent2 = invoice.Disc_Percent2;
				this.DiscountDueDate2 = invoice.Disc_Due_Date2;
				this.DaysDue2 = invoice.Days_Due2;
				this.TermsNetDays2 = invoice.Terms_Net_Days2;
				this.DiscountAmount2 = invoice.Disc_Amount2;
				this.DeferredDueDate2 = invoice.Deferred_Due_Date2;
				this.DeferredAmountDue2 = invoice.Deferred_Amt_Due2;
				this.TermsTypeCode3 = invoice.Terms_Type_Code3;
				this.DiscountPercent3 = invoice.Disc_Percent3;
				this.DiscountDueDate3 = invoice.Disc_Due_Date3;
				this.DaysDue3 = invoice.Days_Due3;
				this.TermsNetDays3 = invoice.Terms_Net_Days3;
				this.DiscountAmount3 = invoice.Disc_Amount3;
				this.DeferredDueDate3 = invoice.Deferred_Due_Date3;
				this.DeferredAmountDue3 = invoice.Deferred_Amt_Due3;
				this.TermsTypeCode4 = invoice.Terms_Type_Code4;
				this.DiscountPercent4 = invoice.Disc_Percent4;
				this.DiscountDueDate4 = invoice.Disc_Due_Date4;
				this.DaysDue4 = invoice.Days_Due4;
				this.TermsNetDays4 = invoice.Terms_Net_Days4;
				this.DiscountAmount4 = invoice.Disc_Amount4;
				this.DeferredDueDate4 = invoice.Deferred_Due_Date4;
				this.DeferredAmountDue4 = invoice.Deferred_Amt_Due4;
				this.TermsTypeCode5 = invoice.Terms_Type_Code5;
				this.DiscountPercent5 = invoice.Disc_Percent5;
				this.DiscountDueDate5 = invoice.Disc_Due_Date5;
				this.DaysDue5 = invoice.Days_Due5;
				this.TermsNetDays5 = invoice.Terms_Net_Days5;
				this.DiscountAmount5 = invoice.Disc_Amount5;
				this.DeferredDueDate5 = invoice.Deferred_Due_Date5;
				this.DeferredAmountDue5 = invoice.Deferred_Amt_Due5;
				this.TermsTypeCode6 = invoice.Terms_Type_Code6;
				this.DiscountPercent6 = invoice.Disc_Percent6;
				this.DiscountDueDate6 = invoice.Disc_Due_Date6;
				this.DaysDue6 = invoice.Days_Due6;
				this.TermsNetDays6 = invoice.Terms_Net_Days6;
				this.DiscountAmount6 = invoice.Disc_Amount6;
				this.DeferredDueDate6 = invoice.Deferred_Due_Date6;
				this.DeferredAmountDue6 = invoice.Deferred_Amt_Due6;
				this.TermsDescription = invoice.Terms_Desc;
				// Totals and charges are copied as doubles without rounding or recalculation, so
				// InvoiceTotal is whatever Inv_Tot held, not a sum of the lines or charges.
				this.InvoiceTotal = invoice.Inv_Tot;
				this.DiscountAmount = invoice.Disc_Amt;
				this.ShipDate = invoice.Ship_Date;
				this.ShipCharge = invoice.Ship_Charge;
				this.DeliveryCharge = invoice.Delivery_Charge;
				this.FuelCharge = invoice.Fuel_Charge;
				this.TaxCharge = invoice.Tax_Charge;
				this.Freight = invoice.Freight;
				this.TotalFreightWithAdditions = invoice.TotalFreightWithAdditions;
				this.SpecialFinish = invoice.Special_Finish;
				this.PalletCharge = invoice.Pallet_Charge;
				this.Discount = invoice.Discount;
				this.AdvertisingCharge = invoice.Advertising_Charge;
				// SCAC becomes StandardCarrierAlphaCode and BOL_Num becomes BillOfLading; both
				// remain plain strings.
				this.StandardCarrierAlphaCode = invoice.SCAC;
				this.CarrierName = invoice.Carrier_Name;
				this.BillOfLading = invoice.BOL_Num;
				this.SeqNum = invoice.Seq_Num;
				// Enum values are copied as values. How they look in JSON is decided by
				// ZenlavoEnumConverter on each property, not here.
				this.Status = invoice.Status;
				this.TermsToUse = invoice.Terms_to_Use;
				this.TotalLines = invoice.Total_Lines;
				this.TotalPaidAmount = invoice.Tot_Paid_Amt;
				this.DatePrepared = invoice.Date_Prepared;
				this.DateProcessed = invoice.Date_Processed;
				this.ZENLAVOInvoiceNumber = invoice.ZENLAVO_Invoice_Num;
				this.ZENLAVOSupplier = invoice.ZENLAVO_Supplier;
				this.OriginalFileName = invoice.Original_FileName;
				// SeqNum_997 maps to SeqNum997, a separate counter from SeqNum above; the two are
				// never derived from each other here.
				this.SeqNum997 = invoice.SeqNum_997;
				this.ChildAccountNumber = invoice.Child_Acct_Num;
				this.InsertDateTime = invoice.InsertDateTime;
				// DLFileName maps to FileName and SendDelNum maps to DeliveryNumber.
				// OriginalFileName, set above, is a separate field.
				this.FileName = invoice.DLFileName;
				this.DeliveryNumber = invoice.SendDelNum;
				this.IsCreditInvoice = invoice.CreditInv;
				// The model spells these fields Orginal_InvNum and Orginal_InvDate; the JSON side
				// uses OriginalInvoiceNumber and OriginalInvoiceDate.
				this.OriginalInvoiceNumber = invoice.Orginal_InvNum;
				this.OriginalInvoiceDate = invoice.Orginal_InvDate;
				this.RecycleCharge = invoice.Recycle_Charge;
				this.InsertedBy = invoice.InsertedBy;
				this.InsertedDateTime = invoice.InsertedDateTime;
				this.LastChangedBy = invoice.LastChangedBy;
				this.LastChangedDateTime = invoice.LastChangedDateTime;
				this.InventoryStatus = invoice.InventoryStatus;

				// If the invoice has no lines, the null and count checks leave Details as the
				// empty list from the parameterless constructor. An instance built by this
				// constructor therefore always serializes Details as an array, never as null.
				if (invoice.Details != null && invoice.Details.Count > 0) {
					foreach (Zenlavo.Model.Composite.ECInvoiceDetail detail in invoice.Details) {
						// Lines are wrapped in list order, so the JSON array keeps the invoice's
						// line order. The per-line field mapping happens inside
						// ECInvoiceDetailJsonModel.
						this.Details.Add(new Zenlavo.JsonModel.Composite.ECInvoiceDetailJsonModel(detail));
					}
				}

				// CostingSupplier and IsAutoMatchEligible, like InventoryStatus above, are read
				// from the invoice here, but GenerateModel does not write them back.
				this.CostingSupplier = invoice.CostingSupplier;
				this.IsAutoMatchEligible = invoice.IsAutoMatchEligible;
			}
		}

		[Newtonsoft.Json.JsonProperty]
		public int SeqNum {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SenderID {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ReceiverID {get; set;}

		/// <summary>
		/// The enum goes through ZenlavoEnumConverter, which receives Unknown as its argument,
		/// rather than through the default integer form.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.Model.Flags.ECInvoiceStatus.Unknown)]
		public Zenlavo.Model.Flags.ECInvoiceStatus Status {get; set;}

		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date TransactionDate {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int ControlNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public bool IsTest {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date InvoiceDate {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string InvoiceNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date PurchaseOrderDate {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string PurchaseOrderNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string OrderedBy {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string Division {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string CurrencyCode {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string AccountNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string PayMethod {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipFrom {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ReservationNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string Sidemark {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string Supplier {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SupplierAddress1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SupplierAddress2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SupplierCity {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SupplierState {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SupplierZip {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string SupplierCountry {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreName {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreAddress1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreAddress2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreCity {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreState {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreZip {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StoreCountry {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToName {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToAddress1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToAddress2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToCity {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToState {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToZip {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToCountry {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ShipToTelephone {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToName {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToAddress1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToAddress2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToCity {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToState {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToZip {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToCountry {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToChainStoreNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillToTelephone {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string InternalNote {get; set;}

		/// <summary>
		/// NetDueDate is the only Date property with an explicit ZenlavoDateConverter. The other
		/// Date properties use whatever handling Json.NET applies to the Date type by default, so
		/// their JSON shape can differ from this one.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date NetDueDate {get; set;}

		/// <summary>
		/// Terms slot 1 of 6. Every slot has the same eight properties: percents and amounts are
		/// double, day counts are int, and dates are Date without an explicit converter.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string TermsTypeCode1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountPercent1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DiscountDueDate1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int DaysDue1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int TermsNetDays1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DeferredDueDate1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeferredAmountDue1 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string TermsTypeCode2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountPercent2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DiscountDueDate2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int DaysDue2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int TermsNetDays2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DeferredDueDate2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeferredAmountDue2 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string TermsTypeCode3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountPercent3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DiscountDueDate3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int DaysDue3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int TermsNetDays3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DeferredDueDate3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeferredAmountDue3 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string TermsTypeCode4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountPercent4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DiscountDueDate4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int DaysDue4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int TermsNetDays4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DeferredDueDate4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeferredAmountDue4 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string TermsTypeCode5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountPercent5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DiscountDueDate5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int DaysDue5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int TermsNetDays5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DeferredDueDate5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeferredAmountDue5 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string TermsTypeCode6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountPercent6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DiscountDueDate6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int DaysDue6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int TermsNetDays6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DeferredDueDate6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeferredAmountDue6 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string TermsDescription {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double InvoiceTotal {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DiscountAmount {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date ShipDate {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double ShipCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double DeliveryCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double FuelCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double TaxCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double Freight {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double TotalFreightWithAdditions {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double SpecialFinish {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double PalletCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double Discount {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double AdvertisingCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string StandardCarrierAlphaCode {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string CarrierName {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string BillOfLading {get; set;}

		/// <summary>
		/// TermsToUse goes through ZenlavoEnumConverter with Unknown as its argument, while the
		/// parameterless constructor sets the property itself to Term1.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.Model.Flags.TermsToUseStatus.Unknown)]
		public Zenlavo.Model.Flags.TermsToUseStatus TermsToUse {get; set;}

		[Newtonsoft.Json.JsonProperty]
		public int TotalLines {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double TotalPaidAmount {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DatePrepared {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date DateProcessed {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ZENLAVOInvoiceNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ZENLAVOSupplier {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string OriginalFileName {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public int SeqNum997 {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string ChildAccountNumber {get; set;}
		/// <summary>
		/// The audit timestamps use nullable System.DateTime rather than Date, so Json.NET writes
		/// them with its standard DateTime handling, and writes null when unset.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime ? InsertDateTime {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string FileName {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string DeliveryNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public bool IsCreditInvoice {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string OriginalInvoiceNumber {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public Zenlavo.Model.Types.Date OriginalInvoiceDate {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public double RecycleCharge {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string InsertedBy {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime ? InsertedDateTime {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public string LastChangedBy {get; set;}
		[Newtonsoft.Json.JsonProperty]
		public System.DateTime ? LastChangedDateTime {get; set;}

		/// <summary>
		/// InventoryStatus is filled by the mapping constructor or by JSON, but GenerateModel never
		/// assigns it to the returned invoice.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoEnumConverter), Zenlavo.Model.Flags.InventoryStatusEcommerceCosting.Unknown)]
		public Zenlavo.Model.Flags.InventoryStatusEcommerceCosting InventoryStatus {get; set;}

		/// <summary>
		/// Because the parameterless constructor already created this list, Json.NET's default
		/// object creation handling adds the JSON array items to it. An explicit JSON null sets the
		/// property to null instead.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public System.Collections.Generic.List<Zenlavo.JsonModel.Composite.ECInvoiceDetailJsonModel> Details {get; set;}
		/// <summary>
		/// CostingSupplier is serialized and filled from the invoice, but GenerateModel does not
		/// copy it back.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		public string CostingSupplier {get; set;}
		/// <summary>
		/// This property has no JsonProperty attribute, but under the class's opt-out JsonObject it
		/// is still serialized under its own name. It is copied from the invoice but not written
		/// back by GenerateModel.
		/// </summary>
		public bool IsAutoMatchEligible {get; set;}

		/// <summary>
		/// Builds a new ECInvoice around a fresh ECInvoiceH, assigns the header fields from this
		/// instance, then appends one model per detail wrapper. It assigns nothing on this
		/// instance, and each call returns a separately built invoice.
		/// </summary>
		public Zenlavo.Model.Composite.ECInvoice GenerateModel() {
			// The ECInvoiceH passed in is newly created, so no header from an earlier invoice
			// carries over; every header value comes from the assignments that follow.
			Zenlavo.Model.Composite.ECInvoice invoice = new Zenlavo.Model.Composite.ECInvoice(new Zenlavo.Model.Common.ECInvoiceH());
				invoice.SenderID = this.SenderID;
				invoice.ReceiverID = this.ReceiverID;
				invoice.TransDate = this.TransactionDate;
				invoice.Control_Num = this.ControlNumber;
				// This reverses the constructor's test: true gives "T" and false gives "P". For
				// example, Test_Prod "T" becomes IsTest true and then "T" again, while Test_Prod
				// "X" becomes false and then "P".
				invoice.Test_Prod = (this.IsTest == true ? "T" : "P");
				invoice.Invoice_Date = this.InvoiceDate;
				invoice.Invoice_Num = this.InvoiceNumber;
				invoice.PurOrder_Date = this.PurchaseOrderDate;
				invoice.PurOrder_Num = this.PurchaseOrderNumber;
				invoice.OrderedBy = this.OrderedBy;
				invoice.Division = this.Division;
				invoice.CurrencyCode = this.CurrencyCode;
				invoice.Account_Num = this.AccountNumber;
				invoice.Pay_Meth = this.PayMethod;
				invoice.Ship_From = this.ShipFrom;
				invoice.Res_Num = this.ReservationNumber;
				invoice.Sidemark = this.Sidemark;
				invoice.Supp_Name = this.Supplier;
				invoice.Supp_Add1 = this.SupplierAddress1;
				invoice.Supp_Add2 = this.SupplierAddress2;
				invoice.Supp_City = this.SupplierCity;
				invoice.Supp_State = this.SupplierState;
				invoice.Supp_Zip = this.SupplierZip;
				invoice.Supp_Country = this.SupplierCountry;
				invoice.Store_Name = this.StoreName;
				invoice.Store_Add1 = this.StoreAddress1;
				invoice.Store_Add2 = this.StoreAddress2;
				invoice.Store_City = this.StoreCity;
				invoice.Store_State = this.StoreState;
				invoice.Store_Zip = this.StoreZip;
				invoice.Store_Country = this.StoreCountry;
				invoice.ShipTo_Name = this.ShipToName;
				invoice.ShipTo_Add1 = this.ShipToAddress1;
				invoice.ShipTo_Add2 = this.ShipToAddress2;
				invoice.ShipTo_City = this.ShipToCity;
				invoice.ShipTo_State = this.ShipToState;
				invoice.ShipTo_Zip = this.ShipToZip;
				invoice.ShipTo_Country = this.ShipToCountry;
				// Telephones come back through JsonHelper.TelephoneFromJson, the counterpart of
				// TelephoneToJson used in the constructor.
				invoice.ShipTo_Telephone = JsonHelper.TelephoneFromJson(this.ShipToTelephone);
				invoice.BillTo_Name = this.BillToName;
				invoice.BillTo_Add1 = this.BillToAddress1;
				invoice.BillTo_Add2 = this.BillToAddress2;
				invoice.BillTo_City = this.BillToCity;
				invoice.BillTo_State = this.BillToState;
				invoice.BillTo_Zip = this.BillToZip;
				invoice.BillTo_Country = this.BillToCountry;
				invoice.BillTo_ChainStoreNum = this.BillToChainStoreNumber;
				invoice.BillTo_Telephone = JsonHelper.TelephoneFromJson(this.BillToTelephone);
				invoice.Header_Notes = this.InternalNote;
				// NetDueDate is assigned as-is; its ZenlavoDateConverter only affects how the
				// value is read from and written to JSON.
				invoice.Net_Due_Date = this.NetDueDate;
				// The terms slots go back field by field, in the same slot-N pattern the
				// constructor uses, so slot 3 in JSON fills slot 3 in the model.
				invoice.Terms_Type_Code1 = this.TermsTypeCode1;
				invoice.Disc_Percent1 = this.DiscountPercent1;
				invoice.Disc_Due_Date1 = this.DiscountDueDate1;
				invoice.Days_Due1 = this.DaysDue1;
				invoice.Terms_Net_Days1 = this.TermsNetDays1;
				invoice.Disc_Amount1 = this.DiscountAmount1;
				invoice.Deferred_Due_Date1 = this.DeferredDueDate1;
				invoice.Deferred_Amt_Due1 = this.DeferredAmountDue1;
				invoice.Terms_Type_Code2 = this.TermsTypeCode2;
				invoice.Disc_Percent2 = this.DiscountPercent2;
				invoice.Disc_Due_Date2 = this.DiscountDueDate2;
				invoice.Days_Due2 = this.DaysDue2;
				invoice.Terms_Net_Days2 = this.TermsNetDays2;
				invoice.Disc_Amount2 = this.DiscountAmount2;
				invoice.Deferred_Due_Date2 = this.DeferredDueDate2;
				invoice.Deferred_Amt_Due2 = this.DeferredAmountDue2;
				invoice.Terms_Type_Code3 = this.TermsTypeCode3;
				invoice.Disc_Percent3 = this.DiscountPercent3;
				invoice.Disc_Due_Date3 = this.DiscountDueDate3;
				invoice.Days_Due3 = this.DaysDue3;
				invoice.Terms_Net_Days3 = this.TermsNetDays3;
				invoice.Disc_Amount3 = this.DiscountAmount3;
				invoice.Deferred_Due_Date3 = this.DeferredDueDate3;
				invoice.Deferred_Amt_Due3 = this.DeferredAmountDue3;
				invoice.Terms_Type_Code4 = this.TermsTypeCode4;
				invoice.Disc_Percent4 = this.DiscountPercent4;
				invoice.Disc_Due_Date4 = this.DiscountDueDate4;
				invoice.Days_Due4 = this.DaysDue4;
				invoice.Terms_Net_Days4 = this.TermsNetDays4;
				invoice.Disc_Amount4 = this.DiscountAmount4;
				invoice.Deferred_Due_Date4 = this.DeferredDueDate4;
				invoice.Deferred_Amt_Due4 = this.DeferredAmountDue4;
				invoice.Terms_Type_Code5 = this.TermsTypeCode5;
				invoice.Disc_Percent5 = this.DiscountPercent5;
				invoice.Disc_Due_Date5 = this.DiscountDueDate5;
				invoice.Days_Due5 = this.DaysDue5;
				invoice.Terms_Net_Days5 = this.TermsNetDays5;
				invoice.Disc_Amount5 = this.DiscountAmount5;
				invoice.Deferred_Due_Date5 = this.DeferredDueDate5;
				invoice.Deferred_Amt_Due5 = this.DeferredAmountDue5;
				invoice.Terms_Type_Code6 = this.TermsTypeCode6;
				invoice.Disc_Percent6 = this.DiscountPercent6;
				invoice.Disc_Due_Date6 = this.DiscountDueDate6;
				invoice.Days_Due6 = this.DaysDue6;
				invoice.Terms_Net_Days6 = this.TermsNetDays6;
				invoice.Disc_Amount6 = this.DiscountAmount6;
				invoice.Deferred_Due_Date6 = this.DeferredDueDate6;
				invoice.Deferred_Amt_Due6 = this.DeferredAmountDue6;
				invoice.Terms_Desc = this.TermsDescription;
				invoice.Inv_Tot = this.InvoiceTotal;
				invoice.Disc_Amt = this.DiscountAmount;
				invoice.Ship_Date = this.ShipDate;
				invoice.Ship_Charge = this.ShipCharge;
				invoice.Delivery_Charge = this.DeliveryCharge;
				invoice.Fuel_Charge = this.FuelCharge;
				invoice.Tax_Charge = this.TaxCharge;
				invoice.Freight = this.Freight;
				invoice.TotalFreightWithAdditions = this.TotalFreightWithAdditions;
				invoice.Special_Finish = this.SpecialFinish;
				invoice.Pallet_Charge = this.PalletCharge;
				invoice.Discount = this.Discount;
				invoice.Advertising_Charge = this.AdvertisingCharge;
				invoice.SCAC = this.StandardCarrierAlphaCode;
				invoice.Carrier_Name = this.CarrierName;
				invoice.BOL_Num = this.BillOfLading;
				invoice.Seq_Num = this.SeqNum;
				// Status and TermsToUse go back as enum values. If the JSON omitted them, the
				// parameterless constructor's Unknown and Term1 are what the model receives.
				invoice.Status = this.Status;
				invoice.Terms_to_Use = this.TermsToUse;
				invoice.Total_Lines = this.TotalLines;
				invoice.Tot_Paid_Amt = this.TotalPaidAmount;
				invoice.Date_Prepared = this.DatePrepared;
				invoice.Date_Processed = this.DateProcessed;
				invoice.ZENLAVO_Invoice_Num = this.ZENLAVOInvoiceNumber;
				invoice.ZENLAVO_Supplier = this.ZENLAVOSupplier;
				invoice.Original_FileName = this.OriginalFileName;
				invoice.SeqNum_997 = this.SeqNum997;
				invoice.Child_Acct_Num = this.ChildAccountNumber;
				invoice.InsertDateTime = this.InsertDateTime;
				invoice.DLFileName = this.FileName;
				invoice.SendDelNum = this.DeliveryNumber;
				invoice.CreditInv = this.IsCreditInvoice;
				invoice.Orginal_InvNum = this.OriginalInvoiceNumber;
				invoice.Orginal_InvDate = this.OriginalInvoiceDate;
				invoice.Recycle_Charge = this.RecycleCharge;
				invoice.InsertedBy = this.InsertedBy;
				invoice.InsertedDateTime = this.InsertedDateTime;
				invoice.LastChangedBy = this.LastChangedBy;
				// This is the last header assignment. CostingSupplier, IsAutoMatchEligible and
				// InventoryStatus are not among the fields written to the returned invoice.
				invoice.LastChangedDateTime = this.LastChangedDateTime;

				// The null check matters because JSON can set Details to null; a null or empty
				// list leaves the invoice with no lines added here.
				if (this.Details != null && this.Details.Count > 0) {
					foreach (Zenlavo.JsonModel.Composite.ECInvoiceDetailJsonModel json in this.Details) {
						// Each detail wrapper builds its own model, which is appended in list
						// order. invoice.Details is used without a null check, so this loop needs
						// the ECInvoice constructor to have created that collection.
						invoice.Details.Add(json.GenerateModel());
					}
				}
			// The invoice returned is newly built on every call, so changes made to it do not flow
			// back into this JSON model.
			return invoice;
		}
	}
}
