/*
 * Copies the totals of a BillingGroupTotalInfo into a flat set of doubles for JSON output. The
 * public constructor takes each figure as is, with no calculation, and a null source leaves every
 * total at zero. PaymentsLessFC is the one figure renamed, to
 * PaymentsLessFinancePaymentsLessFinanceCharge. The serializer can rebuild an instance from JSON,
 * but the class offers no conversion back to BillingGroupTotalInfo.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.OrderEntry;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject(MemberSerialization.OptIn)]
    public class BillingGroupTotalInfoJsonModel
    {
        #region Constructors

        /// <summary>
        /// Private and marked JsonConstructor, so outside code cannot create an instance without a
        /// source object. It zeroes all eighteen totals.
        /// </summary>
        [JsonConstructor]
        private BillingGroupTotalInfoJsonModel()
        {
            this.OriginalOrders = 0;
            this.ChangeOrders = 0;
            this.GrandTotal = 0;
            this.OverageAmount = 0;
            this.PaymentsLessFinanceCharge = 0;
            this.Balance = 0;
            this.DeliveredTotal = 0;
            this.UndeliveredTotal = 0;
            this.MaterialCost = 0;
            this.ServiceCost = 0;
            this.OverheadMargin = 0;
            this.FreightCost = 0;
            this.Load = 0;
            this.TaxCost = 0;
            this.GrossProfit = 0;
            this.NetSale = 0;
            this.GrossProfitPercent = 0;
            this.Discrepancy = 0;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null argument still yields a valid
        /// all-zero object instead of throwing.
        /// </summary>
        public BillingGroupTotalInfoJsonModel(BillingGroupTotalInfo bgti)
            : this()
        {
            if (bgti != null)
            {
                this.OriginalOrders = bgti.OriginalOrders;
                this.ChangeOrders = bgti.ChangeOrders;
                this.GrandTotal = bgti.GrandTotal;
                this.OverageAmount = bgti.OverageAmount;
                this.PaymentsLessFinanceCharge = bgti.PaymentsLessFC;
                this.Balance = bgti.Balance;
                this.DeliveredTotal = bgti.DeliveredTotal;
                this.UndeliveredTotal = bgti.UndeliveredTotal;
                this.MaterialCost = bgti.MaterialCost;
                this.ServiceCost = bgti.ServiceCost;
                this.OverheadMargin = bgti.OverheadMargin;
                this.FreightCost = bgti.FreightCost;
                this.Load = bgti.Load;
                this.TaxCost = bgti.TaxCost;
                this.GrossProfit = bgti.GrossProfit;
                this.NetSale = bgti.NetSale;
                this.GrossProfitPercent = bgti.GrossProfitPercent;
                this.Discrepancy = bgti.Discrepancy;
            }
        }

        #endregion

        #region Properties\Attributes

        /// <summary>
        /// Every total is a double, so money values carry binary floating-point rounding exactly as
        /// they come from the source.
        /// </summary>
        [JsonProperty]
        public double OriginalOrders { get; set; }
        [JsonProperty]
        public double ChangeOrders { get; set; }
        [JsonProperty]
        public double GrandTotal { get; set; }
        [JsonProperty]
        public double OverageAmount { get; set; }
        [JsonProperty]
        public double PaymentsLessFinanceCharge { get; set; }
        [JsonProperty]
        public double Balance { get; set; }
        [JsonProperty]
        public double DeliveredTotal { get; set; }
        [JsonProperty]
        public double UndeliveredTotal { get; set; }
        [JsonProperty]
        public double MaterialCost { get; set; }
        [JsonProperty]
        public double ServiceCost { get; set; }
        [JsonProperty]
        public double OverheadMargin { get; set; }
        [JsonProperty]
        public double FreightCost { get; set; }
        [JsonProperty]
        public double Load { get; set; }
        [JsonProperty]
        public double TaxCost { get; set; }
        [JsonProperty]
        public double GrossProfit { get; set; }
        [JsonProperty]
        public double NetSale { get; set; }
        /// <summary>
        /// GrossProfitPercent is copied, not derived here from GrossProfit and NetSale, so it can
        /// disagree with them if the source does.
        /// </summary>
        [JsonProperty]
        public double GrossProfitPercent { get; set; }
        [JsonProperty]
        public double Discrepancy { get; set; }

        #endregion
    }
}
