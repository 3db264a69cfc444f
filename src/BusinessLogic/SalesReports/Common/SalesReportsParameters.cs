/*
 * Gathers every filter the sales reports accept into one object that can be written to and read
 * from JSON, and turns those filters into SQL conditions. Each report-specific parameter class has
 * a constructor here that starts from the defaults and copies only the fields that report uses.
 * The quote and orders-quotes-profit constructors then fix Report to their own report, while the
 * open-orders one copies Report from its source. BuildSql appends AND-joined conditions and their
 * parameters to a command the caller has already started; those conditions use the aliases A, B,
 * C, D and E, which the caller's query must define. While building, it sets FilterActive and
 * LineFilterActive, so those flags are meaningful only after BuildSql has run.
 */
using Newtonsoft.Json;
using Zenlavo.BusinessLogic.SalesReports.OpenOrdersReport;
using Zenlavo.BusinessLogic.SalesReports.OrdersQuotesProfitReport;
using Zenlavo.BusinessLogic.SalesReports.QuoteReport;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.SalesReports.Common
{
    public class SalesReportsParameters
    {
        /// <summary>
        /// Sets the defaults that every other constructor starts from through this(): no dates,
        /// empty lists, empty strings, zero ranges, Delivered order status, Order report type, Open
        /// quote status and IncludePPB. With these defaults BuildSql adds only the invoice-type IN
        /// clause, limited to ' ' and 'O', and the Voided=0 condition.
        /// </summary>
        public SalesReportsParameters()
        {
            FilterActive = false;
            LineFilterActive = false;

            Report = WhichReport.Any;

            OrderStatus = SaleStatus.Delivered;
            ReportType = ReportType.Order;

            BeginDate = null;
            EndDate = null;
            MeasureDateFrom = null;
            MeasureDateTo = null;
            EstDeliveryDateFrom = null;
            EstDeliveryDateTo = null;
            QuoteDateFrom = null;
            QuoteDateTo = null;
            ExportDateFrom = null;
            ExportDateTo = null;

            ConvertedDaysFrom = 0;
            ConvertedDaysTo = 0;

            QuoteStatus = QuoteStatus.Open;

            // The lists start empty rather than null because BuildSql reads Count on each of them
            // without checking for null.
            Stores = new List<int>();
            Salespersons = new List<string>();
            CustomerTypes = new List<string>();
            ProductCodes = new List<string>();

            IncludeClaims = false;
            IncludeNoLines = false;
            IncludeAllLinesAssigned = false;
            IncludeNotes = false;
            IncludeVoided = false;

            PercentPartialBilled = PercentPartialBilled.IncludePPB;

            GrossProfitFrom = 0;
            GrossProfitTo = 0;

            AdSources = new List<int>();
            ContractTypes = new List<int>();
            OrderTypes = new List<int>();
            ServiceTypes = new List<int>();

            JobNumber = "";
            CustomerSeqNum = 0;
            CustomerName = "";

            Supplier = "";
            Manufacturer = "";
            Style = "";

            InvoiceNumber = "";
        }

        /// <summary>
        /// Used for the open-orders reports. Report is copied from the source, so it decides
        /// whether BuildSql adds the C.Status clause, which it does only for OpenOrdersHeader or
        /// OpenOrdersLine. OrderStatus keeps Delivered and IncludeClaims stays false, so the
        /// invoice types are limited to ' ' and 'O', and no BeginDate/EndDate range is added.
        /// </summary>
        public SalesReportsParameters(OpenOrdersParameters parameters) : this()
        {
            // Transfer values from report's Parameters object
            this.MeasureDateFrom = parameters.MeasureDateFrom;
            this.MeasureDateTo = parameters.MeasureDateTo;
            this.EstDeliveryDateFrom = parameters.EstDeliveryDateFrom;
            this.EstDeliveryDateTo = parameters.EstDeliveryDateTo;
            // List properties are assigned by reference, so this object and the source share the
            // same List instances; a null list on the source would make BuildSql throw when it
            // reads Count.
            this.Stores = parameters.Stores;
            this.Salespersons = parameters.Salespersons;
            this.CustomerTypes = parameters.CustomerTypes;
            this.ProductCodes = parameters.ProductCodes;
            this.IncludeAllLinesAssigned = parameters.IncludeAllLinesAssigned;
            this.Supplier = parameters.Supplier;
            this.Report = parameters.Report;
            this.InvoiceNumber = parameters.InvoiceNumber;
        }

        /// <summary>
        /// Report is always set to QuoteReport here, which is what makes BuildSql apply
        /// QuoteStatus. OrderStatus stays Delivered and BeginDate/EndDate stay null, so the dates
        /// come only from the quote range on Inv_Date and the export range on Del_Date.
        /// </summary>
        public SalesReportsParameters(QuoteReportParameters parameters) : this()
        {
            // Transfer values from report's Parameters object
            this.QuoteDateFrom = parameters.QuoteDateFrom;
            this.QuoteDateTo = parameters.QuoteDateTo;
            this.ExportDateFrom = parameters.ExportDateFrom;
            this.ExportDateTo = parameters.ExportDateTo;
            this.Stores = parameters.Stores;
            this.Salespersons = parameters.Salespersons;
            this.CustomerTypes = parameters.CustomerTypes;
            this.AdSources = parameters.AdSources;
            this.ContractTypes = parameters.ContractTypes;
            this.OrderTypes = parameters.OrderTypes;
            this.ServiceTypes = parameters.ServiceTypes;
            // With the source defaults of 0 and 99999, BuildSql adds only the upper converted-days
            // bound.
            this.ConvertedDaysFrom = parameters.ConvertedDaysFrom;
            this.ConvertedDaysTo = parameters.ConvertedDaysTo;
            this.QuoteStatus = parameters.QuoteStatus;
            this.Report = WhichReport.QuoteReport;
        }

        /// <summary>
        /// Copies the period and the gross-profit range. Report is set to OrdersQuotesProfit, which
        /// is the only report for which BuildSql applies GrossProfitFrom/To.
        /// </summary>
        public SalesReportsParameters(OrdersQuotesProfitParameters parameters) : this()
        {
            // Transfer values from report's Parameters object

            this.ReportType = parameters.ReportType;
            this.BeginDate = parameters.BeginDate;
            this.EndDate = parameters.EndDate;
            this.Stores = parameters.Stores;
            this.Salespersons = parameters.Salespersons;
            this.CustomerTypes = parameters.CustomerTypes;
            this.GrossProfitFrom = parameters.GrossProfitFrom;
            this.GrossProfitTo = parameters.GrossProfitTo;

            // UndeliveredOnly maps to Written, which ranges over Inv_Date and, once a date bound
            // is given, also requires an empty Del_Date; otherwise Both ranges over Inv_Date
            // alone. Either status lets the invoice-type list include 'A' and 'C'.
            if (parameters.UndeliveredOnly)
            {
                this.OrderStatus = SaleStatus.Written;
            }
            else
            {
                this.OrderStatus = SaleStatus.Both;
            }

            this.Report = WhichReport.OrdersQuotesProfit;
        }

        /// <summary>
        /// This is an output of BuildSql rather than an input, so it is left out of JSON. BuildSql
        /// clears it at the start and sets it to true for most clauses that change which rows are
        /// returned.
        /// </summary>
        [JsonIgnore]
        public bool FilterActive { get; set; }

        /// <summary>
        /// Also an output, set by every clause that references columns of C, D or E. BuildSql only
        /// ever sets it to true; only the constructor sets it to false.
        /// </summary>
        [JsonIgnore]
        public bool LineFilterActive { get; set; }

        /// <summary>
        /// The value passed to ZenlavoEnumConverter here matches the constructor default, as it
        /// does for the other enum properties in this class.
        /// </summary>
        [JsonConverter(typeof(ZenlavoEnumConverter), WhichReport.Any)]
        [JsonProperty]
        public WhichReport Report { get; set; }

        [JsonConverter(typeof(ZenlavoEnumConverter), SaleStatus.Delivered)]
        [JsonProperty]
        public SaleStatus OrderStatus { get; set; }

        [JsonConverter(typeof(ZenlavoEnumConverter), ReportType.Order)]
        [JsonProperty]
        public ReportType ReportType { get; set; }
        /// <summary>
        /// Date is a reference type here; null means "no bound", and BuildSql then leaves out that
        /// side of the range.
        /// </summary>
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date BeginDate { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date EndDate { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date MeasureDateFrom { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date MeasureDateTo { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date EstDeliveryDateFrom { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date EstDeliveryDateTo { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date QuoteDateFrom { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date QuoteDateTo { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date ExportDateFrom { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter))]
        [JsonProperty]
        public Date ExportDateTo { get; set; }

        [JsonConverter(typeof(ZenlavoEnumConverter), QuoteStatus.Open)]
        [JsonProperty]
        public QuoteStatus QuoteStatus { get; set; }

        /// <summary>
        /// A value of 0 or less leaves out that side of the converted-days range in BuildSql.
        /// </summary>
        [JsonProperty]
        public int ConvertedDaysFrom { get; set; }

        [JsonProperty]
        public int ConvertedDaysTo { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public List<string> Salespersons { get; set; }
        [JsonProperty]
        public List<string> CustomerTypes { get; set; }

        [JsonProperty]
        public List<string> ProductCodes { get; set; }

        [JsonProperty]
        public bool IncludeClaims { get; set; }

        [JsonProperty]
        public bool IncludeNoLines { get; set; }
        [JsonProperty]
        public bool IncludeAllLinesAssigned { get; set; }
        [JsonProperty]
        public bool IncludeNotes { get; set; }
        [JsonProperty]
        public bool IncludeVoided { get; set; }

        [JsonConverter(typeof(ZenlavoEnumConverter), PercentPartialBilled.IncludePPB)]
        [JsonProperty]
        public PercentPartialBilled PercentPartialBilled { get; set; }

        /// <summary>
        /// This range is compared with B.ProfitPercent only for the OrdersQuotesProfit report; a
        /// value of 0 or less means no bound.
        /// </summary>
        [JsonProperty]
        public double GrossProfitFrom { get; set; }

        [JsonProperty]
        public double GrossProfitTo { get; set; }

        [JsonProperty]
        public List<int> AdSources { get; set; }

        [JsonProperty]
        public List<int> ContractTypes { get; set; }

        [JsonProperty]
        public List<int> OrderTypes { get; set; }

        [JsonProperty]
        public List<int> ServiceTypes { get; set; }

        [JsonProperty]
        public string JobNumber { get; set; }

        /// <summary>
        /// A value of 0 means no customer filter.
        /// </summary>
        [JsonProperty]
        public int CustomerSeqNum { get; set; }
        [JsonProperty]
        public string CustomerName { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public string Manufacturer { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Each condition this method writes begins with AND, so the command text must already end
        /// in a WHERE clause that such a condition can extend. The command is changed in place, and
        /// the only other results are FilterActive and LineFilterActive.
        /// </summary>
        public void BuildSql(SqlCommand command)
        {
            this.FilterActive = false;

            // Both and Written add 'A' and 'C' to the allowed Inv_Type values, while any other
            // status, such as Delivered, allows only ' ' and 'O'. IncludeClaims adds 'L' in either
            // case; for example, Written with claims gives ' ', 'A', 'C', 'L', 'O'.
            if ((OrderStatus == SaleStatus.Both) || (OrderStatus == SaleStatus.Written))
            {
                if (IncludeClaims)
                {
                    SqlHelper.AddSqlInClause<string>(command, "InvTypes", "A.[Inv_Type]", new List<string> { " ", "A", "C", "L", "O" }, false, false);
                }
                else
                {
                    SqlHelper.AddSqlInClause<string>(command, "InvTypes", "A.[Inv_Type]", new List<string> { " ", "A", "C", "O" }, false, false);
                }
            }
            else
            {
                if (IncludeClaims)
                {
                    SqlHelper.AddSqlInClause<string>(command, "InvTypes", "A.[Inv_Type]", new List<string> { " ", "L", "O" }, false, false);
                }
                else
                {
                    SqlHelper.AddSqlInClause<string>(command, "InvTypes", "A.[Inv_Type]", new List<string> { " ", "O" }, false, false);
                }
            }

            // The order status chooses which date column the BeginDate/EndDate range applies to.
            // For Written the range is on Inv_Date, and an empty Del_Date is also required once
            // either bound is given. For example, BeginDate set with EndDate null gives
            // Inv_Date>=@BegDate plus Del_Date=''; with no bound at all, no Del_Date condition is
            // added.
            if (OrderStatus == SaleStatus.Written)
            {
                bool includeDelDate = false;

                if (BeginDate != null)
                {
                    command.CommandText += " AND A.[Inv_Date]>=@BegDate ";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                    FilterActive = true;
                    includeDelDate = true;
                }
                if (EndDate != null)
                {
                    command.CommandText += " AND A.[Inv_Date]<=@EndDate ";
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                    FilterActive = true;
                    includeDelDate = true;
                }

                if (includeDelDate)
                {
                    command.CommandText += " AND A.[Del_Date]='' ";
                }
            }
            else if (OrderStatus == SaleStatus.Delivered)
            {
                // For Delivered, the same range applies to Del_Date instead.
                if (BeginDate != null)
                {
                    command.CommandText += " AND A.[Del_Date]>=@BegDate ";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                    FilterActive = true;
                }
                if (EndDate != null)
                {
                    command.CommandText += " AND A.[Del_Date]<=@EndDate ";
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                    FilterActive = true;
                }
            }
            else
            {
                // This branch serves Both and any status other than Written or Delivered.
                if (BeginDate != null)
                {
                    // in constrast to Written only using the written date and not including the deldate = '' so
                    // some bills will show up in both the written and the bill only reports
                    command.CommandText += " AND A.[Inv_Date]>=@BegDate ";
                    SqlHelper.AddWithValue(command, "@BegDate", BeginDate);
                    FilterActive = true;
                }
                if (EndDate != null)
                {
                    command.CommandText += " AND A.[Inv_Date]<=@EndDate ";
                    SqlHelper.AddWithValue(command, "@EndDate", EndDate);
                    FilterActive = true;
                }
            }

            // The quote and export ranges are added whenever they are given, whatever the report,
            // and unlike the order-date range they do not set FilterActive. They use their own
            // parameter names, so they can appear alongside @BegDate/@EndDate on the same columns.
            if (QuoteDateFrom != null)
            {
                command.CommandText += " AND A.[Inv_Date]>=@BegQuoteDate ";
                SqlHelper.AddWithValue(command, "@BegQuoteDate", QuoteDateFrom);
            }
            if (QuoteDateTo != null)
            {
                command.CommandText += " AND A.[Inv_Date]<=@EndQuoteDate ";
                SqlHelper.AddWithValue(command, "@EndQuoteDate", QuoteDateTo);
            }

            if (ExportDateFrom != null)
            {
                command.CommandText += " AND A.[Del_Date]>=@BegExportDate ";
                SqlHelper.AddWithValue(command, "@BegExportDate", ExportDateFrom);
            }
            if (ExportDateTo != null)
            {
                command.CommandText += " AND A.[Del_Date]<=@EndExportDate ";
                SqlHelper.AddWithValue(command, "@EndExportDate", ExportDateTo);
            }

            // QuoteStatus matters only for the quote report: Open requires an empty Del_Date,
            // Exported requires a non-empty one, and any other value, such as Both, adds nothing.
            if (Report == WhichReport.QuoteReport)
            {
                if (QuoteStatus == QuoteStatus.Open)
                {
                    command.CommandText += " AND A.[Del_Date]='' ";
                }
                else if (QuoteStatus == QuoteStatus.Exported)
                {
                    command.CommandText += " AND A.[Del_Date]<>'' ";
                }
            }
            // The difference between dbo.D1 applied to Del_Date and to Inv_date is tested against
            // the bounds. A bound is added only when it is positive, and the upper one only when
            // it exceeds the lower one. For example, From 0 and To 99999 gives just <= 99999, From
            // 10 and To 5 gives just >= 10, and From 7 and To 7 gives just >= 7.
            if (ConvertedDaysFrom > 0)
            {
                command.CommandText += " AND (dbo.D1(A.Del_Date) - dbo.D1(A.Inv_date)) >= @ConvertedDaysFrom ";
                SqlHelper.AddWithValue(command, "@ConvertedDaysFrom", ConvertedDaysFrom);
            }
            if (ConvertedDaysTo > 0 && ConvertedDaysTo > ConvertedDaysFrom)
            {
                command.CommandText += " AND (dbo.D1(A.Del_Date) - dbo.D1(A.Inv_date)) <= @ConvertedDaysTo ";
                SqlHelper.AddWithValue(command, "@ConvertedDaysTo", ConvertedDaysTo);
            }

            // The measure-date and Prom_Date ranges follow; each side is optional, and each one
            // given sets FilterActive.
            if (MeasureDateFrom != null)
            {
                command.CommandText += " AND A.[MeasureDate]>=@MeasureDateB ";
                SqlHelper.AddWithValue(command, "@MeasureDateB", MeasureDateFrom);
                FilterActive = true;
            }
            if (MeasureDateTo != null)
            {
                command.CommandText += " AND A.[MeasureDate]<=@MeasureDateE ";
                SqlHelper.AddWithValue(command, "@MeasureDateE", MeasureDateTo);
                FilterActive = true;
            }
            if (EstDeliveryDateFrom != null)
            {
                command.CommandText += " AND A.[Prom_Date]>=@EstDelDateB ";
                SqlHelper.AddWithValue(command, "@EstDelDateB", EstDeliveryDateFrom);
                FilterActive = true;
            }
            if (EstDeliveryDateTo != null)
            {
                command.CommandText += " AND A.[Prom_Date]<=@EstDelDateE ";
                SqlHelper.AddWithValue(command, "@EstDelDateE", EstDeliveryDateTo);
                FilterActive = true;
            }

            // An empty list adds nothing; a non-empty list becomes an IN clause on the matching A
            // column, built through SqlHelper.
            if (Stores.Count > 0)
            {
                SqlHelper.AddSqlInClause<int>(command, "CurrentStoresSelected", "A.[Store]", Stores, true, false);
                FilterActive = true;
            }

            // A salesperson matches when listed in either Salesman1 or Salesman2. The two IN
            // clauses are wrapped in one parenthesised group so the OR cannot combine with the
            // surrounding AND conditions.
            if (Salespersons.Count > 0)
            {
                command.CommandText += " AND (";
                SqlHelper.AddSqlInClause<string>(command, "Salesman1", "A.[Salesman1]", Salespersons, false, false);
                command.CommandText += " OR ";
                SqlHelper.AddSqlInClause<string>(command, "Salesman2", "A.[Salesman2]", Salespersons, false, false);
                command.CommandText += ") ";
                FilterActive = true;
            }

            // Customer type names are turned into Job_Type flag values by
            // JobType.GetCustomerTypeFlag, one value per entry, before the IN clause is built.
            if (CustomerTypes.Count > 0)
            {
                var jobTypes = new List<int>();

                foreach (var customerType in CustomerTypes)
                {
                    jobTypes.Add(JobType.GetCustomerTypeFlag(customerType));
                }

                SqlHelper.AddSqlInClause<int>(command, "JobType", "A.[Job_Type]", jobTypes, true, false);
                FilterActive = true;
            }

            // Product codes test line rows in C, so LineFilterActive is set as well.
            if (ProductCodes.Count > 0)
            {
                SqlHelper.AddSqlInClause<string>(command, "@PrCode", "C.[Pr_Code]", ProductCodes, true, false);
                FilterActive = true;
                LineFilterActive = true;
            }

            // Voided rows are excluded unless IncludeVoided is set; including them drops the
            // condition but still counts as an active filter.
            if (!IncludeVoided)
            {
                command.CommandText += " AND A.[Voided]=0 ";
            }
            else
            {
                FilterActive = true;
            }

            // The open-order reports always require an empty Del_Date and restrict C.Status to
            // three values, or to seven with IncludeAllLinesAssigned. Only the wider set marks
            // FilterActive, while both sets mark LineFilterActive.
            if (Report == WhichReport.OpenOrdersHeader || Report == WhichReport.OpenOrdersLine)
            {
                command.CommandText += " AND A.[Del_Date] = '' ";
                if (IncludeAllLinesAssigned)
                {
                    command.CommandText += " AND C.[Status] IN (' ','O','P','R','D','S','C') ";
                    FilterActive = true;
                    LineFilterActive = true;
                }
                else
                {
                    command.CommandText += " AND C.[Status] IN (' ','O','P') ";
                    LineFilterActive = true;
                }
            }

            // IncludePPB adds no condition; ExcludePPB and OnlyPPB test dbo.IsPercentBillingGroup
            // on Inv_Num for false and for true.
            if (PercentPartialBilled == PercentPartialBilled.ExcludePPB)
            {
                command.CommandText += " AND dbo.IsPercentBillingGroup(A.[Inv_Num]) = false ";
                FilterActive = true;
            }
            if (PercentPartialBilled == PercentPartialBilled.OnlyPPB)
            {
                command.CommandText += " AND dbo.IsPercentBillingGroup(A.[Inv_Num]) = true ";
                FilterActive = true;
            }

            // Gross-profit bounds on B.ProfitPercent apply only to this report and only when
            // positive, and both ReportType branches write the same condition. For example,
            // GrossProfitFrom 20 with GrossProfitTo 0 gives only ProfitPercent >= @GPFROM, with
            // @GPFROM set to 20.
            if (Report == WhichReport.OrdersQuotesProfit)
            {
                if (GrossProfitFrom > 0)
                {
                    if (ReportType == ReportType.Order)
                    {
                        command.CommandText += " AND B.ProfitPercent >= @GPFROM ";
                        SqlHelper.AddWithValue(command, "@GPFROM", GrossProfitFrom);
                    }
                    else
                    {
                        command.CommandText += " AND B.ProfitPercent >= @GPFROM ";
                        SqlHelper.AddWithValue(command, "@GPFROM", GrossProfitFrom);
                    }

                    FilterActive = true;
                }

                if (GrossProfitTo > 0)
                {
                    if (ReportType == ReportType.Order)
                    {
                        command.CommandText += " AND B.ProfitPercent <= @GPTO ";
                        SqlHelper.AddWithValue(command, "@GPTO", GrossProfitTo);
                    }
                    else
                    {
                        command.CommandText += " AND B.ProfitPercent <= @GPTO ";
                        SqlHelper.AddWithValue(command, "@GPTO", GrossProfitTo);
                    }

                    FilterActive = true;
                }
            }

            // The remaining ID lists follow the same rule as Stores.
            if (AdSources.Count > 0)
            {
                SqlHelper.AddSqlInClause<int>(command, "AdSource", "A.[AdSource]", AdSources, true, false);
                FilterActive = true;
            }

            if (ContractTypes.Count > 0)
            {
                SqlHelper.AddSqlInClause<int>(command, "ContractType", "A.[ContractType]", ContractTypes, true, false);
                FilterActive = true;
            }

            if (OrderTypes.Count > 0)
            {
                SqlHelper.AddSqlInClause<int>(command, "OrderType", "A.[OrderType]", OrderTypes, true, false);
                FilterActive = true;
            }

            if (ServiceTypes.Count > 0)
            {
                SqlHelper.AddSqlInClause<int>(command, "ServiceType", "A.[ServiceType]", ServiceTypes, true, false);
                FilterActive = true;
            }

            // A blank or whitespace-only string, or a CustomerSeqNum of 0, means no filter; each
            // value that is given becomes an equality test.
            if (!string.IsNullOrWhiteSpace(JobNumber))
            {
                command.CommandText += " AND A.[JobNumber] = @JobNumber ";
                SqlHelper.AddWithValue(command, "@JobNumber", JobNumber);
                FilterActive = true;
            }

            if (CustomerSeqNum != 0)
            {
                command.CommandText += " AND A.[CustSeqNum] = @CustSeqNum ";
                SqlHelper.AddWithValue(command, "@CustSeqNum", CustomerSeqNum);
                FilterActive = true;
            }

            // Supplier, Manufacturer, Style and InvoiceNumber test line-level columns, so each one
            // also sets LineFilterActive.
            if (!string.IsNullOrWhiteSpace(Supplier))
            {
                command.CommandText += " AND C.[Supplier] = @Supplier ";
                SqlHelper.AddWithValue(command, "@Supplier", Supplier);
                FilterActive = true;
                LineFilterActive = true;
            }

            if (!string.IsNullOrWhiteSpace(Manufacturer))
            {
                // Manufacturer matches when either D.Manf or E.Manf equals it.
                command.CommandText += " AND (D.[Manf] = @Manufacturer or E.[Manf] = @Manufacturer) ";
                SqlHelper.AddWithValue(command, "@Manufacturer", Manufacturer);
                FilterActive = true;
                LineFilterActive = true;
            }

            if (!string.IsNullOrWhiteSpace(Style))
            {
                command.CommandText += " AND C.[Style] = @Style ";
                SqlHelper.AddWithValue(command, "@Style", Style);
                FilterActive = true;
                LineFilterActive = true;
            }

            if (!string.IsNullOrWhiteSpace(InvoiceNumber))
            {
                // InvoiceNumber is compared with C.Inv_Num, not with A.Inv_Num.
                command.CommandText += " AND C.[Inv_Num] = @InvNum ";
                SqlHelper.AddWithValue(command, "@InvNum", InvoiceNumber);
                FilterActive = true;
                LineFilterActive = true;
            }
        }
    }
}
