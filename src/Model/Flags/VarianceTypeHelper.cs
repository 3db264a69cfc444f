/*
 * Converts a variance type between its integer code and the VarianceType enum, using 1 Discrete, 2
 * Percentage and 3 Exact. Unlike the roll quantity variant, code 4 gives Unknown here.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class VarianceTypeHelper
    {
        /// <summary>
        /// 0, negative numbers and anything above 3 give Unknown.
        /// </summary>
        public static VarianceType GetType(int type)
        {
            switch (type)
            {
                case 1:
                    return VarianceType.Discrete;
                case 2:
                    return VarianceType.Percentage;
                case 3:
                    return VarianceType.Exact;
                default:
                    return VarianceType.Unknown;
            }
        }

        /// <summary>
        /// Unknown is written as 0, and 0 reads back as Unknown.
        /// </summary>
        public static int GetType(VarianceType type)
        {
            switch (type)
            {
                case VarianceType.Discrete:
                    return 1;
                case VarianceType.Percentage:
                    return 2;
                case VarianceType.Exact:
                    return 3;
                default:
                    return 0;
            }
        }
    }
}
