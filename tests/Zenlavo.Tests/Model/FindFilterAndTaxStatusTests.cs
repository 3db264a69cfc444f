using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class FindFilterAndTaxStatusTests
    {
        private static string NewKey(string prefix)
        {
            return prefix + new Random().Next(100000, 999999);
        }

        /// <summary>
        /// A provider's rate search in one store lists that provider's rates and the general
        /// rates of that store only, not the general rates or the provider's rates of another.
        /// </summary>
        [Fact]
        public void AProviderRateSearchKeepsToItsStore()
        {
            int provider = new Random().Next(100000, 999999);
            string key = "PR" + provider;
            foreach ((int prov, int store, string suffix) in new[] { (provider, 1, "A"), (0, 1, "B"), (0, 2, "C"), (provider, 2, "D") })
            {
                TestSql.Execute("INSERT INTO [dbo].[ProvRates] ([ProvSeqNum],[StoreCode],[Description]) VALUES (@P1,@P2,@P3)", prov, store, key + suffix);
            }

            var find = new ProviderRateFind { Stores = new List<int> { 1 }, ProvSeqNum = provider, General = true, Active = true };
            var found = ProviderRatesDataRow.Query(find).Select(r => r.Description).Where(d => d.StartsWith(key));

            Assert.Equal(new[] { key + "A", key + "B" }, found.OrderBy(d => d));
        }

        /// <summary>A back-ordered order that is not will-advise is listed when will-advise orders are excluded.</summary>
        [Fact]
        public void ExcludingWillAdviseListsTheOtherOrders()
        {
            string supplier = NewKey("WA");
            TestRows.Ensure();
            TestSql.Execute("INSERT INTO [dbo].[PurOrder] ([PoNum],[PoLine],[Supplier],[Pr_Code],[Store_Loc],[Status]) VALUES (@P1,1,@P2,'01',@P3,'B')", NewKey("P"), supplier, TestRows.Store);

            var rows = PurchaseOrderDataRow.Query(new PurchaseOrderFind { Supplier = supplier, BackOrdered = true, WillAdvise = WillAdviseType.ExcludeWillAdvise });

            Assert.Single(rows);
        }

        /// <summary>The Canada GST and Canada all statuses are written as codes that read back as the same status.</summary>
        [Fact]
        public void ACanadaTaxStatusReadsBackAsWritten()
        {
            foreach (TaxStatus status in new[] { TaxStatus.CanadaGST, TaxStatus.CanadaAll })
            {
                Assert.Equal(status, TaxStatusHelper.GetTaxStatus(TaxStatusHelper.GetTaxStatusString(status)));
            }
        }

        /// <summary>
        /// A product without additional product details, searched active and inactive alike,
        /// gives its supplier and manufacturer as choices.
        /// </summary>
        [Fact]
        public void AProductWithoutDetailsGivesItsChoices()
        {
            string supplier = NewKey("PPF");
            TestSql.Execute("INSERT INTO [dbo].[PriceList] ([Supplier],[Manufacturer],[Pr_Code],[Store_Code]) VALUES (@P1,'PPF MILLS','01',1)", supplier);

            var choices = new ProductProgressiveFind(new ProductFind { Supplier = supplier, Active = ActiveInactive.Both });

            Assert.Equal(new[] { supplier }, choices.Suppliers);
            Assert.Equal(new[] { "PPF MILLS" }, choices.Manufacturers);
        }
    }
}
