/*
 * Builds the row filter for the AR statement, aging and collections reports by appending SQL
 * conditions and parameters to the command the base filter prepares, each starting with AND. The
 * constructor calls Reset, so every option starts at its default until the caller sets it.
 * ApplyFilters reads the options in a fixed order: it picks the collections or statement base
 * conditions, then the age cutoff, then the collections report scope, then customer name, store,
 * customer type, salesperson, balance and hold limits. FilterActive is set whenever one of these
 * conditions is added.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Find
{
    public class ARStatementFind : AbstractFindFilter
    {
        protected override string RefreshListColumn => null;

        public Date AgeFrom { get; set; }
        public string Name { get; set; }
        public int Period1Start { get; set; }
        public int Period2Start { get; set; }
        public int Period3Start { get; set; }
        public int Period4Start { get; set; }
        public AgeByType AgeBy { get; set; }
        public List<int> CustomerTypes { get; set; }
        public List<string> Salespersons { get; set; }
        public List<int> Stores { get; set; }
        public bool CombineStores { get; set; }
        public List<int> RemarksToPrint { get; set; }
        public bool IncludeInvoicesOnHold { get; set; }
        public bool IncludeNotJobCosted { get; set; }
        public bool ExcludeCreditBalances { get; set; }
        public bool ShowRetainage { get; set; }
        public MiniumnAgeToIncludeType MinimumAgeToInclude { get; set; }
        public AgingInnerGroup AgeingInnerGroup { get; set; }
        public bool DoingCollectionsReport { get; set; }
        public bool DoingStatements { get; set; }
        public bool DoingAging { get; set; }
        public ARDetailReportOption ARDetailReportOption { get; set; }
        public ValueRange<Date> CollectionsAgeFrom { get; set; }

        public ARStatementFind()
            : base("rf_fv_Header", "[Header].[Seqnum]", "ARSF")
        {
            // Reset sets ARDetailReportOption to AllAccountActivity, which keeps the job-costed
            // check in ApplyFilters turned off until the caller picks another option.
            Reset();
        }

        public override void Reset()
        {
            AgeFrom = null;
            Name = "";
            Period1Start = 0;
            Period2Start = 0;
            Period3Start = 0;
            Period4Start = 0;
            AgeBy = AgeByType.Order;
            CustomerTypes = null;
            Salespersons = null;
            Stores = null;
            CombineStores = false;
            RemarksToPrint = null;
            IncludeInvoicesOnHold = false;
            IncludeNotJobCosted = false;
            ExcludeCreditBalances = false;
            ShowRetainage = false;
            MinimumAgeToInclude = MiniumnAgeToIncludeType.Current;
            CollectionsAgeFrom = null;
            DoingCollectionsReport = false;
            DoingStatements = false;
            DoingAging = false;
            ARDetailReportOption = ARDetailReportOption.AllAccountActivity;
        }

        protected override void ApplyFilters()
        {
            // Voided rows are always left out, whatever else is set.
            AddEqualsClause("[Voided]", 0, true);
            // On the collections path CollectionsAgeFrom must be non-null, since both its From and
            // To are read at once; the same @ColAgeFrom and @ColAgeTo parameters are used again by
            // the DeliveredOrBilled age case below.
            if (DoingCollectionsReport)
            {
                SqlCommand.CommandText +=
                    " AND NOT ([Date_Paid] < @ColAgeFrom AND [Date_Paid] > @ColAgeTo) AND [AgeFrom] > '' AND [Inv_Type] != 'L' ";
                SqlHelper.AddWithValue(SqlCommand, "@ColAgeFrom", CollectionsAgeFrom.From);
                SqlHelper.AddWithValue(SqlCommand, "@ColAgeTo", CollectionsAgeFrom.To);
                FilterActive = true;
            }
            else
            {
                // The two placeholders are filled in the next statement; for example, with
                // ExcludeCreditBalances set and AgeBy Due the text gains " AND (Round([Balance],2)
                // != 0)  AND [AgeFrom] > '' AND [Inv_Type] In ('','O') ", and with neither it
                // gains only the Inv_Type test.
                SqlCommand.CommandText += " {0} {1} AND [Inv_Type] In ('','O') ";
                SqlCommand.CommandText =
                    string.Format(
                        SqlCommand.CommandText,
                        ExcludeCreditBalances ? " AND (Round([Balance],2) != 0) " : "",
                        Utilities.Inlist(AgeBy, AgeByType.DeliveredOrBilled, AgeByType.Due) ? " AND [AgeFrom] > ''" : "");
                FilterActive = true;
            }

            // The age cutoff is added for every run except statements with no AgeFrom, so
            // statements without a date are not limited by age.
            if (!DoingStatements || AgeFrom != null)
            {
                switch (AgeBy)
                {
                    // DeliveredOrBilled adds a date condition only for the collections report;
                    // otherwise it adds nothing here and no @AgeFrom parameter.
                    case AgeByType.DeliveredOrBilled:
                        if (DoingCollectionsReport)
                        {
                            SqlCommand.CommandText +=
                                " AND ([Header].[AgeFrom] >= @ColAgeFrom AND [Header].[AgeFrom] <= @ColAgeTo) ";
                        }

                        break;
                    // Each of the other three cases compares a different header date with @AgeFrom
                    // and adds the parameter once inside its own case, so it is never added twice.
                    case AgeByType.Invoiced:
                        SqlCommand.CommandText += " AND [Header].[Inv_Date] != '' AND [Header].[InvPrtDate] <= @AgeFrom ";
                        SqlHelper.AddWithValue(SqlCommand, "@AgeFrom", AgeFrom);
                        break;
                    case AgeByType.Due:
                        // A blank Due_Date falls back to AgeFrom, so rows without a due date are
                        // still cut off by AgeFrom.
                        SqlCommand.CommandText +=
                            " AND (([Header].[Due_Date] != '' AND  [Header].[Due_Date] <=  @AgeFrom) OR ([Header].[Due_Date] = '' AND [Header].[AgeFrom] <= @AgeFrom)) ";
                        SqlHelper.AddWithValue(SqlCommand, "@AgeFrom", AgeFrom);
                        break;
                    case AgeByType.Order:
                        SqlCommand.CommandText +=
                            " AND [Header].[DateEntered] != '' AND [Header].[Inv_Date] <= @AgeFrom ";
                        SqlHelper.AddWithValue(SqlCommand, "@AgeFrom", AgeFrom);
                        break;
                }

                FilterActive = true;
            }

            // These conditions narrow the collections report to the chosen report option;
            // AllAccountActivity matches no case and adds no condition.
            if (DoingCollectionsReport)
            {
                switch (ARDetailReportOption)
                {
                    case ARDetailReportOption.BilledInvoicesWithBalances:
                        SqlCommand.CommandText += " AND (Round([Header].[Balance],2) != 0) AND [Header].[AgeFrom] != '' ";
                        break;
                    case ARDetailReportOption.UnBilledInvoices:
                        SqlCommand.CommandText += " AND [Header].[AgeFrom] = '' ";
                        break;
                    case ARDetailReportOption.InvoicesBilledWithBalancesAndUnbilled:
                        SqlCommand.CommandText +=
                            " AND (Round([Header].[Balance],2) != 0)  AND ([Header].[AgeFrom] = '' OR [Header].[AgeFrom] <> '') ";
                        break;
                    case ARDetailReportOption.AllBilledInvoices:
                        SqlCommand.CommandText += " AND [Header].[AgeFrom] != '' ";
                        break;
                }

                FilterActive = true;
            }

            if (!string.IsNullOrWhiteSpace(Name))
            {
                // In the Main group the name is matched through rf_vMemberClientList by a subquery
                // on Cust_Name, instead of by a LIKE on the header name directly.
                if (AgeingInnerGroup == AgingInnerGroup.Main)
                {
                    SqlCommand.CommandText +=
                        " AND ([Header].[Cust_Name] in (Select Cust_Name From rf_vMemberClientList Where Cust_Name Like @MainName))";
                    SqlHelper.AddWithLikeValue(SqlCommand, "@MainName", Name);
                }
                else
                {
                    SqlCommand.CommandText += " AND [Header].[Cust_Name] LIKE @CustomerName";
                    SqlHelper.AddWithLikeValue(SqlCommand, "@CustomerName", Name);
                }
                FilterActive = true;
            }

            // Stores and the OrderEntry visibility are passed to the base ApplyFilteredStores,
            // which adds the store condition.
            ApplyFilteredStores("[Header].[Store]", Stores, StoreVisibleType.OrderEntry);
            if (CustomerTypes != null && CustomerTypes.Count > 0)
            {
                AddInClause("[Header].[Job_Type]", CustomerTypes, true);
            }

            // Both salesman columns are checked against the same list, so a row matches if either
            // its first or its second salesperson is in Salespersons.
            if (Salespersons != null && Salespersons.Count > 0)
            {
                SqlCommand.CommandText +=
                    " AND ([Header].[Salesman1] IN @SLMNS OR [Header].[Salesman2] IN @SLMNS) ";
                SqlHelper.InlineAddCommaDelimitedList(SqlCommand, "@SLMNS", Salespersons);
                FilterActive = true;
            }

            // Together with the != 0 test added above, only balances that are positive after
            // rounding to two places remain.
            if (ExcludeCreditBalances)
            {
                SqlCommand.CommandText += " AND (Round([Balance],2) > 0) ";
                FilterActive = true;
            }

            // Rows without an AgeFrom are dropped unless IncludeNotJobCosted is set or the report
            // option is UnBilledInvoices or AllAccountActivity, the two options meant to show such
            // rows.
            if (!IncludeNotJobCosted && ARDetailReportOption != ARDetailReportOption.UnBilledInvoices && ARDetailReportOption != ARDetailReportOption.AllAccountActivity)
            {
                SqlCommand.CommandText += " AND [Header].[AgeFrom] <> '' ";
                FilterActive = true;
            }

            // Held invoices are left out unless IncludeInvoicesOnHold is set.
            if (!IncludeInvoicesOnHold)
            {
                AddEqualsClause("[Header].[Hold]", 0);
            }
        }
    }
}
