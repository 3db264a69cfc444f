using System;
using Zenlavo.Model.Flags;

namespace Zenlavo.Utility
{
    /// <summary>
    /// Rounding for money, costs, quantities and rates. Midpoints round away from zero (2.345 gives
    /// 2.35, -2.345 gives -2.35): OrderTotaler rounds its line totals that way, and the callers'
    /// examples expect it (a journal debit of 10.005 shows as 10.01, a quantity of 12.345 as
    /// 12.35); banker's rounding would give 10.00 and 12.34. The value is rounded as a decimal,
    /// because the double nearest 10.005 is 10.00499... and would otherwise round down.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Unit costs are kept to four places, e.g. 50 at 2.1234.
        /// </summary>
        private const int COST_DIGITS = 4;

        /// <summary>
        /// Discount rates are fractions kept to four places, i.e. hundredths of a percent.
        /// </summary>
        private const int DISCOUNT_RATE_DIGITS = 4;

        /// <summary>
        /// Two places (cents) unless digits says otherwise. NaN and infinity come back unchanged.
        /// </summary>
        public static double Round(this double value, int digits = 2)
        {
            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) >= 1e15)
            {
                return Math.Round(value, Math.Min(digits, 15), MidpointRounding.AwayFromZero);
            }
            return (double)Math.Round((decimal)value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Gross profit as a percent of the sale, (sale - cost) / sale * 100, rounded; a sale of 0
        /// gives 0. For example, a sale of 1000 with costs of 700 gives 30.
        /// </summary>
        public static double ProfitPercent(double sale, double cost, int digits = 2)
        {
            return sale == 0 ? 0 : Round(((sale - cost) / sale) * 100, digits);
        }

        public static double RoundCost(double cost)
        {
            return Round(cost, COST_DIGITS);
        }

        /// <summary>
        /// Quanity uses the product code's quantity digits (roll goods by the roll-good unit, items
        /// four); BigItemQuanity rounds to two places.
        /// </summary>
        public static double RoundQuantity(RoundType roundType, string prCode, double quantity)
        {
            int digits = roundType == RoundType.BigItemQuanity ? 2 : UnitQuantityConversionHelper.RoundingDigits(prCode);
            return Round(quantity, digits);
        }

        public static double RoundDiscountRate(double discountRate)
        {
            return Round(discountRate, DISCOUNT_RATE_DIGITS);
        }

        /// <summary>
        /// Splits an amount between two salespeople so the shares add back to the amount. Share 1
        /// is the amount times the split fraction, rounded; share 2 is what is left, so the penny
        /// difference lands on it. 100.01 split 0.5 gives 50.01 and 50.00.
        /// </summary>
        public static double CalcPennyDiff(double amount, int digits, int share, double splitFraction)
        {
            double first = Round(amount * splitFraction, digits);
            return share == 1 ? first : Round(amount - first, digits);
        }
    }
}
