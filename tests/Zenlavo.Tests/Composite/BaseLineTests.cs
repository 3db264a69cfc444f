/*
 * Checks order baselines. CreateBaseline records an order's lines and total together with the
 * payables linked to its invoice, and BaseLineExists reports the baseline until
 * DeleteExistingBaseline removes it. A stored baseline sent through its JSON model and back keeps
 * its sequence number. A financial-progress payload keeps its figures when turned into the model.
 */
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class BaseLineTests
    {
        [Fact]
        public void AnOrdersBaselineKeepsItsLinesTotalAndLinkedPayablesUntilDeleted()
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = "BSL00001", Cust_Name = "BASE/BEA" };
            // Two lines, 10 × 3 = 30 and 10 × 1 = 10, which TotalOrder brings to the 40 expected
            // as the baseline total.
            foreach (var (style, price) in new[] { ("BERBER", 3.0), ("PAD", 1.0) })
            {
                OrderLine line = order.AddOrderLine();
                line.Style = style;
                line.Qty = 10;
                line.Price = price;
                line.Line_Tot = 10 * price;
            }
            order.TotalOrder();
            Saved.Check(order.Save(true));
            // This payable of 12.5 is tied to the order's invoice through APTOINS, and its 12.5 is
            // expected as the baseline's expenses.
            Saved.Check(new ActsPay { Supplier = "BASE MILLS", Inv_Num = "BSL-AP1", Inv_Tot = 12.5 }.Save(true));
            Saved.Check(new APTOINS { Supplier = "BASE MILLS", APInv_Num = "BSL-AP1", OEInv_Num = "BSL00001" }.Save(true));

            // CreateBaseline returns the save result together with the baseline it built.
            var created = BaseLineComposite.CreateBaseline(new BaseLineProgressParameters { ReportType = BaseLineType.Order, ReportID = order.SeqNum });
            Saved.Check(created.Item1);
            // Styles are trimmed and sorted before comparing.
            Assert.Equal(new[] { "BERBER", "PAD" }, created.Item2.BaseLines.Select(l => l.Style.Trim()).OrderBy(s => s));
            Assert.Equal(40, created.Item2.BaseHead.Inv_Total, 2);
            Assert.Equal(12.5, created.Item2.BaseHead.Expenses, 2);
            Assert.True(BaseLineComposite.BaseLineExists(order.SeqNum, BaseLineType.Order));

            BaseLineComposite.DeleteExistingBaseline(order.SeqNum, BaseLineType.Order);
            Assert.False(BaseLineComposite.BaseLineExists(order.SeqNum, BaseLineType.Order));
        }

        /// <summary>A stored baseline sent out as JSON and read back is updated, not made anew.</summary>
        [Fact]
        public void AStoredBaselineReadBackFromJsonUpdatesTheStoredOne()
        {
            Order order = new Order(new Header(), true, false) { Inv_Num = "BSL00002", Cust_Name = "BASE/BEN" };
            OrderLine line = order.AddOrderLine();
            line.Style = "BERBER";
            line.Qty = 10;
            line.Price = 3;
            line.Line_Tot = 30;
            order.TotalOrder();
            Saved.Check(order.Save(true));
            var created = BaseLineComposite.CreateBaseline(new BaseLineProgressParameters { ReportType = BaseLineType.Order, ReportID = order.SeqNum });
            Saved.Check(created.Item1);
            int stored = created.Item2.BaseHead.SeqNum;

            // The stored baseline is loaded afresh, wrapped in its JSON model and serialized.
            string json = JsonConvert.SerializeObject(new BaseLineCompositeJsonModel(BaseLineComposite.Get(stored)));
            BaseLineComposite back = JsonConvert.DeserializeObject<BaseLineCompositeJsonModel>(json).GenerateModel();

            // The returned sequence number marks the result as the stored baseline rather than a
            // new one.
            Assert.Equal(stored, back.BaseHead.SeqNum);
            Assert.Single(back.BaseLines);
        }

        /// <summary>The change orders figure of a progress payload is kept when it is turned into the model.</summary>
        [Fact]
        public void AProgressPayloadKeepsItsChangeOrdersInTheModel()
        {
            var payload = JsonConvert.DeserializeObject<BaselineFinancialProgressJsonModel>("{\"OriginalOrders\":100.0,\"ChangeOrders\":25.5,\"GrandTotal\":125.5}");

            BaselineFinancialProgress model = payload.GenerateModel();

            // ChangeOrders is checked alongside the other two figures, all in one array.
            Assert.Equal(new[] { 100.0, 25.5, 125.5 }, new[] { model.OriginalOrders, model.ChangeOrders, model.GrandTotal });
        }
    }
}
