/*
 * Checks that delivering an order's lines refuses a delivery date more than six months ahead. An
 * order with a single service line is saved, read back and has its line set to cut. It is then
 * handed to DeliverLines with a date thirteen months out, which must come back as an error.
 */
using System.Collections.Generic;
using Xunit;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.BusinessLogic.OrderEntry
{
    [Collection("Database")]
    public class DeliverLinesTests
    {
        [Fact]
        public void ADeliveryDateMoreThanSixMonthsOutIsRefusedWhateverTheMonth()
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = "DLT00001", Cust_Name = "DELIVER, DAN" };
            OrderLine line = order.AddOrderLine();
            line.Pr_Code = ProdCode.StartServiceProductCodes.ToString();
            line.Style = "INSTALL";
            line.Qty = 1;
            Saved.Check(order.Save(true));
            // The delivery runs on the order as read back from the database by type and invoice
            // number, not on the object that was saved.
            Order saved = Order.Get(OrderTypeFlag.Order, "DLT00001");
            saved.Lines[0].StatusFlag = OrderLineStatus.Cut; // as the cut step leaves it

            // a year and a month ahead falls in a month number no larger than this one's
            OperationResponseList result = new DeliverLines(new DeliverLinesParameters
            {
                Order = saved, OrderNumber = "DLT00001", DeliveryDate = Date.Now.AddMonths(13), SelectedLineNumbers = new List<int> { 1 }
            }).Deliver();

            Assert.True(result.IsError);
            // Only the wording of the limit is checked, as a substring of AllMessages.
            Assert.Contains("more than 6 months out", result.AllMessages);
        }
    }
}
