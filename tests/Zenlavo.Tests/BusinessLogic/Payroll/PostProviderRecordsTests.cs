/*
 * Checks where PostProviderRecords puts a provider's pay among the ten earnings slots of a
 * Personnel record, reading the slots back through the record's Get arrays. Pay is added to a slot
 * that already holds the matching provider description for the same store. Otherwise it takes the
 * first slot whose amount is zero and overwrites that slot's description, type and account. When
 * every slot has pay, the record is left as it was.
 */
using Xunit;
using Zenlavo.Contexts.Payroll;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.BusinessLogic.Payroll
{
    [Collection("Database")]
    public class PostProviderRecordsTests
    {
        [Fact]
        public void ProviderPayGoesToItsOwnSlotForTheStoreOrElseTheFirstSlotWithNoPay()
        {
            Personnel worker = new Personnel
            {
                EarningsDesc1 = "REGULAR", Earnings1 = 40, Earnings_Store1 = 1,
                EarningsDesc2 = "HOURS-PROV", Earnings2 = 5, Earnings_Store2 = 2,
                EarningsDesc3 = "HOURS-PROV", Earnings3 = 5, Earnings_Store3 = 1,
                EarningsDesc4 = "OLD", Earnings4 = 0, EarningsAct4 = "4100", Earnings_Store4 = 1,
            };
            PayrollDbContext payroll = new PayrollDbContext();

            // Slot 3 is the store-1 HOURS-PROV slot, so this call adds to it and skips slot 2,
            // which belongs to store 2. The expected 7.13 is 5 + 2.125, shown to two places.
            payroll.PostProviderRecords(EarningsType.RegularHours, 1, 0, 5000, 2, 2.125, "S", worker);
            // No EARNING-PROV slot exists, so the pay lands in slot 4, whose amount is 0. Its old
            // description and its 4100 account are both replaced.
            payroll.PostProviderRecords(EarningsType.YouSpecify, 1, 150.5, 5100, 3, 0, "S", worker);

            Assert.Equal(new[] { 40, 5, 7.13, 150.5, 0, 0, 0, 0, 0, 0 }, worker.GetEarningsAmounts());
            Assert.Equal(new[] { "REGULAR", "HOURS-PROV", "HOURS-PROV", "EARNING-PROV", "", "", "", "", "", "" }, worker.GetEarningsDescriptions());
            Assert.Equal((EarningsType.YouSpecify, "5100"), (worker.GetEarningsTypes()[3], worker.GetEarningsAccountCodes()[3]));
        }

        [Fact]
        public void ProviderPayIsNotPostedWhenEverySlotIsTaken()
        {
            Personnel worker = new Personnel
            {
                EarningsDesc1 = "REGULAR", Earnings1 = 40, EarningsDesc2 = "REGULAR", Earnings2 = 40,
                EarningsDesc3 = "REGULAR", Earnings3 = 40, EarningsDesc4 = "REGULAR", Earnings4 = 40,
                EarningsDesc5 = "REGULAR", Earnings5 = 40, EarningsDesc6 = "REGULAR", Earnings6 = 40,
                EarningsDesc7 = "REGULAR", Earnings7 = 40, EarningsDesc8 = "REGULAR", Earnings8 = 40,
                EarningsDesc9 = "REGULAR", Earnings9 = 40, EarningsDesc10 = "REGULAR", Earnings10 = 40,
            };

            // All ten slots have pay, so there is nowhere to post. The test expects the call to
            // finish without error and change nothing.
            new PayrollDbContext().PostProviderRecords(EarningsType.RegularHours, 1, 0, 5000, 2, 2, "S", worker);

            Assert.Equal(new double[] { 40, 40, 40, 40, 40, 40, 40, 40, 40, 40 }, worker.GetEarningsAmounts());
        }
    }
}
