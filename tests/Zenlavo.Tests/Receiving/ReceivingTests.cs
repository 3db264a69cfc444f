/*
 * Sets up an item on order together with its open purchase order line, then receives it in two
 * ways: a warehouse receipt against the purchase order, and a bill of lading. Each result is
 * checked by reading back the item and, for the bill of lading, the order line as well.
 */
using System.Collections.Generic;
using Xunit;
using Zenlavo.Model.BusinessLogic.Receiving;
using Zenlavo.Model.BusinessLogic.Receiving.JsonModel;
using Zenlavo.Model.BusinessLogic.Receiving.V2;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.Tests.Receiving
{
    [Collection("Database")]
    public class ReceivingTests
    {
        /// <summary>
        /// Supplier name shared by the price list entry, the item and the order line.
        /// </summary>
        private const string Supplier = "RECEIVING MILLS";

        /// <summary>An item on order (nothing received yet) and its purchase order line.</summary>
        private static ItemInventory OnOrder(string itemNumber, string poNumber, double ordered, string privateStyleNumber)
        {
            // The store and supplier rows are created before the rows that refer to them.
            TestData.Store(1);
            TestData.Supplier(Supplier);
            PriceList product = new PriceList { Pr_Code = "10", Supplier = Supplier, Private_Style = "RECEIVED TILE", Roll_Price = 0, Price1 = 5, Round = "A" };
            Saved.Check(product.Save(true));
            // PONumber is the order number with 0001 appended, for example RC3001 becomes
            // RC30010001, the number PurchaseOrderComposite.Get is given below.
            ItemInventory item = new ItemInventory { Item_Num = itemNumber, SeqNum = 1, Pr_Code = "10", Style = "RECEIVED TILE", Supplier = Supplier, Units = "EA", Grs_Cost = 2, Net_Cost = 2, PriceListSeqNum = product.SeqNum, Store = 1, PONumber = poNumber + "0001" };
            Saved.Check(item.Save(true));
            // With status O and nothing received, the whole AmtOrdered is open.
            Saved.Check(new PurOrder
            {
                PoNum = poNumber, PoLine = 1, ItemNum = itemNumber, ItemSeqNum = 1, PrivStyleNum = privateStyleNumber, Status = "O", OrderedBy = "BUYER", TakenBy = "REP",
                Units = "EA", Pr_Code = "10", Supplier = Supplier, StyleItem = "RECEIVED TILE", AmtOrdered = ordered, Store_Loc = 1, PriceListSeqNum = product.SeqNum
            }.Save(true));
            return item;
        }

        [Fact]
        public void AWarehouseReceiptOfAnItemLineFindsTheItemByItsNumberNotItsPrivateStyleNumber()
        {
            // The private style number differs from the item number, so a lookup on the wrong
            // field would miss the item.
            OnOrder("RCV-T1", "RC3001", 30, "STYLE-9");
            PurchaseOrderComposite order = PurchaseOrderComposite.Get("RC30010001", false, false);

            // The quantity of 30 equals the amount ordered.
            ReceivingResults result = Zenlavo.Model.BusinessLogic.Receiving.Receiving.WarehouseReceive(order,
                new WarehouseReceiveParameters("1") { PONumber = "RC30010001", RollItemNumber = "RCV-T1", Quantity = 30, Store = 1, BillOfLading = "BL-30", UnitPrice = 2 });

            // The result text is shown if the receipt reports an error.
            Assert.False(result.IsError, result.ToString());
            Assert.Equal(30.0, ItemInventory.Get("RCV-T1", 1).Qty_Rcvd);
        }

        [Fact]
        public void ABillOfLadingReceivesWhatItsPurchaseOrderLineHasOpen()
        {
            ItemInventory item = OnOrder("BOL-T1", "RC3002", 25, "");

            BillOfLading.Receive(new List<BillOfLading> { new BillOfLading("RC3002", 1) });

            ItemInventory after = ItemInventory.Get(item.SystemRefNum);
            // All 25 ordered units are now received and available, and the order line records the
            // same amount.
            Assert.Equal((25.0, 25.0), (after.Qty_Rcvd, after.Qty_Avail));
            Assert.NotNull(after.Date_Rcvd);
            Assert.Equal(25.0, PurOrder.Get("RC3002", 1).AmtRecevied);
        }
    }
}
