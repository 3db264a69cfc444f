using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Find
{
    [Collection("Database")]
    public class ProductFindTests
    {
        [Fact]
        public void AProductMadeFromARollIsFoundWithNoRollMinimumAsZero()
        {
            TestData.Store(1);
            TestData.Supplier("ROLL FIND MILLS");
            RollInventory roll = new RollInventory { Pr_Code = "01", Supplier = "ROLL FIND MILLS", Manf = "ROLL FIND MILLS", Style = "FIND SAXONY", Style_Num = "FS1",
                Color = "IVORY", ColorNum = "101", Roll_Num = "RF-1", Width = 12, Beg_Length = 100, Amt_Avail = 100, Grs_Cost = 9, Net_Cost = 9, Unit_Price = 20,
                Store = 1, Date_Rcvd = Date.Now };
            Saved.Check(roll.Save(false));
            Assert.True(Product.CreateProduct(ProductExistsFlag.NotFound, "01", roll.SeqNum).Item1);

            ProductFindDataRow row = Assert.Single(ProductFindDataRow.List(new ProductFind { Supplier = "ROLL FIND MILLS" }));

            Assert.Equal(("FIND SAXONY", InventoryType.Roll, "0"), (row.SupplierStyleName, row.ProductType, row.RollMinimun));
        }
    }
}
