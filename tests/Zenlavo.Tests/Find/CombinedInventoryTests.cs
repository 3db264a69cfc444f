/*
 * Saves roll and item inventory under a supplier name unique to each test and reads it back
 * through InventoryDataRow.Query and the barcode lookup. Roll and Item fix the sizes and
 * quantities that the expected strings depend on. Tests that filter by supplier see only their own
 * rows.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Find
{
    [Collection("Database")]
    public class CombinedInventoryTests
    {
        /// <summary>
        /// A width of 12 with lengths of 90 and 60 produces the 120 and 80 that the listing test
        /// expects.
        /// </summary>
        private static RollInventory Roll(string rollNumber, string supplier, string poNumber = "")
        {
            RollInventory roll = new RollInventory { Roll_Num = rollNumber, Pr_Code = "01", Style = "CINV BERBER", Supplier = supplier, Width = 12, Beg_Length = 90,
                Amt_Avail = 60, Date_Rcvd = Date.Now, PONumber = poNumber, Store = 1 };
            Saved.Check(roll.Save(true));
            return roll;
        }

        private static ItemInventory Item(string itemNumber, string supplier, Date received, Date invoiced = null, string poNumber = "")
        {
            ItemInventory item = new ItemInventory { Item_Num = itemNumber, SeqNum = 1, Pr_Code = "10", Style = "CINV TILE", Supplier = supplier, Qty_Rcvd = 30,
                Qty_Avail = 25, Units = "EA", Date_Rcvd = received, Inv_Date = invoiced, PONumber = poNumber, Store = 1 };
            Saved.Check(item.Save(true));
            return item;
        }

        [Fact]
        public void TheInventoryFindListsRollsByTheirLengthAndItemsByTheirQuantity()
        {
            RollInventory roll = Roll("CINV-R1", "CINV MILLS");
            ItemInventory item = Item("CINV-I1", "CINV MILLS", Date.Now);

            // Rows are sorted by number so the item comes before the roll in the expected array.
            var rows = InventoryDataRow.Query(new InventoryFind { Supplier = "CINV MILLS" }).OrderBy(r => r.RollItemNumber).ToList();

            // The roll's 120 and 80 equal 12×90/9 and 12×60/9, while the item shows its received
            // and available counts of 30 and 25 as given. The reference number is the item's
            // SystemRefNum with "|1" and the roll's SeqNum with "|0".
            Assert.Equal(new[] { "CINV-I1 Item 30 25 " + item.SystemRefNum + "|1", "CINV-R1 Roll 120 80 " + roll.SeqNum + "|0" },
                rows.Select(r => $"{r.RollItemNumber} {r.InventoryType} {r.Inital_Qty} {r.Avail_Qty} {r.FindSystemReferenceNumber}"));
            Assert.Equal(2, InventoryDataRow.RefreshDataRow(rows).Count);
        }

        [Fact]
        public void TheCostingFindKeepsThePiecesReceivedButNotInvoiced()
        {
            // Of the three items, only C1 is received and not invoiced; C2 has an invoice date and
            // C3 has no received date.
            Item("CINV-C1", "CINV COSTING", Date.Now);
            Item("CINV-C2", "CINV COSTING", Date.Now, Date.Now);
            Item("CINV-C3", "CINV COSTING", null);

            var rows = InventoryDataRow.Query(new InventoryFind { Supplier = "CINV COSTING", InventoryFindType = InventoryFindType.Costing });

            Assert.Equal(new[] { "CINV-C1" }, rows.Select(r => r.RollItemNumber));
        }

        [Fact]
        public void ASmartSearchFindsRollsAndItemsByTheWordsOfTheirRecords()
        {
            Roll("CINV-S1", "CINV SEARCH", "CINVPO7");
            Item("CINV-S2", "CINV SEARCH", Date.Now, poNumber: "CINVPO7");
            Item("CINV-S3", "CINV SEARCH", Date.Now, poNumber: "CINVPO8");

            // The lower-case text still finds the upper-case PO numbers; no supplier filter is
            // set, so only the unique PO value keeps other rows out.
            var rows = InventoryDataRow.Query(new InventoryFind { SmartSearchString = "cinvpo7" });

            Assert.Equal(new[] { "CINV-S1", "CINV-S2" }, rows.Select(r => r.RollItemNumber).OrderBy(n => n));
        }

        [Fact]
        public void AnItemsBarcodeFindsThePiece()
        {
            ItemInventory item = Item("CINV-B1", "CINV BARCODE", Date.Now);

            // The barcode is "I" followed by the item's SystemRefNum.
            FoundInventory found = Assert.Single(FoundInventory.GetInventoryFromBarcode("I" + item.SystemRefNum));

            Assert.Equal(("CINV-B1", 1, 25.0, false), (found.RollNumber, found.SeqNum, found.Available, found.IsRollGood));
        }
    }
}
