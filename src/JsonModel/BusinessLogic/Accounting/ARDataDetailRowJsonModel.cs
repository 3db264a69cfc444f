/*
 * Converts accounts-receivable detail rows from the business layer into shapes Json.NET can read
 * and write, and builds a receipt recap report shape as well. Each ARDataDetailRow is copied field
 * by field into ARDataDetailRowJsonModel. That model wraps each of the row's lines in
 * ARLineDataRowJsonModel and each receipt and finance-charge row in ARReceiptDataRowJsonModel.
 * Every converting constructor first chains to a private parameterless constructor marked
 * JsonConstructor, which Json.NET also uses when reading JSON back, so strings start empty,
 * numbers start at zero and lists exist before anything is copied or read.
 * ReceiptRecapReportJsonModel works differently: its sections stay null when the source has
 * nothing to show.
 */
using System.Collections.Generic;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Zenlavo.JsonModel.BusinessLogic.Accounting
{
    /// <summary>
    /// Serializable copy of one AR detail row together with its child line, receipt and
    /// finance-charge rows; a null source row gives an object holding only the defaults.
    /// </summary>
    [JsonObject]
    public class ARDataDetailRowJsonModel
    {

        /// <summary>
        /// Gives every string an empty value and every list a new instance, so JSON that omits a
        /// property deserializes to these defaults rather than null, and the converting constructor
        /// can add to the lists without checking them first.
        /// </summary>
        [JsonConstructor]
        private ARDataDetailRowJsonModel()
        {
            GroupingData = "";
            Store = 0;
            OrderNumber = "";
            // The dates stay null when unknown; ZenlavoDateConverter on the properties handles
            // how they are written.
            OrderDate = null;
            BilledDate = null;
            OrderTotal = 0.0;
            CustomerType = "";
            SalesPerson = "";
            Customer = "";
            Telephone1 = "";
            TotalPayments = 0.0;
            Balance = 0.0;
            DaysToPay = 0;
            P1Total = 0.0;
            P2Total = 0.0;
            P3Total = 0.0;
            P4Total = 0.0;
            AdditionalInformation = "";
            ARLineDataRows = new List<ARLineDataRowJsonModel>();
            ReceiptFindDataRows = new List<ARReceiptDataRowJsonModel>();
            FinanceChargeDataRows = new List<ARReceiptDataRowJsonModel>();
            Remarks = new List<string>();
            TotalDiscount = 0.0;
            TotalFinanceCharge = 0.0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
            TodaysAmountDue = 0.0;
        }

        /// <summary>
        /// Chaining to the default constructor is what creates the three child lists that the loops
        /// below add to; when row is null nothing is copied and the object serializes with the
        /// defaults only.
        /// </summary>
        public ARDataDetailRowJsonModel(ARDataDetailRow row)
            : this()
        {
            if (row != null)
            {
                GroupingData = row.GroupingData;
                Store = row.Store;
                OrderNumber = row.OrderNumber;
                OrderDate = row.OrderDate;
                BilledDate = row.BilledDate;
                OrderTotal = row.OrderTotal;
                CustomerType = row.CustomerType;
                SalesPerson = row.SalesPerson;
                Customer = row.Customer;
                Telephone1 = row.Telephone1;
                // Only the payments total is rounded, to two decimal places by MathHelper.Round;
                // OrderTotal, Balance and the four period totals are passed through as they are.
                TotalPayments = MathHelper.Round(row.TotalPayments, 2);
                Balance = row.Balance;
                DaysToPay = row.DaysToPay;
                P1Total = row.P1Total;
                P2Total = row.P2Total;
                P3Total = row.P3Total;
                P4Total = row.P4Total;
                AdditionalInformation = row.AdditionalInformation;
                // Each child row is wrapped in its own JSON model, and the source order is kept.
                foreach (ARLineDataRow lineRow in row.ARLineDataRows)
                {
                    ARLineDataRows.Add(new ARLineDataRowJsonModel(lineRow));
                }
                foreach (ReceiptFindDataRow receiptRow in row.ReceiptFindDataRows)
                {
                    ReceiptFindDataRows.Add(new ARReceiptDataRowJsonModel(receiptRow));
                }
                // Finance-charge rows use the same receipt model as the receipt rows because both
                // lists hold ReceiptFindDataRow items.
                foreach (ReceiptFindDataRow financeRow in row.FinanceChargeDataRows)
                {
                    FinanceChargeDataRows.Add(new ARReceiptDataRowJsonModel(financeRow));
                }
                // The row's list object is assigned directly rather than copied element by
                // element, so this model and the row share one list, and the empty list made by
                // the default constructor is dropped.
                Remarks = row.Remarks;
                TotalDiscount = row.TotalDiscount;
                TotalFinanceCharge = row.TotalFinanceCharge;
                StoreCaptionLong = row.StoreCaptionLong;
                StoreCaptionShort = row.StoreCaptionShort;
                TodaysAmountDue = row.TodaysAmountDue;
            }
        }


        /// <summary>
        /// Json.NET can assign these private setters because each property carries JsonProperty,
        /// and that is how the defaults from the private constructor are overwritten during
        /// deserialization.
        /// </summary>
        [JsonProperty]
        public string GroupingData { get; private set; }

        [JsonProperty]
        public int Store { get; private set; }

        [JsonProperty]
        public string OrderNumber { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date BilledDate { get; private set; }

        [JsonProperty]
        public double OrderTotal { get; private set; }

        [JsonProperty]
        public string CustomerType { get; private set; }

        [JsonProperty]
        public string SalesPerson { get; private set; }

        [JsonProperty]
        public string Customer { get; private set; }

        [JsonProperty]
        public string Telephone1 { get; private set; }

        [JsonProperty]
        public double TotalPayments { get; private set; }

        [JsonProperty]
        public double Balance { get; private set; }

        [JsonProperty]
        public int DaysToPay { get; private set; }

        /// <summary>
        /// P1Total through P4Total are copied one to one from the row's fields of the same names;
        /// nothing here sums or derives them.
        /// </summary>
        [JsonProperty]
        public double P1Total { get; private set; }

        [JsonProperty]
        public double P2Total { get; private set; }

        [JsonProperty]
        public double P3Total { get; private set; }

        [JsonProperty]
        public double P4Total { get; private set; }

        [JsonProperty]
        public string AdditionalInformation { get; private set; }

        [JsonProperty]
        public List<ARLineDataRowJsonModel> ARLineDataRows { get; private set; }

        [JsonProperty]
        public List<ARReceiptDataRowJsonModel> ReceiptFindDataRows { get; private set; }

        [JsonProperty]
        public List<ARReceiptDataRowJsonModel> FinanceChargeDataRows { get; private set; }

        [JsonProperty]
        public List<string> Remarks { get; private set; }

        /// <summary>
        /// Unlike the properties above, the last five have public setters, so callers can change
        /// them after construction.
        /// </summary>
        [JsonProperty]
        public double TotalDiscount { get; set; }

        [JsonProperty]
        public double TotalFinanceCharge { get; set; }

        [JsonProperty]
        public string StoreCaptionLong { get; set; }

        [JsonProperty]
        public string StoreCaptionShort { get; set; }

        [JsonProperty]
        public double TodaysAmountDue { get; set; }
    }

    /// <summary>
    /// Serializable copy of one AR line, in which quantity, units, price and status are turned into
    /// display values as they are copied.
    /// </summary>
    [JsonObject]
    public class ARLineDataRowJsonModel
    {
        [JsonConstructor]
        private ARLineDataRowJsonModel()
        {
            SeqNum = 0;
            InvoiceNumber = "";
            LineNumber = 0;
            ProductCode = 0;
            RollItemNumber = "";
            Style = "";
            Color = "";
            SerialNumber = "";
            Width = 0.0;
            Quantity = 0.0;
            Units = "";
            Price = 0.0;
            LineTotal = 0.0;
            Status = "";
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the detail row constructor above,
        /// builds these from business rows.
        /// </summary>
        internal ARLineDataRowJsonModel(ARLineDataRow row)
            : this()
        {
            if (row != null)
            {
                // The try covers every assignment. If any step throws, the fields set before it
                // keep their copied values, the rest keep the defaults, and no exception reaches
                // the caller.
                try
                {
                    SeqNum = row.SeqNum;
                    InvoiceNumber = row.InvoiceNumber;
                    LineNumber = row.LineNumber;
                    ProductCode = row.ProductCode;
                    RollItemNumber = row.RollItemNumber;
                    Style = row.Style;
                    Color = row.Color;
                    SerialNumber = row.SerialNumber;
                    Width = row.Width;
                    // The product code is passed as its decimal string, for example 42 becomes
                    // "42", and the helper gives the display quantity, units and price for that
                    // product; Width and LineTotal are copied without conversion.
                    Quantity = UnitQuantityConversionHelper.AdjustQuantityToDisplay(row.ProductCode.ToString(), row.Quantity);
                    Units = UnitQuantityConversionHelper.AdjustUnitsToDisplay(row.ProductCode.ToString(), row.Units);
                    Price = UnitQuantityConversionHelper.AdjustPriceToDisplay(row.ProductCode.ToString(), row.Price);
                    LineTotal = row.LineTotal;
                    // The status enum goes through two steps: OrderLineStatusToString turns it
                    // into a string, and DBStringToDisplayString turns that string into the text
                    // that is stored here.
                    Status = OrderLineStatusMethods.DBStringToDisplayString(OrderLineStatusMethods.OrderLineStatusToString(row.Status));
                }
                catch { }
            }
        }

        [JsonProperty]
        public int SeqNum { get; private set; }

        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        [JsonProperty]
        public int LineNumber { get; private set; }

        [JsonProperty]
        public int ProductCode { get; private set; }

        [JsonProperty]
        public string RollItemNumber { get; private set; }

        [JsonProperty]
        public string Style { get; private set; }

        [JsonProperty]
        public string Color { get; private set; }

        [JsonProperty]
        public string SerialNumber { get; private set; }

        [JsonProperty]
        public double Width { get; private set; }

        [JsonProperty]
        public double Quantity { get; private set; }

        [JsonProperty]
        public string Units { get; private set; }

        [JsonProperty]
        public double Price { get; private set; }

        [JsonProperty]
        public double LineTotal { get; private set; }

        [JsonProperty]
        public string Status { get; private set; }
    }

    /// <summary>
    /// Serializable copy of one receipt row, used for both the receipt list and the finance-charge
    /// list of a detail row; a null source keeps the defaults, with PayDate left null.
    /// </summary>
    [JsonObject]
    public class ARReceiptDataRowJsonModel
    {
        [JsonConstructor]
        private ARReceiptDataRowJsonModel()
        {
            ReceiptNumber = 0;
            PayDate = null;
            TotalPayment = 0.0;
            FinanceCharge = 0.0;
            BillReferenceNumber = "";
            DiscountAmount = 0.0;
        }

        internal ARReceiptDataRowJsonModel(ReceiptFindDataRow row)
            : this()
        {
            if (row != null)
            {
                ReceiptNumber = row.ReceiptNumber;
                PayDate = row.PayDate;
                TotalPayment = row.TotalPayment;
                FinanceCharge = row.FinanceCharge;
                BillReferenceNumber = row.BillReferenceNumber;
                DiscountAmount = row.DiscountAmount;
            }
        }

        [JsonProperty]
        public int ReceiptNumber { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date PayDate { get; set; }

        [JsonProperty]
        public double TotalPayment { get; set; }

        [JsonProperty]
        public double FinanceCharge { get; set; }

        [JsonProperty]
        public string BillReferenceNumber { get; set; }

        [JsonProperty]
        public double DiscountAmount { get; set; }
    }



    /// <summary>
    /// Carries a receipt recap report as three optional sections. A section is null rather than
    /// empty when the report's section is null or has no entries, so readers of the JSON must test
    /// for null.
    /// </summary>
    public class ReceiptRecapReportJsonModel
    {
        [JsonProperty]
        public ReceiptRecapSummaryJsonModel Summary { get; set; }

        [JsonProperty]
        public List<ReceiptFindDataRowJsonModel> Details { get; set; }

        [JsonProperty]
        public List<ReceiptRecapDiscountJsonModel> Discounts { get; set; }

        /// <summary>
        /// Leaves all three sections null, which is the same result the converting constructor
        /// gives for an empty report.
        /// </summary>
        [JsonConstructor]
        private ReceiptRecapReportJsonModel()
        {
            Summary = null;
            Details = null;
            Discounts = null;
        }

        /// <summary>
        /// Does not chain to the default constructor; any section not set below stays null because
        /// that is the default value of a reference-type auto-property.
        /// </summary>
        public ReceiptRecapReportJsonModel(Zenlavo.BusinessLogic.Accounting.Reports.ReceiptRecapReport report)
        {
            if (report.Summary != null)
            {
                Summary = new ReceiptRecapSummaryJsonModel(report.Summary);
            }
            // An empty Details collection is treated like a missing one, and the property is left
            // null.
            if ((report.Details != null) && (report.Details.Count > 0))
            {
                Details = new List<ReceiptFindDataRowJsonModel>();
                foreach (ReceiptFindDataRow row in report.Details)
                {
                    Details.Add(new ReceiptFindDataRowJsonModel(row));
                }
            }
            if ((report.Discounts != null) && (report.Discounts.Count > 0))
            {
                Discounts = new List<ReceiptRecapDiscountJsonModel>();
                // Only the dictionary values are kept. The string keys are dropped, and the
                // discounts come out in the dictionary's enumeration order.
                foreach (KeyValuePair<string, Zenlavo.BusinessLogic.Accounting.Reports.ReceiptRecapDiscount> discount in report.Discounts)
                {
                    Discounts.Add(new ReceiptRecapDiscountJsonModel(discount.Value));
                }
            }
        }
    }
}//end namespace Zenlavo.JsonModel.BusinessLogic.Accounting
