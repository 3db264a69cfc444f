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
            Assert.Empty(Overage.List("OVG00001"));
        }
    }
}
