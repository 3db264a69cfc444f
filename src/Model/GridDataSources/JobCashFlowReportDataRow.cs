/*
 * Builds a per-job cash flow report from three database reads: order lines, receipts and installer
 * earnings. GetReportData loads order lines through JobCashFlowReport_SalesInfo.List, sums them
 * per order number and turns each order into a report row. It then copies receipt totals from
 * JobCashFlowReport_Payment.List onto matching orders, and passes the filled order dictionary to
 * JobCashFlowReport_Provider.List to fetch installer earnings, which it adds as labor cost.
 * Derived columns are computed per order, and orders sharing salesman, customer and job name are
 * then folded into one row. The order dictionary is the shared state, so the provider lookup must
 * run after the sales rows have filled it.
 */
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using System.Collections.Generic;

namespace Zenlavo.Model.GridDataSources
{
    public class JobCashFlowReportDataRow
    {
        public int Store { get; set; } //NB: This is the original store value, NOT represented by the user's visible preferences; return to AllStores display value anyway
        public string Salesman1 { get; set; }
        public string CustName { get; set; }
        public string JobName { get; set; }
        public string JobAddress1 { get; set; }
        public string OrderNumber { get; set; }
        public double BudgetSale { get; set; }
        public double BudgetCost { get; set; }
        public double Billed { get; set; }
        /// <summary>
        /// Set once per order as BudgetSale minus Billed, then summed like the other amounts during
        /// the final merge.
        /// </summary>
        public double BalanceToBill { get; set; }
        public double MaterialCostToDate { get; set; }
        public double LaborCostToDate { get; set; }
        /// <summary>
        /// Budget cost still to be spent: BudgetCost less material and labor cost to date.
        /// </summary>
        public double ProjectedCost { get; set; }
        public double TotalPayment { get; set; }
        /// <summary>
        /// Money received less cost incurred so far; it can be negative when costs run ahead of
        /// payments.
        /// </summary>
        public double CashFlow { get; set; }

        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Amounts start at zero so an order with no receipt or installer row reports 0 rather than
        /// a stale value, and strings start empty so GetKey always joins real text.
        /// </summary>
        public JobCashFlowReportDataRow()
        {
            Store = 0;
            Salesman1 = "";
            CustName = "";
            JobName = "";
            JobAddress1 = "";
            OrderNumber = "";
            BudgetSale = 0;
            BudgetCost = 0;
            Billed = 0;
            BalanceToBill = 0;
            MaterialCostToDate = 0;
            LaborCostToDate = 0;
            ProjectedCost = 0;
            TotalPayment = 0;
            CashFlow = 0;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
        }

