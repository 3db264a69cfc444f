/*
 * Checks two ways of rewriting product prices from formulas: a range edit that sets new formulas
 * on chosen products, and an update of every product found by supplier. Each product is a saved
 * PriceList, and the prices read back are traced from its roll cost.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class PriceChangeTests
    {
        private static PriceList Product(double rollCost, double price1, string formula2)
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "PRICE EDIT MILLS", Round = "A", Roll_Price = rollCost, Price1 = price1, Formula2 = formula2 };
            Assert.False(product.Save(true).IsError);
            return product;
        }

        [Fact]
        public void ARangeEditSetsTheNewFormulaAndItsPriceOnTheChosenProductsOnly()
        {
            // First and other share roll cost 10, and second has 4. Only the first two are listed
            // in the edit, while the third shows what an edit leaves alone.
            PriceList first = Product(10, 1, "R+1"), second = Product(4, 1, "R+1"), other = Product(10, 1, "R+1");
            // Formula one becomes R*2.5, and the "?" for formula two leaves R+1 in place, yet both
            // prices are recomputed.
            PriceRangeEditParameters parameters = new PriceRangeEditParameters
            {
                SeqNums = new List<int> { first.SeqNum, second.SeqNum },
                EditFlag = PriceRangeEditSelectFlag.Formulas,
                NewFormulas = new Dictionary<ProductFormulaFlag, string> { { ProductFormulaFlag.One, "R*2.5" }, { ProductFormulaFlag.Two, "?" } },
            };

            PriceUpdateResponse response = Zenlavo.BusinessLogic.Products.PriceChange.PriceRangeEdit(parameters);

            Assert.False(response.Response.IsError, response.Response.AllMessages);
            Assert.Equal(new[] { first.SeqNum, second.SeqNum }, response.UpdatedSeqNums.OrderBy(n => n));
            PriceList firstAfter = PriceList.Get(first.SeqNum), secondAfter = PriceList.Get(second.SeqNum), otherAfter = PriceList.Get(other.SeqNum);
            // First, roll 10: 10*2.5 = 25 and 10+1 = 11. Second, roll 4: 4*2.5 = 10 and 4+1 = 5.
            Assert.Equal(("R*2.5", 25.0, "R+1", 11.0), (firstAfter.Formula1, firstAfter.Price1, firstAfter.Formula2, firstAfter.Price2));
            Assert.Equal(("R*2.5", 10.0, "R+1", 5.0), (secondAfter.Formula1, secondAfter.Price1, secondAfter.Formula2, secondAfter.Price2));
            // The roll cost the prices were computed from is stored as LastRollCostUsed.
            Assert.Equal(10.0, firstAfter.LastRollCostUsed);
            // The product outside the list keeps an empty Formula1 and its price of 1.
            Assert.Equal(("", 1.0), (otherAfter.Formula1, otherAfter.Price1));
        }

        [Fact]
        public void UpdatingPricesWritesEachFoundProductsPriceFromItsFormula()
        {
            PriceList first = new PriceList { Pr_Code = "1", Supplier = "PRICE UPDATE MILLS", Round = "A", Roll_Price = 10, Price1 = 1, Formula1 = "R*2" };
            PriceList second = new PriceList { Pr_Code = "1", Supplier = "PRICE UPDATE MILLS", Round = "A", Roll_Price = 4, Price1 = 1, Formula1 = "R+3" };
            foreach (PriceList product in new[] { first, second })
            {
                Saved.Check(product.Save(true));
                // Each product gets a ProdAdd row with Status false before the update runs.
                Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, Status = false }.Save(true));
            }

            PriceUpdateResponse response = Zenlavo.BusinessLogic.Products.PriceChange.UpdatePrices(new PriceUpdateParameters
            {
                UpdateType = UpdatePricesUpdateTypeFlag.All,
                ProductFind = new Zenlavo.Model.Find.Product.ProductFind { Supplier = "PRICE UPDATE MILLS" }
            });

            Saved.Check(response.Response);
            Assert.Equal(new[] { first.SeqNum, second.SeqNum }, response.UpdatedSeqNums.OrderBy(n => n));
            // 10*2 = 20 and 4+3 = 7 replace the starting price of 1.
            Assert.Equal((20.0, 7.0), (PriceList.Get(first.SeqNum).Price1, PriceList.Get(second.SeqNum).Price1));
        }
    }
}
