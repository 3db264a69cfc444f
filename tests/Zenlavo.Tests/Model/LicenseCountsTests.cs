/*
 * Asks LicenseCounts.Get about a customer that has no licence row. It checks that the answer
 * carries no licence, a zero count, the product disabled and a zero pass key. It also checks that
 * exactly one LicenseFix message is written for that customer.
 */
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.License;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class LicenseCountsTests
    {
        [Fact]
        public void ACustomerWithNoLicenceRowGetsNothingAndIsPostedForTheVendorToFix()
        {
            LicenseCounts counts = LicenseCounts.Get("NO ROW FLOORING", 6543, "24.1.0.0", "Zenlavo", 1, -5, 6);

            Assert.False(counts.ZenlavoLicense);
            Assert.Equal((short)0, counts.ZenlavoCount);
            Assert.True(counts.DisableZenlavo);
            Assert.Equal(0, counts.PassKey);
            Assert.NotEqual(-888, counts.CustomerSeqNum);
            // Lookup by customer number alone still returns null, so no licence row was created
            // along the way.
            Assert.Null(LicenseCounts.Get(6543));
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[LicenseFix] WHERE [CustomerSeqNum]=6543 AND [Message] LIKE 'Could not find license counts%'";
                // Exactly one matching message, so Get posts it once for this customer.
                Assert.Equal(1, cmd.ExecuteScalar<int>(0));
            }
        }
    }
}