        /// <summary>
        /// inStores and inSalespeople filter both the sales and payment queries; the result holds
        /// one row per salesman, customer and job name, not one per order.
        /// </summary>
        public static List<JobCashFlowReportDataRow> GetReportData(List<int> inStores, List<string> inSalespeople)
        {
            List<JobCashFlowReportDataRow> retval = new List<JobCashFlowReportDataRow>();
            Dictionary<string, JobCashFlowReportDataRow> dct = new Dictionary<string, JobCashFlowReportDataRow>();

            //Sales Info: _SalesInfo List of SaleInfo Objects
            //_SalesInfo Dictionary For Merging
            List<JobCashFlowReport_SalesInfo> SalesInfoList = JobCashFlowReport_SalesInfo.List(inStores, inSalespeople);
            // Order lines are summed per order number; the first line seen for an order becomes
            // the accumulator and is changed in place, so its store, names and captions are the
            // ones kept. Example: lines of one order with BudgetSale 100 and 50 end as one entry
            // with 150.
            Dictionary<string, JobCashFlowReport_SalesInfo> SalesInfoDct = new Dictionary<string, JobCashFlowReport_SalesInfo>();
            foreach (JobCashFlowReport_SalesInfo row in SalesInfoList)
            {
                if (SalesInfoDct.ContainsKey(row.OrderNumber))
                {
                    JobCashFlowReport_SalesInfo csiRow = SalesInfoDct[row.OrderNumber];
                    csiRow.BudgetSale += row.BudgetSale;
                    csiRow.BudgetCost += row.BudgetCost;
                    csiRow.Billed += row.Billed;
                    csiRow.MaterialCostToDate += row.MaterialCostToDate;
                }
                else
                {
                    SalesInfoDct.Add(row.OrderNumber, row);
                }
            }
            // Each summed order becomes one report row; dct.Add cannot meet a duplicate key
            // because the keys come straight from SalesInfoDct. Example: BudgetSale 150 with
            // Billed 100 gives BalanceToBill 50.
            foreach (KeyValuePair<string, JobCashFlowReport_SalesInfo> row in SalesInfoDct)
            {
                JobCashFlowReportDataRow j = new JobCashFlowReportDataRow();
                j.OrderNumber = row.Value.OrderNumber;
                j.Store = row.Value.Store;
                j.Salesman1 = row.Value.Salesman1;
                j.CustName = row.Value.CustName;
                j.JobName = row.Value.JobName;
                j.JobAddress1 = row.Value.JobAddress1;
                j.BudgetSale = row.Value.BudgetSale;
                j.BudgetCost = row.Value.BudgetCost;
                j.Billed = row.Value.Billed;
                j.BalanceToBill = row.Value.BudgetSale - row.Value.Billed;
                j.MaterialCostToDate = row.Value.MaterialCostToDate;
                j.StoreCaptionShort = row.Value.StoreCaptionShort;
                j.StoreCaptionLong = row.Value.StoreCaptionLong;
                dct.Add(j.OrderNumber, j);
            }

            //Payment: _Payment List of Payment Objects
            List<JobCashFlowReport_Payment> PaymentList = JobCashFlowReport_Payment.List(inStores, inSalespeople);
            //_Payment Use Dictionary For Insert Into DS
            foreach (JobCashFlowReport_Payment row in PaymentList)
            {
                // Receipts for orders not in dct are dropped, including orders the payment query
                // returns only because they share a group with a selected order. The value is
                // assigned, not added, so a later row for the same order replaces an earlier one.
                if (dct.ContainsKey(row.OrderNumber))
                {
                    dct[row.OrderNumber].TotalPayment = row.TotalPaid;
                }
            }



            //Provider: _Provider List of Installer Objects
            List<Provider> InstallerList = JobCashFlowReport_Provider.List(dct);
            //_Provider Use Dictionary For Insert Into DS
            foreach (Composite.Provider row in InstallerList)
            {
                // Earnings are added, so several installer rows for one order accumulate; rows
                // whose Inv_Num matches no order are ignored.
                if (dct.ContainsKey(row.Inv_Num))
                {
                    dct[row.Inv_Num].LaborCostToDate += row.Earnings;
                }
            }
            //Add Final Items
            foreach (KeyValuePair<string, JobCashFlowReportDataRow> row in dct)
            {
                // Example: BudgetCost 1000, material 400 and labor 250 give ProjectedCost 350;
                // with TotalPayment 900, CashFlow is 900 - 650 = 250.
                row.Value.ProjectedCost = row.Value.BudgetCost - row.Value.MaterialCostToDate - row.Value.LaborCostToDate;
                row.Value.CashFlow = row.Value.TotalPayment - (row.Value.MaterialCostToDate + row.Value.LaborCostToDate);
                retval.Add(row.Value);
            }

            //Merge Nulls Part2 - Build Dict Like Pre-Built Result Set and Combine it to Retval
            Dictionary<string, JobCashFlowReportDataRow> MergeDct = new Dictionary<string, JobCashFlowReportDataRow>();
            // Summing the derived columns here stays consistent with recomputing them, because
            // each is a plain sum or difference of columns that are also summed. The first row
            // stored for a key keeps its own order number, store, address and captions.
            foreach (JobCashFlowReportDataRow row in retval)
            {
                if (MergeDct.ContainsKey(JobCashFlowReportDataRow.GetKey(row)))
                {
                    JobCashFlowReportDataRow mItem = MergeDct[JobCashFlowReportDataRow.GetKey(row)];
                    mItem.BudgetSale += row.BudgetSale;
                    mItem.BudgetCost += row.BudgetCost;
                    mItem.Billed += row.Billed;
                    mItem.BalanceToBill += row.BalanceToBill;
                    mItem.MaterialCostToDate += row.MaterialCostToDate;
                    mItem.LaborCostToDate += row.LaborCostToDate;
                    mItem.ProjectedCost += row.ProjectedCost;
                    mItem.TotalPayment += row.TotalPayment;
                    mItem.CashFlow += row.CashFlow;
                }
                else
                {
                    MergeDct.Add(JobCashFlowReportDataRow.GetKey(row), row);
                }
            }
            // The per-order list is emptied and refilled with the merged rows; the merged rows are
            // the same objects that were in it, now carrying the totals.
            retval.Clear();
            foreach (KeyValuePair<string, JobCashFlowReportDataRow> row in MergeDct)
            {
                retval.Add(row.Value);
            }
            //Return
            return retval;
        }

        /// <summary>
        /// Rows whose salesman, customer and job name match exactly share a key and are merged;
        /// order number and store play no part in it.
        /// </summary>
        public static string GetKey(JobCashFlowReportDataRow j)
        {
            //Local Utility Method Used For Dict Merging
            return (j.Salesman1 + '|' + j.CustName + '|' + j.JobName);
        }
    }

