/*
 * Checks that a product price update writes a price history row when the global StorePriceHistory
 * setting is on. The test saves a product under its own supplier, turns the setting on, runs the
 * update for that supplier only, and turns the setting off in a finally block before asserting.
 * That keeps the setting from staying on for the other tests of the Database collection, which
 * xUnit runs one at a time.
 */
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;

namespace Zenlavo.Tests.BusinessLogic.Products
{
    [Collection("Database")]
    public class PriceHistoryTests
    {
        /// <summary>
        /// Adds the global setting row with the given value, or deletes it when value is null; the
        /// DELETE text never reads the parameter, so it only gets an empty string.
        /// </summary>
        private static void StorePriceHistory(string value)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = value == null
                    ? "DELETE FROM [dbo].[UserPrivateSetting] WHERE [ConfigStore]='PRODUCTS' AND [ParameterType]='Configuration' AND [Parameter]='StorePriceHist'"
                    : "INSERT INTO [dbo].[UserPrivateSetting] ([UserName],[ConfigStore],[ParameterType],[Parameter],[ParameterValue]) VALUES ('Global','PRODUCTS','Configuration','StorePriceHist',@Value)";
                cmd.Parameters.AddWithValue("@Value", value ?? "");
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>With the products' price history kept, a price update records each product's prices as they then stand.</summary>
        [Fact]
        public void APriceUpdateRecordsTheProductsPricesWhenTheHistoryIsKept()
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "HISTORY MILLS", Roll_Price = 6, Price1 = 12.5, Price12 = 9 };
            Saved.Check(product.Save(true));
            StorePriceHistory("1");
            try
            {
                Zenlavo.BusinessLogic.Products.PriceChange.UpdatePrices(new PriceUpdateParameters { UpdateType = UpdatePricesUpdateTypeFlag.All, ProductFind = new ProductFind { Supplier = "HISTORY MILLS" } });
            }
            finally
            {
                StorePriceHistory(null);
            }

            // Re-read after the update, because the recorded history must carry the prices as they
            // stand after it, not the ones saved above.
            PriceList after = PriceList.Get(product.SeqNum);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[EDC_PriceHistory] WHERE [PricelistSeqNum]=@SeqNum AND [Price1]=@Price1 AND [Price12]=@Price12 AND [Roll_Price]=@Cost";
                cmd.Parameters.AddWithValue("@SeqNum", product.SeqNum);
                cmd.Parameters.AddWithValue("@Price1", after.Price1);
                cmd.Parameters.AddWithValue("@Price12", after.Price12);
                cmd.Parameters.AddWithValue("@Cost", after.Roll_Price);
                Assert.Equal(1, cmd.ExecuteScalar<int>(0));
            }
        }
    }
}
