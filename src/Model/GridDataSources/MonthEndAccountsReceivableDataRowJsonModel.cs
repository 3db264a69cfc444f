/*
 * Holds the JSON shape of a month-end accounts receivable row, copied field by field from
 * MonthEndAccountsReceivableDataRow. AgingP1 to AgingP4 become Aging1 to Aging4, and the three
 * Date fields go through ZenlavoDateConverter.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Newtonsoft.Json;
using System;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// A data row from the MonthEndAccountsReceivableGrid
    /// </summary>
    public class MonthEndAccountsReceivableDataRowJsonModel
    {
        [JsonProperty()]
        public String ReportType { get; set; }

        [JsonProperty()]
        public Int32 Store { get; set; }

        [JsonProperty()]
        public String OrderNumber { get; set; }

        /// <summary>
        /// The Date fields are written through ZenlavoDateConverter. A null stays null when the
        /// source row has no date.
        /// </summary>
        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; set; }

        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AgeFrom { get; set; }

        [JsonProperty()]
        public String CustomerName { get; set; }

        /// <summary>
        /// Copied from AgingP1: the balance when the invoice's age falls in bucket 1, otherwise 0.
        /// Aging2 to Aging4 follow the same pattern.
        /// </summary>
        [JsonProperty()]
        public Double Aging1 { get; set; }

        [JsonProperty()]
        public Double Aging2 { get; set; }

        [JsonProperty()]
        public Double Aging3 { get; set; }

        [JsonProperty()]
        public Double Aging4 { get; set; }

        [JsonProperty()]
        public Double Balance { get; set; }

        [JsonProperty()]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InvoiceDate { get; set; }

        [JsonProperty()]
        public Double OrderTotal { get; set; }

        [JsonProperty()]
        public Double Payment { get; set; }

        [JsonProperty()]
        public Double Discount { get; set; }

        [JsonProperty()]
        public String MainCustomer { get; set; }

        [JsonProperty()]
        public String CustomerType { get; set; }

        /// <summary>
        /// Carried over although the CSV output of the source row does not include it.
        /// </summary>
        [JsonProperty()]
        public Int32 OrderType { get; set; }

        /// <summary>
        /// Already resolved from the store number when the source row was read, using that List
        /// call's combineStores flag.
        /// </summary>
        [JsonProperty()]
        public String StoreCaptionLong { get; set; }

        [JsonProperty()]
        public String StoreCaptionShort { get; set; }

        /// <summary>
        /// Json.NET uses this non-public constructor when deserializing. Properties missing from
        /// the input therefore keep these "" / 0 / null defaults.
        /// </summary>
        [JsonConstructor]
        MonthEndAccountsReceivableDataRowJsonModel()
        {
            this.ReportType = "";
            this.Store = 0;
            this.OrderNumber = "";
            this.OrderDate = null;
            this.AgeFrom = null;
            this.CustomerName = "";
            this.Aging1 = 0;
            this.Aging2 = 0;
            this.Aging3 = 0;
            this.Aging4 = 0;
            this.Balance = 0;
            this.InvoiceDate = null;
            this.OrderTotal = 0;
            this.Payment = 0;
            this.Discount = 0;
            this.MainCustomer = "";
            this.CustomerType = "";
            this.OrderType = 0;
            this.StoreCaptionLong = "";
            this.StoreCaptionShort = "";
        }

        /// <summary>
        /// Chaining to this() first means a null source yields an all-default object instead of
        /// throwing.
        /// </summary>
        public MonthEndAccountsReceivableDataRowJsonModel(MonthEndAccountsReceivableDataRow r) : this()
        {
            if (r != null)
            {
                ReportType = r.ReportType;
                Store = r.Store;
                OrderNumber = r.OrderNumber;
                // Date values are assigned as they are, so a null date on the source row stays
                // null here.
                OrderDate = r.OrderDate;
                AgeFrom = r.AgeFrom;
                CustomerName = r.CustomerName;
                Aging1 = r.AgingP1;
                Aging2 = r.AgingP2;
                Aging3 = r.AgingP3;
                Aging4 = r.AgingP4;
                Balance = r.Balance;
                InvoiceDate = r.InvoiceDate;
                OrderTotal = r.OrderTotal;
                Payment = r.Payment;
                Discount = r.Discount;
                MainCustomer = r.MainCustomer;
                CustomerType = r.CustomerType;
                OrderType = r.OrderType;
                StoreCaptionLong = r.StoreCaptionLong;
                StoreCaptionShort = r.StoreCaptionShort;
            }
        }
    }
}
