/*
 * Maps between PriceType, its display name, a 1-based integer and ProductFormulaFlag. The integer
 * and ProductFormulaFlag overloads both pick one of the twelve numbered prices or SRP, with None
 * as the fallback. The PriceType overload turns the result into text such as "Price7" or "SRP",
 * and None becomes the empty string.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class PriceTypeHelper
    {
        /// <summary>
        /// Returns the member name as text, for example "Price10" for Price10; None and any member
        /// not in the switch give the empty string.
        /// </summary>
        public static string GetPriceType(PriceType inValue)
        {
            string retVal = "";

            // The None case repeats the initial empty string, so removing it would not change the
            // result.
            switch (inValue)
            {
                case PriceType.Price1:
                    retVal = "Price1";
                    break;
                case PriceType.Price2:
                    retVal = "Price2";
                    break;
                case PriceType.Price3:
                    retVal = "Price3";
                    break;
                case PriceType.Price4:
                    retVal = "Price4";
                    break;
                case PriceType.Price5:
                    retVal = "Price5";
                    break;
                case PriceType.Price6:
                    retVal = "Price6";
                    break;
                case PriceType.Price7:
                    retVal = "Price7";
                    break;
                case PriceType.Price8:
                    retVal = "Price8";
                    break;
                case PriceType.Price9:
                    retVal = "Price9";
                    break;
                case PriceType.Price10:
                    retVal = "Price10";
                    break;
                case PriceType.Price11:
                    retVal = "Price11";
                    break;
                case PriceType.Price12:
                    retVal = "Price12";
                    break;
                case PriceType.SRP:
                    retVal = "SRP";
                    break;
                case PriceType.None:
                    retVal = "";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Numbers 1 to 12 select Price1 to Price12, and 13 selects SRP; 0, negatives and anything
        /// above 13 give None. For example, GetPriceType(13) returns SRP, and GetPriceType(SRP)
        /// returns "SRP".
        /// </summary>
        public static PriceType GetPriceType(int inValue)
        {
            // None is both the starting value and the result for every unmatched number, so
            // callers can test for None to detect an out-of-range price level.
            PriceType retVal = PriceType.None;

            // No default branch is needed because retVal already holds None when no case matches.
            switch (inValue)
            {
                case 1:
                    retVal = PriceType.Price1;
                    break;
                case 2:
                    retVal = PriceType.Price2;
                    break;
                case 3:
                    retVal = PriceType.Price3;
                    break;
                case 4:
                    retVal = PriceType.Price4;
                    break;
                case 5:
                    retVal = PriceType.Price5;
                    break;
                case 6:
                    retVal = PriceType.Price6;
                    break;
                case 7:
                    retVal = PriceType.Price7;
                    break;
                case 8:
                    retVal = PriceType.Price8;
                    break;
                case 9:
                    retVal = PriceType.Price9;
                    break;
                case 10:
                    retVal = PriceType.Price10;
                    break;
                case 11:
                    retVal = PriceType.Price11;
                    break;
                case 12:
                    retVal = PriceType.Price12;
                    break;
                case 13:
                    retVal = PriceType.SRP;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Translates a ProductFormulaFlag one-for-one: One through Twelve become Price1 through
        /// Price12, and SRP becomes SRP. Any other flag value gives None.
        /// </summary>
        public static PriceType GetPriceType(ProductFormulaFlag inValue)
        {
            // Starting at None covers flags with no price counterpart.
            PriceType retVal = PriceType.None;

            // Matching is by member, not by numeric value, so the flag's underlying numbers don't
            // need to line up with PriceType's.
            switch (inValue)
            {
                case ProductFormulaFlag.One:
                    retVal = PriceType.Price1;
                    break;
                case ProductFormulaFlag.Two:
                    retVal = PriceType.Price2;
                    break;
                case ProductFormulaFlag.Three:
                    retVal = PriceType.Price3;
                    break;
                case ProductFormulaFlag.Four:
                    retVal = PriceType.Price4;
                    break;
                case ProductFormulaFlag.Five:
                    retVal = PriceType.Price5;
                    break;
                case ProductFormulaFlag.Six:
                    retVal = PriceType.Price6;
                    break;
                case ProductFormulaFlag.Seven:
                    retVal = PriceType.Price7;
                    break;
                case ProductFormulaFlag.Eight:
                    retVal = PriceType.Price8;
                    break;
                case ProductFormulaFlag.Nine:
                    retVal = PriceType.Price9;
                    break;
                case ProductFormulaFlag.Ten:
                    retVal = PriceType.Price10;
                    break;
                case ProductFormulaFlag.Eleven:
                    retVal = PriceType.Price11;
                    break;
                case ProductFormulaFlag.Twelve:
                    retVal = PriceType.Price12;
                    break;
                case ProductFormulaFlag.SRP:
                    retVal = PriceType.SRP;
                    break;
            }

            return retVal;

        }
    }
}
