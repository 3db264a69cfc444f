/*
 * Checks the rounding helpers against fixed cases. Midpoints go away from zero, even where a
 * double holds the value just under the midpoint. NaN and infinity come back unchanged, and costs
 * and discount rates keep four places. When an amount is split in two, the rounding remainder
 * lands on the second share, so the shares add back to the amount.
 */
using Xunit;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Utility
{
    public class MathHelperTests
    {
        [Theory]
        [InlineData(10.005, 2, 10.01)]   // held as 10.00499... in a double
        [InlineData(-10.005, 2, -10.01)]
        [InlineData(12.345, 2, 12.35)]
        [InlineData(2.5, 0, 3)]
        [InlineData(-2.5, 0, -3)]
        [InlineData(0.00005, 4, 0.0001)]
        [InlineData(1.234449, 2, 1.23)]
        public void MidpointsRoundAwayFromZero(double value, int digits, double expected)
        {
            Assert.Equal(expected, MathHelper.Round(value, digits));
        }

        [Fact]
        public void RoundsToCentsByDefaultAlsoAsAnExtension()
        {
            // With no digit count, the helper rounds to two places; 0.125 is expected to give
            // 0.13, where banker's rounding would give 0.12.
            Assert.Equal(0.13, MathHelper.Round(0.125));
            Assert.Equal(-0.13, (-0.125).Round());
            Assert.Equal(7.46, 7.4567.Round(2));
        }

        [Fact]
        public void NaNAndInfinityPassThrough()
        {
            Assert.True(double.IsNaN(MathHelper.Round(0.0 / 0.0, 3)));
            Assert.Equal(double.PositiveInfinity, MathHelper.Round(1.0 / 0.0));
        }

        [Fact]
        public void CostsAndDiscountRatesKeepFourPlaces()
        {
            Assert.Equal(2.1235, MathHelper.RoundCost(2.12345));
            Assert.Equal(-2.1235, MathHelper.RoundCost(-2.12345));
            Assert.Equal(0.0126, MathHelper.RoundDiscountRate(0.01255));
        }

        [Theory]
        [InlineData(100.01, 0.5, 50.01, 50.00)]
        [InlineData(10.00, 1.0 / 3, 3.33, 6.67)]
        [InlineData(-100.01, 0.5, -50.01, -50.00)]
        [InlineData(80.00, 1.0, 80.00, 0.00)]
        public void PennyDifferenceGoesToTheSecondShare(double amount, double split, double first, double second)
        {
            // For the 1/3 row, 10.00 × 1/3 rounds to 3.33 for share 1, and share 2 takes the rest,
            // 6.67; for the first row, 50.005 becomes 50.01 and leaves 50.00.
            double share1 = MathHelper.CalcPennyDiff(amount, 2, 1, split);
            double share2 = MathHelper.CalcPennyDiff(amount, 2, 2, split);

            Assert.Equal(first, share1);
            Assert.Equal(second, share2);
            // The sum is rounded because two doubles such as 3.33 and 6.67 need not add to exactly
            // 10.00.
            Assert.Equal(amount, MathHelper.Round(share1 + share2, 2));
        }
    }
}
