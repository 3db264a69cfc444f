/*
 * Checks that a sample line with a money deposit loads back unchanged. It also checks that
 * Recur_AR_CC.ReplaceInvalidTokens points a recurring schedule at the token row of its invoice's
 * customer when the same token string is on file for several customers.
 */
using System;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class SampleLineAndRecurringCardTokenTests
    {
        /// <summary>
        /// Random six-digit key, from 100000 to 999998.
        /// </summary>
        private static int NewKey() => new Random().Next(100000, 999999);

        /// <summary>DepositAmt is a money column; a sample line with a deposit loads back.</summary>
        [Fact]
        public void ASampleLineWithADepositLoadsBack()
        {
            SampLines line = new SampLines { CustID = NewKey(), SampID = NewKey(), DepositAmt = 25.5 };
            Saved.Check(line.Save(true));

            SampLines loaded = SampLines.Get(line.SeqNum);
            Assert.NotNull(loaded);
            // 25.5 is exact both as a double and as money, so exact equality can be expected.
            Assert.Equal(25.5, loaded.DepositAmt);
        }

        /// <summary>
        /// The same card token is on file for three customers; the repaired schedule is pointed at
        /// the token row of its own invoice's customer.
        /// </summary>
        [Fact]
        public void ARepairedScheduleTakesItsOwnCustomersTokenRow()
        {
            int customer = NewKey();
            string token = "TOKEN" + customer;
            string invoice = "R" + customer;
            // The customer's own row sits between two rows with the same token for the next two
            // customer numbers, so picking the first or last match would give a wrong key.
            TestSql.Insert("INSERT INTO [dbo].[TokenInfo] ([CustSeqNum],[Token]) VALUES (@P1,@P2)", customer + 1, token);
            int own = TestSql.Insert("INSERT INTO [dbo].[TokenInfo] ([CustSeqNum],[Token]) VALUES (@P1,@P2)", customer, token);
            TestSql.Insert("INSERT INTO [dbo].[TokenInfo] ([CustSeqNum],[Token]) VALUES (@P1,@P2)", customer + 2, token);
            // The invoice header ties the invoice number to the customer.
            int header = TestSql.Insert("INSERT INTO [dbo].[Header] ([Inv_Num],[Inv_Type],[CustSeqNum]) VALUES (@P1,'',@P2)", invoice, customer);
            // A card receipt for the invoice carries the token.
            TestSql.Insert("INSERT INTO [dbo].[Receipt] ([Inv_Num],[Card_Amt],[Tot_Amt],[Token]) VALUES (@P1,40,40,@P2)", invoice, token);
            int schedule = TestSql.Insert("INSERT INTO [dbo].[Recur_AR_Head] ([Inv_Num],[CustSeqNum]) VALUES (@P1,@P2)", invoice, customer);
            // An unprocessed card entry with status C links the schedule to the invoice header.
            TestSql.Insert("INSERT INTO [dbo].[Recur_AR_CC] ([RecurSeqNum],[HeadSeqNum],[Inv_Num],[Inv_Total],[ResponseSatus],[ProcessedFlag]) VALUES (@P1,@P2,@P3,40,'C',0)", schedule, header, invoice);

            Recur_AR_CC.ReplaceInvalidTokens();

            // Of the three token rows, only the second belongs to this customer, and its identity
            // is the one expected on the schedule.
            Assert.Equal(own, TestSql.Scalar("SELECT [TokenSeqNum] FROM [dbo].[Recur_AR_Head] WHERE [SeqNum]=@P1", schedule));
        }
    }
}
