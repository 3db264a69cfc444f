/*
 * Tests product searches: the find row for a roll product, and a bundle query whose product
 * criteria match nothing. Each test uses its own supplier name so that searches don't meet other
 * tests' products.
 */
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;

namespace Zenlavo.Tests.Find
{
    [Collection("Database")]
    public class ProductFindTests
    {
        [Fact]
        public void ARollProductWithNoRollMinimumIsFoundWithZero()
        {
            // No roll minimum is set, so the row's RollMinimun is expected as the text "0".
            PriceList product = new PriceList { Pr_Code = "01", ProdType = "R", Supplier = "ROLL FIND MILLS", Supplier_Style = "FIND SAXONY", Roll_Price = 9, Round = "A" };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, Status = false }.Save(true));

            ProductFindDataRow row = Assert.Single(ProductFindDataRow.List(new ProductFind { Supplier = "ROLL FIND MILLS" }));

            Assert.Equal(("FIND SAXONY", InventoryType.Roll, "0"), (row.SupplierStyleName, row.ProductType, row.RollMinimun));
        }

        [Fact]
        public void ABundleSearchWhoseProductCriteriaMatchNoProductFindsNoBundle()
        {
            PriceList product = new PriceList { Pr_Code = "01", ProdType = "R", Supplier = "BUNDLE FIND MILLS", Supplier_Style = "BUNDLE SAXONY", Roll_Price = 9, Round = "A" };
            Saved.Check(product.Save(true));
            // The bundle row is inserted with raw SQL and points at this product with colour 0.
            TestSql.Execute("INSERT INTO [dbo].[ProductBundleMaster] ([BundleName],[PriceListSeqNum],[ColorSeqNum]) VALUES ('FINDPAD',@P1,0)", product.SeqNum);

            // The criteria name a supplier that has no products, so the bundle must not be
            // returned even though its name matches.
            Assert.Empty(BundleTemplateComposite.Query(BundleTemplateTypeFlag.Bundle, "FINDPAD", new ProductFind { Supplier = "NO SUCH MILLS" }, 0));
        }
    }
}
