/*
 * Checks, against the test database, that a colour entry built for a stocked inventory item
 * reports what is available after active soft reserves. The item and its reserve are saved first.
 * The item is then loaded as a product by the SystemRefNum its save fills in, and the entry is
 * built from that product.
 */
using System;
using Xunit;
using Zenlavo.JsonModel.Legacy.Measure;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Product = Zenlavo.Core.Api.Products.Product;

namespace Zenlavo.Tests.JsonModel
{
    [Collection("Database")]
    public class LegacyMeasureTests
    {
        /// <summary>A colour entry of a stocked item with a soft reserve shows what is left after the reserve.</summary>
        [Fact]
        public void AColourEntryOfAStockedItemShowsWhatIsLeftAfterItsSoftReserves()
        {
            // Pr_Code, Item_Num and SeqNum match the reserve's PR_Code, Roll_Num and ItemSeqNum,
            // which tie the reserve to this item.
            ItemInventory item = new ItemInventory { Item_Num = "LMC-I1", SeqNum = 1, Pr_Code = "10", Style = "LMC TILE", Supplier = "LMC MILLS", Qty_Rcvd = 100,
                Qty_Avail = 100, Units = "EA", Date_Rcvd = Date.Now, Store = 1 };
            Saved.Check(item.Save(true));
            // The reserve runs from yesterday to a week ahead, so it covers today: 100 available
            // less 30 reserved gives 70.
            Saved.Check(new SoftResv { PR_Code = "10", Roll_Num = "LMC-I1", ItemSeqNum = 1, Amt_Resv = 30, Beg_Date = new Date(DateTime.Today.AddDays(-1)),
                Exp_Date = new Date(DateTime.Today.AddDays(7)) }.Save(true));
            Product product = Product.GetInventory(1, item.SystemRefNum);

            ColorEntry entry = new ColorEntry(product, 1, "WHITE", "", "", true, false, false, 0, 0);

            Assert.Equal(70, entry.AvailableWithReserves);
        }
    }
}
