/*
 * Check reconcile states, from Unknown (0) through Void (4).
 */
namespace Zenlavo.Model.Flags {
    public enum CheckReconcileStatus {
        Unknown,
        Open,
        Cleared,
        Reconciled,
        Void,
    }
}
