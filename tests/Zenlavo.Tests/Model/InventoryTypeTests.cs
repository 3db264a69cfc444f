/*
 * Saves a chain of product, color, color-link and SKU rows so that SKU.GetInventoryTypeFromSku can
 * be asked about a chosen product code. The type is checked first under the default code ranges
 * and then under ranges set through POSConfig rows. The second part deletes and reinserts the
 * StartOfItemPC and StartOfServicePC lines, then deletes them again afterwards, which leaves the
 * defaults in place for the first assertion on the next run.
 */
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Model
{
    /// <summary>The inventory type of a SKU's product, as the database gives it (dbo.InvType of its product code).</summary>
    [Collection("Database")]
    public class InventoryTypeTests
    {
        /// <summary>
        /// Static counter that keeps SKU values unique within a run.
        /// </summary>
        private static int _skus;

        /// <summary>
        /// Each save needs the SeqNum the previous save assigned. The color belongs to the price
        /// list entry, ColorAdd links the two, and the SKU points at the color. The lookup
        /// therefore reaches the product code through the color.
        /// </summary>
        private static InventoryType TypeOf(string productCode)
        {
            PriceList product = new PriceList { Pr_Code = productCode, Supplier = "TYPE MILLS" };
            Saved.Check(product.Save(true));
            ColorDesc color = new ColorDesc { SeqNum = product.SeqNum, ColorDescription = "GREY" };
            Saved.Check(color.Save(true));
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = color.ColorSeqNum }.Save(true));
            // Prefix increment, so the first call uses INVTYPE-1.
            string sku = "INVTYPE-" + ++_skus;
            Saved.Check(new SKU { ColorSeqNum = color.ColorSeqNum, SkuValue = sku }.Save(true));
            return SKU.GetInventoryTypeFromSku(sku);
        }

        /// <summary>
        /// Runs one parameterized statement against POSConfig. The value defaults to empty for the
        /// delete, whose SQL does not use it.
        /// </summary>
        private static void PosConfig(string sql, int line, string value = "")
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@Line", line);
                cmd.Parameters.AddWithValue("@Value", value);
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ProductCodesAreRollsItemsOrServicesByTheConfiguredRanges()
        {
            // With no configured rows, 1 and 02 are rolls, 3 through 79 are items and 80 is a
            // service. The codes 0 and the non-numeric X are Unknown.
            Assert.Equal(new[] { InventoryType.Unknown, InventoryType.Roll, InventoryType.Roll, InventoryType.Item, InventoryType.Item, InventoryType.Service, InventoryType.Unknown },
                new[] { TypeOf("0"), TypeOf("1"), TypeOf("02"), TypeOf("3"), TypeOf("79"), TypeOf("80"), TypeOf("X") });

            const string delete = "DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@Line";
            try
            {
                // Removing any existing rows first keeps the inserts from adding a second row
                // under the same seqNo.
                PosConfig(delete, (int)PosEqu.StartOfItemPC);
                PosConfig(delete, (int)PosEqu.StartOfServicePC);
                PosConfig("INSERT INTO [dbo].[POSConfig] ([seqNo],[Line_]) VALUES (@Line,@Value)", (int)PosEqu.StartOfItemPC, "5");
                // The trailing space is part of the stored value, and the value must still be read
                // as 60. With items starting at 5 and services at 60, code 4 is now a roll and 59
                // an item.
                PosConfig("INSERT INTO [dbo].[POSConfig] ([seqNo],[Line_]) VALUES (@Line,@Value)", (int)PosEqu.StartOfServicePC, "60 ");
                Assert.Equal(new[] { InventoryType.Roll, InventoryType.Item, InventoryType.Service },
                    new[] { TypeOf("4"), TypeOf("59"), TypeOf("60") });
            }
            finally
            {
                // Deleting rather than restoring returns the ranges to their defaults.
                PosConfig(delete, (int)PosEqu.StartOfItemPC);
                PosConfig(delete, (int)PosEqu.StartOfServicePC);
            }
        }
    }
}
