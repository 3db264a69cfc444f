/*
 * Nine price rounding choices numbered 0 to 8; ActualPrice is zero, so an unset field holds
 * ActualPrice.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum RoundingFlag
    {
        ActualPrice = 0,
        Round99 = 1,
        Round99_49 = 2,
        NearestNickel = 3,
        NearestDime = 4,
        TruncateCents = 5,
        RoundDollars = 6,
        RoundCents = 7,
        RoundDollarCents = 8
    }
}
