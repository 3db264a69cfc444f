/*
 * Owner kind of a base line; Order is 0, the default, and Unknown is 3.
 */
namespace Zenlavo.Model.Flags {
    public enum BaseLineType {
        Order,
        BillingGroup,
        CMMProject,
        Unknown
    }
}
