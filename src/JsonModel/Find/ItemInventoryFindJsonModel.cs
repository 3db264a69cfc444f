/*
 * Converts item inventory search filters between the JSON shape handled by Newtonsoft.Json and the
 * ItemInventoryFind domain model. The serializer builds an instance through the private
 * parameterless constructor and fills the properties marked with JsonProperty from the payload.
 * GetModel then copies each value, together with the inherited SmartSearchString, into a new
 * ItemInventoryFind. The other constructor runs the same copy in the opposite direction, starting
 * from the parameterless defaults. Neither path converts or validates any value, so lists and
 * range objects end up shared by reference between the JSON model and the domain model.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class ItemInventoryFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Marked as the JSON constructor so Newtonsoft.Json can use it even though it is private.
        /// Every filter is set to null here, so a property absent from the payload reaches GetModel
        /// as null.
        /// </summary>
        [JsonConstructor]
        private ItemInventoryFindJsonModel()
        {
            Stores = null;
            ProductCodes = null;
            Manufacturer = null;
            Supplier = null;
            Style = null;
            Color = null;
            ItemNumber = null;
            RunLot = null;
            Width = null;
            Length = null;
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
            CountryOfOrigin = null;
            PriceCode = null;
            Construction = null;
            SystemRefNumber = null;
            ShowZeroAvailableInventory = null;
}

        /// <summary>
        /// Chains to the parameterless constructor first, so a null itemInventory yields an object
        /// with every filter null instead of throwing. Otherwise each property, including the
        /// inherited SmartSearchString, is copied one to one with no renaming.
        /// </summary>
        private ItemInventoryFindJsonModel(ItemInventoryFind itemInventory)
            : this()
        {
            if (itemInventory != null)
            {
                SmartSearchString = itemInventory.SmartSearchString;
                Stores = itemInventory.Stores;
                ProductCodes = itemInventory.ProductCodes;
                Manufacturer = itemInventory.Manufacturer;
                Supplier = itemInventory.Supplier;
                Style = itemInventory.Style;
                Color = itemInventory.Color;
                ItemNumber = itemInventory.ItemNumber;
                RunLot = itemInventory.RunLot;
                Width = itemInventory.Width;
                Length = itemInventory.Length;
                PurchaseOrderNumber = itemInventory.PurchaseOrderNumber;
                Sidemark = itemInventory.Sidemark;
                Location = itemInventory.Location;
                DateReceived = itemInventory.DateReceived;
                QuantityAvailable = itemInventory.QuantityAvailable;
                GrossCost = itemInventory.GrossCost;
                Collection = itemInventory.Collection;
                PrivateCollection = itemInventory.PrivateCollection;
                ColorNumber = itemInventory.ColorNumber;
                InvoiceNumber = itemInventory.InvoiceNumber;
                SerialNumber = itemInventory.SerialNumber;
                Fiber = itemInventory.Fiber;
                CountryOfOrigin = itemInventory.CountryOfOrigin;
                PriceCode = itemInventory.PriceCode;
                Construction = itemInventory.Construction;
                SystemRefNumber = itemInventory.SystemRefNumber;
                ShowZeroAvailableInventory = itemInventory.ShowZeroAvailableInventory;
            }
        }

        /// <summary>
        /// Assigned by reference in both directions, so the JSON model and the domain model hold
        /// the same list instance and a change made through one is visible through the other.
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
        public string ItemNumber { get; set; }

        [JsonProperty]
        public string RunLot { get; set; }

        /// <summary>
        /// Width and Length are nullable, so a payload without them carries null through to
        /// ItemInventoryFind rather than zero.
        /// </summary>
        [JsonProperty]
        public double? Width { get; set; }

        [JsonProperty]
        public double? Length { get; set; }

        [JsonProperty]
        public string PurchaseOrderNumber { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// The three range filters are handed over as the same ValueRange instances with no unit or
        /// cost adjustment, unlike the roll inventory model, which converts its quantity and cost
        /// bounds.
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> DateReceived { get; set; }

        [JsonProperty]
        public ValueRange<double?> QuantityAvailable { get; set; }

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

        /// <summary>
        /// Fiber, CountryOfOrigin, PriceCode and SystemRefNumber are nullable ints passed through
        /// unchanged, so null survives the round trip.
        /// </summary>
        [JsonProperty]
        public int? Fiber { get; set; }

        [JsonProperty]
        public int? CountryOfOrigin { get; set; }

        [JsonProperty]
        public int? PriceCode { get; set; }

        [JsonProperty]
        public string Construction { get; set; }

        [JsonProperty]
        public int? SystemRefNumber { get; set; }

        /// <summary>
        /// Nullable, so an absent flag stays null in the domain model instead of becoming false.
        /// </summary>
        [JsonProperty]
        public bool? ShowZeroAvailableInventory { get; set; }

        /// <summary>
        /// Builds a fresh ItemInventoryFind on every call from the current property values. Calling
        /// it twice gives two domain objects that still share the same lists and ranges.
        /// </summary>
        public ItemInventoryFind GetModel()
        {
            return new ItemInventoryFind()
            {
                SmartSearchString = this.SmartSearchString,
                Stores = this.Stores,
                ProductCodes = this.ProductCodes,
                Manufacturer = this.Manufacturer,
                Supplier = this.Supplier,
                Style = this.Style,
                Color = this.Color,
                ItemNumber = this.ItemNumber,
                RunLot = this.RunLot,
                Width = this.Width,
                Length = this.Length,
                PurchaseOrderNumber = this.PurchaseOrderNumber,
                Sidemark = this.Sidemark,
                Location = this.Location,
                DateReceived = this.DateReceived,
                QuantityAvailable = this.QuantityAvailable,
                GrossCost = this.GrossCost,
                Collection = this.Collection,
                PrivateCollection = this.PrivateCollection,
                ColorNumber = this.ColorNumber,
                InvoiceNumber = this.InvoiceNumber,
                SerialNumber = this.SerialNumber,
                Fiber = this.Fiber,
                CountryOfOrigin = this.CountryOfOrigin,
                PriceCode = this.PriceCode,
                Construction = this.Construction,
                SystemRefNumber = this.SystemRefNumber,
                ShowZeroAvailableInventory = this.ShowZeroAvailableInventory
            };
        }
    }
}
