/*
 * Checks range edits on products. An edit writes one named field on the chosen products only and
 * hands back their rows as read after the write. An edit of the maximum T-seams field writes
 * TSeams without touching the private-label supplier.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class RangeEditTests
    {
        [Fact]
        public void ARangeEditWritesTheFieldOnTheChosenProductsAndGivesTheirRefreshedRows()
        {
            var products = new List<PriceList>();
            // The three products differ only in private style. The third is left out of the edit
            // to show that it stays untouched.
            foreach (string style in new[] { "RE BERBER", "RE PLUSH", "RE OTHER" })
            {
                PriceList product = new PriceList { Pr_Code = "1", Supplier = "RANGE EDIT MILLS", Private_Style = style, Roll_Price = 6, Price1 = 1, Round = "A" };
                Saved.Check(product.Save(true));
                Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, Status = false }.Save(true));
                products.Add(product);
            }

            // Update returns the save result together with the refreshed rows of the edited
            // products.
            var edited = new Zenlavo.BusinessLogic.Products.RangeEdit { SeqNums = new List<int> { products[0].SeqNum, products[1].SeqNum }, FieldName = ProductRangeEditFieldNames.Freight, NewValue = 0.75 }.Update();

            Saved.Check(edited.Item1);
            // The rows are sorted by sequence number because their returned order is not relied
            // on.
            Assert.Equal(new[] { products[0].SeqNum, products[1].SeqNum }, edited.Item2.Select(r => r.SeqNum).OrderBy(n => n));
            Assert.All(edited.Item2, r => Assert.Equal(0.75, r.FreightFactor));
            // The product left out of the edit keeps the default freight factor of 0.
            Assert.Equal(0, PriceList.Get(products[2].SeqNum).Freight_Factor);
        }

        [Fact]
        public void ARangeEditOfTheMaxTSeamsWritesTheTSeamsAndLeavesThePrivateSupplier()
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "RANGE EDIT MILLS", PrivLabelCo = "HOUSE LABEL", Private_Style = "RE SEAMS", Roll_Price = 6, Price1 = 1, Round = "A" };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, Status = false }.Save(true));

            var edited = new Zenlavo.BusinessLogic.Products.RangeEdit { SeqNums = new List<int> { product.SeqNum }, FieldName = ProductRangeEditFieldNames.MaxTSeams, NewValue = 3 }.Update();

            Saved.Check(edited.Item1);
            PriceList after = PriceList.Get(product.SeqNum);
            // The private-label supplier is read back to show that the edit did not also write it.
            Assert.Equal((3, "HOUSE LABEL"), (after.TSeams, after.PrivLabelCo));
        }
    }
}
