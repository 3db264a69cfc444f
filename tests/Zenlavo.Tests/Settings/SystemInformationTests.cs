/*
 * Checks that a SystemInformation snapshot counts the store rows in the database and carries a
 * database revision of at least 1.
 */
using System.Data.SqlClient;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.Settings;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Settings
{
    [Collection("Database")]
    public class SystemInformationTests
    {
        [Fact]
        public void TheSnapshotCountsTheStoresAndTakesTheRevisionTheDatabaseWasMadeAt()
        {
            // Makes sure at least one store row exists to count.
            TestData.Store(1);
            SystemInformation info = new SystemInformation();

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[Store]";
                // The count is read straight from the Store table for comparison.
                Assert.Equal(cmd.ExecuteScalar<int>(0), info.StoreCodes);
            }
            Assert.True(info.DatabaseRevision >= 1);
        }
    }
}
