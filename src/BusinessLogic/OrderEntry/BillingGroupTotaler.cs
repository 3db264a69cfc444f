/*
 * Totals a billing group across all of its orders. The invoice-number overload finds the group's
 * sequence number and the sequence-number overload loads the group. Both end in the BillingGroup
 * overload. That overload totals each order in parallel into a BillingTotalInfo, then sums the
 * results in one pass, skipping voided orders. It adds supplier load from a database query into
 * overhead margin, works out net sale, gross profit and its percentage, and records any contract
 * discrepancy. Every amount is rounded to two decimals at the end.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.OrderEntry;

public static class BillingGroupTotaler
{
    //we should now be able to total a billing group given the invoice number
    public static BillingGroupTotalInfo Total(string primaryInvoiceNumber)
    {
        using (SqlCommand command = DbLogon.SqlCommand)
        {
            // The inner select finds the header whose invoice number matches and whose Inv_Type is
            // empty. The outer select finds the group head that names that header as its primary
            // invoice.
            command.CommandText =
                "SELECT [SeqNum] FROM [dbo].[GroupHead] WITH(NOLOCK) WHERE [PrimaryInvoice]=(SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@Inv_Num AND Inv_Type='')";
            command.AddWithValue("@Inv_Num", primaryInvoiceNumber);
            // -999 is the default handed to ExecuteScalar. Getting it back is treated as "no group
            // found", and the method returns null.
            int seqNum = command.ExecuteScalar(-999);

            if (seqNum != -999)
                return Total(seqNum);

            return null;
        }
    }

    public static BillingGroupTotalInfo Total(int billingGroupSeqnum)
    {
        return Total(BillingGroup.Get(billingGroupSeqnum));
    }


    public static BillingGroupTotalInfo Total(BillingGroup billingGroup)
    {
        var ret = new BillingGroupTotalInfo(billingGroup);

        // The loop bodies run concurrently, so results go into a thread-safe bag. The bag's order
        // is unspecified, and the summing loop below only adds values, so order does not matter to
        // it.
        var orderTotals = new ConcurrentBag<BillingTotalInfo>();

        Parallel.ForEach(billingGroup.GroupDetails, groupDetail =>
        {
            // Each group detail's header sequence number is loaded as an order and totaled by
            // OrderTotaler. BillingTotalInfo then picks job-cost or live figures per order.
            var order = Order.Get(OrderTypeFlag.Order, groupDetail.HeaderSeqNum, false, false);
            var totaler = new OrderTotaler(order);
            TotalInfo totalInfo = totaler.Total();
            orderTotals.Add(new BillingTotalInfo(groupDetail, order, totalInfo));
        });

        double totalSalesTax = 0;

        List<int> invoiceSeqNums = new();
        // Any non-voided undelivered order clears this flag. With no non-voided orders it stays
        // true.
        bool allDelivered = true;
        double undeliveredUseTax = 0;
        double deliveredUseTax = 0;

        foreach (var billingTotalInfo in orderTotals)
        {
            // A voided order adds nothing to any total, and its sequence number is kept out of the
            // supplier-load query.
            if (billingTotalInfo.OrderVoided)
            {
                continue;
            }
            invoiceSeqNums.Add(billingTotalInfo.InvoiceSeqNum);
            //if all orders are delivered, we need to pass the material use tax AND the sales tax into the net sale value
            //we need to keep separate the delivered amounts of use tax vs the undelivered amounts because if certain orders
            //are delivered while others are not, we need to treat the amounts slightly differently...

            if (!billingTotalInfo.OrderDelivered)
            {
                allDelivered = false;
            }

            // The California recycle fee is added only for delivered orders, both to its bucket
            // and to GrandTotal. For example, a delivered original order with GrandInvTotal 1000
            // and fee 5 adds 1005 to OriginalOrders and GrandTotal, but only 1000 to
            // DeliveredTotal.
            if (billingTotalInfo.GroupDetail.ChangeOrder)
            {
                ret.ChangeOrders += billingTotalInfo.GrandInvTotal;
                if (billingTotalInfo.OrderDelivered)
                    ret.ChangeOrders += billingTotalInfo.CARecycleFee;
            }
            else
            {
                ret.OriginalOrders += billingTotalInfo.GrandInvTotal;
                if (billingTotalInfo.OrderDelivered)
                    ret.OriginalOrders += billingTotalInfo.CARecycleFee;
            }

            ret.GrandTotal += billingTotalInfo.GrandInvTotal;
            if (billingTotalInfo.OrderDelivered)
                ret.GrandTotal += billingTotalInfo.CARecycleFee;

            // Per order this is GrandInvTotal minus Balance, so it is what has been paid against
            // the invoice total.
            ret.PaymentsLessFC += billingTotalInfo.PaymentTotal;
            ret.Balance += billingTotalInfo.Balance;

            if (billingTotalInfo.OrderDelivered)
            {
                ret.DeliveredTotal += billingTotalInfo.GrandInvTotal;
            }
            else
            {
                ret.UndeliveredTotal += billingTotalInfo.GrandInvTotal;
            }

            ret.MaterialCost += billingTotalInfo.MaterialCost;

            ret.ServiceCost += billingTotalInfo.ServiceCost;

            ret.OverheadMargin += billingTotalInfo.OverheadMargin;
            ret.FreightCost += billingTotalInfo.FreightCost;
            ret.Load += billingTotalInfo.Load;

            ret.TaxCost += billingTotalInfo.TaxCost;

            if (!billingTotalInfo.OrderDelivered)
            {
                undeliveredUseTax += billingTotalInfo.UseTax;
            }
            else
            {
                deliveredUseTax += billingTotalInfo.UseTax;
            }

            totalSalesTax += billingTotalInfo.SalesTax;
        }

        //we need to determine if supplier use tax should be added into it...
        if (invoiceSeqNums.Count > 0)
        {
            // Runs only when at least one non-voided order remains, because an empty list would
            // leave the SQL with an empty IN ().
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                //now compute the OH & Margin based on the purchase price of this order
                //we need to limit them to those items that have ones that have a product code of NC*, N0* and IC* (materials only)
                sqlCommand.CommandText = @"SELECT S.[Load],A.[Supplier], A.[PoNumber] FROM [dbo].[ItemInventory] A WITH(NOLOCK) JOIN [dbo].[CustLine] B WITH(NOLOCK) ON A.[Item_Num]=B.[Roll_Item_Num] AND A.[SeqNum]=B.[ItemSeqNum] JOIN [dbo].[Supplier] S WITH(NOLOCK) ON A.[Supplier]=S.[Supplier] WHERE B.[Pr_Code] BETWEEN '" + ProdCode.ToProductCodeString(ProdCode.StartItemProductCodes) + "' AND '" + ProdCode.ToProductCodeString(ProdCode.EndItemProductCodes) + @"'" +
                                            @"AND A.[PONumber] NOT LIKE '#ST%' AND B.[Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Header] WITH(NOLOCK) WHERE [SeqNum] IN (" + string.Join(",", invoiceSeqNums) + @")) " +
                                            @"UNION " +
                                            @"SELECT S.[Load],A.[Supplier], A.[PoNumber] FROM [dbo].[RollInventory] A WITH(NOLOCK) JOIN [dbo].[CustLine] B WITH(NOLOCK) ON A.[Roll_Num]=B.[Roll_Item_Num] JOIN [dbo].[Supplier] S WITH(NOLOCK) ON A.[Supplier]=S.[Supplier] WHERE  B.[Pr_Code] BETWEEN '" + ProdCode.ToProductCodeString(ProdCode.StartRollProductCodes) + "' AND '" + ProdCode.ToProductCodeString(ProdCode.EndRollProductCodes) + @"' " +
                                            @"AND A.[PONumber] NOT LIKE '#ST%' AND B.[Inv_Num] IN (SELECT [Inv_Num] FROM [dbo].[Header] WITH(NOLOCK) WHERE [SeqNum] IN (" + string.Join(",", invoiceSeqNums) + @")) ";
                // The query covers item lines and roll lines whose product code falls in the
                // configured ranges, excluding purchase orders starting with #ST. UNION drops
                // duplicate rows of load, supplier and PO number, so a repeated combination counts
                // once.
                using (SqlDataReader reader = sqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row's supplier Load goes into OverheadMargin, not into the Load
                        // total.
                        ret.OverheadMargin += reader.GetDouble(0);
                    }
                }
            }
        }

        // With ERRM on, delivered use tax always goes into net sale; otherwise it goes in only
        // when every order is delivered. For example, with 20 of delivered use tax and one order
        // still undelivered, ERRM on adds 20 and ERRM off adds 0.
        if (DbLogon.SystemConfiguration.CommonSettings.ERRM)
        {
            ret.NetSale = ret.GrandTotal - ret.TaxCost +
                          deliveredUseTax;
        }
        else
        {
            ret.NetSale = ret.GrandTotal - ret.TaxCost +
                          (allDelivered ? deliveredUseTax : 0.0);
        }

        // Undelivered use tax joins TaxCost only after NetSale is set. It lowers gross profit but
        // never net sale.
        ret.TaxCost += undeliveredUseTax;

        // Gross profit is taken from GrandTotal, not NetSale. For example, GrandTotal 1000 less
        // material 400, service 200, overhead 50 and tax 70 gives 280; with NetSale 930 the
        // percentage is 30.11.
        ret.GrossProfit = ret.GrandTotal -
                          (ret.MaterialCost + ret.ServiceCost + ret.FreightCost +
                           ret.Load + ret.OverheadMargin + ret.TaxCost);
        // A zero net sale gives 0 instead of dividing by zero.
        if (ret.NetSale != 0)
        {
            ret.GrossProfitPercent = (ret.GrossProfit / ret.NetSale) * 100;
        }
        else
        {
            ret.GrossProfitPercent = 0;
        }

        // A margin below -100 is clamped to -100.
        if (ret.GrossProfitPercent < -100)
        {
            ret.GrossProfitPercent = -100;
        }

        if (billingGroup.Contract &&
            MathHelper.Round((double)billingGroup.ContractAmount, 2) != MathHelper.Round(ret.OriginalOrders, 2))
        {
            // This uses the unrounded OriginalOrders and rounds the difference. For example, a
            // contract of 5000 against 4800.004 gives 200.00.
            ret.Discrepancy =
                MathHelper.Round((double)billingGroup.ContractAmount - ret.OriginalOrders, 2);
        }

        //need to round everything to the nearest 2 decimal places to mimick ZENLAVO...
        ret.OriginalOrders = MathHelper.Round(ret.OriginalOrders, 2);
        // Gross profit percent and the discrepancy were worked out from unrounded values. The
        // rounded percentage can therefore differ slightly from one recomputed out of the rounded
        // profit and net sale.
        ret.ChangeOrders = MathHelper.Round(ret.ChangeOrders, 2);
        ret.GrandTotal = MathHelper.Round(ret.GrandTotal, 2);
        ret.PaymentsLessFC = MathHelper.Round(ret.PaymentsLessFC, 2);
        ret.Balance = MathHelper.Round(ret.Balance, 2);
        ret.DeliveredTotal = MathHelper.Round(ret.DeliveredTotal, 2);
        ret.UndeliveredTotal = MathHelper.Round(ret.UndeliveredTotal, 2);
        ret.MaterialCost = MathHelper.Round(ret.MaterialCost, 2);
        ret.ServiceCost = MathHelper.Round(ret.ServiceCost, 2);
        ret.OverheadMargin = MathHelper.Round(ret.OverheadMargin, 2);
        ret.FreightCost = MathHelper.Round(ret.FreightCost, 2);
        ret.Load = MathHelper.Round(ret.Load, 2);
        ret.TaxCost = MathHelper.Round(ret.TaxCost, 2);
        ret.GrossProfit = MathHelper.Round(ret.GrossProfit, 2);
        ret.NetSale = MathHelper.Round(ret.NetSale, 2);
        ret.GrossProfitPercent = MathHelper.Round(ret.GrossProfitPercent, 2);

        return ret;
    }
}
