/*
 * Converts roll inventory search filters between JSON and the RollInventoryFind domain model,
 * adjusting the quantity and cost ranges as they cross. Newtonsoft.Json builds the object through
 * the private parameterless constructor, which nulls every filter, and fills it from the payload.
 * GetModel copies most values straight across but runs each present quantity and cost bound
 * through the UnitQuantityConversionHelper FromDisplay methods. The constructor taking a
 * RollInventoryFind applies the matching ToDisplay methods, so the JSON side holds display values.
 * Every conversion call passes the same fixed code "01".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class RollInventoryFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// The JsonConstructor attribute lets the serializer use this private constructor. Leaving
        /// QuantityAvailable and GrossCost null here matters because the conversion steps run only
        /// for non-null ranges.
        /// </summary>
        [JsonConstructor]
        private RollInventoryFindJsonModel()
        {
            Stores = null;
            ProductCodes = null;
            Manufacturer = null;
            Supplier = null;
            Style = null;
            Color = null;
            RollNumber = null;
            DyeLot = null;
            Width = null;
            PurchaseOrderNumber = null;
            Sidemark = null;
            Location = null;
            DateReceived = null;
            QuantityAvailable = null;
            GrossCost = null;
            Collection = null;
            PrivateCollection = null;
            ColorNumber = null;
            InvoiceNumber = null;
            SerialNumber = null;
            Fiber = null;
            ShowZeroAvailableInventory = null;
}

        /// <summary>
        /// Chains to the defaults first, so a null rollInventoryFind leaves every filter null.
        /// Otherwise most fields are copied unchanged, and only the two numeric ranges below are
        /// rebuilt.
        /// </summary>
        private RollInventoryFindJsonModel(RollInventoryFind rollInventoryFind)
            : this()
        {
            if (rollInventoryFind != null)
            {
                SmartSearchString = rollInventoryFind.SmartSearchString;
                Stores = rollInventoryFind.Stores;
                ProductCodes = rollInventoryFind.ProductCodes;
                Manufacturer = rollInventoryFind.Manufacturer;
                Supplier = rollInventoryFind.Supplier;
                Style = rollInventoryFind.Style;
                Color = rollInventoryFind.Color;
                RollNumber = rollInventoryFind.RollNumber;
                DyeLot = rollInventoryFind.DyeLot;
                Width = rollInventoryFind.Width;
                PurchaseOrderNumber = rollInventoryFind.PurchaseOrderNumber;
                Sidemark = rollInventoryFind.Sidemark;
                Location = rollInventoryFind.Location;
                // DateReceived is shared by reference with no adjustment, unlike the quantity and
                // cost ranges that follow.
                DateReceived = rollInventoryFind.DateReceived;
                // A fresh range is created instead of reusing the domain object's, so display
                // values never overwrite the stored ones. A null source range leaves
                // QuantityAvailable null. For a source range with From set and To null, only From
                // is converted and To is never assigned.
                if (rollInventoryFind.QuantityAvailable != null)
                {
                    QuantityAvailable = new ValueRange<double?>();
                    if (rollInventoryFind.QuantityAvailable.From.HasValue)
                    {
                        QuantityAvailable.From = UnitQuantityConversionHelper.AdjustQuantityToDisplay("01", rollInventoryFind.QuantityAvailable.From.Value);
                    }
                    if (rollInventoryFind.QuantityAvailable.To.HasValue)
                    {
                        QuantityAvailable.To = UnitQuantityConversionHelper.AdjustQuantityToDisplay("01", rollInventoryFind.QuantityAvailable.To.Value);
                    }
                }
                // GrossCost follows the same pattern through the cost conversion. A source range
                // whose bounds are both null still produces a new, non-null range with neither
                // bound assigned.
                if (rollInventoryFind.GrossCost != null)
                {
                    GrossCost = new ValueRange<double?>();
                    if (rollInventoryFind.GrossCost.From.HasValue)
                    {
                        GrossCost.From = UnitQuantityConversionHelper.AdjustCostToDisplay("01", rollInventoryFind.GrossCost.From.Value);
                    }
                    if (rollInventoryFind.GrossCost.To.HasValue)
                    {
                        GrossCost.To = UnitQuantityConversionHelper.AdjustCostToDisplay("01", rollInventoryFind.GrossCost.To.Value);
                    }
                }
                Collection = rollInventoryFind.Collection;
                PrivateCollection = rollInventoryFind.PrivateCollection;
                ColorNumber = rollInventoryFind.ColorNumber;
                InvoiceNumber = rollInventoryFind.InvoiceNumber;
                SerialNumber = rollInventoryFind.SerialNumber;
                Fiber = rollInventoryFind.Fiber;
                ShowZeroAvailableInventory = rollInventoryFind.ShowZeroAvailableInventory;
            }
        }

        /// <summary>
        /// Stores and ProductCodes are shared by reference, not copied, in both directions.
        /// </summary>
        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string RollNumber { get; set; }

        [JsonProperty]
        public string DyeLot { get; set; }

        [JsonProperty]
        public double? Width { get; set; }

        [JsonProperty]
        public string PurchaseOrderNumber { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        [JsonProperty]
        public ValueRange<Date> DateReceived { get; set; }

        /// <summary>
        /// Holds display values: the constructor fills it through AdjustQuantityToDisplay, and
        /// GetModel reverses that with AdjustQuantityFromDisplay. Code that sets it directly must
        /// therefore supply display values too.
        /// </summary>
        [JsonProperty]
        public ValueRange<double?> QuantityAvailable { get; set; }

        /// <summary>
        /// Holds display costs, filled by AdjustCostToDisplay in the constructor and converted back
        /// by AdjustCostFromDisplay in GetModel.
        /// </summary>
        [JsonProperty]
        public ValueRange<double?> GrossCost { get; set; }

        [JsonProperty]
        public string Collection { get; set; }

        [JsonProperty]
        public string PrivateCollection { get; set; }

        [JsonProperty]
        public string ColorNumber { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public string SerialNumber { get; set; }

        [JsonProperty]
        public int? Fiber { get; set; }

        [JsonProperty]
        public bool? ShowZeroAvailableInventory { get; set; }

        /// <summary>
        /// Builds a new RollInventoryFind on each call, copying fields in order and converting only
        /// the ranges. Because it creates new range objects, repeated calls never alter this
        /// model's own QuantityAvailable or GrossCost.
        /// </summary>
        public RollInventoryFind GetModel()
        {
            var rollInventoryFind = new RollInventoryFind();
            rollInventoryFind.SmartSearchString = this.SmartSearchString;
            rollInventoryFind.Stores = this.Stores;
            rollInventoryFind.ProductCodes = this.ProductCodes;
            rollInventoryFind.Manufacturer = this.Manufacturer;
            rollInventoryFind.Supplier = this.Supplier;
            rollInventoryFind.Style = this.Style;
            rollInventoryFind.Color = this.Color;
            rollInventoryFind.RollNumber = this.RollNumber;
            rollInventoryFind.DyeLot = this.DyeLot;
            rollInventoryFind.Width = this.Width;
            rollInventoryFind.PurchaseOrderNumber = this.PurchaseOrderNumber;
            rollInventoryFind.Sidemark = this.Sidemark;
            rollInventoryFind.Location = this.Location;
            rollInventoryFind.DateReceived = this.DateReceived;
            // Skipped when the JSON range is null, which leaves the domain range at whatever
            // RollInventoryFind starts with. A bound that is null in JSON is neither converted nor
            // assigned.
            if (QuantityAvailable != null)
            {
                rollInventoryFind.QuantityAvailable = new ValueRange<double?>();
                if (QuantityAvailable.From.HasValue)
                {
                    rollInventoryFind.QuantityAvailable.From = UnitQuantityConversionHelper.AdjustQuantityFromDisplay("01", QuantityAvailable.From.Value);
                }
                if (QuantityAvailable.To.HasValue)
                {
                    rollInventoryFind.QuantityAvailable.To = UnitQuantityConversionHelper.AdjustQuantityFromDisplay("01", QuantityAvailable.To.Value);
                }
            }
            // Mirrors the quantity range above, using AdjustCostFromDisplay for each present
            // bound.
            if (GrossCost != null)
            {
                rollInventoryFind.GrossCost = new ValueRange<double?>();
                if (GrossCost.From.HasValue)
                {
                    rollInventoryFind.GrossCost.From = UnitQuantityConversionHelper.AdjustCostFromDisplay("01", GrossCost.From.Value);
                }
                if (GrossCost.To.HasValue)
                {
                    rollInventoryFind.GrossCost.To = UnitQuantityConversionHelper.AdjustCostFromDisplay("01", GrossCost.To.Value);
                }
            }
            rollInventoryFind.Collection = this.Collection;
            rollInventoryFind.PrivateCollection = this.PrivateCollection;
            rollInventoryFind.ColorNumber = this.ColorNumber;
            rollInventoryFind.InvoiceNumber = this.InvoiceNumber;
            rollInventoryFind.SerialNumber = this.SerialNumber;
            rollInventoryFind.Fiber = this.Fiber;
            rollInventoryFind.ShowZeroAvailableInventory = this.ShowZeroAvailableInventory;
            return rollInventoryFind;
        }
    }
}
