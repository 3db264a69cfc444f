/*
 * Checks order totals and use tax against the shared database. A line with product code 80 is
 * expected to count as labor only, giving 100% labor profit and 0% material profit. A store set to
 * tax method "L" is expected to charge its use-tax percentage on the amount.
 */
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Utility
{
    /// <summary>
    /// Tests in this collection run one at a time; the use-tax test changes and saves a store row.
    /// </summary>
    [Collection("Database")]
    public class OrderTotalerTests
    {
        [Fact]
        public void AnOrderOfServiceLinesOnlyHasNoMaterialProfitPercent()
        {
            Order order = new Order(new Header(), false, false) { Inv_Num = "OTS00001", Cust_Name = "LABOR, LEE" };
            OrderLine line = order.AddOrderLine();
            line.Pr_Code = "80";
            line.Style = "INSTALL";
            line.Qty = 10;
            line.Price = 5;
            line.Line_Tot = 50;

            TotalInfo totals = new OrderTotaler(order).Total();

            Assert.Equal((0.0, 50.0), (totals.MatTotal, totals.LaborTotal));
            Assert.Equal(0, totals.GPPercentMaterial);
            Assert.Equal(100, totals.GPPercentLabor);
        }

        [Fact]
        public void UnderLineTaxTheUseTaxLinesOfAnOrderWithoutServiceAreCharged()
        {
            // Store 381 is created only when missing, so its tax fields are set and saved on every
            // run rather than relying on earlier values.
            TestData.Store(381);
            Store store = Store.GetByStoreNumber(381);
            store.TaxMethod = "L";
            store.UseTaxPerc = 0.06;
            Saved.Check(store.Save());

            // With UseTaxPerc 0.06 and amounts of 100, the expected tax is 0.06 × 100 = 6.
            Assert.Equal(6, OrderTotaler.CalculateUseTax(381, "", "", "", false, TaxStatus.Taxable, 100, 100));
        }
    }
}
