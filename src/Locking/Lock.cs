/*
 * Lock contract: a lockable object supplies its lock type and three object values.
 */
namespace Zenlavo.Locking
{
    public interface ILockable
    {
        LockType LockType { get; }
        object LockValue1 { get; }
        object LockValue2 { get; }
        object LockValue3 { get; }
    }

    #region Lock types

    public enum LockType
    {
        // No usable lock type; declared first so that ToString gives Unknown.
        Invalid = 0,
        Unknown = Invalid,

        Header,
        Quote,
        Claim,
        Item,
        Roll,
        SPJob,
        Dept,
        PO,
        CheckReg,
        Estimate,
        APFlagging,
        YHomeBuyer,
        VProject,
        AP,
        InsMProd,
        UpdateCost,
        CheckRun,
        /// <summary>
        /// PriceUpdate is pinned at 19, so 18 is unused, and Employee through TaxFormAP take 20 to
        /// 23.
        /// </summary>
        PriceUpdate = 19,
        Employee,
        Customer,
        TaxForm,
        TaxFormAP,
        /// <summary>
        /// Order is set to 999, well apart from the other values.
        /// </summary>
        Order = 999,
    }
    #endregion// Lock types
}
