/*
 * Checks that a saved BidPro estimate with two priced lines becomes an order that keeps both lines
 * when all lines are exported.
 */
using Xunit;
using Zenlavo.BusinessLogic.BidPro;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class BidProEstimateTests
    {
        [Fact]
        public void ASavedEstimateBecomesAnOrderWithAllItsLines()
        {
            TestData.Store(1);
            BidProEstimate estimate = new BidProEstimate(new JeHdrWin(), false, false) { CustomerName = "BIDDER/BETH", Store = 1 };
            foreach ((string style, double quantity, double price) in new[] { ("BERBER", 30.0, 5.0), ("PAD", 30.0, 1.5) })
            {
                BidProLine line = estimate.AddLine();
                line.ProductCode = "01"; line.Style = style; line.Units = "SY"; line.ActualWidth = line.AllowedWidth = 12;
                line.ActualQuantity = line.AllowedQuantity = quantity; line.ActualPrice = line.AllowedPrice = price;
                line.ActualBiasLock = line.AllowedBiasLock = (byte)PriceLock.BiasPrice;
            }
            // Totals are worked out before saving, so the saved estimate carries them.
            estimate.TotalEstimate();
            Saved.Check(estimate.Save(false));

            var created = estimate.CreateOrder(new ExportParameters(estimate) { AllLines = true });

            // The response messages are shown if creation fails.
            Assert.False(created.IsError, created.ResponseList?.AllMessages);
            // The first item of the result holds the new order's invoice number, which is then
            // read back as an order.
            Assert.Equal(2, Order.Get(OrderTypeFlag.Order, created.ResultObject.Item1.Inv_Num).Lines.Count);
        }
    }
}
