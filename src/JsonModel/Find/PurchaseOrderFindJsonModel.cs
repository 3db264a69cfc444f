/*
 * Maps purchase order search filters between JSON and the PurchaseOrderFind domain model.
 * Deserialization goes through the private parameterless constructor, which nulls every filter and
 * sets WillAdvise to Unknown; Newtonsoft.Json then applies the payload's values. GetModel copies
 * all filters into a new PurchaseOrderFind, including the inherited SmartSearchString and
 * RefreshList. The constructor taking a PurchaseOrderFind copies the other way, so RefreshList
 * flows only from JSON to the domain model.
 */
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class PurchaseOrderFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Marked JsonConstructor so the serializer can use this private constructor. The defaults
        /// set here are what any property absent from the payload keeps.
        /// </summary>
        [JsonConstructor]
        private PurchaseOrderFindJsonModel()
        {
            Stores = null;
            ProductCodes = null;
            ToBeOrdered = null;
            Open = null;
            BackOrdered = null;
            Satisfied = null;
            Canceled = null;
            SentEC = null;
            RejectedEC = null;
            SatisfiedEC = null;
            Supplier = null;
            Sidemark = null;
            Collection = null;
            PrivateCollection = null;
            ReferenceNumber = null;
            PurchaseOrderNumber = null;
            OrderDate = null;
            RequestedShipDate = null;
            PromiseDate = null;
            RequestedDeliveryDate = null;
            MeasureDate = null;
            WillAdvise = WillAdviseType.Unknown;
}

        /// <summary>
        /// Chains to the defaults first, so a null poFind leaves every filter null and WillAdvise
        /// at Unknown. Otherwise fields are copied one to one with no renaming.
        /// </summary>
        private PurchaseOrderFindJsonModel(PurchaseOrderFind poFind) : this()
        {
            if (poFind != null)
            {
                SmartSearchString = poFind.SmartSearchString;
                Stores = poFind.Stores;
                ProductCodes = poFind.ProductCodes;
                ToBeOrdered = poFind.ToBeOrdered;
                Open = poFind.Open;
                BackOrdered = poFind.BackOrdered;
                Satisfied = poFind.Satisfied;
                Canceled = poFind.Canceled;
                SentEC = poFind.SentEC;
                RejectedEC = poFind.RejectedEC;
                SatisfiedEC = poFind.SatisfiedEC;
                Supplier = poFind.Supplier;
                Sidemark = poFind.Sidemark;
                Collection = poFind.Collection;
                PrivateCollection = poFind.PrivateCollection;
                ReferenceNumber = poFind.ReferenceNumber;
                PurchaseOrderNumber = poFind.PurchaseOrderNumber;
                OrderDate = poFind.OrderDate;
                RequestedShipDate = poFind.RequestedShipDate;
                PromiseDate = poFind.PromiseDate;
                RequestedDeliveryDate = poFind.RequestedDeliveryDate;
                MeasureDate = poFind.MeasureDate;
                WillAdvise = poFind.WillAdvise;
            }
        }

        /// <summary>
        /// Stores and ProductCodes are assigned by reference in both directions, so the same list
        /// instances end up in both objects.
        /// </summary>
        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

        /// <summary>
        /// The status flags are nullable booleans, so null, true and false pass through both
        /// conversions unchanged as three distinct values.
        /// </summary>
        [JsonProperty]
        public bool? ToBeOrdered { get; set; }

        [JsonProperty]
        public bool? Open { get; set; }

        [JsonProperty]
        public bool? BackOrdered { get; set; }

        [JsonProperty]
        public bool? Satisfied { get; set; }

        [JsonProperty]
        public bool? Canceled { get; set; }

        [JsonProperty]
        public bool? SentEC { get; set; }

        [JsonProperty]
        public bool? RejectedEC { get; set; }

        [JsonProperty]
        public bool? SatisfiedEC { get; set; }

        /// <summary>
        /// Text filters such as Supplier, Sidemark and PurchaseOrderNumber are copied verbatim;
        /// nothing here trims or validates them.
        /// </summary>
        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        public string Collection { get; set; }

        [JsonProperty]
        public string PrivateCollection { get; set; }

        [JsonProperty]
        public string ReferenceNumber { get; set; }

        [JsonProperty]
        public string PurchaseOrderNumber { get; set; }

        /// <summary>
        /// Each date filter is a ValueRange handed over by reference, so the JSON model and the
        /// PurchaseOrderFind share the same range objects.
        /// </summary>
        [JsonProperty]
        public ValueRange<Date> OrderDate { get; set; }

        [JsonProperty]
        public ValueRange<Date> RequestedShipDate { get; set; }

        [JsonProperty]
        public ValueRange<Date> PromiseDate { get; set; }

        [JsonProperty]
        public ValueRange<Date> RequestedDeliveryDate { get; set; }

        [JsonProperty]
        public ValueRange<Date> MeasureDate { get; set; }

        /// <summary>
        /// ZenlavoEnumConverter receives WillAdviseType.Unknown as its constructor argument, the
        /// same value the parameterless constructor uses as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), WillAdviseType.Unknown)]
        public WillAdviseType WillAdvise { get; set; }

        /// <summary>
        /// Builds a new PurchaseOrderFind from the current values on each call. RefreshList comes
        /// from the inherited base property, and WillAdvise is copied as is.
        /// </summary>
        public PurchaseOrderFind GetModel()
        {
            return new PurchaseOrderFind {
                SmartSearchString = this.SmartSearchString,
                Stores = this.Stores,
                ProductCodes = this.ProductCodes,
                ToBeOrdered = this.ToBeOrdered,
                Open = this.Open,
                BackOrdered = this.BackOrdered,
                Satisfied = this.Satisfied,
                Canceled = this.Canceled,
                SentEC = this.SentEC,
                RejectedEC = this.RejectedEC,
                SatisfiedEC = this.SatisfiedEC,
                Supplier = this.Supplier,
                Sidemark = this.Sidemark,
                Collection = this.Collection,
                PrivateCollection = this.PrivateCollection,
                ReferenceNumber = this.ReferenceNumber,
                PurchaseOrderNumber = this.PurchaseOrderNumber,
                OrderDate = this.OrderDate,
                RequestedShipDate = this.RequestedShipDate,
                PromiseDate = this.PromiseDate,
                RequestedDeliveryDate = this.RequestedDeliveryDate,
                MeasureDate = this.MeasureDate,
                RefreshList = this.RefreshList,
                WillAdvise = WillAdvise
            };
        }
    }

    
}
