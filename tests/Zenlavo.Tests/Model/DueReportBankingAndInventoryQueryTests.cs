/*
 * Database tests of three queries: the AR due report over a date range, the banking register find
 * with every transaction type selected, and the inventory find filtered by width. Each test saves
 * its own rows under a randomly generated customer, account code or supplier and filters the query
 * to that value, so rows from other tests stay out of the asserted results.
 */
using System;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Find.AR;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class DueReportBankingAndInventoryQueryTests
    {
        /// <summary>
        /// The report of delivered invoices with a balance plus undelivered ones, run up to an end
        /// date, leaves out an undelivered invoice dated after that end date.
        /// </summary>
        [Fact]
        public void TheDueReportLeavesOutAnUndeliveredInvoiceDatedAfterTheEndDate()
        {
            TestData.Store(1);
            // A random six-character uppercase suffix makes the last name unique, so filtering the
            // report by name sees only the two invoices saved here.
            string customer = "DUEMIX" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            // Delivered 20 days ago with a balance of 100, which falls inside the range of 30 to
            // 10 days back, so this invoice is expected in the report.
            Header delivered = new Header
            {
                Inv_Num = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), Inv_Type = "", Cust_Name = customer + ", ANN", Store = 1,
                Inv_Date = Date.Now.AddDays(-25), Del_Date = Date.Now.AddDays(-20), AgeFrom = Date.Now.AddDays(-20),
                Grand_Inv_Total = 100, Inv_Total = 100, Balance = 100, ERRM = true
            };
            Assert.False(delivered.Save(true).IsError);
            // This invoice has no delivery date and is dated today, after the range end of 10 days
            // ago, so the assertion expects it to be left out.
            Assert.False(new Header
            {
                Inv_Num = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), Inv_Type = "", Cust_Name = customer + ", ANN", Store = 1,
                Inv_Date = Date.Now, Grand_Inv_Total = 50, Inv_Total = 50, Balance = 50, ERRM = true
            }.Save(true).IsError);

            // The filter splits the name into last and first, matching the "LAST, FIRST" form of
            // Cust_Name used above.
            var rows = ArDueButton.Query(new ArDueButtonFilter
            {
                ReportType = ArReportType.DeliveredInvoicesWithBalanceAndUnDeliveredInvoices, CustomerLastName = customer, CustomerFirstName = "ANN",
                DateRange = new ValueRange<Date>(Date.Now.AddDays(-30), Date.Now.AddDays(-10))
            });

            Assert.Equal(new[] { delivered.Inv_Num }, rows.Select(r => r.InvoiceNumber));
        }

        /// <summary>
        /// Selecting all six transaction types in the banking find lists every kind of row, not
        /// only checks and transfers.
        /// </summary>
        [Fact]
        public void AllSixTransactionTypesListDepositsAndBankChargesToo()
        {
            TestData.Ledger();
            string code = new Random().Next(100000, 999999).ToString();
            // The chart-of-accounts row with type A is saved before the checking account that
            // refers to its code.
            Saved.Check(new ChtActs { ActCode = code, ActName = "E1 BANK " + code, ActType = "A" }.Save(true));
            CheckingAccount account = new CheckingAccount { ActCode = code, BankName = "E1 BANK" };
            Saved.Check(account.Save());
            // One row each of types C, D and S is written straight into the account's own register
            // table, whose name comes from the saved account.
            TestSql.Execute("INSERT INTO [" + account.CheckRegister + "] ([_Cycle],[Chk_Num],[Date],[Payee],[Amount],[Trans_Type]) VALUES"
                + " ('','1001',@P1,'ACME',40,'C'), ('','D1',@P1,'DEPOSIT',60,'D'), ('','S1',@P1,'SERVICE CHARGE',5,'S')", Date.Now.ToString());

            var rows = BankingDataRow.List(account, new BankingFind
            {
                Transaction_Checks = true, Transaction_Deposits = true, Transaction_BankCharges = true,
                Transaction_Transfers = true, Transaction_Void = true, Transaction_OnlinePayment = true
            });

            // Blank payees are dropped before comparing; the three expected payees are one check,
            // one deposit and one service charge.
            Assert.Equal(new[] { "ACME", "DEPOSIT", "SERVICE CHARGE" }, rows.Select(r => r.Payee.Trim()).Where(p => p != "").OrderBy(p => p));
        }

        /// <summary>An inventory search for a width of ten lists only the rolls ten wide.</summary>
        [Fact]
        public void AnInventorySearchForAWidthOfTenListsOnlyTheRollsTenWide()
        {
            TestData.Store(1);
            string supplier = "E1W" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            // Two rolls under one supplier, 10 and 12 wide, so a width filter that works leaves
            // only the 10-wide roll.
            foreach (int width in new[] { 10, 12 })
            {
                Saved.Check(new RollInventory { Roll_Num = supplier + "-" + width, Pr_Code = "01", Style = "E1 BERBER", Supplier = supplier, Width = width,
                    Beg_Length = 90, Amt_Avail = 60, Date_Rcvd = Date.Now, Store = 1 }.Save(true));
            }

            // The width is searched as the list shows it, e.g. "10".
            string ten = InventoryDataRow.Query(new InventoryFind { Supplier = supplier }).Single(r => r.RollItemNumber == supplier + "-10").Width;
            var rows = InventoryDataRow.Query(new InventoryFind { Supplier = supplier, Width = ten });

            Assert.Equal(new[] { supplier + "-10" }, rows.Select(r => r.RollItemNumber));
        }
    }
}
