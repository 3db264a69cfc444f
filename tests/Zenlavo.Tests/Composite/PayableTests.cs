/*
 * Tests payables entered through TestRows.AddPayable, which sends a client-style JSON list to the
 * API. The tests cover the saved record, editing through the JSON model, refusing duplicates and
 * unbalanced payables, note refresh, moving an order link with the invoice number, and resaving
 * changed lines. Each test uses its own invoice number under the shared supplier.
 */
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Tests.Composite
{
    [Collection("Database")]
    public class PayableTests
    {
        [Fact]
        public void APayableSentAsJsonIsSavedAndItsJsonModelGivesItBack()
        {
            LegacyPayableResponse response = TestRows.AddPayable("CMP-1", 100.0, 100.0);
            Assert.False(response.IsError, response.Message);

            // ActsPay finds the payable's row by supplier and invoice number; its SeqNum is the
            // key Payable.Get loads by.
            Payable saved = Payable.Get(ActsPay.Get(TestRows.Supplier, "CMP-1").SeqNum);
            Assert.Equal(new Date(2024, 5, 3), saved.InvoiceDate);
            Assert.Equal(new Date(2024, 6, 2), saved.DueDate);
            // 100 discountable plus 20 non-discountable gives 120.
            Assert.Equal(120.0, saved.InvoiceTotal);
            // The text sub-account "2" is stored as 2, and the empty one as 0. Sorting by account
            // keeps the check independent of stored order.
            Assert.Equal(new[] { ("694100", 2, 100.0, "CARPET"), ("694200", 0, 20.0, "FREIGHT") },
                saved.PayableDetails.Select(d => (d.Act, d.Sub, d.Amount, d.APDetailComment)).OrderBy(d => d.Act));

            // edited as a client does: the payable's JSON model, sent back with a new due date
            PayableJsonModel model = JsonConvert.DeserializeObject<PayableJsonModel>(JsonConvert.SerializeObject(new PayableJsonModel(saved)));
            model.DueDate = new Date(2024, 6, 30);
            OperationResponseList edited = model.GenerateModel().Save(false);
            Assert.False(edited.IsError, edited.AllMessages);

            Payable reloaded = Payable.Get(saved.SeqNum);
            Assert.Equal(new Date(2024, 6, 30), reloaded.DueDate);
            Assert.Equal(new Date(2024, 5, 3), reloaded.InvoiceDate);
            // The fields not edited must come back unchanged: invoice date, discount rate, status
            // and lines.
            Assert.Equal(0.02, reloaded.DiscountRate);
            Assert.Equal(saved.StatusFlag, reloaded.StatusFlag);
            Assert.Equal(new[] { ("694100", 2, 100.0), ("694200", 0, 20.0) }, reloaded.PayableDetails.Select(d => (d.Act, d.Sub, d.Amount)).OrderBy(d => d.Act));
        }

        [Fact]
        public void APayableThatRepeatsAnInvoiceOrDoesNotBalanceIsRefused()
        {
            Assert.False(TestRows.AddPayable("CMP-2", 100.0, 100.0).IsError);

            // Same supplier and invoice number as the payable just saved.
            LegacyPayableResponse again = TestRows.AddPayable("CMP-2", 100.0, 100.0);
            Assert.True(again.IsError);
            Assert.Contains("Duplicate payable", again.Message);

            // The details total 90 + 20 = 110 against 100 + 20 = 120, so the payable is refused
            // and no row is stored.
            LegacyPayableResponse unbalanced = TestRows.AddPayable("CMP-3", 100.0, 90.0);
            Assert.True(unbalanced.IsError);
            Assert.Contains("not balanced", unbalanced.Message);
            Assert.Null(ActsPay.Get(TestRows.Supplier, "CMP-3"));
        }

        [Fact]
        public void APayableRefreshesItsOwnAPAndRemitNotes()
        {
            Assert.False(TestRows.AddPayable("CMP-N1", 100.0, 100.0).IsError);
            Payable payable = Payable.Get(ActsPay.Get(TestRows.Supplier, "CMP-N1").SeqNum);
            Saved.Check(new CommentsBuffer(CommentType.PayableNote, payable) { Rtf = @"{\rtf1 Net 30\par}" }.Save());
            Saved.Check(new CommentsBuffer(CommentType.RemitNote, payable) { Rtf = @"{\rtf1 PO Box 7\par}" }.Save());

            // a note buffer that finds no stored note refreshes to false
            Assert.True(Payable.Get(payable.SeqNum).Refresh(true, true));
        }

        [Fact]
        public void APayablesOrderLinkMovesWithItsInvoiceNumber()
        {
            Assert.False(TestRows.AddPayable("CMP-L1", 100.0, 100.0).IsError);
            // This link row ties the payable's invoice to an order invoice for the same supplier.
            Saved.Check(new APTOINS { Supplier = TestRows.Supplier, APInv_Num = "CMP-L1", OEInv_Num = "LNK00001", InstallDate = new Date(2024, 5, 3) }.Save(true));
            Payable payable = Payable.Get(ActsPay.Get(TestRows.Supplier, "CMP-L1").SeqNum);

            payable.InvoiceNumber = "CMP-L2";
            // Saved under the new invoice number; the link must move from CMP-L1 to CMP-L2.
            payable.Save(true);

            Assert.Equal("LNK00001", APTOINS.Get(TestRows.Supplier, "CMP-L2")?.OEInv_Num);
            Assert.Null(APTOINS.Get(TestRows.Supplier, "CMP-L1"));
        }

        [Fact]
        public void APayableSavedTwiceWithChangedLinesKeepsOnlyItsLatestLines()
        {
            Assert.False(TestRows.AddPayable("CMP-T1", 100.0, 100.0).IsError);
            Payable payable = Payable.Get(ActsPay.Get(TestRows.Supplier, "CMP-T1").SeqNum);
            PayableDetail carpet = payable.PayableDetails.Single(d => d.Act == "694100");

            carpet.Amount = 90;
            // Two saves in a row from the same in-memory payable. The reload must show only 20 and
            // the latest 80, with nothing left over from the save at 90.
            Saved.Check(payable.Save(true));
            carpet.Amount = 80;
            Saved.Check(payable.Save(true));

            Assert.Equal(new[] { 20.0, 80.0 }, Payable.Get(payable.SeqNum).PayableDetails.Select(d => d.Amount).OrderBy(a => a));
        }
    }
}