    public class JobCashFlowReport_SalesInfo
    {
        public int Store { get; set; } //NB: This is the original store value, NOT represented by the user's visible preferences; return to AllStores display value anyway
        public string Salesman1 { get; set; }
        public string CustName { get; set; }
        public string JobName { get; set; }
        public string JobAddress1 { get; set; }
        public string OrderNumber { get; set; }
        public double BudgetSale { get; set; }
        public double BudgetCost { get; set; }
        public double Billed { get; set; }
        public double MaterialCostToDate { get; set; }

        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }
        /// <summary>
        /// Reads columns by position in the order BASE_QUERY selects them; position 6, the line
        /// number, is not stored. Store captions come from the resolver using the store dictionary
        /// passed in.
        /// </summary>
        public JobCashFlowReport_SalesInfo(System.Data.SqlClient.SqlDataReader rs, Dictionary<int, StoreDisplay> instoreDCT)
        {
            Store = rs.GetInt32(0);
            Salesman1 = rs.GetString(1);
            CustName = rs.GetString(2);
            JobName = rs.GetString(3);
            JobAddress1 = rs.GetString(4);
            OrderNumber = rs.GetString(5);
            BudgetSale = rs.GetDouble(7);
            BudgetCost = rs.GetDouble(8);
            Billed = rs.GetDouble(9);
            MaterialCostToDate = rs.GetDouble(10);

            StoreDisplay disPlayStore = StoreResolver.ResolveDisplayStore(Store, instoreDCT, false);
            StoreCaptionLong = disPlayStore.StoreCaptionLong;
            StoreCaptionShort = disPlayStore.StoreCaptionShort;
        }
        //LIST
        private static string BASE_QUERY =
            @"
                Select 
                    B.[Store], 
                    B.[Salesman1], 
                    B.[Cust_Name], 
                    B.[Job_Name], 
                    B.[JobAddr1],
                    A.[Inv_Num],
                    A.[Line_Num],
                    Round(A.[Line_Tot],2) AS BudgetSale, 
                    ((A.[Qty] * A.[Grs_Cost]) + (A.[Qty] * A.[Freight]) + (A.[Qty] * A.[Load])) AS BudgetCost,
                    Case When A.[Status] NOT IN ('','R','O','P') Then Round(Line_Tot,2) Else 0 End Billed,
                    Case When A.[Pr_Code] <= @LastItemPC AND A.[Status] != '' Then ((A.[Qty] * A.[Grs_Cost]) + (A.[Qty] * A.[Freight]) + (A.[Qty] * A.[Load])) Else 0 End MaterialCostToDate
                From 
                    dbo.[CustLine] A
                        Join dbo.[Header] B On A.[Inv_Num] = B.[Inv_Num] AND B.[Inv_Type] in ('','W','L')
                Where 
                    B.[Del_Date] = '' AND B.[Store] IN @Stores AND B.[Salesman1] IN @Salesman
                
                UNION

                Select 
                    B.[Store], 
                    B.[Salesman1], 
                    B.[Cust_Name], 
                    B.[Job_Name], 
                    B.[JobAddr1],
                    A.[Inv_Num],
                    A.[Line_Num],
                    Round(A.[Line_Tot],2) AS BudgetSale, 
                    ((A.[Qty] * A.[Grs_Cost]) + (A.[Qty] * A.[Freight]) + (A.[Qty] * A.[Load])) AS BudgetCost,
                    Case When A.[Status] NOT IN ('','R','O','P') Then Round(Line_Tot,2) Else 0 End Billed,
                    Case When A.[Pr_Code] <= @LastItemPC AND A.[Status] != '' Then ((A.[Qty] * A.[Grs_Cost]) + (A.[Qty] * A.[Freight]) + (A.[Qty] * A.[Load])) Else 0 End MaterialCostToDate
                From 
                    dbo.[CustLine] A
                        Join dbo.[Header] B On A.[Inv_Num] = B.[Inv_Num] AND B.[Inv_Type] in ('','W','L')
                Where 
                    B.[Del_Date] = '' AND B.[Store] IN @Stores AND B.[Salesman1] IN @Salesman AND B.SeqNum Not In (Select HeaderSeqNum From [GroupDetail])
            ";
        

