/*
 * Checks the unit conversions on their own. It covers snapping decimal feet to the closest inch at
 * two places, square yards from a length and width and back, splitting decimal feet into whole
 * feet and inches, and printing feet.inches values as text. The expected numbers follow from 12
 * inches to the foot and 9 square feet to the square yard.
 */
using Xunit;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Utility
{
    // Only the paths that read no settings: the product-code and roll-unit dependent conversions
    // need DbLogon's configuration.
    public class UnitQuantityConversionHelperTests
    {
        [Theory]
        [InlineData(10.04, 10.0)]
        [InlineData(10.05, 10.08)]
        [InlineData(12.66, 12.67)]
        [InlineData(10.5, 10.5)]
        [InlineData(-0.05, -0.08)]
        public void LengthsSnapToTheClosestInchAtTwoPlaces(double feet, double expected)
        {
            // The fraction is snapped to whole inches. 0.05 ft is 0.6 inch, which snaps to 1 inch
            // (0.0833 ft), giving 10.08; 0.04 ft is 0.48 inch, which drops to 10.0; 0.66 ft is
            // 7.92 inches, which becomes 8 inches and gives 12.67. Negative values snap the same
            // way.
            Assert.Equal(expected, UnitQuantityConversionHelper.ClosestInch(feet));
        }

        [Fact]
        public void ClosestInchKeepsEveryInchStable()
        {
            for (int inch = 0; inch < 12; inch++)
            {
                // A whole inch must come out as plain two-place rounding and must not move when
                // snapped again. For example, 5 + 1/12 gives 5.08, and 5.08 is 0.96 inch, which
                // snaps back to 5.08.
                double once = UnitQuantityConversionHelper.ClosestInch(5 + inch / 12.0);
                Assert.Equal(MathHelper.Round(5 + inch / 12.0, 2), once);
                Assert.Equal(once, UnitQuantityConversionHelper.ClosestInch(once));
            }
        }

        [Fact]
        public void SquareYardsFromLengthAndWidthAndBack()
        {
            // 15 ft × 12 ft is 180 square feet, and 180 / 9 gives 20 square yards; the trailing 10
            // in the asserts below is the number of decimal places compared.
            Assert.Equal(20, UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(RollGoodUnits.SquareYard, "01", 15, 12));
            Assert.Equal(20, UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(RollGoodUnits.SquareYard, "01", 14, 12, 12), 10);
            // Going back, 20 yd² × 9 is 180 ft², and 180 / 12 gives 15 ft; the last pair repeats
            // the round trip with lengths that are not whole numbers.
            Assert.Equal(15, UnitQuantityConversionHelper.GetLength(RollGoodUnits.SquareYard, "01", 20, 12), 10);
            double quantity = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(RollGoodUnits.SquareYard, "01", 37.25, 13.5);
            Assert.Equal(37.25, UnitQuantityConversionHelper.GetLength(RollGoodUnits.SquareYard, "01", quantity, 13.5), 10);
        }

        [Fact]
        public void ZeroWidthGivesNoLength()
        {
            // A width of 0 is expected to give a length of 0, not the result of a division.
            Assert.Equal(0, UnitQuantityConversionHelper.GetLength(RollGoodUnits.SquareYard, "01", 20, 0));
        }

        [Theory]
        [InlineData(12.5, 12, 6)]
        [InlineData(2.99999, 3, 0)]
        [InlineData(0.0833, 0, 1)]
        [InlineData(10.25, 10, 3)]
        public void DecimalFeetSplitIntoFeetAndInches(double decimalFeet, double feet, double inches)
        {
            // Item1 holds the whole feet and Item2 the inches. 2.99999 ft is 35.9999 inches, which
            // rounds to 36 and carries into 3 ft 0 in; 0.0833 ft rounds to 1 inch.
            var result = UnitQuantityConversionHelper.DecimalFeetToFeetInches(decimalFeet);

            Assert.Equal(feet, result.Item1);
            Assert.Equal(inches, result.Item2);
        }

        [Theory]
        [InlineData(5.06, "5'6\"")]
        [InlineData(13.11, "13'11\"")]
        [InlineData(12, "12'0\"")]
        public void FeetDotInchesPrintAsFeetAndInches(double feetInches, string expected)
        {
            // The digits after the point are inches, not a fraction of a foot: 5.06 prints as 5 ft
            // 6 in, and 13.11 as 13 ft 11 in.
            Assert.Equal(expected, UnitQuantityConversionHelper.FeetInchesToString(feetInches));
        }
    }
}
