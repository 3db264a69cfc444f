/*
 * Tests accounting queries and validators, mostly against the test database. It covers the message
 * text of an operation response list, re-saving an edited token record, a flagged payable's
 * discount and check amount, and an invoice with no customer type in the AR totals. It also covers
 * ledger parameter ranges with no provision for tax and a bank charge balanced against its
 * details. Rows are written through the models or raw SQL under random keys, so each test can pick
 * out its own rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Checking;
using Zenlavo.JsonModel.Composite;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation.BusinessLogic;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class AccountingQueryAndValidationTests
    {
        /// <summary>
        /// A new Random on each call gives a number from 100000 to 999998, used to keep test rows
        /// apart.
        /// </summary>
        private static int NewKey() => new Random().Next(100000, 999999);

        /// <summary>OperationMessages gives the messages of the operation results, not their keys.</summary>
        [Fact]
        public void OperationMessagesAreTheMessages()
        {
            OperationResponseList list = new OperationResponseList(ModelOperation.Insert, false, "Order");
            // The first argument is the result's key and the second its message; only the message
            // shows in OperationMessages.
            list.AddResult("Total", "Total must be positive");

            Assert.Equal("Total must be positive", list.OperationMessages);
        }

        /// <summary>A saved token record can be edited without changing its token.</summary>
        [Fact]
        public void ASavedTokenCanBeEdited()
        {
            // The token is 9, a six-digit key, then 0001, so each run saves a different token.
            TokenInfo token = new TokenInfo { CustSeqNum = NewKey(), Token = "9" + NewKey() + "0001", Expiry = "1230", BillingZip = "55555" };
            Saved.Check(token.Save());

            // The second save edits the same record with only the expiry changed, and Saved.Check
            // requires it to succeed.
            token.Expiry = "1231";
            Saved.Check(token.Save());
        }

        /// <summary>A flagged payable's check amount is its invoice amount less the rounded discount shown.</summary>
        [Fact]
        public void AFlaggedPayablesCheckAmountIsInWholeCents()
        {
            string invoice = "FLAG" + NewKey();
            // Only the columns the row needs are set: tagged, the invoice, a discountable amount
            // of 100.30 and a 0.025 rate.
            TestSql.Execute("INSERT INTO [dbo].[ActsPay] ([Tagged],[Inv_Num],[Discountable],[Disc_Rate]) VALUES (1,@P1,100.30,0.025)", invoice);

            PayablesFlaggedDataRow row = PayablesFlaggedDataRow.List().Single(r => r.InvoiceNumber == invoice);
            // 100.30 times 0.025 is 2.5075, shown as 2.51, and 100.30 less 2.51 is 97.79, so the
            // check amount uses the rounded discount.
            Assert.Equal(2.51, row.DiscountAmount, 6);
            Assert.Equal(97.79, row.CheckAmount, 6);
        }

        /// <summary>An open invoice with no customer type is counted under 'No Customer Type' in the AR totals.</summary>
        [Fact]
        public void AnInvoiceWithNoCustomerTypeIsInTheARTotals()
        {
            int store = NewKey();
            // The invoice sits alone in a new store, so the store filter below can return only
            // this invoice's totals row.
            TestData.Store(store);
            TestSql.Execute("INSERT INTO [dbo].[Header] ([Inv_Num],[Inv_Type],[Store],[Job_Type],[AgeFrom],[Balance]) VALUES (@P1,'',@P2,0,'',123.45)",
                "T" + NewKey(), store);

            // Only the new store is asked for, so rows from other tests are left out.
            var rows = AccountsReceivableARTotalsQueryDataRow.List(new AccountsReceivableARTotalsQueryFind { Stores = new List<int> { store } });

            AccountsReceivableARTotalsQueryDataRow row = Assert.Single(rows);
            Assert.Equal("No Customer Type", row.CustomerType);
            Assert.Equal(123.45, row.OpenBalance);
        }

        /// <summary>With no provision for tax set, ledger ranges whose miscellaneous income lies below the miscellaneous expense are valid.</summary>
        [Fact]
        public void LedgerRangesWithNoProvisionForTaxAreValid()
        {
            // The ranges rise from current assets to the ending parameter; misc income at 800000
            // lies below misc expense at 850000, and ProvisionForTax is 0.
            GLParams glParams = new GLParams { CurrentAssets = 100000, FixedAssets = 150000, OtherAssets = 180000, CurrentLiabilities = 200000,
                LongTermLiabilities = 250000, OtherLiabilities = 280000, CapitalAccounts = 300000, SalesIncome = 400000,
                CostOfSales = 500000, ExpenseAccount = 600000, MiscIncome = 800000, MiscExpense = 850000, ProvisionForTax = 0, EndingParam = 999999 };

            // Validate(Save) must report no error for these ranges.
            Assert.False(glParams.GetDataValidator().Validate(ModelOperation.Save).IsError);
        }

        /// <summary>A bank charge of 0.30 balances its details of 0.10 and 0.20.</summary>
        [Fact]
        public void ABankChargeBalancesDetailsWithCents()
        {
            // In doubles, 0.1 plus 0.2 is not exactly 0.3, so the details balance the 0.3 charge
            // only if the comparison allows for that rounding.
            BankCharge charge = new BankCharge
            {
                Parameters = new BankChargeParameters
                {
                    BankChargeDate = Date.Now,
                    Amount = 0.3,
                    PayableDetails = new List<PayableDetailJsonModel>
                    {
                        JsonConvert.DeserializeObject<PayableDetailJsonModel>("{Amount:0.1}"),
                        JsonConvert.DeserializeObject<PayableDetailJsonModel>("{Amount:0.2}")
                    }
                }
            };

            // Only the lack of a result under BankCharge.Amount is checked; results under other
            // keys do not fail the test.
            Assert.DoesNotContain("BankCharge.Amount", new BankChargeValidator(charge).Validate(ModelOperation.Insert).Results.Keys);
        }
    }
}
