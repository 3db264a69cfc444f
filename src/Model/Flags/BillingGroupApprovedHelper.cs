/*
 * Converts BillingGroupApproved to and from a database byte: 1 is Requested and 2 is Approved, and
 * every other byte, 0 included, reads as NotApplicable, which is written back as 0.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class BillingGroupApprovedHelper
    {
        public static BillingGroupApproved Get(byte approved)
        {
            if (approved == 1) return BillingGroupApproved.Requested;
            if (approved == 2) return BillingGroupApproved.Approved;
            return BillingGroupApproved.NotApplicable;
        }

        public static byte Get(BillingGroupApproved approved)
        {
            if (approved == BillingGroupApproved.Requested) return 1;
            if (approved == BillingGroupApproved.Approved) return 2;
            return 0;
        }
    }
}
