/*
 * Saves two lines of one purchase order for different rolls and reads each line back through
 * LegacyPurchaseOrder.GetFromPONumberLine. Only the first roll has an Inv_SKU record, which is
 * where the line's requested ship date comes from.
 */
using Xunit;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.JsonModel
{
    [Collection("Database")]
    public class LegacyPurchaseOrderTests
    {
        /// <summary>
        /// The store and supplier are set up through TestData before the order line that refers to
        /// them is saved.
        /// </summary>
        private static void Line(short line, string rollNumber)
        {
            TestData.Store(1);
            TestData.Supplier("LPO MILLS");
            Saved.Check(new PurOrder { PoNum = "LPO100", PoLine = line, Supplier = "LPO MILLS", StyleItem = "BERBER", Units = "SY", Pr_Code = "01", ItemNum = rollNumber,
                Width = 12, PoLength = 50, AmtOrdered = 10, OrderedBy = "VERIFY", Store_Loc = 1, OrderDate = Date.Now, PromiseDate = Date.Now, Status = "O" }.Save(true));
        }

        /// <summary>A line's requested ship date is kept on its roll's SKU record as a day number.</summary>
        [Fact]
        public void APurchaseOrderLineReadsItsRequestedShipDateFromItsRollsSku()
        {
            Line(1, "LPO-R1");
            Line(2, "LPO-R2");
            Saved.Check(new Inv_SKU { Item_Num = "LPO-R1", ReqShipDate = new Date(2031, 3, 14) }.Save(true));

            Assert.Equal("20310314", LegacyPurchaseOrder.GetFromPONumberLine("LPO100", 1).RequestedShipDate?.ToString());
            Assert.Null(LegacyPurchaseOrder.GetFromPONumberLine("LPO100", 2).RequestedShipDate);
        }
    }
}
