/*
 * Maps an order or quote to a flat JSON object and back. The constructor that takes an Order
 * copies its fields, turns dates into strings, runs two customer queries and wraps each line and
 * attachment. JSON deserialization fills the same properties through the private constructor.
 * GetModel does the reverse: it loads or creates an Estimate (quote) or Header (invoice) and
 * writes the properties back onto it. It then wraps the result in an Order, merges the lines by
 * SeqNum and returns it with an optional LockEntry. ActionFlag, which only JSON sets, decides
 * whether GetModel assigns the invoice type and copies the note HTML.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// Every property has [JsonProperty], so Json.NET can fill the ones with private setters. Only
    /// properties with a getter and no setter, such as CanEdit and CustomerSource, are written out
    /// but never read back.
    /// </summary>
    [JsonObject]
    public class LegacyOrder
    {
        /// <summary>
        /// Json.NET calls this constructor before it fills the properties, and both public
        /// constructors chain to it. It gives every property a non-null default, so a member
        /// missing from the JSON reads as an empty string, zero or false. BillingGroup, LockInfo
        /// and PreAuthorization are the exceptions and stay null.
        /// </summary>
        [JsonConstructor]
        private LegacyOrder()
        {
            // A SeqNum of zero marks an order that was never stored. GetModel then skips the
            // Estimate or Header lookup and starts from a fresh instance.
            this.SeqNum = 0;
            this.InvoiceNumber = "";
            this.InvoiceType = InvoiceType.OriginalInvoice;
            // No constructor sets ActionFlag after this, so only incoming JSON changes it.
            // GetModel sets Inv_Type only when the flag is Insert, and copies the notes only when
            // it is not None.
            this.ActionFlag = ActionFlag.None;
            this.IsQuote = false;
            this.IsWebOrder = false;
            this.IsClaim = false;
            this.IsBookedJobCosted = false;
            this.BillingGroup = null;
            this.CombineLikeLines = false;
            this.OrderDate = "";
            this.DeliveryDate = "";
            this.PromiseDate = "";
            this.DueDate = "";
            this.DatePaid = "";
            this.DateEntered = "";
            this.CustomerSeqNum = 0;
            this.CustomerUpSeqNum = 0;
            this.CustomerFirstName = "";
            this.CustomerLastName = "";
            this.CustomerAddress1 = "";
            this.CustomerAddress2 = "";
            this.CustomerCity = "";
            this.CustomerState = "";
            this.CustomerPostalCode = "";
            this.CustomerCounty = "";
            this.ShipToFirstName = "";
            this.ShipToLastName = "";
            this.ShipToAddress1 = "";
            this.ShipToAddress2 = "";
            this.ShipToCity = "";
            this.ShipToState = "";
            this.ShipToPostalCode = "";
            this.ShipToCounty = "";
            this.Phone1 = "";
            this.Phone2 = "";
            this.Email = "";
            this.JobNumber = "";
            this.CustomerType = "";
            // Standalone stays unless the P_Type query in the Order constructor returns a row.
            this.MemberType = MemberType.Standalone;
            this.MaterialOnly = 0;
            this.Labor = 0;
            this.MiscCharges = 0;
            this.SalesTax = 0;
            this.MiscTax = 0;
            this.InvoiceTotal = 0;
            this.GrandInvoiceTotal = 0;
            this.DiscountRate = 0;
            this.DiscountAmount = 0;
            this.TotalFCCharge = 0;
            this.FCCurrent = 0;
            this.TotalPaid = 0;
            this.Balance = 0;
            this.ControlNumber = "";
            this.OriginalInvType = "";
            this.PreviousHeader = 0;
            this.NextHeader = 0;
            this.IncludeCm = 0;
            this.IncludeAddOn = 0;
            this.Terms = "";
            this.TaxStatus = TaxStatus.Tax;
            this.TaxMethod = TaxMethod.SalesTax;
            this.PartialBill = 0;
            this.OriginalPartialBillDate = "";
            this.PartialBillDate = "";
            this.PartialBillSeqNum = 0;
            this.PercentRetainage = 0;
            this.RetainageTerms = 0;
            this.RetainageBilled = 0;
            this.InvoicePrintDate = "";
            this.TimesInvoicePrinted = 0;
            this.SalesPerson1 = "";
            this.SalesPerson2 = "";
            this.Hold = 0;
            this.MeasureDate = "";
            this.PONumber = "";
            this.Timeslot = 0;
            this.Occupied = false;
            this.SignatureLast = "";
            this.Store = 0;
            this.Map = "";
            this.Zone = "";
            this.SalesRepLocked = false;
            this.Phase = "";
            this.Tract = "";
            this.Block = "";
            this.Lot = "";
            this.AdSource = 0;
            this.TaxStatusLocked = false;
            this.UserOrderType = 0;
            this.ServiceType = 0;
            this.ContractType = 0;
            this.Errm = false;
            this.Closed = "";
            this.AgeFrom = "";
            this.Completed = "";
            this.DispMatOnly = 0;
            this.DispLabor = 0;
            this.DispMiscCharge = 0;
            this.BidProSeqNum = 0;
            this.OverheadMarginPercent = 0;
            this.OverheadMarginBase = "";
            this.TaxCode = "";
            this.CommisionSplitPercent = 0;
            this.ShipToLocked = false;
            this.Origin = 0;
            this.SubQuote = false;
            this.Voided = false;
            this.Property = "";
            this.Model = "";
            
            this.OriginalQuoteNum = "";
            this.RecycleFee = 0;
            this.SqydCarpet = 0;
            this.ApplyRecycleFee = false;
            this.Unit = "";
            this.Exported = false;
            this.Lmsid = "";
            this.LockTaxes = false;
            // Reads the configured default price level while the object is built. So
            // DbLogon.SystemConfiguration must be loaded before any LegacyOrder is created,
            // deserialization included.
            this.PriceLevel = DbLogon.SystemConfiguration.OrderEntry.DefaultPriceLevel; ;
            this.Note = "";
            this.CustomNote = "";
            this.WorkOrderNote = "";
            this.PickingTicketNote = "";
            this.Remark = "";
            this.Contact = "";
            this.TaxInclusive = false;
            this.InstallStore = 0;
            this.InstallStoreLocked = false;
            this.LockInfo = null;
            this.PSMemberNumber = 0;
            this.PSMemberName = "";
            this.PSBusinessName = "";
            this.ReferralAmount = 0;
            this.ReferralLocked = false;
            // The lists start empty so the Order constructor can call Add at once. An order built
            // with the kind-only constructor serializes them as empty arrays, not null.
            this.Lines = new List<LegacyOrderLine>();
            this.Attachements = new List<LegacyAttachmentDescriptor>();
            this.PreAuthorization = null;
        }

        /// <summary>
        /// Builds a blank order of one kind. Quote, WebOrder and Claim each set exactly one of the
        /// three flags. Any other flag value leaves all three false, which GetModel treats as a
        /// plain invoice. SeqNum stays zero, so GetModel creates a new record for it.
        /// </summary>
        public LegacyOrder(OrderTypeFlag orderType)
            : this()
        {
            if (orderType == OrderTypeFlag.Quote)
            {
                this.IsQuote = true;
                this.IsWebOrder = false;
                this.IsClaim = false;
            }
            else if (orderType == OrderTypeFlag.WebOrder)
            {
                this.IsQuote = false;
                this.IsWebOrder = true;
                this.IsClaim = false;
            }
            else if (orderType == OrderTypeFlag.Claim)
            {
                this.IsQuote = false;
                this.IsWebOrder = false;
                this.IsClaim = true;
            }
            else
            {
                this.IsQuote = false;
                this.IsWebOrder = false;
                this.IsClaim = false;
            }
        }

        /// <summary>
        /// Copies a stored order into this shape. When order is null nothing is copied, so every
        /// property keeps the default from the private constructor. lockEntry may be null, and then
        /// LockInfo stays null.
        /// </summary>
        public LegacyOrder(Order order,LockEntry lockEntry)
            : this()
        {
            if (order != null)
            {
                this.SeqNum = order.SeqNum;
                this.InvoiceNumber = order.Inv_Num;
                this.IsQuote = order.IsQuote;
                this.IsWebOrder = order.IsWebOrder;
                this.IsClaim = order.IsClaim;
                this.IsBookedJobCosted = order.IsBookedOrJobcosted;
                // A quote always reports OriginalInvoice, whatever Inv_Type holds on the order.
                // Only invoices pass their stored type through.
                if (IsQuote)
                {
                    this.InvoiceType = InvoiceType.OriginalInvoice;
                }
                else
                {
                    this.InvoiceType = order.Inv_Type;
                }

                // BillingGroup is set only when the order belongs to a group, and it wraps the
                // group's head. Otherwise it stays null.
                BillingGroup billingGroup = Zenlavo.Model.Composite.BillingGroup.GetForOrder(order);
                if (billingGroup != null)
                {
                    this.BillingGroup = new LegacyBillingGroup(billingGroup.GroupHead);
                }
                this.CombineLikeLines = false;
                // Each date becomes a string through Date.ToString. GetModel parses these strings
                // back with Date.DateFromString, so the two formats must match for dates to
                // round-trip.
                this.OrderDate = Date.ToString(order.Inv_Date);
                this.DeliveryDate = Date.ToString(order.Del_Date);
                this.PromiseDate = Date.ToString(order.Prom_Date);
                this.DueDate = Date.ToString(order.Due_Date);
                this.DatePaid = Date.ToString(order.Date_Paid);
                this.DateEntered = Date.ToString(order.DateEntered);
                this.CustomerSeqNum = order.CustSeqNum;
                // The lookup uses this.SeqNum, which was copied from the order a few lines above.
                // The call must stay after that assignment or it would look up zero.
                this.CustomerUpSeqNum = OrderTracking.GetUpIdForQuote(SeqNum);
                this.CustomerFirstName = order.CustomerFirstName;
                this.CustomerLastName = order.CustomerLastName;
                this.CustomerAddress1 = order.Cust_Addr1;
                this.CustomerAddress2 = order.Cust_Addr2;
                this.CustomerCity = order.Cust_City;
                this.CustomerState = order.Cust_State;
                this.CustomerPostalCode = order.Cust_Zip;
                this.CustomerCounty = order.Cust_County;
                this.ShipToFirstName = order.ShipToFirstName;
                this.ShipToLastName = order.ShipToLastName;
                this.ShipToAddress1 = order.JobAddr1;
                this.ShipToAddress2 = order.JobAddr2;
                this.ShipToCity = order.Job_City;
                this.ShipToState = order.Job_State;
                this.ShipToPostalCode = order.Job_Zip;
                this.ShipToCounty = order.Job_County;
                this.Phone1 = order.Telephone1;
                this.Phone2 = order.Telephone2;
                this.Email = order.Email;
                this.JobNumber = order.JobNumber;
                // Stores the job type's full name. GetModel turns it back with
                // JobType.GetCustomerTypeFlag, so the name must map back to the same flag.
                this.CustomerType = JobType.GetCustomerTypeFullName(order.Job_Type);
                this.MaterialOnly = order.Mat_Only;
                this.Labor = order.Labor;
                this.MiscCharges = order.MiscCharge;
                this.SalesTax = order.CC_Tax;
                this.MiscTax = order.MiscTax;
                this.InvoiceTotal = order.Inv_Total;
                this.GrandInvoiceTotal = order.Grand_Inv_Total;
                this.DiscountRate = order.Disc_Rate;
                this.DiscountAmount = order.Disc_Amt;
                this.TotalFCCharge = order.Tot_FC_Charge;
                this.FCCurrent = order.FC_Current;
                this.TotalPaid = order.Tot_Pay;
                this.Balance = order.Balance;
                this.ControlNumber = order.Control_Num;
                this.OriginalInvType = order.Orig_Inv_Type;
                this.PreviousHeader = order.PrevHead;
                this.NextHeader = order.NextHead;
                this.IncludeCm = order.Incl_CM;
                this.IncludeAddOn = order.Incl_Add_On;
                this.Terms = order.Terms;
                // The order holds tax status as a string, and TaxStatusHelper turns it into the
                // enum here. GetModel turns it back with GetTaxStatusString.
                this.TaxStatus = TaxStatusHelper.GetTaxStatus(order.Tax_Status);
                this.TaxMethod = order.TaxMethod;
                this.PartialBill = order.PartialBill;
                this.OriginalPartialBillDate = Date.ToString(order.OrigPBDate);
                this.PartialBillDate = Date.ToString(order.PBDate);
                this.PartialBillSeqNum = order.PBSeqNum;
                this.PercentRetainage = order.PerRetainage;
                this.RetainageTerms = order.RetainageTerms;
                this.RetainageBilled = order.RetainageBilled;
                this.InvoicePrintDate = Date.ToString(order.InvPrtDate);
                this.TimesInvoicePrinted = order.TimesInvPrinted;
                // The salesperson codes pass through EvalStringIgnoreTab before they are stored.
                // GetModel writes the stored strings back as they are.
                this.SalesPerson1 = order.Salesman1.EvalStringIgnoreTab();
                this.SalesPerson2 = order.Salesman2.EvalStringIgnoreTab();
                this.Hold = order.Hold;
                this.MeasureDate = Date.ToString(order.MeasureDate);
                this.PONumber = order.LongPONum;
                this.Timeslot = order.TimeID;
                // Occupied is true only when the order's flag equals Occupied.Yes, and every other
                // flag value becomes false. GetModel writes it back as byte 1 or 0.
                this.Occupied = order.Occupied == Zenlavo.Model.Flags.Occupied.Yes ? true : false;
                this.SignatureLast = order.SignatureLast;
                this.Store = order.Store;
                this.Map = order.Map;
                this.Zone = order.Zone;
                this.SalesRepLocked = order.SalesRepLocked;
                this.Phase = order.Phase;
                this.Tract = order.Tract;
                this.Block = order.Block;
                this.Lot = order.Lot;
                this.AdSource = order.AdSource;
                this.TaxStatusLocked = order.TaxStatusLocked;
                this.UserOrderType = order.OrderType;
                this.ServiceType = order.ServiceType;
                this.ContractType = order.ContractType;
                this.Errm = order.ERRM;
                // AgeFrom is kept as a string, and CanEdit is true only while that string is
                // empty.
                this.Closed = Date.ToString(order.Closed);
                this.AgeFrom = Date.ToString(order.AgeFrom);
                this.Completed = order.Completed;
                this.DispMatOnly = order.DispMatOnly;
                this.DispLabor = order.DispLabor;
                this.DispMiscCharge = order.DispMiscCharge;
                this.BidProSeqNum = order.BidProHeaderSeqNum;
                this.OverheadMarginPercent = order.OverHeadMarginPercent;
                this.OverheadMarginBase = order.OverHeadMarginBase;
                this.TaxCode = order.TaxCode;
                this.CommisionSplitPercent = order.CommSplitPerc;
                this.ShipToLocked = order.ShipToLocked;
                this.Origin = order.Origin;
                this.SubQuote = order.SubQuote;
                this.Voided = order.Voided;
                // Property is always empty on this path, and GetModel never reads it back.
                this.Property = "";
                this.Model = order.Model;
                this.OriginalQuoteNum = order.OrigQuoteNum;
                this.RecycleFee = order.CA_RecycleFee;
                this.SqydCarpet = order.SqYdCarpet;
                this.ApplyRecycleFee = order.ApplyCARecycleFee;
                this.Unit = order.Unit;
                // Only quotes carry their Exported value. For invoices it is always false here,
                // whatever the order holds.
                if(order.IsQuote == false)
                {
                    this.Exported = false;
                }
                else
                {
                    this.Exported = order.Exported;
                }
                
                this.Lmsid = order.LMSID;
                this.LockTaxes = order.LockTax;
                // Each note gives its HTML, or an empty string when the order has no such note
                // object.
                this.Note = (order.InternalNote != null ? order.InternalNote.Html : "");
                this.CustomNote = (order.CustomNote != null ? order.CustomNote.Html : "");
                this.WorkOrderNote = (order.WorkOrderNote != null ? order.WorkOrderNote.Html : "");
                this.PickingTicketNote = (order.PickingTicketNote != null ? order.PickingTicketNote.Html : "");
                // Joins the remarks one per line. Remark starts as an empty string from the
                // private constructor, so += never meets null. Example: remarks "A" and "B" give
                // "A\r\nB\r\n" on Windows, and Trim makes that "A\r\nB". With no remarks Remark
                // stays empty. Trim also strips whitespace at the outer ends of the first and last
                // remark. GetModel does not write Remark back.
                foreach(CMNOTES cmnote in order.GetRemarks())
                {
                    this.Remark += cmnote.Note + System.Environment.NewLine;
                }
                this.Remark = this.Remark.Trim();
                this.Contact = order.Contact;
                this.TaxInclusive = order.TaxInclusive;
                this.InstallStore = order.InstallStore;
                this.InstallStoreLocked = order.InstallStoreLocked;
                if (lockEntry != null)
                {
                    this.LockInfo = new LegacyLockInfo(lockEntry);
                }
                else
                {
                    this.LockInfo = null;
                }
                // The condition admits zero, so even a customer number of zero runs both queries.
                if (this.CustomerSeqNum >= 0)
                {
                    // Any exception from either query lands in the catch. It resets the three
                    // referral fields, even when the first query had already filled them.
                    // MemberType keeps whatever the second query set before the failure, or its
                    // default.
                    try
                    {
                        // The using block disposes the command after both queries, which share it.
                        // Only CommandText changes between them.
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // Joins the Customer table to itself through ReferringMember to get
                            // the referring member. Thanks to the LEFT JOIN and COALESCE, a
                            // customer with no referrer still returns one row with 0, '' and ''.
                            // If no customer has this SeqNum, no row comes back and the defaults
                            // stay.
                            cmd.CommandText = @"SELECT COALESCE(C1.[SeqNum], 0) AS [PSMemberNum]
                                                      ,COALESCE(C1.[Cust_Name], '') AS [PSMember]
                                                      ,COALESCE(C1.[Bus_Sold], '') AS [PSBusinessName]
                                                FROM [dbo].[Customer] C WITH(NOLOCK)
                                                LEFT OUTER JOIN [dbo].[Customer] C1 WITH(NOLOCK) ON C.[ReferringMember]=C1.[SeqNum] 
                                                WHERE C.[SeqNum]=@SeqNum";
                            // The second query reuses this @SeqNum parameter, because only the
                            // command text is replaced.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.CustomerSeqNum);
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                // Only the first row is read. SeqNum is compared for equality, so
                                // at most one row is expected.
                                if (reader.Read())
                                {
                                    this.PSMemberNumber = reader.GetInt32(0);
                                    this.PSMemberName = reader.GetString(1);
                                    this.PSBusinessName = reader.GetString(2);
                                }
                            }

                            // Reads the customer's P_Type, with COALESCE mapping NULL to ''. If a
                            // row comes back, MemberTypeExtension.FromDatabaseString turns the
                            // text into the enum.
                            cmd.CommandText = "SELECT COALESCE([P_Type],'') FROM [dbo].[Customer] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    this.MemberType = MemberTypeExtension.FromDatabaseString(reader.GetString(0));
                                    
                                }
                            }
                        }
                    }
                    catch(Exception)
                    {
                        this.PSMemberNumber = 0;
                        this.PSMemberName = "";
                        this.PSBusinessName = "";
                    }
                }
                this.ReferralAmount = order.ReferralAmount;
                this.ReferralLocked = order.ReferralLocked;
                // A price level of zero counts as unset on the order and falls back to the
                // customer's default. Example: an order with PriceLevel 0 for customer 42 takes
                // Customer.GetDefaultPriceLevel(42). The configured default from the private
                // constructor is overwritten either way.
                this.PriceLevel = order.PriceLevel;
                if(this.PriceLevel == 0)
                {
                    this.PriceLevel = Customer.GetDefaultPriceLevel(this.CustomerSeqNum);
                }
                // Each line is built with its parent order passed along. GetModel merges them back
                // by line SeqNum.
                foreach (OrderLine line in order.Lines)
                {
                    this.Lines.Add(new LegacyOrderLine(order, line));
                }
                // Attachments are copied out only. GetModel does not turn Attachements back into
                // model objects.
                foreach (Attachment attachment in order.Attachments)
                {
                    Attachements.Add(new LegacyAttachmentDescriptor(attachment));
                }
                // The order's PreAuth object is assigned directly, with no conversion.
                this.PreAuthorization = order.PreAuthorization;
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }


        /// <summary>
        /// Computed, not stored: true only while AgeFrom is the empty string. It has no setter, so
        /// a CanEdit value in incoming JSON has no effect.
        /// </summary>
        [JsonProperty]
        public bool CanEdit
        {
            get { return AgeFrom.Length == 0; }
        }

        [JsonProperty]
        public String InvoiceNumber { get; private set; }

        /// <summary>
        /// One of the few properties with a public setter. GetModel uses it only for inserts that
        /// are not a quote, web order or claim.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(JsonModel.Converters.ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType InvoiceType { get; set; }
        
        /// <summary>
        /// Read by GetModel. Insert makes it assign Inv_Type, and any value other than None makes
        /// it copy the four note texts.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(JsonModel.Converters.ZenlavoEnumConverter), ActionFlag.None)]
        public ActionFlag ActionFlag { get; private set; }

        [JsonProperty]
        public bool IsQuote { get; private set; }

        [JsonProperty]
        public bool IsWebOrder { get; private set; }

        [JsonProperty]
        public bool IsClaim { get; private set; }

        [JsonProperty]
        public bool IsBookedJobCosted { get; private set; }

        [JsonProperty]
        public bool LockTaxes { get; private set; }

        [JsonProperty]
        public bool CombineLikeLines { get; private set; }

        /// <summary>
        /// Public setter. GetModel does not read it, so changing it has no effect on the rebuilt
        /// Order.
        /// </summary>
        [JsonProperty]
        public LegacyBillingGroup BillingGroup { get; set; }

        [JsonProperty]
        public String OrderDate { get; private set; }

        [JsonProperty]
        public String DeliveryDate { get; private set; }

        [JsonProperty]
        public String PromiseDate { get; private set; }

        [JsonProperty]
        public String DueDate { get; private set; }

        [JsonProperty]
        public String DatePaid { get; private set; }

        [JsonProperty]
        public String DateEntered { get; private set; }

        /// <summary>
        /// Always serializes as "Customer", and the value is fixed in the getter.
        /// </summary>
        [JsonProperty]
        public String CustomerSource { get { return "Customer"; } }

        [JsonProperty]
        public int CustomerSeqNum { get; private set; }

        [JsonProperty]
        public int CustomerUpSeqNum { get; private set; }

        [JsonProperty]
        public String CustomerFirstName { get;  private set; }

        [JsonProperty]
        public String CustomerLastName { get; private set; }

        [JsonProperty]
        public String CustomerAddress1 { get; private set; }

        [JsonProperty]
        public String CustomerAddress2 { get; private set; }

        [JsonProperty]
        public String CustomerCity { get; private set; }

        [JsonProperty]
        public String CustomerState { get; private set; }

        [JsonProperty]
        public String CustomerPostalCode { get; private set; }

        [JsonProperty]
        public String CustomerCounty { get; private set; }

        [JsonProperty]
        public String Phone1 { get; private set; }

        [JsonProperty]
        public String ShipToFirstName { get; private set; }

        [JsonProperty]
        public String ShipToLastName { get; private set; }

        [JsonProperty]
        public String ShipToAddress1 { get; private set; }

        [JsonProperty]
        public String ShipToAddress2 { get; private set; }

        [JsonProperty]
        public String ShipToCity { get; private set; }

        [JsonProperty]
        public String ShipToState { get; private set; }

        [JsonProperty]
        public String ShipToPostalCode { get; private set;  }

        [JsonProperty]
        public String ShipToCounty { get; private set; }

        [JsonProperty]
        public String Phone2 { get; private set; }

        [JsonProperty]
        public String JobNumber { get; private set; }

        [JsonProperty]
        public String CustomerType { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(JsonModel.Converters.ZenlavoEnumConverter), MemberType.Standalone)]
        public MemberType MemberType { get; private set; }

        [JsonProperty]
        public double MaterialOnly { get; private set; }

        [JsonProperty]
        public double Labor { get; private set; }

        [JsonProperty]
        public double MiscCharges { get; private set; }

        [JsonProperty]
        public double SalesTax { get; private set; }

        [JsonProperty]
        public double MiscTax { get; private set; }

        [JsonProperty]
        public double InvoiceTotal { get; private set; }

        [JsonProperty]
        public double GrandInvoiceTotal { get; private set; }

        [JsonProperty]
        public double DiscountRate { get; private set; }

        [JsonProperty]
        public double DiscountAmount { get; private set; }

        [JsonProperty]
        public double TotalFCCharge { get; private set; }

        [JsonProperty]
        public double FCCurrent { get; private set; }

        [JsonProperty]
        public double TotalPaid { get; private set; }

        [JsonProperty]
        public double Balance { get; private set; }

        [JsonProperty]
        public String ControlNumber { get; private set; }

        [JsonProperty]
        public String OriginalInvType { get; private set; }

        [JsonProperty]
        public int PreviousHeader {get; private set;}

        [JsonProperty]
        public int NextHeader { get; private set; }

        [JsonProperty]
        public int IncludeCm { get; private set; }

        [JsonProperty]
        public int IncludeAddOn { get; private set; }

        [JsonProperty]
        public String Terms { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(JsonModel.Converters.ZenlavoEnumConverter), TaxStatus.Tax)]
        public TaxStatus TaxStatus { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(JsonModel.Converters.ZenlavoEnumConverter), TaxMethod.SalesTax)]
        public TaxMethod TaxMethod { get; private set; }

        [JsonProperty]
        public int PartialBill { get; private set; }

        [JsonProperty]
        public String OriginalPartialBillDate { get; private set; }

        [JsonProperty]
        public String PartialBillDate { get; private set; }

        [JsonProperty]
        public int PartialBillSeqNum { get; private set; }

        [JsonProperty]
        public double PercentRetainage { get; private set; }

        [JsonProperty]
        public int RetainageTerms { get; private set; }

        [JsonProperty]
        public int RetainageBilled { get; private set; }

        [JsonProperty]
        public String InvoicePrintDate { get; private set; }

        [JsonProperty]
        public int TimesInvoicePrinted { get; private set; }

        [JsonProperty]
        public String SalesPerson1 { get; private set; }

        [JsonProperty]
        public String SalesPerson2 { get; private set; }

        [JsonProperty]
        public int Hold { get; private set; }

        [JsonProperty]
        public String MeasureDate { get; private set; }

        [JsonProperty]
        public String PONumber { get; private set; }

        [JsonProperty]
        public int Timeslot { get; private set; }

        [JsonProperty]
        public bool Occupied { get; private set; }

        [JsonProperty]
        public String SignatureLast { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public String Map { get; private set; }

        [JsonProperty]
        public String Zone { get; private set; }

        [JsonProperty]
        public bool SalesRepLocked { get; private set; }

        [JsonProperty]
        public String Phase { get; private set; }

        [JsonProperty]
        public String Tract { get; private set; }

        [JsonProperty]
        public String Block { get; private set; }

        [JsonProperty]
        public String Lot { get; private set; }

        [JsonProperty]
        public String Email { get; private set; }

        [JsonProperty]
        public int AdSource { get; private set; }

        [JsonProperty]
        public bool TaxStatusLocked { get; private set; }

        [JsonProperty]
        public int UserOrderType { get; private set; }

        [JsonProperty]
        public int ServiceType { get; private set; }

        [JsonProperty]
        public int ContractType { get; private set; }

        [JsonProperty]
        public bool Errm { get; private set; }

        [JsonProperty]
        public String Closed { get; private set; }

        [JsonProperty]
        public String AgeFrom { get; private set; }

        [JsonProperty]
        public String Completed { get; private set; }

        [JsonProperty]
        public double DispMatOnly { get; private set; }

        [JsonProperty]
        public double DispLabor { get; private set; }

        [JsonProperty]
        public double DispMiscCharge { get; private set; }

        [JsonProperty]
        public int BidProSeqNum { get; private set; }

        [JsonProperty]
        public double OverheadMarginPercent { get; private set; }

        [JsonProperty]
        public String OverheadMarginBase { get; private set; }

        [JsonProperty]
        public String TaxCode { get; private set; }

        [JsonProperty]
        public double CommisionSplitPercent { get; private set; }

        [JsonProperty]
        public bool ShipToLocked { get; private set; }

        [JsonProperty]
        public int Origin { get; private set; }

        [JsonProperty]
        public bool SubQuote { get; private set; }

        [JsonProperty]
        public bool Voided { get; private set; }

        /// <summary>
        /// The Order constructor sets it to an empty string, and GetModel ignores it.
        /// </summary>
        [JsonProperty]
        public String Property { get;set; }

        [JsonProperty]
        public String Model { get; private set; }

        [JsonProperty]
        public String OriginalQuoteNum { get; private set; }

        [JsonProperty]
        public double RecycleFee { get; private set; }

        [JsonProperty]
        public double SqydCarpet { get; private set; }

        [JsonProperty]
        public bool ApplyRecycleFee { get; private set; }

        [JsonProperty]
        public String Unit { get; private set; }

        [JsonProperty]
        public bool Exported { get; private set; }

        [JsonProperty]
        public String Lmsid { get; private set; }

        [JsonProperty]
        public int PriceLevel { get; private set; }

        [JsonProperty]
        public String Note { get; private set; }

        [JsonProperty]
        public String CustomNote { get; private set; }

        [JsonProperty]
        public String PickingTicketNote { get; private set; }

        [JsonProperty]
        public String WorkOrderNote{ get; private set; }

        /// <summary>
        /// Matched to the order's existing lines by SeqNum in GetModel. Entries with no match are
        /// added as new lines.
        /// </summary>
        [JsonProperty]
        public List<LegacyOrderLine> Lines { get; private set; }

        [JsonProperty]
        public List<LegacyAttachmentDescriptor> Attachements { get; private set; }

        [JsonProperty]
        public String Remark { get; private set; }

        [JsonProperty]
        public String Contact { get; private set; }

        [JsonProperty]
        public bool TaxInclusive { get; private set; }

        [JsonProperty]
        public int InstallStore { get; private set; }

        [JsonProperty]
        public bool InstallStoreLocked { get; private set; }

        /// <summary>
        /// Null when the order was built without a lock entry. GetModel then returns a null
        /// LockEntry.
        /// </summary>
        [JsonProperty]
        public LegacyLockInfo LockInfo { get; private set; }

        [JsonProperty]
        public int PSMemberNumber { get; private set; }

        [JsonProperty]
        public String PSMemberName { get; private set; }

        [JsonProperty]
        public String PSBusinessName { get; private set; }

        [JsonProperty]
        public double ReferralAmount { get; private set; }

        [JsonProperty]
        public bool ReferralLocked { get; private set; }

        /// <summary>
        /// Copied from the order in the constructor. GetModel does not write it back.
        /// </summary>
        [JsonProperty]
        public PreAuth PreAuthorization { get; set; }

        /// <summary>
        /// Rebuilds the domain Order from these properties and returns it paired with the LockEntry
        /// rebuilt from LockInfo. The LockEntry is null when LockInfo is null. A stored record is
        /// loaded by invoice number and updated in place. Fields that GetModel does not assign keep
        /// their stored values.
        /// </summary>
        public Tuple<Order, LockEntry> GetModel()
        {
            // Declared dynamic because it holds either an Estimate or a Header. Every member
            // access below binds at run time, so a member name that either type lacks fails only
            // when that branch runs.
            dynamic order = null;
            // Quotes load an Estimate, and other orders load the original-invoice Header with the
            // same invoice number. When SeqNum is zero, or the lookup returns null, a new instance
            // is used instead.
            if(this.IsQuote)
            {
                if (this.SeqNum != 0)
                {
                    order = Estimate.Get(this.InvoiceNumber);
                }
                if (order == null)
                {
                    order = new Estimate();
                }
            }
            else
            {
                if (this.SeqNum != 0)
                {
                    order = Header.Get(this.InvoiceNumber, InvoiceType.OriginalInvoice);
                }
                if (order == null)
                {
                    order = new Header();
                }
            }
            // This reduces to IsQuote or not IsBookedOrJobcosted. Quotes and unbooked invoices get
            // the full update. A booked or job-costed invoice takes the else branch, so only its
            // contact and ship-to details change. Example: for a booked invoice, an edited Labor
            // value in the JSON is not written.
            if ((this.IsQuote == true) || ((this.IsQuote == false)&&(!order.IsBookedOrJobcosted)))
            {
                order.SeqNum = this.SeqNum;
                order.Inv_Num = this.InvoiceNumber;
                // Inv_Type is assigned only on insert, checking quote, then web order, then claim,
                // then the InvoiceType property. On an update the loaded record keeps its stored
                // type.
                if(this.ActionFlag == ActionFlag.Insert)
                {
                    if (this.IsQuote)
                    {
                        order.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType.OriginalInvoice);
                    }
                    else if(this.IsWebOrder)
                    {
                        order.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType.WebOrder);
                    }
                    else if (this.IsClaim)
                    {
                        order.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType.Claim); ;
                    }
                    else
                    {
                        order.Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(this.InvoiceType);
                    }
                }
                // Each date string goes back through Date.DateFromString. An empty string reaches
                // the parser unchanged.
                order.Inv_Date = Date.DateFromString(this.OrderDate);
                order.Del_Date = Date.DateFromString(this.DeliveryDate);
                order.Prom_Date = Date.DateFromString(this.PromiseDate);
                order.Due_Date = Date.DateFromString(this.DueDate);
                order.Date_Paid = Date.DateFromString(this.DatePaid);
                order.DateEntered = Date.DateFromString(this.DateEntered);
                // The stored name is rebuilt from the split first and last names by
                // Customer.Format. The ship-to name below is built the same way.
                order.Cust_Name = Customer.Format(this.CustomerFirstName, this.CustomerLastName);
                order.Cust_Addr1 = this.CustomerAddress1;
                order.Cust_Addr2 = this.CustomerAddress2;
                order.Cust_City = this.CustomerCity;
                order.Cust_State = this.CustomerState;
                order.Cust_Zip = this.CustomerPostalCode;
                order.Cust_County = this.CustomerCounty;
                // PONumber goes into both CustPONum and LongPONum.
                order.CustPONum = this.PONumber;
                order.Telephone1 = this.Phone1;
                order.Telephone2 = this.Phone2;
                order.Job_Name = Customer.Format(this.ShipToFirstName, this.ShipToLastName);
                order.JobAddr1 = this.ShipToAddress1;
                order.JobAddr2 = this.ShipToAddress2;
                order.Job_City = this.ShipToCity;
                order.Job_State = this.ShipToState;
                order.Job_Zip = this.ShipToPostalCode;
                order.Job_County = this.ShipToCounty;
                order.Telephone2 = this.Phone2;
                order.JobNumber = this.JobNumber;
                order.Job_Type = JobType.GetCustomerTypeFlag(this.CustomerType);
                order.Mat_Only = this.MaterialOnly;
                order.Labor = this.Labor;
                order.MiscCharge = this.MiscCharges;
                order.CC_Tax = this.SalesTax;
                order.MiscTax = this.MiscTax;
                order.Inv_Total = this.InvoiceTotal;
                order.Grand_Inv_Total = this.GrandInvoiceTotal;
                order.Disc_Rate = this.DiscountRate;
                order.Disc_Amt = this.DiscountAmount;
                order.Tot_Pay = this.TotalPaid;
                order.Balance = this.Balance;
                order.Tax_Status = TaxStatusHelper.GetTaxStatusString(this.TaxStatus);
                order.Salesman1 = this.SalesPerson1;
                order.Salesman2 = this.SalesPerson2;
                order.MeasureDate = Date.DateFromString(this.MeasureDate);
                order.LongPONum = this.PONumber;
                // Timeslot must fit in a byte, 0 to 255, to reach the record unchanged.
                order.TimeID = (byte)this.Timeslot;
                order.Occupied = (byte)(this.Occupied ? 1 : 0);
                order.Email = this.Email;
                order.Store = this.Store;
                order.Map = this.Map;
                order.Zone = this.Zone;
                order.SalesRepLocked = this.SalesRepLocked;
                order.Phase = this.Phase;
                order.Tract = this.Tract;
                order.Block = this.Block;
                order.Lot = this.Lot;
                order.AdSource = this.AdSource;
                order.LockTax = this.LockTaxes;
                order.TaxStatusLocked = this.TaxStatusLocked;
                order.OrderType = this.UserOrderType;
                order.ServiceType = this.ServiceType;
                order.ContractType = this.ContractType;
                order.AgeFrom = Date.DateFromString(this.AgeFrom);
                order.Completed = this.Completed;
                order.OverHeadMarginBase = this.OverheadMarginBase;
                order.TaxCode = this.TaxCode;
                order.CommSplitPerc = this.CommisionSplitPercent;
                order.Model = this.Model;
                order.OrigQuoteNum = this.OriginalQuoteNum;
                order.Unit = this.Unit;
                order.TaxInclusive = this.TaxInclusive;
                order.InstallStore = this.InstallStore;
                order.CustSeqNum = this.CustomerSeqNum;
                order.LMSID = this.Lmsid;
            }
            else
            {
                // The restricted update for booked or job-costed invoices touches only phones,
                // ship-to address, timeslot, PO number, job type, occupancy, email and LMSID.
                // Totals, tax, dates and customer fields keep their stored values.
                order.Telephone1 = this.Phone1;
                order.Telephone2 = this.Phone2;
                order.Job_Name = Customer.Format(this.ShipToFirstName, this.ShipToLastName);
                order.JobAddr1 = this.ShipToAddress1;
                order.JobAddr2 = this.ShipToAddress2;
                order.Job_City = this.ShipToCity;
                order.Job_State = this.ShipToState;
                order.Job_Zip = this.ShipToPostalCode;
                order.Job_County = this.ShipToCounty;
                order.TimeID = (byte)this.Timeslot;
                order.LongPONum = this.PONumber;
                order.Job_Type = JobType.GetCustomerTypeFlag(this.CustomerType);
                order.Occupied = (byte)(this.Occupied ? 1 : 0);
                order.Email = this.Email;
                order.LMSID = this.Lmsid;
            }
            // The Estimate or Header is wrapped in an Order. The referral and recycle-fee values
            // are set on that Order in both branches, so a booked invoice takes them as well.
            Order result = new Order(order);
            result.ReferralAmount = this.ReferralAmount;
            result.ReferralLocked = this.ReferralLocked;
            result.CA_RecycleFee = this.RecycleFee;
            result.SqYdCarpet = this.SqydCarpet;
            result.ApplyCARecycleFee = this.ApplyRecycleFee;

            bool foundMatch = false;
            List<OrderLine> newLines = new List<OrderLine>();
            foreach (LegacyOrderLine interfaceLine in this.Lines)
            {
                foundMatch = false;
                foreach (OrderLine orderRow in result.Lines)
                {
                    // Only the first line with the same SeqNum is merged, because of the break.
                    // GetModel(result) is called even for a match, and its output is passed to
                    // MergeLegacy.
                    if (orderRow.SeqNum == interfaceLine.SeqNum)
                    {
                        orderRow.MergeLegacy(result,interfaceLine, interfaceLine.GetModel(result));
                        foundMatch = true;
                        break;
                    }
                }
                if (foundMatch == false)
                {
                    newLines.Add(interfaceLine.GetModel(result));
                }
            }
            // New lines are added only after the loop. Adding them inside would change
            // result.Lines while the inner foreach is enumerating it.
            result.Lines.AddRange(newLines);
            


            // Notes are copied only when the JSON carries an action. Each one is written only if
            // that note object already exists on the Order, so a missing note is not created.
            if (this.ActionFlag != ActionFlag.None)
            {

                if (result.InternalNote != null)
                {
                    result.InternalNote.Html = this.Note;
                }
                if (result.CustomNote != null)
                {
                    result.CustomNote.Html = this.CustomNote;
                }
                if (result.PickingTicketNote != null)
                {
                    result.PickingTicketNote.Html = this.PickingTicketNote;
                }
                if (result.WorkOrderNote != null)
                {
                    result.WorkOrderNote.Html = this.WorkOrderNote;
                }
            }
            // LockInfo is turned back into a LockEntry only when present. Otherwise the tuple's
            // second item is null.
            LockEntry lockEntry = null;
            if (this.LockInfo != null)
            {
                lockEntry = this.LockInfo.GetModel();
            }
            return new Tuple<Order, LockEntry>(result, lockEntry);
        }
        
        /// <summary>
        /// Returns the invoice number, which is an empty string for an order built without an
        /// Order.
        /// </summary>
        public override string ToString()
        {
            return this.InvoiceNumber;
        }
        /// <summary>
        /// Equality compares only SeqNum. So two unsaved orders, both with SeqNum zero, are equal
        /// whatever their other contents.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is LegacyOrder) && (((LegacyOrder)obj).SeqNum == this.SeqNum));
        }

        /// <summary>
        /// The hash comes from the InvoiceNumber string, not from SeqNum.
        /// </summary>
        public override int GetHashCode()
        {
            return this.InvoiceNumber.GetHashCode();
        }
    }
}
