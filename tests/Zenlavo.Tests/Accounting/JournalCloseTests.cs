/*
 * Runs a journal close with one inventory adjustment and checks that the close's debits equal its
 * credits. POSConfig lines are written straight to the table through PosConfig to mark the general
 * ledger as installed. The adjustment is dated in the month after the journal date. The close is
 * started and then aborted. The finally block deletes both configuration lines and resets the
 * accounting settings, so later tests see neither the lines nor the date.
 */
using System.Data.SqlClient;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Journal;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Settings;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class JournalCloseTests
    {
        private static void PosConfig(string sql, int line)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@Line", line);
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void AnInventoryAdjustmentIsOffsetByACostOfSalesCreditSoTheCloseBalances()
        {
            TestData.Ledger();
            TestData.Store(1);
            if (ChtActs.Get("510000") == null)
                Saved.Check(new ChtActs { ActCode = "510000", ActName = "COST OF SALES", SubstCode = "COM" }.Save(true));

            AccountingSettings settings = DbLogon.SystemConfiguration.AccountingSettings;
            const string delete = "DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@Line";
            try
            {
                // the general ledger installed, February 2009 the last closed month
                PosConfig(delete, (int)PosEqu.GLInst);
                // Deleting first means the insert never meets an existing row for the same line.
                PosConfig("INSERT INTO [dbo].[POSConfig] ([seqNo],[Line_]) VALUES (@Line,'1')", (int)PosEqu.GLInst);
                // Resets the settings after the row change and before JournalDate is set, so the
                // reset does not undo that assignment.
                settings.Reset();
                settings.JournalDate = new Date(2009, 2, 28);
                // Dated 15 March 2009, the month after the journal date, and flagged to post at
                // the journal close, so IncludeInventoryAdjustments picks it up.
                Saved.Check(new InvAdj { Pr_Code = "01", Invent_Num = "JCLOSE-1", Supplier = "ADJ MILLS", Adj_Date = new Date(2009, 3, 15), Adj_Desc = "DAMAGED",
                    GrossMat = 125.5, Store_Loc = 1, PostatJournalClose = true }.Save(true));

                JournalClose close = new JournalClose(new JournalCloseParameters { IncludeInventoryAdjustments = true });
                OperationResponseList started = close.StartClose();
                // The close is aborted before the response is checked, so a failing check cannot
                // leave the close open.
                close.AbortClose();

                Saved.Check(started);
                // The adjustment's debit must be offset by a cost-of-sales credit of the same
                // amount.
                Assert.Equal(close.Debits, close.Credits);
            }
            finally
            {
                PosConfig(delete, (int)PosEqu.GLInst);
                PosConfig(delete, (int)PosEqu.JournalDate);
                // Both lines are removed, the JournalDate line included, before the settings are
                // reset.
                DbLogon.SystemConfiguration.AccountingSettings.Reset();
            }
        }
    }
}
