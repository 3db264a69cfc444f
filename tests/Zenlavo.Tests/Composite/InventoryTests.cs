/*
 * Checks the Inventory composite built over an item record. Refresh succeeds while the record
 * exists and fails once it is gone. Copy keeps the stored available quantity rather than taking
 * reservations off it.
 */
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class InventoryTests
    {
        [Fact]
        public void ARefreshFailsWhenTheItemRecordIsGone()
        {
            ItemInventory item = new ItemInventory { Item_Num = "RFR-T1", SeqNum = 1, Pr_Code = "10", Style = "REFRESHED TILE", Units = "EA", Store = 1 };
            Saved.Check(item.Save(true));
            Saved.Check(new Inv_SKU { Item_Num = "RFR-T1", Seq_Num = 1 }.Save(true));
            Inventory inventory = new Inventory(item);
            Assert.True(inventory.Refresh());

            // The row is deleted straight through SQL, so the Inventory object still holds the old
            // row when it refreshes.
            TestSql.Execute("DELETE FROM [dbo].[ItemInventory] WHERE [SystemRefNum]=@P1", item.SystemRefNum);

            Assert.False(inventory.Refresh());
        }

        [Fact]
        public void ACopyKeepsTheStoredAvailableAmountOfAReservedItem()
        {
            ItemInventory item = new ItemInventory { Item_Num = "CPY-T1", SeqNum = 1, Pr_Code = "10", Style = "COPIED TILE", Units = "EA", Store = 1, Qty_Rcvd = 10, Qty_Avail = 10 };
            Saved.Check(item.Save(true));
            // This reserves 3 against the item, yet the copy must still show 10, not 10 − 3 = 7.
            Saved.Check(new SoftResv { PR_Code = "10", Roll_Num = "CPY-T1", ItemSeqNum = 1, Amt_Resv = 3 }.Save(true));
            Inventory inventory = new Inventory(item);

            Inventory copy = Inventory.Copy(inventory);

            Assert.Equal(10, copy.QuantityLengthAvailable);
        }
    }
}
