/*
 * Checks PriceRounder.RoundPrice without a database. Each call varies only the price, the rounding
 * flag and, once, the last argument, with every other argument Regular or zero.
 */
using Xunit;
using Zenlavo.BusinessLogic.Products;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.BusinessLogic
{
    public class PriceRounderTests
    {
        [Fact]
        public void RoundsUpToTheNextNickel()
        {
            // Nearest nickel rounds up here: 12.32 becomes 12.35, not 12.30.
            double price = PriceRounder.RoundPrice(12.32, RoundingFlag.NearestNickel, RoundToFlag.Regular, 0, 0, RoundToFlag.Regular, 0, 0);

            Assert.Equal(12.35, price, 6);
        }

        [Fact]
        public void Round99_49KeepsAPriceAlreadyEndingInNinetyNineCents()
        {
            double price = PriceRounder.RoundPrice(12.99, RoundingFlag.Round99_49, RoundToFlag.Regular, 0, 0, RoundToFlag.Regular, 0, 0);

            Assert.Equal(12.99, price, 6);
        }

        [Fact]
        public void PricesOfZeroOrBelowRoundToZero()
        {
            // A negative price comes back as exactly 0, even under ActualPrice.
            Assert.Equal(0, PriceRounder.RoundPrice(-4.10, RoundingFlag.ActualPrice, RoundToFlag.Regular, 0, 0, RoundToFlag.Regular, 0, 0));
        }

        [Fact]
        public void RoundCentsMovesADigitAboveHighIntoTheNextTen()
        {
            // With 5 as the last argument, the cents digit 7 is above it, so 12.37 moves into the
            // next ten cents and ends at 12.45.
            double price = PriceRounder.RoundPrice(12.37, RoundingFlag.RoundCents, RoundToFlag.Regular, 0, 0, RoundToFlag.Regular, 0, 5);

            Assert.Equal(12.45, price, 6);
        }
    }
}
