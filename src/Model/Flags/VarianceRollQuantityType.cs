/*
 * Repeats VarianceType's four values with the same numbers and adds FollowMinMax as four.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum VarianceRollQuantityType
    {
        Unknown = 0,
        Discrete = 1,
        Percentage = 2,
        Exact = 3,
        FollowMinMax = 4
    }
}
