/*
 * Builds the search filter used to find orders, claims, web orders, to-be-scheduled orders and
 * quotes, as SQL appended to an inherited command. Setting OrderSearchType picks the view, prefix
 * and table qualifier (_table) that every later clause is built on, so the type must be set before
 * ApplyFilters runs. Reset restores every criterion to its "no filter" value and is called by the
 * constructor, which leaves the search type at Order. ApplyFilters reads the criteria and extends
 * SqlCommand.CommandText through the base helpers or by direct concatenation with SqlHelper
 * parameters, raising FilterActive for many of the optional criteria.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Find.Order
{
    /// <summary>
    /// Search criteria for order headers and quotes; every criterion left at its Reset value adds
    /// no restriction in ApplyFilters, except the search type, which always adds its own
    /// conditions.
    /// </summary>
    public class OrderFind : AbstractFindFilter
    {
        /// <summary>
        /// Backing field for OrderSearchType; only the property setter writes it, so the view and
        /// qualifier change together with it.
        /// </summary>
        private Find.Order.OrderSearchType _orderSearchType;
        /// <summary>
        /// Bracketed table name with a trailing period, for example "[Header].", so column names
        /// can be appended directly as in "[Header].[Inv_Num]".
        /// </summary>
        private string _table;

        /// <summary>
        /// Passes "OEF" and three nulls to the base, then calls Reset so _table and the view are
        /// set before any filter is built.
        /// </summary>
        public OrderFind()
            : base(null, null, "OEF", null)
        {
            Reset();
        }

        /// <summary>
        /// Returns the qualified sequence column chosen by the search type, for example
        /// "[Estimate].[SeqNum]" for quotes and "[Header].[SeqNum]" otherwise.
        /// </summary>
        protected override String RefreshListColumn
        {
            get
            {
                return SmartSearchPrimaryField;
            }
        }

        #region Properties

        /// <summary>
        /// Changing this also changes SmartSearchView, Prefix, _table and SmartSearchPrimaryField,
        /// so assign it through the property rather than the field.
        /// </summary>
        public Find.Order.OrderSearchType OrderSearchType
        {
            get
            {
                return _orderSearchType;
            }
            set
            {
                //set values depending on Order Type
                _orderSearchType = value;
                // Only Quote uses the estimate view; Order, WebOrder, Claim, ToBeScheduled and
                // OrderOrClaim all share the header view and differ only in the Inv_Type clauses
                // added later.
                if (_orderSearchType == Find.Order.OrderSearchType.Quote)
                {
                    SmartSearchView = "rf_fv_Quote";
                    Prefix = "EF";
                    _table = "[Estimate].";
                    // The primary field is rebuilt from _table, so it always matches the table the
                    // clauses use.
                    SmartSearchPrimaryField = _table + "[SeqNum]";
                }
                else
                {
                    // Every non-quote type lands here, so the header table is the target for any
                    // value other than Quote.
                    SmartSearchView = "rf_fv_Header";
                    Prefix = "HF";
                    _table = "[Header].";
                    SmartSearchPrimaryField = _table + "[SeqNum]";
                }
            }
        }

        /// <summary>
        /// Text criteria are passed to AddLikeClause; the integer codes below (CustomerNumber,
        /// JobType, AdSource, OrderType, ContractType, ServiceType) are skipped by ApplyFilters
        /// when they are 0.
        /// </summary>
        public String InvoiceNumber { get; set; }
        public Int32 CustomerNumber { get; set; }
        public String CustomerName { get; set; }
        public String CustomerAddress1 { get; set; }
        public String CustomerAddress2 { get; set; }
        public String CustomerCity { get; set; }
        public String CustomerState { get; set; }
        public String CustomerZip { get; set; }
        public String CustomerCounty { get; set; }
        public String JobName { get; set; }
        public String JobAddress1 { get; set; }
        public String JobAddress2 { get; set; }
        public String JobCity { get; set; }
        public String JobState { get; set; }
        public String JobZip { get; set; }
        public String JobCounty { get; set; }
        public String JobNumber { get; set; }
        public String PONumber { get; set; }
        public Int32 JobType { get; set; }
        public String SalesPerson1 { get; set; }
        public String SalesPerson2 { get; set; }
        public String Telephone1 { get; set; }
        public String Telephone2 { get; set; }
        public DeliveredOption DeliveredOption { get; set; }
        /// <summary>
        /// Nullable flags mean "not applied" when null; for RelatedOnly, OnHold, ExcludeVoids,
        /// ProvidersBalance and AllLinesDelivered only true adds a clause, while CommissonPaid adds
        /// one only when false.
        /// </summary>
        public Boolean? RelatedOnly { get; set; }
        public Boolean? CommissonPaid { get; set; }
        public String RemarkType { get; set; }
        public Int32 AdSource { get; set; }
        public Int32 OrderType { get; set; }
        public Int32 ContractType { get; set; }
        public Int32 ServiceType { get; set; }
        public String Phase { get; set; }
        public String Tract { get; set; }
        public String Block { get; set; }
        public String Lot { get; set; }
        public String Model { get; set; }
        public String Unit { get; set; }
        public Boolean? AllLinesDelivered { get; set; }
        /// <summary>
        /// Date ranges are sent to AddRangeClause or checked against the MinZenlavoDate and
        /// MaxZenlavoDate sentinels before a clause is written.
        /// </summary>
        public ValueRange<Date> InvoiceDate { get; set; }
        public ValueRange<Date> PromiseDate { get; set; }
        public ValueRange<Date> MeasureDate { get; set; }
        public ValueRange<Date> DeliveryDate { get; set; }
        public ValueRange<Date> ClosedDate { get; set; }
        public ValueRange<Date> BilledDate { get; set; }
        public Exported Exported { get; set; } // Only used by Quotes
        /// <summary>
        /// Billed is read only for the Order and WebOrder search types.
        /// </summary>
        public Billed Billed { get; set; }
        public Boolean? ExcludeVoids { get; set; }

        /// <summary>
        /// Store numbers handed to ApplyFilteredStores; Reset sets this to null.
        /// </summary>
        public List<Int32> Stores { get; set; }
        public ValueRange<Date> JobCostTransDate { get; set; }
        public ValueRange<Date> DateEntered { get; set; }
        public BalanceOption BalanceOption { get; set; }
        public ValueRange<Double?> Balance { get; set; }
        public Boolean? OnHold { get; set; }
        public Boolean? ProvidersBalance { get; set; }
        /// <summary>
        /// Matched against XJOBHDR.JobCompleted; 0 means no filter.
        /// </summary>
        public Int32 ScheduleProStatus { get; set; }
        /// <summary>
        /// Material type names used only by ToBeScheduled searches; no clause is written when the
        /// list is null, empty, or as long as XMATTYPE.List().
        /// </summary>
        public List<String> MaterialTypes { get; set; }
        public UnscheduledOption UnscheduledOption { get; set; }
        public LineStatusOption LineStatusOption { get; set; }
        /// <summary>
        /// In the AllMaterialLines case ApplyFilters adds JobCosted and Billing to this list
        /// itself, so the list's contents change during that call.
        /// </summary>
        public List<OrderLineStatus> OrderLineStatuses { get; set; }
        public Boolean? ExcludeMaterialOnly { get; set; }
        public Boolean? ReadyToPick { get; set; }

        /// <summary>
        /// When set, matches headers changed after this moment or with a line changed after it; the
        /// clause targets [Header] directly whatever the search type.
        /// </summary>
        public DateTime? OrderOrLinesChangedSinceDateTime { get; set; }
        #endregion Properties

        /// <summary>
        /// Restores every criterion to the value ApplyFilters treats as inactive: empty strings,
        /// zero codes, null flags, empty ranges and the All or Both enum members.
        /// </summary>
        public override void Reset()
        {
            // Assigned through the property so the view, prefix and table qualifier return to the
            // header values as well.
            OrderSearchType = OrderSearchType.Order;
            InvoiceNumber = "";
            CustomerNumber = 0;
            CustomerName = "";
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerZip = "";
            CustomerCounty = "";
            JobName = "";
            JobAddress1 = "";
            JobAddress2 = "";
            JobCity = "";
            JobState = "";
            JobZip = "";
            JobCounty = "";
            JobNumber = "";
            PONumber = "";
            JobType = 0;
            SalesPerson1 = "";
            SalesPerson2 = "";
            Telephone1 = "";
            Telephone2 = "";
            DeliveredOption = DeliveredOption.All;
            RelatedOnly = null;
            CommissonPaid = null;
            RemarkType = "";
            AdSource = 0;
            OrderType = 0;
            ContractType = 0;
            ServiceType = 0;
            Phase = "";
            Tract = "";
            Block = "";
            Lot = "";
            Model = "";
            Unit = "";
            AllLinesDelivered = null;
            // Fresh empty ranges are used instead of null so range checks in ApplyFilters can read
            // From and To without a null range.
            InvoiceDate = new ValueRange<Date>();
            PromiseDate = new ValueRange<Date>();
            MeasureDate = new ValueRange<Date>();
            DeliveryDate = new ValueRange<Date>();
            ClosedDate = new ValueRange<Date>();
            BilledDate = new ValueRange<Date>();
            // Both for Exported and Billed means neither quote export state nor billing state is
            // filtered.
            Exported = Flags.Exported.Both;
            Billed = Flags.Billed.Both;
            ExcludeVoids = null;
            // Null stores and an empty MaterialTypes list both mean no restriction for their
            // filters.
            Stores = null;
            JobCostTransDate = new ValueRange<Date>();
            DateEntered = new ValueRange<Date>();
            BalanceOption = BalanceOption.All;
            Balance = new ValueRange<Double?>();
            OnHold = null;
            ProvidersBalance = null;
            ScheduleProStatus = 0;
            MaterialTypes = new List<string>();
            UnscheduledOption = UnscheduledOption.All;
            LineStatusOption = LineStatusOption.All;
            OrderLineStatuses = null;
            ExcludeMaterialOnly = null;
            OrderOrLinesChangedSinceDateTime = null;
        }

        /// <summary>
        /// Each concatenated fragment starts with AND, so it extends whatever condition the command
        /// text already holds; parameters are attached to the same SqlCommand, so each parameter
        /// name appears only once per call.
        /// </summary>
        protected override void ApplyFilters()
        {
            // Every column is qualified with _table, so the same criteria apply to [Estimate] for
            // quotes and [Header] for the rest.
            AddLikeClause(_table + "[Inv_Num]", InvoiceNumber, false, false, true);
            AddLikeClause(_table + "[Cust_Name]", CustomerName, false, false, true);
            if (CustomerNumber != 0)
            {
                AddEqualsClause(_table + "[CustSeqNum]", CustomerNumber, false); //Performance Customer search uses the SeqNum, NOT the Logical Cust_Num
            }
            AddLikeClause(_table + "[Cust_Addr1]", CustomerAddress1, false, false, true);
            AddLikeClause(_table + "[Cust_Addr2]", CustomerAddress2, false, false, true);
            AddLikeClause(_table + "[Cust_City]", CustomerCity, false, false, true);
            AddLikeClause(_table + "[Cust_State]", CustomerState, false, false, true);
            AddLikeClause(_table + "[Cust_Zip]", CustomerZip, false, false, true);
            AddLikeClause(_table + "[Cust_County]", CustomerCounty, false, false, true);
            AddLikeClause(_table + "[Job_Name]", JobName, false, false, true);
            AddLikeClause(_table + "[JobAddr1]", JobAddress1, false, false, true);
            AddLikeClause(_table + "[JobAddr2]", JobAddress2, false, false, true);
            AddLikeClause(_table + "[Job_City]", JobCity, false, false, true);
            AddLikeClause(_table + "[Job_State]", JobState, false, false, true);
            AddLikeClause(_table + "[Job_Zip]", JobZip, false, false, true);
            AddLikeClause(_table + "[Job_County]", JobCounty, false, false, true);
            AddLikeClause(_table + "[JobNumber]", JobNumber, false, false, true);
            AddLikeClause(_table + "[LongPONum]", PONumber, false, false, true);
            // Code filters use equality and are skipped at 0, so 0 can never be searched for as a
            // real code.
            if (JobType != 0)
            {
                AddEqualsClause(_table + "[Job_Type]", JobType, false);
            }
            AddLikeClause(_table + "[Salesman1]", SalesPerson1, false, false, true);
            AddLikeClause(_table + "[Salesman2]", SalesPerson2, false, false, true);
            AddLikeClause(_table + "[Telephone1]", Telephone1, false, false, true);
            AddLikeClause(_table + "[Telephone2]", Telephone2, false, false, true);
            if (AdSource != 0)
            {
                AddEqualsClause(_table + "[AdSource]", AdSource, false);
            }
            if (OrderType != 0)
            {
                AddEqualsClause(_table + "[OrderType]", OrderType, false);
            }
            if (ContractType != 0)
            {
                AddEqualsClause(_table + "[ContractType]", ContractType, false);
            }
            if (ServiceType != 0)
            {
                AddEqualsClause(_table + "[ServiceType]", ServiceType, false);
            }
            AddLikeClause(_table + "[Phase]", Phase, false, false, true);
            AddLikeClause(_table + "[Tract]", Tract, false, false, true);
            AddLikeClause(_table + "[Block]", Block, false, false, true);
            AddLikeClause(_table + "[Lot]", Lot, false, false, true);
            AddLikeClause(_table + "[Model]", Model, false, false, true);
            AddLikeClause(_table + "[Unit]", Unit, false, false, true);
            // Invoice, promise, measure and delivery ranges go to the base helper for every search
            // type.
            AddRangeClause(_table + "[Inv_Date]", InvoiceDate, false);
            AddRangeClause(_table + "[Prom_Date]", PromiseDate, false);
            AddRangeClause(_table + "[MeasureDate]", MeasureDate, false);
            AddRangeClause(_table + "[Del_Date]", DeliveryDate, false);

            // For quotes, Exported.Both writes nothing; Exported keeps rows with any non-zero flag
            // and NotExported keeps only zero.
            if (OrderSearchType == OrderSearchType.Quote)
            {
                if (Exported == Exported.Exported)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Exported]!=0 ";
                }
                else if (Exported == Exported.NotExported)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Exported]=0 ";
                }
            }

            // Billing state is judged by AgeFrom: a non-empty AgeFrom counts as billed, an empty
            // one as unbilled.
            if (OrderSearchType == OrderSearchType.Order || OrderSearchType == OrderSearchType.WebOrder)
            {
                if (Billed != Flags.Billed.Both)
                {
                    if (Billed == Flags.Billed.Billed)
                    {
                        SqlCommand.CommandText += " AND " + _table + "[AgeFrom]!='' ";
                    }
                    else if (Billed == Flags.Billed.Unbilled)
                    {
                        SqlCommand.CommandText += " AND " + _table + "[AgeFrom]='' ";
                    }
                }
            }

            // The store column is passed as "[Store]" without the _table qualifier, with
            // OrderEntry as the visibility type.
            ApplyFilteredStores("[Store]", Stores, Flags.StoreVisibleType.OrderEntry, false);
            AddRangeClause(_table + "[DateEntered]", DateEntered, false);
            AddRangeClause(_table + "[Closed]", ClosedDate, false);
            AddRangeClause(_table + "[Balance]", Balance, false);
            // Balances are rounded to two places before comparison, so a stored balance of 0.004
            // becomes 0.00 and counts as zero: it matches ZeroBalanceOnly and is dropped by
            // WithBalanceOnly.
            if (BalanceOption == Find.Order.BalanceOption.WithBalanceOnly)
            {
                SqlCommand.CommandText += " AND ROUND(" + _table + "[Balance],2)<>0 ";
                FilterActive = true;
            }
            else if (BalanceOption == Find.Order.BalanceOption.ZeroBalanceOnly)
            {
                SqlCommand.CommandText += " AND ROUND (" + _table + "[Balance],2)=0 ";
                FilterActive = true;
            }
            // Quotes map the delivery options onto the Exported column, and BookedOnly writes
            // nothing for them; every other search type takes the else branch.
            if (OrderSearchType == OrderSearchType.Quote)
            {
                switch (DeliveredOption)
                {
                    case DeliveredOption.UnDelivered:
                        SqlCommand.CommandText += " AND " + _table + "Exported=0 ";
                        FilterActive = true;
                        break;
                    case DeliveredOption.DeliveredOnly:
                        SqlCommand.CommandText += " AND " + _table + "Exported=1 ";
                        FilterActive = true;
                        break;
                    case DeliveredOption.BilledOnly:
                        // For quotes, BilledOnly needs both an export flag of 1 and a non-empty
                        // Del_Date.
                        SqlCommand.CommandText += " AND (" + _table + "Exported=1 AND " + _table + "Del_Date<>'') ";
                        FilterActive = true;
                        break;
                }
            }
            else
            {
                // Inv_Type picks the document kind: Claim is 'L', Order is '' or 'O', WebOrder is
                // 'W', ToBeScheduled is '' or 'L', OrderOrClaim is '', 'O' or 'L'. Only Claim and
                // WebOrder raise FilterActive, since the other type restrictions apply even with
                // no user criteria.
                if (OrderSearchType == OrderSearchType.Claim)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Type]='L'";
                    FilterActive = true;
                }
                else if (OrderSearchType == OrderSearchType.Order)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Type] IN ('','O')";

                }
                else if (OrderSearchType == OrderSearchType.WebOrder)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Type] IN ('W')";
                    FilterActive = true;
                }
                else if (OrderSearchType == OrderSearchType.ToBeScheduled)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Type] IN ('','L')";
                }
                else if (OrderSearchType == OrderSearchType.OrderOrClaim)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Type] IN ('','O','L')";
                }

                switch (DeliveredOption)
                {
                    case DeliveredOption.UnDelivered:
                        // UnDelivered also forces Inv_Type='', so for ToBeScheduled it leaves only
                        // the '' rows; a row counts as undelivered when Del_Date is empty, and the
                        // bracketed alternative is contained in that same empty-Del_Date test.
                        SqlCommand.CommandText += " AND " + _table + "[Inv_Type]='' AND (" + _table + "[Del_Date]='' OR (" + _table + "[AgeFrom]<>'' AND " + _table + "[Del_Date]='' AND " + _table + "[ERRM]=1)) ";
                        FilterActive = true;
                        break;
                    case DeliveredOption.DeliveredOnly:
                        SqlCommand.CommandText += " AND " + _table + "[Del_Date]<>'' ";
                        // When the system-wide ERRM setting is on, a delivered row must also be
                        // closed or have its own ERRM column at 0; with the setting off, a
                        // non-empty Del_Date is enough.
                        if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.ERRM)
                        {
                            SqlCommand.CommandText += " AND (" + _table + "[Closed]<>'' OR " + _table + "[ERRM]=0) ";
                        }
                        FilterActive = true;
                        break;
                    case DeliveredOption.BilledOnly:
                        // BilledOnly means billed (AgeFrom set) but not delivered, with the row's
                        // ERRM column at 1.
                        SqlCommand.CommandText += " AND (" + _table + "[AgeFrom]<>'' AND " + _table + "[Del_Date]='' AND " + _table + "[ERRM]=1) ";
                        FilterActive = true;
                        break;
                    case DeliveredOption.BookedOnly:
                        // BookedOnly means delivered but not closed, with the row's ERRM column at
                        // 1.
                        SqlCommand.CommandText += " AND (" + _table + "[Del_Date]<>'' AND " + _table + "[Closed]='' AND " + _table + "[ERRM]=1) ";
                        FilterActive = true;
                        break;

                }
            }

            // Applies to quotes only and only when true; InvoiceNumber is reused as the original
            // quote number, so it both feeds the like clause on Inv_Num and selects quotes whose
            // OrigQuoteNum equals it.
            if (RelatedOnly != null && OrderSearchType == OrderSearchType.Quote)
            {
                if (RelatedOnly.Value)
                {
                    SqlCommand.CommandText += " AND " + _table + "[OrigQuoteNum]=@OrigQuoteNum ";
                    SqlHelper.AddWithValue(SqlCommand, "@OrigQuoteNum", InvoiceNumber);
                    FilterActive = true;
                }
            }
            // Only false writes a clause: it keeps invoices that have a Salesman row with empty
            // Comm_Paid whose Cust_Name matches neither the UnJobCostStr nor the ReverseStr
            // pattern, and adds an unqualified [Voided] = 0 condition.
            if (CommissonPaid != null)
            {
                if (!CommissonPaid.Value)
                {
                    if (!CommissonPaid.Value)
                    {
                        SqlCommand.CommandText += " AND " + _table + "[Inv_Num] IN (SELECT [Inv_Num] FROM [Salesman] WHERE (NOT (([Cust_Name] LIKE @UnJobCostStr) OR ([Cust_Name] LIKE @ReverseStr))) AND ([Comm_Paid] = '')) AND ([Voided] = 0)";
                        SqlHelper.AddWithValue(SqlCommand, "@UnJobCostStr", Salesman.UnJobCostStr);
                        SqlHelper.AddWithValue(SqlCommand, "@ReverseStr", Salesman.ReverseStr);
                        FilterActive = true;
                    }
                }
            }
            // Excluding voids does not raise FilterActive, unlike most optional clauses here.
            if (ExcludeVoids != null)
            {
                if (ExcludeVoids.Value)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Voided]=0 ";
                }
            }
            if (OnHold != null)
            {
                if (OnHold.Value)
                {
                    SqlCommand.CommandText += " AND " + _table + "[Hold]=1 ";
                    FilterActive = true;
                }
            }
            // Remark filtering looks up CMNOTES rows by this record's SeqNum, with the related
            // table chosen to match the search type: the quote entry for quotes, the header entry
            // otherwise.
            if (RemarkType != "")
            {
                SqlCommand.CommandText += " AND " + _table + "[SeqNum] IN (SELECT [RelatedTableID] FROM [CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]=@RelatedTableType AND [RemarkType]=@Remark) ";
                SqlHelper.AddWithValue(SqlCommand, "@Remark", RemarkType);
                SqlHelper.AddWithValue(SqlCommand, "@RelatedTableType", OrderSearchType == OrderSearchType.Quote ? SourceDestinationHelper.Get(SourceDestinationTable.Quote) : SourceDestinationHelper.Get(SourceDestinationTable.Header));
                FilterActive = true;
            }
            if (ClosedDate != null)
            {
                // A range counts as set only when one end differs from the sentinel min or max
                // date. A missing end is filled with that sentinel, for example From=null and To=X
                // gives the range from MinZenlavoDate to X.
                if ((ClosedDate.From != null && ClosedDate.From != Date.MinZenlavoDate) || (ClosedDate.To != null && ClosedDate.To != Date.MaxZenlavoDate))
                {
                    // Quotes have no closed date of their own, so the range is matched against
                    // EstLine.InstallDate of any line on the quote.
                    if (OrderSearchType == OrderSearchType.Quote)
                    {
                        //check the installation date in estline
                        SqlCommand.CommandText += " AND " + _table + "[Inv_Num] IN (Select Inv_Num From EstLine Where InstallDate Between @ClosedDateB AND @ClosedDateE)";
                    }
                    else
                    {
                        SqlCommand.CommandText += " AND " + _table + "[Closed] Between @ClosedDateB AND @ClosedDateE ";
                    }
                    // A missing end is replaced by the sentinel and both ends are sent as strings
                    // produced by ToString, for example From=null and To=X gives the parameters
                    // MinZenlavoDate and X.
                    SqlHelper.AddWithValue(SqlCommand, "@ClosedDateB", (ClosedDate.From != null ? ClosedDate.From.ToString() : Date.MinZenlavoDate.ToString()));
                    SqlHelper.AddWithValue(SqlCommand, "@ClosedDateE", (ClosedDate.To != null ? ClosedDate.To.ToString() : Date.MaxZenlavoDate.ToString()));
                    FilterActive = true;
                }
            }
            // Uses the same sentinel test as ClosedDate and keeps invoices with at least one
            // non-voided JobCost entry dated inside the range.
            if (JobCostTransDate != null)
            {
                if ((JobCostTransDate.From != null && JobCostTransDate.From != Date.MinZenlavoDate) || (JobCostTransDate.To != null && JobCostTransDate.To != Date.MaxZenlavoDate))
                {
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Num] In (Select Inv_Num From JobCost Where DateEntered Between @JCTransDateB AND @JCTransDateE AND Voided = 0) ";
                    SqlHelper.AddWithValue(SqlCommand, "@JCTransDateB", (JobCostTransDate.From != null ? JobCostTransDate.From.ToString() : Date.MinZenlavoDate.ToString()));
                    SqlHelper.AddWithValue(SqlCommand, "@JCTransDateE", (JobCostTransDate.To != null ? JobCostTransDate.To.ToString() : Date.MaxZenlavoDate.ToString()));
                    FilterActive = true;
                }
            }
            if (BilledDate != null)
            {
                if ((BilledDate.From != null && BilledDate.From != Date.MinZenlavoDate) || (BilledDate.To != null && BilledDate.To != Date.MaxZenlavoDate))
                {
                    // The billed date is read from InvPrtDate when the row's ERRM column is 0 and
                    // from AgeFrom when it is 1; both branches reuse the same two parameters.
                    SqlCommand.CommandText += " AND (((" + _table + "ERRM=0) AND (" + _table + "[InvPrtDate] Between @BilledDateB AND @BilledDateE)) OR ((" + _table + "ERRM=1) AND (" + _table + "AgeFrom Between @BilledDateB AND @BilledDateE))) ";
                    SqlHelper.AddWithValue(SqlCommand, "@BilledDateB", (BilledDate.From != null ? BilledDate.From.ToString() : Date.MinZenlavoDate.ToString()));
                    SqlHelper.AddWithValue(SqlCommand, "@BilledDateE", (BilledDate.To != null ? BilledDate.To.ToString() : Date.MaxZenlavoDate.ToString()));
                    FilterActive = true;
                }
            }
            if (ProvidersBalance != null)
            {
                if (ProvidersBalance.Value)
                {
                    // Keeps only invoices listed in the vRF_Filter_ProvidersEarningFoot view.
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Num] IN (Select Inv_Num From vRF_Filter_ProvidersEarningFoot) ";
                    FilterActive = true;
                }
            }
            if (AllLinesDelivered != null)
            {
                if (AllLinesDelivered.Value)
                {
                    // For quotes this keeps quotes with an EstLine whose PBSeqNum is 1 and whose
                    // JobCostDate is empty.
                    if (OrderSearchType == OrderSearchType.Quote)
                    {
                        SqlCommand.CommandText += " AND " + _table + "[Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[EstLine] WHERE [PBSeqNum]=1 AND [JobCostDate]='') ";
                    }
                    else
                    {
                        // For other types the order must be non-voided, have at least one
                        // CustLine, and have no CustLine whose Status differs from 'D'; for
                        // example three lines all at 'D' match, while an order with no lines fails
                        // the first count.
                        SqlCommand.CommandText += "AND (" + _table + "[Voided]=0) AND ((SELECT COUNT(*) FROM [dbo].[CustLine] WHERE ([Inv_Num]=" + _table + "[Inv_Num])) > 0) AND " +
                            " ((SELECT COUNT(*) FROM CustLine WHERE ([CustLine].[Inv_Num] = " + _table + "[Inv_Num]) AND ([CustLine].[Status]<>'D')) = 0) ";
                    }
                    FilterActive = true;
                }
            }
            if (ScheduleProStatus != 0)
            {
                SqlCommand.CommandText += " AND " + _table + "[Inv_Num] IN (SELECT Inv_Num From XJOBHDR Where JobCompleted = @SPStatus) ";
                SqlHelper.AddWithValue(SqlCommand, "@SPStatus", ScheduleProStatus);
                FilterActive = true;
            }
            // To-be-scheduled searches always require an empty Del_Date; this clause does not
            // raise FilterActive, while the optional criteria inside this branch do.
            if (OrderSearchType == OrderSearchType.ToBeScheduled)
            {
                SqlCommand.CommandText += " AND " + _table + "[Del_Date]=''";
                // Selecting every material type is treated like selecting none; for example, with
                // five types in XMATTYPE and all five chosen, no clause is written.
                if (MaterialTypes != null && MaterialTypes.Count > 0 && MaterialTypes.Count != XMATTYPE.List().Count)
                {
                    // Keeps orders with at least one line of the same Inv_Type whose Pr_Code
                    // belongs to a chosen material type through XMATPC.
                    SqlCommand.CommandText += " AND ((SELECT COUNT(*) FROM [dbo].[CustLine] WHERE ([Inv_Num]=" + _table + "[Inv_Num]) AND ([Inv_Type]=" + _table + "[Inv_Type]) AND [Pr_Code] In (SELECT [Pr_Code] FROM [dbo].[XMATPC] WHERE [MaterialType] In @MaterialTypes)) > 0)";
                    SqlHelper.InlineAddCommaDelimitedList(SqlCommand, "@MaterialTypes", MaterialTypes);
                    FilterActive = true;
                }
                // Unscheduled options compare CustLine with XJOBHDR and XJOBDTL; material lines
                // are those with Pr_Code below @ServiceStart and labor lines those between
                // @ServiceStart and @ServiceEnd.
                if (UnscheduledOption != UnscheduledOption.All)
                {
                    switch (UnscheduledOption)
                    {
                        case UnscheduledOption.AllLinesUnscheduled:
                            // AllLinesUnscheduled keeps orders with no XJOBHDR row at all.
                            SqlCommand.CommandText += " AND " + _table + "[Inv_Num] Not In (SELECT Inv_Num From [dbo].[XJOBHDR])";
                            break;
                        case UnscheduledOption.MaterialLineUnscheduled:
                            // Keeps orders having a material line with no matching XJOBDTL row on
                            // Inv_Num and Line_Num.
                            SqlCommand.CommandText += " AND " + _table + "[Inv_Num] In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE SeqNum Not In (Select A.SeqNum FROM [dbo].[CustLine] A Inner Join [dbo].[XJOBDTL] B On A.[Inv_Num] = B.[Inv_Num] And A.[Line_Num] = B.[Line_Num]) And [Pr_Code] < @ServiceStart)";
                            break;
                        case UnscheduledOption.LaborLineUnscheduled:
                            SqlCommand.CommandText += " AND " + _table + "[Inv_Num] In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE SeqNum Not In (Select A.SeqNum FROM [dbo].[CustLine] A Inner Join [dbo].[XJOBDTL] B On A.[Inv_Num] = B.[Inv_Num] And A.[Line_Num] = B.[Line_Num]) And Pr_Code Between @ServiceStart AND @ServiceEnd)";
                            break;
                    }
                    FilterActive = true;
                }
                // Status lists are inlined into the SQL text by ToCommaDelimitedList rather than
                // passed as parameters.
                if (LineStatusOption != LineStatusOption.All)
                {
                    switch (LineStatusOption)
                    {
                        case LineStatusOption.AllMaterialLines:
                            OrderLineStatuses.Add(OrderLineStatus.JobCosted);
                            OrderLineStatuses.Add(OrderLineStatus.Billing);
                            string statusList = OrderLineStatusMethods.ToCommaDelimitedList(OrderLineStatuses);
                            // AllMaterialLines keeps orders with at least one material line but
                            // none whose status is in the list, which by now includes JobCosted
                            // and Billing.
                            SqlCommand.CommandText += " AND " + _table + "[Inv_Num] Not In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE [Status] In " + statusList + " And Pr_Code < @ServiceStart Group By Inv_Num)";
                            SqlCommand.CommandText += " AND " + _table + "[Inv_Num] In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE Pr_Code < @ServiceStart Group By Inv_Num)";
                            break;
                        case LineStatusOption.AtLeastOneMaterialLine:
                            // With an empty status list AtLeastOneMaterialLine writes no clause,
                            // yet FilterActive is still raised below.
                            if (OrderLineStatuses.Count > 0)
                            {
                                string statusList2 = OrderLineStatusMethods.ToCommaDelimitedList(OrderLineStatuses);
                                SqlCommand.CommandText += " AND " + _table + "[Inv_Num] In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE [Status] In " + statusList2 + " And Pr_Code < @ServiceStart Group By Inv_Num)";
                            }
                            break;
                        case LineStatusOption.LaborLinesOnly:
                            // LaborLinesOnly keeps orders that have no line with a Pr_Code below
                            // @ServiceStart.
                            SqlCommand.CommandText += " AND " + _table + "[Inv_Num] Not In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE [Pr_Code] < @ServiceStart Group By Inv_Num)";
                            break;
                    }
                    FilterActive = true;
                }
                if (ExcludeMaterialOnly == true)
                {
                    // Keeps orders with at least one labor line, so orders made only of material
                    // lines drop out.
                    SqlCommand.CommandText += " AND " + _table + "[Inv_Num] In (SELECT [Inv_Num] FROM [dbo].[CustLine] WHERE [Pr_Code] Between @ServiceStart AND @ServiceEnd Group By Inv_Num)";
                    FilterActive = true;
                }
                // Both service code parameters are added once for every to-be-scheduled search,
                // whether or not any clause above used them, so the clauses in this branch can
                // rely on them.
                SqlHelper.AddWithValue(SqlCommand, "@ServiceStart", ProdCode.ToProductCodeString(ProdCode.StartServiceProductCodes));
                SqlHelper.AddWithValue(SqlCommand, "@ServiceEnd", ProdCode.ToProductCodeString(ProdCode.EndServiceProductCodes));
            }
            // Only Order, Claim and ToBeScheduled searches honour ReadyToPick; it keeps orders
            // with a line flagged ReadyToProcessPT, not yet picked, and with status 'R', 'C' or
            // 'S'.
            if (ReadyToPick.HasValue && ReadyToPick.Value && Utilities.Inlist(OrderSearchType, OrderSearchType.Order, OrderSearchType.Claim, OrderSearchType.ToBeScheduled))
            {
                SqlCommand.CommandText += " AND " + _table + "[Inv_Num] IN (Select [Inv_Num] From [dbo].[CustLine] Where [ReadyToProcessPT]=1 AND [PickedBy] = '' AND [Status] IN ('R','C','S'))";
                FilterActive = true;
            }

            if(OrderOrLinesChangedSinceDateTime.HasValue)
            {
                // Restricts to Inv_Type '', 'L', 'O' or 'W' only for the line-change half of the
                // union; a header changed after @DT qualifies through its own LastChangedDateTime
                // whatever its type.
                SqlCommand.CommandText += " AND [Header].[SeqNum] in (Select [SeqNum] From [Header] Where [LastChangedDateTime]> @DT Union Select [Header].[SeqNum] From [Custline] Join [Header] On [Custline].[Inv_Num] = [Header].[Inv_Num] AND [Header].[Inv_Type] in ('','L','O','W') Where [CustLine].[LastChangedDateTime] > @DT)";
                SqlHelper.AddWithValue(SqlCommand, "@DT", OrderOrLinesChangedSinceDateTime);
                FilterActive = true;
            }
        }
    }
}
