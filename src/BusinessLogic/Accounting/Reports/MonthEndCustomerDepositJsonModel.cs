/*
 * Holds a copy of one month-end customer deposit row in a shape that Newtonsoft.Json reads and
 * writes. The public constructor copies every property from a MonthEndCustomerDeposit, and the
 * private constructor supplies defaults and serves deserialization.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.Accounting.Reports;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Accounting.Reports
{
    [JsonObject]
    public class MonthEndCustomerDepositJsonModel
    {
        [JsonProperty]
        public string OrderNumber { get; private set; }
        /// <summary>
        /// The converter is given OriginalInvoice, the same value the constructor uses as the
        /// default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType InvoiceType { get; set; }
        public string CustomerName { get; private set; }
        [JsonProperty]
        public string CustomerType { get; private set; }
        [JsonProperty]
        public string MainCustomer { get; private set; }
        [JsonProperty]
        public int Store { get; private set; }
        [JsonProperty]
        public Date OrderDate { get; private set; }
        [JsonProperty]
        public Date InvoiceDate { get; private set; }
        [JsonProperty]
        public Date AgeFrom { get; private set; }
        [JsonProperty]
        public double BeginningBalance { get; private set; }
        [JsonProperty]
        public double EndingBalance { get; private set; }
        [JsonProperty]
        public double CustomerDeposit { get; private set; }
        [JsonProperty]
        public double Discount { get; private set; }
        [JsonProperty]
        public string StoreCaptionLong { get; private set; }
        [JsonProperty]
        public string StoreCaptionShort { get; private set; }

        /// <summary>
        /// Newtonsoft.Json calls this private constructor when deserializing because of the
        /// JsonConstructor attribute. It starts every property at an empty string, zero or a null
        /// date.
        /// </summary>
        [JsonConstructor]
        private MonthEndCustomerDepositJsonModel()
        {
            OrderNumber = "";
            InvoiceType = InvoiceType.OriginalInvoice;
            CustomerName = "";
            CustomerType = "";
            MainCustomer = "";
            Store = 0;
            OrderDate = null;
            InvoiceDate = null;
            AgeFrom = null;
            BeginningBalance = 0.0;
            EndingBalance = 0.0;
            CustomerDeposit = 0.0;
            Discount = 0.0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// A null argument yields a model that holds only the defaults instead of throwing.
        /// </summary>
        public MonthEndCustomerDepositJsonModel(MonthEndCustomerDeposit d)
            : this()
        {
            if (d != null)
            {
                OrderNumber = d.OrderNumber;
                InvoiceType = d.InvoiceType;
                // The source property is named CutomerName; here its value becomes CustomerName.
                CustomerName = d.CutomerName;
                CustomerType = d.CustomerType;
                MainCustomer = d.MainCustomer;
                Store = d.Store;
                OrderDate = d.OrderDate;
                InvoiceDate = d.InvoiceDate;
                AgeFrom = d.AgeFrom;
                BeginningBalance = d.BeginningBalance;
                EndingBalance = d.EndingBalance;
                CustomerDeposit = d.CustomerDeposit;
                Discount = d.Discount;
                StoreCaptionLong = d.StoreCaptionLong;
                StoreCaptionShort = d.StoreCaptionShort;
            }
        }
    }
}
