/*
 * Checks that a range delete on the maximum T-seams field writes the new value to the chosen
 * product's TSeams and leaves its private-label supplier as it was.
 */
using System.Collections.Generic;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class RangeDeleteTests
    {
        [Fact]
        public void TheMaxTSeamsIsWrittenToTheTSeamsAndLeavesThePrivateSupplier()
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "RANGE DELETE MILLS", PrivLabelCo = "HOUSE LABEL", Private_Style = "RD SEAMS", Roll_Price = 6, Price1 = 1, Round = "A" };
            Saved.Check(product.Save(true));

            Saved.Check(new Zenlavo.BusinessLogic.Products.RangeDelete { SeqNums = new List<int> { product.SeqNum }, FieldName = ProductRangeEditFieldNames.MaxTSeams, NewValue = 2 }.Update());

            PriceList after = PriceList.Get(product.SeqNum);
            // PrivLabelCo is read back to show that the update did not also write the
            // private-label supplier.
            Assert.Equal((2, "HOUSE LABEL"), (after.TSeams, after.PrivLabelCo));
        }
    }
}
