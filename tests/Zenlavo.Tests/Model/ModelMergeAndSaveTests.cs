/*
 * Five save round trips. A check edited through Merge keeps its check number, and a longer
 * attachment description survives an update. A note that was cleared and then rewritten is saved
 * again, and record 0 loads its note only through the global provider. An EC_832Product with no
 * group time inserts. Each result is read back through the model's own getter.
 */
using System;
using System.Linq;
using Xunit;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class ModelMergeAndSaveTests
    {
        /// <summary>
        /// Random six-digit key, from 100000 to 999998.
        /// </summary>
        private static int NewKey() => new Random().Next(100000, 999999);

        /// <summary>A deposit has no check number; merging an edit into it and saving keeps it blank.</summary>
        [Fact]
        public void MergingAnEditKeepsTheCheckNumber()
        {
            TestData.Ledger();
            // The thousands part runs 110 to 129 and the remainder 1 to 998, so codes fall between
            // 110001 and 129998. For example, 117 * 1000 + 42 gives 117042.
            string code = (new Random().Next(110, 130) * 1000 + new Random().Next(1, 999)).ToString();
            // The chart account is saved before the checking account and the check that use its
            // code.
            Assert.False(new ChtActs { ActCode = code, ActName = "BANK " + code, ActType = "A" }.Save(true).IsError);
            Assert.False(new CheckingAccount { ActCode = code, BankName = "MERGE BANK" }.Save().IsError);
            // No check number is set on the deposit.
            Check deposit = new Check("CK" + code) { Payee = "DEPOSIT", Amount = 25, Date = Zenlavo.Model.Types.Date.Now };
            Assert.False(deposit.Save(true).IsError);

            Check stored = Check.Get(code, deposit.SeqNum);
            // The edit is a copy of the stored check with only Payee changed. After the save,
            // Chk_Num must still equal the deposit's.
            stored.Merge(new Check(stored) { Payee = "DEPOSIT CORRECTED" });
            Assert.False(stored.Save(true).IsError);

            Assert.Equal(deposit.Chk_Num, Check.Get(code, deposit.SeqNum).Chk_Num);
        }

        [Fact]
        public void ALongAttachmentDescriptionIsKeptOnUpdate()
        {
            var provider = new AttachmentParameters(PictureGroups.CMCustomer, NewKey());
            // Attachment.Add returns a tuple, and only its attachment member is used.
            Attachment attachment = Attachment.Add("http://example.com/floor-plan", "", "Plan", "", provider, 0, true).attachment;
            Assert.NotNull(attachment);

            // A 69-character description, much longer than the one given on add.
            attachment.Description = "Floor plan of the ground floor with the measured rooms and the stairs";
            Assert.True(attachment.Save());

            // Single also fails if the update added a second attachment instead of changing the
            // first.
            Assert.Equal(attachment.Description, Attachment.List(provider).Single().Description);
        }

        /// <summary>Clearing a note deletes its row; a new text on the same note is then saved again.</summary>
        [Fact]
        public void ANoteWrittenAfterItWasClearedIsSaved()
        {
            var provider = new CommentRecSeqnumProvider(NewKey());
            var note = new CommentsBuffer(CommentType.OrderInternalNote, provider) { Rtf = "Call before delivery" };
            Assert.False(note.Save().IsError);
            // Saving an empty text deletes the note's row.
            note.Rtf = "";
            Assert.False(note.Save().IsError);

            // The same buffer object is reused after the delete, so the new text must be inserted
            // again.
            note.Rtf = "Deliver after noon";
            Assert.False(note.Save().IsError);
            // A new buffer reads the text back from the database, not from the object that saved
            // it.
            Assert.Equal("Deliver after noon", new CommentsBuffer(CommentType.OrderInternalNote, provider).Rtf);
        }

        /// <summary>
        /// An order not saved yet (record 0) starts with a blank note, not the row stored under
        /// record 0; the standard picking-ticket note, asked for under record 0, still loads.
        /// </summary>
        [Fact]
        public void OnlyTheGlobalProviderLoadsTheNoteOfRecordZero()
        {
            // Stores a note directly under record 0, so the blank result below shows the row is
            // skipped rather than absent.
            Assert.True(CommentsBuffer.LegacySetOrderWorkOrderCustomNote(0, "Stored under record 0", false));
            // A record provider with key 0 stands for an unsaved order and must yield an empty
            // note.
            Assert.Equal("", new CommentsBuffer(CommentType.OrderWorkOrderCustomNote, new CommentRecSeqnumProvider(0)).Rtf);

            // The global provider loads the standard note that was saved through it.
            var standard = new CommentsBuffer(CommentType.PickingTicketStandard, new GlobalCommentSeqnumProvider()) { Rtf = "Check every roll" };
            Assert.False(standard.Save().IsError);
            Assert.Equal("Check every roll", new CommentsBuffer(CommentType.PickingTicketStandard, new GlobalCommentSeqnumProvider()).Rtf);
        }

        [Fact]
        public void AProductWithoutAGroupTimeIsInserted()
        {
            // No group time is set on the product.
            var product = new EC_832Product { PrCode = "01", StyleNum = "STYLE " + NewKey() };
            Assert.False(product.Save().IsError);
            Assert.Equal(product.StyleNum, EC_832Product.Get(product.SeqNum).StyleNum);
        }
    }
}
