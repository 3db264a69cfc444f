/*
 * Checks that SummaryAP.GetSummaryAP gives zeros for past-due, 29-plus-day and total when no
 * payable in the database is open. Because other tests share the database, open payables (those
 * with an empty Date_Paid) are first given a marker paid date, and the finally block moves them
 * back. The shared "Database" collection keeps xUnit from running these tests in parallel with the
 * others in it.
 */
using Xunit;
using Zenlavo.BusinessLogic.Financials;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Tests.Financials
{
    [Collection("Database")]
    public class SummaryAPTests
    {
        /// <summary>
        /// Moves every payable whose Date_Paid equals from onto to, and fails the test if the
        /// update reports failure.
        /// </summary>
        private static void MarkOpenPayables(string from, string to)
        {
            using (var cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "UPDATE [dbo].[ActsPay] SET [Date_Paid]=@To WHERE [Date_Paid]=@From";
                cmd.Parameters.AddWithValue("@From", from);
                cmd.Parameters.AddWithValue("@To", to);
                Assert.True(SqlHelper.ExecuteNonQuery(cmd));
            }
        }

        [Fact]
        public void WithNoOpenPayableTheSummaryIsAllZeros()
        {
            // the payables other tests left open are set aside as paid on a marker date, and back after
            MarkOpenPayables("", "19000101");
            try
            {
                SummaryAP summary = SummaryAP.GetSummaryAP();

                Assert.NotNull(summary);
                Assert.Equal((0.0, 0.0, 0.0), (summary.PastDue, summary.Days29Plus, summary.Total));
            }
            finally
            {
                MarkOpenPayables("19000101", "");
            }
        }
    }
}
