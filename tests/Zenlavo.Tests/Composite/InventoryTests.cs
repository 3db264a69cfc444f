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

            TestSql.Execute("DELETE FROM [dbo].[ItemInventory] WHERE [SystemRefNum]=@P1", item.SystemRefNum);

            Assert.False(inventory.Refresh());
        }
    }
}
