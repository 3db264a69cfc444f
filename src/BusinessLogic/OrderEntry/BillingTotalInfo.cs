/*
 * Wraps one order of a billing group, with the TotalInfo OrderTotaler produced for it, and exposes
 * the per-order figures BillingGroupTotaler sums. Most amounts come from the order's current
 * job-cost record when the order is delivered (Del_Date set) and that record exists. Otherwise
 * they come from TotalInfo and from the order's lines, overages and providers. Every amount is
 * worked out on each read rather than stored.
 */
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.OrderEntry;

public class BillingTotalInfo
{
    public BillingTotalInfo()
    {
        GroupDetail = null;
        Order = null;
        TotalInfo = null;
    }

    public BillingTotalInfo(GroupDetail groupDetail, Order order, TotalInfo totalInfo) : this()
    {
        GroupDetail = groupDetail;
        Order = order;
        TotalInfo = totalInfo;
    }

    /// <summary>
    /// With no order these fall back to 0, null, Quote, not delivered and not voided.
    /// </summary>
    public int InvoiceSeqNum => Order == null ? 0 : Order.SeqNum;
    public string InvoiceNumber => Order == null ? null : Order.Inv_Num;
    public InvoiceType InvoiceType => Order == null ? InvoiceType.Quote : Order.Inv_Type;
    public bool OrderDelivered => Order == null ? false : Order.Del_Date != null;
    public bool OrderVoided => Order == null ? false : Order.Voided;

    /// <summary>
    /// True only when the configured country is Canada or Australia and the order's current tax
    /// method is use tax.
    /// </summary>
    public bool IsCanadaAustraliaUseTax =>
        (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Canada ||
         DbLogon.SystemConfiguration.CommonSettings.CountryCode == Country.Australia) &&
        TotalInfo.CurrentTaxMethod == TaxMethod.UseTax;

    public GroupDetail GroupDetail { get; }
    private Order Order { get; }
    private TotalInfo TotalInfo { get; }
    /// <summary>
    /// The job-cost record is re-read from the order on every access.
    /// </summary>
    private JobCost JobCost => Order == null ? null : Order.CurrentJobCostRecord;

    /// <summary>
    /// A delivered order with job cost uses Tot_Sales alone. Otherwise overages are added on top,
    /// for example 1000 plus overages of 50 and 25 gives 1075.
    /// </summary>
    public double GrandInvTotal
    {
        get
        {
            double val = 0;

            if (OrderDelivered && JobCost != null)
            {
                val = JobCost.Tot_Sales;
            }
            else
            {
                val += Order.Grand_Inv_Total;
                foreach (var overage in Order.Overages)
                    val += overage.Grand_Inv_Total;
            }

            return val;
        }
    }

    public double MaterialCost
    {
        get
        {
            if (OrderDelivered && JobCost != null)
            {
                return JobCost.MatGrsCost;
            }

            return TotalInfo.MatGrsCost;
        }
    }

    /// <summary>
    /// Before delivery, service cost is labor gross cost plus any referral amount plus the earnings
    /// of providers whose product code is "0" or "00".
    /// </summary>
    public double ServiceCost
    {
        get
        {
            double val = 0;

            if (OrderDelivered && JobCost != null)
            {
                val = JobCost.RegLaborCost + JobCost.ExtraLaborCost;
            }
            else
            {
                val = TotalInfo.LaborGrsCost;
                if (Order.ReferralRecord != null)
                {
                    val += Order.ReferralRecord.Referral;
                }

                foreach (var c in Order.Providers)
                {
                    if (c.Pr_Code == "0" || c.Pr_Code == "00")
                    {
                        val += c.Earnings;
                    }
                }
            }

            return val;
        }
    }

    public double FreightCost
    {
        get
        {
            if (OrderDelivered && JobCost != null)
            {
                return JobCost.FreightCost;
            }

            return TotalInfo.FreightCost;
        }
    }

    public double Load
    {
        get
        {
            if (OrderDelivered && JobCost != null)
            {
                return JobCost.Load;
            }

            return TotalInfo.Load;
        }
    }

    public double OverheadMargin
    {
        get
        {
            double val = 0;

            // Checks Del_Date directly, which matches OrderDelivered whenever an order is present.
            if (Order.Del_Date != null && JobCost != null)
            {
                val = JobCost.MiscOverHeadCost;
            }
            else
            {
                // Per-unit overhead is multiplied by quantity. Labor lines always count; other
                // lines count only when inventory integration is on. For example, a labor line
                // with overhead 2 and quantity 10 adds 20.
                foreach (var line in Order.Lines)
                {
                    if (!line.IsLaborLine)
                    {
                        if (DbLogon.SystemConfiguration.InventorySettings.IntegrateInventory)
                        {
                            val += Overhead.CalculateOverhead(line) * line.Qty;
                        }
                    }
                    else
                    {
                        val += Overhead.CalculateOverhead(line) * line.Qty;
                    }
                }

                foreach (var c in Order.Providers)
                {
                    if (c.Pr_Code == "0" || c.Pr_Code == "00")
                    {
                        val += c.OverheadForJobCosting;
                    }
                }
            }

            return val;
        }
    }

