/*
 * Turns an order's job-cost figures into a flat JSON object of money totals. Get loads a quote or
 * an invoice by number, runs a pre-job cost through JobCoster and maps the resulting JobCost
 * through the public constructor. Any other order type, an order not in the database, or an
 * exception yields an all-zero object with an empty invoice number.
 */
using System;

using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy
{
    /// <summary>
    /// LegacyJobCostValues
    /// </summary>
    [JsonObject]
    public class LegacyJobCostValues
    {
        #region constructor

        /// <summary>
        /// Gives the all-zero result that Get returns when no cost can be computed.
        /// </summary>
        [JsonConstructor]
        private LegacyJobCostValues()
        {
            InvoiceNumber = "";
            GrossProfitPercent = 0.0;
            GrossProfit = 0.0;
            TotalTransaction = 0.0;
            NetSales = 0.0;
            MaterialGrossCost = 0.0;
            LaborCost = 0.0;
            FreightCost = 0.0;
            Load = 0.0;
            MiscOverheadCost = 0.0;
            MiscTax = 0.0;
            MiscExtraCost = 0.0;
            TaxCost = 0.0;
            ReferralTotal = 0.0;
        }

        public LegacyJobCostValues(JobCost jobCost)
        {
            InvoiceNumber = jobCost.Inv_Num;
            // ProfitPercent is a fraction scaled to a percent and rounded to two places: 0.25678
            // becomes 25.68.
            GrossProfitPercent = Math.Round((jobCost.ProfitPercent * 100), 2);
            GrossProfit = jobCost.Profit;
            TotalTransaction = jobCost.GrandInvoiceTotal;
            // Net sales remove both taxes from total sales: 1100 total with 80 sales tax and 20
            // misc tax gives 1000.
            NetSales = (jobCost.Tot_Sales - jobCost.SalesTax - jobCost.MiscTax);
            MaterialGrossCost = jobCost.MatGrsCost;
            LaborCost = jobCost.RegLaborCost;
            FreightCost = jobCost.FreightCost;
            Load = jobCost.Load;
            MiscOverheadCost = jobCost.MiscOverHeadCost;
            MiscTax = jobCost.MiscTax;
            MiscExtraCost = jobCost.MiscExtraCost;
            // Tax cost sums sales, misc and use tax, so MiscTax is counted both here and in its
            // own field.
            TaxCost = (jobCost.SalesTax + jobCost.MiscTax + jobCost.UseTax);
            ReferralTotal = jobCost.ReferralTotal;
        }

        #endregion

        #region model

        [JsonProperty]
        public string InvoiceNumber { get; private set; }
        [JsonProperty]
        public double GrossProfitPercent { get; private set; }
        [JsonProperty]
        public double GrossProfit { get; private set; }
        [JsonProperty]
        public double TotalTransaction { get; private set; }
        [JsonProperty]
        public double NetSales { get; private set; }
        [JsonProperty]
        public double MaterialGrossCost { get; private set; }
        [JsonProperty]
        public double LaborCost { get; private set; }
        [JsonProperty]
        public double FreightCost { get; private set; }
        [JsonProperty]
        public double Load { get; private set; }
        [JsonProperty]
        public double MiscOverheadCost { get; private set; }
        [JsonProperty]
        public double MiscTax { get; private set; }
        [JsonProperty]
        public double MiscExtraCost { get; private set; }
        [JsonProperty]
        public double TaxCost { get; private set; }
        [JsonProperty]
        public double ReferralTotal { get; private set; }

        #endregion

        #region public methods

        public override string ToString()
        {
            return InvoiceNumber;
        }

        /// <summary>
        /// Only web-order claims and quotes are costed; other order types return the zero default.
        /// invoiceNumber is looked up as an estimate for a quote and as an original invoice
        /// otherwise.
        /// </summary>
        public static LegacyJobCostValues Get(string username, string invoiceNumber, OrderTypeFlag orderType)
        {
            LegacyJobCostValues result = new LegacyJobCostValues();

            try
            {
                if (OrderTypeFlagHelper.IsOrderWebOrderClaim(orderType) || OrderTypeFlagHelper.IsQuote(orderType))
                {
                    Order order;
                    if (OrderTypeFlagHelper.IsQuote(orderType))
                    {
                        order = new Order(Estimate.Get(invoiceNumber), false, false);
                    }
                    else
                    {
                        order = new Order(Header.Get(invoiceNumber, InvoiceType.OriginalInvoice), false, false);
                    }
                    // An order not found in the database keeps the zero default instead of being
                    // costed.
                    if (order.ExistsInDatabase)
                    {
                        JobCoster jc = new JobCoster(order, JobCostAction.PreJobCost, null, 0, 0);
                        result = new LegacyJobCostValues(jc.Cost());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while loading or costing discards a partial result in favour of the
                // zero default.
                result = new LegacyJobCostValues();
            }

            return result;
        }

        #endregion

    }
}
