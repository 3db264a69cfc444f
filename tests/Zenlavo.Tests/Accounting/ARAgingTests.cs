/*
 * Database tests that save invoice headers and check how accounts-receivable reporting ages their
 * balances and totals their add-ons and credit memos. SaveInvoice writes one open invoice whose
 * delivery and AgeFrom dates lie a given number of days back. The tests read the results back
 * through the detail-row query and the add-on/credit-memo lookup. Each test uses a fresh random
 * customer name, so rows left by other runs do not match its query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.AR;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class ARAgingTests
    {
        /// <summary>
        /// The invoice date is set five days before delivery, and the balance and both totals carry
        /// the same amount. The eight-character GUID prefix gives a new invoice number on each
        /// call.
        /// </summary>
        private static Header SaveInvoice(string customer, int billedDaysAgo, double balance)
        {
            Header invoice = new Header
            {
                Inv_Num = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(),
                Inv_Type = "",
                Cust_Name = customer,
                Inv_Date = Date.Now.AddDays(-billedDaysAgo - 5),
                Del_Date = Date.Now.AddDays(-billedDaysAgo),
                AgeFrom = Date.Now.AddDays(-billedDaysAgo),
                Grand_Inv_Total = balance,
                Inv_Total = balance,
                Balance = balance
            };
            Assert.False(invoice.Save(true).IsError);
            return invoice;
        }

        [Fact]
        public void TheDetailReportAgesTwoOpenInvoicesIntoTheirBuckets()
        {
            string customer = "AGING " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Header recent = SaveInvoice(customer, 10, 100);
            Header older = SaveInvoice(customer, 45, 250);

            var rows = ARDataDetailRow.Query(new ARDetailFindParameters
            {
                Report = ARDetailReportOption.BilledInvoicesWithBalances,
                CustomerName = customer,
                AgeFrom = new ValueRange<Date>(Date.Now.AddDays(-365), Date.Now)
            });

            Assert.Equal(2, rows.Count);
            ARDataDetailRow first = rows.Single(r => r.OrderNumber == recent.Inv_Num);
            ARDataDetailRow second = rows.Single(r => r.OrderNumber == older.Inv_Num);
            // Aged from AgeFrom, the 10-day invoice is expected wholly in P1 and the 45-day one
            // wholly in P2, so the balances sum to 100 + 250 = 350.
            Assert.Equal(new[] { 100.0, 0, 0, 0 }, new[] { first.P1Total, first.P2Total, first.P3Total, first.P4Total });
            Assert.Equal(new[] { 0, 250.0, 0, 0 }, new[] { second.P1Total, second.P2Total, second.P3Total, second.P4Total });
            Assert.Equal(350, rows.Sum(r => r.Balance));
        }

        [Fact]
        public void AddOnAndCreditMemoTotalsOnAStatementAreEachSummedOnce()
        {
            Header invoice = SaveInvoice("AOCM " + Guid.NewGuid().ToString("N").Substring(0, 8), 10, 100);
            // The include flags are saved on the invoice before the memos are written.
            invoice.Incl_Add_On = 1;
            invoice.Incl_CM = 1;
            Assert.False(invoice.Save(true).IsError);
            // The memos share the invoice's number as both Inv_Num and Control_Num. Add-ons of 50
            // and 30 must total 80 and the single credit memo 20, with no amount counted twice.
            foreach (var (type, total) in new[] { ("A", 50.0), ("A", 30.0), ("C", 20.0) })
                Assert.False(new Header { Inv_Num = invoice.Inv_Num, Control_Num = invoice.Inv_Num, Inv_Type = type, Cust_Name = invoice.Cust_Name, Inv_Total = total }.Save(true).IsError);

            AddOnCreditMemoInfo info = AddOnCreditMemoInfo.GetAOCMInfo(new List<int> { invoice.SeqNum })[invoice.SeqNum];

            Assert.Equal(80, info.AddOnTotal);
            Assert.Equal(20, info.CreditMemoTotal);
        }
    }
}
