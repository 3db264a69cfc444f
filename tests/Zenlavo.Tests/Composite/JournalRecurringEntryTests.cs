/*
 * Checks two behaviours of journal recurring entries against the shared database: equality follows
 * the record number, and deleting an unsaved entry leaves the saved entries' order as it was.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenlavo.Model.Composite;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class JournalRecurringEntryTests
    {
        [Fact]
        public void TwoEntriesWithTheSameRecordNumberAreOneInASet()
        {
            // The set's entry and the probe below are separate objects, so Contains passes only if
            // equality and hashing rest on RecordNumber.
            HashSet<JournalRecurringEntry> entries = new HashSet<JournalRecurringEntry> { new JournalRecurringEntry { RecordNumber = 7 } };

            Assert.Contains(new JournalRecurringEntry { RecordNumber = 7 }, entries);
        }

        [Fact]
        public void DeletingAnEntryThatWasNeverSavedLeavesTheOthersOrder()
        {
            JournalRecurringEntry first = new JournalRecurringEntry { AccountCode = "694100", AccountName = "RENT", Debit = 10 };
            JournalRecurringEntry second = new JournalRecurringEntry { AccountCode = "694100", AccountName = "RENT", Credit = 10 };
            Saved.Check(first.Save(true));
            Saved.Check(second.Save(true));

            // The deleting entry has no record number, only first's RecordOrder; both saved
            // entries are then reread by number and must keep their orders.
            new JournalRecurringEntry { RecordOrder = first.RecordOrder }.Delete(true);

            Assert.Equal(new[] { first.RecordOrder, second.RecordOrder },
                new[] { first.RecordNumber, second.RecordNumber }.Select(n => JournalRecurringEntry.Get(n).RecordOrder));
        }
    }
}
