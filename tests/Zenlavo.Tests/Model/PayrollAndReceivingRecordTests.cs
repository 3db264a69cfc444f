/*
 * Each test round-trips a payroll or receiving record through the database under random six-digit
 * keys, or drives one lookup or helper and checks its result. AmortizeJournal is private, so its
 * test calls it by reflection with a fixed ten-slot earnings array. VoidedPayrollCheck builds
 * everything a void needs: ledger accounts, a store, substitute-code accounts, a tax year, a
 * worker, a pay history row and its state row. It marks the general ledger as installed only for
 * the duration of the void. The two void tests then read back the history description and the
 * worker's year-to-date state gross.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;
using Zenlavo.Database;
using Zenlavo.Model.BusinessLogic.Receiving;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Model
{
    /// <summary>
    /// Classes in the same xUnit collection run one after another, so these tests never share the
    /// database with another test class at the same time.
    /// </summary>
    [Collection("Database")]
    public class PayrollAndReceivingRecordTests
    {
        private static int NewKey() => new Random().Next(100000, 999999);

        [Fact]
        public void ACheckLayoutWithItsPrintFlagsSetLoadsBack()
        {
            // PrintSignature is left at its default, so the false read at 233 shows the flags load
            // back independently.
            HRCHKXY layout = new HRCHKXY { CheckNumberX = 610, CheckNumberY = 40, PrintCoInfo = true, PrintMICR = true };
            Saved.Check(layout.Save(true));

            HRCHKXY loaded = HRCHKXY.Get(layout.SeqNum);
            Assert.NotNull(loaded);
            Assert.True(loaded.PrintCoInfo);
            Assert.True(loaded.PrintMICR);
            Assert.False(loaded.PrintSignature);
        }

        /// <summary>A billing group whose detail rows are all gone is still found by its primary order.</summary>
        [Fact]
        public void AGroupWithoutDetailsIsFoundByItsPrimaryOrder()
        {
            int order = NewKey();
            // No detail rows are saved, so the lookup at 244 can match only through the head's own
            // primary order.
            GroupHead head = new GroupHead(order, order.ToString());
            Saved.Check(head.Save(true));

            GroupHead found = GroupHead.GetForOrder(order);
            Assert.NotNull(found);
            Assert.Equal(head.SeqNum, found.SeqNum);
        }

        [Fact]
        public void AProviderRatePaidOnAnInstallerIsCounted()
        {
            int rate = NewKey();
            // Only the rate is random, so the count at 255 depends on this installer row alone.
            Saved.Check(new Installer { WorkerNumber = 72001, CertProvRateSeqNum = rate }.Save(true));

            Assert.True(Installer.GetCount(rate));
        }

        /// <summary>Provider pay of another terminal's user on another pay date is not counted.</summary>
        [Fact]
        public void ProviderPayIsCountedForTheUserAndPayDateOnly()
        {
            string user = "TERM" + NewKey();
            // The other worker's pay date at 268 is one week earlier (May 9 against May 16), and
            // that worker's user name ends in X, so that worker differs in both user and date.
            Date payDate = new Date(2031, 5, 16);
            PersonnelDept department = new PersonnelDept { Department = "PROVIDERS", UserName = user };
            Saved.Check(department.Save(true));
            PersonnelDept otherDepartment = new PersonnelDept { Department = "PROVIDERS", UserName = user + "X" };
            Saved.Check(otherDepartment.Save(true));
            foreach ((PersonnelDept dept, Date date) in new[] { (department, payDate), (otherDepartment, new Date(2031, 5, 9)) })
            {
                Personnel worker = new Personnel { WorkerID = NewKey(), LastName = "PROVIDER", PayDate = date, EarningsDesc1 = "INST-PROV" };
                Saved.Check(worker.Save(true));
                Saved.Check(new PersonnelMulti { PerSeqNum = worker.SeqNum, DeptSeqNum = dept.SeqNum }.Save(true));
            }

            // Of the two workers, only the one in the user's department and on payDate should
            // count, which gives 1.
            Assert.Equal(1, Installer.GetCount(payDate, user));
        }

        /// <summary>A voided tax spread over the earnings stores posts its whole amount: the rounding remainder lands on a slot, with three or ten earnings lines.</summary>
        [Theory]
        [InlineData(3, 10.00)]
        [InlineData(10, 10.01)]
        public void AVoidedTaxSpreadOverEarningsPostsItsWholeAmount(int lines, double tax)
        {
            // All ten slots exist, but only the first `lines` hold 100. With 3 lines, slots 3 to 9
            // stay at zero.
            double[] earnings = new double[10];
            for (int i = 0; i < lines; i++)
            {
                earnings[i] = 100;
            }
            var batch = new JournalBatchPostings();
            // A 10.00 tax over three equal lines is 3.333… each. Rounding each share to cents
            // would give 9.99, so one cent has to land on a slot for the total to come out whole.
            typeof(PayHistory).GetMethod("AmortizeJournal", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new PayHistory(),
                new object[] { new Check("CK110100") { CheckNumber = 5001 }, "210100", (short)0, tax, "C", "PR-FWH", batch, earnings, new int[10] });

            // The sum is rounded to cents because adding doubles leaves tiny fractions. The
            // expected total is negative, so the postings must net to minus the tax.
            Assert.Equal(-tax, Math.Round(batch.Postings.Sum(p => p.Trans_Amt), 2));
        }

        /// <summary>A payroll check of one earnings line is voided: the unused earnings slots take nothing off the year to date.</summary>
        [Fact]
        public void APayrollCheckOfOneEarningsLineIsVoided()
        {
            PayHistory pay = VoidedPayrollCheck(new Personnel(), 400);

            // Single demands exactly one row with a positive net amount for the worker and pay
            // date, and that row's description must read V.
            Assert.Equal("V", PayHistory.Get(pay.SeqNum, null, pay.PayDate, pay.PayDate).Single(h => h.Net_Amt > 0).Description);
        }

        /// <summary>Voiding a payroll check of the tax year takes that check's state gross off the employee's year-to-date state gross.</summary>
        [Fact]
        public void VoidingAPayrollCheckTakesItsStateGrossOffTheYearToDate()
        {
            // The worker starts with 1000 of year-to-date state gross. Voiding a 400 check should
            // leave 600.
            PayHistory pay = VoidedPayrollCheck(new Personnel { YTD_Sta_Gross1 = 1000, TotalStateGross = 75 }, 400);

            // pay.SeqNum was set to the worker's SeqNum at 338, so this call loads the worker.
            Assert.Equal(600, Personnel.Get(pay.SeqNum).YTD_Sta_Gross1);
        }

        /// <summary>Voids a payroll check of the payroll tax year, of one earnings line of the given state gross, paid to the given new employee, with the general ledger installed.</summary>
        private static PayHistory VoidedPayrollCheck(Personnel worker, double stateGross)
        {
            TestData.Ledger("510000", "110400");
            TestData.Store(1);
            // Each substitute-code account is created only when none exists yet, so repeated runs
            // add no duplicates.
            foreach ((string code, string substCode) in new[] { ("120400", "REC"), ("120500", "MCD"), ("120700", "CST") })
            {
                if (ChtActs.GetBySubstCode(substCode) == null)
                {
                    Saved.Check(new ChtActs { ActCode = code, ActName = "Account " + code, SubstCode = substCode }.Save(true));
                }
            }
            // The tax year is set only when it is zero. The pay date at 338 is January 10 of that
            // year, so the check always falls inside it.
            if (DbLogon.SystemConfiguration.PayrollSettings.TaxYear == 0)
            {
                DbLogon.SystemConfiguration.PayrollSettings.TaxYear = Date.Now.Year;
            }
            int number = NewKey();
            // The custom format pads the six-digit key to nine digits, so 123456 becomes
            // 000-12-3456.
            worker.SS_Number = number.ToString("000-00-0000");
            worker.WorkerID = number;
            worker.LastName = "VOID";
            worker.Tax_Type = "1";
            Saved.Check(worker.Save(true));
            PayHistMulti multi = new PayHistMulti { EarningsState1 = "TX", StateGross1 = stateGross };
            Saved.Check(multi.Save(true));
            PayHistory pay = new PayHistory { SeqNum = worker.SeqNum, SS_Number = worker.SS_Number, Tax_Type = "1", Chk_Num = number.ToString(), Net_Act = "110400",
                PayDate = new Date(DbLogon.SystemConfiguration.PayrollSettings.TaxYear, 1, 10), Earnings1 = stateGross, EarningsAct1 = "510000", Earnings_Store1 = 1,
                Gross_Amt = stateGross, TotalStateGross = stateGross, Net_Amt = stateGross, PayHistMultSeqNum = multi.SeqNum };
            Saved.Check(pay.Save(true));
            // The delete first removes any leftover row for the same key before the insert.
            TestSql.Execute("DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@P1; INSERT INTO [dbo].[POSConfig] ([seqNo],[Line_]) VALUES (@P1,'1')", (int)PosEqu.GLInst);
            // Reset follows the insert here and the delete at 350, bracketing the void with the
            // row present.
            DbLogon.SystemConfiguration.AccountingSettings.Reset();
            try
            {
                Saved.Check(pay.VoidPayrollCheck(new Check("CK110400") { CheckNumber = number, Date = pay.PayDate }));
            }
            finally
            {
                // This runs in finally, so the row is removed even when the void fails or throws.
                TestSql.Execute("DELETE FROM [dbo].[POSConfig] WHERE [seqNo]=@P1", (int)PosEqu.GLInst);
                DbLogon.SystemConfiguration.AccountingSettings.Reset();
            }
            return pay;
        }

        /// <summary>An item received under a new sequence takes the job-site fields of its initial sequence's record.</summary>
        [Fact]
        public void AReceivedItemTakesTheJobSiteOfItsInitialSequence()
        {
            string item = "I" + NewKey();
            // Only sequence 1 carries builder and lot. Sequence 2 has no row until the update at
            // 363 creates it.
            Saved.Check(new Inv_SKU { Item_Num = item, Seq_Num = 1, Builder = "HARBOR HOMES", Lot = "17" }.Save(true));

            Assert.True(Inv_SKU.UpdateSKUInfo(new ReceivedRollItem { SKU = "SKU-7" }, new ItemInventory { Item_Num = item, SeqNum = 2 }, 1));

            Inv_SKU received = Inv_SKU.Get(item, 2);
            Assert.NotNull(received);
            Assert.Equal(("SKU-7", "HARBOR HOMES", "17"), (received.SKU, received.Builder, received.Lot));
        }

        /// <summary>A purchase order's ship-to made from an order takes both lines of the job site's address.</summary>
        [Fact]
        public void AShipToFromAnOrderKeepsTheJobSitesSecondAddressLine()
        {
            Order order = new Order(new Header(), true, false) { Job_Name = "HARBOR HOMES", JobAddr1 = "17 DOCK ST", JobAddr2 = "SUITE 4", Job_City = "DALTON", Job_State = "GA", Job_Zip = "30720" };

            POShipTo shipTo = POShipTo.Create(order, "SHP100", 1);
            Assert.Equal(("17 DOCK ST", "SUITE 4"), (shipTo.Ship_Addr1, shipTo.Ship_Addr2));
        }

        [Fact]
        public void TheFirstReceiptIsTheEarliestWhateverItsQuantity()
        {
            string item = "H" + NewKey();
            // The first receipt has the larger quantity (40 against 12), so a lookup that went by
            // lowest quantity would pick the wrong row.
            ItemHst first = new ItemHst { Item_Num = item, SeqNum = 1, Trans_Type = "A", Qty = 40 };
            Saved.Check(first.Save(true));
            Saved.Check(new ItemHst { Item_Num = item, SeqNum = 1, Trans_Type = "H", Qty = 12 }.Save(true));

            Assert.Equal(first.SysID, ItemHst.GetFirstNewReocrd(item, 1).SysID);
        }
    }
}
