using System.Collections.Generic;
using Xunit;
using Zenlavo.Model.Composite;

namespace Zenlavo.Tests.Composite
{
    public class JournalRecurringEntryTests
    {
        [Fact]
        public void TwoEntriesWithTheSameRecordNumberAreOneInASet()
        {
            HashSet<JournalRecurringEntry> entries = new HashSet<JournalRecurringEntry> { new JournalRecurringEntry { RecordNumber = 7 } };

            Assert.Contains(new JournalRecurringEntry { RecordNumber = 7 }, entries);
        }
    }
}
