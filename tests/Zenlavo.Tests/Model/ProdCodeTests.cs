/*
 * Checks that a fresh database holds 99 product code slots and that Save returns an error for code
 * 01. It also checks that saving a description into slot 47 stores it upper-cased and makes 47,
 * but not 48, an active code.
 */
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class ProdCodeTests
    {
        [Fact]
        public void AFreshDatabaseHoldsTheCodeSlotsThatSaveRenames()
        {
            Assert.Equal(99, ProdCode.List().Count);
            Assert.True(ProdCode.Save("01", "BROADLOOM").IsError);

            Saved.Check(ProdCode.Save("47", "stair rods"));

            Assert.Equal("STAIR RODS", ProdCode.GetDescription(47));
            Assert.Contains("47", ProdCode.ListActiveProdCodes().Select(c => c.Pr_Code));
            Assert.DoesNotContain("48", ProdCode.ListActiveProdCodes().Select(c => c.Pr_Code));
        }
    }
}
