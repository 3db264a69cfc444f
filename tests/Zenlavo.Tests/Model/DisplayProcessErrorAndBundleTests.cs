using System;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class DisplayProcessErrorAndBundleTests
    {
        /// <summary>Active is a bit column; a saved display loads back with it set.</summary>
        [Fact]
        public void ADisplayLoadsBack()
        {
            RXE_Displays display = new RXE_Displays { DisplayName = "WINDOW " + new Random().Next(100000, 999999), Store = 1, Active = true };
            Saved.Check(display.Save());

            RXE_Displays loaded = RXE_Displays.Get(display.SeqNum);
            Assert.NotNull(loaded);
            Assert.True(loaded.Active);
        }

        /// <summary>ReportToCCA is a bit column; a saved process error loads back with it set.</summary>
        [Fact]
        public void AProcessErrorLoadsBack()
        {
            RXE_GWProcessError error = new RXE_GWProcessError { PackageNumber = "PKG-1", Details = "NO COST", ReportToCCA = true };
            Saved.Check(error.Save(true));

            RXE_GWProcessError loaded = RXE_GWProcessError.Get(error.SeqNum);
            Assert.NotNull(loaded);
            Assert.True(loaded.ReportToCCA);
        }

        /// <summary>A price list whose only bundle is for one colour has bundles.</summary>
        [Fact]
        public void APriceListWithAColourBundleHasBundles()
        {
            int priceList = new Random().Next(100000, 999999);
            TestSql.Execute("INSERT INTO [dbo].[ProductBundleMaster] ([BundleName],[PriceListSeqNum],[ColorSeqNum]) VALUES ('TACKLESS',@P1,7)", priceList);

            Assert.True(ProductBundleMaster.HasBundles_PricelistSeqNum(priceList));
        }
    }
}
