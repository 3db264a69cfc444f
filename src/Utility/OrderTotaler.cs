/*
 * Computes invoice totals, taxes, balances and gross-profit percentages for an order, a bid
 * estimate or an overage, and separately computes use tax for a given location and cost totals.
 * The order, bid and overage constructors copy header amounts into fields and walk the lines,
 * filling the line list and accumulating cost, load, freight, overhead and recycle-fee sums. Total
 * then refreshes the county table and store dictionary, picks tax settings from the job's county
 * row or from the store, and builds taxable bases from the lines or from the header depending on
 * invoice type. It fills a TotalInfo from these. The county table, store dictionary, reporting
 * flag and lock are static, so every instance shares them, and Total changes several instance
 * fields as it runs.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;
using System.Data;

namespace Zenlavo.Utility
{
    public class OrderTotaler
    {
        /// <summary>
        /// Store number used to find tax settings in the store dictionary and to decide whether
        /// recycle fees apply; CalcUseTax overwrites it.
        /// </summary>
        private int _store;
        private readonly bool _gstInclusive;
        private readonly bool _taxLocked;
        private TaxStatus _taxStatus;
        /// <summary>
        /// Tax amounts already stored on the header; Total returns them when tax is locked and
        /// falls back to them when a recomputed tax differs by no more than a cent.
        /// </summary>
        private readonly double _currentSalesTax;
        private readonly double _currentMiscTax;
        /// <summary>
        /// Null for bid estimates and for the default constructor, which sends Total down the
        /// branch that sums the lines.
        /// </summary>
        private readonly InvoiceType? _thisInvoiceType;
        /// <summary>
        /// Header material and labor amounts; Total compares its computed totals with them and, for
        /// add-on, credit-memo and overage invoices, uses them directly as totals and bases.
        /// </summary>
        private readonly double _thisInvoiceMatOnly;
        private readonly double _thisInvoiceLaborOnly;
        /// <summary>
        /// Recycle fee and the square yards it covers. They come from the header when the fee is
        /// not auto-calculated at a recycle-fee store; otherwise CalculateRecycleFee builds them up
        /// line by line.
        /// </summary>
        private double _CARecycleFee;
        private bool _autoCalculateCARecycleFee;
        private double _CARecycleSqYards;
        private bool _isDelivered;
        private bool _isBilled;
        private TaxBase _salesTaxBase;
        private TaxBase _miscTaxBase;
        private double _salesTaxPercent;
        private double _useTaxPercent;
        private double _miscTaxPercent;
        private bool _hasService;
        private bool _hasUseTaxLine;
        /// <summary>
        /// Misc charge from the header; Total reduces it by any tax backed out of it before it is
        /// reported and added to the invoice total.
        /// </summary>
        private double _miscCharge;
        private readonly double _changeOrderMatTotal;
        private readonly double _changeOrderLaborTotal;
        private readonly double _changeOrderMiscCharge;
        private readonly double _overageMatTotal;
        private readonly double _overageLaborTotal;
        private readonly double _overageMiscCharge;
        private double _changeOrderSalesTax;
        private double _changeOrderMiscTax;
        private double _overageSalesTax;
        private double _overageMiscTax;
        private double _payments;
        private double _discounts;
        private double _financeCharges;
        private double _arDeductions;
        private double _cashAmt;
        private double _checkAmt;
        private double _creditCardAmt;
        /// <summary>
        /// Tax portions contained in tax-inclusive amounts; Total accumulates the material and
        /// labor parts from line GST, derives the misc-charge part, and adds them back for the
        /// display figures.
        /// </summary>
        private double _gstInclusiveMatTax;
        private double _gstInclusiveLaborTax;
        private double _gstInclusiveMiscChargeTax;
        private bool _miscChargeHasGSTLegecy;
        private Date _date_Paid;
        /// <summary>
        /// Gross cost, load, freight and overhead sums from the lines, together with the material
        /// and labor copies further down, are the cost side of the profit percentages in Total.
        /// </summary>
        private double _matGrossCost;
        private double _laborGrossCost;
        private double _freightCost;
        private double _load;
        private double _miscOverheadCost;
        /// <summary>
        /// Dollar bases the sales and misc percents are applied to; Total sets them in its tax-base
        /// switches and reports them in the result.
        /// </summary>
        private double _salesTaxBaseDollars;
        private double _miscTaxBaseDollars;
        private bool _isBid;
        private double _loadMaterial;
        private double _loadLabor;
        private double _freightCostLabor;
        private double _freightCostMaterial;
        private double _miscOverheadCostLabor;
        private double _miscOverheadCostMaterial;
        private double _invTotalNoTax;
        private double _referralAmount;
        private readonly object balanceLock = new object();
        private string _city = "";
        private string _state = "";
        private string _zip = "";
        private readonly string _thisControlNum = "";
        /// <summary>
        /// Starts as SalesTax and is replaced by the store or county setting when one is found.
        /// </summary>
        private TaxMethod _taxMethod = TaxMethod.SalesTax;
        private readonly List<LineInfo> _lineList = new List<LineInfo>();
        /// <summary>
        /// Stays true until the order constructor meets a line that is not delivered; the bid and
        /// overage constructors leave it true.
        /// </summary>
        private bool _allLinesDelivered = true;

        /// <summary>
        /// The lock, county table, store dictionary and reporting flag are static and shared by all
        /// instances and threads; LoadList and both lookups hold _lock while they use them.
        /// </summary>
        private static object _lock = new object();
        private static readonly Dictionary<int, Store> _storeDct = new Dictionary<int, Store>();
        private static readonly DataTable _cityDT = new DataTable(); // City, State, Zip
        /// <summary>
        /// When false, LoadList reloads the county and store data on every call; when true, a table
        /// that already has rows is reused.
        /// </summary>
        private static bool _useForReporting = false;

        /// <summary>
        /// Zeroes the change-order, overage, tax-inclusive and recycle amounts. Because the
        /// reporting flag is static, this also turns reporting mode off for every instance. The
        /// other constructors chain here first.
        /// </summary>
        public OrderTotaler()
        {
            //For Web
            _lineList.Clear();
            _hasService = false;

            _changeOrderMatTotal = 0; _changeOrderLaborTotal = 0;
            _changeOrderMiscCharge = 0; _overageMatTotal = 0;
            _overageLaborTotal = 0; _overageMiscCharge = 0;
            _changeOrderSalesTax = 0;
            _changeOrderMiscTax = 0; _overageSalesTax = 0;
            _overageMiscTax = 0;

            _gstInclusiveMatTax = 0;
            _gstInclusiveLaborTax = 0;
            _gstInclusiveMiscChargeTax = 0;
            _gstInclusiveMiscChargeTax = 0;

            _CARecycleFee = 0;
            _CARecycleSqYards = 0;

            _useForReporting = false;
        }
        /// <summary>
        /// Same as the default constructor but sets the shared reporting flag, so LoadList keeps
        /// its cached rows until the next totaler is constructed, since every constructor resets
        /// the flag first.
        /// </summary>
        public OrderTotaler(bool ForReporting)
            : this()
        {
            _useForReporting = ForReporting;
        }
        /// <summary>
        /// Loads an order: location, header amounts and tax settings, then one LineInfo per order
        /// line with cost sums split between service and material lines, and, for some invoice
        /// types, the overage, change-order and receipt sums.
        /// </summary>
        public OrderTotaler(Order inOrder)
            : this()
        {
            _city = inOrder.Job_City;
            _state = inOrder.Job_State;
            _zip = inOrder.Job_Zip;

            _store = inOrder.Store;
            _gstInclusive = inOrder.TaxInclusive;
            _miscCharge = inOrder.MiscCharge;
            // In Australia, New Zealand and the United Kingdom, a header not flagged tax inclusive
            // is still treated as inclusive when its displayed misc charge differs from the stored
            // one and it has no material or labor, so Total backs the tax out of the misc charge
            // when the sales base includes misc charges.
            if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Australia ||
                DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.NewZealand ||
                DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedKingdom)
            {
                if (!_gstInclusive && inOrder.DispMiscCharge != inOrder.MiscCharge && inOrder.Mat_Only == 0 && inOrder.Labor == 0)
                {
                    _gstInclusive = true;
                }
            }
            _taxLocked = inOrder.LockTax;
            _taxStatus = TaxStatusHelper.GetTaxStatus(inOrder.Tax_Status);

            _currentSalesTax = inOrder.CC_Tax;
            _currentMiscTax = inOrder.MiscTax;

            _thisInvoiceType = inOrder.Inv_Type;
            _thisInvoiceMatOnly = inOrder.Mat_Only;
            _thisInvoiceLaborOnly = inOrder.Labor;
            _thisControlNum = inOrder.Control_Num; _referralAmount = inOrder.ReferralAmount;

            // Without auto-calculation, a recycle-fee store keeps the header's fee and square
            // yards. With auto-calculation both start at zero and CalculateRecycleFee adds to them
            // for each line.
            _autoCalculateCARecycleFee = inOrder.ApplyCARecycleFee;
            if (!_autoCalculateCARecycleFee && DbLogon.SystemConfiguration.RecycleFeeSettings.IsRecycleFeeStore(inOrder.Store))
            {
                _CARecycleFee = inOrder.CA_RecycleFee;
                _CARecycleSqYards = inOrder.SqYdCarpet;
            }

            // Set before the line loop because CalculateRecycleFee skips billed documents; _store
            // and _autoCalculateCARecycleFee above must also be set before that loop.
            _isBilled = (inOrder.AgeFrom != null) ? true : false;
            _isDelivered = (inOrder.Del_Date != null) ? true : false;
            foreach (OrderLine ol in inOrder.Lines)
            {
                LineInfo li = new LineInfo();
                li.LineNum = ol.Line_Num;
                li.GrsCost = ol.Grs_Cost; li.NetCost = ol.Net_Cost;
                li.GSTAmt = ol.GST;
                li.LineTotal = ol.Line_Tot;
                li.LineType = ol.InventoryTypeFlag;

                // Service lines count as labor and mark the order as having service. Labor gross
                // cost is rounded per line, while material gross cost is summed unrounded and
                // rounded once in Total.
                if (li.LineType == InventoryType.Service)
                {
                    _hasService = true;
                    _laborGrossCost += MathHelper.Round(ol.Grs_Cost * ol.Qty);
                }
                else
                {
                    _matGrossCost += ol.Grs_Cost * ol.Qty;
                }

                li.UseLineTax = ol.UseTaxLine;

                // Load, freight and overhead are rounded per line before summing. Each goes into
                // the overall total and into the labor or material split used for the separate
                // profit percentages.
                _load += MathHelper.Round(ol.Load * ol.Qty);
                _freightCost += MathHelper.Round(ol.Freight * ol.Qty);
                li.MiscOverheadCost
                    = MathHelper.Round(ol.Overhead * ol.Qty);
                _miscOverheadCost += li.MiscOverheadCost;

                if (li.LineType == InventoryType.Service)
                {
                    _loadLabor += MathHelper.Round(ol.Load * ol.Qty);
                    _freightCostLabor += MathHelper.Round(ol.Freight * ol.Qty);
                    _miscOverheadCostLabor += li.MiscOverheadCost;
                }
                else
                {
                    _loadMaterial += MathHelper.Round(ol.Load * ol.Qty);
                    _freightCostMaterial += MathHelper.Round(ol.Freight * ol.Qty);
                    _miscOverheadCostMaterial += li.MiscOverheadCost;
                }

                // A use-tax line only counts when it is not a service line.
                if (ol.UseTaxLine && li.LineType != InventoryType.Service)
                {
                    _hasUseTaxLine = true;
                }
                li.Qty = ol.Qty;
                // Runs after the quantity is set, because the fee is quantity times the product's
                // per-unit recovery fee.
                CalculateRecycleFee(ol.Pr_Code, ol.Units, li.Qty, ol.LineProductInfo);

                // With the ERRM setting a job-costed line also counts as delivered; otherwise only
                // Delivered does. Any line outside these statuses makes _allLinesDelivered false.
                if (DbLogon.SystemConfiguration.CommonSettings.ERRM)
                {
                    if (ol.StatusFlag != OrderLineStatus.Delivered
                        && ol.StatusFlag != OrderLineStatus.JobCosted)
                        _allLinesDelivered = false;
                }
                else
                {
                    if (ol.StatusFlag != OrderLineStatus.Delivered)
                        _allLinesDelivered = false;
                }

                _lineList.Add(li);
            }


            // Only these invoice types gather overage, change-order and receipt sums; for other
            // types those sums stay zero.
            if (inOrder.Inv_Type == InvoiceType.OriginalInvoice
                || inOrder.Inv_Type == InvoiceType.Overage
                || inOrder.Inv_Type == InvoiceType.Claim
                || inOrder.Inv_Type == InvoiceType.WebOrder)
            {

                foreach (Header o in inOrder.Overages)
                {
                    _overageMatTotal += o.Mat_Only;
                    _overageLaborTotal += o.Labor;
                    _overageMiscCharge += o.MiscCharge;
                    _overageSalesTax += o.CC_Tax;
                    _overageMiscTax += o.MiscTax;
                }
                foreach (Header c in inOrder.ChangeOrders)
                {
                    _changeOrderMatTotal += c.Mat_Only;
                    _changeOrderLaborTotal += c.Labor;
                    _changeOrderMiscCharge += c.MiscCharge;
                    _changeOrderSalesTax += c.CC_Tax;
                    _changeOrderMiscTax += c.MiscTax;
                }
                // Tracks the highest SystemRefNum seen so far, so _date_Paid ends up as the pay
                // date of the receipt with the largest number. On ties the first receipt wins, and
                // receipts numbered zero or less never set it.
                int orderRecieptCounter = 0;
                foreach (OrderReceipt rec in inOrder.Receipts)
                {
                    switch (rec.Recp_TypeFlag)
                    {
                        // Payments add both their total and their discount; finance charges add
                        // only FN_Charge; AR deductions add their total. Other receipt types add
                        // nothing here.
                        case ReceiptType.Payment:
                            _payments += rec.Receipt.Tot_Amt;
                            _discounts += rec.Receipt.Disc_Amt;
                            break;

                        case ReceiptType.FinanceCharge:
                            _financeCharges += rec.Receipt.FN_Charge;
                            break;

                        case ReceiptType.ARDeduction:
                            _arDeductions += rec.Receipt.Tot_Amt;
                            break;
                    }

                    // Cash, check and card amounts are summed for every receipt, whatever its
                    // type.
                    _cashAmt += rec.Receipt.Cash_Amt;
                    _checkAmt += rec.Receipt.Check_Amt;
                    _creditCardAmt += rec.Receipt.Card_Amt;

                    if (rec.SystemRefNum > orderRecieptCounter)
                    {
                        _date_Paid = rec.Pay_Date;
                        orderRecieptCounter = rec.SystemRefNum;
                    }
                }
            }
        }
        /// <summary>
        /// Loads a bid estimate; InActual chooses the actual figures over the allowed ones for
        /// every line value. _thisInvoiceType stays null and _isBid is true, so Total builds its
        /// totals from these lines and never swaps in header amounts. Tax lock stays off and all
        /// lines count as delivered.
        /// </summary>
        public OrderTotaler(BidProEstimate inBid, bool InActual = true)
            : this()
        {
            _city = inBid.ProjectCity;
            _state = inBid.ProjectState;
            _zip = inBid.ProjectZip;

            _store = inBid.Store;
            _gstInclusive = inBid.TaxInclusive;
            _miscCharge = inBid.MiscellaneousCharge;
            _taxStatus = inBid.CustomerTaxStatus;

            _currentSalesTax = inBid.SalesTax;
            _currentMiscTax = inBid.MiscellaneousTax;

            _thisInvoiceMatOnly = inBid.Material;
            _thisInvoiceLaborOnly = inBid.InstallerService;
            // A bid is never billed, so CalculateRecycleFee can add fees for the lines below when
            // auto-calculation is on.
            _isBid = true; _isBilled = false; _isDelivered = false;



            _autoCalculateCARecycleFee = inBid.ApplyCARecycleFee;
            if (!_autoCalculateCARecycleFee && DbLogon.SystemConfiguration.RecycleFeeSettings.IsRecycleFeeStore(inBid.Store))
            {
                _CARecycleFee = inBid.CARecycleFee;
            }

            foreach (BidProLine bl in inBid.Lines)
            {
                LineInfo li = new LineInfo();
                li.LineNum = bl.LineNumber;
                li.GrsCost = (InActual) ? bl.ActualCost : bl.AllowedCost;
                li.NetCost = (InActual) ? bl.ActualNet : bl.AllowedNet;
                li.GSTAmt = (InActual) ? bl.ActualGSTIncluded : bl.AllowedGSTIncluded;
                li.LineTotal = (InActual) ? bl.ActualTotal : bl.AllowedTotal;
                // The inventory type comes from the product code here rather than from a stored
                // line flag.
                li.LineType = ProdCode.InvType(bl.Pr_Code);

                if (li.LineType == InventoryType.Service)
                {
                    _hasService = true;
                    // Gross cost sums here use the price field times quantity, with no per-line
                    // rounding for either labor or material.
                    _laborGrossCost += ((InActual) ? bl.ActualPrice : bl.AllowedPrice) * ((InActual) ? bl.ActualQuantity : bl.AllowedQuantity);
                }
                else
                {
                    _matGrossCost += ((InActual) ? bl.ActualPrice : bl.AllowedPrice) * ((InActual) ? bl.ActualQuantity : bl.AllowedQuantity);
                }

                li.UseLineTax = bl.UseTaxLine;

                _load += MathHelper.Round(((InActual) ? bl.ActualLoad : bl.AllowedLoad) * ((InActual) ? bl.ActualQuantity : bl.AllowedQuantity));
                _freightCost += MathHelper.Round(((InActual) ? bl.ActualFreight : bl.AllowedFreight) * ((InActual) ? bl.ActualQuantity : bl.AllowedQuantity));
                li.MiscOverheadCost
                    = MathHelper.Round(((InActual) ? bl.ActualOverhead : bl.AllowedOverhead) * ((InActual) ? bl.ActualQuantity : bl.AllowedQuantity));
                _miscOverheadCost += li.MiscOverheadCost;

                if (bl.UseTaxLine && li.LineType != InventoryType.Service)
                {
                    _hasUseTaxLine = true;
                }

                li.Qty = (InActual) ? bl.ActualQuantity : bl.AllowedQuantity;

                CalculateRecycleFee(bl.ProductCode, bl.Units, li.Qty, bl.LineProductInfo);

                _lineList.Add(li);
            }
        }
        /// <summary>
        /// Loads an overage from its header plus existing overage lines and new order lines; either
        /// list may be null. No receipts, change orders or overages are gathered, so those sums
        /// stay zero.
        /// </summary>
        public OrderTotaler(Overage inOverage, List<OverageLine> existingLines, List<OrderLine> newOrderLines)
            : this()
        {
            _city = inOverage.OverageHeader.Job_City;
            _state = inOverage.OverageHeader.Job_State;
            _zip = inOverage.OverageHeader.Job_Zip;

            _store = inOverage.OverageHeader.Store;
            _gstInclusive = inOverage.OverageHeader.TaxInclusive;
            _miscCharge = inOverage.OverageHeader.MiscCharge;
            if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Australia ||
                DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.NewZealand ||
                DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.UnitedKingdom)
            {
                if (!_gstInclusive && inOverage.OverageHeader.DispMiscCharge != inOverage.OverageHeader.MiscCharge
                    && inOverage.OverageHeader.Mat_Only == 0 && inOverage.OverageHeader.Labor == 0)
                {
                    _gstInclusive = true;
                }
            }
            _taxLocked = inOverage.OverageHeader.LockTax;
            _taxStatus = TaxStatusHelper.GetTaxStatus(inOverage.OverageHeader.Tax_Status);

            _currentSalesTax = inOverage.OverageHeader.CC_Tax;
            _currentMiscTax = inOverage.OverageHeader.MiscTax;

            // The invoice type is converted from the header's stored value, and it decides which
            // branch Total takes.
            _thisInvoiceType = InvoiceTypeMethods.GetInvoiceType(inOverage.OverageHeader.Inv_Type);
            _thisInvoiceMatOnly = inOverage.OverageHeader.Mat_Only;
            _thisInvoiceLaborOnly = inOverage.OverageHeader.Labor;
            _thisControlNum = inOverage.OverageHeader.Control_Num;

            _autoCalculateCARecycleFee = inOverage.OverageHeader.ApplyCARecycleFee;
            if (!_autoCalculateCARecycleFee && DbLogon.SystemConfiguration.RecycleFeeSettings.IsRecycleFeeStore(inOverage.OverageHeader.Store))
            {
                _CARecycleFee = inOverage.CA_RecycleFee;
                _CARecycleSqYards = inOverage.OverageHeader.SqYdCarpet;
            }

            // Set before the line loops because CalculateRecycleFee reads _isBilled.
            _isBilled = (inOverage.OverageHeader.AgeFrom != null) ? true : false;
            _isDelivered = (inOverage.OverageHeader.Del_Date != null) ? true : false;

            if (existingLines != null)
            {
                foreach (OverageLine ol in existingLines)
                {
                    LineInfo li = new LineInfo();
                    // Existing lines take cost, tax flag and product data from their order line
                    // but quantity and line total from the overage line.
                    li.LineNum = ol.OrderLine.Line_Num;
                    li.GrsCost = ol.OrderLine.Grs_Cost; li.NetCost = ol.OrderLine.Net_Cost;
                    li.GSTAmt = ol.OrderLine.GST;
                    li.LineTotal = ol.Line_Tot;
                    li.LineType = ol.OrderLine.InventoryTypeFlag;

                    if (li.LineType == InventoryType.Service)
                    {
                        _hasService = true;
                        _laborGrossCost += MathHelper.Round(ol.OrderLine.Grs_Cost * ol.Qty);
                    }
                    else
                    {
                        _matGrossCost += ol.OrderLine.Grs_Cost * ol.Qty;
                    }

                    li.UseLineTax = ol.OrderLine.UseTaxLine;

                    _load += MathHelper.Round(ol.OrderLine.Load * ol.Qty);
                    _freightCost += MathHelper.Round(ol.OrderLine.Freight * ol.Qty);
                    li.MiscOverheadCost
                        = MathHelper.Round(ol.OrderLine.Overhead * ol.Qty);
                    _miscOverheadCost += li.MiscOverheadCost;

                    if (ol.OrderLine.UseTaxLine && li.LineType != InventoryType.Service)
                    {
                        _hasUseTaxLine = true;
                    }

                    li.Qty = ol.Qty;
                    CalculateRecycleFee(ol.OrderLine.Pr_Code, ol.OrderLine.Units, li.Qty, ol.LineProductInfo);

                    _lineList.Add(li);
                }
            }

            // New order lines are handled exactly like lines in the order constructor, minus the
            // delivery-status check.
            if (newOrderLines != null)
            {
                foreach (OrderLine ol in newOrderLines)
                {
                    LineInfo li = new LineInfo();
                    li.LineNum = ol.Line_Num;
                    li.GrsCost = ol.Grs_Cost; li.NetCost = ol.Net_Cost;
                    li.GSTAmt = ol.GST;
                    li.LineTotal = ol.Line_Tot;
                    li.LineType = ol.InventoryTypeFlag;

                    if (li.LineType == InventoryType.Service)
                    {
                        _hasService = true;
                        _laborGrossCost += MathHelper.Round(ol.Grs_Cost * ol.Qty);
                    }
                    else
                    {
                        _matGrossCost += ol.Grs_Cost * ol.Qty;
                    }

                    li.UseLineTax = ol.UseTaxLine;

                    _load += MathHelper.Round(ol.Load * ol.Qty);
                    _freightCost += MathHelper.Round(ol.Freight * ol.Qty);
                    li.MiscOverheadCost
                        = MathHelper.Round(ol.Overhead * ol.Qty);
                    _miscOverheadCost += li.MiscOverheadCost;

                    if (ol.UseTaxLine && li.LineType != InventoryType.Service)
                    {
                        _hasUseTaxLine = true;
                    }

                    li.Qty = ol.Qty;
                    CalculateRecycleFee(ol.Pr_Code, ol.Units, li.Qty, ol.LineProductInfo);

                    _lineList.Add(li);
                }
            }
        }
        /// <summary>
        /// These report the settings chosen by the last Total or CalcUseTax call; before either
        /// runs the percents are zero and the method is SalesTax.
        /// </summary>
        public TaxStatus TaxStatus { get { return _taxStatus; } }
        public TaxBase SalesTaxBase { get { return _salesTaxBase; } }
        public TaxBase MiscTaxBase { get { return _miscTaxBase; } }

        public TaxMethod TaxMethod { get { return _taxMethod; } }
        public double SalesTaxPercent { get { return _salesTaxPercent; } }

        public double MiscTaxPercent { get { return _miscTaxPercent; } }

        public double UseTaxPercent { get { return _useTaxPercent; } }

        /// <summary>
        /// Builds the totals for the loaded document. The order of steps matters: tax settings must
        /// be chosen before the line loop, because which lines feed each base depends on
        /// _taxMethod. Sales tax must exist before the misc-tax switch, which can tax it. Status
        /// exemptions come after the stored-tax tolerance check so that check cannot undo them.
        /// </summary>
        public TotalInfo Total()
        {
            TotalInfo totals = new TotalInfo();
            double matTotal = 0, laborTotal = 0, salesTaxRateable = 0, miscTaxRateable = 0,
                useTaxRateable = 0, useTaxNetTotal = 0;

            // Percents are reset so that a lookup that finds neither store nor county leaves every
            // tax rate at zero.
            _salesTaxPercent = 0; _useTaxPercent = 0; _miscTaxPercent = 0;

            // Refreshes the shared county table and store dictionary before any lookup.
            LoadList();

            // Store settings are loaded first as a fallback. The county lookup then overwrites
            // them when a row matches, and initialTaxMethod keeps the store's method for the
            // comparison below.
            GetTaxInfoForStore();
            TaxMethod initialTaxMethod = _taxMethod;
            if (GetTaxInfoForCity())
            {
                // Store settings win in Australia and New Zealand. With SalesTaxByStore on, they
                // also win when the county method is SalesTax, or is UseTax without service lines,
                // or is LineTax without use-tax lines, or differs from the store's method, or is
                // HST with neither service nor use-tax lines. Example: a county UseTax method on
                // an order with no service lines takes the store rate.
                if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Australia ||
                    DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.NewZealand ||
                    (DbLogon.SystemConfiguration.OrderEntry.SalesTaxByStore &&
                        ((_taxMethod == TaxMethod.SalesTax || (_taxMethod == TaxMethod.UseTax && !_hasService) || (_taxMethod == TaxMethod.LineTax && !_hasUseTaxLine)) ||
                         initialTaxMethod != _taxMethod)) ||
                    (DbLogon.SystemConfiguration.OrderEntry.SalesTaxByStore &&
                        _taxMethod == TaxMethod.HST && !_hasService && !_hasUseTaxLine))
                {
                    GetTaxInfoForStore(); //Sales tax rate comes from the store, not the city/state
                }
            }
            else
            {
                //Market tax information is missing - so get tax info from the store
                GetTaxInfoForStore();
            }

            // Full-order types, and bids with a null type, sum the lines and then remove
            // change-order and overage amounts, which are carried separately.
            if (_thisInvoiceType == null ||
                _thisInvoiceType == InvoiceType.OriginalInvoice ||
                _thisInvoiceType == InvoiceType.Quote ||
                _thisInvoiceType == InvoiceType.Claim ||
                _thisInvoiceType == InvoiceType.WebOrder)
            {
                foreach (LineInfo li in _lineList)
                {
                    // Under tax-inclusive pricing each line's GST goes straight into sales tax.
                    // Line totals are rounded to cents away from zero, and no rateable bases are
                    // built.
                    if (_gstInclusive)
                    {
                        totals.SalesTax += li.GSTAmt;

                        if (li.LineType != InventoryType.Service)
                        {
                            matTotal += System.Math.Round(li.LineTotal, 2, System.MidpointRounding.AwayFromZero);
                            _gstInclusiveMatTax += System.Math.Round(li.GSTAmt, 2, System.MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            laborTotal += System.Math.Round(li.LineTotal, 2, System.MidpointRounding.AwayFromZero);
                            _gstInclusiveLaborTax += System.Math.Round(li.GSTAmt, 2, System.MidpointRounding.AwayFromZero);
                        }
                    }
                    else
                    {
                        // Material lines feed the sales base under SalesTax and UseTax, and under
                        // LineTax when not flagged for use tax. Under UseTax, and for flagged
                        // lines under LineTax, gross and net cost times quantity go to the use-tax
                        // sums. Under HST neither base receives the line.
                        if (li.LineType != InventoryType.Service)
                        {
                            if (_taxMethod == TaxMethod.SalesTax
                                || (_taxMethod == TaxMethod.LineTax && !li.UseLineTax)
                                || _taxMethod == TaxMethod.UseTax)
                            {
                                salesTaxRateable += MathHelper.Round(li.LineTotal);
                            }
                            matTotal += System.Math.Round(li.LineTotal, 2, System.MidpointRounding.AwayFromZero);

                            //Rounding because ShoppingcartService does not round when it is uploaded
                            if (_taxMethod == TaxMethod.UseTax || (_taxMethod == TaxMethod.LineTax && li.UseLineTax))
                            {
                                useTaxRateable += MathHelper.Round(li.GrsCost * li.Qty);
                                useTaxNetTotal += MathHelper.Round(li.NetCost * li.Qty);
                            }
                        }
                        else
                        {
                            // Service lines feed the misc-tax base under the same method test.
                            // laborTotal takes the unrounded line total, which is rounded when
                            // written to the result.
                            if (_taxMethod == TaxMethod.SalesTax
                                 || (_taxMethod == TaxMethod.LineTax && !li.UseLineTax)
                                 || _taxMethod == TaxMethod.UseTax)
                            {
                                miscTaxRateable += System.Math.Round(li.LineTotal, 2, System.MidpointRounding.AwayFromZero);
                            }
                            laborTotal += li.LineTotal;
                        }
                    }
                }

                // Unless lines must balance with the header, a non-bid invoice replaces the line
                // sums with header material and labor, used as both totals and taxable bases.
                if (!DbLogon.SystemConfiguration.OrderEntry.BalanceLinesWithHeader && !_isBid)
                {
                    salesTaxRateable = MathHelper.Round(_thisInvoiceMatOnly);
                    miscTaxRateable = MathHelper.Round(_thisInvoiceLaborOnly);
                    matTotal = MathHelper.Round(_thisInvoiceMatOnly);
                    laborTotal = MathHelper.Round(_thisInvoiceLaborOnly);
                }

                // Backs the tax out of a tax-inclusive misc charge when the sales base includes
                // misc charges, as charge minus charge divided by one plus the rate. Example: a
                // charge of 110 at rate 0.10 gives 110 - 100 = 10, which is added to the running
                // sales tax.
                if (_miscChargeHasGSTLegecy || _gstInclusive)
                {
                    if (_salesTaxPercent != 0)
                    {
                        if (_salesTaxBase == TaxBase.MaterialLaborMiscCharges
                            || _salesTaxBase == TaxBase.MaterialLaborMiscChargesSalesTax
                            || _salesTaxBase == TaxBase.MaterialMiscCharges
                            || _salesTaxBase == TaxBase.MaterialMiscChargesSalesTax)
                        {
                            _gstInclusiveMiscChargeTax = System.Math.Round(_miscCharge - (_miscCharge / (1 + _salesTaxPercent)), 2, System.MidpointRounding.AwayFromZero);
                            totals.SalesTax
                                = System.Math.Round(totals.SalesTax + _gstInclusiveMiscChargeTax, 2, System.MidpointRounding.AwayFromZero);
                        }
                    }
                }

                // Change-order and overage amounts are removed from this invoice's totals and
                // bases; the change-order amounts return in GrandInvTotal further down.
                salesTaxRateable -= (_changeOrderMatTotal + _overageMatTotal);
                matTotal -= (_changeOrderMatTotal + _overageMatTotal);
                miscTaxRateable -= (_changeOrderLaborTotal + _overageLaborTotal);
                laborTotal -= (_changeOrderLaborTotal + _overageLaborTotal);
            }
            else if (_thisInvoiceType == InvoiceType.AddOn ||
                _thisInvoiceType == InvoiceType.CreditMemo ||
                _thisInvoiceType == InvoiceType.Overage)
            {
                // Add-on, credit-memo and overage invoices take their header material and labor as
                // totals and bases. No lines are summed, so the use-tax base stays zero.
                matTotal = _thisInvoiceMatOnly; laborTotal = _thisInvoiceLaborOnly;
                salesTaxRateable = _thisInvoiceMatOnly; miscTaxRateable = _thisInvoiceLaborOnly;
                // Counts this control number's stored lines whose product code is a service type;
                // a nonzero count sets _hasService, which the tax-method tests below read.
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = @"Select Count(*) from dbo.[CustLine] Where [Inv_Num] = @P1 and dbo.InvType([Pr_Code]) = 'S'";
                    SqlHelper.AddWithValue(cmd, "@P1", _thisControlNum);
                    if ((int)cmd.ExecuteScalar() != 0)
                    {
                        _hasService = true;
                    }
                }
            }

            // Invoice types in neither branch above keep zero material, labor and bases. Without
            // tax-inclusive pricing, use tax is computed from the gathered gross costs, and sales
            // and misc tax come either from the stored header or from the bases.
            if (!_gstInclusive)
            {
                // Use tax needs a service or use-tax line, a nonzero gross-cost base, and UseTax,
                // or LineTax with use-tax lines; UseTaxNet applies the same rate to the net-cost
                // sum. Example: gross 1000, net 800 and rate 0.05 give 50 and 40.
                if (_hasService || _hasUseTaxLine)
                {
                    if (MathHelper.Round(useTaxRateable) != 0)
                    {
                        if (_taxMethod == TaxMethod.UseTax || (_taxMethod == TaxMethod.LineTax && _hasUseTaxLine))
                        {
                            totals.UseTax = MathHelper.Round(useTaxRateable * _useTaxPercent);
                            totals.UseTaxNet = MathHelper.Round(useTaxNetTotal * _useTaxPercent);
                        }
                    }
                }

                // A locked order keeps the tax amounts already stored on its header instead of
                // recomputing them.
                if (_taxLocked)
                {
                    totals.SalesTax = _currentSalesTax;
                    totals.MiscTax = _currentMiscTax;
                }
                else
                {
                    matTotal = System.Math.Round(matTotal, 2, System.MidpointRounding.AwayFromZero);
                    // UseTax with service lines is left out of this test outside Australia and
                    // Canada. Example: base MaterialLabor with material 1000, labor 500 and rate
                    // 0.08 gives a base of 1500 and tax 120. A base with no case in the switch
                    // leaves _salesTaxBaseDollars at the value it already held, which is zero on a
                    // fresh instance.
                    if ((_taxMethod == TaxMethod.UseTax && !_hasService)
                        || _taxMethod == TaxMethod.SalesTax
                        || _taxMethod == TaxMethod.HST
                        || _taxMethod == TaxMethod.LineTax
                        || DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Australia
                        || DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada)
                    {
                        switch (_salesTaxBase)
                        {
                            case TaxBase.Material:
                                _salesTaxBaseDollars = MathHelper.Round(salesTaxRateable);
                                break;
                            case TaxBase.MaterialLabor:
                                _salesTaxBaseDollars = MathHelper.Round(salesTaxRateable + miscTaxRateable);
                                break;
                            case TaxBase.MaterialLaborMiscCharges:
                                _salesTaxBaseDollars = MathHelper.Round(salesTaxRateable + miscTaxRateable + _miscCharge);
                                break;
                            case TaxBase.MaterialMiscCharges:
                                _salesTaxBaseDollars = MathHelper.Round(salesTaxRateable + _miscCharge);
                                break;
                        }

                        totals.SalesTax = MathHelper.Round(_salesTaxBaseDollars * _salesTaxPercent);
                    }

                    // Misc tax comes after sales tax because two of its bases include the sales
                    // tax just found. Example: material 1000, misc charge 50, sales tax 80 and
                    // base MaterialMiscChargesSalesTax give a base of 1130 before the misc
                    // percent. HST is not in this test, so under HST misc tax is not computed
                    // here.
                    if ((_taxMethod == TaxMethod.UseTax && !_hasService)
                        || _taxMethod == TaxMethod.SalesTax
                        || _taxMethod == TaxMethod.LineTax)
                    {
                        switch (_miscTaxBase)
                        {
                            case TaxBase.Material:
                                _miscTaxBaseDollars = MathHelper.Round(salesTaxRateable);
                                break;
                            case TaxBase.MaterialLabor:
                                _miscTaxBaseDollars = MathHelper.Round(salesTaxRateable + miscTaxRateable);
                                break;
                            case TaxBase.MaterialLaborMiscCharges:
                                _miscTaxBaseDollars = MathHelper.Round(salesTaxRateable + miscTaxRateable + _miscCharge);
                                break;
                            case TaxBase.MaterialMiscCharges:
                                _miscTaxBaseDollars = MathHelper.Round(salesTaxRateable + _miscCharge);
                                break;
                            case TaxBase.MaterialLaborMiscChargesSalesTax:
                                _miscTaxBaseDollars = MathHelper.Round(salesTaxRateable + miscTaxRateable + _miscCharge + totals.SalesTax);
                                break;
                            case TaxBase.MaterialMiscChargesSalesTax:
                                _miscTaxBaseDollars = MathHelper.Round(salesTaxRateable + _miscCharge + totals.SalesTax);
                                break;
                        }

                        totals.MiscTax = MathHelper.Round(_miscTaxBaseDollars * _miscTaxPercent);
                    }
                }
            }
            else //Is GST so Sales tax has been added to mat and labor but tax will be shown seperate - 08/28/14 
            {
                // Sales tax becomes the material and labor GST gathered from the lines,
                // overwriting the running value from the line loop, and the misc-charge tax is
                // reported as misc tax.
                totals.SalesTax = MathHelper.Round(_gstInclusiveMatTax + _gstInclusiveLaborTax);
                totals.MiscTax = _gstInclusiveMiscChargeTax;
            }

            // When computed material and labor equal the header exactly, a recomputed tax within a
            // cent of the stored one is replaced by the stored value. Example: computed 12.35
            // against stored 12.34 keeps 12.34, while 12.36 stays.
            if (matTotal == _thisInvoiceMatOnly && laborTotal == _thisInvoiceLaborOnly)
            {
                if (System.Math.Abs(System.Math.Round(totals.SalesTax - _currentSalesTax, 2, System.MidpointRounding.AwayFromZero)) <= 0.01)
                {
                    totals.SalesTax = _currentSalesTax;
                }
                if (System.Math.Abs(System.Math.Round(totals.MiscTax - _currentMiscTax, 2, System.MidpointRounding.AwayFromZero)) <= 0.01)
                {
                    totals.MiscTax = _currentMiscTax;
                }
            }

            // Customer status clears taxes last: exempt, resale and CanadaAll clear all three;
            // CanadaGST clears sales and use tax; CanadaPST clears misc and use tax.
            if (_taxStatus != TaxStatus.Taxable)
            {
                if (_taxStatus == TaxStatus.Exempt
                    || _taxStatus == TaxStatus.Resale
                    || _taxStatus == TaxStatus.CanadaAll)
                {
                    totals.SalesTax = 0;
                    totals.MiscTax = 0;
                    totals.UseTax = 0;
                }
                else if (_taxStatus == TaxStatus.CanadaGST)
                {
                    totals.SalesTax = 0;
                    totals.UseTax = 0;
                }
                else if (_taxStatus == TaxStatus.CanadaPST)
                {
                    totals.MiscTax = 0;
                    totals.UseTax = 0;
                }
            }

            totals.MatTotal = MathHelper.Round(matTotal);
            totals.LaborTotal = MathHelper.Round(laborTotal);
            // The misc charge becomes net of its backed-out tax, and the field keeps this value,
            // so another Total call on the same instance starts from the net charge. The invoice
            // total adds that net charge, both taxes and the recycle fee to material and labor;
            // use tax is not part of it.
            _miscCharge = _miscCharge - _gstInclusiveMiscChargeTax;
            totals.InvTotal = MathHelper.Round(matTotal + laborTotal + _miscCharge + totals.SalesTax + totals.MiscTax + _CARecycleFee);


            // Full-order types add change-order amounts to the grand total; add-on and credit-memo
            // invoices report zero, and other types do not set it here.
            if (_thisInvoiceType == InvoiceType.OriginalInvoice
                || _thisInvoiceType == InvoiceType.WebOrder
                || _thisInvoiceType == InvoiceType.Overage
                || _thisInvoiceType == InvoiceType.Claim
                || _thisInvoiceType == InvoiceType.Quote)
            {
                totals.GrandInvTotal = MathHelper.Round(totals.InvTotal + _changeOrderMatTotal + _changeOrderLaborTotal
                    + _changeOrderMiscCharge + _changeOrderSalesTax + _changeOrderMiscTax);
            }
            else if (_thisInvoiceType == InvoiceType.AddOn
                || _thisInvoiceType == InvoiceType.CreditMemo)
            {
                totals.GrandInvTotal = 0;
            }

            totals.CAApplyRecycleFee = _autoCalculateCARecycleFee;
            totals.MiscCharge = _miscCharge;
            totals.CARecycleFee = MathHelper.Round(_CARecycleFee);
            totals.CASqYards = MathHelper.Round(_CARecycleSqYards);
            totals.PaymentTotal = MathHelper.Round(_payments);
            totals.DiscountTotal = MathHelper.Round(_discounts);
            totals.FinanceChargeTotal = MathHelper.Round(_financeCharges);
            totals.ARDeductionTotal = MathHelper.Round(_arDeductions);
            // Example: grand total 1000, payments 600, discounts 20, AR deductions 30 and finance
            // charges 5 give 1000 - 600 - 20 - 30 + 5 = 355.
            totals.Balance = MathHelper.Round(totals.GrandInvTotal - totals.PaymentTotal
                - totals.DiscountTotal - totals.ARDeductionTotal + totals.FinanceChargeTotal);
            // Display figures add the backed-out tax back onto the net material, labor and misc
            // charge, so they show the tax-inclusive amounts again.
            totals.DispMat = MathHelper.Round(totals.MatTotal + _gstInclusiveMatTax);
            totals.DispLabor = MathHelper.Round(totals.LaborTotal + _gstInclusiveLaborTax);
            totals.DispMiscCharge = MathHelper.Round(_miscCharge + _gstInclusiveMiscChargeTax);
            totals.Date_Paid = _date_Paid;
            totals.OrderTaxMethod = _taxMethod;

            totals.MatGrsCost = MathHelper.Round(_matGrossCost);
            totals.LaborGrsCost = MathHelper.Round(_laborGrossCost);
            totals.Load = MathHelper.Round(_load);
            totals.FreightCost = MathHelper.Round(_freightCost);
            totals.MiscOverheadCost = MathHelper.Round(_miscOverheadCost);

            totals.SalesTaxBase = MathHelper.Round(_salesTaxBaseDollars);
            totals.SalesTaxPercent = _salesTaxPercent;
            totals.MiscTaxBase = MathHelper.Round(_miscTaxBaseDollars);
            totals.MiscTaxPercent = _miscTaxPercent;
            totals.TaxStatus = _taxStatus;
            totals.UseTaxGross = MathHelper.Round(useTaxRateable);
            totals.UseTaxPercent = _useTaxPercent;

            // Comes from the net cost summed in the use-tax pass, so it is zero unless lines were
            // summed under UseTax or as flagged LineTax lines.
            totals.MatNetCost = MathHelper.Round(useTaxNetTotal);


            // Pre-tax sale amount used for the overall profit percent.
            _invTotalNoTax = totals.MatTotal + totals.LaborTotal + totals.MiscCharge;

            // Gross profit percent is (sale - costs) / sale * 100, and use tax counts as a cost.
            totals.GPPercentMaterial = MathHelper.ProfitPercent(totals.MatTotal, totals.MatGrsCost + _loadMaterial
                + _freightCostMaterial + _miscOverheadCostMaterial + totals.UseTax);
            // Use tax counts as a cost in the material, labor and overall percents alike.
            totals.GPPercentLabor = MathHelper.ProfitPercent(totals.LaborTotal, totals.LaborGrsCost + _loadLabor
                + _freightCostLabor + _miscOverheadCostLabor + totals.UseTax);

            totals.GPPercent = MathHelper.ProfitPercent(_invTotalNoTax, _matGrossCost + _laborGrossCost + _load
                + _freightCost + _miscOverheadCost + totals.UseTax);

            // When referrals count as job cost, all three percents are recomputed with the whole
            // referral amount added to each cost side, replacing the values just set.
            if (DbLogon.SystemConfiguration.OrderEntry.IncludeReferralsInJobCost)
            {
                totals.GPPercentMaterial = MathHelper.ProfitPercent(totals.MatTotal, _referralAmount + totals.MatGrsCost + _loadMaterial
                    + _freightCostMaterial + _miscOverheadCostMaterial + totals.UseTax);
                totals.GPPercentLabor = MathHelper.ProfitPercent(totals.LaborTotal, _referralAmount + totals.LaborGrsCost + _loadLabor
                    + _freightCostLabor + _miscOverheadCostLabor + totals.UseTax);

                totals.GPPercent = MathHelper.ProfitPercent(_invTotalNoTax, _referralAmount + _matGrossCost + _laborGrossCost + _load
                    + _freightCost + _miscOverheadCost + totals.UseTax);
            }

            totals.AllLinesDelivered = _allLinesDelivered;

            // A SalesTax method always reports SalesTax. Any other method reports SalesTax when
            // sales or misc tax came out nonzero. Otherwise LineTax reports LineTax and every
            // other method, HST included, reports UseTax.
            if (this._taxMethod == TaxMethod.SalesTax)
            {
                totals.CurrentTaxMethod = TaxMethod.SalesTax;
            }
            else if (this._taxMethod == TaxMethod.LineTax)
            {
                if (MathHelper.Round(totals.SalesTax) != 0 ||
                    MathHelper.Round(totals.MiscTax) != 0)
                {
                    totals.CurrentTaxMethod = TaxMethod.SalesTax;
                }
                else
                {
                    totals.CurrentTaxMethod = TaxMethod.LineTax;
                }
            }
            else
            {
                if (MathHelper.Round(totals.SalesTax) != 0 ||
                    MathHelper.Round(totals.MiscTax) != 0)
                {
                    totals.CurrentTaxMethod = TaxMethod.SalesTax;
                }
                else
                {
                    totals.CurrentTaxMethod = TaxMethod.UseTax;
                }
            }

            return totals;
        }
        /// <summary>
        /// Adds a line's recycle fee when auto-calculation is on and the document is not billed.
        /// Item lines in SF units are divided by 9 to give square yards. Example: 90 SF at a
        /// recovery fee of 1.50 gives 10 yards and 15.00. At a store without recycle fees the
        /// running fee and yards are reset to zero.
        /// </summary>
        private void CalculateRecycleFee(string productCode, string units, double quantity, LineProductInfo lineProductInfo)
        {
            if (_autoCalculateCARecycleFee && !_isBilled)
            {
                if (DbLogon.SystemConfiguration.RecycleFeeSettings.IsRecycleFeeStore(_store))
                {
                    double wildCardQuantity = quantity;

                    if (Model.Common.ProdCode.InvType(productCode) == InventoryType.Item && units.Equals("SF", System.StringComparison.OrdinalIgnoreCase))
                    {
                        wildCardQuantity = MathHelper.Round(wildCardQuantity / 9);
                    }
                    // Lines without product info or with a zero recovery fee add neither fee nor
                    // yards.
                    if (lineProductInfo != null && MathHelper.Round(lineProductInfo.RecoveryFee) != 0)
                    {
                        _CARecycleFee += MathHelper.Round(wildCardQuantity * lineProductInfo.RecoveryFee);
                        _CARecycleSqYards += wildCardQuantity;
                    }
                }
                else
                {
                    _CARecycleFee = 0;
                    _CARecycleSqYards = 0;
                }
            }
        }
        /// <summary>
        /// Fills the shared county table and store dictionary under the static lock. Columns are
        /// added only the first time, and the store dictionary is rebuilt whenever the county rows
        /// are reloaded.
        /// </summary>
        private static void LoadList()
        {
            lock (_lock)
            {
                // In reporting mode the rows are kept, so a filled table is reused until a
                // non-reporting call clears it.
                if (!_useForReporting)
                    _cityDT.Rows.Clear();       //Going to do it every time, this is not a bulk method

                if (_cityDT.Rows.Count == 0)
                {
                    List<County> counties = County.List();
                    if (_cityDT.Columns.Count != 5)
                    {
                        _cityDT.Columns.Add("City", typeof(string));
                        _cityDT.Columns.Add("State", typeof(string));
                        _cityDT.Columns.Add("Zip", typeof(string));
                        _cityDT.Columns.Add("County", typeof(County));
                        _cityDT.Columns.Add("SeqNum", typeof(int));
                    }
                    foreach (County c in counties)
                    {
                        DataRow dr = _cityDT.NewRow();
                        dr[0] = c.Job_City;
                        dr[1] = c.Job_State;
                        dr[2] = c.ZipCode;
                        dr[3] = c;
                        dr[4] = c.SeqNum;
                        _cityDT.Rows.Add(dr);
                    }

                    List<Store> storeList = Store.List(false);
                    _storeDct.Clear();
                    foreach (Store s in storeList)
                    {
                        // Dictionary.Add throws on a duplicate store number.
                        _storeDct.Add(s.StoreNumber, s);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the store's tax method, bases and percents into the instance when the store
        /// number is in the dictionary; otherwise it changes nothing and returns false.
        /// </summary>
        private bool GetTaxInfoForStore()
        {
            bool foundMatch = false;

            lock (_lock)
            {
                Store dr = null;
                if (_storeDct.TryGetValue(_store, out dr))
                {

                    _taxMethod = TaxMethodHelper.GetTaxMethodFlag(dr.TaxMethod);
                    _salesTaxBase = TaxBaseHelper.GetTaxBase(dr.SalesTaxBase);
                    _miscTaxBase = TaxBaseHelper.GetTaxBase(dr.MiscTaxBase);
                    _salesTaxPercent = dr.SalesTaxPerc;
                    _miscTaxPercent = dr.MiscTaxPerc;
                    _useTaxPercent = dr.UseTaxPerc;
                    foundMatch = true;
                }
            }
            return foundMatch;
        }
        /// <summary>
        /// Finds the county for the job location, trying city with state and zip, then city with
        /// zip, then city with state, then city alone. Steps that need an empty part are skipped,
        /// and an empty city returns false at once. A match replaces the current tax settings with
        /// the county's.
        /// </summary>
        private bool GetTaxInfoForCity()
        {
            bool foundMatch = false;

            lock (_lock)
            {
                County county = null;
                if (_city != "")
                {
                    if (!foundMatch && _state != "" && _zip != "")
                    {
                        FilterBuilder f = new FilterBuilder("City = @P1 AND State = @P2 AND Zip = @P3");
                        f.AddParameter("@P1", _city);
                        f.AddParameter("@P2", _state);
                        f.AddParameter("@P3", _zip);
                        f.GetFilter();
                        // With equality filters the descending sorts are ties, so the row with the
                        // lowest SeqNum comes first and is used.
                        DataRow[] r = _cityDT.Select(f.GetFilter(), "City Desc,State Desc,Zip Desc,SeqNum");

                        if (r.Length != 0)
                        {
                            county = (County)r[0]["County"];
                            foundMatch = true;
                        }
                    }

                    if (!foundMatch && _zip != "")
                    {
                        FilterBuilder f = new FilterBuilder("City = @P1 AND Zip = @P2");
                        f.AddParameter("@P1", _city);
                        f.AddParameter("@P2", _zip);
                        DataRow[] r = _cityDT.Select(f.GetFilter(), "City Desc,Zip Desc,SeqNum");

                        if (r.Length != 0)
                        {
                            county = (County)r[0]["County"];
                            foundMatch = true;
                        }
                    }

                    if (!foundMatch && _state != "")
                    {
                        FilterBuilder f = new FilterBuilder("City = @P1 AND State = @P2");
                        f.AddParameter("@P1", _city);
                        f.AddParameter("@P2", _state);
                        DataRow[] r = _cityDT.Select(f.GetFilter(), "City Desc,State Desc,SeqNum");

                        if (r.Length != 0)
                        {
                            county = (County)r[0]["County"];
                            foundMatch = true;
                        }
                    }

                    if (!foundMatch)
                    {
                        FilterBuilder f = new FilterBuilder("City = @P1");
                        f.AddParameter("@P1", _city);
                        DataRow[] r = _cityDT.Select(f.GetFilter(), "City Desc,SeqNum");

                        if (r.Length != 0)
                        {
                            county = (County)r[0]["County"];
                            foundMatch = true;
                        }
                    }

                    if (foundMatch)
                    {
                        _taxMethod = TaxMethodHelper.GetTaxMethodFlag(county.TaxMethod);
                        _salesTaxBase = TaxBaseHelper.GetTaxBase(county.SalesTaxBase);
                        _miscTaxBase = TaxBaseHelper.GetTaxBase(county.MiscTaxBase);
                        _salesTaxPercent = county.SalesTaxPerc;
                        _miscTaxPercent = county.MiscTaxPerc;
                        _useTaxPercent = county.UseTaxPerc;
                    }
                }
            }
            return foundMatch;
        }
        /// <summary>
        /// Computes use tax for a location and cost totals outside the document flow, overwriting
        /// the store, location and flags on this instance. A nonzero use-line material cost at four
        /// decimals counts as having use-tax lines. If neither county nor store is found on a fresh
        /// instance, the method stays SalesTax and the result is 0.
        /// </summary>
        public double CalcUseTax(int inStore, string inCity, string inState, string inZip, bool inHasService,
            double inGrsCostTotal, double inUseLineTaxMatCostTotal)
        {
            double useTaxTotal = 0;
            _store = inStore; _city = inCity; _state = inState; _zip = inZip;
            _hasService = inHasService;
            _hasUseTaxLine = !(MathHelper.Round(inUseLineTaxMatCostTotal, 4) == 0);

            LoadList();

            if (GetTaxInfoForCity())
            {
                // Unlike Total, the store settings are not loaded first. Here a zero gross-cost
                // total also sends UseTax and LineTax to the store, and HST goes to the store
                // whenever there are no use-tax lines.
                if (DbLogon.SystemConfiguration.OrderEntry.SalesTaxByStore
                    && (_taxMethod == TaxMethod.SalesTax
                    || (_taxMethod == TaxMethod.HST && !_hasUseTaxLine)
                    || (_taxMethod == TaxMethod.UseTax && (!_hasService || System.Math.Round(inGrsCostTotal, 2, System.MidpointRounding.AwayFromZero) == 0))
                    || (_taxMethod == TaxMethod.LineTax && (!_hasUseTaxLine || System.Math.Round(inGrsCostTotal, 2, System.MidpointRounding.AwayFromZero) == 0))))
                {
                    GetTaxInfoForStore(); //Sales tax rate comes from the store, not the city/state
                }
            }
            else
            {
                //Market tax information is missing - so get tax info from the store
                GetTaxInfoForStore();
            }

            // Example: a base of 1000 at a use rate of 0.0725 gives 72.50.
            double useTaxRateable = inGrsCostTotal;
            if (_taxMethod == TaxMethod.LineTax && _hasUseTaxLine)
            {
                useTaxRateable = inUseLineTaxMatCostTotal;
            }
            // Use tax is charged here only when the order has service or use-tax lines and the
            // customer is not exempt or resale.
            if ((_hasService || _hasUseTaxLine) && !Utilities.Inlist(_taxStatus, new object[] { TaxStatus.Exempt, TaxStatus.Resale })
                && MathHelper.Round(useTaxRateable) != 0)
            {
                if (_taxMethod == TaxMethod.UseTax || (_taxMethod == TaxMethod.LineTax && _hasUseTaxLine))
                {
                    useTaxTotal = MathHelper.Round(useTaxRateable * _useTaxPercent);
                }
            }
            return useTaxTotal;
        }

        /// <summary>
        /// Builds a fresh totaler with the customer's tax status and hands the inputs to
        /// CalcUseTax. Constructing it resets the shared reporting flag, so its LoadList call
        /// reloads the county and store data.
        /// </summary>
        public static double CalculateUseTax(int inStore, string inCity, string inState, string inZip, bool inHasService,
                                             TaxStatus customerTaxStatus, double inGrsCostTotal, double inUseLineTaxMatCostTotal)
        {
            var newTotaler = new OrderTotaler();
            newTotaler._taxStatus = customerTaxStatus;
            return newTotaler.CalcUseTax(inStore, inCity, inState, inZip, inHasService, inGrsCostTotal, inUseLineTaxMatCostTotal);
        }
    }
}
