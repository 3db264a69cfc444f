/*
 * Builds the WHERE conditions for an AR order search over the Header table. Reset clears every
 * criterion to a value that adds no restriction. ApplyFilters appends conditions in a fixed order:
 * the voided exclusion, customer name, stores, job types, salespeople, the delivery state with its
 * date range, and then the AR report option. It always ends with FilterActive set to true.
 */
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.Order;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.Accounting.AR
{
    public class AROrderFind : AbstractFindFilter
    {
        public AROrderFind() : base(null, null, "OEF", null)
        {
            Reset();
        }
        protected override string RefreshListColumn      { get { return null; } }
        #region properties
        public string CustomerName { get; set; }
        public List<int> Stores { get; set; }
        public List<int> JobTypes { get; set; }
        public List<string> SalesPersons { get; set; }
        public DeliveredOption DeliveredOption { get; set; }
        public ValueRange<Date> DateRange { get; set; }
        public ARDetailReportOption ARDetailReportOption { get; set; }
        #endregion

        #region public methods
        public override void Reset()
        {
            CustomerName = "";
            // Null lists and a null DateRange mean no store, job type, salesperson or date
            // restriction.
            Stores = null;
            JobTypes = null;
            SalesPersons = null;
            DeliveredOption = DeliveredOption.All;
            DateRange = null;
            ARDetailReportOption = ARDetailReportOption.AllAccountActivity;
        }
        #endregion

        #region protected methods
        override protected void ApplyFilters()
        {
            // Every appended fragment starts with AND, so the command text must already contain a
            // WHERE condition before ApplyFilters runs.
            SqlCommand.CommandText += " AND [Header].[Voided]=0 ";
            AddLikeClause("[Header].[Cust_Name]", CustomerName, false, false, true);
            //Stores
            AddInClause("[Header].[Store]", Stores, true, false);
            //Job Types
            AddInClause("[Header].[Job_Type]", JobTypes, true, false);
            //Sales Person
            if (SalesPersons != null && SalesPersons.Count > 0)
            {
                // Both salesman columns test the same @SLMNS list, so an order matches if either
                // salesman is in the list.
                SqlCommand.CommandText += " AND ([Header].[Salesman1] IN @SLMNS OR [Header].[Salesman2] IN @SLMNS) ";
                SqlHelper.InlineAddCommaDelimitedList(SqlCommand, "@SLMNS", SalesPersons);
                FilterActive = true;
            }            

            //Delivered Options
            switch (DeliveredOption)
            {
                case DeliveredOption.UnDelivered:
                    // Undelivered means Inv_Type is blank or 'O', and either there is no Del_Date,
                    // or it is delivered and billed but not Closed and has ERRM=1. The date range
                    // then applies to Inv_Date. DeliveredOption.All has no case and adds nothing.
                    SqlCommand.CommandText += " AND ([Header].[Inv_Type] IN ('','O')) AND ([Header].[Del_Date]='' OR ([Header].[AgeFrom]<>'' AND [Header].[Del_Date]<>'' AND [Header].[Closed]='' AND [Header].[ERRM]=1)) ";
                    AddRangeClause("[Header].[Inv_Date]", DateRange, false);
                    FilterActive = true;
                    break;
                case DeliveredOption.DeliveredOnly:
                    SqlCommand.CommandText += " AND [Header].[Del_Date]<>'' AND [Header].[Balance]!=0 ";
                    // With the ERRM setting on, delivered invoices that are still open under ERRM
                    // (Closed blank and ERRM=1) are excluded, which is the reverse of the second
                    // arm of the UnDelivered case. In this branch the range applies to Del_Date.
                    if (DbLogon.SystemConfiguration.CommonSettings.ERRM) SqlCommand.CommandText += $" AND ([Header].[Closed]<>'' OR [Header].[ERRM]=0) ";
                    AddRangeClause("[Header].[Del_Date]", DateRange, false);
                    FilterActive = true;
                    break;
            }

            // AllAccountActivity has no case and adds no condition. Rounding Balance to two places
            // means a residue such as 0.004 counts as zero balance.
            switch (this.ARDetailReportOption)
            {
                case ARDetailReportOption.BilledInvoicesWithBalances:
                     SqlCommand.CommandText += " AND (Round([Header].[Balance],2) != 0) AND [Header].[AgeFrom] != '' ";
                    break;
                case ARDetailReportOption.UnBilledInvoices:
                    SqlCommand.CommandText += $" AND [Header].[AgeFrom] = '' ";
                    break;
                case ARDetailReportOption.InvoicesBilledWithBalancesAndUnbilled:
                    // Billed invoices with a nonzero balance, plus all unbilled invoices.
                    SqlCommand.CommandText += $" AND (((Round([Header].[Balance],2) != 0) AND [Header].[AgeFrom] != '') OR [Header].[AgeFrom] = '') ";
                    break;
                case ARDetailReportOption.AllBilledInvoices:
                    SqlCommand.CommandText += $" AND [Header].[AgeFrom] != '' ";
                    break;
            }

            // Set unconditionally, so the search runs even when every criterion is cleared.
            FilterActive = true;
        }
        #endregion
    }
}
