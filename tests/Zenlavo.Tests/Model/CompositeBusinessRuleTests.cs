using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class CompositeBusinessRuleTests
    {
        /// <summary>
        /// A batch line with both a debit and a credit posts both, and with a reversal date both
        /// reversals too, so the batch balances and posts.
        /// </summary>
        [Fact]
        public void ALineWithADebitAndACreditPostsBothAndReversesBoth()
        {
            TestRows.Ensure();
            TestData.Ledger("617700", "117800");
            var entries = new List<JournalBatchEntries>
            {
                new JournalBatchEntries { AccountCode = "617700", Debit = 10, Credit = 4, Description = "BOTH", Store = TestRows.Store },
                new JournalBatchEntries { AccountCode = "117800", Credit = 6, Description = "BOTH", Store = TestRows.Store },
            };

            var posted = JournalBatchEntries.PostBatchJournal(entries, Date.Now, new Date(DateTime.Today.AddDays(1)), "TEST", "BOTH");
            Saved.Check(posted.Item2);

            var rows = new List<string>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [Trans_Type], [Trans_Amt] FROM [dbo].[Journal] WHERE [BatchNum] = @P1 AND [Act_Code] = '617700'";
                cmd.Parameters.AddWithValue("@P1", posted.Item1);
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        rows.Add(rs.GetString(0) + rs.GetDouble(1));
                    }
                }
            }
            Assert.Equal(new[] { "C10", "C4", "D10", "D4" }, rows.OrderBy(r => r));
        }

        /// <summary>
        /// Earnings of stored providers are calculated, and a certified line is MET once its
        /// earnings reach the certified total.
        /// </summary>
        [Fact]
        public void ProviderEarningsAreCalculatedAndMeetTheCertifiedTotal()
        {
            int seqNum = TestSql.Scalar("INSERT INTO [dbo].[Installer] ([Inv_Num],[Pay_Type],[Rate],[RegHours]) VALUES (@P1,'3',20,8);"
                + " SELECT [SeqNum] FROM [dbo].[Installer] WHERE [Inv_Num] = @P1", "PV" + new Random().Next(100000, 999999));

            Assert.Equal(160.0, Provider.CalculateInstallerEarnings(new List<int> { seqNum })[seqNum]);

            var provider = new Provider(new Installer { Pay_Type = "3", Rate = 20, RegHours = 8, CertPayroll = true, CertTotal = 100 });
            Assert.Equal("MET", provider.CertifiedString);
        }

        /// <summary>A claim paid by an AR deduction alone is a valid claim payment; one paid in cash is not.</summary>
        [Fact]
        public void AClaimMayBePaidByDeductionButNotInCash()
        {
            Order claim = new Order(new Header { Inv_Type = "L" }, false, false);

            OrderReceipt deduction = new OrderReceipt(new Receipt(), claim) { ARDeduction = 25 };
            Assert.DoesNotContain("Claims payments", deduction.GetDataValidator().Validate(ModelOperation.Insert).Messages);

            OrderReceipt cash = new OrderReceipt(new Receipt(), claim) { ARDeduction = 25, Cash_Amt = 25 };
            Assert.Contains("Claims payments", cash.GetDataValidator().Validate(ModelOperation.Insert).Messages);
        }

        /// <summary>A new depot's first save makes its capacity rows.</summary>
        [Fact]
        public void ANewDepotGetsItsCapacityRows()
        {
            if (!XMATTYPE.List().Any(m => m.MaterialType.Trim() == "M36 CARPET"))
            {
                Saved.Check(new XMATTYPE { MaterialType = "M36 CARPET", UnitCode = "SY" }.Save(false));
            }
            string name = "M36 DEPOT " + new Random().Next(100000, 999999);
            Saved.Check(new ScheduleProDepot((XDEPOT)null) { DepotName = name, DepotLocation = "M36" }.Save(false));

            Assert.NotEmpty(XDPTCAP.Get(name));
        }

        /// <summary>Bulk loads list each ship-to of a supplier and each product code of a material type once.</summary>
        [Fact]
        public void BulkLoadsListEachChildOnce()
        {
            string key = "M36 " + new Random().Next(100000, 999999);
            TestData.Supplier(key);
            int supplier = Supplier.Get(key).SeqNum;
            TestSql.Execute("INSERT INTO [dbo].[SuppShip] ([SuppSeqNum],[ShipTo]) VALUES (@P1,'DOCK');"
                + " INSERT INTO [dbo].[XMATTYPE] ([MaterialType],[UnitCode]) VALUES (@P2,'SY');"
                + " INSERT INTO [dbo].[XMATPC] ([Pr_Code],[MaterialType]) VALUES ('1',@P2)", supplier, key);

            Assert.Single(SupplierComposite.GetAll().Single(s => s.SeqNum == supplier).ShipTos);
            Assert.Single(ScheduleProMaterialType.BulkLoad().Single(m => m.MaterialType.Trim() == key).MatPCs);
        }

        /// <summary>Fractional units already scheduled for an order line are counted.</summary>
        [Fact]
        public void FractionalScheduledUnitsAreCounted()
        {
            string invoice = "M3" + new Random().Next(100000, 999999);
            TestSql.Execute("INSERT INTO [dbo].[XJOBDTL] ([Inv_Num],[Inv_Type],[Line_Num],[ScheduledUnits]) VALUES (@P1,' ',1,2.5)", invoice);

            Assert.Equal(2.5, new ScheduleProJob(new XJOBHDR(), false, false).GetQtyScheduled(invoice, 1, " "));
        }
    }
}
