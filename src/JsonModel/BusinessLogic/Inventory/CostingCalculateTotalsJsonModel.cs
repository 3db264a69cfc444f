/*
 * Carries calculated costing totals, that is invoice value, freight value and ecommerce
 * difference, to JSON together with the inventory rows and an optional ecommerce invoice. The
 * converting constructor copies the totals and wraps each row and the invoice in their own JSON
 * models.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.BusinessLogic.Inventory;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model.GridDataSources;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory
{
    /// <summary>
    /// Costing Calculate Totals -JsonModel
    /// </summary>
    [JsonObject]
    public class CostingCalculateTotalsJsonModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CostingCalculateTotalsJsonModel).FullName);

        #region Properties 

        [JsonProperty]
        public double TotalInvoiceValue { get; set; }

        [JsonProperty]
        public double TotalFreightValue { get; set; }

        [JsonProperty]
        public double EcommerceTotalDifference { get; set; }

        [JsonProperty]
        public List<InventoryDataRowJsonModel> InventoryDataRows { get; set; }

        [JsonProperty]
        public ECInvoiceJsonModel ECommerceInvoice { get; set; }

        #endregion

        #region Constructors & C# Event Handlers

        [JsonConstructor]
        public CostingCalculateTotalsJsonModel()
        {
            TotalInvoiceValue = 0.0;
            TotalFreightValue = 0.0;
            EcommerceTotalDifference = 0.0;
            // Starts empty so a null source, or one with no rows, still serializes an empty array
            // rather than null.
            InventoryDataRows = new List<InventoryDataRowJsonModel>();
            // Stays null when the source has no ecommerce invoice.
            ECommerceInvoice = null;
        }

        public CostingCalculateTotalsJsonModel(CostingCalculateTotals cct) : this()
        {
            // A null source leaves every default in place: zero totals, an empty row list and no
            // invoice.
            if (cct != null)
            {
                TotalInvoiceValue = cct.TotalInvoiceValue;
                TotalFreightValue = cct.TotalFreightValue;
                EcommerceTotalDifference = cct.EcommerceTotalDifference;
                // A null row collection is skipped, leaving InventoryDataRows empty.
                if (cct.InventoryDatas != null)
                {
                    foreach (InventoryDataRow idr in cct.InventoryDatas)
                    {
                        InventoryDataRows.Add(new InventoryDataRowJsonModel(idr));
                    }
                }

                if (cct.EcommerceInvoice != null)
                {
                    ECommerceInvoice = new ECInvoiceJsonModel(cct.EcommerceInvoice);
                }
            }
        }

        #endregion
    }
}
