/*
 * Carries the full set of costing inputs between JSON and InventoryCostingParameters. These are
 * the supplier invoice header, a discount rate, freight and two extra costs each with a
 * discountable flag, inventory rows, an optional payable, an optional ecommerce invoice and
 * consolidation entries. The converting constructor maps the business object out, and
 * GenerateModel maps it back, wrapping or unwrapping each nested row, payable, invoice and
 * consolidation entry through its own JSON model. The discount rate is the one value rescaled:
 * JSON holds a percentage, so it is multiplied by 100 going out and divided by 100 coming back.
 * DirectPostStore is copied by neither conversion.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.BusinessLogic.Inventory;
using Zenlavo.BusinessLogic.Inventory.Consolidate;
using Zenlavo.JsonModel.BusinessLogic.Inventory.Consolidate;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Converters;
using Zenlavo.JsonModel.GridDataSources;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.BusinessLogic.Inventory
{
    /// <summary>
    /// Consists of all costing data, including an inventory, payable, and direct post data.
    /// </summary>
    [JsonObject]
    public class InventoryCostingParametersJsonModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(InventoryCostingParametersJsonModel).FullName);

        #region Properties

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Both dates are read and written through ZenlavoDateConverter rather than Json.NET's
        /// default date handling.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate { get; set; }

        /// <summary>
        /// Expressed as a percentage on the JSON side, for example 2.5 here stands for 0.025 in
        /// InventoryCostingParameters.
        /// </summary>
        [JsonProperty]
        public double DiscountRate { get; set; }

        [JsonProperty]
        public double Freight { get; set; }

        [JsonProperty]
        public bool FreightIsDiscountable { get; set; }

        [JsonProperty]
        public double ExtraCost1 { get; set; }

        [JsonProperty]
        public bool ExtraCost1IsDiscountable { get; set; }

        [JsonProperty]
        public double ExtraCost2 { get; set; }

        [JsonProperty]
        public bool ExtraCost2IsDiscountable { get; set; }

        [JsonProperty]
        public List<InventoryDataRowJsonModel> InventoryDataRows { get; set; }

        /// <summary>
        /// Cost of compelte work order.
        /// </summary>
        [JsonProperty]
        public PayableJsonModel Payable { get; set; }

        /// <summary>
        /// Cost of completed retail (ecommerce) order.
        /// </summary>
        [JsonProperty]
        public ECInvoiceJsonModel EcommerceInvoice { get; set; }

        [JsonProperty]
        public bool ApplyProductFreightFactor { get; set; }

        /// <summary>
        /// Neither conversion copies this value, so it is 0 after the converting constructor and is
        /// not passed on by GenerateModel.
        /// </summary>
        [JsonProperty]
        public int DirectPostStore { get; set; }

        [JsonProperty]
        public List<ConsolidateInventoryJsonModel> Consolidate { get; set; }

        #endregion

        #region Constructors & C# Event Handlers

        /// <summary>
        /// The minimal initialization to ensure serialize/deserialize JSON has required properties.
        /// </summary>
        [JsonConstructor]
        public InventoryCostingParametersJsonModel()
        {
            Supplier = "";
            InvoiceNumber = "";
            InvoiceDate = null;
            DueDate = null;
            DiscountRate = 0.0;
            Freight = 0.0;
            FreightIsDiscountable = false;
            ExtraCost1 = 0.0;
            ExtraCost1IsDiscountable = false;
            ExtraCost2 = 0.0;
            ExtraCost2IsDiscountable = false;
            // Collections start empty so serialization emits arrays instead of null.
            InventoryDataRows = new List<InventoryDataRowJsonModel>();
            Payable = null;
            EcommerceInvoice = null;
            ApplyProductFreightFactor = false;
            DirectPostStore = 0;
            Consolidate = new List<ConsolidateInventoryJsonModel>();
        }

        public InventoryCostingParametersJsonModel(InventoryCostingParameters icp) : this()
        {
            // A null source leaves all constructor defaults in place.
            if (icp != null)
            {
                Supplier = icp.Supplier;
                InvoiceNumber = icp.InvoiceNumber;
                InvoiceDate = icp.InvoiceDate;
                DueDate = icp.DueDate;
                // For example, a model rate of 0.02 becomes 2 here.
                DiscountRate = icp.DiscountRate * 100; // Convert to percentage
                Freight = icp.Freight;
                FreightIsDiscountable = icp.FreightIsDiscountable;
                ExtraCost1 = icp.ExtraCost1;
                ExtraCost1IsDiscountable = icp.ExtraCost1IsDiscountable;
                ExtraCost2 = icp.ExtraCost2;
                ExtraCost2IsDiscountable = icp.ExtraCost2IsDiscountable;
                // Unlike ConsolidateInventory below, this collection is enumerated without a null
                // check, so icp.InventoryDataRows must be non-null.
                foreach (InventoryDataRow idr in icp.InventoryDataRows)
                {
                    InventoryDataRows.Add(new InventoryDataRowJsonModel(idr));
                }

                if (icp.Payable != null)
                {
                    Payable = new PayableJsonModel(icp.Payable);
                }

                if (icp.EcommerceInvoice != null)
                {
                    EcommerceInvoice = new ECInvoiceJsonModel(icp.EcommerceInvoice);
                }

                ApplyProductFreightFactor = icp.ApplyProductFreightFactor;

                if (icp.ConsolidateInventory != null)
                {
                    foreach (ConsolidateInventory cv in icp.ConsolidateInventory)
                    {
                        Consolidate.Add(new ConsolidateInventoryJsonModel(cv));
                    }
                }
            }
        }

        /// <summary>
        /// Generates a InventoryCostingParameters Model instance using InventoryCostingParametersJsonModel data.
        /// </summary>
        /// <returns></returns>
        public InventoryCostingParameters GenerateModel()
        {
            InventoryCostingParameters icp = new InventoryCostingParameters();
            icp.Supplier = Supplier;
            icp.InvoiceNumber = InvoiceNumber;
            icp.InvoiceDate = InvoiceDate;
            icp.DueDate = DueDate;
            // Reverses the constructor's scaling, for example 2 becomes 0.02, so a round trip
            // returns the original rate up to floating-point rounding.
            icp.DiscountRate = DiscountRate / 100; //converting back into an ordinal value.
            icp.Freight = Freight;
            icp.FreightIsDiscountable = FreightIsDiscountable;
            icp.ExtraCost1 = ExtraCost1;
            icp.ExtraCost1IsDiscountable = ExtraCost1IsDiscountable;
            icp.ExtraCost2 = ExtraCost2;
            icp.ExtraCost2IsDiscountable = ExtraCost2IsDiscountable;

            // Deserialized JSON can set this list to null explicitly, overriding the constructor
            // default, so it is checked before use.
            if (InventoryDataRows != null)
            {
                foreach (InventoryDataRowJsonModel idrJM in InventoryDataRows)
                {
                    // Appends to the list already held by the new InventoryCostingParameters,
                    // which must be non-null after its construction.
                    icp.InventoryDataRows.Add(idrJM.GetModel());
                }
            }

            if (Payable != null)
            {
                icp.Payable = Payable.GenerateModel();
            }

            if (EcommerceInvoice != null)
            {
                icp.EcommerceInvoice = EcommerceInvoice.GenerateModel();
            }

            icp.ApplyProductFreightFactor = ApplyProductFreightFactor;

            // The same explicit-null case as InventoryDataRows applies; a null list leaves
            // icp.ConsolidateInventory as constructed.
            if (Consolidate != null)
            {
                foreach (ConsolidateInventoryJsonModel civ in Consolidate)
                {
                    icp.ConsolidateInventory.Add(civ.GenerateModel());
                }
            }

            return icp;
        }

        #endregion
    }
}
