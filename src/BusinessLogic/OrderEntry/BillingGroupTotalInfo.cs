/*
 * Holds one billing group's summed figures, which BillingGroupTotaler fills in and rounds to two
 * decimals. The constructor takes the group's description and starts every amount at 0.
 */
using Zenlavo.Model;
using Zenlavo.Model.Composite;

namespace Zenlavo.BusinessLogic.OrderEntry;

public class BillingGroupTotalInfo
{
    public BillingGroupTotalInfo(BillingGroup billingGroup)
    {
        // A null group leaves the description null, so ToString also returns null.
        if (billingGroup != null)
            Desciption = billingGroup.Description;

        OriginalOrders = 0.0;
        ChangeOrders = 0.0;
        GrandTotal = 0.0;
        OverageAmount = 0.0;
        PaymentsLessFC = 0.0;
        Balance = 0.0;
        DeliveredTotal = 0.0;
        UndeliveredTotal = 0.0;
        MaterialCost = 0.0;
        ServiceCost = 0.0;
        OverheadMargin = 0.0;
        FreightCost = 0.0;
        Load = 0.0;
        TaxCost = 0.0;
        GrossProfit = 0.0;
        NetSale = 0.0;
        GrossProfitPercent = 0.0;
        Discrepancy = 0.0;
    }

    /// <summary>
    /// The description can only be set in the constructor.
    /// </summary>
    public string Desciption { get; private set; }
    public double OriginalOrders { get; set; }
    public double ChangeOrders { get; set; }
    public double GrandTotal { get; set; }
    public double OverageAmount { get; set; }
    public double PaymentsLessFC { get; set; }
    public double Balance { get; set; }
    public double DeliveredTotal { get; set; }
    public double UndeliveredTotal { get; set; }
    public double MaterialCost { get; set; }
    public double ServiceCost { get; set; }
    public double OverheadMargin { get; set; }
    public double FreightCost { get; set; }
    public double Load { get; set; }
    public double TaxCost { get; set; }
    public double GrossProfit { get; set; }
    public double NetSale { get; set; }
    /// <summary>
    /// This value is a percentage, for example 30.11, and the totaler never lets it go below -100.
    /// </summary>
    public double GrossProfitPercent { get; set; }
    /// <summary>
    /// The totaler leaves this at 0 unless the group is a contract and its contract amount, rounded
    /// to cents, differs from the rounded original-orders total.
    /// </summary>
    public double Discrepancy { get; set; }

    public override string ToString() => Desciption;
}
