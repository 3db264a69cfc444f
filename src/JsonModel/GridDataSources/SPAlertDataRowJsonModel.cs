/*
 * Maps one alert grid row to a JSON object and back. A parameterless [JsonConstructor] constructor
 * sets defaults, and the row constructor runs it first and then copies every field under the same
 * name. On deserialization, any key missing from the JSON keeps its default value.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.GridDataSources
{
    /// <summary>
    /// JSON shape of one alert row. The enum properties use ZenlavoEnumConverter, each given its
    /// own fallback value.
    /// </summary>
    [JsonObject]
    public class SPAlertDataRowJsonModel
    {
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), ScheduleProAlertType.Unknown)]
        public ScheduleProAlertType AlertType { get; set; }
        [JsonProperty]
        public string OrderNumber { get; set; }
        /// <summary>
        /// OrderType is an InvoiceType enum here, while the job line model carries its OrderType as
        /// a plain string.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType OrderType { get; set; }
        [JsonProperty]
        public int LineNumber { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated { get; set; }
        /// <summary>
        /// TimeCreated has no converter attribute, while DateCreated and the other Date properties
        /// use ZenlavoDateConverter. Its JSON form therefore comes from Json.NET's handling of the
        /// Time type.
        /// </summary>
        [JsonProperty]
        public Time TimeCreated { get; set; }
        [JsonProperty]
        public string Store { get; set; }
        [JsonProperty]
        public string Customer { get; set; }
        [JsonProperty]
        public string ShipTo { get; set; }
        [JsonProperty]
        public string JobNumber { get; set; }
        [JsonProperty]
        public string Salesperson1 { get; set; }
        [JsonProperty]
        public string Salesperson2 { get; set; }
        [JsonProperty]
        public string Telephone1 { get; set; }
        [JsonProperty]
        public string Telephone2 { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PromiseDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; set; }
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryDate { get; set; }
        [JsonProperty]
        public string ProductCode { get; set; }
        [JsonProperty]
        public string HoldType { get; set; }

        /// <summary>
        /// This constructor is public, unlike the private constructors of the product and schedule
        /// job models, so callers can create an empty alert directly. The defaults are null for
        /// strings and dates, not empty strings.
        /// </summary>
        [JsonConstructor]
        public SPAlertDataRowJsonModel()
        {
            // AlertType and OrderType start at the same values their ZenlavoEnumConverter
            // attributes are given, so an absent key and the converter's fallback leave the same
            // value.
            AlertType = ScheduleProAlertType.Unknown;
            OrderNumber = null;
            OrderType = InvoiceType.OriginalInvoice;
            LineNumber = 0;
            DateCreated = null;
            TimeCreated = null;
            Store = null;
            Customer = null;
            ShipTo = null;
            JobNumber = null;
            Salesperson1 = null;
            Salesperson2 = null;
            Telephone1 = null;
            Telephone2 = null;
            PromiseDate = null;
            OrderDate = null;
            DeliveryDate = null;
            ProductCode = null;
            HoldType = null;
        }

        /// <summary>
        /// Chains to this() so a null row yields the defaults above. Otherwise every property is
        /// copied from the row under the same name, with no value changed.
        /// </summary>
        public SPAlertDataRowJsonModel(SPAlertDataRow row) : this()
        {
            if (row != null)
            {
                AlertType = row.AlertType;
                OrderNumber = row.OrderNumber;
                OrderType = row.OrderType;
                LineNumber = row.LineNumber;
                DateCreated = row.DateCreated;
                TimeCreated = row.TimeCreated;
                Store = row.Store;
                Customer = row.Customer;
                ShipTo = row.ShipTo;
                JobNumber = row.JobNumber;
                Salesperson1 = row.Salesperson1;
                Salesperson2 = row.Salesperson2;
                Telephone1 = row.Telephone1;
                Telephone2 = row.Telephone2;
                PromiseDate = row.PromiseDate;
                OrderDate = row.OrderDate;
                DeliveryDate = row.DeliveryDate;
                ProductCode = row.ProductCode;
                HoldType = row.HoldType;
            }
        }
    }
}
