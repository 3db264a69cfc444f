/*
 * Checks customer notes held in Comments records and the note count shown by the communications
 * center. Each test saves its own customer, so counts start at zero. FileCode and RecSeqNum tie a
 * note to its record, and Comments.Get reads a note back by file code and record.
 */
using Xunit;
using Zenlavo.Communication.Center;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Communication
{
    [Collection("Database")]
    public class CommentsTests
    {
        private static int NewCustomer(string name)
        {
            // The test rows supply the store code the customer is saved under.
            Composite.TestRows.Ensure();
            Customer customer = new Customer { Cust_Name = name, StoreCode = Composite.TestRows.Store };
            Assert.False(customer.Save().IsError);
            return customer.SeqNum;
        }

        private static int Notes(int customer)
        {
            // Only notes with file code 039 for this customer count here, as the second test
            // shows.
            return CommunicationsCenter.GetCounts(CountsType.Customer, customer).Notes;
        }

        [Fact]
        public void ACustomerNoteIsSavedAndCounted()
        {
            int customer = NewCustomer("NOTE CUSTOMER");
            Comments note = new Comments { FileCode = "039", RecSeqNum = customer, CommentBuffer = "Prefers morning deliveries." };
            Assert.False(note.Save().IsError);

            Assert.Equal(1, Notes(customer));
            Assert.Equal("Prefers morning deliveries.", Comments.Get("039", "", customer).CommentBuffer);
        }

        [Fact]
        public void ASlotHoldsOneNoteAndAnEmptiedNoteIsDeleted()
        {
            int customer = NewCustomer("SLOT CUSTOMER");
            Comments note = new Comments { FileCode = "039", RecSeqNum = customer, CommentBuffer = "Gate code 4411." };
            Assert.False(note.Save().IsError);

            // A second new note for the same slot is refused; a note of another kind of record is not counted.
            Assert.True(new Comments { FileCode = "039", RecSeqNum = customer, CommentBuffer = "Duplicate." }.Save().IsError);
            Assert.False(new Comments { FileCode = "003", RecSeqNum = customer, CommentBuffer = "Order note." }.Save().IsError);
            Assert.Equal(1, Notes(customer));

            // Saving an empty buffer deletes the note rather than storing it empty, so the count
            // drops to zero and Get returns null.
            note.CommentBuffer = "";
            Assert.False(note.Save().IsError);
            Assert.Equal(0, Notes(customer));
            Assert.Null(Comments.Get("039", "", customer));
        }
    }
}