        public static List<JobCashFlowReport_SalesInfo> List(List<int> inStores, List<string> inSalespeople)
        {
            List<JobCashFlowReport_SalesInfo> retval = new List<JobCashFlowReport_SalesInfo>();
            using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY;
                // The product code limit used by the material cost condition is passed as text.
                Utility.SqlHelper.AddWithValue(cmd, "@LastItemPC", Common.ProdCode.EndItemProductCodes.ToString());
                Utility.SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
                Utility.SqlHelper.InlineAddCommaDelimitedList(cmd, "@Salesman", inSalespeople);
                Utility.SqlHelper.DumpSqlCommand(cmd);
                // The store dictionary is loaded once, before reading, and shared by the
                // constructor of every row.
                Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();

                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        retval.Add(new JobCashFlowReport_SalesInfo(rs, storeDCT));
                    }
                }
            }
            return retval;
        }

    }

    public class JobCashFlowReport_Payment
    {
        public string Salesman1 { get; set; }
        public string CustName { get; set; }
        public string JobName { get; set; }
        public string OrderNumber { get; set; }
        public double TotalPaid { get; set; }

        /// <summary>
        /// Only the two selected columns are read; Salesman1, CustName and JobName are left unset
        /// by this constructor.
        /// </summary>
        public JobCashFlowReport_Payment(System.Data.SqlClient.SqlDataReader rs)
        {
            OrderNumber = rs.GetString(0);
            TotalPaid = rs.GetDouble(1);
        }
        //LIST
        private static string BASE_QUERY = 
            @"
                Select 
                    [Receipt].[Inv_Num],
                    SUM([Receipt].[Tot_Amt]+[Receipt].[Disc_Amt]) 
                From 
                    [Receipt]
                        Join [Header] On [Receipt].[Inv_Num] = [Header].[Inv_Num] AND [Header].[Inv_Type] in ('','L','W','O')
                Where 
                    [Header].[SeqNum] in (Select HeaderSeqNum From GroupDetail Where GroupHeadSeqNum in (Select GroupHeadSeqNum From GroupDetail Where HeaderSeqNum in (Select SeqNum From Header Where Del_Date = '' AND [Store] IN @Stores AND [Salesman1] IN @Salesman)))
                GROUP BY 
                    [Receipt].[Inv_Num]

                Union

                Select 
                    [Receipt].[Inv_Num],
                    SUM([Receipt].[Tot_Amt]+[Receipt].[Disc_Amt]) 
                From 
                    [Receipt]
                        Join [Header] On [Receipt].[Inv_Num] = [Header].[Inv_Num] AND [Header].[Inv_Type] in ('','L','W','O')
                Where 
                    [Header].[SeqNum] Not in (Select HeaderSeqNum From GroupDetail) AND [Header].[Del_Date] = '' AND [Header].[Store] IN @Stores AND [Header].[Salesman1] IN @Salesman
                GROUP BY 
                    [Receipt].[Inv_Num]
            ";
        /// <summary>
        /// Each branch of the query sums Tot_Amt plus Disc_Amt per order number, over orders of
        /// types empty, L, W or O. The first branch takes every order that belongs to a group
        /// containing a selected undeleted order, even when that member order itself falls outside
        /// the store or salesman filter. The second branch takes undeleted, ungrouped orders that
        /// match the filters.
        /// </summary>
        public static List<JobCashFlowReport_Payment> List(List<int> inStores, List<string> inSalespeople)
        {
            List<JobCashFlowReport_Payment> retval = new List<JobCashFlowReport_Payment>();
            using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY;
                Utility.SqlHelper.InlineAddCommaDelimitedList(cmd, "@Stores", inStores);
                Utility.SqlHelper.InlineAddCommaDelimitedList(cmd, "@Salesman", inSalespeople);
                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        retval.Add(new JobCashFlowReport_Payment(rs));
                    }
                }
            }
            return retval;
        }
    }

    public class JobCashFlowReport_Provider
    {
        public string OrderNumber { get; set; }
        public double LaborCostToDate { get; set; }

        /// <summary>
        /// Only the order number is read; LaborCostToDate is not set here.
        /// </summary>
        public JobCashFlowReport_Provider(System.Data.SqlClient.SqlDataReader rs)
        {
            OrderNumber = rs.GetString(0);
        }
        /// <summary>
        /// Takes the order numbers from the dictionary keys and returns one Provider per installer
        /// row, each built from an Installer read off the current reader row. The earnings on these
        /// rows become LaborCostToDate in GetReportData.
        /// </summary>
        public static List<Composite.Provider> List(Dictionary<string, JobCashFlowReportDataRow> inDct)
        {
            List<Composite.Provider> retval = new List<Composite.Provider>();
            List<string> ordernumbers = new List<string>();
            foreach (KeyValuePair<string, JobCashFlowReportDataRow> row in inDct)
            {
                ordernumbers.Add(row.Key);
            }
            using (System.Data.SqlClient.SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Referral rows are excluded, and the order numbers are handed to AddSqlInClause
                // with the prefix @p for the Inv_Num column.
                cmd.CommandText = Zenlavo.Model.Common.Installer.BASE_QUERY + " Where [IsReferral] = @IsReferral " ;
                Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@IsReferral", false);
                Zenlavo.Utility.SqlHelper.AddSqlInClause<string>(cmd, "@p", "Inv_Num", ordernumbers);
                using (System.Data.SqlClient.SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        retval.Add(new Zenlavo.Model.Composite.Provider(new Zenlavo.Model.Common.Installer(rs)));
                    }
                }
            }
            return retval;
        }
    }
}
