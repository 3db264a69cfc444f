/*
 * Filter and grouping choices for find screens and aging.
 */
namespace Zenlavo.Model.Find
{
    public enum ActiveInactive
    {
        Active,
        Inactive,
        Both,
    }
    
    public enum AgeByType
    {
        DeliveredOrBilled,
        Invoiced,
        Due,
        Order,
    }

    /// <summary>
    /// None is declared last (4), so a default AgingInnerGroup is Customer.
    /// </summary>
    public enum AgingInnerGroup
    {
        Customer,
        Salesperson,
        Main,
        BillingGroup,
        /// <summary>
        /// No inner group: only store totals are kept.
        /// </summary>
        None
    }

    public enum BankingFindType
    {
        RegisterList,
        ReconcileList,
        Standard,
    }

    public enum FindRangeType
    {
        /// <summary>
        /// Unkown is 0, so it is the default FindRangeType.
        /// </summary>
        Unkown,
        Range,
        Increased,
        Decreased,
    }
}
