/*
 * Carries the inventory search filter between JSON and the domain layer. Newtonsoft.Json fills an
 * instance through the parameterless constructor and the marked properties, and GetModel copies
 * every filter into a new InventoryFind, along with the inherited SmartSearchString and
 * RefreshList. Any property missing from the JSON keeps the constructor's value. So text, list and
 * range filters stay null, the three integer keys stay 0, and InventoryFindType stays Standard.
 * The JSON shape and the InventoryFind shape match member for member, so adding a filter means
 * changing the constructor, a property and GetModel together.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class InventoryFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// The deserializer uses this constructor. It resets every filter, including the inherited
        /// RefreshList and this class's RefreshListString, so a fresh instance carries no criteria
        /// except the Standard find type.
        /// </summary>
        [JsonConstructor]
        public InventoryFindJsonModel()
        {
            Stores = null;
            ProductCodes = null;
            RollItemNumber = null;
            // ItemSequenceNumber, PriceListSeqNum and ColorSeqNum are plain int, not int?, so
            // unlike the other filters they cannot be null and fall back to 0 instead.
            ItemSequenceNumber = 0;
            Supplier = null;
            PrivateSupplier = null;
            StyleItem = null;
            ColorDescription = null;
            Width = null;
            Length = null;
            BeginLength = null;
            QuantityReceived = null;
            QuantityAvailable = null;
            DateReceived = null;
            InvoiceNumber = null;
            InvoiceDate = null;
            GrossCost = null;
            NetCost = null;
            Freight = null;
            Load = null;
            Units = null;
            DyeLot = null;
            LadingNumber = null;
            SerialNumber = null;
            PONumber = null;
            Sidemark = null;
            StyleNumber = null;
            ColorNumber = null;
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
            InventoryFindType = InventoryFindType.Standard;
            Manufacturer = null;
            RefreshList = null;
            RefreshListString = null;
        }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

        [JsonProperty]
        public string RollItemNumber { get; set; }

        [JsonProperty]
        public int ItemSequenceNumber { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string PrivateSupplier { get; set; }

        [JsonProperty]
        public string StyleItem { get; set; }

        [JsonProperty]
        public string ColorDescription { get; set; }

        [JsonProperty]
        public string Width { get; set; }

        [JsonProperty]
        public string Length { get; set; }

        /// <summary>
        /// BeginLength, the quantity ranges and the cost ranges are ValueRange of double?, while
        /// Width and Length above are free strings, so numeric bounds apply only to these range
        /// filters.
        /// </summary>
        [JsonProperty]
        public ValueRange<double?> BeginLength { get; set; }

        [JsonProperty]
        public ValueRange<double?> QuantityReceived { get; set; }

        [JsonProperty]
        public ValueRange<double?> QuantityAvailable { get; set; }

        [JsonProperty]
        public ValueRange<Date> DateReceived { get; set; }

        [JsonProperty]
        public string InvoiceNumber { get; set; }

        [JsonProperty]
        public ValueRange<Date> InvoiceDate { get; set; }

        [JsonProperty]
        public ValueRange<double?> GrossCost { get; set; }

        [JsonProperty]
        public ValueRange<double?> NetCost { get; set; }

        [JsonProperty]
        public ValueRange<double?> Freight { get; set; }

        [JsonProperty]
        public ValueRange<double?> Load { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public string DyeLot { get; set; }

        [JsonProperty]
        public string LadingNumber { get; set; }

        [JsonProperty]
        public string SerialNumber { get; set; }

        [JsonProperty]
        public string PONumber { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        public string StyleNumber { get; set; }

        [JsonProperty]
        public string ColorNumber { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        /// <summary>
        /// The converter receives InventoryFindType.Standard as an extra argument, the same value
        /// the constructor sets as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InventoryFindType.Standard)]
        public InventoryFindType InventoryFindType { get; set; }

        [JsonProperty]
        public string Manufacturer { get; set; }

        /// <summary>
        /// RefreshListString is declared here, while RefreshList comes from the base class;
        /// GetModel forwards both.
        /// </summary>
        [JsonProperty]
        public List<string> RefreshListString { get; set; }

        /// <summary>
        /// Builds the domain filter in one object initializer and reads each property once. It does
        /// not check ranges or strings, so an inverted ValueRange or an empty list reaches
        /// InventoryFind unchanged.
        /// </summary>
        public InventoryFind GetModel()
        {
            return new InventoryFind()
            {
                SmartSearchString = SmartSearchString,
                Stores = Stores,
                ProductCodes = ProductCodes,
                RollItemNumber = RollItemNumber,
                ItemSequenceNumber = ItemSequenceNumber,
                Supplier = Supplier,
                PrivateSupplier = PrivateSupplier,
                StyleItem = StyleItem,
                ColorDescription = ColorDescription,
                Width = Width,
                Length = Length,
                BeginLength = BeginLength,
                QuantityReceived = QuantityReceived,
                QuantityAvailable = QuantityAvailable,
                DateReceived = DateReceived,
                InvoiceNumber = InvoiceNumber,
                InvoiceDate = InvoiceDate,
                GrossCost = GrossCost,
                NetCost = NetCost,
                Freight = Freight,
                Load = Load,
                Units = Units,
                DyeLot = DyeLot,
                LadingNumber = LadingNumber,
                SerialNumber = SerialNumber,
                PONumber = PONumber,
                Sidemark = Sidemark,
                StyleNumber = StyleNumber,
                ColorNumber = ColorNumber,
                PriceListSeqNum = PriceListSeqNum,
                ColorSeqNum = ColorSeqNum,
                InventoryFindType = InventoryFindType,
                Manufacturer = Manufacturer,
                RefreshList = this.RefreshList,
                RefreshListString = this.RefreshListString
            };
        }
    }
}
