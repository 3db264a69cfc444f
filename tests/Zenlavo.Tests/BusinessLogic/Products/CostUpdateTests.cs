using System;
using System.Linq;
using Xunit;
using Zenlavo.Contexts.EC;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class CostUpdateTests
    {
        private static PriceList Product(string productCode, double headerCost)
        {
            PriceList product = new PriceList { Pr_Code = productCode, Supplier = "UPDATE MILLS", Roll_Price = headerCost };
            Saved.Check(product.Save(true));
            return product;
        }

        /// <summary>
        /// The cost update after a price file's import: products whose costs only their header held get a
        /// regular cost row of it (a roll its roll cost, an item its unit cost, a zero cut cost none), and the
        /// header then takes the running promotion over the regular cost.
        /// </summary>
        [Fact]
        public void MissingCostRowsComeFromTheHeaderAndTheHeaderTakesTheRunningPromotion()
        {
            PriceList roll = Product("1", 6), item = Product("10", 2.5);
            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                Assert.True(context.InsertMissingProdCostRecords());
                Assert.Equal(new[] { "Roll 6" }, ProdCost.GetForPriceListSeqNum(roll.SeqNum).Select(c => c.CostTypeFlag + " " + c.Cost));
                Assert.Equal(new[] { "Unit 2.5" }, ProdCost.GetForPriceListSeqNum(item.SeqNum).Select(c => c.CostTypeFlag + " " + c.Cost));

                Saved.Check(new ProdCost { PriceListSeqNum = roll.SeqNum, CostTypeFlag = CostTypeFlag.Roll, Cost = 5, DateFrom = new Date(DateTime.Today.AddDays(-3)),
                    DateTo = new Date(DateTime.Today.AddDays(30)), ModifyDateTime = DateTime.Now }.Save(true));
                context.UpdateAllCosts(false);
            }

            Assert.Equal((5.0, 2.5), (PriceList.Get(roll.SeqNum).Roll_Price, PriceList.Get(item.SeqNum).Roll_Price));
        }
    }
}
