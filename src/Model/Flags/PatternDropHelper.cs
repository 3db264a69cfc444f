/*
 * Converts a pattern drop between its stored fraction (0, 0.5, 0.33334, 0.25 or 0.125) and
 * PatternDropFlag. The two methods use the same five constants, so a value written by
 * Get(PatternDropFlag) always reads back as the same flag.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PatternDropHelper
    {
        /// <summary>
        /// Each comparison is exact double equality, so only these literal values match. A computed
        /// third such as 1.0 / 3 is 0.333..., which is not equal to 0.33334, so it reads as None.
        /// Any other value, including negatives, also gives None.
        /// </summary>
        public static PatternDropFlag Get(double value)
        {
            PatternDropFlag result = PatternDropFlag.None;

            if(value == 0)
            {
                result = PatternDropFlag.None;
            }
            else if(value == 0.5)
            {
                result = PatternDropFlag.Half;
            }
            else if(value == 0.33334)
            {
                // A third is stored as the five-place constant 0.33334. Code that writes a third
                // must use this same constant, or the value will read back as None.
                result = PatternDropFlag.Third;
            }
            else if(value == 0.25)
            {
                result = PatternDropFlag.Quarter;
            }
            else if(value == 0.125)
            {
                result = PatternDropFlag.Eighth;
            }

            return result;
        }

        public static double Get(PatternDropFlag value)
        {
            // An unlisted flag, such as one cast from an integer outside the enum, keeps this 0.0
            // and so reads back as None.
            double result = 0.0;

            switch(value)
            {
                case PatternDropFlag.None:
                    result = 0;
                    break;
                case PatternDropFlag.Half:
                    result = 0.5;
                    break;
                case PatternDropFlag.Third:
                    result = 0.33334;
                    break;
                case PatternDropFlag.Quarter:
                    result = 0.25;
                    break;
                case PatternDropFlag.Eighth:
                    result = 0.125;
                    break;
            }

            return result;
        }
    }
}
