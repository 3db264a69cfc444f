/*
 * Posts recurring payables through ExportPayable.RecurAPToPayables and reads each result back by
 * supplier and by an invoice number made of the template's number plus the post date in MMDDYY
 * form. Both tests save a RecurAP template with RecurAPDetail lines, post it once and check the
 * due date taken from DayOfMonth. The first test also checks the split of the detail amounts and
 * the template's posting count.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.BusinessLogic.Accounting.Payables;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Types;
using Zenlavo.Tests.Composite;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class RecurringPayablesTests
    {
        [Fact]
        public void ARecurringPayableIsPostedAsAPayableDueOnItsDayOfTheMonth()
        {
            TestRows.Ensure();
            // Posting on the 10th of the current month with DayOfMonth "15" puts the expected due
            // date five days later in the same month.
            Date postDate = new Date(Date.Now.Year, Date.Now.Month, 10);
            Payable recurring = new Payable(new RecurAP(), true, false)
            {
                Supplier = TestRows.Supplier, InvoiceNumber = "LEASE", InvoiceDate = postDate, InvoiceTotal = 1000, Discountable = 1000,
                DayOfMonth = "15", MaximumRecurrence = "12", TimesPosted = "0"
            };
            recurring.PayableDetails.Add(new PayableDetail(new RecurAPDetail(), true) { Act = "694100", Store = TestRows.Store, Amount = 600 });
            recurring.PayableDetails.Add(new PayableDetail(new RecurAPDetail(), true) { Act = "694200", Store = TestRows.Store, Amount = 400 });
            Saved.Check(recurring.Save(false));

            Saved.Check(ExportPayable.RecurAPToPayables(new List<int> { recurring.SeqNum }, postDate).Single().Item1);

            Payable posted = Payable.Get(ActsPay.Get(TestRows.Supplier, "LEASE" + postDate.ToMMDDYY()).SeqNum);
            Assert.Equal(new Date(postDate.Year, postDate.Month, 15), posted.DueDate);
            // The amounts are sorted before the comparison, so the check does not depend on the
            // order in which the detail lines are read back.
            Assert.Equal(new[] { 400.0, 600.0 }, posted.PayableDetails.Select(d => d.Amount).OrderBy(a => a));
            // Reloading the template shows TimesPosted moved from "0" to "1" after the single
            // post.
            Assert.Equal("1", Payable.Get(recurring.SeqNum, true).TimesPosted);
        }

        [Fact]
        public void ARecurringPayableDueOnThe31stIsDueOnTheLastDayOfAShorterMonth()
        {
            TestRows.Ensure();
            // April has 30 days, so a DayOfMonth of "31" is expected to land on April 30.
            Date april = new Date(Date.Now.Year, 4, 10);
            Payable recurring = new Payable(new RecurAP(), true, false)
            {
                Supplier = TestRows.Supplier, InvoiceNumber = "RENT", InvoiceDate = april, InvoiceTotal = 500, Discountable = 500,
                DayOfMonth = "31", MaximumRecurrence = "12", TimesPosted = "0"
            };
            recurring.PayableDetails.Add(new PayableDetail(new RecurAPDetail(), true) { Act = "694100", Store = TestRows.Store, Amount = 500 });
            Saved.Check(recurring.Save(false));

            Saved.Check(ExportPayable.RecurAPToPayables(new List<int> { recurring.SeqNum }, april).Single().Item1);

            Assert.Equal(new Date(april.Year, 4, 30), Payable.Get(ActsPay.Get(TestRows.Supplier, "RENT" + april.ToMMDDYY()).SeqNum).DueDate);
        }
    }
}
