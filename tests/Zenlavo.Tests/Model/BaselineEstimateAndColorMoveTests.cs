/*
 * Database tests that build rows through model classes or raw SQL via TestSql, then check a result
 * worked out by business code. The three results are a billing-group baseline over two saved
 * orders, the gross profit of an estimate whose only line is free, and the price list a moved
 * colour ends up on. Where a test inserts names or invoice numbers, it adds a random number so
 * rows left by earlier runs are not picked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.BidPro;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class BaselineEstimateAndColorMoveTests
    {
        /// <summary>
        /// A billing group's baseline totals both of its orders, not only the last one read.
        /// </summary>
        [Fact]
        public void ABillingGroupsBaselineTotalsAllItsOrders()
        {
            string tag = new Random().Next(10000, 99999).ToString();
            var orders = new List<Order>();
            // Ten units at 3.0 and at 1.0 give line totals of 30 and 10, so a baseline total of 40
            // is reached only when both orders are summed; either order alone gives 30 or 10.
            foreach (var (invoice, price) in new[] { ("BG1" + tag, 3.0), ("BG2" + tag, 1.0) })
            {
                Order order = new Order(new Header(), true, false) { Inv_Num = invoice, Cust_Name = "GROUP/GAIL" };
                OrderLine line = order.AddOrderLine();
                line.Style = "BERBER";
                line.Qty = 10;
                line.Price = price;
                line.Line_Tot = 10 * price;
                order.TotalOrder();
                Saved.Check(order.Save(true));
                orders.Add(order);
            }
            // The group head is inserted by SQL, and its key is read back as the largest SeqNum
            // with this description, which the random tag keeps unique.
            int group = TestSql.Scalar("INSERT INTO [dbo].[GroupHead] ([Description]) VALUES (@P1); SELECT MAX([SeqNum]) FROM [dbo].[GroupHead] WHERE [Description] = @P1",
                "GROUP " + tag);
            // Both orders are linked to the group through the header SeqNum set by their saves
            // above.
            TestSql.Execute("INSERT INTO [dbo].[GroupDetail] ([GroupHeadSeqNum],[HeaderSeqNum]) VALUES (@P1,@P2),(@P1,@P3)", group, orders[0].SeqNum, orders[1].SeqNum);

            // CreateBaseline returns a pair: Item1 is the operation result that is checked, and
            // Item2 is the built baseline with its head and lines.
            var created = BaseLineComposite.CreateBaseline(new BaseLineProgressParameters { ReportType = BaseLineType.BillingGroup, ReportID = group });

            Saved.Check(created.Item1);
            Assert.Equal(40, created.Item2.BaseHead.Inv_Total, 2);
            Assert.Equal(2, created.Item2.BaseLines.Count);
        }

        /// <summary>An estimate of one free line saves, with a gross profit of 0 on the line and on the estimate.</summary>
        [Fact]
        public void AnEstimateOfOneFreeLineSavesWithAGrossProfitOfZero()
        {
            TestData.Store(1);
            BidProEstimate estimate = new BidProEstimate(new JeHdrWin(), false, false) { CustomerName = "BIDDER/FREE", Store = 1 };
            BidProLine line = estimate.AddLine();
            line.ProductCode = "01"; line.Style = "PAD"; line.Units = "SY"; line.ActualWidth = line.AllowedWidth = 12;
            // A price of zero on both the actual and the allowed side makes the line free, and the
            // assertion expects a gross profit of exactly 0 on each side and on the estimate.
            line.ActualQuantity = line.AllowedQuantity = 30; line.ActualPrice = line.AllowedPrice = 0;
            line.ActualBiasLock = line.AllowedBiasLock = (byte)PriceLock.BiasPrice;

            Saved.Check(estimate.Save(false));

            Assert.Equal(new[] { 0.0, 0.0, 0.0 }, new[] { line.ActualGrossProfit, line.AllowedGrossProfit, estimate.GrossProfit });
        }

        /// <summary>A colour moved to another price list is moved there with its colour add row.</summary>
        [Fact]
        public void AMovedColourTakesItsColourAddToTheNewPriceList()
        {
            int from = NewPriceList("FROM STYLE"), to = NewPriceList("TO STYLE");
            // ColorDesc.SeqNum holds the owning price list, and the new colour's key is read back
            // as the largest ColorSeqNum under that price list.
            int colourSeqNum = TestSql.Scalar("INSERT INTO [dbo].[ColorDesc] ([SeqNum],[PrivateColor],[ColorDesc]) VALUES (@P1,'SAND','SAND');"
                + " SELECT MAX([ColorSeqNum]) FROM [dbo].[ColorDesc] WHERE [SeqNum] = @P1", from);
            // The ColorAdd row ties the colour to the source price list, and the assertion below
            // expects MoveColor to point it at the target.
            TestSql.Execute("INSERT INTO [dbo].[ColorAdd] ([PriceListSeqNum],[ColorSeqNum],[ColorNum]) VALUES (@P1,@P2,'101')", from, colourSeqNum);

            Saved.Check(Color.MoveColor(Color.Get(colourSeqNum), to));

            Assert.Equal(to, TestSql.Scalar("SELECT [PriceListSeqNum] FROM [dbo].[ColorAdd] WHERE [ColorSeqNum] = @P1", colourSeqNum));
        }

        /// <summary>
        /// Inserts a price list with product code 01 and a randomly tagged style, then returns its
        /// key as the largest SeqNum with that style.
        /// </summary>
        private static int NewPriceList(string style)
        {
            return TestSql.Scalar("INSERT INTO [dbo].[PriceList] ([Pr_Code],[Supplier_Style]) VALUES ('01',@P1);"
                + " SELECT MAX([SeqNum]) FROM [dbo].[PriceList] WHERE [Supplier_Style] = @P1", style + " " + new Random().Next(10000, 99999));
        }
    }
}
