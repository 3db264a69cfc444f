/*
 * Builds a month-end sales tax report from invoice rows and writes it to CSV. Find runs the query
 * prepared by MonthEndTaxReportFind and builds a report object from each row. ResolveSort then
 * assigns that object to a report section, and for use tax rows it also returns an extra copy
 * keyed by ship county. When the find asks for PrintAndPost, Find then stamps the distinct invoice
 * numbers with the last day of the report month. If that update succeeds, it also records that
 * date as the sales tax post date. Most properties have private setters, so values come only from
 * the constructors, from ResolveSort or from Json.NET.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    [JsonObject]
    public class MonthEndTaxReport : ICSVWriter
    {
        /// <summary>
        /// Json.NET uses this private constructor to deserialize, then sets the private-setter
        /// properties marked JsonProperty. ReportType and the three sort keys are JsonIgnore, so
        /// after a round trip they are back to these defaults.
        /// </summary>
        [JsonConstructor]
        private MonthEndTaxReport()
        {
            this.ReportType = MonthEndTaxReportType.Print;
            this.ReportSection = MonthEndTaxType.SalesTax;
            this.Sort1 = "";
            this.Sort2 = "";
            this.Sort3 = "";
            this.StoreCaptionLong = "";
            this.InvoiceNumber = "";
            this.OrderDate = null;
            this.DeliveryDate = null;
            this.SalesTaxBase = 0;
            this.SalesTaxCollected = 0;
            this.SalesTaxEstimatedDue = 0;
            this.NonTaxAmount = 0;
            this.MiscTaxBase = 0;
            this.MiscTaxCollected = 0;
            this.MiscEstimatedDue = 0;
            this.InvoiceTotal = 0;
            this.Customer = "";
            this.MaterialNetCost = 0;
            this.UseTax = 0;
            this.MaterialGrossCost = 0;
            this.SoldZip = "";
            this.ShipZip = "";
            this.ShipCity = "";
            this.ShipCounty = "";
            this.ShipState = "";
            this.CertificateDesc = "";
            this.CertificateNumber = "";
            this.ExpirationDate = null;
            this.PayTaxWhen = TaxPayWhen.Delivered;
            this.TaxMethod = TaxMethod.SalesTax;
            this.TaxStatus = TaxStatus.Tax;
            this.Balance = 0;
            this.GrandInvoiceTotal = 0;
            this.Voided = false;
            this.UseTaxNet = 0;
        }

        /// <summary>
        /// The reader ordinals 0 to 29 must match the select list built by MonthEndTaxReportFind.
        /// There is no column for TaxMethod, which is why the ordinals go straight from 24 to 25.
        /// </summary>
        private MonthEndTaxReport(SqlDataReader rs, Dictionary<Int32, StoreDisplay> storeResolver, Boolean combineStores) : this()
        {
            this.StoreCaptionLong = StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeResolver, combineStores).StoreCaptionLong;
            this.InvoiceNumber = rs.GetString(1);
            this.OrderDate = Date.DateFromString(rs.GetString(2));
            this.DeliveryDate = Date.DateFromString(rs.GetString(3));
            this.SalesTaxBase = (Double)rs.GetDouble(4);
            this.SalesTaxCollected = (Double)rs.GetDouble(5);
            // Only the estimated due and non-tax amounts are rounded to two places here; the other
            // amounts are kept exactly as the reader returns them.
            this.SalesTaxEstimatedDue = MathHelper.Round((Double)rs.GetDouble(6), 2);
            this.NonTaxAmount = MathHelper.Round((Double)rs.GetDouble(7), 2);
            this.MiscTaxBase = (Double)rs.GetDouble(8);
            this.MiscTaxCollected = (Double)rs.GetDouble(9);
            this.MiscEstimatedDue = (Double)rs.GetDouble(10);
            this.InvoiceTotal = (Double)rs.GetDouble(11);
            this.Customer = rs.GetString(12);
            this.MaterialNetCost = (Double)rs.GetDouble(13);
            this.UseTax = (Double)rs.GetDouble(14);
            this.MaterialGrossCost = (Double)rs.GetDouble(15);
            this.SoldZip = rs.GetString(16);
            this.ShipZip = rs.GetString(17);
            this.ShipCity = rs.GetString(18);
            this.ShipCounty = rs.GetString(19);
            this.ShipState = rs.GetString(20);
            this.CertificateDesc = rs.GetString(21);
            this.CertificateNumber = rs.GetString(22);
            this.ExpirationDate = Date.DateFromString(rs.GetString(23));
            this.PayTaxWhen = TaxPayWhenHelper.GetTaxPayWhenMethod(rs.GetString(24));
            // TaxMethod is worked out from the ship address rather than read from a column, so it
            // has to come after ShipCity, ShipState and ShipZip are assigned above.
            this.TaxMethod = TaxMethodHelper.GetTaxMethod(this.ShipCity, this.ShipState, this.ShipZip);
            this.TaxStatus = TaxStatusHelper.GetTaxStatus(rs.GetString(25));
            this.Balance = (Double)rs.GetDouble(26);
            this.GrandInvoiceTotal = (Double)rs.GetDouble(27);
            // The flag arrives as a byte and is converted, with false as the fallback.
            this.Voided = Utilities.ConvertType<Boolean>(rs.GetByte(28), false);
            this.UseTaxNet = (Double)rs.GetDouble(29);
        }

        /// <summary>
        /// Used by ResolveSort to add the county-break row. The copy takes the given section and
        /// sort keys but leaves ReportType at the Print default. Dates go through Date.Copy instead
        /// of being assigned directly.
        /// </summary>
        private MonthEndTaxReport(MonthEndTaxReport report, MonthEndTaxType reportSection, String sort1, String sort2, String sort3)
            : this()
        {
            // A null source returns an all-default object and ignores the section and sort
            // arguments.
            if (report != null)
            {
                this.ReportSection = reportSection;
                this.Sort1 = sort1;
                this.Sort2 = sort2;
                this.Sort3 = sort3;
                this.StoreCaptionLong = report.StoreCaptionLong;
                this.InvoiceNumber = report.InvoiceNumber;
                this.OrderDate = Date.Copy(report.OrderDate);
                this.DeliveryDate = Date.Copy(report.DeliveryDate);
                this.SalesTaxBase = report.SalesTaxBase;
                this.SalesTaxCollected = report.SalesTaxCollected;
                this.SalesTaxEstimatedDue = report.SalesTaxEstimatedDue;
                this.NonTaxAmount = report.NonTaxAmount;
                this.MiscTaxBase = report.MiscTaxBase;
                this.MiscTaxCollected = report.MiscTaxCollected;
                this.MiscEstimatedDue = report.MiscEstimatedDue;
                this.InvoiceTotal = report.InvoiceTotal;
                this.Customer = report.Customer;
                this.MaterialNetCost = report.MaterialNetCost;
                this.UseTax = report.UseTax;
                this.MaterialGrossCost = report.MaterialGrossCost;
                this.SoldZip = report.SoldZip;
                this.ShipZip = report.ShipZip;
                this.ShipCity = report.ShipCity;
                this.ShipCounty = report.ShipCounty;
                this.ShipState = report.ShipState;
                this.CertificateDesc = report.CertificateDesc;
                this.CertificateNumber = report.CertificateNumber;
                this.ExpirationDate = Date.Copy(report.ExpirationDate);
                this.PayTaxWhen = report.PayTaxWhen;
                this.TaxMethod = report.TaxMethod;
                this.TaxStatus = report.TaxStatus;
                this.Balance = report.Balance;
                this.GrandInvoiceTotal = report.GrandInvoiceTotal;
                this.Voided = report.Voided;
                this.UseTaxNet = report.UseTaxNet;
            }
        }

        /// <summary>
        /// Only the constructors set this, to Print, so rows built by Find write Print in the first
        /// CSV column.
        /// </summary>
        [JsonIgnore]
        public MonthEndTaxReportType ReportType { get; set; }

        /// <summary>
        /// The constructors set this to SalesTax, and ResolveSort may change it. Any status or
        /// method that ResolveSort does not match leaves it as SalesTax.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), MonthEndTaxType.SalesTax)]
        public MonthEndTaxType ReportSection { get; private set; }

        /// <summary>
        /// On county-break copies this holds ShipCounty, and Sort2 and Sort3 are empty. On all
        /// other rows all three sort keys stay empty.
        /// </summary>
        [JsonIgnore]
        public String Sort1 { get; private set; }

        [JsonIgnore]
        public String Sort2 { get; private set; }

        [JsonIgnore]
        public String Sort3 { get; private set; }

        [JsonProperty]
        public String StoreCaptionLong { get; private set; }

        [JsonProperty]
        public String InvoiceNumber { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DeliveryDate { get; private set; }

        [JsonProperty]
        public Double SalesTaxBase { get; private set; }

        [JsonProperty]
        public Double SalesTaxCollected { get; private set; }

        [JsonProperty]
        public Double SalesTaxEstimatedDue { get; private set; }

        [JsonProperty]
        public Double NonTaxAmount { get; private set; }

        [JsonProperty]
        public Double MiscTaxBase { get; private set; }

        [JsonProperty]
        public Double MiscTaxCollected { get; private set; }

        [JsonProperty]
        public Double MiscEstimatedDue { get; private set; }

        [JsonProperty]
        public Double InvoiceTotal { get; private set; }

        [JsonProperty]
        public String Customer { get; private set; }

        [JsonProperty]
        public Double MaterialNetCost { get; private set; }

        [JsonProperty]
        public Double UseTax { get; private set; }

        [JsonProperty]
        public Double MaterialGrossCost { get; private set; }

        [JsonProperty]
        public String SoldZip { get; private set; }

        [JsonProperty]
        public String ShipZip { get; private set; }

        [JsonProperty]
        public String ShipCity { get; private set; }

        [JsonProperty]
        public String ShipCounty { get; private set; }

        [JsonProperty]
        public String ShipState { get; private set; }

        [JsonProperty]
        public String CertificateDesc { get; private set; }

        [JsonProperty]
        public String CertificateNumber { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ExpirationDate { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), TaxPayWhen.Delivered)]
        public TaxPayWhen PayTaxWhen { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
        public TaxMethod TaxMethod { get; private set; }

        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
        public TaxStatus TaxStatus { get; private set; }

        [JsonProperty]
        public Double Balance { get; private set; }

        [JsonProperty]
        public Double GrandInvoiceTotal { get; private set; }

        [JsonProperty]
        public Boolean Voided { get; private set; }

        [JsonProperty]
        public Double UseTaxNet { get; private set; }

        /// <summary>
        /// Writes 28 columns in a fixed order, with the sort keys written as Break1 to Break3.
        /// ReportSection, the tax enums, Balance, GrandInvoiceTotal, Voided and UseTaxNet are not
        /// written.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Report Type", this.ReportType);
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(this.StoreCaptionLong));
            CSVOutput.AddColumn("Break1", this.Sort1);
            CSVOutput.AddColumn("Break2", this.Sort2);
            CSVOutput.AddColumn("Break3", this.Sort3);
            CSVOutput.AddColumn("Invoice", this.InvoiceNumber);
            CSVOutput.AddDateColumn("Order Date", this.OrderDate);
            CSVOutput.AddDateColumn("Del Date", this.DeliveryDate);
            CSVOutput.AddColumn("Sales Tax Base", this.SalesTaxBase);
            CSVOutput.AddColumn("Sales Tax Collected", this.SalesTaxCollected);
            CSVOutput.AddColumn("Sales Tax Est Due", this.SalesTaxEstimatedDue);
            CSVOutput.AddColumn("Misc Tax Base", this.MiscTaxBase);
            CSVOutput.AddColumn("Misc Tax Collected", this.MiscTaxCollected);
            CSVOutput.AddColumn("Misc Tax Est Due", this.MiscEstimatedDue);
            CSVOutput.AddColumn("Invoice Total", this.InvoiceTotal);
            CSVOutput.AddColumn("Grs. Material Cost", this.MaterialGrossCost);
            CSVOutput.AddColumn("Mat Net Cost", this.MaterialNetCost);
            CSVOutput.AddColumn("Customer", this.Customer);
            CSVOutput.AddColumn("UseTax", this.UseTax);
            CSVOutput.AddColumn("NonTaxAmount", this.NonTaxAmount);
            CSVOutput.AddColumn("Sold Zip", this.SoldZip);
            CSVOutput.AddColumn("Ship Zip", this.ShipZip);
            CSVOutput.AddColumn("Ship_City", this.ShipCity);
            CSVOutput.AddColumn("Ship_County", this.ShipCounty);
            CSVOutput.AddColumn("Ship_State", this.ShipState);
            CSVOutput.AddColumn("CertificateType", this.CertificateDesc);
            CSVOutput.AddColumn("CertificateNumber", this.CertificateNumber);
            CSVOutput.AddDateColumn("CertificateExpDate", this.ExpirationDate);
            CSVOutput.WriteRec();
        }

        /// <summary>
        /// Returns the customer name alone, so two rows for the same customer give the same text.
        /// </summary>
        public override string ToString()
        {
            return this.Customer;
        }

        /// <summary>
        /// Returns every row plus an extra county-break copy of each use tax row. For PrintAndPost
        /// it also stamps DateTaxPaid on the listed invoices. Any exception is passed on to the
        /// caller, even when the update already ran.
        /// </summary>
        public static List<MonthEndTaxReport> Find(MonthEndTaxReportFind find)
        {
            var Ret = new List<MonthEndTaxReport>();
            try
            {
                // Assigning the command to find keeps BuildFilter and ExecuteReader working on the
                // same command, which is disposed when the block ends.
                using (find.SqlCommand = Database.DbLogon.SqlCommand)
                {
                    find.BuildFilter(false);
                    using (var rs = find.SqlCommand.ExecuteReader())
                    {
                        var storeResolver = StoreResolver.GetStoresDct();
                        while (rs.Read())
                        {
                            var report = new MonthEndTaxReport(rs, storeResolver, find.CombineStores);
                            // ResolveSort must run before the copy is made, since it sets the
                            // section that decides whether a county copy is returned. Each
                            // original row is added before its copy, so the copy directly follows
                            // it.
                            var useReport = ResolveSort(report, find);
                            Ret.Add(report);
                            if (useReport != null)
                            {
                                Ret.Add(useReport);
                            }
                        }
                    }
                    // The posting update runs only after the reader has been disposed, and it
                    // covers every invoice that was returned, not just the use tax ones.
                    if (find.ReportType == MonthEndTaxReportType.PrintAndPost)
                    {
                        // Need to flag the invoices as posted
                        // first get the unique invoice numbers
                        var invoiceNumbers = new List<String>();
                        foreach (var tax in Ret)
                        {
                            invoiceNumbers.Add(tax.InvoiceNumber);
                        }
                        // Each county copy repeats its invoice number, so Distinct is applied to
                        // avoid listing an invoice twice in the IN clause. With no rows at all,
                        // the update is skipped.
                        var uniqueNumbers = invoiceNumbers.Distinct<String>().ToList<String>();
                        if (uniqueNumbers.Count > 0)
                        {
                            // now update the Invoice Numbers
                            using (var cmd = Database.DbLogon.SqlCommand)
                            {
                                // The stamp is always the last day of the report month, whichever
                                // day find.ReportDate falls on.
                                var reportDate = Date.LastDayOfMonth(find.ReportDate);
                                cmd.CommandText = "UPDATE [JobCost] SET [DateTaxPaid]=@P1 WHERE [Inv_Num] IN @P2";
                                SqlHelper.InlineAddCommaDelimitedList<String>(cmd, "@P2", uniqueNumbers);
                                SqlHelper.AddWithValue(cmd, "@P1", reportDate);
                                // The post date setting changes only when ExecuteUpdate reports
                                // success; a failed update leaves it as it was.
                                if (SqlHelper.ExecuteUpdate(cmd))
                                {
                                    Database.DbLogon.SystemConfiguration.AccountingSettings.SalesTaxPostDate = reportDate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Ret;
        }

        /// <summary>
        /// Sets the section on taxReport in place and returns a second row only for use tax. For
        /// example, status Tax with method LineTax and ShipCounty "X" puts the original in UseTax
        /// and returns a copy in UseTaxByCounty with Sort1 set to "X"; every other case returns
        /// null.
        /// </summary>
        private static MonthEndTaxReport ResolveSort(MonthEndTaxReport taxReport, MonthEndTaxReportFind find)
        {
            MonthEndTaxReport Ret = null;
            // A Tax status whose method is none of SalesTax, UseTax or LineTax leaves the section
            // unchanged.
            if (taxReport.TaxStatus == TaxStatus.Tax)
            {
                if (taxReport.TaxMethod == TaxMethod.SalesTax)
                {
                    taxReport.ReportSection = MonthEndTaxType.SalesTax;
                }
                else if (taxReport.TaxMethod == TaxMethod.UseTax || taxReport.TaxMethod == TaxMethod.LineTax)
                {
                    taxReport.ReportSection = MonthEndTaxType.UseTax;
                }
            }
            else if (taxReport.TaxStatus == TaxStatus.Exempt)
            {
                taxReport.ReportSection = MonthEndTaxType.Exempt;
            }
            else if (taxReport.TaxStatus == TaxStatus.Resale)
            {
                taxReport.ReportSection = MonthEndTaxType.Resale;
            }
            else if (taxReport.TaxStatus == TaxStatus.CanadaPST)
            {
                taxReport.ReportSection = MonthEndTaxType.CanadaPST;
            }
            else if (taxReport.TaxStatus == TaxStatus.CanadaGST)
            {
                taxReport.ReportSection = MonthEndTaxType.CanadaGST;
            }
            else if (taxReport.TaxStatus == TaxStatus.CanadaAll)
            {
                taxReport.ReportSection = MonthEndTaxType.GSTPSTExempt;
            }

            // This check is only reached as true when the status is Tax and the method is UseTax
            // or LineTax, because the other branches never assign UseTax.
            if (taxReport.ReportSection == MonthEndTaxType.UseTax)
            {
                Ret = new MonthEndTaxReport(taxReport, MonthEndTaxType.UseTaxByCounty, taxReport.ShipCounty, "", "");
            }
            return Ret;
        }
    }
}
