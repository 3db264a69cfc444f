using System.Linq;
using Xunit;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class OrderTests
    {
        [Fact]
        public void AnOrderIsSavedWithItsLinesAndNotesAndLoadedBack()
        {
            Order order = new Order(new Header(), true, false);
            order.Inv_Num = "CMP00001";
            order.Cust_Name = "DOE/JANE";
            order.Prom_Date = new Date(2024, 5, 17);
            order.InternalNote.Rtf = @"{\rtf1 Gate code 42\par}";
            OrderLine line = order.AddOrderLine();
            line.Style = "BERBER";
            line.Color = "SAND";
            line.Qty = 12;
            line.Price = 3.5;
            line.LineExtra.LineArea = "HALL";
            OrderLine second = order.AddOrderLine();
            second.Style = "PAD";
            second.Qty = 12;

            // saved as CopyOE and Payment save orders: Save(false) would also ask the hold system,
            // whose views (rfv_CustomersWithHolds, rfv_OrdersWithHolds) are the product database's
            OperationResponseList response = order.Save(true);
            Assert.False(response.IsError, response.AllMessages);

            Order loaded = Order.Get(OrderTypeFlag.Order, "CMP00001");
            Assert.Equal("DOE/JANE", loaded.Cust_Name);
            Assert.Equal(new Date(2024, 5, 17), loaded.Prom_Date);
            Assert.Equal(@"{\rtf1 Gate code 42\par}", loaded.InternalNote.Rtf);
            Assert.Equal(new[] { "BERBER", "PAD" }, loaded.Lines.Select(l => l.Style));
            OrderLine first = loaded.Lines[0];
            Assert.Equal(12, first.Qty);
            Assert.Equal(3.5, first.Price);
            Assert.Equal("HALL", first.LineExtra.LineArea);
        }

        [Fact]
        public void AnOrderSavedOverAnotherUsersChangeIsRefusedAndItsEarlierWritesRolledBack()
        {
            Order order = new Order(new Header(), true, false);
            order.Inv_Num = "CMP00002";
            order.Cust_Name = "DOE/JOHN";
            order.AdditionalCommissions.Add(new JCXTComm { Name = "SMITH", Role = "SALES" });
            Assert.False(order.Save(true).IsError);

            Order other = Order.Get(OrderTypeFlag.Order, "CMP00002");
            Order stale = Order.Get(OrderTypeFlag.Order, "CMP00002");
            other.AdditionalCommissions[0].Role = "LEAD";
            Assert.False(other.AdditionalCommissions[0].Save(true).IsError);

            // the stale copy's header is written first and passes; its commission then fails and takes it back
            stale.Cust_Name = "ROE/RICHARD";
            stale.AdditionalCommissions[0].Role = "CLOSER";
            Assert.True(stale.Save(true).IsError);

            Order reloaded = Order.Get(OrderTypeFlag.Order, "CMP00002");
            Assert.Equal("DOE/JOHN", reloaded.Cust_Name);
            Assert.Equal("LEAD", reloaded.AdditionalCommissions.Single().Role);
        }
    }
}
