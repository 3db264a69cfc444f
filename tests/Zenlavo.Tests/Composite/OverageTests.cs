/*
 * Checks how an Overage, created from a saved order's invoice, is saved and totaled. A save that
 * fails part way reports an error and stores nothing, and a line total set by hand and locked
 * survives totaling. AddOrder saves the one-line order that each overage is built from.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class OverageTests
    {
        private static void AddOrder(string invoice, double qty, double price, double total)
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = invoice, Cust_Name = "OVER/OLIVE" };
            OrderLine line = order.AddOrderLine();
            line.Pr_Code = "01";
            line.Style = "BERBER";
            line.Qty = qty;
            line.Price = price;
            line.Line_Tot = total;
            Saved.Check(order.Save(true));
        }

        [Fact]
        public void AnOverageSaveThatThrowsIsReportedAsAnErrorAndWritesNoOverage()
        {
            AddOrder("OVG00001", 10, 3, 30);
            Overage overage = Overage.Create("OVG00001");

            // without a list of existing lines the merge with the order's lines throws, after the header was written
            Assert.True(overage.Save(null, null, true).IsError);
            // An empty list for the invoice shows that the header written before the failure was
            // not kept.
            Assert.Empty(Overage.List("OVG00001"));
        }

        [Fact]
        public void ALineTotalSetByHandAndLockedOnAnOverageIsKeptWhenTheOverageIsTotaled()
        {
            AddOrder("OVG00002", 10, 3, 30);
            Overage overage = Overage.Create("OVG00002");
            // The OverageLine constructor that takes an OrderLine is not public, so reflection
            // finds it by parameter type and calls it with the order's first line.
            OverageLine line = (OverageLine)typeof(OverageLine).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(OrderLine) }, null)
                .Invoke(new object[] { Order.Get(OrderTypeFlag.Order, "OVG00002", true, true).Lines[0] });
            line.Line_Tot = 45;
            // Without the lock, the line would be priced from quantity times price, 10 × 3 = 30,
            // rather than the 45 set above.
            line.TotalLocked = OrderLineLocked.TotalLockedAlways;

            Saved.Check(overage.Save(new List<OverageLine> { line }, null));

            // The order's line now holds 45 instead of the 30 that AddOrder saved.
            Assert.Equal(45, Order.Get(OrderTypeFlag.Order, "OVG00002").Lines[0].Line_Tot);
        }
    }
}