    public double CARecycleFee => TotalInfo.CARecycleFee;
    public double Balance => Order.Balance;
    /// <summary>
    /// For example, a total of 1075 with a balance of 75 gives 1000 paid.
    /// </summary>
    public double PaymentTotal => GrandInvTotal - Balance;

    public double SalesTax
    {
        get
        {
            double ret = 0;
            // After delivery this reads only the job cost's SalesTax. Before delivery it adds
            // sales and misc tax plus each overage's CC_Tax and MiscTax.
            if (OrderDelivered && JobCost != null)
            {
                ret = JobCost.SalesTax;
            }
            else
            {
                ret = (TotalInfo.SalesTax + TotalInfo.MiscTax);
                foreach (var overage in Order.Overages)
                    ret += overage.CC_Tax + overage.MiscTax;
            }

            return ret;
        }
    }

    public double UseTax
    {
        get
        {
            double ret = 0;
            // Before delivery, no use tax applies under the sales-tax method or for exempt, resale
            // or Canada GST/all status. For example, 10 material lines at cost 5 with a rate of
            // 0.07 give 3.5. After delivery with a job-cost record this reads JobCost.
            if (!OrderDelivered || JobCost == null)
            {
                if (TotalInfo.CurrentTaxMethod == TaxMethod.SalesTax || Order.Tax_StatusFlag == TaxStatus.Exempt ||
                    Order.Tax_StatusFlag == TaxStatus.Resale || Order.Tax_StatusFlag == TaxStatus.CanadaGST ||
                    Order.Tax_StatusFlag == TaxStatus.CanadaAll)
                {
                    ret = 0;
                }
                else if (TotalInfo.CurrentTaxMethod == TaxMethod.UseTax ||
                         TotalInfo.CurrentTaxMethod == TaxMethod.LineTax)
                {
                    double temp = 0;
                    foreach (var line in Order.Lines)
                    {
                        // Labor lines never count. Under line tax only lines marked UseTaxLine
                        // count. For example, two material lines costing 100 each, one flagged, at
                        // a rate of 0.05 give 5.
                        if (!line.IsLaborLine && (TotalInfo.CurrentTaxMethod == TaxMethod.UseTax ||
                                                  (TotalInfo.CurrentTaxMethod == TaxMethod.LineTax &&
                                                   line.UseTaxLine)))
                        {
                            temp += line.Qty * line.Grs_Cost;
                        }
                    }

                    ret = temp * TotalInfo.UseTaxPercent;
                }
            }
            else
            {
                ret = JobCost.UseTax;
            }

            return ret;
        }
    }

    /// <summary>
    /// Before delivery this is only the order's CC_Tax and MiscTax. Use tax is left out here
    /// because the totaler adds the undelivered share itself. After delivery, use tax is included
    /// unless the job cost's tax method is sales tax.
    /// </summary>
    public double TaxCost
    {
        get
        {
            double val = 0;
            if (OrderDelivered && JobCost != null)
            {
                if (JobCost.TaxMethodFlag == TaxMethod.SalesTax)
                {
                    val = JobCost.SalesTax + JobCost.MiscTax;
                }
                else
                {
                    val = JobCost.UseTax + JobCost.SalesTax + JobCost.MiscTax;
                }
            }
            else
            {
                val = Order.CC_Tax + Order.MiscTax;
            }

            return val;
        }
    }

    /// <summary>
    /// Shows job-cost taxes whenever a job-cost record exists, whether or not the order is
    /// delivered. Returns an empty string if the order or totals are missing.
    /// </summary>
    public string TaxDataDump()
    {
        if (Order != null && TotalInfo != null)
        {
            if (JobCost != null)
            {
                return "JobCost " + Order.Inv_Num + ": " + JobCost.SalesTax + " : " + JobCost.MiscTax + " : " +
                       JobCost.UseTax;
            }
            else
            {
                return "Total   " + Order.Inv_Num + ": " + TotalInfo.SalesTax + " : " + TotalInfo.MiscTax + " : " +
                       TotalInfo.UseTax;
            }
        }
        else
        {
            return "";
        }
    }

    public override string ToString()
    {
        if (Order != null)
        {
            return Order.Inv_Num;
        }
        else
        {
            return "NO INVOICE";
        }
    }
}
