/*
 * Carries one document's totals, costs, tax bases and tax settings as plain settable properties,
 * plus two read-only checks that compare the order's tax method with the current one. Nothing in
 * the class computes an amount; every value is set from outside.
 */
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Utility
{
    public class TotalInfo
    {
        /// <summary>
        /// Every amount starts at 0, Date_Paid at null and TaxStatus at Tax. Both tax methods start
        /// at SalesTax, so TaxMethodChanged is false until one of them is set to something else.
        /// </summary>
        internal TotalInfo()
        {
            MatTotal = 0;
            LaborTotal = 0;
            MiscCharge = 0;
            SalesTax = 0;
            MiscTax = 0;
            UseTax = 0;
            InvTotal = 0;
            GrandInvTotal = 0;
            PaymentTotal = 0;
            DiscountTotal = 0;
            FinanceChargeTotal = 0;
            ARDeductionTotal = 0;
            Balance = 0;
            DispMat = 0;
            DispLabor = 0;
            DispMiscCharge = 0;
            CAApplyRecycleFee = false;
            CARecycleFee = 0;
            CASqYards = 0;
            Date_Paid = null;
            OrderTaxMethod = TaxMethod.SalesTax;
            MatGrsCost = 0;
            LaborGrsCost = 0;
            FreightCost = 0;
            Load = 0;
            MiscOverheadCost = 0;
            MiscExtCost = 0;
            SalesTaxBase = 0;
            SalesTaxPercent = 0;
            MiscTaxBase = 0;
            MiscTaxPercent = 0;
            TaxStatus = TaxStatus.Tax;
            UseTaxGross = 0;
            UseTaxNet = 0;
            UseTaxPercent = 0;
            CurrentTaxMethod = TaxMethod.SalesTax;
            MatNetCost = 0;
            GPPercentMaterial = 0;
            GPPercentLabor = 0;
            // AllLinesDelivered is the only flag that starts true, so a new instance counts as
            // fully delivered until a caller sets it to false.
            AllLinesDelivered = true;
        }

        public double MatTotal { get; set; }
        public double LaborTotal { get; set; }
        public double MiscCharge { get; set; }
        public double SalesTax { get; set; }
        public double MiscTax { get; set; }
        public double UseTax { get; set; }
        public double InvTotal { get; set; }
        public double GrandInvTotal { get; set; }
        public double PaymentTotal { get; set; }
        public double DiscountTotal { get; set; }
        public double FinanceChargeTotal { get; set; }
        public double ARDeductionTotal { get; set; }
        public double Balance { get; set; }
        public double DispMat { get; set; }
        public double DispLabor { get; set; }
        public double DispMiscCharge { get; set; }
        public bool CAApplyRecycleFee { get; set; }
        public double CARecycleFee { get; set; }
        public double CASqYards { get; set; }
        public Date Date_Paid { get; set; }
        /// <summary>
        /// OrderTaxMethod and CurrentTaxMethod are read together by the two derived checks below,
        /// so setting only one of them changes what those checks return.
        /// </summary>
        public TaxMethod OrderTaxMethod { get; set; }
        public double MatGrsCost { get; set; }
        public double LaborGrsCost { get; set; }
        public double FreightCost { get; set; }
        public double Load { get; set; }
        public double MiscOverheadCost { get; set; }
        public double MiscExtCost { get; set; }
        public double SalesTaxBase { get; set; }
        public double SalesTaxPercent { get; set; }
        public double MiscTaxBase { get; set; }
        public double MiscTaxPercent { get; set; }
        public TaxStatus TaxStatus { get; set; }
        public double UseTaxGross { get; set; }
        public double UseTaxNet { get; set; }
        public double UseTaxPercent { get; set; }
        public TaxMethod CurrentTaxMethod { get; set; }
        public double MatNetCost { get; set; }
        /// <summary>
        /// True whenever the two methods differ, in either direction.
        /// </summary>
        public bool TaxMethodChanged { get { return OrderTaxMethod != CurrentTaxMethod; } }
        /// <summary>
        /// True only for a switch into UseTax. OrderTaxMethod SalesTax with CurrentTaxMethod UseTax
        /// gives true; the reverse gives false, and UseTax on both sides also gives false.
        /// </summary>
        public bool TaxMethodChangedSalesToUseTax { get { if (OrderTaxMethod != TaxMethod.UseTax && CurrentTaxMethod == TaxMethod.UseTax) { return true; } else { return false; } } }
        public double GPPercentMaterial { get; set; }
        public double GPPercentLabor { get; set; }
        /// <summary>
        /// The constructor does not set this one, so it starts at the double default of 0.
        /// </summary>
        public double GPPercent { get; set; }

        public bool AllLinesDelivered { get; set; }
    }
}
