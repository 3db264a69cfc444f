/*
 * Converts a variance roll quantity type between its integer code and the VarianceRollQuantityType
 * enum. Codes 1 to 4 are Discrete, Percentage, Exact and FollowMinMax, in that order. Unknown is
 * written as 0, and 0 or any unlisted code reads as Unknown, so both directions agree.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class VarianceRollQuantityTypeHelper
    {
        /// <summary>
        /// This GetType is static and takes an argument, so it does not replace object.GetType(). A
        /// call through the class name, such as VarianceRollQuantityTypeHelper.GetType(2), returns
        /// Percentage.
        /// </summary>
        public static VarianceRollQuantityType GetType(int type)
        {
            switch (type)
            {
                case 1:
                    return VarianceRollQuantityType.Discrete;
                case 2:
                    return VarianceRollQuantityType.Percentage;
                case 3:
                    return VarianceRollQuantityType.Exact;
                case 4:
                    return VarianceRollQuantityType.FollowMinMax;
                default:
                    return VarianceRollQuantityType.Unknown;
            }
        }

        /// <summary>
        /// Unknown and any cast value outside the enum are written as 0, and 0 reads back as
        /// Unknown.
        /// </summary>
        public static int GetType(VarianceRollQuantityType type)
        {
            switch (type)
            {
                case VarianceRollQuantityType.Discrete:
                    return 1;
                case VarianceRollQuantityType.Percentage:
                    return 2;
                case VarianceRollQuantityType.Exact:
                    return 3;
                case VarianceRollQuantityType.FollowMinMax:
                    return 4;
                default:
                    return 0;
            }
        }
    }
}
