/*
 * Turns an accounts-receivable report request into SQL conditions that are appended to the
 * inherited SqlCommand text. The constructor calls Reset, so a new filter starts with ReportType
 * Unknown, blank names and salesperson, an empty date range and no store list. ApplyFilters always
 * adds the non-voided invoice restriction first. It then adds the delivery, balance and date
 * conditions chosen by ReportType, and last the customer name, store and salesperson conditions.
 * Each appended clause starts with AND, so it extends whatever condition the command text already
 * holds.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find.AR
{
    public class ArDueButtonFilter : AbstractFindFilter
    {
        /// <summary>
        /// Reset runs here so every property holds its default before any caller sets it.
        /// </summary>
        public ArDueButtonFilter() : base(null, null, "AR", null) 
        {
            this.Reset();
        }

        protected override string RefreshListColumn
        {
            get { return null; }
        }

        public ArReportType ReportType { get; set; }

        public string CustomerFirstName { get; set; }

        public string CustomerLastName { get; set; }

        public ValueRange<Date> DateRange { get; set; }

        public System.Collections.Generic.List<int> Stores { get; set; }

        public string Salesperson { get; set; }

        /// <summary>
        /// Blank names and salesperson are skipped by ApplyFilters, and Unknown matches no report
        /// case, so after Reset only the voided and type restriction and the store call remain.
        /// </summary>
        public override void Reset()
        {
            ReportType = ArReportType.Unknown;
            CustomerFirstName = "";
            CustomerLastName = "";
            DateRange = new ValueRange<Zenlavo.Model.Types.Date>();
            Stores = null;
            Salesperson = "";
        }

        protected override void ApplyFilters()
        {
            // Added for every report type, including Unknown and AllAccountActivity, without
            // setting FilterActive: voided invoices are dropped and only Inv_Type values ' ' and
            // 'O' are kept.
            SqlCommand.CommandText += " AND [Voided]=0 AND Inv_Type IN (' ', 'O') ";

            // Unknown, and any value without a case, adds nothing here. Delivered invoices are
            // told apart from undelivered ones by whether AgeFrom and Del_Date are empty strings,
            // and each report applies the date range to its own column.
            switch (ReportType)
            {
                case ArReportType.DeliveredInvoicesWithBalance:
                    {
                        SqlCommand.CommandText += " AND ([AgeFrom]<>'' AND [Del_Date]<>'' AND [Balance]<>0) ";
                        // Delivered reports range on the delivery date, the undelivered report
                        // below ranges on Inv_Date, and InvoicedButNotDelivered ranges on
                        // InvPrtDate.
                        AddRangeClause("[Del_Date]", DateRange, false);
                        FilterActive = true;
                        break;
                    }
                case ArReportType.UnDeliveredInvoices:
                    {
                        SqlCommand.CommandText += " AND ([AgeFrom]='' AND [Del_Date]='') ";
                        AddRangeClause("[Inv_Date]", DateRange, false);
                        FilterActive = true;
                        break;
                    }
                case ArReportType.DeliveredInvoicesWithBalanceAndUnDeliveredInvoices:
                    {
                        // This report mixes delivered invoices that still carry a balance with
                        // undelivered ones. A single date column cannot cover both, so each bound
                        // below is tested against AgeFrom for delivered invoices and Inv_Date for
                        // undelivered ones.
                        SqlCommand.CommandText += " AND (([AgeFrom]<>'' AND [Del_Date]<>'' AND Balance<>0) OR ([AgeFrom]='' AND [Del_Date]='')) ";

                        if (DateRange != null)
                        {
                            // A From equal to MinZenlavoDate counts as open-ended, like a null
                            // one, and adds no lower bound; the same holds for MaxZenlavoDate as
                            // To. For example, a range with only To set produces just the @DTo
                            // clause.
                            if (DateRange.From != null && DateRange.From != Zenlavo.Model.Types.Date.MinZenlavoDate)
                            {
                                SqlCommand.CommandText += " AND (([AgeFrom]<>'' AND [AgeFrom]>=@DFrom) OR ([AgeFrom]='' AND [Inv_Date]>=@DFrom)) ";
                                SqlHelper.AddWithValue(SqlCommand, "@DFrom", DateRange.From);
                            }
                            if (DateRange.To != null && DateRange.To != Zenlavo.Model.Types.Date.MaxZenlavoDate)
                            {
                                SqlCommand.CommandText += " AND (([AgeFrom]<>'' AND [AgeFrom]<=@DTo) OR ([AgeFrom]='' AND [Inv_Date]<=@DTo)) ";
                                SqlHelper.AddWithValue(SqlCommand, "@DTo", DateRange.To);
                            }
                        }

                        FilterActive = true;
                        break;
                    }
                // This is the only case that leaves FilterActive unchanged; it adds no delivery
                // condition, just an Inv_Date range.
                case ArReportType.AllAccountActivity:
                    {
                        AddRangeClause("[Inv_Date]", DateRange, false);
                        break;
                    }
                case ArReportType.InvoicedButNotDelivered:
                    {
                        // Only AgeFrom is tested here, so Del_Date may hold any value.
                        SqlCommand.CommandText += " AND [AgeFrom]='' ";
                        AddRangeClause("[InvPrtDate]", DateRange, false);
                        FilterActive = true;
                        break;
                    }
                case ArReportType.AllDeliveredInvoices:
                    {
                        SqlCommand.CommandText += " AND ([AgeFrom]<>'' AND [Del_Date]<>'') ";
                        AddRangeClause("[Del_Date]", DateRange, false);
                        FilterActive = true;
                        break;
                    }
            }

            // Either name alone is enough. Both are passed to Customer.Format, and the result is
            // matched against Cust_Name through AddLikeClause.
            if (!string.IsNullOrWhiteSpace(CustomerFirstName) || !string.IsNullOrWhiteSpace(CustomerLastName))
            {
                AddLikeClause("[Cust_Name]", Zenlavo.Model.Common.Customer.Format(CustomerFirstName, CustomerLastName), false, false, false);
            }

            // Called on every run, even when Stores is null; the stores are checked against the
            // Store column with the OrderEntry visibility flag.
            ApplyFilteredStores("[Store]", Stores, Zenlavo.Model.Flags.StoreVisibleType.OrderEntry, false);

            if (!string.IsNullOrWhiteSpace(Salesperson))
            {
                // One @Salesman parameter serves both columns, so the salesperson matches as
                // either the first or the second salesman on the invoice.
                SqlCommand.CommandText += " AND ([Salesman1]=@Salesman OR [Salesman2]=@Salesman) ";
                SqlHelper.AddWithValue(SqlCommand, "@Salesman", Salesperson);
                FilterActive = true;
            }
        }
    }
}
