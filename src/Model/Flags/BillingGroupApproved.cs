/*
 * Approval state of a billing group, with NotApplicable (0) as the default.
 */
namespace Zenlavo.Model.Flags {
    public enum BillingGroupApproved {
        NotApplicable,
        Requested,
        Approved
    }
}
