/*
 * Posts four standard journal entries on one batch date, then unposts that date back to an earlier
 * one. Entries posted by frequency (PostType 1) lose one posting. Entries posted by amount
 * (PostType 2) lose their last amount from the total. An entry left with nothing posted has its
 * last posted date cleared.
 */
using Xunit;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Accounting
{
    [Collection("Database")]
    public class StandardJournalUnpostTests
    {
        [Fact]
        public void UnpostingABatchDateRevertsFrequencyAndAmountEntriesPostedOnIt()
        {
            // Postings on killDate are reverted, and newDate becomes the last posted date of each
            // entry that still has postings.
            Date killDate = new Date(2019, 3, 31), newDate = new Date(2019, 2, 28);
            JNStand frequency = new JNStand { Act_Code = "600310", Debit = 50, Comment = "DUES", Op_ID = "TST", Trans_Date = killDate, PostType = 1, PostFreq = 12, PostedCount = 3, LastPostedDate = killDate };
            JNStand firstPost = new JNStand { Act_Code = "600310", Debit = 50, Comment = "DUES", Op_ID = "TST", Trans_Date = killDate, PostType = 1, PostFreq = 12, PostedCount = 1, LastPostedDate = killDate };
            JNStand debit = new JNStand { Act_Code = "600310", Debit = 500, Comment = "RENT", Op_ID = "TST", Trans_Date = killDate, PostType = 2, ControlPostAmtDebit = 1500, LastPostedAmtDebit = 500, TotalPostedAmtDebit = 1000, PostedCount = 2, LastPostedDate = killDate };
            JNStand credit = new JNStand { Act_Code = "600310", Credit = 300, Comment = "RENT", Op_ID = "TST", Trans_Date = killDate, PostType = 2, ControlPostAmtCredit = 900, LastPostedAmtCredit = 300, TotalPostedAmtCredit = 300, PostedCount = 1, LastPostedDate = killDate };
            // Saved.Check fails the test on the first entry that cannot be saved.
            foreach (JNStand entry in new[] { frequency, firstPost, debit, credit })
                Saved.Check(entry.Save(true));

            JNStand.UnPostBatchEntries(killDate, newDate);

            // Refresh reloads each entry from the database; every reload must succeed before the
            // values are read.
            Assert.True(frequency.Refresh() && firstPost.Refresh() && debit.Refresh() && credit.Refresh());
            // Three frequency postings less one leaves 2, last posted on newDate. The entry with
            // one posting drops to 0, and its date is cleared.
            Assert.Equal(2, frequency.PostedCount);
            Assert.Equal(newDate, frequency.LastPostedDate);
            Assert.Equal(0, firstPost.PostedCount);
            Assert.Null(firstPost.LastPostedDate);
            // The debit total of 1000 less the last posting of 500 is 500. The credit total of 300
            // less 300 is 0, so its date is cleared.
            Assert.Equal(500, debit.TotalPostedAmtDebit, 2);
            Assert.Equal(500, debit.LastPostedAmtDebit, 2);
            Assert.Equal(newDate, debit.LastPostedDate);
            Assert.Equal(0, credit.TotalPostedAmtCredit, 2);
            Assert.Null(credit.LastPostedDate);
        }
    }
}
